namespace WF2KUtility
{
    partial class NetworkConfig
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
            this.labSSID = new System.Windows.Forms.Label();
            this.txtSSID = new System.Windows.Forms.TextBox();
            this.labIP = new System.Windows.Forms.Label();
            this.txtIP = new System.Windows.Forms.TextBox();
            this.labMask = new System.Windows.Forms.Label();
            this.txtMask = new System.Windows.Forms.TextBox();
            this.labGateway = new System.Windows.Forms.Label();
            this.txtGateway = new System.Windows.Forms.TextBox();
            this.labMAC = new System.Windows.Forms.Label();
            this.txtMAC = new System.Windows.Forms.TextBox();
            this.labNetID = new System.Windows.Forms.Label();
            this.txtNetID = new System.Windows.Forms.TextBox();
            this.cbDHCP = new System.Windows.Forms.CheckBox();
            this.labStatus = new System.Windows.Forms.Label();
            this.btnSet = new System.Windows.Forms.Button();
            this.btn_Exit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labSSID
            // 
            this.labSSID.AutoSize = true;
            this.labSSID.Location = new System.Drawing.Point(15, 18);
            this.labSSID.Name = "labSSID";
            this.labSSID.Size = new System.Drawing.Size(32, 13);
            this.labSSID.TabIndex = 0;
            this.labSSID.Text = "SSID";
            // 
            // txtSSID
            // 
            this.txtSSID.Location = new System.Drawing.Point(110, 15);
            this.txtSSID.Name = "txtSSID";
            this.txtSSID.Size = new System.Drawing.Size(170, 20);
            this.txtSSID.TabIndex = 1;
            // 
            // labIP
            // 
            this.labIP.AutoSize = true;
            this.labIP.Location = new System.Drawing.Point(15, 48);
            this.labIP.Name = "labIP";
            this.labIP.Size = new System.Drawing.Size(58, 13);
            this.labIP.TabIndex = 2;
            this.labIP.Text = "IP Address";
            // 
            // txtIP
            // 
            this.txtIP.Location = new System.Drawing.Point(110, 45);
            this.txtIP.Name = "txtIP";
            this.txtIP.Size = new System.Drawing.Size(170, 20);
            this.txtIP.TabIndex = 3;
            // 
            // labMask
            // 
            this.labMask.AutoSize = true;
            this.labMask.Location = new System.Drawing.Point(15, 78);
            this.labMask.Name = "labMask";
            this.labMask.Size = new System.Drawing.Size(70, 13);
            this.labMask.TabIndex = 4;
            this.labMask.Text = "Subnet Mask";
            // 
            // txtMask
            // 
            this.txtMask.Location = new System.Drawing.Point(110, 75);
            this.txtMask.Name = "txtMask";
            this.txtMask.Size = new System.Drawing.Size(170, 20);
            this.txtMask.TabIndex = 5;
            // 
            // labGateway
            // 
            this.labGateway.AutoSize = true;
            this.labGateway.Location = new System.Drawing.Point(15, 108);
            this.labGateway.Name = "labGateway";
            this.labGateway.Size = new System.Drawing.Size(49, 13);
            this.labGateway.TabIndex = 6;
            this.labGateway.Text = "Gateway";
            // 
            // txtGateway
            // 
            this.txtGateway.Location = new System.Drawing.Point(110, 105);
            this.txtGateway.Name = "txtGateway";
            this.txtGateway.Size = new System.Drawing.Size(170, 20);
            this.txtGateway.TabIndex = 7;
            // 
            // labMAC
            // 
            this.labMAC.AutoSize = true;
            this.labMAC.Location = new System.Drawing.Point(15, 138);
            this.labMAC.Name = "labMAC";
            this.labMAC.Size = new System.Drawing.Size(71, 13);
            this.labMAC.TabIndex = 8;
            this.labMAC.Text = "MAC Address";
            // 
            // txtMAC
            // 
            this.txtMAC.Location = new System.Drawing.Point(110, 135);
            this.txtMAC.Name = "txtMAC";
            this.txtMAC.ReadOnly = true;
            this.txtMAC.Size = new System.Drawing.Size(170, 20);
            this.txtMAC.TabIndex = 9;
            // 
            // labNetID
            // 
            this.labNetID.AutoSize = true;
            this.labNetID.Location = new System.Drawing.Point(15, 168);
            this.labNetID.Name = "labNetID";
            this.labNetID.Size = new System.Drawing.Size(39, 13);
            this.labNetID.TabIndex = 10;
            this.labNetID.Text = "Net ID";
            // 
            // txtNetID
            // 
            this.txtNetID.Location = new System.Drawing.Point(110, 165);
            this.txtNetID.Name = "txtNetID";
            this.txtNetID.Size = new System.Drawing.Size(60, 20);
            this.txtNetID.TabIndex = 11;
            // 
            // cbDHCP
            // 
            this.cbDHCP.AutoSize = true;
            this.cbDHCP.Location = new System.Drawing.Point(110, 195);
            this.cbDHCP.Name = "cbDHCP";
            this.cbDHCP.Size = new System.Drawing.Size(56, 17);
            this.cbDHCP.TabIndex = 12;
            this.cbDHCP.Text = "DHCP";
            this.cbDHCP.UseVisualStyleBackColor = true;
            // 
            // labStatus
            // 
            this.labStatus.AutoSize = true;
            this.labStatus.Location = new System.Drawing.Point(15, 228);
            this.labStatus.Name = "labStatus";
            this.labStatus.Size = new System.Drawing.Size(0, 13);
            this.labStatus.TabIndex = 13;
            this.labStatus.Text = "";
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(110, 255);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(75, 25);
            this.btnSet.TabIndex = 14;
            this.btnSet.Text = "Set";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // btn_Exit
            // 
            this.btn_Exit.Location = new System.Drawing.Point(205, 255);
            this.btn_Exit.Name = "btn_Exit";
            this.btn_Exit.Size = new System.Drawing.Size(75, 25);
            this.btn_Exit.TabIndex = 15;
            this.btn_Exit.Text = "Exit";
            this.btn_Exit.UseVisualStyleBackColor = true;
            this.btn_Exit.Click += new System.EventHandler(this.btn_Exit_Click);
            // 
            // NetworkConfig
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(295, 295);
            this.Controls.Add(this.btn_Exit);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.labStatus);
            this.Controls.Add(this.cbDHCP);
            this.Controls.Add(this.txtNetID);
            this.Controls.Add(this.labNetID);
            this.Controls.Add(this.txtMAC);
            this.Controls.Add(this.labMAC);
            this.Controls.Add(this.txtGateway);
            this.Controls.Add(this.labGateway);
            this.Controls.Add(this.txtMask);
            this.Controls.Add(this.labMask);
            this.Controls.Add(this.txtIP);
            this.Controls.Add(this.labIP);
            this.Controls.Add(this.txtSSID);
            this.Controls.Add(this.labSSID);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NetworkConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "NetworkConfig";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.NetworkConfig_FormClosed);
            this.Load += new System.EventHandler(this.NetworkConfig_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labSSID;
        private System.Windows.Forms.TextBox txtSSID;
        private System.Windows.Forms.Label labIP;
        private System.Windows.Forms.TextBox txtIP;
        private System.Windows.Forms.Label labMask;
        private System.Windows.Forms.TextBox txtMask;
        private System.Windows.Forms.Label labGateway;
        private System.Windows.Forms.TextBox txtGateway;
        private System.Windows.Forms.Label labMAC;
        private System.Windows.Forms.TextBox txtMAC;
        private System.Windows.Forms.Label labNetID;
        private System.Windows.Forms.TextBox txtNetID;
        private System.Windows.Forms.CheckBox cbDHCP;
        private System.Windows.Forms.Label labStatus;
        private System.Windows.Forms.Button btnSet;
        private System.Windows.Forms.Button btn_Exit;
    }
}
