namespace RMS_UI
{
    partial class RMSPaintBrushProbeForm
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.rms_Mantis_Gekko_Control = new RMS_UI.Paint_Brush_Mantis_Gekko.RMS_Mantis_Gekko_Control();
            this.timerStatus = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // label_Title
            // 
            this.label_Title.Size = new System.Drawing.Size(1024, 30);
            this.label_Title.Text = "Paint-Brush Probe";
            // 
            // panel1
            // 
            this.panel1.Size = new System.Drawing.Size(1018, 26);
            // 
            // rms_Mantis_Gekko_Control
            // 
            this.rms_Mantis_Gekko_Control.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rms_Mantis_Gekko_Control.Location = new System.Drawing.Point(0, 30);
            this.rms_Mantis_Gekko_Control.Name = "rms_Mantis_Gekko_Control";
            this.rms_Mantis_Gekko_Control.Size = new System.Drawing.Size(1024, 800);
            this.rms_Mantis_Gekko_Control.TabIndex = 2;
            // 
            // timerStatus
            // 
            this.timerStatus.Interval = 1000;
            this.timerStatus.Tick += new System.EventHandler(this.timerStatus_Tick);
            // 
            // RMSPaintBrushProbeForm
            // 
            this.ClientSize = new System.Drawing.Size(1024, 830);
            this.Controls.Add(this.rms_Mantis_Gekko_Control);
            this.Name = "RMSPaintBrushProbeForm";
            this.ShowCloseButton = true;
            this.ShowMaximizeButton = true;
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
