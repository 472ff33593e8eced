namespace NetworkSettingsGR
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.lblSerialPort = new System.Windows.Forms.Label();
            this.cbPort = new System.Windows.Forms.ComboBox();
            this.lblPortSpeed = new System.Windows.Forms.Label();
            this.cbSpeed = new System.Windows.Forms.ComboBox();
            this.btnRead = new System.Windows.Forms.Button();
            this.btnFind = new System.Windows.Forms.Button();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.cbLanguage = new System.Windows.Forms.ComboBox();
            this.lblDevice = new System.Windows.Forms.Label();
            this.lblDeviceInfo = new System.Windows.Forms.Label();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabNetwork = new System.Windows.Forms.TabPage();
            this.tabLog = new System.Windows.Forms.TabPage();
            this.grpInterface = new System.Windows.Forms.GroupBox();
            this.rbLAN = new System.Windows.Forms.RadioButton();
            this.rbWiFi = new System.Windows.Forms.RadioButton();
            this.grpLAN = new System.Windows.Forms.GroupBox();
            this.chkDHCP = new System.Windows.Forms.CheckBox();
            this.lblIP = new System.Windows.Forms.Label();
            this.txtIP1 = new System.Windows.Forms.TextBox();
            this.txtIP2 = new System.Windows.Forms.TextBox();
            this.txtIP3 = new System.Windows.Forms.TextBox();
            this.txtIP4 = new System.Windows.Forms.TextBox();
            this.lblMask = new System.Windows.Forms.Label();
            this.txtMask1 = new System.Windows.Forms.TextBox();
            this.txtMask2 = new System.Windows.Forms.TextBox();
            this.txtMask3 = new System.Windows.Forms.TextBox();
            this.txtMask4 = new System.Windows.Forms.TextBox();
            this.lblGateway = new System.Windows.Forms.Label();
            this.txtGateway1 = new System.Windows.Forms.TextBox();
            this.txtGateway2 = new System.Windows.Forms.TextBox();
            this.txtGateway3 = new System.Windows.Forms.TextBox();
            this.txtGateway4 = new System.Windows.Forms.TextBox();
            this.lblDNS = new System.Windows.Forms.Label();
            this.txtDNS1 = new System.Windows.Forms.TextBox();
            this.txtDNS2 = new System.Windows.Forms.TextBox();
            this.txtDNS3 = new System.Windows.Forms.TextBox();
            this.txtDNS4 = new System.Windows.Forms.TextBox();
            this.btnTestLan = new System.Windows.Forms.Button();
            this.chkAutostart = new System.Windows.Forms.CheckBox();
            this.lblIdle = new System.Windows.Forms.Label();
            this.numIdle = new System.Windows.Forms.NumericUpDown();
            this.lblSeconds = new System.Windows.Forms.Label();
            this.lblTcpPassword = new System.Windows.Forms.Label();
            this.txtTcpPassword = new System.Windows.Forms.TextBox();
            this.chkNoPassword = new System.Windows.Forms.CheckBox();
            this.grpWiFi = new System.Windows.Forms.GroupBox();
            this.lblSSID = new System.Windows.Forms.Label();
            this.txtSSID = new System.Windows.Forms.TextBox();
            this.lblWiFiPassword = new System.Windows.Forms.Label();
            this.txtWiFiPassword = new System.Windows.Forms.TextBox();
            this.btnScan = new System.Windows.Forms.Button();
            this.btnTestWiFi = new System.Windows.Forms.Button();
            this.grpServers = new System.Windows.Forms.GroupBox();
            this.lblTaxServer = new System.Windows.Forms.Label();
            this.txtTaxServer = new System.Windows.Forms.TextBox();
            this.lblQrServer = new System.Windows.Forms.Label();
            this.txtQrServer = new System.Windows.Forms.TextBox();
            this.lblAESKeyServer = new System.Windows.Forms.Label();
            this.txtAESKeyServer = new System.Windows.Forms.TextBox();
            this.lblEFTPOSMacKeyServer = new System.Windows.Forms.Label();
            this.txtEFTPOSMacKeyServer = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnRegister = new System.Windows.Forms.Button();
            this.btnShowVAT = new System.Windows.Forms.Button();
            this.lvLog = new System.Windows.Forms.ListView();
            this.colDate = new System.Windows.Forms.ColumnHeader();
            this.colMessage = new System.Windows.Forms.ColumnHeader();
            this.btnCopyLog = new System.Windows.Forms.Button();
            this.btnSaveLog = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl.SuspendLayout();
            this.tabNetwork.SuspendLayout();
            this.tabLog.SuspendLayout();
            this.grpInterface.SuspendLayout();
            this.grpLAN.SuspendLayout();
            this.grpWiFi.SuspendLayout();
            this.grpServers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIdle)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSerialPort
            // 
            this.lblSerialPort.AutoSize = true;
            this.lblSerialPort.Location = new System.Drawing.Point(12, 12);
            this.lblSerialPort.Name = "lblSerialPort";
            this.lblSerialPort.TabIndex = 0;
            this.lblSerialPort.Text = "Serial Port";
            // 
            // cbPort
            // 
            this.cbPort.FormattingEnabled = true;
            this.cbPort.Location = new System.Drawing.Point(12, 30);
            this.cbPort.Name = "cbPort";
            this.cbPort.Size = new System.Drawing.Size(150, 21);
            this.cbPort.TabIndex = 1;
            // 
            // lblPortSpeed
            // 
            this.lblPortSpeed.AutoSize = true;
            this.lblPortSpeed.Location = new System.Drawing.Point(172, 12);
            this.lblPortSpeed.Name = "lblPortSpeed";
            this.lblPortSpeed.TabIndex = 2;
            this.lblPortSpeed.Text = "Port Speed";
            // 
            // cbSpeed
            // 
            this.cbSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSpeed.FormattingEnabled = true;
            this.cbSpeed.Location = new System.Drawing.Point(172, 30);
            this.cbSpeed.Name = "cbSpeed";
            this.cbSpeed.Size = new System.Drawing.Size(90, 21);
            this.cbSpeed.TabIndex = 3;
            // 
            // btnRead
            // 
            this.btnRead.Location = new System.Drawing.Point(272, 28);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(90, 25);
            this.btnRead.TabIndex = 4;
            this.btnRead.Text = "Read";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // btnFind
            // 
            this.btnFind.Image = global::NetworkSettingsGR.Properties.Resources.search_ic;
            this.btnFind.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFind.Location = new System.Drawing.Point(370, 28);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(170, 25);
            this.btnFind.TabIndex = 5;
            this.btnFind.Text = "Find a device";
            this.btnFind.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // lblLanguage
            // 
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.Location = new System.Drawing.Point(600, 12);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.TabIndex = 6;
            this.lblLanguage.Text = "Language:";
            // 
            // cbLanguage
            // 
            this.cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLanguage.FormattingEnabled = true;
            this.cbLanguage.Items.AddRange(new object[] {
            "English",
            "Ελληνικά"});
            this.cbLanguage.Location = new System.Drawing.Point(600, 30);
            this.cbLanguage.Name = "cbLanguage";
            this.cbLanguage.Size = new System.Drawing.Size(140, 21);
            this.cbLanguage.TabIndex = 7;
            this.cbLanguage.SelectedIndexChanged += new System.EventHandler(this.cbLanguage_SelectedIndexChanged);
            // 
            // lblDevice
            // 
            this.lblDevice.AutoSize = true;
            this.lblDevice.Location = new System.Drawing.Point(12, 64);
            this.lblDevice.Name = "lblDevice";
            this.lblDevice.TabIndex = 8;
            this.lblDevice.Text = "Device:";
            // 
            // lblDeviceInfo
            // 
            this.lblDeviceInfo.AutoSize = true;
            this.lblDeviceInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDeviceInfo.Location = new System.Drawing.Point(90, 64);
            this.lblDeviceInfo.Name = "lblDeviceInfo";
            this.lblDeviceInfo.TabIndex = 9;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabNetwork);
            this.tabControl.Controls.Add(this.tabLog);
            this.tabControl.Location = new System.Drawing.Point(12, 88);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(736, 530);
            this.tabControl.TabIndex = 10;
            // 
            // tabNetwork
            // 
            this.tabNetwork.Controls.Add(this.grpInterface);
            this.tabNetwork.Controls.Add(this.grpLAN);
            this.tabNetwork.Controls.Add(this.chkAutostart);
            this.tabNetwork.Controls.Add(this.lblIdle);
            this.tabNetwork.Controls.Add(this.numIdle);
            this.tabNetwork.Controls.Add(this.lblSeconds);
            this.tabNetwork.Controls.Add(this.lblTcpPassword);
            this.tabNetwork.Controls.Add(this.txtTcpPassword);
            this.tabNetwork.Controls.Add(this.chkNoPassword);
            this.tabNetwork.Controls.Add(this.grpWiFi);
            this.tabNetwork.Controls.Add(this.grpServers);
            this.tabNetwork.Controls.Add(this.btnSave);
            this.tabNetwork.Controls.Add(this.btnImport);
            this.tabNetwork.Controls.Add(this.btnExport);
            this.tabNetwork.Controls.Add(this.btnRegister);
            this.tabNetwork.Controls.Add(this.btnShowVAT);
            this.tabNetwork.Location = new System.Drawing.Point(4, 22);
            this.tabNetwork.Name = "tabNetwork";
            this.tabNetwork.Padding = new System.Windows.Forms.Padding(3);
            this.tabNetwork.Size = new System.Drawing.Size(728, 504);
            this.tabNetwork.TabIndex = 11;
            this.tabNetwork.Text = "Network Settings";
            this.tabNetwork.UseVisualStyleBackColor = true;
            // 
            // tabLog
            // 
            this.tabLog.Controls.Add(this.lvLog);
            this.tabLog.Controls.Add(this.btnCopyLog);
            this.tabLog.Controls.Add(this.btnSaveLog);
            this.tabLog.Location = new System.Drawing.Point(4, 22);
            this.tabLog.Name = "tabLog";
            this.tabLog.Padding = new System.Windows.Forms.Padding(3);
            this.tabLog.Size = new System.Drawing.Size(728, 504);
            this.tabLog.TabIndex = 12;
            this.tabLog.Text = "Communication Log";
            this.tabLog.UseVisualStyleBackColor = true;
            // 
            // grpInterface
            // 
            this.grpInterface.Controls.Add(this.rbLAN);
            this.grpInterface.Controls.Add(this.rbWiFi);
            this.grpInterface.Location = new System.Drawing.Point(8, 6);
            this.grpInterface.Name = "grpInterface";
            this.grpInterface.Size = new System.Drawing.Size(350, 48);
            this.grpInterface.TabIndex = 13;
            this.grpInterface.Text = "Interface";
            // 
            // rbLAN
            // 
            this.rbLAN.AutoSize = true;
            this.rbLAN.Location = new System.Drawing.Point(15, 20);
            this.rbLAN.Name = "rbLAN";
            this.rbLAN.TabIndex = 14;
            this.rbLAN.TabStop = true;
            this.rbLAN.Text = "LAN";
            this.rbLAN.UseVisualStyleBackColor = true;
            // 
            // rbWiFi
            // 
            this.rbWiFi.AutoSize = true;
            this.rbWiFi.Location = new System.Drawing.Point(120, 20);
            this.rbWiFi.Name = "rbWiFi";
            this.rbWiFi.TabIndex = 15;
            this.rbWiFi.TabStop = true;
            this.rbWiFi.Text = "Wi-Fi";
            this.rbWiFi.UseVisualStyleBackColor = true;
            // 
            // grpLAN
            // 
            this.grpLAN.Controls.Add(this.chkDHCP);
            this.grpLAN.Controls.Add(this.lblIP);
            this.grpLAN.Controls.Add(this.txtIP1);
            this.grpLAN.Controls.Add(this.txtIP2);
            this.grpLAN.Controls.Add(this.txtIP3);
            this.grpLAN.Controls.Add(this.txtIP4);
            this.grpLAN.Controls.Add(this.lblMask);
            this.grpLAN.Controls.Add(this.txtMask1);
            this.grpLAN.Controls.Add(this.txtMask2);
            this.grpLAN.Controls.Add(this.txtMask3);
            this.grpLAN.Controls.Add(this.txtMask4);
            this.grpLAN.Controls.Add(this.lblGateway);
            this.grpLAN.Controls.Add(this.txtGateway1);
            this.grpLAN.Controls.Add(this.txtGateway2);
            this.grpLAN.Controls.Add(this.txtGateway3);
            this.grpLAN.Controls.Add(this.txtGateway4);
            this.grpLAN.Controls.Add(this.lblDNS);
            this.grpLAN.Controls.Add(this.txtDNS1);
            this.grpLAN.Controls.Add(this.txtDNS2);
            this.grpLAN.Controls.Add(this.txtDNS3);
            this.grpLAN.Controls.Add(this.txtDNS4);
            this.grpLAN.Controls.Add(this.btnTestLan);
            this.grpLAN.Location = new System.Drawing.Point(8, 60);
            this.grpLAN.Name = "grpLAN";
            this.grpLAN.Size = new System.Drawing.Size(350, 190);
            this.grpLAN.TabIndex = 16;
            this.grpLAN.Text = "LAN";
            // 
            // chkDHCP
            // 
            this.chkDHCP.AutoSize = true;
            this.chkDHCP.Location = new System.Drawing.Point(15, 22);
            this.chkDHCP.Name = "chkDHCP";
            this.chkDHCP.TabIndex = 17;
            this.chkDHCP.Text = "DHCP";
            this.chkDHCP.UseVisualStyleBackColor = true;
            this.chkDHCP.CheckedChanged += new System.EventHandler(this.chkDHCP_CheckedChanged);
            // 
            // lblIP
            // 
            this.lblIP.AutoSize = true;
            this.lblIP.Location = new System.Drawing.Point(15, 52);
            this.lblIP.Name = "lblIP";
            this.lblIP.TabIndex = 18;
            this.lblIP.Text = "IP address";
            // 
            // txtIP1
            // 
            this.txtIP1.Location = new System.Drawing.Point(150, 49);
            this.txtIP1.Name = "txtIP1";
            this.txtIP1.MaxLength = 3;
            this.txtIP1.Size = new System.Drawing.Size(40, 20);
            this.txtIP1.TabIndex = 19;
            this.txtIP1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAddress_KeyPress);
            // 
            // txtIP2
            // 
            this.txtIP2.Location = new System.Drawing.Point(195, 49);
            this.txtIP2.Name = "txtIP2";
            this.txtIP2.MaxLength = 3;
            this.txtIP2.Size = new System.Drawing.Size(40, 20);
            this.txtIP2.TabIndex = 20;
            this.txtIP2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAddress_KeyPress);
            // 
            // txtIP3
            // 
            this.txtIP3.Location = new System.Drawing.Point(240, 49);
            this.txtIP3.Name = "txtIP3";
            this.txtIP3.MaxLength = 3;
            this.txtIP3.Size = new System.Drawing.Size(40, 20);
            this.txtIP3.TabIndex = 21;
            this.txtIP3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAddress_KeyPress);
            // 
            // txtIP4
            // 
            this.txtIP4.Location = new System.Drawing.Point(285, 49);
            this.txtIP4.Name = "txtIP4";
            this.txtIP4.MaxLength = 3;
            this.txtIP4.Size = new System.Drawing.Size(40, 20);
            this.txtIP4.TabIndex = 22;
            this.txtIP4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAddress_KeyPress);
            // 
            // lblMask
            // 
            this.lblMask.AutoSize = true;
            this.lblMask.Location = new System.Drawing.Point(15, 80);
            this.lblMask.Name = "lblMask";
            this.lblMask.TabIndex = 23;
            this.lblMask.Text = "Subnet mask";
            // 
            // txtMask1
            // 
            this.txtMask1.Location = new System.Drawing.Point(150, 77);
            this.txtMask1.Name = "txtMask1";
            this.txtMask1.MaxLength = 3;
            this.txtMask1.Size = new System.Drawing.Size(40, 20);
            this.txtMask1.TabIndex = 24;
            this.txtMask1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAddress_KeyPress);
            // 
            // txtMask2
            // 
            this.txtMask2.Location = new System.Drawing.Point(195, 77);
            this.txtMask2.Name = "txtMask2";
            this.txtMask2.MaxLength = 3;
            this.txtMask2.Size = new System.Drawing.Size(40, 20);
            this.txtMask2.TabIndex = 25;
            this.txtMask2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAddress_KeyPress);
            // 
            // txtMask3
            // 
            this.txtMask3.Location = new System.Drawing.Point(240, 77);
            this.txtMask3.Name = "txtMask3";
            this.txtMask3.MaxLength = 3;
            this.txtMask3.Size = new System.Drawing.Size(40, 20);
            this.txtMask3.TabIndex = 26;
            this.txtMask3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAddress_KeyPress);
            // 
            // txtMask4
            // 
            this.txtMask4.Location = new System.Drawing.Point(285, 77);
            this.txtMask4.Name = "txtMask4";
            this.txtMask4.MaxLength = 3;
            this.txtMask4.Size = new System.Drawing.Size(40, 20);
            this.txtMask4.TabIndex = 27;
            this.txtMask4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAddress_KeyPress);
            // 
            // lblGateway
            // 
            this.lblGateway.AutoSize = true;
            this.lblGateway.Location = new System.Drawing.Point(15, 108);
            this.lblGateway.Name = "lblGateway";
            this.lblGateway.TabIndex = 28;
            this.lblGateway.Text = "Gateway";
            // 
            // txtGateway1
            // 
            this.txtGateway1.Location = new System.Drawing.Point(150, 105);
            this.txtGateway1.Name = "txtGateway1";
            this.txtGateway1.MaxLength = 3;
            this.txtGateway1.Size = new System.Drawing.Size(40, 20);
            this.txtGateway1.TabIndex = 29;
            this.txtGateway1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAddress_KeyPress);
            // 
            // txtGateway2
            // 
            this.txtGateway2.Location = new System.Drawing.Point(195, 105);
            this.txtGateway2.Name = "txtGateway2";
            this.txtGateway2.MaxLength = 3;
            this.txtGateway2.Size = new System.Drawing.Size(40, 20);
            this.txtGateway2.TabIndex = 30;
            this.txtGateway2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAddress_KeyPress);
            // 
            // txtGateway3
            // 
            this.txtGateway3.Location = new System.Drawing.Point(240, 105);
            this.txtGateway3.Name = "txtGateway3";
            this.txtGateway3.MaxLength = 3;
            this.txtGateway3.Size = new System.Drawing.Size(40, 20);
            this.txtGateway3.TabIndex = 31;
            this.txtGateway3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAddress_KeyPress);
            // 
            // txtGateway4
            // 
            this.txtGateway4.Location = new System.Drawing.Point(285, 105);
            this.txtGateway4.Name = "txtGateway4";
            this.txtGateway4.MaxLength = 3;
            this.txtGateway4.Size = new System.Drawing.Size(40, 20);
            this.txtGateway4.TabIndex = 32;
            this.txtGateway4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAddress_KeyPress);
            // 
            // lblDNS
            // 
            this.lblDNS.AutoSize = true;
            this.lblDNS.Location = new System.Drawing.Point(15, 136);
            this.lblDNS.Name = "lblDNS";
            this.lblDNS.TabIndex = 33;
            this.lblDNS.Text = "DNS address";
            // 
            // txtDNS1
            // 
            this.txtDNS1.Location = new System.Drawing.Point(150, 133);
            this.txtDNS1.Name = "txtDNS1";
            this.txtDNS1.MaxLength = 3;
            this.txtDNS1.Size = new System.Drawing.Size(40, 20);
            this.txtDNS1.TabIndex = 34;
            this.txtDNS1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAddress_KeyPress);
            // 
            // txtDNS2
            // 
            this.txtDNS2.Location = new System.Drawing.Point(195, 133);
            this.txtDNS2.Name = "txtDNS2";
            this.txtDNS2.MaxLength = 3;
            this.txtDNS2.Size = new System.Drawing.Size(40, 20);
            this.txtDNS2.TabIndex = 35;
            this.txtDNS2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAddress_KeyPress);
            // 
            // txtDNS3
            // 
            this.txtDNS3.Location = new System.Drawing.Point(240, 133);
            this.txtDNS3.Name = "txtDNS3";
            this.txtDNS3.MaxLength = 3;
            this.txtDNS3.Size = new System.Drawing.Size(40, 20);
            this.txtDNS3.TabIndex = 36;
            this.txtDNS3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAddress_KeyPress);
            // 
            // txtDNS4
            // 
            this.txtDNS4.Location = new System.Drawing.Point(285, 133);
            this.txtDNS4.Name = "txtDNS4";
            this.txtDNS4.MaxLength = 3;
            this.txtDNS4.Size = new System.Drawing.Size(40, 20);
            this.txtDNS4.TabIndex = 37;
            this.txtDNS4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAddress_KeyPress);
            // 
            // btnTestLan
            // 
            this.btnTestLan.Location = new System.Drawing.Point(240, 158);
            this.btnTestLan.Name = "btnTestLan";
            this.btnTestLan.Size = new System.Drawing.Size(100, 25);
            this.btnTestLan.TabIndex = 38;
            this.btnTestLan.Text = "Test";
            this.btnTestLan.UseVisualStyleBackColor = true;
            this.btnTestLan.Click += new System.EventHandler(this.btnTestLan_Click);
            // 
            // chkAutostart
            // 
            this.chkAutostart.AutoSize = true;
            this.chkAutostart.Location = new System.Drawing.Point(14, 262);
            this.chkAutostart.Name = "chkAutostart";
            this.chkAutostart.TabIndex = 39;
            this.chkAutostart.Text = "LAN/Wi-Fi Autostart";
            this.chkAutostart.UseVisualStyleBackColor = true;
            // 
            // lblIdle
            // 
            this.lblIdle.AutoSize = true;
            this.lblIdle.Location = new System.Drawing.Point(14, 292);
            this.lblIdle.Name = "lblIdle";
            this.lblIdle.TabIndex = 40;
            this.lblIdle.Text = "Auto close socket";
            // 
            // numIdle
            // 
            this.numIdle.Location = new System.Drawing.Point(158, 290);
            this.numIdle.Name = "numIdle";
            this.numIdle.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numIdle.Size = new System.Drawing.Size(70, 20);
            this.numIdle.TabIndex = 41;
            // 
            // lblSeconds
            // 
            this.lblSeconds.AutoSize = true;
            this.lblSeconds.Location = new System.Drawing.Point(234, 292);
            this.lblSeconds.Name = "lblSeconds";
            this.lblSeconds.TabIndex = 42;
            this.lblSeconds.Text = "(seconds)";
            // 
            // lblTcpPassword
            // 
            this.lblTcpPassword.AutoSize = true;
            this.lblTcpPassword.Location = new System.Drawing.Point(14, 322);
            this.lblTcpPassword.Name = "lblTcpPassword";
            this.lblTcpPassword.TabIndex = 43;
            this.lblTcpPassword.Text = "LAN / WiFi password";
            // 
            // txtTcpPassword
            // 
            this.txtTcpPassword.Location = new System.Drawing.Point(158, 319);
            this.txtTcpPassword.Name = "txtTcpPassword";
            this.txtTcpPassword.Size = new System.Drawing.Size(200, 20);
            this.txtTcpPassword.TabIndex = 44;
            // 
            // chkNoPassword
            // 
            this.chkNoPassword.AutoSize = true;
            this.chkNoPassword.Location = new System.Drawing.Point(158, 345);
            this.chkNoPassword.Name = "chkNoPassword";
            this.chkNoPassword.TabIndex = 45;
            this.chkNoPassword.Text = "No Password";
            this.chkNoPassword.UseVisualStyleBackColor = true;
            // 
            // grpWiFi
            // 
            this.grpWiFi.Controls.Add(this.lblSSID);
            this.grpWiFi.Controls.Add(this.txtSSID);
            this.grpWiFi.Controls.Add(this.lblWiFiPassword);
            this.grpWiFi.Controls.Add(this.txtWiFiPassword);
            this.grpWiFi.Controls.Add(this.btnScan);
            this.grpWiFi.Controls.Add(this.btnTestWiFi);
            this.grpWiFi.Location = new System.Drawing.Point(370, 6);
            this.grpWiFi.Name = "grpWiFi";
            this.grpWiFi.Size = new System.Drawing.Size(350, 130);
            this.grpWiFi.TabIndex = 46;
            this.grpWiFi.Text = "Wi-Fi settings";
            // 
            // lblSSID
            // 
            this.lblSSID.AutoSize = true;
            this.lblSSID.Location = new System.Drawing.Point(15, 22);
            this.lblSSID.Name = "lblSSID";
            this.lblSSID.TabIndex = 47;
            this.lblSSID.Text = "Network name (SSID)";
            // 
            // txtSSID
            // 
            this.txtSSID.Location = new System.Drawing.Point(15, 40);
            this.txtSSID.Name = "txtSSID";
            this.txtSSID.Size = new System.Drawing.Size(320, 20);
            this.txtSSID.TabIndex = 48;
            // 
            // lblWiFiPassword
            // 
            this.lblWiFiPassword.AutoSize = true;
            this.lblWiFiPassword.Location = new System.Drawing.Point(15, 68);
            this.lblWiFiPassword.Name = "lblWiFiPassword";
            this.lblWiFiPassword.TabIndex = 49;
            this.lblWiFiPassword.Text = "Password";
            // 
            // txtWiFiPassword
            // 
            this.txtWiFiPassword.Location = new System.Drawing.Point(15, 86);
            this.txtWiFiPassword.Name = "txtWiFiPassword";
            this.txtWiFiPassword.Size = new System.Drawing.Size(190, 20);
            this.txtWiFiPassword.TabIndex = 50;
            // 
            // btnScan
            // 
            this.btnScan.Location = new System.Drawing.Point(212, 84);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(60, 25);
            this.btnScan.TabIndex = 51;
            this.btnScan.Text = "Scan";
            this.btnScan.UseVisualStyleBackColor = true;
            this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
            // 
            // btnTestWiFi
            // 
            this.btnTestWiFi.Location = new System.Drawing.Point(276, 84);
            this.btnTestWiFi.Name = "btnTestWiFi";
            this.btnTestWiFi.Size = new System.Drawing.Size(60, 25);
            this.btnTestWiFi.TabIndex = 52;
            this.btnTestWiFi.Text = "Test";
            this.btnTestWiFi.UseVisualStyleBackColor = true;
            this.btnTestWiFi.Click += new System.EventHandler(this.btnTestWiFi_Click);
            // 
            // grpServers
            // 
            this.grpServers.Controls.Add(this.lblTaxServer);
            this.grpServers.Controls.Add(this.txtTaxServer);
            this.grpServers.Controls.Add(this.lblQrServer);
            this.grpServers.Controls.Add(this.txtQrServer);
            this.grpServers.Controls.Add(this.lblAESKeyServer);
            this.grpServers.Controls.Add(this.txtAESKeyServer);
            this.grpServers.Controls.Add(this.lblEFTPOSMacKeyServer);
            this.grpServers.Controls.Add(this.txtEFTPOSMacKeyServer);
            this.grpServers.Location = new System.Drawing.Point(370, 142);
            this.grpServers.Name = "grpServers";
            this.grpServers.Size = new System.Drawing.Size(350, 216);
            this.grpServers.TabIndex = 53;
            this.grpServers.Text = "Server addresses";
            // 
            // lblTaxServer
            // 
            this.lblTaxServer.AutoSize = true;
            this.lblTaxServer.Location = new System.Drawing.Point(15, 22);
            this.lblTaxServer.Name = "lblTaxServer";
            this.lblTaxServer.TabIndex = 54;
            this.lblTaxServer.Text = "Tax Server Address";
            // 
            // txtTaxServer
            // 
            this.txtTaxServer.Location = new System.Drawing.Point(15, 40);
            this.txtTaxServer.Name = "txtTaxServer";
            this.txtTaxServer.Size = new System.Drawing.Size(320, 20);
            this.txtTaxServer.TabIndex = 55;
            // 
            // lblQrServer
            // 
            this.lblQrServer.AutoSize = true;
            this.lblQrServer.Location = new System.Drawing.Point(15, 70);
            this.lblQrServer.Name = "lblQrServer";
            this.lblQrServer.TabIndex = 56;
            this.lblQrServer.Text = "QR Code Server Address";
            // 
            // txtQrServer
            // 
            this.txtQrServer.Location = new System.Drawing.Point(15, 88);
            this.txtQrServer.Name = "txtQrServer";
            this.txtQrServer.Size = new System.Drawing.Size(320, 20);
            this.txtQrServer.TabIndex = 57;
            // 
            // lblAESKeyServer
            // 
            this.lblAESKeyServer.AutoSize = true;
            this.lblAESKeyServer.Location = new System.Drawing.Point(15, 118);
            this.lblAESKeyServer.Name = "lblAESKeyServer";
            this.lblAESKeyServer.TabIndex = 58;
            this.lblAESKeyServer.Text = "AES Key Server Address";
            // 
            // txtAESKeyServer
            // 
            this.txtAESKeyServer.Location = new System.Drawing.Point(15, 136);
            this.txtAESKeyServer.Name = "txtAESKeyServer";
            this.txtAESKeyServer.Size = new System.Drawing.Size(320, 20);
            this.txtAESKeyServer.TabIndex = 59;
            // 
            // lblEFTPOSMacKeyServer
            // 
            this.lblEFTPOSMacKeyServer.AutoSize = true;
            this.lblEFTPOSMacKeyServer.Location = new System.Drawing.Point(15, 166);
            this.lblEFTPOSMacKeyServer.Name = "lblEFTPOSMacKeyServer";
            this.lblEFTPOSMacKeyServer.TabIndex = 60;
            this.lblEFTPOSMacKeyServer.Text = "EFTPOS MAC Key Server Address";
            // 
            // txtEFTPOSMacKeyServer
            // 
            this.txtEFTPOSMacKeyServer.Location = new System.Drawing.Point(15, 184);
            this.txtEFTPOSMacKeyServer.Name = "txtEFTPOSMacKeyServer";
            this.txtEFTPOSMacKeyServer.Size = new System.Drawing.Size(320, 20);
            this.txtEFTPOSMacKeyServer.TabIndex = 61;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(8, 380);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(150, 30);
            this.btnSave.TabIndex = 62;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnImport
            // 
            this.btnImport.Image = global::NetworkSettingsGR.Properties.Resources.folder_icon;
            this.btnImport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImport.Location = new System.Drawing.Point(8, 420);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(350, 28);
            this.btnImport.TabIndex = 63;
            this.btnImport.Text = "Import network settings";
            this.btnImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnExport
            // 
            this.btnExport.Image = global::NetworkSettingsGR.Properties.Resources.saveHS;
            this.btnExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExport.Location = new System.Drawing.Point(370, 420);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(350, 28);
            this.btnExport.TabIndex = 64;
            this.btnExport.Text = "Export network settings";
            this.btnExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnRegister
            // 
            this.btnRegister.Location = new System.Drawing.Point(8, 456);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(350, 28);
            this.btnRegister.TabIndex = 65;
            this.btnRegister.Text = "Register in tax agency";
            this.btnRegister.UseVisualStyleBackColor = true;
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // btnShowVAT
            // 
            this.btnShowVAT.Location = new System.Drawing.Point(370, 456);
            this.btnShowVAT.Name = "btnShowVAT";
            this.btnShowVAT.Size = new System.Drawing.Size(350, 28);
            this.btnShowVAT.TabIndex = 66;
            this.btnShowVAT.Text = "VAT number and Communication AES Key";
            this.btnShowVAT.UseVisualStyleBackColor = true;
            this.btnShowVAT.Click += new System.EventHandler(this.btnShowVAT_Click);
            // 
            // lvLog
            // 
            this.lvLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDate,
            this.colMessage});
            this.lvLog.FullRowSelect = true;
            this.lvLog.HideSelection = false;
            this.lvLog.Location = new System.Drawing.Point(6, 6);
            this.lvLog.Name = "lvLog";
            this.lvLog.Size = new System.Drawing.Size(716, 454);
            this.lvLog.TabIndex = 67;
            this.lvLog.UseCompatibleStateImageBehavior = false;
            this.lvLog.View = System.Windows.Forms.View.Details;
            // 
            // colDate
            // 
            this.colDate.Text = "Date and time";
            this.colDate.Width = 150;
            // 
            // colMessage
            // 
            this.colMessage.Text = "Message";
            this.colMessage.Width = 540;
            // 
            // btnCopyLog
            // 
            this.btnCopyLog.Image = global::NetworkSettingsGR.Properties.Resources.copy_icon;
            this.btnCopyLog.Location = new System.Drawing.Point(6, 466);
            this.btnCopyLog.Name = "btnCopyLog";
            this.btnCopyLog.Size = new System.Drawing.Size(32, 30);
            this.btnCopyLog.TabIndex = 68;
            this.btnCopyLog.UseVisualStyleBackColor = true;
            this.btnCopyLog.Click += new System.EventHandler(this.btnCopyLog_Click);
            // 
            // btnSaveLog
            // 
            this.btnSaveLog.Image = global::NetworkSettingsGR.Properties.Resources.saveHS;
            this.btnSaveLog.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSaveLog.Location = new System.Drawing.Point(44, 466);
            this.btnSaveLog.Name = "btnSaveLog";
            this.btnSaveLog.Size = new System.Drawing.Size(300, 30);
            this.btnSaveLog.TabIndex = 69;
            this.btnSaveLog.Text = "Save communication log";
            this.btnSaveLog.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSaveLog.UseVisualStyleBackColor = true;
            this.btnSaveLog.Click += new System.EventHandler(this.btnSaveLog_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 630);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.lblDeviceInfo);
            this.Controls.Add(this.lblDevice);
            this.Controls.Add(this.cbLanguage);
            this.Controls.Add(this.lblLanguage);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.cbSpeed);
            this.Controls.Add(this.lblPortSpeed);
            this.Controls.Add(this.cbPort);
            this.Controls.Add(this.lblSerialPort);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.tabControl.ResumeLayout(false);
            this.tabNetwork.ResumeLayout(false);
            this.tabNetwork.PerformLayout();
            this.tabLog.ResumeLayout(false);
            this.tabLog.PerformLayout();
            this.grpInterface.ResumeLayout(false);
            this.grpInterface.PerformLayout();
            this.grpLAN.ResumeLayout(false);
            this.grpLAN.PerformLayout();
            this.grpWiFi.ResumeLayout(false);
            this.grpWiFi.PerformLayout();
            this.grpServers.ResumeLayout(false);
            this.grpServers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIdle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblSerialPort;
        private System.Windows.Forms.ComboBox cbPort;
        private System.Windows.Forms.Label lblPortSpeed;
        private System.Windows.Forms.ComboBox cbSpeed;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.ComboBox cbLanguage;
        private System.Windows.Forms.Label lblDevice;
        private System.Windows.Forms.Label lblDeviceInfo;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabNetwork;
        private System.Windows.Forms.TabPage tabLog;
        private System.Windows.Forms.GroupBox grpInterface;
        private System.Windows.Forms.RadioButton rbLAN;
        private System.Windows.Forms.RadioButton rbWiFi;
        private System.Windows.Forms.GroupBox grpLAN;
        private System.Windows.Forms.CheckBox chkDHCP;
        private System.Windows.Forms.Label lblIP;
        private System.Windows.Forms.TextBox txtIP1;
        private System.Windows.Forms.TextBox txtIP2;
        private System.Windows.Forms.TextBox txtIP3;
        private System.Windows.Forms.TextBox txtIP4;
        private System.Windows.Forms.Label lblMask;
        private System.Windows.Forms.TextBox txtMask1;
        private System.Windows.Forms.TextBox txtMask2;
        private System.Windows.Forms.TextBox txtMask3;
        private System.Windows.Forms.TextBox txtMask4;
        private System.Windows.Forms.Label lblGateway;
        private System.Windows.Forms.TextBox txtGateway1;
        private System.Windows.Forms.TextBox txtGateway2;
        private System.Windows.Forms.TextBox txtGateway3;
        private System.Windows.Forms.TextBox txtGateway4;
        private System.Windows.Forms.Label lblDNS;
        private System.Windows.Forms.TextBox txtDNS1;
        private System.Windows.Forms.TextBox txtDNS2;
        private System.Windows.Forms.TextBox txtDNS3;
        private System.Windows.Forms.TextBox txtDNS4;
        private System.Windows.Forms.Button btnTestLan;
        private System.Windows.Forms.CheckBox chkAutostart;
        private System.Windows.Forms.Label lblIdle;
        private System.Windows.Forms.NumericUpDown numIdle;
        private System.Windows.Forms.Label lblSeconds;
        private System.Windows.Forms.Label lblTcpPassword;
        private System.Windows.Forms.TextBox txtTcpPassword;
        private System.Windows.Forms.CheckBox chkNoPassword;
        private System.Windows.Forms.GroupBox grpWiFi;
        private System.Windows.Forms.Label lblSSID;
        private System.Windows.Forms.TextBox txtSSID;
        private System.Windows.Forms.Label lblWiFiPassword;
        private System.Windows.Forms.TextBox txtWiFiPassword;
        private System.Windows.Forms.Button btnScan;
        private System.Windows.Forms.Button btnTestWiFi;
        private System.Windows.Forms.GroupBox grpServers;
        private System.Windows.Forms.Label lblTaxServer;
        private System.Windows.Forms.TextBox txtTaxServer;
        private System.Windows.Forms.Label lblQrServer;
        private System.Windows.Forms.TextBox txtQrServer;
        private System.Windows.Forms.Label lblAESKeyServer;
        private System.Windows.Forms.TextBox txtAESKeyServer;
        private System.Windows.Forms.Label lblEFTPOSMacKeyServer;
        private System.Windows.Forms.TextBox txtEFTPOSMacKeyServer;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnRegister;
        private System.Windows.Forms.Button btnShowVAT;
        private System.Windows.Forms.ListView lvLog;
        private System.Windows.Forms.ColumnHeader colDate;
        private System.Windows.Forms.ColumnHeader colMessage;
        private System.Windows.Forms.Button btnCopyLog;
        private System.Windows.Forms.Button btnSaveLog;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
