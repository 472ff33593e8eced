/************** ESD ***************/
/*  Programmed in .Net Framework: C#
/*  Transport level:	  TCP- tcp_client class;
/*  Transfer level:		  Serial - serialPort class;
 */

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;
using System.IO.Ports;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Net.Sockets;

namespace Normevio
{
	public class ESD: IDisposable
	{
		/* Packet types */
		private const byte TCP_PASS_NOT_ACCEPTED = 0x69;
		private const byte TCP_OTHER_CLIENT = 0x70;
		private const byte TCP_PASS_WRONG = 0x71;

		private const byte STX = 2;
		private const byte ETX = 3;
		private const byte ACK = 6;
		private const byte NAK = 21;
		private const byte CAN = 24;
		private const byte ENQ = 5;
		private const int TCP_DEFAULT_PORT = 8000;

		public const string LibVer = "2.0.0"; // library version
		public static DateTime LibLastChangesDate = DateTime.ParseExact("20/09/2023", "dd/MM/yyyy", CultureInfo.InvariantCulture); // the date of the last rollout
		public static Boolean useDebugOutput = false;
		public static Encoding TextEncoding;     // set in code in .ctor

		// debug data
		public delegate void LogEventHandler(string data, LogEventType type);
		public static event LogEventHandler PortLog = null;
		private SerialPort port;
		private TcpClient socket;
		private Boolean TCPConnection = false;
		/// <summary>
		/// Flags taken from the two hex status bytes of every successful reply. Bits 0x10 and 0x01
		/// of the function byte have no property.
		/// </summary>
		public class ESDStatus
		{
			byte s_dev;
			byte s_func;
			public Boolean dev_bat		{ get { return (s_dev & 0x80) != 0; } }
			public Boolean dev_fcon		{ get { return (s_dev & 0x40) != 0; } }
			public Boolean dev_user		{ get { return (s_dev & 0x20) != 0; } }
			public Boolean dev_pcon		{ get { return (s_dev & 0x10) != 0; } }
			public Boolean dev_cmos		{ get { return (s_dev & 0x08) != 0; } }
			public Boolean dev_pend		{ get { return (s_dev & 0x04) != 0; } }
			public Boolean dev_fatal	{ get { return (s_dev & 0x02) != 0; } }
			public Boolean dev_busy		{ get { return (s_dev & 0x01) != 0; } }
			public Boolean func_fful	{ get { return (s_func & 0x80) != 0; } }
			public Boolean func_dful	{ get { return (s_func & 0x40) != 0; } }
			public Boolean func_fwarn	{ get { return (s_func & 0x20) != 0; } }
			public Boolean func_rcvr	{ get { return (s_func & 0x08) != 0; } }
			public Boolean func_sip		{ get { return (s_func & 0x04) != 0; } }
			public Boolean func_day		{ get { return (s_func & 0x02) != 0; } }
			/// <summary>
			/// Each argument is two hex digits; for example "A4" sets dev_bat, dev_user and
			/// dev_pend. Text that does not parse raises INVALID_STATUS.
			/// </summary>
			public ESDStatus(string devStatusHexStr, string funcStatusHexStr) 
			{
				try
				{
					s_dev = Convert.ToByte(devStatusHexStr, 16);
					s_func = Convert.ToByte(funcStatusHexStr, 16);
				}
				catch
				{
					throw new ESDException(ESDError.INVALID_STATUS);
				}
			}
		}

		private ESDStatus last_status;
		public ESDStatus Status { get { return last_status; } }
		public string last_port = String.Empty;
		public string last_tcp_ip = String.Empty;
		public string last_tcp_password = String.Empty;
		public int retries = 5;

		private int rw_timeout   = 3000;
		private int ping_timeout = 500;
		public int last_baud = 0;

		/// <summary>
		/// Keyed by the first three characters of the serial number, as cut in GetDeviceInfo.
		/// </summary>
		private readonly Dictionary<string, ECR_Hardware> DeviceHardware = new Dictionary<string, ECR_Hardware>
        {
			{ "FFC", ECR_Hardware.TR_A13 },
			{ "DLZ", ECR_Hardware.TR_A13 },
			{ "CCA", ECR_Hardware.TR_A14 },
			{ "CFV", ECR_Hardware.TR_A23 },
			{ "DSR", ECR_Hardware.TR_A25 }
		};

		private readonly Dictionary<string, string> DeviceModel = new Dictionary<string, string>
		{
			{ "FFC", "Norma EJ Net" },
			{ "DLZ", "Norma EJ Net II" },
			{ "CCA", "Norma i-Touch" },
			{ "CFV", "Norma Plus" },
			{ "DSR", "Norma Eco" }
		};

		public ESD()
		{
			// TextEncoding is static and shared by all instances, and every new ESD sets it again.
			// Code page 1253 is Windows Greek.
			TextEncoding = Encoding.GetEncoding(1253);
			Console.WriteLine("--Library Version: " + LibVer);
			Console.WriteLine("--Library Date: " + LibLastChangesDate.ToString("dd/MM/yyyy"));

		}

		#region Utils

		private DateTime s2dt(string s, string format)
		{
			return DateTime.ParseExact(s, format, CultureInfo.InvariantCulture);
		}

		private decimal s2d(string s)
		{
			return decimal.Parse(s, NumberStyles.Any, CultureInfo.InvariantCulture);
		}
		
		/// <summary>
		/// Reads the PLU option field by character: '1' at index 2 means Allowed and at index 4
		/// Limited, with index 2 winning when both are set. This matches "00100000" and "00001000"
		/// in ProgPLU. A string shorter than 5 characters throws.
		/// </summary>
		private OptionPLUUserPrice ParseOptionPrice(string s){
			if (s.Substring(2, 1) == "1"){
				return OptionPLUUserPrice.Allowed;
				}
			if (s.Substring(4, 1) == "1"){
				return OptionPLUUserPrice.Limited;
				}
			return OptionPLUUserPrice.Forbidden;
		}
		#endregion
		#region Find device

		public Boolean FindDevice(out String PortName, out int PortSpeed)
		{

			PortName = "";
			PortSpeed = 0;
			Boolean res = false;

			// The remembered port and speed are tried first; a full scan follows only if that
			// fails.
			if (!String.IsNullOrEmpty(last_port) && last_baud != 0)
			{
				res = is_find(last_port, last_baud);
				if (res)
				{
					PortName = last_port;
					PortSpeed = last_baud;
				}
			}

			if (!res)
			{
				// normalize port names: COMn and Linux device paths pass unchanged
				var ports = new System.Collections.ArrayList();
				foreach (var port in SerialPort.GetPortNames()) {
					// Names of the form COMn or /dev/... pass unchanged; any other name loses its
					// last (stray) character.
					ports.Add(Regex.IsMatch(port, @"^(COM\d+|/dev/.+)$") ? port : port.Remove(port.Length - 1, 1));
				}
				string[] PortNames = (string[])ports.ToArray(typeof(string));
				
				int[] PortSpeed_list = new int[] { 9600, 19200, 38400, 57600, 115200 };

				// Ports are tried from last to first and speeds from 115200 down. The first pair
				// that answers a single ping wins.
				for (int i = PortNames.Length - 1; i >= 0; i--)
				{

					for (int j = PortSpeed_list.Length - 1; j >= 0; j--)
					{
						// first try to find the device at a higher speed , for the sake of the fastest find
						res = is_find(PortNames[i], PortSpeed_list[j]);
						if (res)
						{
							PortName = PortNames[i];
							PortSpeed = PortSpeed_list[j];
							break;
						}
					}

					if (res) break;
				}
			}

			// On success paper is fed once and the port closed, so the caller must reopen with the
			// returned name and speed. last_port and last_baud keep them for the next FindDevice.
			if (res)
			{
				this.PaperFeed();
				this.ClosePort();
			}

			return res;
		}

