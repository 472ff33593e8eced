/*
 * Reads and writes device network settings as XML with XmlSerializer, storing password fields as
 * Base64 text of their bytes under Program.gr_encoding. Import and export each walk every public
 * property by reflection. Null strings become empty strings, and any string property whose name
 * contains "Password" or "password" is decoded after reading or encoded before writing. A file
 * written by ExportNetworkSettings therefore yields plain passwords again when read by
 * ImportNetworkSettings.
 */
namespace NetworkSettingsGR
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Xml;
    using System.Xml.Serialization;

    public class NetworkProperties
    {
        public string IPAddress { get; set; }
        public string SubnetMask { get; set; }
        public string Gateway { get; set; }
        public string DNSAddress { get; set; }
        public bool UsingDHCP { get; set; }
        public bool AllowCommunication { get; set; }
        public OptionUsedModule UsedModule { get; set; }
        public decimal IdleTimeout { get; set; }
        public string TCP_Password { get; set; }
        public bool WithoutAuthentication { get; set; }
        public string WiFiNetworkName { get; set; }
        public string WiFiNetworkPassword { get; set; }
        public string TaxServerAddress { get; set; }
        public string QrServerAddress { get; set; }
        public string AESKeyServerAddress { get; set; }
        public string EFTPOSMacKeyServerAddress { get; set; }
    }

    static public class Network
    {
        /// <summary>
        /// Starts as an all-default object, and nothing in this class reads or assigns it
        /// afterwards.
        /// </summary>
        static public NetworkProperties net = new NetworkProperties();

        #region Device Network properties export,import

        /// <summary>
        /// Returns null when the XML root does not match NetworkProperties; opening a missing file
        /// throws instead.
        /// </summary>
        public static NetworkProperties ImportNetworkSettings(string path)
        {
            using (var streamReader = new StreamReader(path))
            {
                using (XmlReader reader = XmlReader.Create(streamReader))
                {
                    NetworkProperties settings = new NetworkProperties();
                    XmlSerializer xmlSerializer = new XmlSerializer(settings.GetType());
                    if (xmlSerializer.CanDeserialize(reader))
                    {
                        #region read
                        settings = xmlSerializer.Deserialize(reader) as NetworkProperties;

                        foreach (var item in settings.GetType().GetProperties())
                        {
                            if (item.PropertyType == typeof(string))
                            {
                                object val;
                                // Sets a null property to empty and reads it again, so the loop
                                // always ends on its second pass and later code never sees a null
                                // string.
                                while (true)
                                {
                                    val = item.GetValue(settings, null);
                                    if (val != null) break;
                                    item.SetValue(settings, string.Empty, null);
                                }
                                string s = val.ToString();

                                // Matches TCP_Password and WiFiNetworkPassword; empty values are
                                // left alone since there is nothing to decode.
                                if (item.Name.Contains("Password") || item.Name.Contains("password"))
                                {
                                    if (!string.IsNullOrEmpty(s))
                                    {                            
                                        string val2 = DecodeString(s);
                                        item.SetValue(settings, val2, null);
                                    }
                                }
                            }
                        }
                        #endregion
                        return settings;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Changes the passed object in place: afterwards its password properties hold the encoded
        /// text and its null strings hold empty strings, so exporting the same object twice encodes
        /// its passwords twice.
        /// </summary>
        public static void ExportNetworkSettings(string path, NetworkProperties settings)
        {
            if (settings != null)
            {
                #region write
                foreach (var item in settings.GetType().GetProperties())
                {
                    if (item.PropertyType == typeof(string))
                    {
                        object val;
                        while (true)
                        {
                            val = item.GetValue(settings, null);
                            if (val != null) break;
                            item.SetValue(settings, string.Empty, null);
                        }
                        string s = val.ToString();

                        if (item.Name.Contains("Password") || item.Name.Contains("password"))
                        {
                            if (!string.IsNullOrEmpty(s))
                            {
                                string val2 = EncodeString(s);
                                item.SetValue(settings, val2, null);
                            }
                        }
                    }
                }
                #endregion
                // Creating the writer from a path creates the file or overwrites an existing one.
                using (XmlWriter writer = XmlWriter.Create(path))
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(settings.GetType());
                    xmlSerializer.Serialize(writer, settings);
                }
            }
        }

        static string EncodeString(this string s)
        {
            // Base64 yields four characters for every three bytes, rounded up, so a 5-byte
            // password becomes 8 characters.
            return Convert.ToBase64String(Program.gr_encoding.GetBytes(s));
        }
        static string DecodeString(this string s)
        {
            try
            {
                // Text that is not valid Base64, such as a password typed into the file by hand,
                // makes FromBase64String throw; the empty catch then returns an empty string, so
                // the value is dropped rather than the import failing.
                return Program.gr_encoding.GetString(Convert.FromBase64String(s));
            }
            catch { }
            return string.Empty;
        }
        #endregion
    }
}
