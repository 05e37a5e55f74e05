namespace WF2KUtility
{
    partial class formDiagnostic_2015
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formDiagnostic_2015));
            this.labPollInterval = new System.Windows.Forms.Label();
            this.numPollInterval = new System.Windows.Forms.NumericUpDown();
            this.chbxShowHex = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lbLog = new System.Windows.Forms.ListBox();
            this.btnConfig = new System.Windows.Forms.Button();
            this.LogClr = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnGetRSSI = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtRSSI = new System.Windows.Forms.TextBox();
            this.gbxSelCh = new System.Windows.Forms.GroupBox();
            this.chbxSetAIAll = new System.Windows.Forms.CheckBox();
            this.btnSetType = new System.Windows.Forms.Button();
            this.cbxAITypeCode = new System.Windows.Forms.ComboBox();
            this.labType = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lvChOverview = new System.Windows.Forms.ListView();
            this.gbxDeviceSetting = new System.Windows.Forms.GroupBox();
            this.btnSetDeviceSetting = new System.Windows.Forms.Button();
            this.cbxFilterRejection = new System.Windows.Forms.ComboBox();
            this.labFilterRejection = new System.Windows.Forms.Label();
            this.timerConnect = new System.Windows.Forms.Timer(this.components);
            this.timerReqCmd = new System.Windows.Forms.Timer(this.components);
            this.timerRefreshCNTStatus = new System.Windows.Forms.Timer(this.components);
            this.timerRefreshDataValue = new System.Windows.Forms.Timer(this.components);
            this.RSSI_ImgLEDList = new System.Windows.Forms.ImageList(this.components);
            this.DI_ImgLEDList = new System.Windows.Forms.ImageList(this.components);
            this.timerSetAO = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.labChCJCEnable = new System.Windows.Forms.Label();
            this.numChOffset = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numPollInterval)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbxSelCh.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbxDeviceSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numChOffset)).BeginInit();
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
            this.numPollInterval.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numPollInterval.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numPollInterval.Name = "numPollInterval";
            this.numPollInterval.Size = new System.Drawing.Size(63, 20);
            this.numPollInterval.TabIndex = 6;
            this.numPollInterval.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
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
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.gbxSelCh);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Location = new System.Drawing.Point(12, 13);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(663, 330);
            this.panel1.TabIndex = 8;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lbLog);
            this.groupBox3.Controls.Add(this.btnConfig);
            this.groupBox3.Controls.Add(this.LogClr);
            this.groupBox3.Location = new System.Drawing.Point(267, 196);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(388, 119);
            this.groupBox3.TabIndex = 12;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "System";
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
            this.btnConfig.Size = new System.Drawing.Size(96, 44);
            this.btnConfig.TabIndex = 5;
            this.btnConfig.Text = "Network\r\nConfiguration";
            this.btnConfig.UseVisualStyleBackColor = true;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // LogClr
            // 
            this.LogClr.Location = new System.Drawing.Point(282, 73);
            this.LogClr.Name = "LogClr";
            this.LogClr.Size = new System.Drawing.Size(96, 32);
            this.LogClr.TabIndex = 4;
            this.LogClr.Text = "Log Clear";
            this.LogClr.UseVisualStyleBackColor = true;
            this.LogClr.Click += new System.EventHandler(this.LogClr_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnGetRSSI);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtRSSI);
            this.groupBox1.Controls.Add(this.labPollInterval);
            this.groupBox1.Controls.Add(this.chbxShowHex);
            this.groupBox1.Controls.Add(this.numPollInterval);
            this.groupBox1.Location = new System.Drawing.Point(16, 196);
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
            this.txtRSSI.Location = new System.Drawing.Point(84, 89);
            this.txtRSSI.Name = "txtRSSI";
            this.txtRSSI.Size = new System.Drawing.Size(63, 20);
            this.txtRSSI.TabIndex = 19;
            // 
            // gbxSelCh
            // 
            this.gbxSelCh.Controls.Add(this.label1);
            this.gbxSelCh.Controls.Add(this.chbxSetAIAll);
            this.gbxSelCh.Controls.Add(this.btnSetType);
            this.gbxSelCh.Controls.Add(this.cbxAITypeCode);
            this.gbxSelCh.Controls.Add(this.labType);
            this.gbxSelCh.Location = new System.Drawing.Point(335, 26);
            this.gbxSelCh.Name = "gbxSelCh";
            this.gbxSelCh.Size = new System.Drawing.Size(300, 91);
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
            this.cbxAITypeCode.Location = new System.Drawing.Point(43, 36);
            this.cbxAITypeCode.Name = "cbxAITypeCode";
            this.cbxAITypeCode.Size = new System.Drawing.Size(189, 21);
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
            this.groupBox2.Controls.Add(this.gbxDeviceSetting);
            this.groupBox2.Location = new System.Drawing.Point(16, 9);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(637, 181);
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
            this.lvChOverview.Size = new System.Drawing.Size(281, 144);
            this.lvChOverview.TabIndex = 10;
            this.lvChOverview.UseCompatibleStateImageBehavior = false;
            this.lvChOverview.View = System.Windows.Forms.View.Details;
            this.lvChOverview.SelectedIndexChanged += new System.EventHandler(this.lvChOverview_SelectedIndexChanged);
            // 
            // gbxDeviceSetting
            // 
            this.gbxDeviceSetting.Controls.Add(this.btnSetDeviceSetting);
            this.gbxDeviceSetting.Controls.Add(this.cbxFilterRejection);
            this.gbxDeviceSetting.Controls.Add(this.labFilterRejection);
            this.gbxDeviceSetting.Location = new System.Drawing.Point(319, 114);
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
            // DI_ImgLEDList
            // 
            this.DI_ImgLEDList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("DI_ImgLEDList.ImageStream")));
            this.DI_ImgLEDList.TransparentColor = System.Drawing.Color.Transparent;
            this.DI_ImgLEDList.Images.SetKeyName(0, "LedB");
            this.DI_ImgLEDList.Images.SetKeyName(1, "LedR");
            this.DI_ImgLEDList.Images.SetKeyName(2, "LedY");
            this.DI_ImgLEDList.Images.SetKeyName(3, "LedG");
            // 
            // timerSetAO
            // 
            this.timerSetAO.Interval = 2000;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(216, 68);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(16, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "\'C";
            // 
            // labChCJCEnable
            // 
            this.labChCJCEnable.AutoSize = true;
            this.labChCJCEnable.Location = new System.Drawing.Point(355, 107);
            this.labChCJCEnable.Name = "labChCJCEnable";
            this.labChCJCEnable.Size = new System.Drawing.Size(35, 13);
            this.labChCJCEnable.TabIndex = 10;
            this.labChCJCEnable.Text = "Offset";
            // 
            // numChOffset
            // 
            this.numChOffset.DecimalPlaces = 1;
            this.numChOffset.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numChOffset.Location = new System.Drawing.Point(390, 103);
            this.numChOffset.Maximum = new decimal(new int[] {
            409,
            0,
            0,
            65536});
            this.numChOffset.Minimum = new decimal(new int[] {
            409,
            0,
            0,
            -2147418112});
            this.numChOffset.Name = "numChOffset";
            this.numChOffset.Size = new System.Drawing.Size(167, 20);
            this.numChOffset.TabIndex = 11;
            // 
            // formDiagnostic_2015
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(685, 356);
            this.Controls.Add(this.labChCJCEnable);
            this.Controls.Add(this.numChOffset);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "formDiagnostic_2015";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WF-2015";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.formDiagnostic_2015_FormClosed);
            this.Load += new System.EventHandler(this.formDiagnostic_2015_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numPollInterval)).EndInit();
            this.panel1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbxSelCh.ResumeLayout(false);
            this.gbxSelCh.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.gbxDeviceSetting.ResumeLayout(false);
            this.gbxDeviceSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numChOffset)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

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
        private System.Windows.Forms.ImageList DI_ImgLEDList;
        private System.Windows.Forms.Timer timerSetAO;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labChCJCEnable;
        private System.Windows.Forms.NumericUpDown numChOffset;
    }
}
