namespace WF2KUtility
{
    partial class PairConnection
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
            this.labModule = new System.Windows.Forms.Label();
            this.labModuleName = new System.Windows.Forms.Label();
            this.cbPairEnable = new System.Windows.Forms.CheckBox();
            this.labRemoteIP = new System.Windows.Forms.Label();
            this.txtRemoteIP = new System.Windows.Forms.TextBox();
            this.labRemoteNetID = new System.Windows.Forms.Label();
            this.txtRemoteNetID = new System.Windows.Forms.TextBox();
            this.labStatus = new System.Windows.Forms.Label();
            this.btnSet = new System.Windows.Forms.Button();
            this.btn_Exit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labModule
            // 
            this.labModule.AutoSize = true;
            this.labModule.Location = new System.Drawing.Point(15, 18);
            this.labModule.Name = "labModule";
            this.labModule.Size = new System.Drawing.Size(42, 13);
            this.labModule.TabIndex = 0;
            this.labModule.Text = "Module";
            // 
            // labModuleName
            // 
            this.labModuleName.AutoSize = true;
            this.labModuleName.Location = new System.Drawing.Point(110, 18);
            this.labModuleName.Name = "labModuleName";
            this.labModuleName.Size = new System.Drawing.Size(0, 13);
            this.labModuleName.TabIndex = 1;
            this.labModuleName.Text = "";
            // 
            // cbPairEnable
            // 
            this.cbPairEnable.AutoSize = true;
            this.cbPairEnable.Location = new System.Drawing.Point(110, 45);
            this.cbPairEnable.Name = "cbPairEnable";
            this.cbPairEnable.Size = new System.Drawing.Size(135, 17);
            this.cbPairEnable.TabIndex = 2;
            this.cbPairEnable.Text = "Pair Connection Enable";
            this.cbPairEnable.UseVisualStyleBackColor = true;
            // 
            // labRemoteIP
            // 
            this.labRemoteIP.AutoSize = true;
            this.labRemoteIP.Location = new System.Drawing.Point(15, 78);
            this.labRemoteIP.Name = "labRemoteIP";
            this.labRemoteIP.Size = new System.Drawing.Size(54, 13);
            this.labRemoteIP.TabIndex = 3;
            this.labRemoteIP.Text = "Remote IP";
            // 
            // txtRemoteIP
            // 
            this.txtRemoteIP.Location = new System.Drawing.Point(110, 75);
            this.txtRemoteIP.Name = "txtRemoteIP";
            this.txtRemoteIP.Size = new System.Drawing.Size(170, 20);
            this.txtRemoteIP.TabIndex = 4;
            // 
            // labRemoteNetID
            // 
            this.labRemoteNetID.AutoSize = true;
            this.labRemoteNetID.Location = new System.Drawing.Point(15, 108);
            this.labRemoteNetID.Name = "labRemoteNetID";
            this.labRemoteNetID.Size = new System.Drawing.Size(75, 13);
            this.labRemoteNetID.TabIndex = 5;
            this.labRemoteNetID.Text = "Remote Net ID";
            // 
            // txtRemoteNetID
            // 
            this.txtRemoteNetID.Location = new System.Drawing.Point(110, 105);
            this.txtRemoteNetID.Name = "txtRemoteNetID";
            this.txtRemoteNetID.Size = new System.Drawing.Size(60, 20);
            this.txtRemoteNetID.TabIndex = 6;
            // 
            // labStatus
            // 
            this.labStatus.AutoSize = true;
            this.labStatus.Location = new System.Drawing.Point(15, 138);
            this.labStatus.Name = "labStatus";
            this.labStatus.Size = new System.Drawing.Size(0, 13);
            this.labStatus.TabIndex = 7;
            this.labStatus.Text = "";
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(110, 165);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(75, 25);
            this.btnSet.TabIndex = 8;
            this.btnSet.Text = "Set";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // btn_Exit
            // 
            this.btn_Exit.Location = new System.Drawing.Point(205, 165);
            this.btn_Exit.Name = "btn_Exit";
            this.btn_Exit.Size = new System.Drawing.Size(75, 25);
            this.btn_Exit.TabIndex = 9;
            this.btn_Exit.Text = "Exit";
            this.btn_Exit.UseVisualStyleBackColor = true;
            this.btn_Exit.Click += new System.EventHandler(this.btn_Exit_Click);
            // 
            // PairConnection
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(295, 205);
            this.Controls.Add(this.btn_Exit);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.labStatus);
            this.Controls.Add(this.txtRemoteNetID);
            this.Controls.Add(this.labRemoteNetID);
            this.Controls.Add(this.txtRemoteIP);
            this.Controls.Add(this.labRemoteIP);
            this.Controls.Add(this.cbPairEnable);
            this.Controls.Add(this.labModuleName);
            this.Controls.Add(this.labModule);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PairConnection";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pair Connection";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PairConnection_FormClosed);
            this.Load += new System.EventHandler(this.PairConnection_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labModule;
        private System.Windows.Forms.Label labModuleName;
        private System.Windows.Forms.CheckBox cbPairEnable;
        private System.Windows.Forms.Label labRemoteIP;
        private System.Windows.Forms.TextBox txtRemoteIP;
        private System.Windows.Forms.Label labRemoteNetID;
        private System.Windows.Forms.TextBox txtRemoteNetID;
        private System.Windows.Forms.Label labStatus;
        private System.Windows.Forms.Button btnSet;
        private System.Windows.Forms.Button btn_Exit;
    }
}
