namespace RMS_UI
{
    partial class UTSettingsForm
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // label_Title
            // 
            this.label_Title.Size = new System.Drawing.Size(420, 30);
            this.label_Title.Text = "UT Settings";
            // 
            // panel1
            // 
            this.panel1.Size = new System.Drawing.Size(414, 26);
            // 
            // UTSettingsForm
            // 
            this.ClientSize = new System.Drawing.Size(420, 520);
            this.Name = "UTSettingsForm";
            this.ShowCloseButton = true;
            this.ShowMaximizeButton = true;
            this.Text = "UT Settings";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
