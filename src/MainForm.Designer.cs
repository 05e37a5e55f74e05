namespace WF2KUtility
{
    partial class MainForm
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗體設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.networkScanToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.networkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pairConnectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.networkScanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dgvDeviceList = new System.Windows.Forms.DataGridView();
            this.tmSearch = new System.Windows.Forms.Timer(this.components);
            this.btnDiagnostic = new System.Windows.Forms.Button();
            this.btnSSIDSearch = new System.Windows.Forms.Button();
            this.SSIDList = new System.Windows.Forms.ComboBox();
            this.btnDeviceConfig = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnPCConfig = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnNetworkScan = new System.Windows.Forms.Button();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeviceList)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem1,
            this.deviceToolStripMenuItem,
            this.aboutToolStripMenuItem1});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // fileToolStripMenuItem1
            // 
            this.fileToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem1});
            this.fileToolStripMenuItem1.Name = "fileToolStripMenuItem1";
            resources.ApplyResources(this.fileToolStripMenuItem1, "fileToolStripMenuItem1");
            // 
            // exitToolStripMenuItem1
            // 
            this.exitToolStripMenuItem1.Name = "exitToolStripMenuItem1";
            resources.ApplyResources(this.exitToolStripMenuItem1, "exitToolStripMenuItem1");
            this.exitToolStripMenuItem1.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // deviceToolStripMenuItem
            // 
            this.deviceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.networkScanToolStripMenuItem1,
            this.ConfigurationToolStripMenuItem});
            this.deviceToolStripMenuItem.Name = "deviceToolStripMenuItem";
            resources.ApplyResources(this.deviceToolStripMenuItem, "deviceToolStripMenuItem");
            // 
            // networkScanToolStripMenuItem1
            // 
            this.networkScanToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.searchToolStripMenuItem});
            this.networkScanToolStripMenuItem1.Name = "networkScanToolStripMenuItem1";
            resources.ApplyResources(this.networkScanToolStripMenuItem1, "networkScanToolStripMenuItem1");
            // 
            // searchToolStripMenuItem
            // 
            this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
            resources.ApplyResources(this.searchToolStripMenuItem, "searchToolStripMenuItem");
            this.searchToolStripMenuItem.Click += new System.EventHandler(this.btnNetworkScan_Click);
            // 
            // ConfigurationToolStripMenuItem
            // 
            this.ConfigurationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.networkToolStripMenuItem,
            this.pairConnectionToolStripMenuItem});
            this.ConfigurationToolStripMenuItem.Name = "ConfigurationToolStripMenuItem";
            resources.ApplyResources(this.ConfigurationToolStripMenuItem, "ConfigurationToolStripMenuItem");
            // 
            // networkToolStripMenuItem
            // 
            this.networkToolStripMenuItem.Name = "networkToolStripMenuItem";
            resources.ApplyResources(this.networkToolStripMenuItem, "networkToolStripMenuItem");
            this.networkToolStripMenuItem.Click += new System.EventHandler(this.btnDeviceConfig_Click);
            // 
            // pairConnectionToolStripMenuItem
            // 
            this.pairConnectionToolStripMenuItem.Name = "pairConnectionToolStripMenuItem";
            resources.ApplyResources(this.pairConnectionToolStripMenuItem, "pairConnectionToolStripMenuItem");
            this.pairConnectionToolStripMenuItem.Click += new System.EventHandler(this.btnPCConfig_Click);
            // 
            // aboutToolStripMenuItem1
            // 
            this.aboutToolStripMenuItem1.Name = "aboutToolStripMenuItem1";
            resources.ApplyResources(this.aboutToolStripMenuItem1, "aboutToolStripMenuItem1");
            this.aboutToolStripMenuItem1.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // deviceToolStripMenuItem1
            // 
            resources.ApplyResources(this.deviceToolStripMenuItem1, "deviceToolStripMenuItem1");
            this.deviceToolStripMenuItem1.Name = "deviceToolStripMenuItem1";
            // 
            // networkScanToolStripMenuItem
            // 
            this.networkScanToolStripMenuItem.Name = "networkScanToolStripMenuItem";
            resources.ApplyResources(this.networkScanToolStripMenuItem, "networkScanToolStripMenuItem");
            this.networkScanToolStripMenuItem.Click += new System.EventHandler(this.btnNetworkScan_Click);
            // 
            // downloadToolStripMenuItem
            // 
            this.downloadToolStripMenuItem.Name = "downloadToolStripMenuItem";
            resources.ApplyResources(this.downloadToolStripMenuItem, "downloadToolStripMenuItem");
            this.downloadToolStripMenuItem.Click += new System.EventHandler(this.downloadToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // dgvDeviceList
            // 
            this.dgvDeviceList.AllowUserToAddRows = false;
            this.dgvDeviceList.AllowUserToDeleteRows = false;
            this.dgvDeviceList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dgvDeviceList, "dgvDeviceList");
            this.dgvDeviceList.Name = "dgvDeviceList";
            this.dgvDeviceList.ReadOnly = true;
            this.dgvDeviceList.RowTemplate.Height = 24;
            this.dgvDeviceList.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvDeviceList_CellMouseClick);
            // 
            // tmSearch
            // 
            this.tmSearch.Interval = 5000;
            this.tmSearch.Tick += new System.EventHandler(this.tmSearch_Tick);
            // 
            // btnDiagnostic
            // 
            resources.ApplyResources(this.btnDiagnostic, "btnDiagnostic");
            this.btnDiagnostic.Name = "btnDiagnostic";
            this.btnDiagnostic.UseVisualStyleBackColor = true;
            this.btnDiagnostic.Click += new System.EventHandler(this.btnDiagnostic_Click);
            // 
            // btnSSIDSearch
            // 
            resources.ApplyResources(this.btnSSIDSearch, "btnSSIDSearch");
            this.btnSSIDSearch.Name = "btnSSIDSearch";
            this.btnSSIDSearch.UseVisualStyleBackColor = true;
            this.btnSSIDSearch.Click += new System.EventHandler(this.btnSSIDSearch_Click);
            // 
            // SSIDList
            // 
            this.SSIDList.FormattingEnabled = true;
            resources.ApplyResources(this.SSIDList, "SSIDList");
            this.SSIDList.Name = "SSIDList";
            // 
            // btnDeviceConfig
            // 
            resources.ApplyResources(this.btnDeviceConfig, "btnDeviceConfig");
            this.btnDeviceConfig.Name = "btnDeviceConfig";
            this.btnDeviceConfig.UseVisualStyleBackColor = true;
            this.btnDeviceConfig.Click += new System.EventHandler(this.btnDeviceConfig_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnPCConfig);
            this.groupBox1.Controls.Add(this.btnDeviceConfig);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnPCConfig
            // 
            resources.ApplyResources(this.btnPCConfig, "btnPCConfig");
            this.btnPCConfig.Name = "btnPCConfig";
            this.btnPCConfig.UseVisualStyleBackColor = true;
            this.btnPCConfig.Click += new System.EventHandler(this.btnPCConfig_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnNetworkScan);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // btnNetworkScan
            // 
            resources.ApplyResources(this.btnNetworkScan, "btnNetworkScan");
            this.btnNetworkScan.Name = "btnNetworkScan";
            this.btnNetworkScan.UseVisualStyleBackColor = true;
            this.btnNetworkScan.Click += new System.EventHandler(this.btnNetworkScan_Click);
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.SSIDList);
            this.Controls.Add(this.btnDiagnostic);
            this.Controls.Add(this.dgvDeviceList);
            this.Controls.Add(this.btnSSIDSearch);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeviceList)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem deviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem networkScanToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem ConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem1;

        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deviceToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem networkScanToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadToolStripMenuItem;

        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.DataGridView dgvDeviceList;

        private System.Windows.Forms.Timer tmSearch;
        private System.Windows.Forms.Button btnDiagnostic;

        private System.Windows.Forms.Button btnSSIDSearch;
        private System.Windows.Forms.ComboBox SSIDList;
        private System.Windows.Forms.Button btnDeviceConfig;
        private System.Windows.Forms.Button btnPCConfig;
        private System.Windows.Forms.ToolStripMenuItem networkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pairConnectionToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnNetworkScan;
        private System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem;
    }
}
