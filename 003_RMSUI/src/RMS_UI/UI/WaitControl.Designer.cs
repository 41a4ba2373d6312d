namespace RMS_UI.UI
{
    partial class WaitControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WaitControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WaitControl";
            this.Size = new System.Drawing.Size(382, 72);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.WaitControl_Paint);
            this.Resize += new System.EventHandler(this.WaitControl_Resize);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
