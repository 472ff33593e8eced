// A stand-in for the Normevio fiscal cash register (ECR), not the device itself.
// It answers the ESD protocol over loopback TCP as src/Normevio/ESD.cs and
// src/NetworkSettingsGR/Helper.cs expect, keeps the device's state in memory and writes one
// line to its console for each command it receives and for what the device would print.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace FiscalDevice
{
    public class Device
    {
        const byte STX = 2, ETX = 3, ENQ = 5, ACK = 6, NAK = 21, CAN = 24;
        const byte TCP_PASS_NOT_ACCEPTED = 0x69, TCP_PASS_WRONG = 0x71;
        const int BAD_REQUEST_CODE = 0x06, PLU_NOT_FOUND = 0x07, DPT_NOT_FOUND = 0x08, CLIENT_NOT_FOUND = 0x98;

        static readonly Encoding encoding = Encoding.GetEncoding(1253);
        static readonly string[] text_settings = { "Z;1", "W;N", "W;P", "S;S", "S;Q", "S;A", "S;M" };

        public string SerialNumber = "DLZ00012345";
        public string Version = "4.10";
        public int Build = 1;
        public bool LAN = true;
        public bool WiFi = true;
        /// <summary>How long the device stays busy after it prints: an ENQ meanwhile gets no answer.</summary>
        public int PrintMillis = 0;
        DateTime busy_until = DateTime.MinValue;
        public int NetworkPort { get; private set; }
        public int SerialLinePort { get; private set; }
        /// <summary>Every command text received, in order.</summary>
        public readonly List<string> Commands = new List<string>();

        readonly object state = new object();
        readonly Dictionary<string, string> saved = new Dictionary<string, string>
        {
            { "T;1", "1" }, { "T;2", "0.0.0.0" }, { "T;3", "0.0.0.0" }, { "T;4", "0.0.0.0" }, { "T;5", "0.0.0.0" },
            { "Z;2", "1" }, { "Z;I", "0030" }, { "Z;U", "1" }, { "Z;A", "0" },
            { "Z;1", "0;" }, { "W;N", "0;" }, { "W;P", "0;" }, { "S;S", "0;" }, { "S;Q", "0;" }, { "S;A", "0;" }, { "S;M", "0;" }
        };
        readonly Dictionary<string, string> staged = new Dictionary<string, string>();
        readonly Dictionary<int, string[]> plus = new Dictionary<int, string[]>();
        readonly Dictionary<int, string[]> customers = new Dictionary<int, string[]>();
        readonly string[] vat_rates = { "24.00", "13.00", "6.00", "17.00", "0.00" };
        string vat_number = "", communication_key = "", manufacturer_key = "";
        readonly List<TcpListener> listeners = new List<TcpListener>();

        /// <summary>Below 4.00, as DeviceInfo decides: an EJ Net III (prefix DRC) has the new firmware.</summary>
        bool OldFirmware
        {
            get { return decimal.Parse(Version, CultureInfo.InvariantCulture) < 4.00m && !SerialNumber.StartsWith("DRC"); }
        }

        /// <summary>Listens on loopback; a port of 0 takes a free one.</summary>
        public void Start(int network_port, int serial_line_port)
        {
            NetworkPort = Listen(network_port, true);
            SerialLinePort = Listen(serial_line_port, false);
            Console.WriteLine("Fiscal device stand-in {0}, version {1}/{2}: network port {3}, serial line port {4}",
                SerialNumber, Version, Build, NetworkPort, SerialLinePort);
        }

        public void Stop()
        {
            foreach (TcpListener l in listeners)
            {
                l.Stop();
            }
        }

        int Listen(int port, bool network)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            listeners.Add(listener);
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = listener.AcceptTcpClient();
                        new Thread(() => Serve(client, network)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        void Serve(TcpClient client, bool network)
        {
            using (client)
            using (NetworkStream s = client.GetStream())
            {
                bool asked_password = false;
                List<byte> password = new List<byte>();
                string saved_password = "";
                bool authenticated = true;
                if (network)
                {
                    lock (state)
                    {
                        saved_password = Text("Z;1");
                        authenticated = saved_password.Length == 0 || saved["Z;A"] == "1";
                    }
                }
                try
                {
                    int b;
                    while ((b = s.ReadByte()) != -1)
                    {
                        if (asked_password && b != ENQ)
                        {
                            password.Add((byte)b);
                        }
                        else if (b == ENQ)
                        {
                            if (!authenticated && !asked_password)
                            {
                                asked_password = true;
                                s.WriteByte(TCP_PASS_NOT_ACCEPTED);
                            }
                            else if (asked_password)
                            {
                                asked_password = false;
                                authenticated = encoding.GetString(password.ToArray()) == saved_password;
                                password.Clear();
                                Console.WriteLine(authenticated ? "TCP password accepted" : "TCP password refused");
                                s.WriteByte(authenticated ? ACK : TCP_PASS_WRONG);
                            }
                            else if (DateTime.Now >= busy_until)
                            {
                                s.WriteByte(ACK);
                            }
                        }
                        else if (b == STX && authenticated)
                        {
                            List<byte> frame = new List<byte>();
                            while ((b = s.ReadByte()) != -1 && b != ETX)
                            {
                                frame.Add((byte)b);
                            }
                            byte[] f = frame.ToArray();
                            // text, '/', two checksum digits
                            if (f.Length < 3 || encoding.GetString(f, f.Length - 2, 2) != CRC(f, 0, f.Length - 2).ToString("d2"))
                            {
                                s.WriteByte(NAK);
                                continue;
                            }
                            byte[] reply = Reply(encoding.GetString(f, 0, f.Length - 3));
                            s.WriteByte(ACK);
                            s.Write(reply, 0, reply.Length);
                        }
                        // CAN, the client's ACK and anything else are ignored
                    }
                }
                catch (System.IO.IOException) { }
            }
        }

        static int CRC(byte[] data, int offset, int len)
        {
            byte sum = 0;
            for (int i = 0; i < len; i++)
            {
                sum += data[offset + i];
            }
            return sum % 100;
        }

        /// <summary>STX, error code, device status, function status, payload, '/', checksum, ETX.</summary>
        static byte[] Frame(int error, string payload)
        {
            byte[] text = encoding.GetBytes(string.Format("{0:X2}/00/00/{1}/", error, payload));
            List<byte> frame = new List<byte> { STX };
            frame.AddRange(text);
            frame.AddRange(encoding.GetBytes(CRC(text, 0, text.Length).ToString("d2")));
            frame.Add(ETX);
            return frame.ToArray();
        }

        byte[] Reply(string command)
        {
            lock (state)
            {
                Commands.Add(command);
                Console.WriteLine("<- " + command);
                try
                {
                    return Frame(0, Execute(command));
                }
                catch (DeviceError e)
                {
                    Console.WriteLine("-> error 0x{0:X2}", e.Code);
                    return Frame(e.Code, "");
                }
            }
        }

        class DeviceError : Exception
        {
            public readonly int Code;
            public DeviceError(int code) { Code = code; }
        }

        void Print(string text)
        {
            Console.WriteLine("PRINT: " + text);
            busy_until = DateTime.Now.AddMilliseconds(PrintMillis);
        }

        string Execute(string command)
        {
            if (command.StartsWith("NR;") || command.StartsWith("NP;"))
            {
                return Network(command.Split(';'));
            }
            if (command.StartsWith("NS;VAT;") || command == "NG;VAT")
            {
                return VAT(command.Split(';'));
            }
            string[] f = command.Split('/');
            switch (f[0])
            {
                case "a":
                    return SerialNumber.Substring(3) + "/1/" + SerialNumber.Substring(0, 3);
                case "v":
                    return Version + "/" + Build;
                case "t":
                    return DateTime.Now.ToString("ddMMyy/HHmmss", CultureInfo.InvariantCulture);
                case "P":
                    plus[int.Parse(f[1])] = f.Skip(1).ToArray();
                    return "";
                case "p":
                    {
                        string[] p;
                        if (!plus.TryGetValue(int.Parse(f[1]), out p))
                        {
                            throw new DeviceError(PLU_NOT_FOUND);
                        }
                        // stored as sent: number, barcode, name, department, 000, price, max price, stock, option,
                        // option quantity, category; answered in the order ReadPLU reads
                        return string.Join("/", p[1], p[2], p[3], p[4], p[8], p[0], p[5], p[6], p[7], "0.000", "0.00", p[9], p[10]);
                    }
                case ">":
                    customers[int.Parse(f[1])] = f.Skip(1).ToArray();
                    return "";
                case "<":
                    {
                        string[] c;
                        if (!customers.TryGetValue(int.Parse(f[1]), out c))
                        {
                            throw new DeviceError(CLIENT_NOT_FOUND);
                        }
                        return string.Join("/", c);
                    }
                case "d":
                    {
                        int n = int.Parse(f[1]);
                        if (n < 1 || n > vat_rates.Length)
                        {
                            throw new DeviceError(DPT_NOT_FOUND);
                        }
                        return string.Join("/", "DEPARTMENT " + n, n, "00000000", "0.00", "9999999.99", "0", "0", "0.000", "0.00", n, "0", "1", "0", "0.00", "0.000", "0.00");
                    }
                case "e":
                    return string.Join("/", vat_rates);
                case "i":
                    // This stub always gives the same answer, and the receipts and Z reports it is
                    // sent never change it, whereas a fiscal device's last fiscal data follows the
                    // Z reports and receipts it has recorded.
                    return "011226/235900/12/345/1000.00/200.00/30.00/4.00";
                case "w":
                    Print("paper feed");
                    return "";
                // This stub only logs these commands and prints them to the console: it checks
                // none of their fields and keeps no receipt or daily totals, whereas a fiscal
                // device records the sales and payments it is sent.
                case "z": case "X": case "{": case "3": case "5": case "6": case "+": case "x":
                    Print(command);
                    return "";
            }
            throw new DeviceError(BAD_REQUEST_CODE);
        }

        string Text(string key)
        {
            return saved[key].Substring(saved[key].IndexOf(';') + 1);
        }

        string Network(string[] f)
        {
            string key = f.Length > 2 ? f[1] + ";" + f[2] : f.Length > 1 ? f[1] : "";
            if ((f[1] == "T" && f[0] == "NR" && !LAN) || (f[1] == "W" && !WiFi))
            {
                throw new DeviceError(BAD_REQUEST_CODE);
            }
            if (f[0] == "NP" && key == "A")
            {
                foreach (var v in staged)
                {
                    saved[v.Key] = v.Value;
                }
                staged.Clear();
                Print("network settings saved");
                return "";
            }
            if (f[0] == "NR" && key == "T;T")
            {
                Print(string.Format("LAN test: IP {0}, mask {1}, gateway {2}, DHCP {3}", saved["T;2"], saved["T;3"], saved["T;4"], saved["T;1"]));
                return "";
            }
            if (f[0] == "NR" && key == "W;T")
            {
                Print("Wi-Fi test: network '" + Text("W;N") + "'");
                return "";
            }
            if (f[0] == "NR" && key == "W;S")
            {
                Print("Wi-Fi scan: " + (Text("W;N").Length == 0 ? "no networks" : Text("W;N")));
                return "";
            }
            if (!saved.ContainsKey(key))
            {
                throw new DeviceError(BAD_REQUEST_CODE);
            }
            if (f[0] == "NR")
            {
                return key + ";" + saved[key];
            }
            staged[key] = string.Join(";", f.Skip(3));
            return "";
        }

        string VAT(string[] f)
        {
            if (f[0] == "NG")
            {
                return OldFirmware
                    ? string.Join(";", "NG", "VAT", vat_number, communication_key)
                    : string.Join(";", "VAT", vat_number, communication_key, manufacturer_key);
            }
            if (f.Length == 6 && f[3] == "1")
            {
                vat_number = f[4];
                manufacturer_key = f[5];
                Print("VAT number " + vat_number + " and manufacturer's AES key stored");
                return "";
            }
            if (f.Length == 4 && (f[3] == "3" || (f[3] == "2" && OldFirmware)))
            {
                communication_key = manufacturer_key;
                Print("Registered: VAT number " + vat_number);
                return "";
            }
            throw new DeviceError(BAD_REQUEST_CODE);
        }

        static void Main(string[] args)
        {
            Device d = new Device();
            int network_port = 8000, serial_line_port = 8001;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--port": network_port = int.Parse(args[++i]); break;
                    case "--serial-line-port": serial_line_port = int.Parse(args[++i]); break;
                    case "--serial": d.SerialNumber = args[++i]; break;
                    case "--version": d.Version = args[++i]; break;
                    case "--build": d.Build = int.Parse(args[++i]); break;
                    case "--no-lan": d.LAN = false; break;
                    case "--no-wifi": d.WiFi = false; break;
                    default: throw new ArgumentException("unknown option " + args[i]);
                }
            }
            d.Start(network_port, serial_line_port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
