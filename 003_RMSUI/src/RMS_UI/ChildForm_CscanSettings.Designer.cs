namespace RMS_UI
{
    partial class ChildForm_CscanSettings
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // label_Title
            // 
            this.label_Title.Size = new System.Drawing.Size(420, 30);
            this.label_Title.Text = "C-Scan Settings";
            // 
            // panel1
            // 
            this.panel1.Size = new System.Drawing.Size(414, 26);
            // 
            // ChildForm_CscanSettings
            // 
            this.ClientSize = new System.Drawing.Size(420, 480);
            this.Name = "ChildForm_CscanSettings";
            this.ShowCloseButton = true;
            this.ShowMaximizeButton = true;
            this.Text = "C-Scan Settings";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
