namespace RMS_UI
{
    partial class AScanForm
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.DrawAscan1 = new RMS_UI.DrawAscan();
            this.SuspendLayout();
            // 
            // DrawAscan1
            // 
            this.DrawAscan1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.DrawAscan1.Location = new System.Drawing.Point(0, 30);
            this.DrawAscan1.Name = "DrawAscan1";
            this.DrawAscan1.Size = new System.Drawing.Size(520, 290);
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
            this.Controls.Add(this.DrawAscan1);
            this.Name = "AScanForm";
            this.ShowCloseButton = true;
            this.ShowMaximizeButton = true;
            this.Text = "A-Scan";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AScanForm_FormClosed);
            this.ResumeLayout(false);
        }

        #endregion

        public RMS_UI.DrawAscan DrawAscan1;
    }
}