		/// <summary>
		/// Opens the port and pings once; any exception closes the port. A TIMEOUT result leaves it
		/// open, and the next OpenPort with another name or speed closes it.
		/// </summary>
		private Boolean is_find(string PortName, int PortSpeed) 
		{
			try
			{
				OpenSerialPortConnection(PortName, PortSpeed);
				return Ping(false, 1) == ESDError.SUCCESS;
			}
			catch
			{
				ClosePort();
			}
			return false;
		}
		#endregion
		#region Connection

		/// <summary>
		/// Opening one transport closes the other. TCPConnection then selects the transport for
		/// every read, write and ping.
		/// </summary>
		public void OpenSerialPortConnection(string serialPort, int baudRate)
		{
			CloseSocket();
			TCPConnection = false;
			OpenPort(serialPort, baudRate);
		}

		public void OpenTCPConnection(string ip, string password)
		{
			OpenTCPConnection(ip, TCP_DEFAULT_PORT, password);
		}

		public void OpenTCPConnection(string ip, int port, string password)
		{
			ClosePort();
			TCPConnection = true;
			try
			{
				OpenSocket(ip, port, password);
			}
			catch
			{
				// A failed handshake leaves the socket connected; it is not reused.
				CloseSocket();
				throw;
			}
		}

		public void CloseConnection()
        {
			if (TCPConnection)
			{
				CloseSocket();
				return;
			}
			ClosePort();
		}

		public bool ConnectionOpened()
        {
			if(!TCPConnection)
				return IsPortOpen();
			
			return IsSocketOpen();
		}

		public void DiscardInBuffer()
		{
			if (TCPConnection)
			{
				if (!IsSocketOpen())
					throw new ESDException(ESDError.SOCKET_NOT_OPEN);
				// Only bytes that have already arrived are discarded; bytes still in flight are
				// not.
				var available = socket.Client.Available;
				if (available > 0)
				{
					byte[] buffer = new byte[available];
					socket.Client.Receive(buffer);
				}
			}
			else
			{
				if (!IsPortOpen())
					throw new ESDException(ESDError.PORT_NOT_OPEN);
				port.DiscardInBuffer();
			}

		}

		public int ReadByte() 
		{
			if (!TCPConnection)
			{
				if (!IsPortOpen())
					throw new ESDException(ESDError.PORT_NOT_OPEN);
				return port.ReadByte();
			}

			if (!IsSocketOpen())
				throw new ESDException(ESDError.SOCKET_NOT_OPEN);
			byte[] buffer = new byte[1];
			var result = Read(buffer, 0, buffer.Length);
			// Over TCP a missing byte gives -1, while the serial branch above throws
			// TimeoutException instead.
			if (result != 1)
				return -1;
			return buffer[0];
		}

		public int Read(byte[] buffer, int offset, int count) 
		{
			if (!TCPConnection)
			{
				if (!IsPortOpen())
					throw new ESDException(ESDError.PORT_NOT_OPEN);
				return port.Read(buffer, offset, count);
			}

			if (!IsSocketOpen())
				throw new ESDException(ESDError.SOCKET_NOT_OPEN);
			DateTime timeStart = DateTime.Now;
			while (socket.Available == 0 && DateTime.Now.Subtract(timeStart).TotalMilliseconds < socket.ReceiveTimeout)
			{
				Thread.Sleep(1);
            }
			if (socket.Available == 0)
				return 0;
			var receiveCount = socket.Available > count ? count : socket.Available;
			byte[] localBuffer = new byte[receiveCount]; 
			var result = socket.Client.Receive(localBuffer);
			Array.Copy(localBuffer, 0, buffer, offset, result);
			return result;
		}

		public void Write(byte[] buffer, int offset, int count) 
		{
			if (!TCPConnection)
			{
				if (!IsPortOpen())
					throw new ESDException(ESDError.PORT_NOT_OPEN);
				port.Write(buffer, offset, count);
				return;
			}

			if (!IsSocketOpen())
				throw new ESDException(ESDError.SOCKET_NOT_OPEN);
			// Socket.Send(byte[]) sends the whole array, so a partial range is copied out first.
			if (offset == 0 && count == buffer.Length)
			{
				socket.Client.Send(buffer);
				return;
			}
			byte[] localBuffer = new byte[count];
			Array.Copy(buffer, offset, localBuffer, 0, count);
			socket.Client.Send(localBuffer);
		}
		#endregion
		#region Connection port
		public Boolean IsPortOpen() 
		{
			return port != null && port.IsOpen;
		}

		/// <summary>
		/// Reads the port object directly, so it throws when no port is open, because the field is
		/// null after ClosePort.
		/// </summary>
		public string PortName
		{
			get { return port.PortName; }
		}

		public int BaudRate
		{
			get { return port.BaudRate; }
		}

