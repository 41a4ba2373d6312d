using System;
using System.Windows.Forms;
using RMS_UI.Paint_Brush_Mantis_Gekko;
using RMS_UI.UI;

namespace RMS_UI.Forms
{
    /// <summary>
    /// Small window that stays on top of other programs while the main window is sent back: the
    /// touch joystick and the tractor nudges of the probe control that opened it.
    /// </summary>
    public partial class JoystickFloatingForm : Form
    {
        RMS_Mantis_Gekko_Control m_Control;
        ThemeControls _theme = new ThemeControls();

        public JoystickFloatingForm(RMS_Mantis_Gekko_Control Control)
        {
            m_Control = Control;
            InitializeComponent();
            BackColor = _theme.colour_Background;
        }

        /// <summary>Takes the nudge tab away (the firmware cannot nudge).</summary>
        public void HideNudgeTab()
        {
            tabControl1.TabPages.Remove(tabPage_Nudge);
        }

        /// <summary>Stops the crawler, keeps the window's place for next time and closes it; nothing when it is closed already.</summary>
        public void CloseFloatingPanel()
        {
            if (IsDisposed)
                return;
            Close();
        }

        private void JoystickFloatingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_Control.FloatingJoystickWindowLocation = Location;
            m_Control.StopMovingRMS(joystickPanel1);
        }

        private void button_Back_Click(object sender, EventArgs e)
        {
            CloseFloatingPanel();
            m_Control.BringWindowToFront();
        }

        private void joystickPanel1_MouseDown(object sender, MouseEventArgs e)
        {
            m_Control.MoveMotorsByPanel(e, joystickPanel1);
        }

        private void joystickPanel1_MouseUp(object sender, MouseEventArgs e)
        {
            m_Control.StopMovingRMS(joystickPanel1);
        }

        private void button_Nudge_Left_Forward_MouseDown(object sender, MouseEventArgs e)
        {
            m_Control.NudgeLeftForward();
        }

        private void button_Nudge_Left_Backward_MouseDown(object sender, MouseEventArgs e)
        {
            m_Control.NudgeLeftBackward();
        }

        private void button_Nudge_Right_Forward_MouseDown(object sender, MouseEventArgs e)
        {
            m_Control.NudgeRightForward();
        }

        private void button_Nudge_Right_Backward_MouseDown(object sender, MouseEventArgs e)
        {
            m_Control.NudgeRightBackward();
        }

        private void button_Nudge_Stop(object sender, EventArgs e)
        {
            m_Control.StopTractorMovement();
        }
    }
}
