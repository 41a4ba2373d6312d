namespace RMS_UI
{
    partial class UTSettingsForm
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.uT_Settings1 = new RMS.UT_Settings();
            this.SuspendLayout();
            // 
            // uT_Settings1
            // 
            this.uT_Settings1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.uT_Settings1.AutoScroll = true;
            this.uT_Settings1.Location = new System.Drawing.Point(0, 30);
            this.uT_Settings1.Name = "uT_Settings1";
            this.uT_Settings1.Size = new System.Drawing.Size(901, 536);
            // 
            // label_Title
            // 
            this.label_Title.Size = new System.Drawing.Size(901, 30);
            this.label_Title.Text = "UT Settings";
            // 
            // panel1
            // 
            this.panel1.Size = new System.Drawing.Size(895, 26);
            // 
            // UTSettingsForm
            // 
            this.Controls.Add(this.uT_Settings1);
            this.ClientSize = new System.Drawing.Size(901, 566);
            this.Name = "UTSettingsForm";
            this.ShowCloseButton = true;
            this.ShowMaximizeButton = true;
            this.Text = "UT Settings";
            this.ResumeLayout(false);
        }

        #endregion

        public RMS.UT_Settings uT_Settings1;
    }
}
