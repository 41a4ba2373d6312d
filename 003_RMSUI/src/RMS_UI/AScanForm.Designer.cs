namespace RMS_UI
{
    partial class AScanForm
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // label_Title
            // 
            this.label_Title.Size = new System.Drawing.Size(520, 30);
            this.label_Title.Text = "A-Scan";
            // 
            // panel1
            // 
            this.panel1.Size = new System.Drawing.Size(514, 26);
            // 
            // AScanForm
            // 
            this.ClientSize = new System.Drawing.Size(520, 320);
            this.Name = "AScanForm";
            this.ShowCloseButton = true;
            this.ShowMaximizeButton = true;
            this.Text = "A-Scan";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
