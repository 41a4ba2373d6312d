namespace RMS_UI
{
    partial class ChildForm_CscanSettings
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.cScanControls1 = new RMS_UI.CScanControls();
            this.SuspendLayout();
            // 
            // cScanControls1
            // 
            this.cScanControls1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cScanControls1.Location = new System.Drawing.Point(0, 30);
            this.cScanControls1.Name = "cScanControls1";
            this.cScanControls1.Size = new System.Drawing.Size(400, 430);
            // 
            // label_Title
            // 
            this.label_Title.Size = new System.Drawing.Size(400, 30);
            this.label_Title.Text = "C-Scan Settings";
            // 
            // panel1
            // 
            this.panel1.Size = new System.Drawing.Size(394, 26);
            // 
            // ChildForm_CscanSettings
            // 
            this.Controls.Add(this.cScanControls1);
            this.ClientSize = new System.Drawing.Size(400, 460);
            this.Name = "ChildForm_CscanSettings";
            this.ShowCloseButton = true;
            this.ShowMaximizeButton = true;
            this.Text = "C-Scan Settings";
            this.ResumeLayout(false);
        }

        #endregion

        public RMS_UI.CScanControls cScanControls1;
    }
}
