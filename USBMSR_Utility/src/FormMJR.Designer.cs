namespace USBMSR_Utility
{
    partial class FormMJR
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
            this.usbHidComm = new CUSBLib.UsbHidComm(this.components);
            this.lblVID = new System.Windows.Forms.Label();
            this.txtVID = new System.Windows.Forms.TextBox();
            this.lblPID = new System.Windows.Forms.Label();
            this.txtPID = new System.Windows.Forms.TextBox();
            this.btnConnect = new System.Windows.Forms.Button();
            this.btnReconnect = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblFirmware = new System.Windows.Forms.Label();
            this.lblPackagePrefix = new System.Windows.Forms.Label();
            this.txtPackagePrefix = new System.Windows.Forms.TextBox();
            this.lblPackageSuffix = new System.Windows.Forms.Label();
            this.txtPackageSuffix = new System.Windows.Forms.TextBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.cboLanguage = new System.Windows.Forms.ComboBox();
            this.lblPrefix = new System.Windows.Forms.Label();
            this.lblSuffix = new System.Windows.Forms.Label();
            this.lblSS = new System.Windows.Forms.Label();
            this.lblES = new System.Windows.Forms.Label();
            this.lblErr = new System.Windows.Forms.Label();
            this.lblSC = new System.Windows.Forms.Label();
            this.lblLen = new System.Windows.Forms.Label();
            this.lblDecode = new System.Windows.Forms.Label();
            this.lblTK1 = new System.Windows.Forms.Label();
            this.txtTK1Prefix = new System.Windows.Forms.TextBox();
            this.txtTK1Suffix = new System.Windows.Forms.TextBox();
            this.txtTK1SS = new System.Windows.Forms.TextBox();
            this.txtTK1ES = new System.Windows.Forms.TextBox();
            this.txtTK1Err = new System.Windows.Forms.TextBox();
            this.nudTK1SC = new System.Windows.Forms.NumericUpDown();
            this.nudTK1Len = new System.Windows.Forms.NumericUpDown();
            this.cboTK1Decode = new System.Windows.Forms.ComboBox();
            this.lblTK2 = new System.Windows.Forms.Label();
            this.txtTK2Prefix = new System.Windows.Forms.TextBox();
            this.txtTK2Suffix = new System.Windows.Forms.TextBox();
            this.txtTK2SS = new System.Windows.Forms.TextBox();
            this.txtTK2ES = new System.Windows.Forms.TextBox();
            this.txtTK2Err = new System.Windows.Forms.TextBox();
            this.nudTK2SC = new System.Windows.Forms.NumericUpDown();
            this.nudTK2Len = new System.Windows.Forms.NumericUpDown();
            this.cboTK2Decode = new System.Windows.Forms.ComboBox();
            this.lblTK3 = new System.Windows.Forms.Label();
            this.txtTK3Prefix = new System.Windows.Forms.TextBox();
            this.txtTK3Suffix = new System.Windows.Forms.TextBox();
            this.txtTK3SS = new System.Windows.Forms.TextBox();
            this.txtTK3ES = new System.Windows.Forms.TextBox();
            this.txtTK3Err = new System.Windows.Forms.TextBox();
            this.nudTK3SC = new System.Windows.Forms.NumericUpDown();
            this.nudTK3Len = new System.Windows.Forms.NumericUpDown();
            this.cboTK3Decode = new System.Windows.Forms.ComboBox();
            this.lblSuccessPrefix = new System.Windows.Forms.Label();
            this.txtSuccessPrefix = new System.Windows.Forms.TextBox();
            this.lblFailurePrefix = new System.Windows.Forms.Label();
            this.txtFailurePrefix = new System.Windows.Forms.TextBox();
            this.lblOutputOrder = new System.Windows.Forms.Label();
            this.cboOutputOrder = new System.Windows.Forms.ComboBox();
            this.lblJis2Lock = new System.Windows.Forms.Label();
            this.cboJis2Lock = new System.Windows.Forms.ComboBox();
            this.txtJis2Value = new System.Windows.Forms.TextBox();
            this.btnJis2 = new System.Windows.Forms.Button();
            this.btnRead = new System.Windows.Forms.Button();
            this.btnWrite = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnLoad = new System.Windows.Forms.Button();
            this.lblHistory = new System.Windows.Forms.Label();
            this.cboHistory = new System.Windows.Forms.ComboBox();
            this.chkMode = new System.Windows.Forms.CheckBox();
            this.chkReader = new System.Windows.Forms.CheckBox();
            this.chkBeep = new System.Windows.Forms.CheckBox();
            this.chkOPOS = new System.Windows.Forms.CheckBox();
            this.lblPolling = new System.Windows.Forms.Label();
            this.nudPolling = new System.Windows.Forms.NumericUpDown();
            this.lblSISO = new System.Windows.Forms.Label();
            this.nudSISO = new System.Windows.Forms.NumericUpDown();
            this.btnGetMSRSetting = new System.Windows.Forms.Button();
            this.btnSetMSRSetting = new System.Windows.Forms.Button();
            this.btnGetMJRMdPrBpOpPl = new System.Windows.Forms.Button();
            this.btnSetMJRMdPrBpOpPl = new System.Windows.Forms.Button();
            this.btnSetMJRMode = new System.Windows.Forms.Button();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
            this.dlgSave = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.nudTK1SC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTK1Len)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTK2SC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTK2Len)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTK3SC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTK3Len)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPolling)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSISO)).BeginInit();
            this.SuspendLayout();
            // 
            // usbHidComm
            // 
            this.usbHidComm.OnSpecifiedDeviceArrived += new System.EventHandler(this.usbHidComm_OnSpecifiedDeviceArrived);
            this.usbHidComm.OnSpecifiedDeviceRemoved += new System.EventHandler(this.usbHidComm_OnSpecifiedDeviceRemoved);
            this.usbHidComm.OnDataRecieved += new CUSBLib.DataRecievedEventHandler(this.usbHidComm_OnDataRecieved);
            this.usbHidComm.OnDataSend += new System.EventHandler(this.usbHidComm_OnDataSend);
            // 
            // lblVID
            // 
            this.lblVID.AutoSize = true;
            this.lblVID.Location = new System.Drawing.Point(12, 18);
            this.lblVID.Name = "lblVID";
            this.lblVID.Text = "VID";
            // 
            // txtVID
            // 
            this.txtVID.Location = new System.Drawing.Point(45, 15);
            this.txtVID.Name = "txtVID";
            this.txtVID.Size = new System.Drawing.Size(60, 20);
            this.txtVID.TabIndex = 0;
            this.txtVID.Text = "04D8";
            // 
            // lblPID
            // 
            this.lblPID.AutoSize = true;
            this.lblPID.Location = new System.Drawing.Point(115, 18);
            this.lblPID.Name = "lblPID";
            this.lblPID.Text = "PID";
            // 
            // txtPID
            // 
            this.txtPID.Location = new System.Drawing.Point(148, 15);
            this.txtPID.Name = "txtPID";
            this.txtPID.Size = new System.Drawing.Size(60, 20);
            this.txtPID.TabIndex = 1;
            this.txtPID.Text = "0100";
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(220, 13);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(85, 25);
            this.btnConnect.TabIndex = 2;
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // btnReconnect
            // 
            this.btnReconnect.Location = new System.Drawing.Point(310, 13);
            this.btnReconnect.Name = "btnReconnect";
            this.btnReconnect.Size = new System.Drawing.Size(85, 25);
            this.btnReconnect.TabIndex = 3;
            this.btnReconnect.Text = "Reconnect";
            this.btnReconnect.UseVisualStyleBackColor = true;
            this.btnReconnect.Click += new System.EventHandler(this.btnReconnect_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(410, 18);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Text = "Disconnected";
            // 
            // lblFirmware
            // 
            this.lblFirmware.AutoSize = true;
            this.lblFirmware.Location = new System.Drawing.Point(520, 18);
            this.lblFirmware.Name = "lblFirmware";
            this.lblFirmware.Text = "Firmware:";
            // 
            // lblPackagePrefix
            // 
            this.lblPackagePrefix.AutoSize = true;
            this.lblPackagePrefix.Location = new System.Drawing.Point(12, 53);
            this.lblPackagePrefix.Name = "lblPackagePrefix";
            this.lblPackagePrefix.Text = "Package prefix";
            // 
            // txtPackagePrefix
            // 
            this.txtPackagePrefix.Location = new System.Drawing.Point(110, 50);
            this.txtPackagePrefix.Name = "txtPackagePrefix";
            this.txtPackagePrefix.Size = new System.Drawing.Size(90, 20);
            this.txtPackagePrefix.TabIndex = 4;
            // 
            // lblPackageSuffix
            // 
            this.lblPackageSuffix.AutoSize = true;
            this.lblPackageSuffix.Location = new System.Drawing.Point(215, 53);
            this.lblPackageSuffix.Name = "lblPackageSuffix";
            this.lblPackageSuffix.Text = "Package suffix";
            // 
            // txtPackageSuffix
            // 
            this.txtPackageSuffix.Location = new System.Drawing.Point(313, 50);
            this.txtPackageSuffix.Name = "txtPackageSuffix";
            this.txtPackageSuffix.Size = new System.Drawing.Size(90, 20);
            this.txtPackageSuffix.TabIndex = 5;
            // 
            // lblLanguage
            // 
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.Location = new System.Drawing.Point(420, 53);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Text = "Key map";
            // 
            // cboLanguage
            // 
            this.cboLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLanguage.Location = new System.Drawing.Point(480, 50);
            this.cboLanguage.Name = "cboLanguage";
            this.cboLanguage.Size = new System.Drawing.Size(120, 21);
            this.cboLanguage.TabIndex = 6;
            // 
            // lblPrefix
            // 
            this.lblPrefix.AutoSize = true;
            this.lblPrefix.Location = new System.Drawing.Point(80, 85);
            this.lblPrefix.Name = "lblPrefix";
            this.lblPrefix.Text = "Prefix";
            // 
            // lblSuffix
            // 
            this.lblSuffix.AutoSize = true;
            this.lblSuffix.Location = new System.Drawing.Point(170, 85);
            this.lblSuffix.Name = "lblSuffix";
            this.lblSuffix.Text = "Suffix";
            // 
            // lblSS
            // 
            this.lblSS.AutoSize = true;
            this.lblSS.Location = new System.Drawing.Point(260, 85);
            this.lblSS.Name = "lblSS";
            this.lblSS.Text = "Start";
            // 
            // lblES
            // 
            this.lblES.AutoSize = true;
            this.lblES.Location = new System.Drawing.Point(310, 85);
            this.lblES.Name = "lblES";
            this.lblES.Text = "End";
            // 
            // lblErr
            // 
            this.lblErr.AutoSize = true;
            this.lblErr.Location = new System.Drawing.Point(360, 85);
            this.lblErr.Name = "lblErr";
            this.lblErr.Text = "Error";
            // 
            // lblSC
            // 
            this.lblSC.AutoSize = true;
            this.lblSC.Location = new System.Drawing.Point(450, 85);
            this.lblSC.Name = "lblSC";
            this.lblSC.Text = "SC";
            // 
            // lblLen
            // 
            this.lblLen.AutoSize = true;
            this.lblLen.Location = new System.Drawing.Point(510, 85);
            this.lblLen.Name = "lblLen";
            this.lblLen.Text = "Len";
            // 
            // lblDecode
            // 
            this.lblDecode.AutoSize = true;
            this.lblDecode.Location = new System.Drawing.Point(570, 85);
            this.lblDecode.Name = "lblDecode";
            this.lblDecode.Text = "Decode";
            // 
            // lblTK1
            // 
            this.lblTK1.AutoSize = true;
            this.lblTK1.Location = new System.Drawing.Point(12, 108);
            this.lblTK1.Name = "lblTK1";
            this.lblTK1.Text = "Track 1";
            // 
            // txtTK1Prefix
            // 
            this.txtTK1Prefix.Location = new System.Drawing.Point(80, 105);
            this.txtTK1Prefix.Name = "txtTK1Prefix";
            this.txtTK1Prefix.Size = new System.Drawing.Size(80, 20);
            this.txtTK1Prefix.TabIndex = 7;
            // 
            // txtTK1Suffix
            // 
            this.txtTK1Suffix.Location = new System.Drawing.Point(170, 105);
            this.txtTK1Suffix.Name = "txtTK1Suffix";
            this.txtTK1Suffix.Size = new System.Drawing.Size(80, 20);
            this.txtTK1Suffix.TabIndex = 8;
            // 
            // txtTK1SS
            // 
            this.txtTK1SS.Location = new System.Drawing.Point(260, 105);
            this.txtTK1SS.Name = "txtTK1SS";
            this.txtTK1SS.Size = new System.Drawing.Size(40, 20);
            this.txtTK1SS.TabIndex = 9;
            // 
            // txtTK1ES
            // 
            this.txtTK1ES.Location = new System.Drawing.Point(310, 105);
            this.txtTK1ES.Name = "txtTK1ES";
            this.txtTK1ES.Size = new System.Drawing.Size(40, 20);
            this.txtTK1ES.TabIndex = 10;
            // 
            // txtTK1Err
            // 
            this.txtTK1Err.Location = new System.Drawing.Point(360, 105);
            this.txtTK1Err.Name = "txtTK1Err";
            this.txtTK1Err.Size = new System.Drawing.Size(80, 20);
            this.txtTK1Err.TabIndex = 11;
            // 
            // nudTK1SC
            // 
            this.nudTK1SC.Location = new System.Drawing.Point(450, 105);
            this.nudTK1SC.Maximum = new decimal(new int[] {
            104,
            0,
            0,
            0});
            this.nudTK1SC.Name = "nudTK1SC";
            this.nudTK1SC.Size = new System.Drawing.Size(50, 20);
            this.nudTK1SC.TabIndex = 12;
            // 
            // nudTK1Len
            // 
            this.nudTK1Len.Location = new System.Drawing.Point(510, 105);
            this.nudTK1Len.Maximum = new decimal(new int[] {
            104,
            0,
            0,
            0});
            this.nudTK1Len.Name = "nudTK1Len";
            this.nudTK1Len.Size = new System.Drawing.Size(50, 20);
            this.nudTK1Len.TabIndex = 13;
            // 
            // cboTK1Decode
            // 
            this.cboTK1Decode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTK1Decode.Items.AddRange(new object[] {
            "Disabled",
            "ISO",
            "Raw"});
            this.cboTK1Decode.Location = new System.Drawing.Point(570, 105);
            this.cboTK1Decode.Name = "cboTK1Decode";
            this.cboTK1Decode.Size = new System.Drawing.Size(90, 21);
            this.cboTK1Decode.TabIndex = 14;
            // 
            // lblTK2
            // 
            this.lblTK2.AutoSize = true;
            this.lblTK2.Location = new System.Drawing.Point(12, 135);
            this.lblTK2.Name = "lblTK2";
            this.lblTK2.Text = "Track 2";
            // 
            // txtTK2Prefix
            // 
            this.txtTK2Prefix.Location = new System.Drawing.Point(80, 132);
            this.txtTK2Prefix.Name = "txtTK2Prefix";
            this.txtTK2Prefix.Size = new System.Drawing.Size(80, 20);
            this.txtTK2Prefix.TabIndex = 15;
            // 
            // txtTK2Suffix
            // 
            this.txtTK2Suffix.Location = new System.Drawing.Point(170, 132);
            this.txtTK2Suffix.Name = "txtTK2Suffix";
            this.txtTK2Suffix.Size = new System.Drawing.Size(80, 20);
            this.txtTK2Suffix.TabIndex = 16;
            // 
            // txtTK2SS
            // 
            this.txtTK2SS.Location = new System.Drawing.Point(260, 132);
            this.txtTK2SS.Name = "txtTK2SS";
            this.txtTK2SS.Size = new System.Drawing.Size(40, 20);
            this.txtTK2SS.TabIndex = 17;
            // 
            // txtTK2ES
            // 
            this.txtTK2ES.Location = new System.Drawing.Point(310, 132);
            this.txtTK2ES.Name = "txtTK2ES";
            this.txtTK2ES.Size = new System.Drawing.Size(40, 20);
            this.txtTK2ES.TabIndex = 18;
            // 
            // txtTK2Err
            // 
            this.txtTK2Err.Location = new System.Drawing.Point(360, 132);
            this.txtTK2Err.Name = "txtTK2Err";
            this.txtTK2Err.Size = new System.Drawing.Size(80, 20);
            this.txtTK2Err.TabIndex = 19;
            // 
            // nudTK2SC
            // 
            this.nudTK2SC.Location = new System.Drawing.Point(450, 132);
            this.nudTK2SC.Maximum = new decimal(new int[] {
            104,
            0,
            0,
            0});
            this.nudTK2SC.Name = "nudTK2SC";
            this.nudTK2SC.Size = new System.Drawing.Size(50, 20);
            this.nudTK2SC.TabIndex = 20;
            // 
            // nudTK2Len
            // 
            this.nudTK2Len.Location = new System.Drawing.Point(510, 132);
            this.nudTK2Len.Maximum = new decimal(new int[] {
            104,
            0,
            0,
            0});
            this.nudTK2Len.Name = "nudTK2Len";
            this.nudTK2Len.Size = new System.Drawing.Size(50, 20);
            this.nudTK2Len.TabIndex = 21;
            // 
            // cboTK2Decode
            // 
            this.cboTK2Decode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTK2Decode.Items.AddRange(new object[] {
            "Disabled",
            "ISO",
            "Raw"});
            this.cboTK2Decode.Location = new System.Drawing.Point(570, 132);
            this.cboTK2Decode.Name = "cboTK2Decode";
            this.cboTK2Decode.Size = new System.Drawing.Size(90, 21);
            this.cboTK2Decode.TabIndex = 22;
            // 
            // lblTK3
            // 
            this.lblTK3.AutoSize = true;
            this.lblTK3.Location = new System.Drawing.Point(12, 162);
            this.lblTK3.Name = "lblTK3";
            this.lblTK3.Text = "Track 3";
            // 
            // txtTK3Prefix
            // 
            this.txtTK3Prefix.Location = new System.Drawing.Point(80, 159);
            this.txtTK3Prefix.Name = "txtTK3Prefix";
            this.txtTK3Prefix.Size = new System.Drawing.Size(80, 20);
            this.txtTK3Prefix.TabIndex = 23;
            // 
            // txtTK3Suffix
            // 
            this.txtTK3Suffix.Location = new System.Drawing.Point(170, 159);
            this.txtTK3Suffix.Name = "txtTK3Suffix";
            this.txtTK3Suffix.Size = new System.Drawing.Size(80, 20);
            this.txtTK3Suffix.TabIndex = 24;
            // 
            // txtTK3SS
            // 
            this.txtTK3SS.Location = new System.Drawing.Point(260, 159);
            this.txtTK3SS.Name = "txtTK3SS";
            this.txtTK3SS.Size = new System.Drawing.Size(40, 20);
            this.txtTK3SS.TabIndex = 25;
            // 
            // txtTK3ES
            // 
            this.txtTK3ES.Location = new System.Drawing.Point(310, 159);
            this.txtTK3ES.Name = "txtTK3ES";
            this.txtTK3ES.Size = new System.Drawing.Size(40, 20);
            this.txtTK3ES.TabIndex = 26;
            // 
            // txtTK3Err
            // 
            this.txtTK3Err.Location = new System.Drawing.Point(360, 159);
            this.txtTK3Err.Name = "txtTK3Err";
            this.txtTK3Err.Size = new System.Drawing.Size(80, 20);
            this.txtTK3Err.TabIndex = 27;
            // 
            // nudTK3SC
            // 
            this.nudTK3SC.Location = new System.Drawing.Point(450, 159);
            this.nudTK3SC.Maximum = new decimal(new int[] {
            104,
            0,
            0,
            0});
            this.nudTK3SC.Name = "nudTK3SC";
            this.nudTK3SC.Size = new System.Drawing.Size(50, 20);
            this.nudTK3SC.TabIndex = 28;
            // 
            // nudTK3Len
            // 
            this.nudTK3Len.Location = new System.Drawing.Point(510, 159);
            this.nudTK3Len.Maximum = new decimal(new int[] {
            104,
            0,
            0,
            0});
            this.nudTK3Len.Name = "nudTK3Len";
            this.nudTK3Len.Size = new System.Drawing.Size(50, 20);
            this.nudTK3Len.TabIndex = 29;
            // 
            // cboTK3Decode
            // 
            this.cboTK3Decode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTK3Decode.Items.AddRange(new object[] {
            "Disabled",
            "ISO",
            "Raw"});
            this.cboTK3Decode.Location = new System.Drawing.Point(570, 159);
            this.cboTK3Decode.Name = "cboTK3Decode";
            this.cboTK3Decode.Size = new System.Drawing.Size(90, 21);
            this.cboTK3Decode.TabIndex = 30;
            // 
            // lblSuccessPrefix
            // 
            this.lblSuccessPrefix.AutoSize = true;
            this.lblSuccessPrefix.Location = new System.Drawing.Point(12, 198);
            this.lblSuccessPrefix.Name = "lblSuccessPrefix";
            this.lblSuccessPrefix.Text = "Success prefix";
            // 
            // txtSuccessPrefix
            // 
            this.txtSuccessPrefix.Location = new System.Drawing.Point(110, 195);
            this.txtSuccessPrefix.Name = "txtSuccessPrefix";
            this.txtSuccessPrefix.Size = new System.Drawing.Size(90, 20);
            this.txtSuccessPrefix.TabIndex = 31;
            // 
            // lblFailurePrefix
            // 
            this.lblFailurePrefix.AutoSize = true;
            this.lblFailurePrefix.Location = new System.Drawing.Point(215, 198);
            this.lblFailurePrefix.Name = "lblFailurePrefix";
            this.lblFailurePrefix.Text = "Failure prefix";
            // 
            // txtFailurePrefix
            // 
            this.txtFailurePrefix.Location = new System.Drawing.Point(313, 195);
            this.txtFailurePrefix.Name = "txtFailurePrefix";
            this.txtFailurePrefix.Size = new System.Drawing.Size(90, 20);
            this.txtFailurePrefix.TabIndex = 32;
            // 
            // lblOutputOrder
            // 
            this.lblOutputOrder.AutoSize = true;
            this.lblOutputOrder.Location = new System.Drawing.Point(420, 198);
            this.lblOutputOrder.Name = "lblOutputOrder";
            this.lblOutputOrder.Text = "Output order";
            // 
            // cboOutputOrder
            // 
            this.cboOutputOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOutputOrder.Items.AddRange(new object[] {
            "TK1 TK2 TK3",
            "TK3 TK2 TK1"});
            this.cboOutputOrder.Location = new System.Drawing.Point(510, 195);
            this.cboOutputOrder.Name = "cboOutputOrder";
            this.cboOutputOrder.Size = new System.Drawing.Size(150, 21);
            this.cboOutputOrder.TabIndex = 33;
            // 
            // lblJis2Lock
            // 
            this.lblJis2Lock.AutoSize = true;
            this.lblJis2Lock.Location = new System.Drawing.Point(12, 233);
            this.lblJis2Lock.Name = "lblJis2Lock";
            this.lblJis2Lock.Text = "JIS2";
            // 
            // cboJis2Lock
            // 
            this.cboJis2Lock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboJis2Lock.Items.AddRange(new object[] {
            "Unlocked",
            "Locked"});
            this.cboJis2Lock.Location = new System.Drawing.Point(110, 230);
            this.cboJis2Lock.Name = "cboJis2Lock";
            this.cboJis2Lock.Size = new System.Drawing.Size(90, 21);
            this.cboJis2Lock.TabIndex = 34;
            // 
            // txtJis2Value
            // 
            this.txtJis2Value.Location = new System.Drawing.Point(215, 230);
            this.txtJis2Value.Name = "txtJis2Value";
            this.txtJis2Value.Size = new System.Drawing.Size(90, 20);
            this.txtJis2Value.TabIndex = 35;
            // 
            // btnJis2
            // 
            this.btnJis2.Location = new System.Drawing.Point(313, 228);
            this.btnJis2.Name = "btnJis2";
            this.btnJis2.Size = new System.Drawing.Size(90, 25);
            this.btnJis2.TabIndex = 36;
            this.btnJis2.Text = "Set JIS2";
            this.btnJis2.UseVisualStyleBackColor = true;
            this.btnJis2.Click += new System.EventHandler(this.btnJis2_Click);
            // 
            // btnRead
            // 
            this.btnRead.Location = new System.Drawing.Point(12, 263);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(90, 25);
            this.btnRead.TabIndex = 37;
            this.btnRead.Text = "Read";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // btnWrite
            // 
            this.btnWrite.Location = new System.Drawing.Point(110, 263);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(90, 25);
            this.btnWrite.TabIndex = 38;
            this.btnWrite.Text = "Write";
            this.btnWrite.UseVisualStyleBackColor = true;
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(215, 263);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(90, 25);
            this.btnSave.TabIndex = 39;
            this.btnSave.Text = "Save...";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(313, 263);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(90, 25);
            this.btnLoad.TabIndex = 40;
            this.btnLoad.Text = "Load...";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // lblHistory
            // 
            this.lblHistory.AutoSize = true;
            this.lblHistory.Location = new System.Drawing.Point(420, 268);
            this.lblHistory.Name = "lblHistory";
            this.lblHistory.Text = "Recent";
            // 
            // cboHistory
            // 
            this.cboHistory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHistory.Location = new System.Drawing.Point(480, 265);
            this.cboHistory.Name = "cboHistory";
            this.cboHistory.Size = new System.Drawing.Size(220, 21);
            this.cboHistory.TabIndex = 41;
            this.cboHistory.SelectionChangeCommitted += new System.EventHandler(this.cboHistory_SelectionChangeCommitted);
            // 
            // chkMode
            // 
            this.chkMode.AutoSize = true;
            this.chkMode.Location = new System.Drawing.Point(12, 305);
            this.chkMode.Name = "chkMode";
            this.chkMode.Size = new System.Drawing.Size(60, 17);
            this.chkMode.TabIndex = 42;
            this.chkMode.Text = "Mode";
            // 
            // chkReader
            // 
            this.chkReader.AutoSize = true;
            this.chkReader.Location = new System.Drawing.Point(80, 305);
            this.chkReader.Name = "chkReader";
            this.chkReader.Size = new System.Drawing.Size(105, 17);
            this.chkReader.TabIndex = 43;
            this.chkReader.Text = "Reader enable";
            // 
            // chkBeep
            // 
            this.chkBeep.AutoSize = true;
            this.chkBeep.Location = new System.Drawing.Point(190, 305);
            this.chkBeep.Name = "chkBeep";
            this.chkBeep.Size = new System.Drawing.Size(55, 17);
            this.chkBeep.TabIndex = 44;
            this.chkBeep.Text = "Beep";
            // 
            // chkOPOS
            // 
            this.chkOPOS.AutoSize = true;
            this.chkOPOS.Location = new System.Drawing.Point(250, 305);
            this.chkOPOS.Name = "chkOPOS";
            this.chkOPOS.Size = new System.Drawing.Size(60, 17);
            this.chkOPOS.TabIndex = 45;
            this.chkOPOS.Text = "OPOS";
            // 
            // lblPolling
            // 
            this.lblPolling.AutoSize = true;
            this.lblPolling.Location = new System.Drawing.Point(320, 307);
            this.lblPolling.Name = "lblPolling";
            this.lblPolling.Text = "Polling";
            // 
            // nudPolling
            // 
            this.nudPolling.Location = new System.Drawing.Point(375, 305);
            this.nudPolling.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudPolling.Name = "nudPolling";
            this.nudPolling.Size = new System.Drawing.Size(50, 20);
            this.nudPolling.TabIndex = 46;
            // 
            // lblSISO
            // 
            this.lblSISO.AutoSize = true;
            this.lblSISO.Location = new System.Drawing.Point(440, 307);
            this.lblSISO.Name = "lblSISO";
            this.lblSISO.Text = "SISO";
            // 
            // nudSISO
            // 
            this.nudSISO.Location = new System.Drawing.Point(480, 305);
            this.nudSISO.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudSISO.Name = "nudSISO";
            this.nudSISO.Size = new System.Drawing.Size(50, 20);
            this.nudSISO.TabIndex = 47;
            // 
            // btnGetMSRSetting
            // 
            this.btnGetMSRSetting.Location = new System.Drawing.Point(12, 335);
            this.btnGetMSRSetting.Name = "btnGetMSRSetting";
            this.btnGetMSRSetting.Size = new System.Drawing.Size(130, 25);
            this.btnGetMSRSetting.TabIndex = 48;
            this.btnGetMSRSetting.Text = "Get mode/reader/beep";
            this.btnGetMSRSetting.UseVisualStyleBackColor = true;
            this.btnGetMSRSetting.Click += new System.EventHandler(this.btnGetMSRSetting_Click);
            // 
            // btnSetMSRSetting
            // 
            this.btnSetMSRSetting.Location = new System.Drawing.Point(147, 335);
            this.btnSetMSRSetting.Name = "btnSetMSRSetting";
            this.btnSetMSRSetting.Size = new System.Drawing.Size(130, 25);
            this.btnSetMSRSetting.TabIndex = 49;
            this.btnSetMSRSetting.Text = "Set mode/reader/beep";
            this.btnSetMSRSetting.UseVisualStyleBackColor = true;
            this.btnSetMSRSetting.Click += new System.EventHandler(this.btnSetMSRSetting_Click);
            // 
            // btnGetMJRMdPrBpOpPl
            // 
            this.btnGetMJRMdPrBpOpPl.Location = new System.Drawing.Point(282, 335);
            this.btnGetMJRMdPrBpOpPl.Name = "btnGetMJRMdPrBpOpPl";
            this.btnGetMJRMdPrBpOpPl.Size = new System.Drawing.Size(130, 25);
            this.btnGetMJRMdPrBpOpPl.TabIndex = 50;
            this.btnGetMJRMdPrBpOpPl.Text = "Get all modes";
            this.btnGetMJRMdPrBpOpPl.UseVisualStyleBackColor = true;
            this.btnGetMJRMdPrBpOpPl.Click += new System.EventHandler(this.btnGetMJRMdPrBpOpPl_Click);
            // 
            // btnSetMJRMdPrBpOpPl
            // 
            this.btnSetMJRMdPrBpOpPl.Location = new System.Drawing.Point(417, 335);
            this.btnSetMJRMdPrBpOpPl.Name = "btnSetMJRMdPrBpOpPl";
            this.btnSetMJRMdPrBpOpPl.Size = new System.Drawing.Size(130, 25);
            this.btnSetMJRMdPrBpOpPl.TabIndex = 51;
            this.btnSetMJRMdPrBpOpPl.Text = "Set all modes";
            this.btnSetMJRMdPrBpOpPl.UseVisualStyleBackColor = true;
            this.btnSetMJRMdPrBpOpPl.Click += new System.EventHandler(this.btnSetMJRMdPrBpOpPl_Click);
            // 
            // btnSetMJRMode
            // 
            this.btnSetMJRMode.Location = new System.Drawing.Point(552, 335);
            this.btnSetMJRMode.Name = "btnSetMJRMode";
            this.btnSetMJRMode.Size = new System.Drawing.Size(130, 25);
            this.btnSetMJRMode.TabIndex = 52;
            this.btnSetMJRMode.Text = "Set mode only";
            this.btnSetMJRMode.UseVisualStyleBackColor = true;
            this.btnSetMJRMode.Click += new System.EventHandler(this.btnSetMJRMode_Click);
            // 
            // txtLog
            // 
            this.txtLog.Location = new System.Drawing.Point(12, 375);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLog.Size = new System.Drawing.Size(690, 210);
            this.txtLog.TabIndex = 53;
            // 
            // dlgOpen
            // 
            this.dlgOpen.Filter = "Settings (*.txt)|*.txt|All files (*.*)|*.*";
            // 
            // dlgSave
            // 
            this.dlgSave.Filter = "Settings (*.txt)|*.txt|All files (*.*)|*.*";
            // 
            // FormMJR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(714, 597);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.btnSetMJRMode);
            this.Controls.Add(this.btnSetMJRMdPrBpOpPl);
            this.Controls.Add(this.btnGetMJRMdPrBpOpPl);
            this.Controls.Add(this.btnSetMSRSetting);
            this.Controls.Add(this.btnGetMSRSetting);
            this.Controls.Add(this.nudSISO);
            this.Controls.Add(this.lblSISO);
            this.Controls.Add(this.nudPolling);
            this.Controls.Add(this.lblPolling);
            this.Controls.Add(this.chkOPOS);
            this.Controls.Add(this.chkBeep);
            this.Controls.Add(this.chkReader);
            this.Controls.Add(this.chkMode);
            this.Controls.Add(this.cboHistory);
            this.Controls.Add(this.lblHistory);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnWrite);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.btnJis2);
            this.Controls.Add(this.txtJis2Value);
            this.Controls.Add(this.cboJis2Lock);
            this.Controls.Add(this.lblJis2Lock);
            this.Controls.Add(this.cboOutputOrder);
            this.Controls.Add(this.lblOutputOrder);
            this.Controls.Add(this.txtFailurePrefix);
            this.Controls.Add(this.lblFailurePrefix);
            this.Controls.Add(this.txtSuccessPrefix);
            this.Controls.Add(this.lblSuccessPrefix);
            this.Controls.Add(this.cboTK3Decode);
            this.Controls.Add(this.nudTK3Len);
            this.Controls.Add(this.nudTK3SC);
            this.Controls.Add(this.txtTK3Err);
            this.Controls.Add(this.txtTK3ES);
            this.Controls.Add(this.txtTK3SS);
            this.Controls.Add(this.txtTK3Suffix);
            this.Controls.Add(this.txtTK3Prefix);
            this.Controls.Add(this.lblTK3);
            this.Controls.Add(this.cboTK2Decode);
            this.Controls.Add(this.nudTK2Len);
            this.Controls.Add(this.nudTK2SC);
            this.Controls.Add(this.txtTK2Err);
            this.Controls.Add(this.txtTK2ES);
            this.Controls.Add(this.txtTK2SS);
            this.Controls.Add(this.txtTK2Suffix);
            this.Controls.Add(this.txtTK2Prefix);
            this.Controls.Add(this.lblTK2);
            this.Controls.Add(this.cboTK1Decode);
            this.Controls.Add(this.nudTK1Len);
            this.Controls.Add(this.nudTK1SC);
            this.Controls.Add(this.txtTK1Err);
            this.Controls.Add(this.txtTK1ES);
            this.Controls.Add(this.txtTK1SS);
            this.Controls.Add(this.txtTK1Suffix);
            this.Controls.Add(this.txtTK1Prefix);
            this.Controls.Add(this.lblTK1);
            this.Controls.Add(this.lblDecode);
            this.Controls.Add(this.lblLen);
            this.Controls.Add(this.lblSC);
            this.Controls.Add(this.lblErr);
            this.Controls.Add(this.lblES);
            this.Controls.Add(this.lblSS);
            this.Controls.Add(this.lblSuffix);
            this.Controls.Add(this.lblPrefix);
            this.Controls.Add(this.cboLanguage);
            this.Controls.Add(this.lblLanguage);
            this.Controls.Add(this.txtPackageSuffix);
            this.Controls.Add(this.lblPackageSuffix);
            this.Controls.Add(this.txtPackagePrefix);
            this.Controls.Add(this.lblPackagePrefix);
            this.Controls.Add(this.lblFirmware);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnReconnect);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.txtPID);
            this.Controls.Add(this.lblPID);
            this.Controls.Add(this.txtVID);
            this.Controls.Add(this.lblVID);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormMJR";
            this.Text = "USBMSR Utility";
            this.Load += new System.EventHandler(this.FormMJR_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudTK1SC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTK1Len)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTK2SC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTK2Len)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTK3SC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTK3Len)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPolling)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSISO)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private CUSBLib.UsbHidComm usbHidComm;
        private System.Windows.Forms.Label lblVID;
        private System.Windows.Forms.TextBox txtVID;
        private System.Windows.Forms.Label lblPID;
        private System.Windows.Forms.TextBox txtPID;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Button btnReconnect;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblFirmware;
        private System.Windows.Forms.Label lblPackagePrefix;
        private System.Windows.Forms.TextBox txtPackagePrefix;
        private System.Windows.Forms.Label lblPackageSuffix;
        private System.Windows.Forms.TextBox txtPackageSuffix;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.ComboBox cboLanguage;
        private System.Windows.Forms.Label lblPrefix;
        private System.Windows.Forms.Label lblSuffix;
        private System.Windows.Forms.Label lblSS;
        private System.Windows.Forms.Label lblES;
        private System.Windows.Forms.Label lblErr;
        private System.Windows.Forms.Label lblSC;
        private System.Windows.Forms.Label lblLen;
        private System.Windows.Forms.Label lblDecode;
        private System.Windows.Forms.Label lblTK1;
        private System.Windows.Forms.TextBox txtTK1Prefix;
        private System.Windows.Forms.TextBox txtTK1Suffix;
        private System.Windows.Forms.TextBox txtTK1SS;
        private System.Windows.Forms.TextBox txtTK1ES;
        private System.Windows.Forms.TextBox txtTK1Err;
        private System.Windows.Forms.NumericUpDown nudTK1SC;
        private System.Windows.Forms.NumericUpDown nudTK1Len;
        private System.Windows.Forms.ComboBox cboTK1Decode;
        private System.Windows.Forms.Label lblTK2;
        private System.Windows.Forms.TextBox txtTK2Prefix;
        private System.Windows.Forms.TextBox txtTK2Suffix;
        private System.Windows.Forms.TextBox txtTK2SS;
        private System.Windows.Forms.TextBox txtTK2ES;
        private System.Windows.Forms.TextBox txtTK2Err;
        private System.Windows.Forms.NumericUpDown nudTK2SC;
        private System.Windows.Forms.NumericUpDown nudTK2Len;
        private System.Windows.Forms.ComboBox cboTK2Decode;
        private System.Windows.Forms.Label lblTK3;
        private System.Windows.Forms.TextBox txtTK3Prefix;
        private System.Windows.Forms.TextBox txtTK3Suffix;
        private System.Windows.Forms.TextBox txtTK3SS;
        private System.Windows.Forms.TextBox txtTK3ES;
        private System.Windows.Forms.TextBox txtTK3Err;
        private System.Windows.Forms.NumericUpDown nudTK3SC;
        private System.Windows.Forms.NumericUpDown nudTK3Len;
        private System.Windows.Forms.ComboBox cboTK3Decode;
        private System.Windows.Forms.Label lblSuccessPrefix;
        private System.Windows.Forms.TextBox txtSuccessPrefix;
        private System.Windows.Forms.Label lblFailurePrefix;
        private System.Windows.Forms.TextBox txtFailurePrefix;
        private System.Windows.Forms.Label lblOutputOrder;
        private System.Windows.Forms.ComboBox cboOutputOrder;
        private System.Windows.Forms.Label lblJis2Lock;
        private System.Windows.Forms.ComboBox cboJis2Lock;
        private System.Windows.Forms.TextBox txtJis2Value;
        private System.Windows.Forms.Button btnJis2;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.Button btnWrite;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.Label lblHistory;
        private System.Windows.Forms.ComboBox cboHistory;
        private System.Windows.Forms.CheckBox chkMode;
        private System.Windows.Forms.CheckBox chkReader;
        private System.Windows.Forms.CheckBox chkBeep;
        private System.Windows.Forms.CheckBox chkOPOS;
        private System.Windows.Forms.Label lblPolling;
        private System.Windows.Forms.NumericUpDown nudPolling;
        private System.Windows.Forms.Label lblSISO;
        private System.Windows.Forms.NumericUpDown nudSISO;
        private System.Windows.Forms.Button btnGetMSRSetting;
        private System.Windows.Forms.Button btnSetMSRSetting;
        private System.Windows.Forms.Button btnGetMJRMdPrBpOpPl;
        private System.Windows.Forms.Button btnSetMJRMdPrBpOpPl;
        private System.Windows.Forms.Button btnSetMJRMode;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.OpenFileDialog dlgOpen;
        private System.Windows.Forms.SaveFileDialog dlgSave;
    }
}
