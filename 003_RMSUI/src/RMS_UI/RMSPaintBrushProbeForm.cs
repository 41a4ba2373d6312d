using System;
using System.Windows.Forms;
using RMS_UI.Paint_Brush_Mantis_Gekko;

namespace RMS_UI
{
    /// <summary>
    /// Child window of the main window that hosts the paint-brush probe control, opened for the
    /// device that RMS_Attached_Device names. It sets the control up for that device and runs the
    /// control's status check once a second.
    /// </summary>
    public partial class RMSPaintBrushProbeForm : BaseChildForm
    {
        /// <summary>The device this window was opened for.</summary>
        public RMS_Attached_Device.RMSHead AttachedDevice { get; private set; }

        public RMSPaintBrushProbeForm()
        {
            AttachedDevice = RMS_Attached_Device.Instance.ConnectedModelType;
            InitializeComponent();
            Program.RMSPaintBrushProbeMantisGekkoM2M = this;
            Program.RMSPaintBrushProbeMantisGekkoPELNOTOR = this;
            // The control shows the external joystick's state on the joystick control window, and
            // a scan it starts goes to the C-scan window.
            BaseChildForm window;
            Program.ParentForm?.OpenForm2(CommonWindows.Joystick_Attributes, false, out window);
            Program.ParentForm?.OpenForm2(CommonWindows.CScan_Attributes, false, out window);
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
