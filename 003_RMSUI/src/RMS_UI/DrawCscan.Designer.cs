namespace RMS_UI
{
    partial class DrawCscan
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
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.lockAScanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAreaFor3DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveRMSandScanHeadToThisPositionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetZoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lockAScanToolStripMenuItem,
            this.selectAreaFor3DToolStripMenuItem,
            this.moveRMSandScanHeadToThisPositionToolStripMenuItem,
            this.resetZoomToolStripMenuItem,
            this.saveImageToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(280, 92);
            // 
            // lockAScanToolStripMenuItem
            // 
            this.lockAScanToolStripMenuItem.Name = "lockAScanToolStripMenuItem";
            this.lockAScanToolStripMenuItem.Text = "Lock A-scan on this position";
            this.lockAScanToolStripMenuItem.Click += new System.EventHandler(this.lockAScanToolStripMenuItem_Click);
            // 
            // selectAreaFor3DToolStripMenuItem
            // 
            this.selectAreaFor3DToolStripMenuItem.Name = "selectAreaFor3DToolStripMenuItem";
            this.selectAreaFor3DToolStripMenuItem.Text = "Select area for 3D";
            this.selectAreaFor3DToolStripMenuItem.Click += new System.EventHandler(this.selectAreaFor3DToolStripMenuItem_Click);
            // 
            // moveRMSandScanHeadToThisPositionToolStripMenuItem
            // 
            this.moveRMSandScanHeadToThisPositionToolStripMenuItem.Name = "moveRMSandScanHeadToThisPositionToolStripMenuItem";
            this.moveRMSandScanHeadToThisPositionToolStripMenuItem.Text = "Move RMS and scan head to this position";
            this.moveRMSandScanHeadToThisPositionToolStripMenuItem.Click += new System.EventHandler(this.moveRMSandScanHeadToThisPositionToolStripMenuItem_Click);
            // 
            // resetZoomToolStripMenuItem
            // 
            this.resetZoomToolStripMenuItem.Name = "resetZoomToolStripMenuItem";
            this.resetZoomToolStripMenuItem.Text = "Zoom to fit";
            this.resetZoomToolStripMenuItem.Click += new System.EventHandler(this.resetZoomToolStripMenuItem_Click);
            // 
            // saveImageToolStripMenuItem
            // 
            this.saveImageToolStripMenuItem.Name = "saveImageToolStripMenuItem";
            this.saveImageToolStripMenuItem.Text = "Save C-scan image...";
            this.saveImageToolStripMenuItem.Click += new System.EventHandler(this.saveImageToolStripMenuItem_Click);
            // 
            // DrawCscan
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Cursor = System.Windows.Forms.Cursors.Cross;
            this.Name = "DrawCscan";
            this.Size = new System.Drawing.Size(600, 500);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DrawCscan_MouseDown);
            this.MouseLeave += new System.EventHandler(this.DrawCscan_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DrawCscan_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DrawCscan_MouseUp);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem lockAScanToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem selectAreaFor3DToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveRMSandScanHeadToThisPositionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resetZoomToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveImageToolStripMenuItem;
    }
}