		private void OpenPort(String port_name, int baud_rate) 
		{
			// A different name or speed closes the current port. The same pair with an open port
			// returns early and keeps it.
			if (port_name != last_port || baud_rate != last_baud)
			{
				ClosePort();
			}

			if (IsPortOpen())
				return;
			port = new SerialPort(port_name, baud_rate);
			port.ReadTimeout = this.rw_timeout;
			port.WriteTimeout = this.rw_timeout;
			if(useDebugOutput)
				Console.WriteLine(String.Format("[{0}] Open Serial Port <> [{1}, {2}]", 
						DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss"), port.PortName, port.BaudRate));
			port.Open();
			// These are updated only after Open succeeds, so a failed open leaves the previous
			// pair.
			last_port = this.PortName;
			last_baud = this.BaudRate;
		}

		public void ClosePort() 
		{
			if (port != null)
			{
				try
				{
					if (port.IsOpen)
					{
						if (useDebugOutput)
							Console.WriteLine(String.Format("[{0}] Close Serial Port <> [{1}, {2}]",
								DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss"), port.PortName, port.BaudRate));
						port.Close();
					}
				}
				catch { }
				// Cleared even when Close throws, so IsPortOpen is false afterwards.
				port = null;
			}
		}

		public void Dispose()
		{
			this.ClosePort();
			this.CloseSocket();
			if (port != null)
			{
				port.Dispose();
			}
		}
		#endregion
		#region Connection socket

		public Boolean IsSocketOpen()
		{
			return socket != null && socket.Connected;
		}

		private void OpenSocket(String ip, int _tcp_port, String password)
		{

			// Only IP and password decide reuse. With both unchanged an open socket is kept
			// whatever TCP port is passed. last_tcp_ip holds the parsed form of the address.
			if (ip != last_tcp_ip || password != last_tcp_password)
			{
				CloseSocket();
				Thread.Sleep(100);
			}

			if (IsSocketOpen())
				return;

			IPAddress address;
			if (!IPAddress.TryParse(ip, out address))
			{
				throw new Exception("Error parsing IP address!");
			}
			else
				socket = new TcpClient();

			// These are stored before Connect, so a failed connect still leaves them as the last
			// target.
			last_tcp_ip = address.ToString();
			last_tcp_password = password;
			socket.SendTimeout = this.rw_timeout;
			socket.ReceiveTimeout = this.rw_timeout;
			if (useDebugOutput)
			{
				if (String.IsNullOrEmpty(last_tcp_password))
					Console.WriteLine(String.Format("[{0}] Open TCP Socket <> [{1}]", DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss"), last_tcp_ip));
				else
					Console.WriteLine(String.Format("[{0}] Open TCP Socket <> [{1}, {2}]", DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss"), last_tcp_ip, "***"));
			}

			socket.Connect(address, _tcp_port);

			// Handshake: each round sends ENQ and reads one byte. The first ACK is answered with
			// CAN and another ENQ follows; the second ACK ends the handshake.
			Boolean first_ack = true;   // answer the first ACK with CAN
			Boolean password_sent = false;

			while (true)
			{
				if (useDebugOutput) Console.WriteLine(String.Format("==> {0:X2}", ENQ));
				this.Write(new byte[] { ENQ }, 0, 1);

				int rTmp = this.ReadByte();
				if (useDebugOutput) Console.WriteLine(String.Format("<== {0:X2}", rTmp));
				// The cast to uint makes -1 (no byte) fall to default, which raises
				// TimeoutException like any unknown byte.
				switch ((uint)rTmp)
				{
					case TCP_PASS_NOT_ACCEPTED:
						if (String.IsNullOrEmpty(last_tcp_password))
							throw new Exception("Please enter a password!");

						// The password is sent raw in TextEncoding with no framing. On a second
						// 0x69 the password is sent again and then reported as wrong; password_sent
						// marks that it was already sent once.
						byte[] data_pass = TextEncoding.GetBytes(password);
						socket.Client.Send(data_pass);
						if (password_sent)
						{
							if (useDebugOutput) Console.WriteLine("-wrong connection password.");
							throw new Exception("Wrong connection password.");
						}
						if (useDebugOutput) Console.WriteLine("-device waiting for password...");
						if (useDebugOutput) Console.WriteLine("-send password...");
						if (useDebugOutput) Console.WriteLine("==> ***");
						password_sent = true;
						break;
					case TCP_OTHER_CLIENT:
						if (useDebugOutput) Console.WriteLine("-device occupied by other client.");
						throw new Exception("Device occupied by other client.");
					case TCP_PASS_WRONG:
						if (useDebugOutput) Console.WriteLine("-wrong connection password.");
						throw new Exception("Wrong connection password.");
					case ACK:
						if (first_ack)
						{
							if (useDebugOutput) Console.WriteLine(String.Format("==> {0:X2}", CAN));
							this.Write(new byte[] { CAN }, 0, 1);
							first_ack = false;
						}
						else
						{
							if (useDebugOutput) Console.WriteLine("-a connection has been established.\r\n");
							return;
						}
						break;
					default:
						throw new TimeoutException();
				}
			}
		}

		public void CloseSocket()
		{
			if (socket != null)
			{
				try
				{
					if (socket.Connected)
					{
						if (useDebugOutput)
						{
							if (String.IsNullOrEmpty(last_tcp_password))
								Console.WriteLine(String.Format("[{0}] Close TCP Socket <> [{1}]", DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss"), last_tcp_ip));
							else
								Console.WriteLine(String.Format("[{0}] Close TCP Socket <> [{1}, {2}]", DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss"), last_tcp_ip, "***"));
						}
					}
					socket.Close();
				}
				catch { }
				socket = null;
			}
		}
		#endregion

		/// <summary>
		/// Paper feed.
		/// </summary>
		public void PaperFeed()
		{
			DirectCommand(String.Format("w/1/1"));
		}

		/// <summary>
		/// Read device serial number.
		/// </summary>
		/// <returns>Serial device number</returns>
		public string ReadSerialNumber()
		{
			string[] deviceInfo = SendCommandGetArray('/', "a");
			// Field 2 comes before field 0, so its first three characters are the prefix that
			// GetDeviceInfo looks up.
			if (deviceInfo != null)
				return deviceInfo[2] + deviceInfo[0];
			else
				return string.Empty;
		}

		/// <summary>
		/// Read device firmware version and build.
		/// </summary>
		/// <returns>VersionInfo class</returns>
		public VersionRes ReadVersion()
		{
			var deviceInfo = SendCommandGetArray('/', "v/t");
			// Exactly two fields are expected; any other count gives null, and a non-numeric build
			// throws.
			if (deviceInfo.Length != 2)
				return null;
			int i = 0;
			return new VersionRes
			{
				Version = deviceInfo[i++],
				Build = int.Parse(deviceInfo[i++])
			};
		}

		/// <summary>
		/// Read device info (model, version, build, serial number)
		/// </summary> 
		/// <returns> DeviceInfoRes class</returns>
		public DeviceInfoRes GetDeviceInfo()
		{
			var version = ReadVersion();
			var sn = ReadSerialNumber();
			// Serial numbers shorter than three characters give an empty prefix, which maps to
			// UNKNOWN and an empty model.
			var sn_prefix = sn.Length >= 3 ? sn.Substring(0, 3) : "";

			return new DeviceInfoRes
			{
				Version = version == null ? null : version.Version,
				Build = version == null ? -1 : version.Build,
				SerialNumber = sn,
				Hardware = DeviceHardware.ContainsKey(sn_prefix) ? DeviceHardware[sn_prefix] : ECR_Hardware.UNKNOWN,
				Model = DeviceModel.ContainsKey(sn_prefix) ? DeviceModel[sn_prefix] : ""
			};
		}

		/// <summary>
		/// Read PLU.
		/// </summary>
		/// <param name="PLUNumber">PLU number. Valid number: 1 - 2700</param>
		/// <returns>ReadPLURes</returns>
		public PLURes ReadPLU(int PLUNumber)
		{
			var plu = new List<String>(SendCommandGetArray('/', String.Format("p/{0}", PLUNumber)));
			// The reply field at position 3 is dropped, so from index 3 on the list holds option,
			// number, price and the rest in order.
			plu.RemoveAt(3);
			int i = 0;
			return new PLURes()
			{
				Barcode = plu[i++].Trim(),
				Name = plu[i++].Trim(),
				Department = int.Parse(plu[i++]),
				OptionUserPrice = ParseOptionPrice(plu[i++]),
				Number = int.Parse(plu[i++]),
				Price = s2d(plu[i++]),
				MaxPrice = s2d(plu[i++]),
				QuantityInStock = s2d(plu[i++]),
				SoldQuantity = s2d(plu[i++]),
				TotalSales = s2d(plu[i++]),
				OptionQuantity = (OptionPLUQuantity)(int.Parse(plu[i++])),
				Category = int.Parse(plu[i++]),
			};
		}

		/// <summary>
		/// Read Client (Bill)
		/// </summary>
		/// <param name="CustomerNumber">Customer number. Valid number from 1 to 999 </param>
		/// <returns>CustomerRes class </returns>
		public CustomerRes ReadCustomer(int CustomerNumber)
		{
			// The number is sent as three digits, so 7 becomes "</007".
			var Customer = SendCommandGetArray('/', String.Format("</{0:000}", CustomerNumber));
			for(int i = 0; i < Customer.Length; i++){
				Customer[i] = Customer[i].Trim();
			}
			int ind = 0;
			return new CustomerRes()
			{
				CustomerNumber  = int.Parse(Customer[ind++]),
				CompanyName     = Customer[ind++],
				Profession      = Customer[ind++],
				TaxOffice       = Customer[ind++],
				CustomerName    = Customer[ind++],
				VatNumber       = Customer[ind++],
				Address         = Customer[ind++],
				CitizenCard     = Customer[ind++]
			};
		}

		/// <summary>
		/// Read department 
		/// </summary>
		/// <param name="DepNo">Department number.Valid department numbers: 1-16 for FFC and CCA devices; 1-48 for CFV devices.</param>
		/// <returns>Department class </returns>
		public DepartmentRes ReadDepartment(int DepNo)
		{
			List<String> Department = new List<String>(SendCommandGetArray('/', String.Format("d/{0}", DepNo)));
			// The field at position 10 is dropped, so indices 10 to 14 below are reply fields 11
			// to 15. Fields 5 and 6 are not read.
			Department.RemoveAt(10);

			return new DepartmentRes()
			{
				Number		      = DepNo,
				Name		      = Department[0].Trim(),
				OptionVATClass    = (OptionVATClass)Department[1].First(),
				FieldSettings     = Department[2],
				Price		      = s2d(Department[3]),
				MaxPrice	      = s2d(Department[4]),
				AccumulatedQuantity = s2d(Department[7]),
				AccumulatedTurnover = s2d(Department[8]),
				Category		    = int.Parse(Department[9]),
				RevenueType         = int.Parse(Department[10]),
				ExemptionReason     = int.Parse(Department[11]),
				AccumulatedTotalChanges = s2d(Department[12]),
				AccumulatedStornoQuantity = s2d(Department[13]),
				AccumulatedStornoTurnover = s2d(Department[14])
			};
		}

		/// <summary>
		/// Read department VAT rate.
		/// </summary>
		/// <param name="DepNo">Department number.Valid department numbers: 1-16 for FFC and CCA devices; 1-48 for CFV devices.</param>
		/// <returns>Department VAT rate</returns>
		public decimal ReadDepVATRate(int DepNo)
		{
			// OptionVATClass holds the character code of a digit, so subtracting 48 gives its
			// value. Class '2' (50) selects VAT_Class_Register[1].
			var VAT_Class_NUM = Convert.ToInt32(ReadDepartment(DepNo).OptionVATClass) - 48; // minus number 0 from ASCII
			var VAT_Class_Register = SendCommandGetArray('/', "e");

			return s2d(VAT_Class_Register[VAT_Class_NUM-1]);
		}

		/// <summary>
		/// Read last fiscal transaction.
		/// </summary>
		/// <returns>FiscalData class</returns>
		public FiscalDataRes ReadLastFiscalData()
		{
			String[] data = SendCommandGetArray('/', "i");
			int i = 0;
			// The first two fields are the date (ddMMyy) and the time (HHmmss), joined before
			// parsing.
			return new FiscalDataRes()
			{
				LastZDate = s2dt(data[i++] + data[i++], "ddMMyyHHmmss"),
				LastZNumber = int.Parse(data[i++]),
				LastReceiptNumber = int.Parse(data[i++]),
				Grand_VAT_A = s2d(data[i++]),
				Grand_VAT_B = s2d(data[i++]),
				Grand_VAT_C = s2d(data[i++]),
				Grand_VAT_D = s2d(data[i++])
			};
		}

		/// <summary>
		/// Read date and time.
		/// </summary>
		/// <returns>Returns the date and time</returns>
		public DateTime ReadDateTime()
		{
			// The reply keeps its '/' between date and time, so the whole string is parsed with
			// it.
			return s2dt(DirectCommand("t"), "ddMMyy/HHmmss");
		}

		/// <summary>
		/// Program PLU.
		/// </summary>
		/// <param name="PLUNumber">PLU number. Valid number: 1 - 2700</param>
		/// <param name="Name">PLU name (Article) - up to 20 symbols</param>
		/// <param name="Price">Price must be positive and less than 99 999 999.00</param>
		/// <param name="Barcode">Barcode - up to 13 symbols</param>
		/// <param name="OptionUserPrice">Option user price. OptionPLUUserPrice.Forbidden, OptionPLUUserPrice.Allowed, OptionPLUUserPrice.Limited</param>
		/// <param name="OptionQuantity">Option quantity. OptionPLUQuantity.Forbidden, OptionPLUQuantity.Available</param>
		/// <param name="Department">Department number.Valid department numbers: 1-16 for FFC and CCA devices; 1-48 for CFV devices.</param>
		/// <param name="Category">Category number. Valid - 1 - 99999999 </param>
		/// <param name="QuantityInStock">Quantity in stock. Valid - 0.000 - 999999.000</param>
		public void ProgPLU(int PLUNumber, string Name, decimal Price, string Barcode, OptionPLUUserPrice OptionUserPrice, OptionPLUQuantity OptionQuantity, int Department, int Category, decimal QuantityInStock)
		{
			ProgPLU( new PLURes()
			{
				Number = PLUNumber,
				Name = Name,
				Price = Price,
				Barcode = Barcode,
				OptionUserPrice = OptionUserPrice,
				OptionQuantity = OptionQuantity,
				Department = Department,
				Category = Category,
				MaxPrice = 999999.99m,
				QuantityInStock = QuantityInStock,
				SoldQuantity = 0.000m,
				TotalSales = 0.00m
			});            
		}

		public void ProgPLU(PLURes p)
		{
			String opt_price;
			switch (p.OptionUserPrice)
			{
				case OptionPLUUserPrice.Allowed:
					opt_price = "00100000";
					break;
				case OptionPLUUserPrice.Limited:
					opt_price = "00001000";
					break;
				default:
					opt_price = "00000000";
					break;
			}
			// The barcode is padded or cut to 13 characters and the name to 23. fix_len throws on
			// null, so both must be set.
			DirectCommand(String.Format(new NumberFormatInfo() { NumberDecimalSeparator = "." }, "P/{0}/{1}/{2}/{3}/000/{4}/{5}/{6}/{7}/{8}/{9}",
								p.Number, fix_len(p.Barcode, 13), fix_len(p.Name, 23), p.Department, p.Price, p.MaxPrice, p.QuantityInStock, opt_price, (int)p.OptionQuantity, p.Category));      
		}

		/// <summary>
		/// Assign customer (bill).
		/// </summary>
		/// <param name="CustomerNumber">Customer number.Valid range 1 - 999</param>
		/// <param name="CompanyName">Company name. Up to 30 symbols.</param>
		/// <param name="Profession">Profession. Up to 30 symbols.</param>
		/// <param name="TaxOffice">Tax office. Up to 20 symbols.</param>
		/// <param name="CustomerName">Customer name. Up to 30 symbols.</param>
		/// <param name="VatNumber">VAT number - up to 12 symbols.</param>
		/// <param name="Address">Address. Up to 30 symbols.</param>
		/// <param name="CitizenCard">Citizen card - up to 19 symbols.</param>
		public void ProgCustomer(int CustomerNumber, string CompanyName, string Profession, string TaxOffice, string CustomerName, string VatNumber, string Address, string CitizenCard)
		{
			ProgCustomer(new CustomerRes()
			{
				CustomerNumber  = CustomerNumber,
				CompanyName		= CompanyName,
				Profession		= Profession,
				TaxOffice		= TaxOffice,
				CustomerName	= CustomerName,
				VatNumber		= VatNumber,
				Address			= Address,
				CitizenCard		= CitizenCard
			});
		}
		public void ProgCustomer(CustomerRes c){
			// Every text field is padded or cut to its width and must not be null; the number is
			// three digits.
			DirectCommand(String.Format(">/{0:000}/{1}/{2}/{3}/{4}/{5}/{6}/{7}", c.CustomerNumber, fix_len(c.CompanyName, 30), fix_len(c.Profession, 30), fix_len(c.TaxOffice,20), fix_len(c.CustomerName, 30), fix_len(c.VatNumber, 12), fix_len(c.Address, 30), fix_len(c.CitizenCard, 19)));
		}

		/// <summary>
		/// Open receipt.
		/// </summary>
		public void OpenReceipt()
		{
			DirectCommand(String.Format("z/0"));
		}

		/// <summary>
		/// Open citizen card invoice receipt. 
		/// </summary>
		/// <param name="citizenCard"></param>
		public void OpenCitizenCardInvoiceReceipt(string citizenCard)
		{
			DirectCommand(String.Format("z/2/{0}", fix_len(citizenCard, 19)));
		}

		/// <summary>
		/// Open invoice receipt.
		/// </summary>
		public void OpenInvoiceReceipt(CustomerRes clientInfo)
		{
			OpenInvoiceReceipt(clientInfo.CompanyName, clientInfo.CustomerName, clientInfo.VatNumber  ,clientInfo.Address, clientInfo.Profession, clientInfo.CitizenCard, clientInfo.TaxOffice);
		}
		public void OpenInvoiceReceipt(string CompanyName, string CustomerName, string VatNumber, string Address, string Profession, string CitizenCard, string TaxOffice)
		{
			DirectCommand(String.Format("z/1/{0}/{1}/{2}/{3}/{4}/{5}/{6}", fix_len(CompanyName, 30), fix_len(CustomerName, 30), fix_len(VatNumber, 12)
				, fix_len(Address, 30), fix_len(Profession, 30), fix_len(CitizenCard, 19), fix_len(TaxOffice, 20)));
		}

		public void OpenStornoReceipt(OptionStornoType StornoType, int? ReceiptNumber = null)
		{

			// Every storno type except Storno_Type_3 refers to a receipt and needs its number,
			// sent as 8 digits, so 123 becomes "00000123".
			if (ReceiptNumber == null && StornoType != OptionStornoType.Storno_Type_3)
			{
				throw new Exception("ReceiptNumber missing.");
			}

			if (StornoType != OptionStornoType.Storno_Type_3)
			{
				DirectCommand(String.Format("X/{0}/{1:00000000}", (char)StornoType, ReceiptNumber));
			}
			else
			{
				DirectCommand(String.Format("X/{0}", (char)StornoType));
			}
		}

		/// <summary>
		/// Sell PLU from internal data base.
		/// </summary>
		/// <param name="PLUNumber">Article number. Valid range 1 - 2700</param>
		/// <param name="Price">Price. Valid range 0.00 - 9999999.99</param>
		/// <param name="Quantity">Quantity. Valid range 0.000 - 999999.999</param>
		public void SellPLUfromInternalDB(int PLUNumber, decimal Price, decimal Quantity)
		{
			// "{{" is a literal '{'. The decimal separator is '.' whatever the current culture,
			// and quantity precedes price: PLU 12, quantity 1.5, price 2.3 gives
			// "{/S/00012/1.500/2.30".
			DirectCommand(String.Format(new NumberFormatInfo() { NumberDecimalSeparator = "." }, "{{/S/{0:00000}/{1:0.000}/{2:0.00}", PLUNumber, Quantity, Price));
		}

		/// <summary>
		/// Void PLU from internal data base.
		/// </summary>
		/// <param name="PLUNumber">Article number. Valid range 1 - 2700</param>
		/// <param name="Price">Price. Valid range 0.00 - 9999999.99</param>
		/// <param name="Quantity">Quantity. Valid range 0.000 - 999999.999</param>
		public void VoidPLUfromInternalDB(int PLUNumber, decimal Price, decimal Quantity)
		{
			DirectCommand(String.Format(new NumberFormatInfo() { NumberDecimalSeparator = "." }, "{{/V/{0:00000}/{1:0.000}/{2:0.00}", PLUNumber, Quantity, Price));
		}

		/// <summary>
		/// Refund PLU from internal data base.
		/// </summary>
		/// <param name="PLUNumber">Article number. Valid range 1 - 2700</param>
		/// <param name="Price">Price. Valid range 0.00 - 9999999.99</param>
		/// <param name="Quantity">Quantity. Valid range 0.000 - 999999.999</param>
		public void RefundPLUfromInternalDB(int PLUNumber, decimal Price, decimal Quantity)
		{
			DirectCommand(String.Format(new NumberFormatInfo() { NumberDecimalSeparator = "." }, "{{/R/{0:00000}/{1:0.000}/{2:0.00}", PLUNumber, Quantity, Price));
		}

		/// <summary>
		/// Sell PLU from external data base.
		/// </summary>
		/// <param name="PLUName">Name - up to 20 symbols</param>
		/// <param name="PLUDescription">Description - up to 30 symbols</param>
		/// <param name="Price">Price. Valid range 0.00 - 9999999.99</param>
		/// <param name="Quantity">Quantity. Valid range 0.000 - 999999.999</param>
		/// <param name="DepNo">Department number.Valid department numbers: 1-16 for FFC and CCA devices; 1-48 for CFV devices.</param>
		public void SellPLUfromExternalDB(string PLUName, decimal Price, decimal Quantity, int DepNo)
        {
			SellPLUfromExternalDB( PLUName, null, Price, Quantity, DepNo);
		}
		public void SellPLUfromExternalDB(string PLUName, string PLUDescription, decimal Price, decimal Quantity, int DepNo)
		{
			// The department's VAT rate is read from the device first (two commands) and sent with
			// the item. A null or empty description sends an empty field.
			var VAT_rate = ReadDepVATRate(DepNo);
			DirectCommand( String.Format(new NumberFormatInfo() { NumberDecimalSeparator = "." }, "3/S/{0}/{1}/{2:0.000}/{3:0.00}/{4}/{5}"
															, fix_len(PLUName, 20), String.IsNullOrEmpty(PLUDescription) ? "" : fix_len(PLUDescription, 30), Quantity, Price, DepNo, VAT_rate));
		}

		/// <summary>
		/// Void PLU from external data base.
		/// </summary>
		/// <param name="PLUName">Name - up to 20 symbols</param>
		/// <param name="PLUDescription">Description - up to 30 symbols</param>
		/// <param name="Price">Price. Valid range 0.00 - 9999999.99</param>
		/// <param name="Quantity">Quantity. Valid range 0.000 - 999999.999</param>
		/// <param name="DepNo">Department number.Valid department numbers: 1-16 for FFC and CCA devices; 1-48 for CFV devices.</param>
		public void VoidPLUfromExternalDB(string PLUName, decimal Price, decimal Quantity, int DepNo)
		{
			VoidPLUfromExternalDB(PLUName, null, Price, Quantity, DepNo);
		}
		public void VoidPLUfromExternalDB(string PLUName, string PLUDescription, decimal Price, decimal Quantity, int DepNo)
		{
			var VAT_rate = ReadDepVATRate(DepNo);
			DirectCommand(String.Format(new NumberFormatInfo() { NumberDecimalSeparator = "." }, "3/V/{0}/{1}/{2:0.000}/{3:0.00}/{4}/{5}" 
				                                                , fix_len(PLUName, 20), String.IsNullOrEmpty(PLUDescription) ? "" : fix_len(PLUDescription, 30), Quantity, Price, DepNo, VAT_rate));
		}

		/// <summary>
		/// Refund PLU from external data base.
		/// </summary>
		/// <param name="PLUName">Name - up to 20 symbols</param>
		/// <param name="PLUDescription">Description - up to 30 symbols</param>
		/// <param name="Price">Price. Valid range 0.00 - 9999999.99</param>
		/// <param name="Quantity">Quantity. Valid range 0.000 - 999999.999</param>
		/// <param name="DepNo">Department number.Valid department numbers: 1-16 for FFC and CCA devices; 1-48 for CFV devices.</param>
		public void RefundPLUfromExternalDB(string PLUName, decimal Price, decimal Quantity, int DepNo)
		{
			RefundPLUfromExternalDB(PLUName, null, Price, Quantity, DepNo);
		}
		public void RefundPLUfromExternalDB(string PLUName, string PLUDescription, decimal Price, decimal Quantity, int DepNo)
		{
			var VAT_rate = ReadDepVATRate(DepNo);
			DirectCommand(String.Format(new NumberFormatInfo() { NumberDecimalSeparator = "." }, "3/R/{0}/{1}/{2:0.000}/{3:0.00}/{4}/{5}"
													, fix_len(PLUName, 20), String.IsNullOrEmpty(PLUDescription) ? "" : fix_len(PLUDescription, 30), Quantity, Price, DepNo, VAT_rate));
		}

		/// <summary>
		/// Receive customer account amount.
		/// </summary>
		/// <param name="Amount">Amount to receive. Valid range 0.00 - 9999999.99</param>
		public void ReceiveOnAccount(decimal Amount)
		{
			// Opens the document (6/0 here, 6/1 in PaidOut), pays the amount in cash, then sends a
			// zero cash payment, in that order.
			DirectCommand(String.Format("6/0"));
			Payment(OptionPaymentType.Cash, Amount);
			PayExact(OptionPaymentType.Cash);
		}

		/// <summary>
		/// Paid out amount from the cash drawer.
		/// </summary>
		/// <param name="Amount">Amount to paid out from the cash drawer. Valid range 0.00 - 9999999.99</param>
		public void PaidOut(decimal Amount)
		{
			DirectCommand(String.Format("6/1"));
			Payment(OptionPaymentType.Cash, Amount);
			PayExact(OptionPaymentType.Cash);
		}

		/// <summary>
		/// Pay exact amount.
		/// </summary>
		/// <param name="PaymentType">Payment type</param>
		public void PayExact(OptionPaymentType PaymentType)
		{
			Payment(PaymentType, 0.00m);
		}

		/// <summary>
		/// Payment
		/// </summary>
		/// <param name="PaymentType">Payment type</param>
		/// <param name="Amount">Amount</param>
		public void Payment(OptionPaymentType PaymentType, decimal Amount)
		{
			// Amount has no format, so it prints with its own scale: 10.5m as "10.5" and 0.00m as
			// "0.00". The payment type is sent as its character.
			DirectCommand(String.Format(new NumberFormatInfo() { NumberDecimalSeparator = "." }, "5/{0}/{1}//1/PAY", (char)PaymentType, Amount));
		}

		/// <summary>
		/// Cancel receipt.
		/// </summary>
		public void CancelReceipt()
		{
			DirectCommand(String.Format("+"));
		}

		/// <summary>
		/// Print daily report.
		/// </summary>
		/// <param name="rep">Control word</param>
		public void PrintDailyReport(OptionZeroing rep)
        {
			DirectCommand(String.Format("x/{0}/1/20", (char)rep));
		}

		/// <summary>
		/// Confirm report.
		/// </summary>
		/// <param name="cr">Confirm zero - for closing an unfinished RAM zero reporting, Confirm transmit - to confirm the last report from RAM/EJ, Zero confirmation withot print - sent by the CA to confirm the last report from RAM</param>
		public void ConfirmReport(ConfirmDailyReport cr)
        {
			DirectCommand(String.Format("x/C/{0}", (char)cr));
		}

		/// <summary>
		/// Print Daily Report duplicate.
		/// </summary>
		public void PrintDailyReportDublicate()
		{
			DirectCommand("x/7/0/0");
		}

		/// <summary>
		/// Print FM report by X1/Z daily Reports
		/// </summary>
		/// <param name="startNumber">Start report number 0001 - 9999</param>
		/// <param name="endNumber">End report number 0001 - 9999</param>
		/// <param name="option_report">Option report</param>
		public void PrintFmReportByZReportBlock(decimal startNumber, decimal endNumber, OptionFMReport option_report)
		{
			// Numbers are four digits, so 5 becomes "0005"; fractions are rounded by the format.
			DirectCommand(String.Format("x/I/{0:0000}/{1:0000}/{2}", startNumber, endNumber, (char)option_report));
		}

		/// <summary>
		/// Print FM report by date from a certain date to a certain date.
		/// </summary>
		/// <param name="startDate">Start date</param>
		/// <param name="endDate">End date</param>
		/// <param name="option_report">Option report</param>
		public void PrintFmReportByDate(DateTime startDate, DateTime endDate, OptionFMReport option_report)
		{
			DirectCommand(String.Format("x/H/{0:yyyyMMdd}/{1:yyyyMMdd}/{2}", startDate, endDate, (char)option_report));
		}

		/// <summary>
		/// Print periodical departmental report. 
		/// </summary>
		/// <param name="startDate">Start date</param>
		/// <param name="endDate">End date</param>
		/// <param name="option_report">Option report</param>
		public void PrintPeriodicalDepReport(DateTime startDate, DateTime endDate, OptionDepartmentReport option_report)
        {
			DirectCommand(String.Format("x/G/{0:yyyyMMdd}/{1:yyyyMMdd}/{2}", startDate, endDate, (char)option_report));
		}

		/// <summary>
		/// Print Z report  from SD card.
		/// </summary>
		/// <param name="reportNumber">Report number</param>
		/// <param name="year">Report year</param>
		public void PrintZReportFromSDCard(decimal reportNumber, decimal year)
		{
			// Year comes before report number in the command, unlike the parameter order.
			DirectCommand(String.Format("x/E/{0}/{1:0000}", year.ToString(), reportNumber));
		}

		/// <summary>
		/// Print article report.
		/// </summary>
		/// <param name="rep">Report</param>
		public void PrintArticleReport(OptionZeroingPLU rep)
        {
			// Zeroing adds "/z"; any other value prints without it.
			if (rep == OptionZeroingPLU.Zeroing)
			{
				DirectCommand("x/3/z");
				return;
            }
			DirectCommand("x/3");
		}

		/// <summary>
		/// Print operator report.
		/// </summary>
		public void PrintOperatorReport()
        {
			DirectCommand("x/6/1/20");
		}

		/// <summary>
		/// Print department report.
		/// </summary>
		public void PrintDepartmentReport()
        {
			DirectCommand("x/4/");
		}

		/// <summary>
		/// Print payment report.
		/// </summary>
		public void PrintPaymentReport()
		{
			DirectCommand("x/2");
		}

		/// <summary>
		/// Force sending a report.
		/// </summary>
		public void ForceSendingReport()
        {
			DirectCommand("x/Z");
		}

		/// <summary>
		/// Bypass report.
		/// </summary>
		public void BypassReport()
		{
			DirectCommand("x/Z/201370");
		}

		/// <summary>
		/// Print daily EKL report.
		/// </summary>
		public void PrintDailyEKLreport()
        {
			DirectCommand("x/J");			
		}

		/// <summary>
		/// Print daily EKL report from a report number to a report number.
		/// </summary>
		/// <param name="startNum">Start report number</param>
		/// <param name="endNum">End report number</param>
		public void PrintDailyEKLreport(decimal startNum, decimal endNum)
		{
			DirectCommand(String.Format("x/J/{0:0000}/{1:0000}", startNum, endNum));
		}

		/// <summary>
		/// Print duplicate. 
		/// </summary>
		public void PrintDuplicate()
		{
			DirectCommand("x/D");
		}

		/// <summary>
		/// Print external receipts by the parameter “DocNum”parceled per 40 fiscal receipts.
		/// In the case of invoice/credit note the fields of the document number can doesn’t contain data
		/// </summary>
		/// <param name="reportNumbeer">Report number</param>
		/// <param name="year">Report year</param>
		/// <param name="recStartNum">Receipt start number 0001 – 9999</param>
		/// <param name="recEndNum">Receipt end number 0001 – 9999</param>
		public void PrintReceiptsFromSD(decimal reportNumbeer, decimal year, decimal recStartNum, decimal recEndNum)
		{
			// Year comes first again, then report, start receipt and end receipt, each four
			// digits.
			DirectCommand(String.Format("x/F/{0}/{1:0000}/{2:0000}/{3:0000}", year , reportNumbeer, recStartNum, recEndNum));
		}
		
		#region Send/receive data

		public string DirectCommand(params String[] command)
		{
			return this.DirectCommand(true, command);
        }

		public string DirectCommand(Boolean wait, params String[] command)
		{
			string r = SendCommand(command);
			// With wait, the call returns only after wait_response, which polls the device after
			// the reply has arrived.
			if (wait)
				wait_response();
			return r;
        }

		public string[] SendCommandGetArray(char separator, params string[] command)
		{
			return SendCommandGetArray(separator, true, command);
		}

		public string[] SendCommandGetArray(char separator, Boolean wait, params string[] command)
		{
			// Split never returns null; an empty payload gives one empty field.
			string[] r = SendCommand(command).Split(separator);
			if (wait)
				wait_response();
			return r;
		}

		#endregion
		#region Utility

		/// <summary>
		/// Pads with spaces or cuts to exactly len: ("ABC", 5) gives "ABC  " and ("ABCDEFG", 5)
		/// gives "ABCDE". Null text throws.
		/// </summary>
		public String fix_len(String text, int len)
		{
			return text.PadRight(len, ' ').Substring(0, len);
		}

		public String fix_len(String text, int len, char padding)
		{
			return text.PadRight(len, padding).Substring(0, len);
		}

		/// <summary>
		/// Polls with Ping until the device answers ACK. PRINTER_BUSY, TIMEOUT and TimeoutException
		/// keep the loop going; any other error is rethrown. A negative timeout waits without limit, and
		/// when the deadline passes the method returns without an error.
		/// </summary>
		public void wait_response(int timeout = 60000)
		{
			DateTime timeOut = DateTime.Now.AddMilliseconds(timeout);

			while (true)
			{
				try
				{
					Ping(true);
					break;
				}
				catch (ESDException e)
				{
					if (e.ErrorCode != (int)ESDError.PRINTER_BUSY && e.ErrorCode != (int)ESDError.TIMEOUT)
						throw e;
				}
				catch(Exception e)
				{
					if (!(e is TimeoutException))
						throw e;
				}
                // 10 ms between polls. Each poll itself can wait up to retries × ping_timeout.
                Thread.Sleep(10);

                if (timeout >= 0)
					if (DateTime.Now.CompareTo(timeOut) >= 0)
						break;
			}
		}
		#endregion

		/// <summary>
		/// Applies only to the active transport; the other object may be null.
		/// </summary>
		private void SetTimeout(int timeout)
		{
			if (TCPConnection)
				socket.ReceiveTimeout = timeout;
			else
				port.ReadTimeout = timeout;
		}
		
		public ESDError Ping(Boolean throw_ex, int ping_retries)
		{
			// Swaps the retry count for one call. With ping_retries 1 there is a single ENQ round.
			int orig = retries;
			retries = ping_retries;
			try
			{
				return Ping(throw_ex);
			}
			finally
			{
				retries = orig;
			}
        }
		
		public ESDError Ping(Boolean throw_ex)
		{
			// Cleared on every ping, so last_error reflects only failures from this call onward.
			ESDException.last_error = ESDError.SUCCESS;

			if (!TCPConnection && port == null)
			{
				if (throw_ex)
					throw new ESDException(ESDError.PORT_NOT_OPEN);
				return ESDError.PORT_NOT_OPEN;
			}

			if (TCPConnection && socket == null)
			{
				if (throw_ex)
					throw new ESDException(ESDError.SOCKET_NOT_OPEN);
				return ESDError.SOCKET_NOT_OPEN;
			}
				
			// This value is kept so the longer command timeout (rw_timeout, 3000 ms) can be
			// restored after each short ping.
			int saved_timeout = TCPConnection ? socket.ReceiveTimeout : port.ReadTimeout;

			for (int i = 0; i < retries; i++)
			{
				int r = 0;
				// Each try uses the short ping_timeout (500 ms), and the caller's read timeout is
				// put back after the try.
				SetTimeout(ping_timeout);
				try
				{
					string debugText = "==>";
					// Over serial a CAN precedes the ENQ; the TCP path sends ENQ alone. Input is
					// discarded before each write so a stale byte is not read as the answer.
					if (!TCPConnection)
					{
						this.DiscardInBuffer();
						this.Write(new byte[] { CAN }, 0, 1);
						debugText += String.Format(" {0:X2}", CAN);
                    }
						
					this.DiscardInBuffer();
					this.Write(new byte[] { ENQ }, 0, 1);
					debugText += String.Format(" {0:X2}", ENQ);
					if (ESD.useDebugOutput)
						Console.WriteLine(debugText);

					r = this.ReadByte();
					if (ESD.useDebugOutput)
						Console.WriteLine(String.Format("<== {0:X2}", r));
				}
				catch (ESDException e)
				{
					// Only a missing port or socket aborts. Other ESD errors leave r at 0 and
					// count as a failed try, as does a serial read timeout below.
					if (e.ErrorCode == (int)ESDError.PORT_NOT_OPEN || e.ErrorCode == (int)ESDError.SOCKET_NOT_OPEN)
						throw e;
				}
				catch (TimeoutException)
				{
				}

				SetTimeout(saved_timeout);

				if ((byte) r == ACK)
					return ESDError.SUCCESS;
			}

			if (throw_ex)
				throw new ESDException(ESDError.TIMEOUT);
			return ESDError.TIMEOUT;
		}

		public String SendCommand(params String[] prms)
		{
			String tmpStr = String.Empty;
			// Parts are joined with '/' and the trailing one is cut, so ("x","J") gives "x/J". No
			// parts gives an empty command, which still gets the packet '/' and checksum.
			String sep = TextEncoding.GetString(new byte[] { 0x2f });
			for (int i = 0; i < prms.Length; i++)
				tmpStr += prms[i] + sep;

			if (prms.Length > 0)
				tmpStr = tmpStr.Substring(0, tmpStr.Length - 1);
			// Text goes both ways through TextEncoding, so an ESD must have been constructed first
			// to set it.
			return TextEncoding.GetString(SendCommand(TextEncoding.GetBytes(tmpStr)));
		}

		public byte[] SendCommand(byte[] data_cmd)
		{	
			byte[] packet = new byte[data_cmd.Length + 5];
			packet[0] = STX;
			data_cmd.CopyTo(packet, 1);
			// The byte before the checksum is always '/', and it is counted in the checksum. The
			// layout is STX, command, '/', two checksum digits, ETX, hence Length + 5.
			packet[packet.Length - 4] = 0x2f; // "/" - the latest in the command
			// The checksum is the sum of the bytes from the first command byte through the
			// trailing '/', wrapped to a byte, then taken mod 100. For "x/J": 120+47+74+47 = 288,
			// which wraps to 32 and is sent as "32".
			int sum = CRC(packet, 1, packet.Length - 4);
			char[] crc = sum.ToString("d2").ToCharArray();
			packet[packet.Length - 3] = (byte)crc[0];
			packet[packet.Length - 2] = (byte)crc[1];
			packet[packet.Length - 1] = ETX;
			
			// Each command first needs an ACK to ENQ. Ping(true) throws TIMEOUT when the device
			// never answers, so nothing is written to a silent device.
			Ping(true);

			try
			{
				if (ESD.useDebugOutput)
				{
					Console.WriteLine("==> " + TextEncoding.GetString(packet));
					Console.WriteLine("==> " + BitConverter.ToString(packet).Replace("-", " "));
				}

				// The log gets the packet text without control characters, plus a full hex dump.
				this.port_log(new string((from c in TextEncoding.GetString(packet) where !Char.IsControl(c) select c).ToArray()), LogEventType.Write);
				this.port_log(BitConverter.ToString(packet).Replace("-", " "), LogEventType.WriteHEX);

				this.DiscardInBuffer();
				this.Write(packet, 0, packet.Length);
			}
			catch (Exception e)
			{
				// Only TimeoutException maps to TIMEOUT. Every other write failure, including a
				// closed port or socket, becomes UNKNOWN.
				if (e.GetType() == typeof(TimeoutException))
					throw new ESDException(ESDError.TIMEOUT);
				throw new ESDException(ESDError.UNKNOWN);
			}
			
			// A single ACK confirms the packet and NAK means it was rejected. Over TCP -1 means no
			// byte in time; over a serial port ReadByte raises TimeoutException instead.
			int resp = this.ReadByte();
			if (resp == -1)
				throw new ESDException(ESDError.TIMEOUT);
			else if (resp == NAK)
				throw new ESDException(ESDError.NACK);
			else if (resp != ACK)
				throw new ESDException(ESDError.UNKNOWN);

			// The finally block acknowledges the reply even when GetResponse throws (CRC, error
			// code, timeout), so the device gets an ACK on every path after its first ACK.
			try
			{
				return GetResponse();
			}
			finally
			{
				if (ESD.useDebugOutput)
					Console.WriteLine(String.Format("==> {0:X2}", ACK));
				this.DiscardInBuffer();
				this.Write(new byte[] { ACK }, 0, 1);
			}
		}

		public byte[] GetResponse()
		{
			int resp = ReadByte();

			List<byte> resp_buffer = new List<byte>();
			// A first byte other than STX is BAD_RESPONSE. A -1 skips the loop and ends in
			// TIMEOUT.
			if (resp != -1 && resp != STX)
				throw new ESDException(ESDError.BAD_RESPONSE);
			
			while (resp != -1)
			{
				resp_buffer.Add((byte)resp);
				// Bytes are collected until ETX, so -1 before ETX means the frame was cut off.
				if ((byte)resp == ETX) {
					byte[] response = resp_buffer.ToArray();
					if (ESD.useDebugOutput)
					{
						Console.WriteLine("<== " + TextEncoding.GetString(response));
						Console.WriteLine("<== " + BitConverter.ToString(response).Replace("-"," "));
					}

					this.port_log(new string((from c in TextEncoding.GetString(response) where !Char.IsControl(c) select c).ToArray()), LogEventType.Read);
					this.port_log(BitConverter.ToString(response).Replace("-", " "), LogEventType.ReadHEX);

					// The same checksum rule applies as on send: from the byte after STX through
					// the '/' before the checksum digits.
					int crc_recv = int.Parse(TextEncoding.GetString(response, response.Length - 3, 2));
					int crc_comp = CRC(response, 1, response.Length - 4);

					if (crc_recv != crc_comp)
						throw new ESDException(ESDError.CRC);

					// The error code is two hex digits. Any code other than SUCCESS throws before
					// the status is stored, so Status keeps the flags of the last successful
					// reply.
					ESDError error = (ESDError)Convert.ToByte(TextEncoding.GetString(response, 1, 2), 16);
					if(error != ESDError.SUCCESS)
						throw new ESDException(error);

					last_status = new ESDStatus(
						TextEncoding.GetString(response, 4, 2), 
						TextEncoding.GetString(response, 7, 2));

					// The reply layout is STX, error code in hex at 1-2, device status at 4-5,
					// function status at 7-8, payload from 10, then '/', two checksum digits and
					// ETX. The 14 bytes dropped are the 10 header bytes and the 4 trailing ones,
					// so a 14-byte frame gives an empty payload.
					if (response.Length > 13)
					{
						byte[] buf = new byte[response.Length - 14];
						Array.Copy(response, 10, buf, 0, buf.Length);
						return buf;
					}
					return new byte[0];
				}
				resp = ReadByte();
			}
			throw new ESDException(ESDError.TIMEOUT);
		}

		/// <summary>
		/// The byte accumulator wraps at 256 before the final mod 100, so the result is always 0-99
		/// and ToString("d2") always gives two digits.
		/// </summary>
		public int CRC(byte[] packet, int offset, int len)
		{
			byte sum = 0;
			for (int i = 0; i < len; i++)
				sum += packet[offset + i];
			return sum % 100;
		}

		private void port_log(string data, LogEventType type)
		{
			if (PortLog != null)
			{
				PortLog(data, type);
			}
		}
	}
}
