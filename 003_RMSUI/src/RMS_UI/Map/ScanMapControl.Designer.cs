namespace RMS_UI.Map
{
    partial class ScanMapControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ScanMapControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ScanMapControl";
            this.Size = new System.Drawing.Size(522, 338);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ScanMapControl_Paint);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ScanMapControl_MouseUp);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
