namespace WF2KUtility
{
    partial class formDiagnostic_2051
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formDiagnostic_2051));
            this.labPollInterval = new System.Windows.Forms.Label();
            this.numPollInterval = new System.Windows.Forms.NumericUpDown();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox_CNT = new System.Windows.Forms.GroupBox();
            this.btnClrCNT = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox_DI = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox_RSSI = new System.Windows.Forms.GroupBox();
            this.btnGetRSSI = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtRSSI = new System.Windows.Forms.TextBox();
            this.timerConnect = new System.Windows.Forms.Timer(this.components);
            this.timerReqCmd = new System.Windows.Forms.Timer(this.components);
            this.timerRefreshCNTStatus = new System.Windows.Forms.Timer(this.components);
            this.timerRefreshDataValue = new System.Windows.Forms.Timer(this.components);
            this.btnConfig = new System.Windows.Forms.Button();
            this.lbLog = new System.Windows.Forms.ListBox();
            this.LogClr = new System.Windows.Forms.Button();
            this.RSSI_ImgLEDList = new System.Windows.Forms.ImageList(this.components);
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.DI_ImgLEDList = new System.Windows.Forms.ImageList(this.components);
            this.btn_Exit = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnClrLowCNT = new System.Windows.Forms.Button();
            this.label_ShowCnt = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numPollInterval)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox_CNT.SuspendLayout();
            this.groupBox_DI.SuspendLayout();
            this.groupBox_RSSI.SuspendLayout();
            this.groupBox3.SuspendLayout();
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
            this.numPollInterval.Location = new System.Drawing.Point(90, 26);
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
            1000,
            0,
            0,
            0});
            this.numPollInterval.ValueChanged += new System.EventHandler(this.numPollInterval_ValueChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox_CNT);
            this.panel1.Controls.Add(this.groupBox_DI);
            this.panel1.Location = new System.Drawing.Point(12, 13);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(663, 273);
            this.panel1.TabIndex = 8;
            // 
            // groupBox_CNT
            // 
            this.groupBox_CNT.Controls.Add(this.btnClrLowCNT);
            this.groupBox_CNT.Controls.Add(this.btnClrCNT);
            this.groupBox_CNT.Controls.Add(this.label8);
            this.groupBox_CNT.Controls.Add(this.label9);
            this.groupBox_CNT.Location = new System.Drawing.Point(9, 102);
            this.groupBox_CNT.Name = "groupBox_CNT";
            this.groupBox_CNT.Size = new System.Drawing.Size(650, 165);
            this.groupBox_CNT.TabIndex = 25;
            this.groupBox_CNT.TabStop = false;
            this.groupBox_CNT.Text = "Counter";
            // 
            // btnClrCNT
            // 
            this.btnClrCNT.Location = new System.Drawing.Point(25, 131);
            this.btnClrCNT.Name = "btnClrCNT";
            this.btnClrCNT.Size = new System.Drawing.Size(261, 21);
            this.btnClrCNT.TabIndex = 11;
            this.btnClrCNT.Text = "Clear High Speed Counter";
            this.btnClrCNT.UseVisualStyleBackColor = true;
            this.btnClrCNT.Click += new System.EventHandler(this.btnClrCNT_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(611, 22);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(31, 13);
            this.label8.TabIndex = 21;
            this.label8.Text = "CH:7";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 22);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(31, 13);
            this.label9.TabIndex = 21;
            this.label9.Text = "CH:0";
            // 
            // groupBox_DI
            // 
            this.groupBox_DI.Controls.Add(this.label4);
            this.groupBox_DI.Controls.Add(this.label5);
            this.groupBox_DI.Controls.Add(this.label2);
            this.groupBox_DI.Controls.Add(this.label1);
            this.groupBox_DI.Location = new System.Drawing.Point(9, 9);
            this.groupBox_DI.Name = "groupBox_DI";
            this.groupBox_DI.Size = new System.Drawing.Size(650, 81);
            this.groupBox_DI.TabIndex = 10;
            this.groupBox_DI.TabStop = false;
            this.groupBox_DI.Text = "Digital Input";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(611, 58);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(37, 13);
            this.label4.TabIndex = 23;
            this.label4.Text = "CH:15";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 58);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(31, 13);
            this.label5.TabIndex = 22;
            this.label5.Text = "CH:8";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(611, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 13);
            this.label2.TabIndex = 21;
            this.label2.Text = "CH:7";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 13);
            this.label1.TabIndex = 21;
            this.label1.Text = "CH:0";
            // 
            // groupBox_RSSI
            // 
            this.groupBox_RSSI.Controls.Add(this.btnGetRSSI);
            this.groupBox_RSSI.Controls.Add(this.label3);
            this.groupBox_RSSI.Controls.Add(this.txtRSSI);
            this.groupBox_RSSI.Controls.Add(this.labPollInterval);
            this.groupBox_RSSI.Controls.Add(this.numPollInterval);
            this.groupBox_RSSI.Location = new System.Drawing.Point(21, 320);
            this.groupBox_RSSI.Name = "groupBox_RSSI";
            this.groupBox_RSSI.Size = new System.Drawing.Size(245, 119);
            this.groupBox_RSSI.TabIndex = 8;
            this.groupBox_RSSI.TabStop = false;
            this.groupBox_RSSI.Text = "Display Setting";
            // 
            // btnGetRSSI
            // 
            this.btnGetRSSI.Location = new System.Drawing.Point(174, 77);
            this.btnGetRSSI.Name = "btnGetRSSI";
            this.btnGetRSSI.Size = new System.Drawing.Size(55, 25);
            this.btnGetRSSI.TabIndex = 12;
            this.btnGetRSSI.Text = "Get";
            this.btnGetRSSI.UseVisualStyleBackColor = true;
            this.btnGetRSSI.Click += new System.EventHandler(this.btnGetRSSI_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 81);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 13);
            this.label3.TabIndex = 20;
            this.label3.Text = "RSSI Value";
            // 
            // txtRSSI
            // 
            this.txtRSSI.Enabled = false;
            this.txtRSSI.Location = new System.Drawing.Point(90, 78);
            this.txtRSSI.Name = "txtRSSI";
            this.txtRSSI.Size = new System.Drawing.Size(63, 20);
            this.txtRSSI.TabIndex = 19;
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
            this.timerRefreshDataValue.Interval = 1000;
            this.timerRefreshDataValue.Tick += new System.EventHandler(this.timerRefreshDataValue_Tick);
            // 
            // btnConfig
            // 
            this.btnConfig.Location = new System.Drawing.Point(282, 23);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new System.Drawing.Size(96, 34);
            this.btnConfig.TabIndex = 3;
            this.btnConfig.Text = "Network\r\nConfiguration";
            this.btnConfig.UseVisualStyleBackColor = true;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // lbLog
            // 
            this.lbLog.FormattingEnabled = true;
            this.lbLog.Location = new System.Drawing.Point(11, 23);
            this.lbLog.Name = "lbLog";
            this.lbLog.Size = new System.Drawing.Size(267, 82);
            this.lbLog.TabIndex = 10;
            // 
            // LogClr
            // 
            this.LogClr.Location = new System.Drawing.Point(282, 60);
            this.LogClr.Name = "LogClr";
            this.LogClr.Size = new System.Drawing.Size(96, 21);
            this.LogClr.TabIndex = 3;
            this.LogClr.Text = "Log Clear";
            this.LogClr.UseVisualStyleBackColor = true;
            this.LogClr.Click += new System.EventHandler(this.LogClr_Click);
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
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label_ShowCnt);
            this.groupBox3.Controls.Add(this.btn_Exit);
            this.groupBox3.Controls.Add(this.btnConfig);
            this.groupBox3.Controls.Add(this.lbLog);
            this.groupBox3.Controls.Add(this.LogClr);
            this.groupBox3.Location = new System.Drawing.Point(287, 320);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(388, 120);
            this.groupBox3.TabIndex = 11;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "System";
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
            // btn_Exit
            // 
            this.btn_Exit.Location = new System.Drawing.Point(282, 84);
            this.btn_Exit.Name = "btn_Exit";
            this.btn_Exit.Size = new System.Drawing.Size(96, 21);
            this.btn_Exit.TabIndex = 13;
            this.btn_Exit.Text = "Exit";
            this.btn_Exit.UseVisualStyleBackColor = true;
            this.btn_Exit.Click += new System.EventHandler(this.btn_Exit_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(25, 200);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 13);
            this.label6.TabIndex = 29;
            this.label6.Text = "(Low Speed)";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(633, 178);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(31, 13);
            this.label12.TabIndex = 28;
            this.label12.Text = "CH:7";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(26, 178);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(31, 13);
            this.label13.TabIndex = 27;
            this.label13.Text = "CH:0";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(26, 157);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(69, 13);
            this.label7.TabIndex = 26;
            this.label7.Text = "(High Speed)";
            // 
            // btnClrLowCNT
            // 
            this.btnClrLowCNT.Location = new System.Drawing.Point(357, 131);
            this.btnClrLowCNT.Name = "btnClrLowCNT";
            this.btnClrLowCNT.Size = new System.Drawing.Size(261, 21);
            this.btnClrLowCNT.TabIndex = 27;
            this.btnClrLowCNT.Text = "Clear Low Speed Counter";
            this.btnClrLowCNT.UseVisualStyleBackColor = true;
            this.btnClrLowCNT.Click += new System.EventHandler(this.btnClrLowCNT_Click);
            // 
            // label_ShowCnt
            // 
            this.label_ShowCnt.Location = new System.Drawing.Point(6, 108);
            this.label_ShowCnt.Name = "label_ShowCnt";
            this.label_ShowCnt.Size = new System.Drawing.Size(8, 8);
            this.label_ShowCnt.TabIndex = 30;
            this.label_ShowCnt.DoubleClick += new System.EventHandler(this.label_ShowCnt_DoubleClick);
            // 
            // formDiagnostic_2051
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(686, 462);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox_RSSI);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "formDiagnostic_2051";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WF-2051";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.formDiagnostic_2051_FormClosed);
            this.Load += new System.EventHandler(this.formDiagnostic_2051_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numPollInterval)).EndInit();
            this.panel1.ResumeLayout(false);
            this.groupBox_CNT.ResumeLayout(false);
            this.groupBox_CNT.PerformLayout();
            this.groupBox_DI.ResumeLayout(false);
            this.groupBox_DI.PerformLayout();
            this.groupBox_RSSI.ResumeLayout(false);
            this.groupBox_RSSI.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labPollInterval;
        private System.Windows.Forms.NumericUpDown numPollInterval;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox_RSSI;
        private System.Windows.Forms.GroupBox groupBox_DI;
        private System.Windows.Forms.Timer timerConnect;
        private System.Windows.Forms.Timer timerReqCmd;
        private System.Windows.Forms.Timer timerRefreshCNTStatus;
        private System.Windows.Forms.Timer timerRefreshDataValue;
        private System.Windows.Forms.Button btnConfig;
        private System.Windows.Forms.ListBox lbLog;
        private System.Windows.Forms.Button LogClr;
        private System.Windows.Forms.ImageList RSSI_ImgLEDList;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtRSSI;
        private System.Windows.Forms.Button btnClrCNT;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox_CNT;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ImageList DI_ImgLEDList;
        private System.Windows.Forms.Button btnGetRSSI;
        private System.Windows.Forms.Button btn_Exit;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnClrLowCNT;
        private System.Windows.Forms.Label label_ShowCnt;
    }
}
