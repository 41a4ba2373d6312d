/*
 * Opens the probe window through Run, once for each device head, and checks what it does. Setting
 * a value and pressing Back writes an autosave file that the next Run reads back. The window's
 * tabs, title and joystick mode are set up to suit the head it is run for. Status polling follows
 * Scanner.Present, so the USB and RMS availability flags drop when the scanner goes and return
 * when it comes back.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RMS_UI;
using RMS_UI.Paint_Brush_Mantis_Gekko;
using Xunit;
using static Tests.RmsProbe.Probe;

namespace Tests.RmsProbe
{
    /// <summary>The probe window from the main window: load with the autosave, the device set-up, the status polling, back and close.</summary>
    [Collection("RMS_UI")]
    public class ProbeWindowTests
    {
        [Fact]
        public void Back_AutoSaves_AndTheNextWindowLoadsTheSavedSettings()
        {
            Run(RMS_Attached_Device.RMSHead.RMS, control =>
            {
                // Sets the X probe step to 37 before Back, so the autosave has a value that
                // differs from the default.
                Get<TextBox>(control, "textBox_X_Probe_Step").Text = "37";
                Click(control, "button3DArrow_Back");
            });
            // The autosave file is named "Autosave" followed by Common.MultiChannelState.
            Assert.True(File.Exists(Path.Combine(AutoSaveFolder, "Autosave" + Common.MultiChannelState)));
            Run(RMS_Attached_Device.RMSHead.RMS, control =>
            {
                // The second window has loaded the saved step, both into the shared settings as
                // 37f and into its text box as "37".
                Assert.Equal(37f, Common.MultiChannelConfig_Current_Settings.RMS_Probe_Step_in_mm);
                Assert.Equal("37", Get<TextBox>(control, "textBox_X_Probe_Step").Text);
            });
        }

        [Fact]
        public void Window_SetsTheControlUpForItsDevice()
        {
            Run(RMS_Attached_Device.RMSHead.RMS, control =>
            {
                TabControl tabs = Get<TabControl>(control, "tabControl_Main");
                // The plain RMS head leaves out the SC2 control tab; the RMS_MSkip head below uses
                // a dual-axis joystick and leaves out tabPage_Control.
                Assert.DoesNotContain("tabPage_SC2_Control", tabs.TabPages.Cast<TabPage>().Select(t => t.Name));
                Assert.Equal("RMS PA and SCUT Controller", Get<Label>(control, "label_title").Text);
            });
            Run(RMS_Attached_Device.RMSHead.RMS_MSkip, control =>
            {
                Assert.Equal(RMS.joystickPanel.JoystickModeType.DualAxis, Get<RMS.joystickPanel>(control, "joystickPanel1").JoystickMode);
                Assert.DoesNotContain("tabPage_Control", Get<TabControl>(control, "tabControl_Main").TabPages.Cast<TabPage>().Select(t => t.Name));
            });
        }

        [Fact]
        public void StatusPolling_FollowsTheScanner()
        {
            Run(RMS_Attached_Device.RMSHead.RMS, control =>
            {
                Assert.True(Common.USB_Available);
                // Removing the scanner must clear both availability flags, and bringing it back
                // must set both again, with no other action by the test.
                Scanner.Present = false;
                Until(() => !Common.USB_Available && !Common.RMS_Available, "the lost scanner to show");
                Scanner.Present = true;
                Until(() => Common.USB_Available && Common.RMS_Available, "the scanner to come back");
            });
        }
    }
}
