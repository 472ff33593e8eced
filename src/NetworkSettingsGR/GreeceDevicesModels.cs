/*
 * Looks up a device model name by the first three characters of a serial number, using a fixed
 * table, and returns an empty string when the serial is null, empty, shorter than three characters
 * or has an unknown prefix.
 */
using System.Collections.Generic;

namespace NetworkSettingsGR
{
    static class GreeceDevicesModels
    {
        /// <summary>
        /// Keys are three-character serial prefixes; the default string comparer makes lookups
        /// case-sensitive, so "cca" does not match "CCA".
        /// </summary>
        private static Dictionary<string, string> GrModels = new Dictionary<string, string>() { 
                                                      {"FFC","Norma EJ Net"},
                                                      {"DLZ","Norma EJ Net II"},
                                                      {"TRM","Norma EJ Net III"},
                                                      {"CCA","Norma i-Touch"},
                                                      {"CFV","Norma Plus"},
                                                      {"DSR","Norma Eco"},
                                                      {"DCH","DCR E-CASH"},
                                                      {"FFV","DCR EasyJ-Online"},
                                                      {"CFQ","IP CASH"},
                                                      {"CCV","IP SMART"},
                                                  };
        public static string GetDeviceModel(string SerialNumber)
        {
            if (!string.IsNullOrEmpty(SerialNumber))
            {
                // A serial shorter than three characters yields "", which is not a key, so it
                // falls through to the empty result; "CCA12345" yields "CCA".
                var s = SerialNumber.Length >= 3 ? SerialNumber.Substring(0, 3) : "";
                if (GrModels.ContainsKey(s))
                {
                    return GrModels[s];
                }
            }

            // Every failed case returns the same empty string, so callers cannot tell a missing
            // serial from an unknown prefix.
            return "";
        }
    }
    
}
