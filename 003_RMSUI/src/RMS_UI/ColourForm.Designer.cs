namespace RMS_UI
{
    partial class ColourForm
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.colourPanel1 = new RMS_UI.ColourPanel();
            this.SuspendLayout();
            // 
            // colourPanel1
            // 
            this.colourPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.colourPanel1.Location = new System.Drawing.Point(0, 30);
            this.colourPanel1.Name = "colourPanel1";
            this.colourPanel1.Size = new System.Drawing.Size(200, 390);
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
            this.Controls.Add(this.colourPanel1);
            this.ClientSize = new System.Drawing.Size(200, 420);
            this.Name = "ColourForm";
            this.ShowCloseButton = true;
            this.ShowMaximizeButton = true;
            this.Text = "Colour Scale";
            this.ResumeLayout(false);
        }

        #endregion

        public RMS_UI.ColourPanel colourPanel1;
    }
}
