namespace RMS_UI
{
    partial class RMSPaintBrushProbeForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.rms_Mantis_Gekko_Control = new RMS_UI.Paint_Brush_Mantis_Gekko.RMS_Mantis_Gekko_Control();
            this.timerStatus = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // rms_Mantis_Gekko_Control
            // 
            this.rms_Mantis_Gekko_Control.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rms_Mantis_Gekko_Control.Location = new System.Drawing.Point(0, 0);
            this.rms_Mantis_Gekko_Control.Name = "rms_Mantis_Gekko_Control";
            this.rms_Mantis_Gekko_Control.Size = new System.Drawing.Size(1024, 800);
            this.rms_Mantis_Gekko_Control.TabIndex = 0;
            // 
            // timerStatus
            // 
            this.timerStatus.Interval = 1000;
            this.timerStatus.Tick += new System.EventHandler(this.timerStatus_Tick);
            // 
            // RMSPaintBrushProbeForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1024, 800);
            this.Controls.Add(this.rms_Mantis_Gekko_Control);
            this.Name = "RMSPaintBrushProbeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Paint-Brush Probe";
            this.Shown += new System.EventHandler(this.RMSPaintBrushProbeForm_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.RMSPaintBrushProbeForm_FormClosed);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>The probe control this window shows.</summary>
        public RMS_UI.Paint_Brush_Mantis_Gekko.RMS_Mantis_Gekko_Control rms_Mantis_Gekko_Control;
        private System.Windows.Forms.Timer timerStatus;
    }
}
