/*
 * Reads a fiscal device's network settings over a serial port, shows them in the form, and writes
 * edited values back. It also exports and imports them as XML, runs module tests, registers a VAT
 * number and keeps a timestamped communication log. ReadDevice sets the static DeviceInfo.LAN and
 * DeviceInfo.WiFi flags and fills Network.net through ReadNetworkSettings, and ShowNetworkSettings
 * copies that object into the controls. NetworkSettingsFromControls builds the reverse object,
 * which save and export use. The two module flags decide which settings are read and written, and
 * which groups are enabled.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NetworkSettingsGR.Dialogs;
using Normevio;
using PDialog;

namespace NetworkSettingsGR
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Set in the constructor, so it points to the most recently created form.
        /// </summary>
        static public MainForm mainForm;

        /// <summary>
        /// Each array holds the four octet boxes of one address, first octet first, so
        /// Helper.FillIP, FormatIP and TextboxIsEmpty can treat a whole address as one unit.
        /// </summary>
        TextBox[] ip_row, mask_row, gateway_row, dns_row;

        public MainForm()
        {
            InitializeComponent();
            mainForm = this;
            // The rows are built right after InitializeComponent, before anything that uses them:
            // ShowNetworkSettings, the DHCP handler, save and export.
            ip_row = new TextBox[] { txtIP1, txtIP2, txtIP3, txtIP4 };
            mask_row = new TextBox[] { txtMask1, txtMask2, txtMask3, txtMask4 };
            gateway_row = new TextBox[] { txtGateway1, txtGateway2, txtGateway3, txtGateway4 };
            dns_row = new TextBox[] { txtDNS1, txtDNS2, txtDNS3, txtDNS4 };

            Text = "Network settings - Norma".Tr() + " " + "Version: ".Tr() + Program.ver;
            cbPort.Items.AddRange(Program.GetPortNames());
            // Text rather than SelectedItem is set, so a stored port name is shown even if it is
            // not among the names just listed.
            cbPort.Text = Program.port_name;
            // port_speeds is cast to object because AddRange takes an object array;
            // cbSpeed.SelectedItem then holds these boxed ints, which btnRead_Click converts back.
            cbSpeed.Items.AddRange(Program.port_speeds.Cast<object>().ToArray());
            cbSpeed.SelectedItem = Program.port_speed;
            // Index 1 means gr_lang is true, the same mapping cbLanguage_SelectedIndexChanged
            // uses; the change event this may fire returns early because the values match.
            cbLanguage.SelectedIndex = Program.gr_lang ? 1 : 0;
            toolTip.SetToolTip(btnCopyLog, "Click here to copy the communication log to the clipboard.".Tr());
            // Called before any device read, so both module groups start in the state of the
            // current flags.
            ShowModules();

            // The log event can arrive from a thread other than the UI thread, which is why
            // ESD_PortLog posts its update with BeginInvoke.
            ESD.PortLog += ESD_PortLog;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            if (Program.gr_lang)
            {
                // Controls are passed to Translate only when gr_lang is set; otherwise they keep
                // their designer text.
                new Translate().TranslateControls(this);
            }
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            // The first read runs on Shown, not in the constructor, so the window is already
            // visible when the progress dialog opens with the stored port and speed.
            ReadDevice(Program.port_name, Program.port_speed);
        }

        #region Connection

        private void btnRead_Click(object sender, EventArgs e)
        {
            // Convert.ToInt32 turns a null SelectedItem into 0, so with no speed chosen the port
            // is opened at speed 0.
            ReadDevice(cbPort.Text, Convert.ToInt32(cbSpeed.SelectedItem));
        }

        void ReadDevice(string port, int speed)
        {
            try
            {
                ProgressDialog.PerformSafe("Reading..".Tr(), "Reading FP's network settings".Tr(), pd =>
                {
                    // Both flags are cleared first so that a failure before detection leaves both
                    // modules marked absent.
                    DeviceInfo.LAN = DeviceInfo.WiFi = false;
                    F.P.OpenSerialPortConnection(port, speed);
                    DeviceInfo.GetDeviceInfo();
                    // The port and speed are stored only after GetDeviceInfo returns without
                    // throwing, so a port that did not answer is never saved.
                    Program.WritePortAndSpeed(port, speed);
                    // A module counts as present when one of its settings can be read without an
                    // ESDException: the DHCP status for LAN, the network name for WiFi.
                    DeviceInfo.LAN = Succeeds(() => Helper.ReadDHCPStatus());
                    DeviceInfo.WiFi = Succeeds(() => Helper.ReadWiFiNetworkName());
                    if (DeviceInfo.LAN || DeviceInfo.WiFi)
                    {
                        // Network.net is replaced only when at least one module answered;
                        // otherwise it keeps its earlier value.
                        Network.net = ReadNetworkSettings();
                    }
                });
                // Labels and controls are updated after PerformSafe returns, outside the progress
                // dialog's callback.
                lblDeviceInfo.Text = DeviceInfo.DeviceModel + " " + DeviceInfo.DeviceSerialNumber;
                ShowModules();
                if (!DeviceInfo.LAN && !DeviceInfo.WiFi)
                {
                    Helper.Warn("No LAN or WiFi module detected!".Tr());
                    return;
                }
                // This line is reached only when a module flag is set, and Network.net was then
                // assigned during this same read.
                ShowNetworkSettings(Network.net);
            }
            catch (Exception ex)
            {
                lblDeviceInfo.Text = "";
                // Whatever flags were set before the failure stay in effect, so a module detected
                // before a later read threw stays enabled.
                ShowModules();
                Helper.Err(ex);
            }
        }

        /// <summary>
        /// Only ESDException means the module is absent; any other exception propagates and ends
        /// the whole ReadDevice attempt in its catch.
        /// </summary>
        static bool Succeeds(Action read)
        {
            try
            {
                read();
                return true;
            }
            catch (ESDException)
            {
                return false;
            }
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            string found_port = null;
            int found_speed = 0;
            try
            {
                ProgressDialog.PerformSafe("Searching..".Tr(), "Searching a device...".Tr(), true, pd =>
                {
                    foreach (string port in Program.GetPortNames())
                    {
                        // Speeds are tried from the last index down: with three speeds the order
                        // is index 2, 1, 0. The loop stops once a device answers or the user stops
                        // the search.
                        for (int i = Program.port_speeds.Length - 1; i >= 0 && found_port == null && !pd.Stopped(); i--)
                        {
                            pd.SetCurrentOperation("Searching a device on:".Tr() + " " + port + " " + Program.port_speeds[i]);
                            try
                            {
                                F.P.OpenSerialPortConnection(port, Program.port_speeds[i]);
                            }
                            catch
                            {
                                // If the port cannot be opened, its remaining speeds are skipped
                                // and the search moves on to the next port.
                                break;
                            }
                            // Only a ping result equal to ESDError.SUCCESS counts as a found
                            // device; the port and speed that answered are kept.
                            if (F.P.Ping(false, 1) == ESDError.SUCCESS)
                            {
                                found_port = port;
                                found_speed = Program.port_speeds[i];
                            }
                        }
                        // Leaves the port loop as well, so no further ports are tried after a hit
                        // or a stop.
                        if (found_port != null || pd.Stopped())
                        {
                            break;
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                Helper.Err(ex);
                return;
            }
            // This is also reached when the user stopped the search before a device answered.
            if (found_port == null)
            {
                Helper.Warn("Device not found.".Tr());
                return;
            }
            Helper.Info("Device found at".Tr() + " " + found_port + ", " + found_speed);
            cbPort.Text = found_port;
            cbSpeed.SelectedItem = found_speed;
            // ReadDevice also stores the found port and speed as the new defaults.
            ReadDevice(found_port, found_speed);
        }

        private void cbLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool gr = cbLanguage.SelectedIndex == 1;
            // Returns early when the selection already matches the current setting, so resetting
            // the index below does not ask again.
            if (gr == Program.gr_lang)
            {
                return;
            }
            if (Helper.Confirm("The program needs to restart, do you wish to continue?".Tr()) == DialogResult.Yes)
            {
                Program.WriteLanguage(gr ? "gr" : "en");
                // The language is read only at startup, by the constructor and Load, so a restart
                // is needed to apply it.
                Application.Restart();
            }
            else
            {
                // Setting the index back fires this handler again, but the equality check above
                // makes that call return at once.
                cbLanguage.SelectedIndex = Program.gr_lang ? 1 : 0;
            }
        }

        #endregion

        #region Network settings

        void ShowModules()
        {
            rbLAN.Enabled = grpLAN.Enabled = DeviceInfo.LAN;
            rbWiFi.Enabled = grpWiFi.Enabled = DeviceInfo.WiFi;
        }

        static NetworkProperties ReadNetworkSettings()
        {
            // LAN and WiFi fields are read only for modules that are present, so fields of a
            // missing module keep their defaults; the remaining settings are always read.
            NetworkProperties n = new NetworkProperties();
            if (DeviceInfo.LAN)
            {
                n.UsingDHCP = Helper.ReadDHCPStatus();
                n.IPAddress = Helper.ReadTCPAddress(OptionTCPAddress.IP);
                n.SubnetMask = Helper.ReadTCPAddress(OptionTCPAddress.SubnetMask);
                n.Gateway = Helper.ReadTCPAddress(OptionTCPAddress.Gateway);
                n.DNSAddress = Helper.ReadTCPAddress(OptionTCPAddress.DNS);
            }
            if (DeviceInfo.WiFi)
            {
                n.WiFiNetworkName = Helper.ReadWiFiNetworkName();
                n.WiFiNetworkPassword = Helper.ReadWiFiNetworkPassword();
            }
            n.UsedModule = Helper.ReadTCPUsedModule();
            n.AllowCommunication = Helper.ReadTCPAutoStartStatus();
            n.IdleTimeout = Helper.ReadTCPIdleTimeout();
            n.TCP_Password = Helper.ReadZFPPassword();
            n.WithoutAuthentication = Helper.ReadNoAuthenticationStatus();
            n.TaxServerAddress = Helper.ReadTaxServer();
            n.QrServerAddress = Helper.ReadQrServer();
            n.AESKeyServerAddress = Helper.ReadAESKeyServer();
            n.EFTPOSMacKeyServerAddress = Helper.ReadEFTPosMacKeyServer();
            return n;
        }

        void ShowNetworkSettings(NetworkProperties n)
        {
            // If the used module is neither LAN nor WiFi, both radio buttons end up unchecked.
            rbLAN.Checked = n.UsedModule == OptionUsedModule.LAN;
            rbWiFi.Checked = n.UsedModule == OptionUsedModule.WiFi;
            // Changing this value fires chkDHCP_CheckedChanged, which enables or disables the
            // address boxes to match.
            chkDHCP.Checked = n.UsingDHCP;
            Helper.FillIP(ip_row, n.IPAddress);
            Helper.FillIP(mask_row, n.SubnetMask);
            Helper.FillIP(gateway_row, n.Gateway);
            Helper.FillIP(dns_row, n.DNSAddress);
            chkAutostart.Checked = n.AllowCommunication;
            numIdle.Value = n.IdleTimeout;
            txtTcpPassword.Text = n.TCP_Password;
            chkNoPassword.Checked = n.WithoutAuthentication;
            txtSSID.Text = n.WiFiNetworkName;
            txtWiFiPassword.Text = n.WiFiNetworkPassword;
            txtTaxServer.Text = n.TaxServerAddress;
            txtQrServer.Text = n.QrServerAddress;
            txtAESKeyServer.Text = n.AESKeyServerAddress;
            txtEFTPOSMacKeyServer.Text = n.EFTPOSMacKeyServerAddress;
        }

        NetworkProperties NetworkSettingsFromControls()
        {
            // If neither radio button is checked, LAN is used. A row that TextboxIsEmpty reports
            // as empty becomes an empty string instead of being formatted.
            return new NetworkProperties
            {
                UsedModule = rbWiFi.Checked ? OptionUsedModule.WiFi : OptionUsedModule.LAN,
                UsingDHCP = chkDHCP.Checked,
                IPAddress = Helper.TextboxIsEmpty(ip_row) ? "" : Helper.FormatIP(ip_row).ToString(),
                SubnetMask = Helper.TextboxIsEmpty(mask_row) ? "" : Helper.FormatIP(mask_row).ToString(),
                Gateway = Helper.TextboxIsEmpty(gateway_row) ? "" : Helper.FormatIP(gateway_row).ToString(),
                DNSAddress = Helper.TextboxIsEmpty(dns_row) ? "" : Helper.FormatIP(dns_row).ToString(),
                AllowCommunication = chkAutostart.Checked,
                IdleTimeout = numIdle.Value,
                TCP_Password = txtTcpPassword.Text,
                WithoutAuthentication = chkNoPassword.Checked,
                WiFiNetworkName = txtSSID.Text,
                WiFiNetworkPassword = txtWiFiPassword.Text,
                TaxServerAddress = txtTaxServer.Text,
                QrServerAddress = txtQrServer.Text,
                AESKeyServerAddress = txtAESKeyServer.Text,
                EFTPOSMacKeyServerAddress = txtEFTPOSMacKeyServer.Text
            };
        }

        private void chkDHCP_CheckedChanged(object sender, EventArgs e)
        {
            // Under DHCP all sixteen octet boxes are disabled, since the device assigns the
            // addresses.
            foreach (TextBox t in ip_row.Concat(mask_row).Concat(gateway_row).Concat(dns_row))
            {
                t.Enabled = !chkDHCP.Checked;
            }
        }

        private void txtAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters are let through so Backspace still works; any other non-digit,
            // such as a dot, is blocked with a warning.
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
                Helper.Warn("Only numbers is allowed!".Tr());
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Addresses are required only with static addressing on a LAN device. Rows are checked
            // in the order IP, mask, gateway, DNS, and only the first empty one is reported.
            if (!chkDHCP.Checked && DeviceInfo.LAN)
            {
                Label[] labels = { lblIP, lblMask, lblGateway, lblDNS };
                TextBox[][] rows = { ip_row, mask_row, gateway_row, dns_row };
                for (int i = 0; i < rows.Length; i++)
                {
                    if (Helper.TextboxIsEmpty(rows[i]))
                    {
                        Helper.Warn(string.Format("'{0}' is required field!".Tr(), labels[i].Text));
                        return;
                    }
                }
            }
            try
            {
                // The settings are taken from the controls before the progress dialog starts, so
                // the callback reads only the snapshot n and not the controls.
                NetworkProperties n = NetworkSettingsFromControls();
                ProgressDialog.PerformSafe("Saving..".Tr(), "Saving network settings.".Tr(), pd =>
                {
                    // Writes follow the same module gating as ReadNetworkSettings, so settings of
                    // a missing module are never sent.
                    if (DeviceInfo.LAN)
                    {
                        Helper.SetDHCP_Enabled(n.UsingDHCP);
                        Helper.SetDeviceTCP_Addresses(OptionTCPAddress.IP, n.IPAddress);
                        Helper.SetDeviceTCP_Addresses(OptionTCPAddress.SubnetMask, n.SubnetMask);
                        Helper.SetDeviceTCP_Addresses(OptionTCPAddress.Gateway, n.Gateway);
                        Helper.SetDeviceTCP_Addresses(OptionTCPAddress.DNS, n.DNSAddress);
                    }
                    if (DeviceInfo.WiFi)
                    {
                        Helper.SetWiFi_NetworkName(n.WiFiNetworkName);
                        Helper.SetWiFi_Password(n.WiFiNetworkPassword);
                    }
                    Helper.SetTCP_ActiveModule(n.UsedModule);
                    Helper.SetTCP_AutoStart(n.AllowCommunication);
                    Helper.SetIdle_Timeout(n.IdleTimeout);
                    Helper.SetTCPpassword(n.TCP_Password);
                    Helper.SetNoAuthenticationStatus(n.WithoutAuthentication);
                    Helper.SetTaxServerAddress(n.TaxServerAddress);
                    Helper.SetQrServerAddress(n.QrServerAddress);
                    Helper.SetAESKeyServerAddress(n.AESKeyServerAddress);
                    Helper.SetEFTPosMacKeyServerAddress(n.EFTPOSMacKeyServerAddress);
                    // Called after all the set calls, once every value has been sent.
                    Helper.SaveNetworkSettings();
                });
                // Network.net takes the saved values only when no exception reached the catch
                // below.
                Network.net = n;
            }
            catch (Exception ex)
            {
                Helper.Err(ex);
            }
        }

        void RunTest(string title, string operation, Action test)
        {
            try
            {
                // The informational message follows only if the test action did not throw.
                ProgressDialog.PerformSafe(title, operation, pd => test());
                Helper.Info("The result will be printed on the fiscal device.".Tr());
            }
            catch (Exception ex)
            {
                Helper.Err(ex);
            }
        }

        private void btnTestLan_Click(object sender, EventArgs e)
        {
            RunTest("Testing..".Tr(), "Testing LAN Module".Tr(), Helper.StartTest_Lan);
        }

        private void btnTestWiFi_Click(object sender, EventArgs e)
        {
            RunTest("Testing..".Tr(), "Testing Wi-Fi Module".Tr(), Helper.StartTest_WiFi);
        }

        private void btnScan_Click(object sender, EventArgs e)
        {
            RunTest("Scanning".Tr(), "Scanning Wi-Fi Networks. Result will print on the fiscal device".Tr(), Helper.ScanAndPrintWiFiNetworks);
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog { Filter = "XML (*.xml)|*.xml" })
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                try
                {
                    // Export uses the current control values, not Network.net, so edits that were
                    // never saved are exported as well.
                    Network.ExportNetworkSettings(dlg.FileName, NetworkSettingsFromControls());
                }
                catch (Exception ex)
                {
                    Helper.Err(ex);
                }
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = "XML (*.xml)|*.xml" })
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                try
                {
                    NetworkProperties n = Network.ImportNetworkSettings(dlg.FileName);
                    // A null result is reported as an XML file of the wrong type, with nothing in
                    // the form changed.
                    if (n == null)
                    {
                        Helper.Err("Invalid XML type".Tr());
                        return;
                    }
                    // Import changes only the form and Network.net; the device keeps its settings
                    // until Save is clicked.
                    Network.net = n;
                    ShowNetworkSettings(n);
                }
                catch (Exception ex)
                {
                    Helper.Err(ex);
                }
            }
        }

        #endregion

        #region Registration

        private void btnRegister_Click(object sender, EventArgs e)
        {
            try
            {
                // The VAT number read from the device is passed to FormAESKey so the form can show
                // it as the starting value.
                VATAndAESKeyRes current = Helper.ReadVATNumberAndAesKey();
                VATAndAESKeyRes res;
                using (FormAESKey form = new FormAESKey())
                {
                    res = form.ShowAESKeyForm(current.vatNumber);
                }
                // An empty VAT number from the form is treated as a cancel.
                if (string.IsNullOrEmpty(res.vatNumber))
                {
                    return;
                }
                if (Helper.Confirm("Do you confirm registration with VAT number".Tr() + " " + res.vatNumber + "?", "Confirmation of the VAT number".Tr()) != DialogResult.Yes)
                {
                    return;
                }
                ProgressDialog.PerformSafe("Registration...".Tr(), "Sending request to the server...".Tr(), pd =>
                {
                    // The VAT number and key are stored before registration is confirmed, and
                    // DeviceInfo.OLD_FIRMWARE, set elsewhere, picks which confirmation call is
                    // made.
                    Helper.SaveVATNumberAndManufacturerAesKey(res.vatNumber, res.CommunicationAESKey);
                    if (DeviceInfo.OLD_FIRMWARE)
                    {
                        Helper.ConfirmRegister_Old();
                    }
                    else
                    {
                        Helper.ConfirmRegister();
                    }
                });
                Helper.Info("The result will be printed on the fiscal device.".Tr());
            }
            catch (Exception ex)
            {
                Helper.Err(ex);
            }
        }

        private void btnShowVAT_Click(object sender, EventArgs e)
        {
            try
            {
                VATAndAESKeyRes res = Helper.ReadVATNumberAndAesKey();
                // Without a VAT number on the device, the key form is not opened at all.
                if (string.IsNullOrEmpty(res.vatNumber))
                {
                    Helper.Warn("There is no programmed VAT number.".Tr());
                    return;
                }
                using (FormAESKey form = new FormAESKey())
                {
                    form.ShowAESKeyForm(res.vatNumber, res.CommunicationAESKey);
                }
            }
            catch (Exception ex)
            {
                Helper.Err(ex);
            }
        }

        #endregion

        #region Communication log

        void ESD_PortLog(string data, LogEventType type)
        {
            // Only Write and Read events go into the log; other event types are dropped.
            if (type != LogEventType.Write && type != LogEventType.Read)
            {
                return;
            }
            // The arrow shows the direction: "==> " for data sent, "<== " for data received.
            string line = (type == LogEventType.Write ? "==> " : "<== ") + data;
            // The timestamp is taken when the event fires, not when the UI thread adds the row.
            string time = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss.fff");
            // BeginInvoke queues the row on the UI thread without blocking the thread that raised
            // the event.
            BeginInvoke((Action)(() => lvLog.Items.Add(new ListViewItem(new string[] { time, line }))));
        }

        string LogText()
        {
            // Produces one line per row with the time, a tab, then the direction-prefixed data,
            // joined by Environment.NewLine.
            return string.Join(Environment.NewLine, lvLog.Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text + "\t" + i.SubItems[1].Text));
        }

        private void btnCopyLog_Click(object sender, EventArgs e)
        {
            // An empty log gives a message instead of a clipboard call.
            if (lvLog.Items.Count == 0)
            {
                Helper.Info("The communication log is empty.".Tr());
                return;
            }
            Clipboard.SetText(LogText());
        }

        private void btnSaveLog_Click(object sender, EventArgs e)
        {
            if (lvLog.Items.Count == 0)
            {
                Helper.Info("The communication log is empty.".Tr());
                return;
            }
            using (SaveFileDialog dlg = new SaveFileDialog { Filter = "Text (*.txt)|*.txt" })
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                try
                {
                    // The file is written with File.WriteAllText, so an existing file at that path
                    // is replaced.
                    File.WriteAllText(dlg.FileName, LogText());
                    Helper.Info("Communication log saved successfully.".Tr());
                }
                catch (Exception ex)
                {
                    Helper.Err(ex);
                }
            }
        }

        #endregion
    }
}
