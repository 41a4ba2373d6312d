/*
 * Tests of the probe control's motion features, each run through Run against an RMS head with the
 * control's handlers driven by Click, reflection or direct property sets. Results are read back
 * from Scanner and from the control's fields. Waits go through Until with a description, and some
 * pass a longer limit for slow moves. The tests write shared statics on Common, such as the head
 * model and the measurement units, and the class joins the "RMS_UI" collection.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using RMS_UI;
using RMS_UI.Forms;
using RMS_UI.Paint_Brush_Mantis_Gekko;
using Xunit;
using static Tests.RmsProbe.Probe;

namespace Tests.RmsProbe
{
    /// <summary>The probe control driving the stand-in scanner: identify, moves, joysticks, alignment, units.</summary>
    [Collection("RMS_UI")]
    public class ProbeMotionTests
    {
        /// <summary>
        /// Calls the protected Control.On&lt;Event&gt; method by reflection, so the panel's mouse
        /// handlers run as for a left-button event at X, Y. Event must be a name such as
        /// "MouseDown" for which Control has an On method taking MouseEventArgs; any other name
        /// makes GetMethod return null and the Invoke call throw.
        /// </summary>
        static void Mouse(Control Panel, string Event, int X, int Y)
        {
            typeof(Control).GetMethod("On" + Event, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Panel, new object[] { new MouseEventArgs(MouseButtons.Left, 1, X, Y, 0) });
        }

        [Fact]
        public void IdentifyScanner_ByHand_AndAutomatically()
        {
            Run(RMS_Attached_Device.RMSHead.RMS, control =>
            {
                // Starts with no head known, so the model asserted next can only have come from
                // the manual selection.
                Common.LengthOfScanHeadScanable = Common.ScanHeadModel.ScanHead_NOTFOUND;
                Click(control, "button3D_Calibrate");
                Click(Get<object>(control, "rmsManualHeadSelection1"), "button_RMS_450");
                Assert.Equal(Common.ScanHeadModel.RMS_450, Common.LengthOfScanHeadScanable);
                Until(() => !Get<Panel>(control, "panel_Identify_Scanner").Visible, "the identify panel to go");

                // The sweep is expected to find this 300 length and report RMS_300, not the 450
                // chosen by hand just before.
                Scanner.HeadLength = 300;
                using (DialogAnswers answers = new DialogAnswers(true))
                {
                    Click(control, "button3D_Calibrate");
                    Click(Get<object>(control, "rmsManualHeadSelection1"), "button_Auto");
                    Until(() => Common.LengthOfScanHeadScanable == Common.ScanHeadModel.RMS_300, "the sweep to measure the 300 mm head", 30000);
                    Assert.Contains(answers.Shown, m => m.Contains("sweep"));
                }
            });
        }

        [Fact]
        public void IdentifyOnAFirstStart_GivesTheCScanSettingsPositiveValues()
        {
            // With no autosave file the control starts as on a first run.
            File.Delete(Path.Combine(AutoSaveFolder, "Autosave"));
            Run(RMS_Attached_Device.RMSHead.RMS, control =>
            {
                BaseChildForm settings;
                // The C-scan settings window is open during identification, so the assertion below
                // checks that no message about those settings comes up.
                Program.ParentForm.OpenForm2(CommonWindows.CScanSettings_Attributes, true, out settings);
                Scanner.HeadLength = 450;
                using (DialogAnswers answers = new DialogAnswers(true))
                {
                    Click(control, "button3D_Calibrate");
                    Click(Get<object>(control, "rmsManualHeadSelection1"), "button_Auto");
                    // Waits for at least two messages and for calibration to end, then Pump gives
                    // any late message time to appear before DoesNotContain.
                    Until(() => answers.Shown.Count >= 2 && !Common.StillCalibrating, "the 450 mm head to be applied", 30000);
                    Pump(500);
                    Assert.DoesNotContain(answers.Shown, m => m.EndsWith("C-scan settings"));
                }
                // After the 450 head is applied, the scan width is expected to be 300 and the
                // drive distance 100.
                Assert.Equal(300, Common.CScanWidth);
                Assert.Equal(100.0, double.Parse(Get<TextBox>(control, "textBox_Drive_Distance").Text), 0);
            });
        }

        [Fact]
        public void OnScreenJoystick_DrivesTheTractors_AndStopsOnRelease()
        {
            Run(RMS_Attached_Device.RMSHead.RMS, control =>
            {
                RMS.joystickPanel panel = Get<RMS.joystickPanel>(control, "joystickPanel1");
                // A press at the top centre of the panel (y = 2) is expected to drive both wheels
                // forwards.
                Mouse(panel, "MouseDown", panel.Width / 2, 2);
                Until(() => Scanner.LeftWheel > 0 && Scanner.RightWheel > 0, "the crawler to drive forwards");
                Mouse(panel, "MouseUp", panel.Width / 2, 2);
                Until(() => Scanner.LeftWheel == 0 && Scanner.RightWheel == 0, "the crawler to stop");
            });
        }

        [Fact]
        public void ManualDrive_ByDistance_MovesTheTractors_AndStop()
        {
            Run(RMS_Attached_Device.RMSHead.RMS, control =>
            {
                int start = Scanner.TractorPosition;
                Get<TextBox>(control, "textBox_Drive_Distance").Text = "20";
                Click(control, "button3D_Drive_Y");
                Until(() => Scanner.TractorPosition != start, "the tractors to move");
                Until(() => !Scanner.Busy, "the move to end", 20000);
                // The distance covered by a 20 move, kept as the scale for the stopped move below.
                int twenty = Math.Abs(Scanner.TractorPosition - start);

                start = Scanner.TractorPosition;
                Get<TextBox>(control, "textBox_Drive_Distance").Text = "1000";
                // Stop is pressed while the drive waits for the crawler, as a user presses it.
                Timer stop = new Timer { Interval = 300 };
                // The tick stops the timer first, so Stop is pressed once only, and the disabled
                // timer later shows that the tick has run.
                stop.Tick += (sender, e) => { stop.Stop(); Click(control, "button3D_Drive_Y_Stop"); };
                stop.Start();
                Click(control, "button3D_Drive_Y");
                // Waits until the timer has fired, which means Stop has been pressed.
                Until(() => !stop.Enabled, "the stop to be pressed");
                Until(() => !Scanner.Busy, "the tractors to stop");
                // The stopped move must have moved and stayed under 25 times the 20 move. If that
                // move covered 20 units, the limit is 500, half of what an unstopped 1000 would
                // give.
                Assert.InRange(Math.Abs(Scanner.TractorPosition - start), 1, twenty * 25);
            });
        }

        [Fact]
        public void ManualDrive_ForwardsThenBackwards_ComesBackToTheStart()
        {
            Run(RMS_Attached_Device.RMSHead.RMS, control =>
            {
                int start = Scanner.TractorPosition;
                Get<TextBox>(control, "textBox_Drive_Distance").Text = "20";
                Get<RadioButton>(control, "radioButton_Drive_Forwards").Checked = true;
                Click(control, "button3D_Drive_Y");
                Until(() => Scanner.TractorPosition > start && !Scanner.Busy, "the tractors to drive forwards", 20000);
                Get<RadioButton>(control, "radioButton_Drive_Backwards").Checked = true;
                Click(control, "button3D_Drive_Y");
                // An equal 20 backwards must bring the position back to exactly the starting
                // value.
                Until(() => Scanner.TractorPosition == start && !Scanner.Busy, "the tractors to drive back", 20000);
            });
        }

        [Fact]
        public void ResetToZero_ThenMoveProbe_ToPosition()
        {
            Run(RMS_Attached_Device.RMSHead.RMS, control =>
            {
                // Sets a 600 mm head so that the 40 mm target is inside the head's travel.
                Common.LengthOfScanHeadScanable = Common.ScanHeadModel.RMS_600;
                Click(control, "button3D_ResetToZero");
                Until(() => Scanner.HeadPosition < 1 && !Scanner.Busy, "the head to go to zero", 20000);
                Get<TextBox>(control, "textbox_Move_To_Position").Text = "40";
                Click(control, "button3D_X_Move_Probe");
                // Allows 2 mm either side of the 40 mm target.
                Until(() => Math.Abs(Scanner.HeadPosition - 40) < 2 && !Scanner.Busy, "the head to reach 40 mm", 20000);
            });
        }

        [Fact]
        public void Alignment_StepsAndDefault_GoToTheControlBox()
        {
            Run(RMS_Attached_Device.RMSHead.RMS, control =>
            {
                Click(control, "button3D4");
                Assert.Equal(4, Scanner.Alignment);
                Click(control, "button3D3");
                Assert.Equal(5, Scanner.Alignment);
                Assert.Equal("5", Get<Label>(control, "label55").Text);
            });
        }

        [Fact]
        public void KeyedDistance_StaysOverAChangeOfTab()
        {
            Run(RMS_Attached_Device.RMSHead.RMS, control =>
            {
                TabControl tabs = Get<TabControl>(control, "tabControl_Main");
                tabs.SelectedTab = Get<TabPage>(control, "tabPage_Joystick");
                TextBox distance = Get<TextBox>(control, "textBox_Drive_Distance");
                distance.Text = "254";
                // Switches to another tab and back to check that the keyed 254 is kept.
                tabs.SelectedTab = Get<TabPage>(control, "tabPage_Info");
                tabs.SelectedTab = Get<TabPage>(control, "tabPage_Joystick");
                Assert.Equal(254.0, double.Parse(distance.Text), 0);
            });
        }

        [Fact]
        public void Units_SwitchToInches_AndBack()
        {
            Run(RMS_Attached_Device.RMSHead.RMS, control =>
            {
                TextBox width = Get<TextBox>(control, "textBox_X_Scan_Width");
                width.Text = "254";
                Click(control, "radioButton_Imperial");
                Assert.Equal(Common.Measurment.Inches, Common.MeasurmentDisplayType);
                // 254 mm divided by 25.4 mm per inch gives 10 inches, compared to one decimal
                // place.
                Assert.Equal(10.0, double.Parse(width.Text), 1);
                Click(control, "radioButton_Metric");
                // Switching back must give the original 254, not a value rounded on the way
                // through inches.
                Assert.Equal(254.0, double.Parse(width.Text), 0);
            });
        }
    }
}
