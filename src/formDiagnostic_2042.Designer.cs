namespace WF2KUtility
{
    partial class formDiagnostic_2042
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formDiagnostic_2042));
            this.groupBox_DO = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btn_Exit = new System.Windows.Forms.Button();
            this.btnConfig = new System.Windows.Forms.Button();
            this.timerReqCmd = new System.Windows.Forms.Timer(this.components);
            this.timerRefreshCNTStatus = new System.Windows.Forms.Timer(this.components);
            this.DO_ImgLEDList = new System.Windows.Forms.ImageList(this.components);
            this.groupBox_DO.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_DO
            // 
            this.groupBox_DO.Controls.Add(this.label2);
            this.groupBox_DO.Controls.Add(this.label1);
            this.groupBox_DO.Location = new System.Drawing.Point(12, 12);
            this.groupBox_DO.Name = "groupBox_DO";
            this.groupBox_DO.Size = new System.Drawing.Size(650, 81);
            this.groupBox_DO.TabIndex = 10;
            this.groupBox_DO.TabStop = false;
            this.groupBox_DO.Text = "Digital Output";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 13);
            this.label2.TabIndex = 21;
            this.label2.Text = "CH:8";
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
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btn_Exit);
            this.groupBox3.Controls.Add(this.btnConfig);
            this.groupBox3.Location = new System.Drawing.Point(12, 99);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(650, 60);
            this.groupBox3.TabIndex = 11;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "System";
            // 
            // btn_Exit
            // 
            this.btn_Exit.Location = new System.Drawing.Point(544, 17);
            this.btn_Exit.Name = "btn_Exit";
            this.btn_Exit.Size = new System.Drawing.Size(96, 34);
            this.btn_Exit.TabIndex = 12;
            this.btn_Exit.Text = "Exit";
            this.btn_Exit.UseVisualStyleBackColor = true;
            this.btn_Exit.Click += new System.EventHandler(this.btn_Exit_Click);
            // 
            // btnConfig
            // 
            this.btnConfig.Location = new System.Drawing.Point(442, 17);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new System.Drawing.Size(96, 34);
            this.btnConfig.TabIndex = 3;
            this.btnConfig.Text = "Network\r\nConfiguration";
            this.btnConfig.UseVisualStyleBackColor = true;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // timerReqCmd
            // 
            this.timerReqCmd.Enabled = true;
            this.timerReqCmd.Interval = 500;
            this.timerReqCmd.Tick += new System.EventHandler(this.timerReqCmd_Tick);
            // 
            // timerRefreshCNTStatus
            // 
            this.timerRefreshCNTStatus.Enabled = true;
            this.timerRefreshCNTStatus.Interval = 1000;
            this.timerRefreshCNTStatus.Tick += new System.EventHandler(this.timerRefreshCNTStatus_Tick);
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
            // formDiagnostic_2042
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(674, 171);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox_DO);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "formDiagnostic_2042";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WF-2042";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.formDiagnostic_2042_FormClosed);
            this.Load += new System.EventHandler(this.formDiagnostic_2042_Load);
            this.groupBox_DO.ResumeLayout(false);
            this.groupBox_DO.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox_DO;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btn_Exit;
        private System.Windows.Forms.Button btnConfig;
        private System.Windows.Forms.Timer timerReqCmd;
        private System.Windows.Forms.Timer timerRefreshCNTStatus;
        private System.Windows.Forms.ImageList DO_ImgLEDList;
    }
}
