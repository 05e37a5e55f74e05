namespace WF2KUtility
{
    partial class formDiagnostic_2026
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formDiagnostic_2026));
            this.labPollInterval = new System.Windows.Forms.Label();
            this.numPollInterval = new System.Windows.Forms.NumericUpDown();
            this.chbxShowHex = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label_ShowCnt = new System.Windows.Forms.Label();
            this.btn_Exit = new System.Windows.Forms.Button();
            this.lbLog = new System.Windows.Forms.ListBox();
            this.btnConfig = new System.Windows.Forms.Button();
            this.LogClr = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.Hex_label1 = new System.Windows.Forms.Label();
            this.Hex_label0 = new System.Windows.Forms.Label();
            this.AOStatus = new System.Windows.Forms.Label();
            this.lab_AO1TypeCode = new System.Windows.Forms.Label();
            this.lab_AO0TypeCode = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.btnSetAOSValue = new System.Windows.Forms.Button();
            this.btnGetSValue = new System.Windows.Forms.Button();
            this.nAOSVTimeout = new System.Windows.Forms.NumericUpDown();
            this.cbSetS1Value = new System.Windows.Forms.CheckBox();
            this.cbSetS0Value = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.gbxSelAOCh = new System.Windows.Forms.GroupBox();
            this.chbxSetAOAll = new System.Windows.Forms.CheckBox();
            this.cbxAOTypeCode = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbxAOSlewRate = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSetAOType = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.btnGetPOValue = new System.Windows.Forms.Button();
            this.btnSetAOPOValue = new System.Windows.Forms.Button();
            this.cbSetPO1Value = new System.Windows.Forms.CheckBox();
            this.cbSetPO0Value = new System.Windows.Forms.CheckBox();
            this.AO_label1 = new System.Windows.Forms.Label();
            this.labAOCh1 = new System.Windows.Forms.Label();
            this.upAOCh1 = new System.Windows.Forms.NumericUpDown();
            this.AO_label0 = new System.Windows.Forms.Label();
            this.labAOCh0 = new System.Windows.Forms.Label();
            this.upAOCh0 = new System.Windows.Forms.NumericUpDown();
            this.upAOCh0hex = new System.Windows.Forms.NumericUpDown();
            this.upAOCh1hex = new System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnGetRSSI = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtRSSI = new System.Windows.Forms.TextBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.DOStatus = new System.Windows.Forms.Label();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.cbSetDOSValue = new System.Windows.Forms.CheckBox();
            this.nDOSVTimeout = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.btnGetDOSValue = new System.Windows.Forms.Button();
            this.btnSetDOSValue = new System.Windows.Forms.Button();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.cbSetDOPOValue = new System.Windows.Forms.CheckBox();
            this.btnGetDOPOValue = new System.Windows.Forms.Button();
            this.btnSetDOPOValue = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.DO_MSB = new System.Windows.Forms.Label();
            this.DO_LSB = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.DI_MSB = new System.Windows.Forms.Label();
            this.DI_LSB = new System.Windows.Forms.Label();
            this.gbxDeviceSetting = new System.Windows.Forms.GroupBox();
            this.btnSetDeviceSetting = new System.Windows.Forms.Button();
            this.cbxFilterRejection = new System.Windows.Forms.ComboBox();
            this.labFilterRejection = new System.Windows.Forms.Label();
            this.gbxSelCh = new System.Windows.Forms.GroupBox();
            this.chbxSetAIAll = new System.Windows.Forms.CheckBox();
            this.btnSetType = new System.Windows.Forms.Button();
            this.cbxAITypeCode = new System.Windows.Forms.ComboBox();
            this.labType = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lvChOverview = new System.Windows.Forms.ListView();
            this.timerConnect = new System.Windows.Forms.Timer(this.components);
            this.timerReqCmd = new System.Windows.Forms.Timer(this.components);
            this.timerRefreshCNTStatus = new System.Windows.Forms.Timer(this.components);
            this.timerRefreshDataValue = new System.Windows.Forms.Timer(this.components);
            this.RSSI_ImgLEDList = new System.Windows.Forms.ImageList(this.components);
            this.DO_ImgLEDList = new System.Windows.Forms.ImageList(this.components);
            this.DI_ImgLEDList = new System.Windows.Forms.ImageList(this.components);
            this.timerDOFlagReset = new System.Windows.Forms.Timer(this.components);
            this.timerSetAO = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numPollInterval)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nAOSVTimeout)).BeginInit();
            this.gbxSelAOCh.SuspendLayout();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upAOCh1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upAOCh0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upAOCh0hex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upAOCh1hex)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nDOSVTimeout)).BeginInit();
            this.groupBox8.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.gbxDeviceSetting.SuspendLayout();
            this.gbxSelCh.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // labPollInterval
            // 
            this.labPollInterval.AutoSize = true;
            this.labPollInterval.Location = new System.Drawing.Point(6, 30);
            this.labPollInterval.Name = "labPollInterval";
            this.labPollInterval.Size = new System.Drawing.Size(62, 13);
            this.labPollInterval.TabIndex = 7;
            this.labPollInterval.Text = "Poll Interval";
            // 
            // numPollInterval
            // 
            this.numPollInterval.Location = new System.Drawing.Point(84, 26);
            this.numPollInterval.Maximum = new decimal(new int[] { 5000, 0, 0, 0 });
            this.numPollInterval.Minimum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numPollInterval.Name = "numPollInterval";
            this.numPollInterval.Size = new System.Drawing.Size(63, 20);
            this.numPollInterval.TabIndex = 6;
            this.numPollInterval.Value = new decimal(new int[] { 500, 0, 0, 0 });
            this.numPollInterval.ValueChanged += new System.EventHandler(this.numPollInterval_ValueChanged);
            // 
            // chbxShowHex
            // 
            this.chbxShowHex.AutoSize = true;
            this.chbxShowHex.Location = new System.Drawing.Point(160, 28);
            this.chbxShowHex.Name = "chbxShowHex";
            this.chbxShowHex.Size = new System.Drawing.Size(73, 17);
            this.chbxShowHex.TabIndex = 5;
            this.chbxShowHex.Text = "Show hex";
            this.chbxShowHex.UseVisualStyleBackColor = true;
            this.chbxShowHex.CheckedChanged += new System.EventHandler(this.chbxShowHex_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.groupBox6);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.groupBox5);
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Controls.Add(this.gbxDeviceSetting);
            this.panel1.Controls.Add(this.gbxSelCh);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Location = new System.Drawing.Point(12, 13);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(663, 617);
            this.panel1.TabIndex = 8;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label_ShowCnt);
            this.groupBox3.Controls.Add(this.btn_Exit);
            this.groupBox3.Controls.Add(this.lbLog);
            this.groupBox3.Controls.Add(this.btnConfig);
            this.groupBox3.Controls.Add(this.LogClr);
            this.groupBox3.Location = new System.Drawing.Point(267, 487);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(388, 119);
            this.groupBox3.TabIndex = 12;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "System";
            // 
            // label_ShowCnt
            // 
            this.label_ShowCnt.Location = new System.Drawing.Point(6, 108);
            this.label_ShowCnt.Name = "label_ShowCnt";
            this.label_ShowCnt.Size = new System.Drawing.Size(8, 8);
            this.label_ShowCnt.TabIndex = 25;
            this.label_ShowCnt.DoubleClick += new System.EventHandler(this.label_ShowCnt_DoubleClick);
            // 
            // btn_Exit
            // 
            this.btn_Exit.Location = new System.Drawing.Point(282, 83);
            this.btn_Exit.Name = "btn_Exit";
            this.btn_Exit.Size = new System.Drawing.Size(96, 23);
            this.btn_Exit.TabIndex = 24;
            this.btn_Exit.Text = "Exit";
            this.btn_Exit.UseVisualStyleBackColor = true;
            this.btn_Exit.Click += new System.EventHandler(this.btn_Exit_Click);
            // 
            // lbLog
            // 
            this.lbLog.FormattingEnabled = true;
            this.lbLog.Location = new System.Drawing.Point(11, 23);
            this.lbLog.Name = "lbLog";
            this.lbLog.Size = new System.Drawing.Size(267, 82);
            this.lbLog.TabIndex = 11;
            // 
            // btnConfig
            // 
            this.btnConfig.Location = new System.Drawing.Point(282, 23);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new System.Drawing.Size(96, 34);
            this.btnConfig.TabIndex = 5;
            this.btnConfig.Text = "Network\r\nConfiguration";
            this.btnConfig.UseVisualStyleBackColor = true;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // LogClr
            // 
            this.LogClr.Location = new System.Drawing.Point(282, 59);
            this.LogClr.Name = "LogClr";
            this.LogClr.Size = new System.Drawing.Size(96, 23);
            this.LogClr.TabIndex = 4;
            this.LogClr.Text = "Log Clear";
            this.LogClr.UseVisualStyleBackColor = true;
            this.LogClr.Click += new System.EventHandler(this.LogClr_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.Hex_label1);
            this.groupBox6.Controls.Add(this.Hex_label0);
            this.groupBox6.Controls.Add(this.AOStatus);
            this.groupBox6.Controls.Add(this.lab_AO1TypeCode);
            this.groupBox6.Controls.Add(this.lab_AO0TypeCode);
            this.groupBox6.Controls.Add(this.label5);
            this.groupBox6.Controls.Add(this.label4);
            this.groupBox6.Controls.Add(this.groupBox10);
            this.groupBox6.Controls.Add(this.gbxSelAOCh);
            this.groupBox6.Controls.Add(this.groupBox7);
            this.groupBox6.Controls.Add(this.AO_label1);
            this.groupBox6.Controls.Add(this.labAOCh1);
            this.groupBox6.Controls.Add(this.upAOCh1);
            this.groupBox6.Controls.Add(this.AO_label0);
            this.groupBox6.Controls.Add(this.labAOCh0);
            this.groupBox6.Controls.Add(this.upAOCh0);
            this.groupBox6.Controls.Add(this.upAOCh0hex);
            this.groupBox6.Controls.Add(this.upAOCh1hex);
            this.groupBox6.Location = new System.Drawing.Point(16, 170);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(637, 146);
            this.groupBox6.TabIndex = 14;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Analog Output";
            // 
            // Hex_label1
            // 
            this.Hex_label1.AutoSize = true;
            this.Hex_label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Hex_label1.Location = new System.Drawing.Point(181, 51);
            this.Hex_label1.Name = "Hex_label1";
            this.Hex_label1.Size = new System.Drawing.Size(18, 13);
            this.Hex_label1.TabIndex = 32;
            this.Hex_label1.Text = "0x";
            this.Hex_label1.Visible = false;
            // 
            // Hex_label0
            // 
            this.Hex_label0.AutoSize = true;
            this.Hex_label0.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Hex_label0.Location = new System.Drawing.Point(181, 22);
            this.Hex_label0.Name = "Hex_label0";
            this.Hex_label0.Size = new System.Drawing.Size(18, 13);
            this.Hex_label0.TabIndex = 31;
            this.Hex_label0.Text = "0x";
            this.Hex_label0.Visible = false;
            // 
            // AOStatus
            // 
            this.AOStatus.AutoSize = true;
            this.AOStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AOStatus.ForeColor = System.Drawing.Color.Red;
            this.AOStatus.Location = new System.Drawing.Point(92, 0);
            this.AOStatus.Name = "AOStatus";
            this.AOStatus.Size = new System.Drawing.Size(118, 16);
            this.AOStatus.TabIndex = 22;
            this.AOStatus.Text = "Power On Value";
            this.AOStatus.Visible = false;
            // 
            // lab_AO1TypeCode
            // 
            this.lab_AO1TypeCode.AutoSize = true;
            this.lab_AO1TypeCode.Location = new System.Drawing.Point(107, 52);
            this.lab_AO1TypeCode.Name = "lab_AO1TypeCode";
            this.lab_AO1TypeCode.Size = new System.Drawing.Size(62, 13);
            this.lab_AO1TypeCode.TabIndex = 29;
            this.lab_AO1TypeCode.Text = "0 ~ +20 mA";
            this.lab_AO1TypeCode.MouseDown += new System.Windows.Forms.MouseEventHandler(this.upAOCh1_MouseDown);
            // 
            // lab_AO0TypeCode
            // 
            this.lab_AO0TypeCode.AutoSize = true;
            this.lab_AO0TypeCode.Location = new System.Drawing.Point(107, 23);
            this.lab_AO0TypeCode.Name = "lab_AO0TypeCode";
            this.lab_AO0TypeCode.Size = new System.Drawing.Size(62, 13);
            this.lab_AO0TypeCode.TabIndex = 29;
            this.lab_AO0TypeCode.Text = "0 ~ +20 mA";
            this.lab_AO0TypeCode.MouseDown += new System.Windows.Forms.MouseEventHandler(this.upAOCh0_MouseDown);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(76, 52);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(34, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Type:";
            this.label5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.upAOCh1_MouseDown);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(76, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Type:";
            this.label4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.upAOCh0_MouseDown);
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.btnSetAOSValue);
            this.groupBox10.Controls.Add(this.btnGetSValue);
            this.groupBox10.Controls.Add(this.nAOSVTimeout);
            this.groupBox10.Controls.Add(this.cbSetS1Value);
            this.groupBox10.Controls.Add(this.cbSetS0Value);
            this.groupBox10.Controls.Add(this.label11);
            this.groupBox10.Location = new System.Drawing.Point(319, 78);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(304, 58);
            this.groupBox10.TabIndex = 28;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "AO Safe Value";
            // 
            // btnSetAOSValue
            // 
            this.btnSetAOSValue.Location = new System.Drawing.Point(88, 20);
            this.btnSetAOSValue.Name = "btnSetAOSValue";
            this.btnSetAOSValue.Size = new System.Drawing.Size(62, 25);
            this.btnSetAOSValue.TabIndex = 34;
            this.btnSetAOSValue.Text = "Set Value";
            this.btnSetAOSValue.UseVisualStyleBackColor = true;
            this.btnSetAOSValue.Click += new System.EventHandler(this.btnSetAOSValue_Click);
            // 
            // btnGetSValue
            // 
            this.btnGetSValue.Location = new System.Drawing.Point(227, 19);
            this.btnGetSValue.Name = "btnGetSValue";
            this.btnGetSValue.Size = new System.Drawing.Size(67, 25);
            this.btnGetSValue.TabIndex = 29;
            this.btnGetSValue.Text = "Get Value";
            this.btnGetSValue.UseVisualStyleBackColor = true;
            this.btnGetSValue.Click += new System.EventHandler(this.btnGetSValue_Click);
            // 
            // nAOSVTimeout
            // 
            this.nAOSVTimeout.Location = new System.Drawing.Point(151, 23);
            this.nAOSVTimeout.Maximum = new decimal(new int[] { 25000, 0, 0, 0 });
            this.nAOSVTimeout.Minimum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nAOSVTimeout.Name = "nAOSVTimeout";
            this.nAOSVTimeout.Size = new System.Drawing.Size(52, 20);
            this.nAOSVTimeout.TabIndex = 30;
            this.nAOSVTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nAOSVTimeout.Value = new decimal(new int[] { 5000, 0, 0, 0 });
            // 
            // cbSetS1Value
            // 
            this.cbSetS1Value.AutoSize = true;
            this.cbSetS1Value.Location = new System.Drawing.Point(8, 35);
            this.cbSetS1Value.Name = "cbSetS1Value";
            this.cbSetS1Value.Size = new System.Drawing.Size(81, 17);
            this.cbSetS1Value.TabIndex = 33;
            this.cbSetS1Value.Text = "Ch1 Enable";
            this.cbSetS1Value.UseVisualStyleBackColor = true;
            // 
            // cbSetS0Value
            // 
            this.cbSetS0Value.AutoSize = true;
            this.cbSetS0Value.Location = new System.Drawing.Point(8, 16);
            this.cbSetS0Value.Name = "cbSetS0Value";
            this.cbSetS0Value.Size = new System.Drawing.Size(81, 17);
            this.cbSetS0Value.TabIndex = 33;
            this.cbSetS0Value.Text = "Ch0 Enable";
            this.cbSetS0Value.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(205, 26);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(26, 13);
            this.label11.TabIndex = 32;
            this.label11.Text = "(ms)";
            // 
            // gbxSelAOCh
            // 
            this.gbxSelAOCh.Controls.Add(this.chbxSetAOAll);
            this.gbxSelAOCh.Controls.Add(this.cbxAOTypeCode);
            this.gbxSelAOCh.Controls.Add(this.label1);
            this.gbxSelAOCh.Controls.Add(this.cbxAOSlewRate);
            this.gbxSelAOCh.Controls.Add(this.label2);
            this.gbxSelAOCh.Controls.Add(this.btnSetAOType);
            this.gbxSelAOCh.Location = new System.Drawing.Point(16, 74);
            this.gbxSelAOCh.Name = "gbxSelAOCh";
            this.gbxSelAOCh.Size = new System.Drawing.Size(280, 61);
            this.gbxSelAOCh.TabIndex = 11;
            this.gbxSelAOCh.TabStop = false;
            this.gbxSelAOCh.Text = "Selected Channel";
            // 
            // chbxSetAOAll
            // 
            this.chbxSetAOAll.AutoSize = true;
            this.chbxSetAOAll.Location = new System.Drawing.Point(16, 16);
            this.chbxSetAOAll.Name = "chbxSetAOAll";
            this.chbxSetAOAll.Size = new System.Drawing.Size(56, 17);
            this.chbxSetAOAll.TabIndex = 4;
            this.chbxSetAOAll.Text = "Set All";
            this.chbxSetAOAll.UseVisualStyleBackColor = true;
            // 
            // cbxAOTypeCode
            // 
            this.cbxAOTypeCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxAOTypeCode.FormattingEnabled = true;
            this.cbxAOTypeCode.Location = new System.Drawing.Point(75, 33);
            this.cbxAOTypeCode.Name = "cbxAOTypeCode";
            this.cbxAOTypeCode.Size = new System.Drawing.Size(119, 21);
            this.cbxAOTypeCode.TabIndex = 7;
            this.cbxAOTypeCode.SelectedIndexChanged += new System.EventHandler(this.cbxAOTypeCode_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Type";
            // 
            // cbxAOSlewRate
            // 
            this.cbxAOSlewRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxAOSlewRate.Enabled = false;
            this.cbxAOSlewRate.FormattingEnabled = true;
            this.cbxAOSlewRate.Location = new System.Drawing.Point(75, 33);
            this.cbxAOSlewRate.Name = "cbxAOSlewRate";
            this.cbxAOSlewRate.Size = new System.Drawing.Size(119, 21);
            this.cbxAOSlewRate.TabIndex = 5;
            this.cbxAOSlewRate.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Enabled = false;
            this.label2.Location = new System.Drawing.Point(13, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Slew Rate";
            this.label2.Visible = false;
            // 
            // btnSetAOType
            // 
            this.btnSetAOType.Location = new System.Drawing.Point(211, 31);
            this.btnSetAOType.Name = "btnSetAOType";
            this.btnSetAOType.Size = new System.Drawing.Size(55, 23);
            this.btnSetAOType.TabIndex = 3;
            this.btnSetAOType.Text = "Set";
            this.btnSetAOType.UseVisualStyleBackColor = true;
            this.btnSetAOType.Click += new System.EventHandler(this.btnSetAOType_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.btnGetPOValue);
            this.groupBox7.Controls.Add(this.btnSetAOPOValue);
            this.groupBox7.Controls.Add(this.cbSetPO1Value);
            this.groupBox7.Controls.Add(this.cbSetPO0Value);
            this.groupBox7.Location = new System.Drawing.Point(319, 14);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(304, 58);
            this.groupBox7.TabIndex = 27;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "AO Power On Value";
            // 
            // btnGetPOValue
            // 
            this.btnGetPOValue.Location = new System.Drawing.Point(198, 19);
            this.btnGetPOValue.Name = "btnGetPOValue";
            this.btnGetPOValue.Size = new System.Drawing.Size(96, 25);
            this.btnGetPOValue.TabIndex = 26;
            this.btnGetPOValue.Text = "Get Value";
            this.btnGetPOValue.UseVisualStyleBackColor = true;
            this.btnGetPOValue.Click += new System.EventHandler(this.btnGetPOValue_Click);
            // 
            // btnSetAOPOValue
            // 
            this.btnSetAOPOValue.Location = new System.Drawing.Point(88, 19);
            this.btnSetAOPOValue.Name = "btnSetAOPOValue";
            this.btnSetAOPOValue.Size = new System.Drawing.Size(99, 25);
            this.btnSetAOPOValue.TabIndex = 25;
            this.btnSetAOPOValue.Text = "Set Value";
            this.btnSetAOPOValue.UseVisualStyleBackColor = true;
            this.btnSetAOPOValue.Click += new System.EventHandler(this.btnSetAOPOValue_Click);
            // 
            // cbSetPO1Value
            // 
            this.cbSetPO1Value.AutoSize = true;
            this.cbSetPO1Value.Location = new System.Drawing.Point(8, 34);
            this.cbSetPO1Value.Name = "cbSetPO1Value";
            this.cbSetPO1Value.Size = new System.Drawing.Size(81, 17);
            this.cbSetPO1Value.TabIndex = 27;
            this.cbSetPO1Value.Text = "Ch1 Enable";
            this.cbSetPO1Value.UseVisualStyleBackColor = true;
            // 
            // cbSetPO0Value
            // 
            this.cbSetPO0Value.AutoSize = true;
            this.cbSetPO0Value.Location = new System.Drawing.Point(8, 16);
            this.cbSetPO0Value.Name = "cbSetPO0Value";
            this.cbSetPO0Value.Size = new System.Drawing.Size(81, 17);
            this.cbSetPO0Value.TabIndex = 27;
            this.cbSetPO0Value.Text = "Ch0 Enable";
            this.cbSetPO0Value.UseVisualStyleBackColor = true;
            // 
            // AO_label1
            // 
            this.AO_label1.AutoSize = true;
            this.AO_label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AO_label1.Location = new System.Drawing.Point(282, 52);
            this.AO_label1.Name = "AO_label1";
            this.AO_label1.Size = new System.Drawing.Size(14, 13);
            this.AO_label1.TabIndex = 15;
            this.AO_label1.Text = "V";
            // 
            // labAOCh1
            // 
            this.labAOCh1.AutoSize = true;
            this.labAOCh1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labAOCh1.Location = new System.Drawing.Point(15, 52);
            this.labAOCh1.Name = "labAOCh1";
            this.labAOCh1.Size = new System.Drawing.Size(55, 13);
            this.labAOCh1.TabIndex = 16;
            this.labAOCh1.Text = "Channel:1";
            this.labAOCh1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.upAOCh1_MouseDown);
            // 
            // upAOCh1
            // 
            this.upAOCh1.DecimalPlaces = 2;
            this.upAOCh1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.upAOCh1.Increment = new decimal(new int[] { 2, 0, 0, 65536 });
            this.upAOCh1.Location = new System.Drawing.Point(199, 48);
            this.upAOCh1.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.upAOCh1.Minimum = new decimal(new int[] { 10, 0, 0, -2147483648 });
            this.upAOCh1.Name = "upAOCh1";
            this.upAOCh1.Size = new System.Drawing.Size(78, 20);
            this.upAOCh1.TabIndex = 17;
            this.upAOCh1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.upAOCh1_MouseDown);
            // 
            // AO_label0
            // 
            this.AO_label0.AutoSize = true;
            this.AO_label0.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AO_label0.Location = new System.Drawing.Point(282, 23);
            this.AO_label0.Name = "AO_label0";
            this.AO_label0.Size = new System.Drawing.Size(14, 13);
            this.AO_label0.TabIndex = 12;
            this.AO_label0.Text = "V";
            // 
            // labAOCh0
            // 
            this.labAOCh0.AutoSize = true;
            this.labAOCh0.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labAOCh0.Location = new System.Drawing.Point(15, 23);
            this.labAOCh0.Name = "labAOCh0";
            this.labAOCh0.Size = new System.Drawing.Size(55, 13);
            this.labAOCh0.TabIndex = 13;
            this.labAOCh0.Text = "Channel:0";
            this.labAOCh0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.upAOCh0_MouseDown);
            // 
            // upAOCh0
            // 
            this.upAOCh0.DecimalPlaces = 2;
            this.upAOCh0.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.upAOCh0.ForeColor = System.Drawing.SystemColors.WindowText;
            this.upAOCh0.Increment = new decimal(new int[] { 2, 0, 0, 65536 });
            this.upAOCh0.Location = new System.Drawing.Point(199, 19);
            this.upAOCh0.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.upAOCh0.Minimum = new decimal(new int[] { 10, 0, 0, -2147483648 });
            this.upAOCh0.Name = "upAOCh0";
            this.upAOCh0.Size = new System.Drawing.Size(78, 20);
            this.upAOCh0.TabIndex = 14;
            this.upAOCh0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.upAOCh0_MouseDown);
            // 
            // upAOCh0hex
            // 
            this.upAOCh0hex.DecimalPlaces = 2;
            this.upAOCh0hex.Enabled = false;
            this.upAOCh0hex.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.upAOCh0hex.ForeColor = System.Drawing.SystemColors.WindowText;
            this.upAOCh0hex.Hexadecimal = true;
            this.upAOCh0hex.Location = new System.Drawing.Point(199, 19);
            this.upAOCh0hex.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.upAOCh0hex.Name = "upAOCh0hex";
            this.upAOCh0hex.Size = new System.Drawing.Size(78, 20);
            this.upAOCh0hex.TabIndex = 30;
            this.upAOCh0hex.Visible = false;
            this.upAOCh0hex.MouseDown += new System.Windows.Forms.MouseEventHandler(this.upAOCh0_MouseDown);
            // 
            // upAOCh1hex
            // 
            this.upAOCh1hex.DecimalPlaces = 2;
            this.upAOCh1hex.Enabled = false;
            this.upAOCh1hex.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.upAOCh1hex.ForeColor = System.Drawing.SystemColors.WindowText;
            this.upAOCh1hex.Hexadecimal = true;
            this.upAOCh1hex.Location = new System.Drawing.Point(199, 48);
            this.upAOCh1hex.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.upAOCh1hex.Name = "upAOCh1hex";
            this.upAOCh1hex.Size = new System.Drawing.Size(78, 20);
            this.upAOCh1hex.TabIndex = 30;
            this.upAOCh1hex.Visible = false;
            this.upAOCh1hex.MouseDown += new System.Windows.Forms.MouseEventHandler(this.upAOCh1_MouseDown);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnGetRSSI);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtRSSI);
            this.groupBox1.Controls.Add(this.labPollInterval);
            this.groupBox1.Controls.Add(this.chbxShowHex);
            this.groupBox1.Controls.Add(this.numPollInterval);
            this.groupBox1.Location = new System.Drawing.Point(16, 487);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(239, 119);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Display Setting";
            // 
            // btnGetRSSI
            // 
            this.btnGetRSSI.Location = new System.Drawing.Point(174, 77);
            this.btnGetRSSI.Name = "btnGetRSSI";
            this.btnGetRSSI.Size = new System.Drawing.Size(55, 25);
            this.btnGetRSSI.TabIndex = 11;
            this.btnGetRSSI.Text = "Get";
            this.btnGetRSSI.UseVisualStyleBackColor = true;
            this.btnGetRSSI.Click += new System.EventHandler(this.btnGetRSSI_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 13);
            this.label3.TabIndex = 20;
            this.label3.Text = "RSSI Value";
            // 
            // txtRSSI
            // 
            this.txtRSSI.Enabled = false;
            this.txtRSSI.Location = new System.Drawing.Point(84, 80);
            this.txtRSSI.Name = "txtRSSI";
            this.txtRSSI.Size = new System.Drawing.Size(63, 20);
            this.txtRSSI.TabIndex = 19;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.DOStatus);
            this.groupBox5.Controls.Add(this.groupBox9);
            this.groupBox5.Controls.Add(this.groupBox8);
            this.groupBox5.Controls.Add(this.label12);
            this.groupBox5.Controls.Add(this.DO_MSB);
            this.groupBox5.Controls.Add(this.DO_LSB);
            this.groupBox5.Location = new System.Drawing.Point(206, 322);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(447, 158);
            this.groupBox5.TabIndex = 13;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Digital Output";
            // 
            // DOStatus
            // 
            this.DOStatus.AutoSize = true;
            this.DOStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DOStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.DOStatus.Location = new System.Drawing.Point(75, -3);
            this.DOStatus.Name = "DOStatus";
            this.DOStatus.Size = new System.Drawing.Size(118, 16);
            this.DOStatus.TabIndex = 22;
            this.DOStatus.Text = "Power On Value";
            this.DOStatus.Visible = false;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.cbSetDOSValue);
            this.groupBox9.Controls.Add(this.nDOSVTimeout);
            this.groupBox9.Controls.Add(this.label7);
            this.groupBox9.Controls.Add(this.btnGetDOSValue);
            this.groupBox9.Controls.Add(this.btnSetDOSValue);
            this.groupBox9.Location = new System.Drawing.Point(135, 85);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(302, 63);
            this.groupBox9.TabIndex = 27;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "DO Safe Value";
            // 
            // cbSetDOSValue
            // 
            this.cbSetDOSValue.AutoSize = true;
            this.cbSetDOSValue.Location = new System.Drawing.Point(16, 29);
            this.cbSetDOSValue.Name = "cbSetDOSValue";
            this.cbSetDOSValue.Size = new System.Drawing.Size(59, 17);
            this.cbSetDOSValue.TabIndex = 24;
            this.cbSetDOSValue.Text = "Enable";
            this.cbSetDOSValue.UseVisualStyleBackColor = true;
            // 
            // nDOSVTimeout
            // 
            this.nDOSVTimeout.Location = new System.Drawing.Point(148, 27);
            this.nDOSVTimeout.Maximum = new decimal(new int[] { 25000, 0, 0, 0 });
            this.nDOSVTimeout.Minimum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nDOSVTimeout.Name = "nDOSVTimeout";
            this.nDOSVTimeout.Size = new System.Drawing.Size(52, 20);
            this.nDOSVTimeout.TabIndex = 21;
            this.nDOSVTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nDOSVTimeout.Value = new decimal(new int[] { 5000, 0, 0, 0 });
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(202, 29);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(26, 13);
            this.label7.TabIndex = 23;
            this.label7.Text = "(ms)";
            // 
            // btnGetDOSValue
            // 
            this.btnGetDOSValue.Location = new System.Drawing.Point(227, 25);
            this.btnGetDOSValue.Name = "btnGetDOSValue";
            this.btnGetDOSValue.Size = new System.Drawing.Size(67, 25);
            this.btnGetDOSValue.TabIndex = 14;
            this.btnGetDOSValue.Text = "Get Value";
            this.btnGetDOSValue.UseVisualStyleBackColor = true;
            this.btnGetDOSValue.Click += new System.EventHandler(this.btnGetDOSValue_Click);
            // 
            // btnSetDOSValue
            // 
            this.btnSetDOSValue.Location = new System.Drawing.Point(75, 25);
            this.btnSetDOSValue.Name = "btnSetDOSValue";
            this.btnSetDOSValue.Size = new System.Drawing.Size(69, 25);
            this.btnSetDOSValue.TabIndex = 13;
            this.btnSetDOSValue.Text = "Set Value";
            this.btnSetDOSValue.UseVisualStyleBackColor = true;
            this.btnSetDOSValue.Click += new System.EventHandler(this.btnSetDOSValue_Click);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.cbSetDOPOValue);
            this.groupBox8.Controls.Add(this.btnGetDOPOValue);
            this.groupBox8.Controls.Add(this.btnSetDOPOValue);
            this.groupBox8.Location = new System.Drawing.Point(135, 14);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(304, 65);
            this.groupBox8.TabIndex = 26;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "DO Power On Value";
            // 
            // cbSetDOPOValue
            // 
            this.cbSetDOPOValue.AutoSize = true;
            this.cbSetDOPOValue.Location = new System.Drawing.Point(16, 29);
            this.cbSetDOPOValue.Name = "cbSetDOPOValue";
            this.cbSetDOPOValue.Size = new System.Drawing.Size(59, 17);
            this.cbSetDOPOValue.TabIndex = 24;
            this.cbSetDOPOValue.Text = "Enable";
            this.cbSetDOPOValue.UseVisualStyleBackColor = true;
            // 
            // btnGetDOPOValue
            // 
            this.btnGetDOPOValue.Location = new System.Drawing.Point(198, 25);
            this.btnGetDOPOValue.Name = "btnGetDOPOValue";
            this.btnGetDOPOValue.Size = new System.Drawing.Size(96, 25);
            this.btnGetDOPOValue.TabIndex = 12;
            this.btnGetDOPOValue.Text = "Get Value";
            this.btnGetDOPOValue.UseVisualStyleBackColor = true;
            this.btnGetDOPOValue.Click += new System.EventHandler(this.btnGetDOPOValue_Click);
            // 
            // btnSetDOPOValue
            // 
            this.btnSetDOPOValue.Location = new System.Drawing.Point(75, 25);
            this.btnSetDOPOValue.Name = "btnSetDOPOValue";
            this.btnSetDOPOValue.Size = new System.Drawing.Size(96, 25);
            this.btnSetDOPOValue.TabIndex = 11;
            this.btnSetDOPOValue.Text = "Set Value";
            this.btnSetDOPOValue.UseVisualStyleBackColor = true;
            this.btnSetDOPOValue.Click += new System.EventHandler(this.btnSetDOPOValue_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(29, 75);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(37, 13);
            this.label12.TabIndex = 22;
            this.label12.Text = "(CH:1)";
            // 
            // DO_MSB
            // 
            this.DO_MSB.AutoSize = true;
            this.DO_MSB.Location = new System.Drawing.Point(6, 128);
            this.DO_MSB.Name = "DO_MSB";
            this.DO_MSB.Size = new System.Drawing.Size(63, 13);
            this.DO_MSB.TabIndex = 21;
            this.DO_MSB.Text = "MSB (CH:2)";
            // 
            // DO_LSB
            // 
            this.DO_LSB.AutoSize = true;
            this.DO_LSB.Location = new System.Drawing.Point(6, 22);
            this.DO_LSB.Name = "DO_LSB";
            this.DO_LSB.Size = new System.Drawing.Size(60, 13);
            this.DO_LSB.TabIndex = 21;
            this.DO_LSB.Text = "LSB (CH:0)";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.DI_MSB);
            this.groupBox4.Controls.Add(this.DI_LSB);
            this.groupBox4.Location = new System.Drawing.Point(16, 322);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(167, 158);
            this.groupBox4.TabIndex = 12;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Digital Input";
            // 
            // DI_MSB
            // 
            this.DI_MSB.AutoSize = true;
            this.DI_MSB.Location = new System.Drawing.Point(11, 109);
            this.DI_MSB.Name = "DI_MSB";
            this.DI_MSB.Size = new System.Drawing.Size(63, 13);
            this.DI_MSB.TabIndex = 21;
            this.DI_MSB.Text = "MSB (CH:1)";
            // 
            // DI_LSB
            // 
            this.DI_LSB.AutoSize = true;
            this.DI_LSB.Location = new System.Drawing.Point(11, 43);
            this.DI_LSB.Name = "DI_LSB";
            this.DI_LSB.Size = new System.Drawing.Size(60, 13);
            this.DI_LSB.TabIndex = 21;
            this.DI_LSB.Text = "LSB (CH:0)";
            // 
            // gbxDeviceSetting
            // 
            this.gbxDeviceSetting.Controls.Add(this.btnSetDeviceSetting);
            this.gbxDeviceSetting.Controls.Add(this.cbxFilterRejection);
            this.gbxDeviceSetting.Controls.Add(this.labFilterRejection);
            this.gbxDeviceSetting.Location = new System.Drawing.Point(335, 98);
            this.gbxDeviceSetting.Name = "gbxDeviceSetting";
            this.gbxDeviceSetting.Size = new System.Drawing.Size(300, 53);
            this.gbxDeviceSetting.TabIndex = 10;
            this.gbxDeviceSetting.TabStop = false;
            this.gbxDeviceSetting.Text = "Device Setting";
            // 
            // btnSetDeviceSetting
            // 
            this.btnSetDeviceSetting.Location = new System.Drawing.Point(239, 17);
            this.btnSetDeviceSetting.Name = "btnSetDeviceSetting";
            this.btnSetDeviceSetting.Size = new System.Drawing.Size(55, 25);
            this.btnSetDeviceSetting.TabIndex = 11;
            this.btnSetDeviceSetting.Text = "Set";
            this.btnSetDeviceSetting.UseVisualStyleBackColor = true;
            this.btnSetDeviceSetting.Click += new System.EventHandler(this.btnSetDeviceSetting_Click);
            // 
            // cbxFilterRejection
            // 
            this.cbxFilterRejection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxFilterRejection.FormattingEnabled = true;
            this.cbxFilterRejection.Location = new System.Drawing.Point(88, 19);
            this.cbxFilterRejection.Name = "cbxFilterRejection";
            this.cbxFilterRejection.Size = new System.Drawing.Size(144, 21);
            this.cbxFilterRejection.TabIndex = 9;
            // 
            // labFilterRejection
            // 
            this.labFilterRejection.AutoSize = true;
            this.labFilterRejection.Location = new System.Drawing.Point(6, 22);
            this.labFilterRejection.Name = "labFilterRejection";
            this.labFilterRejection.Size = new System.Drawing.Size(77, 13);
            this.labFilterRejection.TabIndex = 0;
            this.labFilterRejection.Text = "Filter Rejection";
            // 
            // gbxSelCh
            // 
            this.gbxSelCh.Controls.Add(this.chbxSetAIAll);
            this.gbxSelCh.Controls.Add(this.btnSetType);
            this.gbxSelCh.Controls.Add(this.cbxAITypeCode);
            this.gbxSelCh.Controls.Add(this.labType);
            this.gbxSelCh.Location = new System.Drawing.Point(335, 26);
            this.gbxSelCh.Name = "gbxSelCh";
            this.gbxSelCh.Size = new System.Drawing.Size(300, 69);
            this.gbxSelCh.TabIndex = 9;
            this.gbxSelCh.TabStop = false;
            this.gbxSelCh.Text = "Selected Channel";
            // 
            // chbxSetAIAll
            // 
            this.chbxSetAIAll.AutoSize = true;
            this.chbxSetAIAll.Location = new System.Drawing.Point(8, 18);
            this.chbxSetAIAll.Name = "chbxSetAIAll";
            this.chbxSetAIAll.Size = new System.Drawing.Size(56, 17);
            this.chbxSetAIAll.TabIndex = 1;
            this.chbxSetAIAll.Text = "Set All";
            this.chbxSetAIAll.UseVisualStyleBackColor = true;
            // 
            // btnSetType
            // 
            this.btnSetType.Location = new System.Drawing.Point(239, 34);
            this.btnSetType.Name = "btnSetType";
            this.btnSetType.Size = new System.Drawing.Size(55, 25);
            this.btnSetType.TabIndex = 3;
            this.btnSetType.Text = "Set";
            this.btnSetType.UseVisualStyleBackColor = true;
            this.btnSetType.Click += new System.EventHandler(this.btnSetType_Click);
            // 
            // cbxAITypeCode
            // 
            this.cbxAITypeCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxAITypeCode.FormattingEnabled = true;
            this.cbxAITypeCode.Location = new System.Drawing.Point(88, 36);
            this.cbxAITypeCode.Name = "cbxAITypeCode";
            this.cbxAITypeCode.Size = new System.Drawing.Size(144, 21);
            this.cbxAITypeCode.TabIndex = 2;
            // 
            // labType
            // 
            this.labType.AutoSize = true;
            this.labType.Location = new System.Drawing.Point(6, 39);
            this.labType.Name = "labType";
            this.labType.Size = new System.Drawing.Size(31, 13);
            this.labType.TabIndex = 0;
            this.labType.Text = "Type";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lvChOverview);
            this.groupBox2.Location = new System.Drawing.Point(16, 9);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(637, 159);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Analog Input";
            // 
            // lvChOverview
            // 
            this.lvChOverview.Activation = System.Windows.Forms.ItemActivation.TwoClick;
            this.lvChOverview.FullRowSelect = true;
            this.lvChOverview.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvChOverview.HideSelection = false;
            this.lvChOverview.Location = new System.Drawing.Point(17, 23);
            this.lvChOverview.Name = "lvChOverview";
            this.lvChOverview.Size = new System.Drawing.Size(281, 118);
            this.lvChOverview.TabIndex = 10;
            this.lvChOverview.UseCompatibleStateImageBehavior = false;
            this.lvChOverview.View = System.Windows.Forms.View.Details;
            this.lvChOverview.SelectedIndexChanged += new System.EventHandler(this.lvChOverview_SelectedIndexChanged);
            // 
            // timerConnect
            // 
            this.timerConnect.Interval = 1000;
            this.timerConnect.Tick += new System.EventHandler(this.timerConnect_Tick);
            // 
            // timerReqCmd
            // 
            this.timerReqCmd.Enabled = true;
            this.timerReqCmd.Tick += new System.EventHandler(this.timerReqCmd_Tick);
            // 
            // timerRefreshCNTStatus
            // 
            this.timerRefreshCNTStatus.Enabled = true;
            this.timerRefreshCNTStatus.Interval = 1000;
            this.timerRefreshCNTStatus.Tick += new System.EventHandler(this.timerRefreshCNTStatus_Tick);
            // 
            // timerRefreshDataValue
            // 
            this.timerRefreshDataValue.Enabled = true;
            this.timerRefreshDataValue.Interval = 500;
            this.timerRefreshDataValue.Tick += new System.EventHandler(this.timerRefreshDataValue_Tick);
            // 
            // RSSI_ImgLEDList
            // 
            this.RSSI_ImgLEDList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("RSSI_ImgLEDList.ImageStream")));
            this.RSSI_ImgLEDList.TransparentColor = System.Drawing.Color.Transparent;
            this.RSSI_ImgLEDList.Images.SetKeyName(0, "LedB");
            this.RSSI_ImgLEDList.Images.SetKeyName(1, "LedR");
            this.RSSI_ImgLEDList.Images.SetKeyName(2, "LedY");
            this.RSSI_ImgLEDList.Images.SetKeyName(3, "LedG");
            // 
            // DO_ImgLEDList
            // 
            this.DO_ImgLEDList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("DO_ImgLEDList.ImageStream")));
            this.DO_ImgLEDList.TransparentColor = System.Drawing.Color.Transparent;
            this.DO_ImgLEDList.Images.SetKeyName(0, "LedB");
            this.DO_ImgLEDList.Images.SetKeyName(1, "LedR");
            this.DO_ImgLEDList.Images.SetKeyName(2, "LedY");
            this.DO_ImgLEDList.Images.SetKeyName(3, "LedG");
            // 
            // DI_ImgLEDList
            // 
            this.DI_ImgLEDList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("DI_ImgLEDList.ImageStream")));
            this.DI_ImgLEDList.TransparentColor = System.Drawing.Color.Transparent;
            this.DI_ImgLEDList.Images.SetKeyName(0, "LedB");
            this.DI_ImgLEDList.Images.SetKeyName(1, "LedR");
            this.DI_ImgLEDList.Images.SetKeyName(2, "LedY");
            this.DI_ImgLEDList.Images.SetKeyName(3, "LedG");
            // 
            // timerDOFlagReset
            // 
            this.timerDOFlagReset.Interval = 2000;
            this.timerDOFlagReset.Tick += new System.EventHandler(this.timerDOFlagReset_Tick);
            // 
            // timerSetAO
            // 
            this.timerSetAO.Interval = 2000;
            this.timerSetAO.Tick += new System.EventHandler(this.timerSetAO_Tick);
            // 
            // formDiagnostic_2026
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(685, 641);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "formDiagnostic_2026";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WF-2026";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.formDiagnostic_2026_FormClosed);
            this.Load += new System.EventHandler(this.formDiagnostic_2026_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numPollInterval)).EndInit();
            this.panel1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nAOSVTimeout)).EndInit();
            this.gbxSelAOCh.ResumeLayout(false);
            this.gbxSelAOCh.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upAOCh1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upAOCh0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upAOCh0hex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upAOCh1hex)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nDOSVTimeout)).EndInit();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.gbxDeviceSetting.ResumeLayout(false);
            this.gbxDeviceSetting.PerformLayout();
            this.gbxSelCh.ResumeLayout(false);
            this.gbxSelCh.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label labPollInterval;
        private System.Windows.Forms.NumericUpDown numPollInterval;
        private System.Windows.Forms.CheckBox chbxShowHex;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox gbxSelCh;
        private System.Windows.Forms.CheckBox chbxSetAIAll;
        private System.Windows.Forms.Button btnSetType;
        private System.Windows.Forms.ComboBox cbxAITypeCode;
        private System.Windows.Forms.Label labType;
        private System.Windows.Forms.GroupBox gbxDeviceSetting;
        private System.Windows.Forms.Button btnSetDeviceSetting;
        private System.Windows.Forms.ComboBox cbxFilterRejection;
        private System.Windows.Forms.Label labFilterRejection;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ListView lvChOverview;
        private System.Windows.Forms.Timer timerConnect;
        private System.Windows.Forms.Timer timerReqCmd;
        private System.Windows.Forms.Timer timerRefreshCNTStatus;
        private System.Windows.Forms.Timer timerRefreshDataValue;
        private System.Windows.Forms.ImageList RSSI_ImgLEDList;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtRSSI;
        private System.Windows.Forms.Button btnGetRSSI;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ListBox lbLog;
        private System.Windows.Forms.Button btnConfig;
        private System.Windows.Forms.Button LogClr;
        private System.Windows.Forms.ImageList DO_ImgLEDList;
        private System.Windows.Forms.ImageList DI_ImgLEDList;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label DI_MSB;
        private System.Windows.Forms.Label DI_LSB;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label DO_MSB;
        private System.Windows.Forms.Label DO_LSB;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox gbxSelAOCh;
        private System.Windows.Forms.ComboBox cbxAOSlewRate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnSetAOType;
        private System.Windows.Forms.Label AO_label0;
        private System.Windows.Forms.Label labAOCh0;
        private System.Windows.Forms.NumericUpDown upAOCh0;
        private System.Windows.Forms.Label AO_label1;
        private System.Windows.Forms.Label labAOCh1;
        private System.Windows.Forms.NumericUpDown upAOCh1;
        private System.Windows.Forms.CheckBox cbSetPO0Value;
        private System.Windows.Forms.Button btnGetPOValue;
        private System.Windows.Forms.Button btnSetAOPOValue;
        private System.Windows.Forms.CheckBox cbSetS0Value;
        private System.Windows.Forms.NumericUpDown nAOSVTimeout;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnGetSValue;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.CheckBox cbSetDOPOValue;
        private System.Windows.Forms.Button btnGetDOPOValue;
        private System.Windows.Forms.Button btnSetDOPOValue;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.CheckBox cbSetDOSValue;
        private System.Windows.Forms.NumericUpDown nDOSVTimeout;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnGetDOSValue;
        private System.Windows.Forms.Button btnSetDOSValue;
        private System.Windows.Forms.Label DOStatus;
        private System.Windows.Forms.Timer timerDOFlagReset;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.Button btnSetAOSValue;
        private System.Windows.Forms.ComboBox cbxAOTypeCode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lab_AO1TypeCode;
        private System.Windows.Forms.Label lab_AO0TypeCode;
        private System.Windows.Forms.CheckBox chbxSetAOAll;
        private System.Windows.Forms.Timer timerSetAO;
        private System.Windows.Forms.CheckBox cbSetPO1Value;
        private System.Windows.Forms.CheckBox cbSetS1Value;
        private System.Windows.Forms.Label AOStatus;
        private System.Windows.Forms.NumericUpDown upAOCh1hex;
        private System.Windows.Forms.NumericUpDown upAOCh0hex;
        private System.Windows.Forms.Label Hex_label1;
        private System.Windows.Forms.Label Hex_label0;
        private System.Windows.Forms.Button btn_Exit;
        private System.Windows.Forms.Label label_ShowCnt;
    }
}
