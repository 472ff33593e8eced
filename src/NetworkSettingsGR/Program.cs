/*
 * Starts the program as a single instance and sets the static startup state that other classes
 * read. Main first takes a named mutex and refuses to continue if another instance holds it. It
 * then sets the code page 1253 encoding, the product version and the language flag. Next it takes
 * the serial port and baud rate from a single PORT:SPEED argument, or else from the current user's
 * registry key, and finally runs MainForm. WritePortAndSpeed and WriteLanguage store values under
 * the same key, which Main reads on the next start.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text;
using System.Threading;

namespace NetworkSettingsGR
{
    static class Program
    {
        /// <summary>
        /// Set once in Main from the executable's ProductVersion, unless it has already been
        /// assigned.
        /// </summary>
        static public Version ver = null;
        /// <summary>
        /// Kept in a static field so the mutex object stays referenced while the application runs.
        /// </summary>
        static Mutex mutex = null;
        static public Encoding gr_encoding = null;
        /// <summary>
        /// True only when the stored Language value is exactly "gr".
        /// </summary>
        static public bool gr_lang = false;

        const string reg_base = "Software\\Normevio\\NetworkSettings";
        const string reg_lang = "Language";
        const string reg_port = "Port";
        const string reg_speed = "Speed";

        /// <summary>
        /// The last entry, 115200, is the default speed when none is stored.
        /// </summary>
        static public int[] port_speeds = new int[]
        {
            9600,
            19200,
            38400,
            57600,
            115200
        };

        static public string[] GetPortNames()
        {
            System.Collections.ArrayList comPorts_list = new System.Collections.ArrayList();

            string[] coms = System.IO.Ports.SerialPort.GetPortNames();
            foreach (string item in coms)
            {
                // Names that match COM plus digits or a /dev/ path pass unchanged; any other name
                // loses its last character, so "COM12x" becomes "COM12".
                comPorts_list.Add(System.Text.RegularExpressions.Regex.IsMatch(item, @"^(COM\d+|/dev/.+)$") ? item : item.Remove(item.Length - 1, 1));              
            }
            return (string[])comPorts_list.ToArray(typeof(string));
        }

        static string ReadPortName
        {
            get
            {
                object o = ReadRegistry(Microsoft.Win32.Registry.CurrentUser, reg_base, reg_port);
                // ReadRegistry returns "" rather than null for a missing value, so the empty check
                // is what yields the COM1 default; a stored "com0" also falls back to COM1.
                if (o == null || o.ToString().Length == 0 || o.ToString() == "com0")
                {
                    return "COM1";
                }
                else
                {
                    return o.ToString();
                }
            }
        }
        static public string port_name = "COM1";

        static int ReadPortSpeed
        {
            get
            {
                object o = ReadRegistry(Microsoft.Win32.Registry.CurrentUser, reg_base, reg_speed);
                if (o == null || o.ToString().Length == 0)
                {
                    return port_speeds[port_speeds.Length - 1];
                }
                else
                {
                    // A stored value that is not an integer throws here.
                    return int.Parse(o.ToString());
                }
            }
        }
        /// <summary>
        /// Only a starting value; Main overwrites it before the form runs.
        /// </summary>
        static public int port_speed = 9600;

        static public void WritePortAndSpeed(string port, int baudrate)
        {
            object save_port = ReadRegistry(Microsoft.Win32.Registry.CurrentUser, reg_base, reg_port);
            object save_baud = ReadRegistry(Microsoft.Win32.Registry.CurrentUser, reg_base, reg_speed);
            // Each value is written only when it is missing or differs, compared as text; the baud
            // rate is stored as a DWORD and compared by its decimal string.
            if (save_port == null || save_port.ToString() != port)
            {
                WriteRegistry(Microsoft.Win32.Registry.CurrentUser, reg_base, reg_port, port, Microsoft.Win32.RegistryValueKind.String);
            }
            if (save_baud == null || save_baud.ToString() != baudrate.ToString())
            {
                WriteRegistry(Microsoft.Win32.Registry.CurrentUser, reg_base, reg_speed, baudrate, Microsoft.Win32.RegistryValueKind.DWord);
            }
        }

        static public void WriteLanguage(string lang)
        {
            WriteRegistry(Microsoft.Win32.Registry.CurrentUser, reg_base, reg_lang, lang, Microsoft.Win32.RegistryValueKind.String);
        }

        #region Registry
        /// <summary>
        /// Returns the stored value, or "" when the key or value is missing or any exception
        /// occurs, so callers never get null from it.
        /// </summary>
        static object ReadRegistry(Microsoft.Win32.RegistryKey root_key, string path, string value)
        {
            try
            {
                using (Microsoft.Win32.RegistryKey rk = root_key.OpenSubKey(path))
                {
                    if (rk != null && rk.GetValue(value) != null)
                    {
                        return rk.GetValue(value);
                    }
                    else
                    {
                        return "";
                    }
                }
            }
            catch { }
            return "";
        }
        static void WriteRegistry(Microsoft.Win32.RegistryKey root_key, string path, string value_name, object value, Microsoft.Win32.RegistryValueKind kind)
        {
            // CreateSubKey opens the key or creates it when absent, so writes work on the first
            // run.
            using (Microsoft.Win32.RegistryKey sk = root_key.CreateSubKey(path))
            {
                sk.SetValue(value_name, value, kind);
            }
        }
        static bool isRunning()
        {
            bool createdNew;
            Process currentProcess = Process.GetCurrentProcess();
            // The mutex name comes from the current Process object's string form. Because
            // initiallyOwned is true, the first instance owns the mutex, and createdNew is false
            // when a mutex with that name already exists.
            mutex = new Mutex(true, currentProcess.ToString(), out createdNew);
            return !createdNew;
        }
        #endregion
        [STAThread]
        static void Main(string[] args)
        {
            if (isRunning() == false)
            {
                gr_encoding = Encoding.GetEncoding(1253);
                if (ver == null)
                {
                    ver = new Version(FileVersionInfo.GetVersionInfo(Application.ExecutablePath).ProductVersion);
                }
                object s = ReadRegistry(Microsoft.Win32.Registry.CurrentUser, reg_base, reg_lang);
                gr_lang = s != null && s.ToString() == "gr";

                // Example: "COM3:9600" sets port COM3 and speed 9600, and a non-numeric speed
                // throws. Any other argument list falls back to the registry values.
                if (args.Length == 1 && args[0].IndexOf(':') != -1)
                {
                    int index = args[0].IndexOf(':');
                    port_name = args[0].Substring(0, index);
                    port_speed = int.Parse(args[0].Substring(index + 1));
                }
                else
                {
                    port_name = ReadPortName;
                    port_speed = ReadPortSpeed;
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new MainForm());
            }
            else
            {
                MessageBox.Show("The application is already running!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
