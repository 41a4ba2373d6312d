namespace RMS_UI
{
    partial class MDIParent1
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
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.openScanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveScanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportAreaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportLayerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorScan = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparatorExport = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_openScan = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_saveScan = new System.Windows.Forms.ToolStripButton();
            this.saveConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorExit = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windowsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.cScanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aScanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cScanSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uTSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.colourToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.joystickToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.probeMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.probeRMSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.probeRMSARCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.probeRMSLyncsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.probeRMSMSkipToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.probeScorpion2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_cScan = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_aScan = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_cScanSettings = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_uTSettings = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_colour = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.timerStatus = new System.Windows.Forms.Timer(this.components);
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenu,
            this.windowsMenu,
            this.probeMenu});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.MdiWindowListItem = this.windowsMenu;
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1024, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // fileMenu
            // 
            this.fileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openScanToolStripMenuItem,
            this.saveScanToolStripMenuItem,
            this.toolStripSeparatorScan,
            this.exportAreaToolStripMenuItem,
            this.exportLayerToolStripMenuItem,
            this.toolStripSeparatorExport,
            this.saveConfigurationToolStripMenuItem,
            this.loadConfigurationToolStripMenuItem,
            this.toolStripSeparatorExit,
            this.exitToolStripMenuItem});
            this.fileMenu.Name = "fileMenu";
            this.fileMenu.Text = "&File";
            // 
            // openScanToolStripMenuItem
            // 
            this.openScanToolStripMenuItem.Name = "openScanToolStripMenuItem";
            this.openScanToolStripMenuItem.Text = "&Open Scan...";
            this.openScanToolStripMenuItem.Click += new System.EventHandler(this.openScanToolStripMenuItem_Click);
            // 
            // saveScanToolStripMenuItem
            // 
            this.saveScanToolStripMenuItem.Name = "saveScanToolStripMenuItem";
            this.saveScanToolStripMenuItem.Text = "&Save Scan...";
            this.saveScanToolStripMenuItem.Click += new System.EventHandler(this.saveScanToolStripMenuItem_Click);
            // 
            // exportAreaToolStripMenuItem
            // 
            this.exportAreaToolStripMenuItem.Name = "exportAreaToolStripMenuItem";
            this.exportAreaToolStripMenuItem.Text = "Export &Area to CSV...";
            this.exportAreaToolStripMenuItem.Click += new System.EventHandler(this.exportAreaToolStripMenuItem_Click);
            // 
            // exportLayerToolStripMenuItem
            // 
            this.exportLayerToolStripMenuItem.Name = "exportLayerToolStripMenuItem";
            this.exportLayerToolStripMenuItem.Text = "Export La&yer to CSV...";
            this.exportLayerToolStripMenuItem.Click += new System.EventHandler(this.exportLayerToolStripMenuItem_Click);
            // 
            // toolStripSeparatorScan
            // 
            this.toolStripSeparatorScan.Name = "toolStripSeparatorScan";
            // 
            // toolStripSeparatorExport
            // 
            this.toolStripSeparatorExport.Name = "toolStripSeparatorExport";
            // 
            // saveConfigurationToolStripMenuItem
            // 
            this.saveConfigurationToolStripMenuItem.Name = "saveConfigurationToolStripMenuItem";
            this.saveConfigurationToolStripMenuItem.Text = "Save Scan &Configuration...";
            this.saveConfigurationToolStripMenuItem.Click += new System.EventHandler(this.saveConfigurationToolStripMenuItem_Click);
            // 
            // loadConfigurationToolStripMenuItem
            // 
            this.loadConfigurationToolStripMenuItem.Name = "loadConfigurationToolStripMenuItem";
            this.loadConfigurationToolStripMenuItem.Text = "&Load Scan Configuration...";
            this.loadConfigurationToolStripMenuItem.Click += new System.EventHandler(this.loadConfigurationToolStripMenuItem_Click);
            // 
            // toolStripSeparatorExit
            // 
            this.toolStripSeparatorExit.Name = "toolStripSeparatorExit";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // windowsMenu
            // 
            this.windowsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cScanToolStripMenuItem,
            this.aScanToolStripMenuItem,
            this.cScanSettingsToolStripMenuItem,
            this.uTSettingsToolStripMenuItem,
            this.colourToolStripMenuItem,
            this.joystickToolStripMenuItem});
            this.windowsMenu.Name = "windowsMenu";
            this.windowsMenu.Text = "&Windows";
            // 
            // cScanToolStripMenuItem
            // 
            this.cScanToolStripMenuItem.Name = "cScanToolStripMenuItem";
            this.cScanToolStripMenuItem.Text = "C-Scan";
            this.cScanToolStripMenuItem.Click += new System.EventHandler(this.cScanToolStripMenuItem_Click);
            // 
            // aScanToolStripMenuItem
            // 
            this.aScanToolStripMenuItem.Name = "aScanToolStripMenuItem";
            this.aScanToolStripMenuItem.Text = "A-Scan";
            this.aScanToolStripMenuItem.Click += new System.EventHandler(this.aScanToolStripMenuItem_Click);
            // 
            // cScanSettingsToolStripMenuItem
            // 
            this.cScanSettingsToolStripMenuItem.Name = "cScanSettingsToolStripMenuItem";
            this.cScanSettingsToolStripMenuItem.Text = "C-Scan Settings";
            this.cScanSettingsToolStripMenuItem.Click += new System.EventHandler(this.cScanSettingsToolStripMenuItem_Click);
            // 
            // uTSettingsToolStripMenuItem
            // 
            this.uTSettingsToolStripMenuItem.Name = "uTSettingsToolStripMenuItem";
            this.uTSettingsToolStripMenuItem.Text = "UT Settings";
            this.uTSettingsToolStripMenuItem.Click += new System.EventHandler(this.uTSettingsToolStripMenuItem_Click);
            // 
            // colourToolStripMenuItem
            // 
            this.colourToolStripMenuItem.Name = "colourToolStripMenuItem";
            this.colourToolStripMenuItem.Text = "Colour Scale";
            this.colourToolStripMenuItem.Click += new System.EventHandler(this.colourToolStripMenuItem_Click);
            // 
            // joystickToolStripMenuItem
            // 
            this.joystickToolStripMenuItem.Name = "joystickToolStripMenuItem";
            this.joystickToolStripMenuItem.Text = "Joystick Control";
            this.joystickToolStripMenuItem.Click += new System.EventHandler(this.joystickToolStripMenuItem_Click);
            // 
            // probeMenu
            // 
            this.probeMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.probeRMSToolStripMenuItem,
            this.probeRMSARCToolStripMenuItem,
            this.probeRMSLyncsToolStripMenuItem,
            this.probeRMSMSkipToolStripMenuItem,
            this.probeScorpion2ToolStripMenuItem});
            this.probeMenu.Name = "probeMenu";
            this.probeMenu.Text = "&Probe";
            // 
            // probeRMSToolStripMenuItem
            // 
            this.probeRMSToolStripMenuItem.Name = "probeRMSToolStripMenuItem";
            this.probeRMSToolStripMenuItem.Tag = RMS_Attached_Device.RMSHead.RMS;
            this.probeRMSToolStripMenuItem.Text = "RMS";
            this.probeRMSToolStripMenuItem.Click += new System.EventHandler(this.probeToolStripMenuItem_Click);
            // 
            // probeRMSARCToolStripMenuItem
            // 
            this.probeRMSARCToolStripMenuItem.Name = "probeRMSARCToolStripMenuItem";
            this.probeRMSARCToolStripMenuItem.Tag = RMS_Attached_Device.RMSHead.RMS_ARC;
            this.probeRMSARCToolStripMenuItem.Text = "RMS ARC";
            this.probeRMSARCToolStripMenuItem.Click += new System.EventHandler(this.probeToolStripMenuItem_Click);
            // 
            // probeRMSLyncsToolStripMenuItem
            // 
            this.probeRMSLyncsToolStripMenuItem.Name = "probeRMSLyncsToolStripMenuItem";
            this.probeRMSLyncsToolStripMenuItem.Tag = RMS_Attached_Device.RMSHead.RMS_Lyncs;
            this.probeRMSLyncsToolStripMenuItem.Text = "RMS Weld";
            this.probeRMSLyncsToolStripMenuItem.Click += new System.EventHandler(this.probeToolStripMenuItem_Click);
            // 
            // probeRMSMSkipToolStripMenuItem
            // 
            this.probeRMSMSkipToolStripMenuItem.Name = "probeRMSMSkipToolStripMenuItem";
            this.probeRMSMSkipToolStripMenuItem.Tag = RMS_Attached_Device.RMSHead.RMS_MSkip;
            this.probeRMSMSkipToolStripMenuItem.Text = "RMS M-Skip";
            this.probeRMSMSkipToolStripMenuItem.Click += new System.EventHandler(this.probeToolStripMenuItem_Click);
            // 
            // probeScorpion2ToolStripMenuItem
            // 
            this.probeScorpion2ToolStripMenuItem.Name = "probeScorpion2ToolStripMenuItem";
            this.probeScorpion2ToolStripMenuItem.Tag = RMS_Attached_Device.RMSHead.Scorpion2;
            this.probeScorpion2ToolStripMenuItem.Text = "Scorpion2";
            this.probeScorpion2ToolStripMenuItem.Click += new System.EventHandler(this.probeToolStripMenuItem_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_openScan,
            this.toolStripButton_saveScan,
            this.toolStripButton_cScan,
            this.toolStripButton_aScan,
            this.toolStripButton_cScanSettings,
            this.toolStripButton_uTSettings,
            this.toolStripButton_colour,
            this.toolStripButton3});
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(1024, 25);
            this.toolStrip.TabIndex = 1;
            // 
            // toolStripButton_openScan
            // 
            this.toolStripButton_openScan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_openScan.Name = "toolStripButton_openScan";
            this.toolStripButton_openScan.Text = "Open";
            this.toolStripButton_openScan.Click += new System.EventHandler(this.openScanToolStripMenuItem_Click);
            // 
            // toolStripButton_saveScan
            // 
            this.toolStripButton_saveScan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_saveScan.Name = "toolStripButton_saveScan";
            this.toolStripButton_saveScan.Text = "Save";
            this.toolStripButton_saveScan.Click += new System.EventHandler(this.saveScanToolStripMenuItem_Click);
            // 
            // toolStripButton_cScan
            // 
            this.toolStripButton_cScan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_cScan.Name = "toolStripButton_cScan";
            this.toolStripButton_cScan.Text = "C-Scan";
            this.toolStripButton_cScan.Click += new System.EventHandler(this.cScanToolStripMenuItem_Click);
            // 
            // toolStripButton_aScan
            // 
            this.toolStripButton_aScan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_aScan.Name = "toolStripButton_aScan";
            this.toolStripButton_aScan.Text = "A-Scan";
            this.toolStripButton_aScan.Click += new System.EventHandler(this.aScanToolStripMenuItem_Click);
            // 
            // toolStripButton_cScanSettings
            // 
            this.toolStripButton_cScanSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_cScanSettings.Name = "toolStripButton_cScanSettings";
            this.toolStripButton_cScanSettings.Text = "C-Scan Settings";
            this.toolStripButton_cScanSettings.Click += new System.EventHandler(this.cScanSettingsToolStripMenuItem_Click);
            // 
            // toolStripButton_uTSettings
            // 
            this.toolStripButton_uTSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_uTSettings.Name = "toolStripButton_uTSettings";
            this.toolStripButton_uTSettings.Text = "UT Settings";
            this.toolStripButton_uTSettings.Click += new System.EventHandler(this.uTSettingsToolStripMenuItem_Click);
            // 
            // toolStripButton_colour
            // 
            this.toolStripButton_colour.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_colour.Name = "toolStripButton_colour";
            this.toolStripButton_colour.Text = "Colour Scale";
            this.toolStripButton_colour.Click += new System.EventHandler(this.colourToolStripMenuItem_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.CheckOnClick = true;
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Text = "Enable Joystick";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 746);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(1024, 22);
            this.statusStrip.TabIndex = 2;
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Text = "Status";
            // 
            // timerStatus
            // 
            this.timerStatus.Enabled = true;
            this.timerStatus.Interval = 500;
            this.timerStatus.Tick += new System.EventHandler(this.timerStatus_Tick);
            // 
            // MDIParent1
            // 
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MDIParent1";
            this.Text = "RMS";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MDIParent1_FormClosing);
            this.Load += new System.EventHandler(this.MDIParent1_Load);
            this.Resize += new System.EventHandler(this.MDIParent1_Resize);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileMenu;
        private System.Windows.Forms.ToolStripMenuItem openScanToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveScanToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportAreaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportLayerToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorScan;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorExport;
        private System.Windows.Forms.ToolStripButton toolStripButton_openScan;
        private System.Windows.Forms.ToolStripButton toolStripButton_saveScan;
        private System.Windows.Forms.ToolStripMenuItem saveConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorExit;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem windowsMenu;
        private System.Windows.Forms.ToolStripMenuItem cScanToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aScanToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cScanSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uTSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem colourToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem joystickToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton toolStripButton_cScan;
        private System.Windows.Forms.ToolStripButton toolStripButton_aScan;
        private System.Windows.Forms.ToolStripButton toolStripButton_cScanSettings;
        private System.Windows.Forms.ToolStripButton toolStripButton_uTSettings;
        private System.Windows.Forms.ToolStripButton toolStripButton_colour;
        public System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripMenuItem probeMenu;
        private System.Windows.Forms.ToolStripMenuItem probeRMSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem probeRMSARCToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem probeRMSLyncsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem probeRMSMSkipToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem probeScorpion2ToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private System.Windows.Forms.Timer timerStatus;
    }
}
