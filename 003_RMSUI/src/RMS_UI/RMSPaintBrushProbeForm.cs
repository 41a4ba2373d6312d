using System;
using System.Windows.Forms;
using RMS_UI.Paint_Brush_Mantis_Gekko;

namespace RMS_UI
{
    /// <summary>
    /// The window of the paint-brush probe control, opened from the main window for the device
    /// that is attached. It sets the control up for that device and runs the control's status
    /// check once a second.
    /// </summary>
    public partial class RMSPaintBrushProbeForm : Form
    {
        /// <summary>The device this window was opened for.</summary>
        public RMS_Attached_Device.RMSHead AttachedDevice { get; private set; }

        public RMSPaintBrushProbeForm(RMS_Attached_Device.RMSHead Device)
        {
            AttachedDevice = Device;
            RMS_Attached_Device.Instance.ConnectedModelType = Device;
            InitializeComponent();
            Program.RMSPaintBrushProbeMantisGekkoM2M = this;
            Program.RMSPaintBrushProbeMantisGekkoPELNOTOR = this;
        }

        private void RMSPaintBrushProbeForm_Shown(object sender, EventArgs e)
        {
            rms_Mantis_Gekko_Control.SetupPanels(AttachedDevice);
            timerStatus.Start();
        }

        /// <summary>Runs the control's status check (RMS box, head and USB link, status lights).</summary>
        private void timerStatus_Tick(object sender, EventArgs e)
        {
            rms_Mantis_Gekko_Control.StatusDel?.Invoke();
        }

        private void RMSPaintBrushProbeForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            timerStatus.Stop();
            if (Program.RMSPaintBrushProbeMantisGekkoM2M == this)
                Program.RMSPaintBrushProbeMantisGekkoM2M = null;
            if (Program.RMSPaintBrushProbeMantisGekkoPELNOTOR == this)
                Program.RMSPaintBrushProbeMantisGekkoPELNOTOR = null;
        }
    }
}
