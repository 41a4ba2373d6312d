using System;

namespace RMS_UI
{
    /// <summary>
    /// Child window of the main window: the joystick control window. checkBox1 turns the external
    /// joystick on and off, the probe window's when it is open; the probe control and the scan files
    /// switch it through the methods below.
    /// </summary>
    public partial class JoystickControlForm : BaseChildForm
    {
        /// <summary>Set while the code, not the user, changes checkBox1.</summary>
        bool m_SettingCheckBox;

        public JoystickControlForm()
        {
            InitializeComponent();
            checkBox1.Checked = Common.UseExternalJoystick;
        }

        /// <summary>Turns the external joystick on: it is used and read.</summary>
        public void EnableJoystick()
        {
            Common.UseExternalJoystick = true;
            StartJoystick();
        }

        /// <summary>Turns the external joystick off.</summary>
        public void DisableJoystick()
        {
            StopJoystick();
            Common.UseExternalJoystick = false;
        }

        /// <summary>Reads the joystick again after StopJoystick.</summary>
        public void StartJoystick()
        {
            Common.GetJoystickState = true;
            ShowState(true);
        }

        /// <summary>Stops reading the joystick, leaving whether it is used as it is.</summary>
        public void StopJoystick()
        {
            Common.GetJoystickState = false;
            ShowState(false);
        }

        /// <summary>Shows the state on checkBox1 and on the main window's joystick button.</summary>
        private void ShowState(bool On)
        {
            m_SettingCheckBox = true;
            checkBox1.Checked = On;
            m_SettingCheckBox = false;
            if (Program.ParentForm != null)
            {
                Program.ParentForm.toolStripButton3.Checked = On;
                Program.ParentForm.toolStripButton3.Text = On ? "Disable Joystick" : "Enable Joystick";
            }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (m_SettingCheckBox)
                return;
            if (checkBox1.Checked)
                EnableJoystick();
            else
                DisableJoystick();
            // The probe window's external joystick follows, unless that window is the one setting
            // checkBox1.
            Paint_Brush_Mantis_Gekko.RMS_Mantis_Gekko_Control probe = Program.RMSPaintBrushProbeMantisGekkoPELNOTOR?.rms_Mantis_Gekko_Control;
            if (probe != null && !probe.ChangingCheckboxState)
                probe.EnableDisableJoystick(checkBox1.Checked);
        }
    }
}
