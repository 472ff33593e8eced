/*
 * Identifies the connected device and decides whether it runs old firmware. GetDeviceInfo reads
 * the serial number through F.P. It maps the serial's first three characters to a model and
 * hardware entry in a fixed table. It then reads and parses the version string to set OLD_FIRMWARE
 * and logs the results to the console. Other code reads these static properties, for example
 * Helper.ReadVATNumberAndAesKey reads OLD_FIRMWARE, so GetDeviceInfo has to run before them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Normevio;

namespace NetworkSettingsGR
{
    static public class DeviceInfo
    {
        /// <summary>
        /// Versions strictly below this count as old firmware; 4.00 itself counts as new.
        /// </summary>
        const decimal VERSION_NEW_FW = 4.00M;
        /// <summary>
        /// Keyed by the first three characters of the serial number; a prefix that is not a key
        /// here makes GetDeviceInfo throw "Unrecognized device".
        /// </summary>
        static readonly Dictionary<string, ECR_Info> ECR_HardwareList = new Dictionary<string, ECR_Info>
        {
            //EJ Series
            { "FFC", new ECR_Info { Hardware = ECR_Hardware.TR_A13, Model = "Norma EJ Net"}},
            { "DLZ", new ECR_Info { Hardware = ECR_Hardware.TR_A13_02, Model = "Norma EJ Net II"}},
            { "DRC", new ECR_Info { Hardware = ECR_Hardware.TR_A13_08, Model = "Norma EJ Net III"}},

            //i-Touch series
            { "CCA", new ECR_Info { Hardware = ECR_Hardware.TR_A14, Model = "Norma i-Touch"}},

            //Plus series
            { "CFV", new ECR_Info { Hardware = ECR_Hardware.TR_A23, Model = "Norma Plus"}},

            //Eco Series
            { "DSR", new ECR_Info { Hardware = ECR_Hardware.TR_A25, Model = "Norma Eco"}},
        };

        /// <summary>
        /// Stays false until GetDeviceInfo sets it; it becomes true when the version is below
        /// VERSION_NEW_FW or when no version string is read.
        /// </summary>
        static public bool OLD_FIRMWARE { get; private set; }
        static public string DeviceModel { get; private set; }
        static public string DeviceSerialNumber { get; private set; }
        static public bool LAN { get; set; }
        static public bool WiFi { get; set; }

        static string ReadDeviceVersion()
        {
            // A null result becomes an empty string, which GetDeviceInfo treats as old firmware.
            VersionRes version = F.P.ReadVersion();
            if (version != null)
            {
                return version.Version;
            }
            else
            {
                return string.Empty;
            }
        }
        static string ReadDeviceSerialNumber()
        {
            return F.P.ReadSerialNumber();
        }

        static public void GetDeviceInfo()
        {
            DeviceSerialNumber = ReadDeviceSerialNumber();
            // A serial shorter than three characters gives an empty prefix, which is not a table
            // key, so it ends in the exception below.
            string snPrefix = DeviceSerialNumber.Length >= 3 ? DeviceSerialNumber.Substring(0, 3) : "";
            if (!ECR_HardwareList.ContainsKey(snPrefix))
            {
                throw new Exception("Unrecognized device");
            }
            ECR_Info eCR_Info = ECR_HardwareList[snPrefix];
            DeviceModel = eCR_Info.Model;

            string version = ReadDeviceVersion();
            if (!string.IsNullOrEmpty(version))
            {
                decimal ver = str2ver(version);
                // Example: version 3.50 on TR_A13_08 is below 4.00 but that hardware is in the
                // list below, so OLD_FIRMWARE ends false; on TR_A14 it stays true.
                if (ver < VERSION_NEW_FW)
                {
                    OLD_FIRMWARE = true;

                    // Hardware that counts as new firmware whatever its version number; of these
                    // three, only TR_A13_08 can come out of ECR_HardwareList.
                    ECR_Hardware[] new_firmware = new ECR_Hardware[]
                    {
                        ECR_Hardware.TR_A20_07,
                        ECR_Hardware.TR_A21_27,
                        ECR_Hardware.TR_A13_08
                    };
                    foreach (ECR_Hardware ecr_hardware in new_firmware)
                    {
                        if (ecr_hardware == eCR_Info.Hardware)
                        {
                            OLD_FIRMWARE = false;
                            break;
                        }
                    }
                }
                else
                {
                    OLD_FIRMWARE = false;
                }
            }
            else
            {
                // An empty or missing version string is treated as old firmware.
                OLD_FIRMWARE = true;
            }

            System.Console.WriteLine(new string('-', 60));
            System.Console.WriteLine("---device serial number: '{0}'", DeviceSerialNumber);
            System.Console.WriteLine("---device serial number prefix: '{0}'", snPrefix);
            System.Console.WriteLine("---device model: '{0}'", DeviceModel);
            System.Console.WriteLine("---device version: '{0}'", version);
            System.Console.WriteLine("---device hardware: '{0}'", eCR_Info.Hardware);
            System.Console.WriteLine("---device firmware: '{0}'", OLD_FIRMWARE ? "Old" : "New");
            System.Console.WriteLine(new string('-', 60));
        }
        /// <summary>
        /// Parses the leading numeric part of a version string. Example: "Ver 4.02a" loses "Ver"
        /// and is trimmed to "4.02a"; collection stops at 'a', giving "4.02", which parses as 4.02
        /// in the invariant culture.
        /// </summary>
        static decimal str2ver(string DeviceVersion)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // "Version" is removed before "Ver"; in the other order, "Version" would leave "sion"
            // behind and no digits would be collected.
            string str = DeviceVersion.Replace("Version", "").Replace("Ver", "").TrimStart();
            for (int i = 0; i < str.Length; i++)
            {
                char c = str[i];
                if (!char.IsNumber(c) && c != '.')
                {
                    break;
                }
                stringBuilder.Append(c);
            }
            // At least two characters must be collected, so a bare "5" or a string that starts
            // with a letter reaches the throw below.
            if (stringBuilder.Length > 1)
            {
                // A trailing dot is dropped, so "3." parses as 3.
                if (!char.IsNumber(stringBuilder[stringBuilder.Length - 1]))
                {
                    stringBuilder.Remove(stringBuilder.Length - 1, 1);
                }
                decimal num = 0m;
                if (decimal.TryParse(stringBuilder.ToString(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out num))
                {
                    return num;
                }
            }
            throw new Exception(string.Format(Trans.Tr("Cannot parse device version => '{0}'"), DeviceVersion));
        }
    }
}
