/*
 * Wraps the device's semicolon-separated text commands and adds a few WinForms helpers. Every Read
 * method sends its command through SendCommandGetArray, which calls F.P.DirectCommand and splits
 * the reply on ';'. It then takes the last field, a length-prefixed value through get_value, or
 * fixed positions. Most setters send the field name followed by either a flag or a length and a
 * value, and only some check lengths first. ReadVATNumberAndAesKey depends on
 * DeviceInfo.OLD_FIRMWARE, so DeviceInfo.GetDeviceInfo must run before it. The remaining helpers
 * show message boxes and move IPv4 addresses between arrays of text boxes and IPAddress values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Globalization;
using Normevio;

namespace NetworkSettingsGR
{
    public static class Helper
    {
        /// <summary>
        /// Only tab, space, CR and LF are stripped; other whitespace characters are kept.
        /// </summary>
        static char[] trim_chars = new char[] { '\t', ' ', '\r', '\n' };

        public static string trimChars(this string s)
        {
            return s.TrimStart(trim_chars).TrimEnd(trim_chars);
        }

        /// <summary>
        /// String.Split keeps empty fields, so a reply that ends with the separator yields an empty
        /// last element.
        /// </summary>
        public static string[] SendCommandGetArray(string command, char separator = ';')
        {
            string res = F.P.DirectCommand(new string[] { command });
            return res.Split(separator);
        }

        public static bool ReadTCPAutoStartStatus()
        {
            string[] a = SendCommandGetArray("NR;Z;2");
            // Only an exact "1" in the last field counts as true; any other text, including a
            // padded "1 ", gives false.
            return a.Last() == "1";
        }
        public static bool ReadDHCPStatus()
        {
            string[] a = SendCommandGetArray("NR;T;1");
            return a.Last() == "1";
        }
        public static string ReadZFPPassword()
        {
            string[] a = SendCommandGetArray("NR;Z;1");
            return get_value(a);
        }
        public static string ReadTCPAddress(OptionTCPAddress optionTCPAddress)
        {
            // The enum's integer value picks the address field; SetDeviceTCP_Addresses uses the
            // same number, so reads and writes refer to the same field.
            string[] a = SendCommandGetArray($"NR;T;{(int)optionTCPAddress}");
            return a.Last();
        }
        public static decimal ReadTCPIdleTimeout()
        {
            string[] a = SendCommandGetArray("NR;Z;I");
            // The invariant culture makes a dot decimal separator parse on any locale; a
            // non-numeric last field throws FormatException.
            return decimal.Parse(a.Last(), NumberStyles.Any, CultureInfo.InvariantCulture);
        }
        public static OptionUsedModule ReadTCPUsedModule()
        {
            string[] a = SendCommandGetArray("NR;Z;U");
            // Any last field other than "1", including an empty one, maps to WiFi.
            if (a.Last() == "1")
            {
                return OptionUsedModule.LAN;
            }
            else
            {
                return OptionUsedModule.WiFi;
            }
        }
        public static bool ReadNoAuthenticationStatus()
        {
            string[] a = SendCommandGetArray("NR;Z;A");
            return a.Last() == "1";
        }

        /// <summary>
        /// Reads a value preceded by its length in the last two fields. Example: [..,"5","hello"]
        /// returns "hello"; [..,"0",""] returns ""; a length of 1 with a single space also returns
        /// "". If the length field is not an integer, the last field is returned as is. Arrays with
        /// fewer than two elements throw.
        /// </summary>
        static string get_value(string[] a)
        {
            int n = 0;
            if (int.TryParse(a[a.Length-2], NumberStyles.Any, CultureInfo.InvariantCulture, out n))
            {
                if (n == 0 || (n == 1 && a[a.Length-1] == " "))
                {
                    return "";
                }
            }
            return a[a.Length-1];
        }
        public static string ReadWiFiNetworkName()
        {
            string[] a = SendCommandGetArray("NR;W;N");
            return get_value(a);
        }
        public static string ReadWiFiNetworkPassword()
        {
            string[] a = SendCommandGetArray("NR;W;P");
            return get_value(a);
        }
        public static string ReadTaxServer()
        {
            string[] a = SendCommandGetArray("NR;S;S");
            return get_value(a);
        }
        public static string ReadQrServer()
        {
            string[] a = SendCommandGetArray("NR;S;Q");
            return get_value(a);
        }
        public static string ReadAESKeyServer()
        {
            string[] a = SendCommandGetArray("NR;S;A");
            return get_value(a);
        }
        public static string ReadEFTPosMacKeyServer()
        {
            string[] a = SendCommandGetArray("NR;S;M");
            return get_value(a);
        }
        public static void ScanAndPrintWiFiNetworks()
        {
            F.P.DirectCommand(new string[] { "NR;W;S" });
        }
        public static VATAndAESKeyRes ReadVATNumberAndAesKey()
        {
            string[] a = SendCommandGetArray("NG;VAT");
            // Field positions shift by one on old firmware. With new firmware, "X;123;K1;K2" gives
            // VAT 123, communication key K1 and manufacturer's key K2. With old firmware,
            // "X;Y;123;K1" gives VAT 123, key K1 and an empty manufacturer's key. Replies with
            // fewer than four fields leave both keys empty.
            return new VATAndAESKeyRes
            {
                vatNumber = DeviceInfo.OLD_FIRMWARE ? trimChars(a[2]) : trimChars(a[1]),
                CommunicationAESKey = a.Length < 4 ? "" : (DeviceInfo.OLD_FIRMWARE ? trimChars(a[3]) : trimChars(a[2])),
                ManufacturersAESKey = a.Length < 4 ? "" : (DeviceInfo.OLD_FIRMWARE ? "" : trimChars(a[3])),
            };
        }
        public static void SetTCPpassword(string password)
        {
            // Passwords longer than 20 characters throw before any command is sent. The length
            // goes before the value, so "abc" becomes NP;Z;1;3;abc.
            if (password.Length > 20)
            {
                throw new ESDException(ESDError.BAD_INPUT_DATA, new Exception("Error on programming TCP Password"));
            }
            F.P.DirectCommand(new string[] { $"NP;Z;1;{password.Length};{password}" });
        }
        public static void SetTCP_AutoStart(bool autoStart)
        {
            F.P.DirectCommand(new string[] { $"NP;Z;2;{(autoStart ? "1" : "0")}" });
        }
        public static void SetDeviceTCP_Addresses(OptionTCPAddress optionTCPAddress, string address)
        {
            // A null or empty address sends nothing and raises no error.
            if (!string.IsNullOrEmpty(address))
            {
                F.P.DirectCommand(new string[] { $"NP;T;{(int)optionTCPAddress};{address}" });
            }
        }
        public static void SetDHCP_Enabled(bool DHCP_Enabled)
        {
            F.P.DirectCommand(new string[] { $"NP;T;1;{(DHCP_Enabled ? "1" : "0")}" });
        }
        public static void SetWiFi_NetworkName(string wifi_name)
        {
            // Unlike SetWiFi_Password, this setter has no length limit; the length prefix is
            // computed from the untrimmed name.
            F.P.DirectCommand(new string[] { $"NP;W;N;{wifi_name.Length};{wifi_name}" });
        }
        public static void SetWiFi_Password(string wifi_password)
        {
            // Passwords longer than 64 characters throw ESDException with BAD_INPUT_DATA before
            // anything is sent.
            if (wifi_password.Length > 64)
            {
                throw new ESDException(ESDError.BAD_INPUT_DATA, new Exception("Error on programming WiFi Password"));
            }
            F.P.DirectCommand(new string[] { $"NP;W;P;{wifi_password.Length};{wifi_password}" });
        }        
        public static void SetTCP_ActiveModule(OptionUsedModule optionUsedModule)
        {
            F.P.DirectCommand(new string[] { $"NP;Z;U;{(int)optionUsedModule}" });
        }
        public static void SetIdle_Timeout(decimal idleTimeout)
        {
            // The "0000" format writes four digits with no decimals, so 30 becomes NP;Z;I;0030 and
            // a fractional value is rounded.
            F.P.DirectCommand(new string[] { $"NP;Z;I;{idleTimeout:0000}" });
        }        
        public static void SetNoAuthenticationStatus(bool no_auth)
        {
            F.P.DirectCommand(new string[] { $"NP;Z;A;{(no_auth ? "1" : "0")}" });
        }        
        public static void SetTaxServerAddress(string address)
        {
            // Trimming comes first so that the length prefix matches the text actually sent.
            address = trimChars(address);
            F.P.DirectCommand(new string[] { $"NP;S;S;{address.Length};{address}" });
        }
        public static void SetQrServerAddress(string address)
        {
            address = trimChars(address);
            F.P.DirectCommand(new string[] { $"NP;S;Q;{address.Length};{address}" });
        }
        public static void SetAESKeyServerAddress(string address)
        {
            address = trimChars(address);
            F.P.DirectCommand(new string[] { $"NP;S;A;{address.Length};{address}" });
        }
        public static void SetEFTPosMacKeyServerAddress(string address)
        {
            address = trimChars(address);
            F.P.DirectCommand(new string[] { $"NP;S;M;{address.Length};{address}" });
        }
        public static void SaveNetworkSettings()
        {
            F.P.DirectCommand(new string[] { $"NP;A" });
        }
        public static void SaveVATNumberAndManufacturerAesKey(string vatNumber, string AESKey)
        {
            F.P.DirectCommand(new string[] { $"NS;VAT;<SERVICE_PASSWORD>;1;{vatNumber};{AESKey}" });
        }
        public static void ConfirmRegister()
        {
            F.P.DirectCommand(new string[] { $"NS;VAT;<SERVICE_PASSWORD>;3" });
        }
        public static void ConfirmRegister_Old()
        {
            F.P.DirectCommand(new string[] { $"NS;VAT;<SERVICE_PASSWORD>;2" });
        }
        public static void StartTest_Lan()
        {
            F.P.DirectCommand(new string[] { $"NR;T;T" });
        }
        public static void StartTest_WiFi()
        {
            F.P.DirectCommand(new string[] { $"NR;W;T" });
        }

        /// <summary>
        /// Every Err overload ends in Err(message, title); only Warn and Info pass their titles
        /// through Trans.Tr.
        /// </summary>
        public static void Err(string message)
        {
            Err(message, "Error");
        }
        public static void Err(Exception ex)
        {
            Err(ex.Message);
        }
        public static void Err(Exception ex, string title)
        {
            Err(ex.Message, title);
        }
        public static void Err(string message, string title)
        {
            MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        public static void Warn(string mess)
        {
            MessageBox.Show(mess, Trans.Tr("Attention"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        public static void Info(string mess)
        {
            MessageBox.Show(mess, Trans.Tr("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        public static DialogResult Confirm(string message)
        {
            return Confirm(message, "Confirm");
        }
        public static DialogResult Confirm(string message, string title)
        {
            return MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
        /// <summary>
        /// Returns true at the first empty box; text made only of whitespace does not count as
        /// empty.
        /// </summary>
        public static bool TextboxIsEmpty(TextBox[] t)
        {
            for (int i = 0; i < t.Length; i++)
            {
                if (string.IsNullOrEmpty(t[i].Text))
                {
                    return true;
                }
            }
            return false;
        }

        public static IPAddress FormatIP(TextBox[] t)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < t.Length; i++)
            {
                sb.Append(t[i].Text + ".");
            }
            sb.Remove(sb.Length - 1, 1);

            return IPAddress.Parse(sb.ToString());
        }
        /// <summary>
        /// An address with no dot leaves every box blank. Otherwise each box takes the part at its
        /// own index, so the address needs at least as many parts as there are boxes.
        /// </summary>
        public static void FillIP(TextBox[] t, string address)
        {
            string[] str_array = new string[t.Length];

            if (address == null)
                address = "";

            if (address.IndexOf('.') != -1)
            {
                str_array = address.Split('.');
            }
            for (int i = 0; i < t.Length; i++)
            {
                t[i].Text = str_array[i] == null ? "" : str_array[i];
            }
        }
    }
}
