namespace RMS_UI
{
    partial class ColourForm
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // label_Title
            // 
            this.label_Title.Size = new System.Drawing.Size(200, 30);
            this.label_Title.Text = "Colour Scale";
            // 
            // panel1
            // 
            this.panel1.Size = new System.Drawing.Size(194, 26);
            // 
            // ColourForm
            // 
            this.ClientSize = new System.Drawing.Size(200, 420);
            this.Name = "ColourForm";
            this.ShowCloseButton = true;
            this.ShowMaximizeButton = true;
            this.Text = "Colour Scale";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
