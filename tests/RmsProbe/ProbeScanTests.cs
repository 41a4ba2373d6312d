/*
 * Tests of the probe control's scan features: settings, the scan path view, starting and stopping,
 * pausing, repeating a line, returning home and exhibition mode. Each test runs against an RMS
 * head through Run. Identify and Later are shared steps: Identify sets up a measured 600 mm head,
 * and Later queues a button press on a WinForms timer. Because the control's own waits keep
 * pumping messages, that press lands while a scan is running. The tests then check the resulting
 * state on Common, Scanner and the control's fields, and read the messages collected by
 * DialogAnswers.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using RMS_UI;
using RMS_UI.Forms;
using RMS_UI.Paint_Brush_Mantis_Gekko;
using Xunit;
using static Tests.RmsProbe.Probe;

namespace Tests.RmsProbe
{
    /// <summary>The probe control's scans on the stand-in scanner: set-up, start and stop, pause, repeat, home, exhibition.</summary>
    [Collection("RMS_UI")]
    public class ProbeScanTests
    {
        /// <summary>Identifies the 600 mm head by its sweep, as the scan start wants it measured.</summary>
        static void Identify(RMS_Mantis_Gekko_Control Control)
        {
            // Clears the head model first, so the wait below ends only when the auto sweep has set
            // RMS_600 and the scanner has finished.
            Common.LengthOfScanHeadScanable = Common.ScanHeadModel.ScanHead_NOTFOUND;
            using (new DialogAnswers(true))
            {
                Click(Control, "button3D_Calibrate");
                Click(Get<object>(Control, "rmsManualHeadSelection1"), "button_Auto");
                Until(() => Common.LengthOfScanHeadScanable == Common.ScanHeadModel.RMS_600 && !Scanner.Busy, "the head to be measured", 30000);
            }
        }

        /// <summary>Presses the button after Milliseconds, from the message loop that the control's own loops pump.</summary>
        static Timer Later(RMS_Mantis_Gekko_Control Control, string Button, int Milliseconds)
        {
            // The tick stops its own timer before clicking, so the press happens once. The
            // returned timer lets a caller wait on Enabled going false, which shows the press has
            // been made.
            Timer later = new Timer { Interval = Milliseconds };
            later.Tick += (sender, e) => { later.Stop(); Click(Control, Button); };
            later.Start();
            return later;
        }

        [Fact]
        public void ScanSetUp_KeypadPatternDirectionCombAndGravityStep_GoToTheSettings()
        {
            Run(RMS_Attached_Device.RMSHead.RMS, control =>
            {
                // The 600 head sets the limit that the keypad is expected to show as
                // MaxEntryLimit.
                Common.LengthOfScanHeadScanable = Common.ScanHeadModel.RMS_600;
                TextBox step = Get<TextBox>(control, "textBox_X_Probe_Step");
                // Calls the text box's keyboard handler with the box as sender, which opens the
                // numeric keypad for it.
                Call(control, "textBox_Start_Keyboard_X_Probe_Step", step, null);
                RMS_UI.NumPad.NumPad pad = Get<RMS_UI.NumPad.NumPad>(control, "numPad");
                Until(() => pad.Visible && pad.MaxEntryLimit == 600f, "the keypad to open");
                Assert.Equal(600f, pad.MaxEntryLimit);
                Control keys = Get<Control>(pad, "tableLayoutPanel_Keys");
                // Presses the keypad buttons whose text is "4" and then "2", by calling the
                // keypad's key handler on each button.
                foreach (char key in "42")
                    Call(pad, "key_Click", keys.Controls.Cast<Control>().First(c => c.Text == key.ToString()), EventArgs.Empty);
                Call(pad, "button_Enter_Click", pad, EventArgs.Empty);
                Until(() => step.Text == "42" && !pad.Visible, "the keyed step in its box");
                // GetTextBoxValues copies the boxes into the control's fields, after which the
                // step field holds 42.
                Call(control, "GetTextBoxValues");
                Assert.Equal(42f, Get<float>(control, "RMS_Probe_Step_in_mm"));

                Get<RadioButton>(control, "radioButton_ScanPatternHorizontal").Checked = true;
                // Horizontal is expected to give Normal_Forward and switching to backwards to give
                // Normal_Reverse.
                Assert.Equal(Common.ScanStyle.Normal_Forward, Common.MultiChannelConfig_Current_Settings.RMS_ScanStyle);
                Get<RadioButton>(control, "radioButton_ScanDirectionBackwards").Checked = true;
                Assert.Equal(Common.ScanStyle.Normal_Reverse, Common.MultiChannelConfig_Current_Settings.RMS_ScanStyle);

                // The panel's probe width is wider than the keyed step: the width is adjusted.
                using (new DialogAnswers(true))
                    Get<RadioButton>(control, "radioButton_ScanPatternVertical").Checked = true;
                Get<RadioButton>(control, "radioButton_CombLeftToRight").Checked = true;
                Assert.Equal(Common.CombScanning.Comb_Left_To_Right, control.CombScanning);

                // The gravity step asks how the surface lies before a forward paint-brush scan.
                RMS_UI.Paint_Brush_Mantis_Gekko_M2M.GravityStep_SelectionMenu menu = Get<RMS_UI.Paint_Brush_Mantis_Gekko_M2M.GravityStep_SelectionMenu>(control, "gravityStep_SelectionMenu1");
                // The timer answers the gravity menu with Vertical as soon as it is visible.
                // Because the orientation is checked as soon as ACTION_RMS_SetForwards_N returns,
                // the menu must be answered while that call is still running.
                Timer answer = new Timer { Interval = 200 };
                answer.Tick += (sender, e) => { if (menu.Visible) { answer.Stop(); Call(menu, "button_Vertical_Click", menu, EventArgs.Empty); } };
                answer.Start();
                control.ACTION_RMS_SetForwards_N(true, false);
                Assert.Equal(RMS_Gravity_Orientation.RMSGravityOrientation.Vertical, RMS_Gravity_Orientation.Instance.Orientation);
                Assert.Equal(Common.ScanStyle.Raster_PaintBrush_Forward, Common.MultiChannelConfig_Current_Settings.RMS_ScanStyle);
            });
        }

        [Fact]
        public void ScanPathView_AsksOnceToWidenTheScan_AndCloses()
        {
            Run(RMS_Attached_Device.RMSHead.RMS, control =>
            {
                Common.LengthOfScanHeadScanable = Common.ScanHeadModel.RMS_600;
                // Setting the head model lets the identify panel close before the scan set-up is
                // entered.
                Until(() => !Get<Panel>(control, "panel_Identify_Scanner").Visible, "the identify panel to go");
                Get<TextBox>(control, "textBox_X_Probe_Step").Text = "50";
                Get<TextBox>(control, "textBox_X_Probe_Width").Text = "50";
                Get<RadioButton>(control, "radioButton_ScanDirectionBackwards").Checked = true;
                Get<RadioButton>(control, "radioButton_ScanPatternVertical").Checked = true;
                TextBox width = Get<TextBox>(control, "textBox_X_Scan_Width");
                width.Text = "180";
                // SVMB is the scan path view that the illustration button opens.
                ScanViewMessageBox view = Get<ScanViewMessageBox>(control, "SVMB");
                using (DialogAnswers answers = new DialogAnswers(true))
                {
                    Click(control, "button3D_ScanPathIllustration");
                    // Gives the view time to open and to show its message before it is closed.
                    Pump(1000);
                    Click(view, "button3D_1");
                    Until(() => !view.Visible, "the view to close");
                    // Takes the 21 characters starting at "from", which is the length of "from 180
                    // mm to 200 mm". Comparing with a one-element array also checks that exactly
                    // one such message was shown.
                    Assert.Equal(new[] { "from 180 mm to 200 mm" }, answers.Shown.Select(m => m.Substring(m.IndexOf("from"), 21)));
                }
                // After the message, the scan width box must hold the widened 200.
                Assert.Equal(200.0, double.Parse(width.Text), 0);
            });
        }

        [Fact]
        public void StartScan_AfterTheChecklist_RunsUntilStopped()
        {
            Run(RMS_Attached_Device.RMSHead.RMS, control =>
            {
                Identify(control);
                Get<RadioButton>(control, "radioButton_ScanPatternHorizontal").Checked = true;
                Get<TextBox>(control, "textBox_X_Scan_Width").Text = "100";
                Get<TextBox>(control, "textBox_Y_Travel_Distance").Text = "400";
                Get<TextBox>(control, "textBox_X_Probe_Start_Offset").Text = "0";
                bool scanned = false;
                // Samples every 20 ms and records whether Common.DoScan and Scanner.Busy were ever
                // true together, meaning a scan was running between the two presses.
                Timer watch = new Timer { Interval = 20 };
                watch.Tick += (sender, e) => scanned |= Common.DoScan && Scanner.Busy;
                watch.Start();
                using (DialogAnswers answers = new DialogAnswers(true))
                {
                    // A second press of the same button 3 seconds later is what stops the scan.
                    Timer stop = Later(control, "button3D_StartScan", 3000);
                    Click(control, "button3D_StartScan");
                    Until(() => !stop.Enabled && !Common.DoScan, "the second press to stop the scan", 20000);
                    // The first press must have brought up the start checklist question.
                    Assert.Contains(answers.Shown, m => m == "Do you want to begin the scan?");
                }
                watch.Dispose();
                Assert.True(scanned);
                // After stopping, the button text goes back to "Start Scan".
                Assert.Equal("Start Scan", Get<Button3D>(control, "button3D_StartScan").Text_Button);
            });
        }

        [Fact]
        public void StartScan_AfterTheCalibrationItStarts_IsEnabled()
        {
            Run(RMS_Attached_Device.RMSHead.RMS, control =>
            {
                // The head is chosen by hand, so starting the scan is expected to run the
                // calibration sweep before anything else.
                Click(control, "button3D_Calibrate");
                Click(Get<object>(control, "rmsManualHeadSelection1"), "button_RMS_600");
                using (DialogAnswers answers = new DialogAnswers(true))
                {
                    Click(control, "button3D_StartScan");
                    Until(() => answers.Shown.Any(m => m.Contains("sweep")) && !Common.RMSinUSE && !Scanner.Busy, "the calibration to end", 30000);
                    // Gives the control time to re-enable the button after the calibration ends.
                    Pump(500);
                }
                Assert.True(Get<Button3D>(control, "button3D_StartScan").Enabled);
            });
        }

        [Fact]
        public void PauseAndResume_FromTheButtonAndFromTheJoystickHooks()
        {
            Run(RMS_Attached_Device.RMSHead.RMS, control =>
            {
                Click(control, "button3D_PauseScan");
                Assert.True(Common.PauseScan);
                Until(() => Get<Button3D>(control, "button3D_PauseScan").Text_Button == "Resume Scan", "the button to offer Resume");
                // The joystick hooks are called directly and must toggle the same Common.PauseScan
                // flag as the button.
                control.resumeScanJoystick();
                Assert.False(Common.PauseScan);
                control.pauseScanJoystick();
                Assert.True(Common.PauseScan);
            });
        }

        [Fact]
        public void ReturnHome_DrivesTheTractorsBackByTheDistanceTravelled()
        {
            Run(RMS_Attached_Device.RMSHead.RMS, control =>
            {
                int start = Scanner.TractorPosition;
                // As after a forward pass: the next pass would run backwards.
                Set(control, "RMS_Direction_To_Travel", Common.ScanTravelDirection.Backwards);
                Set(control, "CurrentVertPosition", 30f);
                Click(control, "button3D_ReturnToHome");
                Until(() => Scanner.TractorPosition != start, "the tractors to move");
                Until(() => !Scanner.Busy && !Common.TractorsMoving, "the tractors to arrive", 20000);
                Assert.Equal(0f, Get<float>(control, "CurrentVertPosition"));
                // Home lies at a lower tractor position than the start, and the control's vertical
                // position must be back to 0.
                Assert.True(Scanner.TractorPosition < start, "the tractors drove away from home");
            });
        }

        [Fact]
        public void RepeatLastLine_WhilePaused_StepsTheProbeBackAndRunsTheLineAgain()
        {
            Run(RMS_Attached_Device.RMSHead.RMS, control =>
            {
                Identify(control);
                control.ScanStyle = Common.ScanStyle.Raster_PaintBrush_Forward;
                // All three counters start at 5, so the repeat must take each one back to 4.
                Common.Count_ProbeShifts = Common.NumberOfCaptures = Common.Count_TractorMoves = 5;
                // The repeat is expected to run while the scan is paused.
                Click(control, "button3D_PauseScan");
                int start = Scanner.TractorPosition;
                Click(control, "button3D_RepeatLastScan");
                // The control's running flag clears when the repeat has finished.
                Until(() => !Get<bool>(control, "RepeatLastScanAlreadyRunningFlag"), "the repeat to end", 30000);
                Assert.Equal(new[] { 4, 4, 4 }, new[] { Common.Count_ProbeShifts, Common.NumberOfCaptures, Common.Count_TractorMoves });
                Assert.NotEqual(start, Scanner.TractorPosition);
            });
        }

        [Fact]
        public void ExhibitionMode_SweepsUntilStopped()
        {
            Run(RMS_Attached_Device.RMSHead.RMS, control =>
            {
                Common.LengthOfScanHeadScanable = Common.ScanHeadModel.RMS_600;
                double start = Scanner.HeadPosition;
                bool swept = false;
                Timer watch = new Timer { Interval = 20 };
                // Records whether the head ever moved more than 5 mm from where it started while
                // the demo ran.
                watch.Tick += (sender, e) => swept |= Math.Abs(Scanner.HeadPosition - start) > 5;
                watch.Start();
                using (DialogAnswers answers = new DialogAnswers(true))
                {
                    // Pressing Start Scan 3 seconds in is expected to end the repeating demo.
                    Timer stop = Later(control, "button3D_StartScan", 3000);
                    Click(control, "button3D_ExhibitionMode");
                    Until(() => !stop.Enabled && !Get<bool>(control, "MovmentDemoRunning"), "the demo to stop", 20000);
                    Assert.Contains(answers.Shown, m => m.StartsWith("This is a repeating scan"));
                }
                watch.Dispose();
                Assert.True(swept);
                // Once the demo has stopped, Common.DoScan must be false.
                Assert.False(Common.DoScan);
            });
        }
    }
}
