using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RMS_UI;
using RMS_UI.Forms;
using RMS_UI.Paint_Brush_Mantis_Gekko;
using Xunit;
using static Tests.RmsProbe.Probe;

namespace Tests.RmsProbe
{
    /// <summary>The probe control's other buttons: firmware, limit sensors, nudges, floating panel, joysticks, motor calibration.</summary>
    [Collection("RMS_UI")]
    public class ProbeControlTests
    {
        /// <summary>
        /// Builds the handler name from Event, so "MouseDown" calls OnMouseDown, and passes a
        /// single left-button press at X, Y in the panel's own coordinates.
        /// </summary>
        static void Mouse(Control Panel, string Event, int X, int Y)
        {
            typeof(Control).GetMethod("On" + Event, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Panel, new object[] { new MouseEventArgs(MouseButtons.Left, 1, X, Y, 0) });
        }

        /// <summary>The largest left-wheel rate the crawler was given while Action ran.</summary>
        static int MostLeftWheel(Action Action)
        {
            int most = 0;
            bool done = false;
            // The watcher polls about once a millisecond and keeps the absolute value, so a
            // reverse rate of -40 counts as 40.
            Thread watch = new Thread(() => { while (!done) { most = Math.Max(most, Math.Abs(Scanner.LeftWheel)); Thread.Sleep(1); } });
            watch.Start();
            // Action runs on the calling thread, which is the window's thread, so its handlers run
            // while the watcher samples.
            Action();
            done = true;
            // Joining the watcher makes sure its last sample is in before most is returned.
            watch.Join();
            return most;
        }

        [Fact]
        public void FirmwareVersions_LimitSensors_AndNudges()
        {
            Run(RMS_Attached_Device.RMSHead.RMS, control =>
            {
                Scanner.CrawlerFirmware = 13;
                Scanner.BoxFirmware = 14;
                // The firmware numbers are set on the scanner first, so the label can only show
                // them if the button read them from the device.
                Click(control, "button3D1");
                Assert.Contains("Control Box Firmware Version: 14", Get<Label>(control, "label_RMS_Firmware").Text);
                Assert.Contains("RMS Firmware Version: 13", Get<Label>(control, "label_RMS_Firmware").Text);

                // Each limit-sensor radio button sets DisengageSensors as it becomes checked:
                // Disable sets it true, Enable sets it false.
                Get<RadioButton>(control, "radioButton_LimitSensor_Disable").Checked = true;
                Assert.True(Common.DisengageSensors);
                Get<RadioButton>(control, "radioButton_LimitSensor_Enable").Checked = true;
                Assert.False(Common.DisengageSensors);

                Control nudge = Get<Control>(control, "button3D_Nudge_Left_Forward");
                // A MouseDown with no MouseUp must turn the wheel during the call and leave it
                // stopped by the time the call returns, so a nudge is a short pulse.
                Assert.True(MostLeftWheel(() => Mouse(nudge, "MouseDown", 5, 5)) > 0);
                Assert.Equal(0, Scanner.LeftWheel);
            });
        }

        [Fact]
        public void FloatingPanel_DrivesTheCrawler_AndClosesWhenTheScannerGoes()
        {
            Run(RMS_Attached_Device.RMSHead.RMS, control =>
            {
                // The test waits for the button to be enabled, so the panel is opened only in a
                // state a user could click it in.
                Until(() => Get<Control>(control, "button3D_Floating_Control_Panel").Enabled, "the floating panel button");
                Click(control, "button3D_Floating_Control_Panel");
                JoystickFloatingForm floating = Application.OpenForms.OfType<JoystickFloatingForm>().Single();
                // The press is at the middle of the panel's width and near its top edge, which
                // must drive the crawler forwards.
                Mouse(floating.joystickPanel1, "MouseDown", floating.joystickPanel1.Width / 2, 2);
                Until(() => Scanner.LeftWheel > 0, "the floating joystick to drive");
                Mouse(floating.joystickPanel1, "MouseUp", floating.joystickPanel1.Width / 2, 2);
                Until(() => Scanner.LeftWheel == 0, "the crawler to stop");

                // Taking the scanner away must close the open floating panel. Present is then set
                // back so the program closes against a present scanner.
                Scanner.Present = false;
                Until(() => floating.IsDisposed, "the floating panel to close with the scanner gone");
                Scanner.Present = true;
            });
        }

        [Fact]
        public void JoystickMode_SwitchesToIndependentTractors_WithFirmware12()
        {
            Run(RMS_Attached_Device.RMSHead.RMS, control =>
            {
                RMS.joystickPanel panel = Get<RMS.joystickPanel>(control, "joystickPanel1");
                // The touch joystick is disabled before switching modes, so each press of the
                // switch only toggles between SingleAxis and DualAxis.
                Get<RadioButton>(control, "radioButton_JoyDisable").Checked = true;
                Click(control, "button3D_SwitchJoystickMode");
                Assert.Equal(RMS.joystickPanel.JoystickModeType.DualAxis, panel.JoystickMode);
                Assert.Equal("Touch Panel Joystick: Independent Tractors", Get<Label>(control, "label28").Text);
                Click(control, "button3D_SwitchJoystickMode");
                Assert.Equal(RMS.joystickPanel.JoystickModeType.SingleAxis, panel.JoystickMode);
            });
        }

        [Fact]
        public void MotorCalibration_OpensTheDialog_AndRelabelsOnceEachTime()
        {
            Run(RMS_Attached_Device.RMSHead.RMS, control =>
            {
                // The control keeps one calibration dialog, so both clicks show the same instance.
                MotorCalibrationTouch dialog = Get<MotorCalibrationTouch>(control, "MCT");
                int shown = 0;
                System.Windows.Forms.Timer ok = new System.Windows.Forms.Timer { Interval = 100 };
                // Click blocks while the dialog is shown modally; this timer ticks on the same
                // thread inside the modal loop and presses the dialog's first button to close it.
                ok.Tick += (sender, e) =>
                {
                    if (dialog.Visible && dialog.Modal)
                    {
                        shown++;
                        Call(dialog, "button3D_1_Click", dialog, EventArgs.Empty);
                    }
                };
                ok.Start();
                for (int i = 0; i < 2; i++)
                    Click(control, "button3D_MotorCal");
                ok.Dispose();
                Assert.Equal(2, shown);
                // More than one handler on OnCloseNumpadEvent would mean each opening added
                // another subscription, so one close would relabel several times.
                Delegate handlers = (Delegate)typeof(MotorCalibrationTouch).GetField("OnCloseNumpadEvent", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                Assert.True(handlers == null || handlers.GetInvocationList().Length <= 1);
            });
        }

        /// <summary>A game controller on the system's joystick interface: /dev/input/jsN as a FIFO the test writes js_event records to.</summary>
        sealed class StandInJoystick : IDisposable
        {
            readonly string m_Node;
            readonly FileStream m_Events;

            /// <summary>Makes /dev/input/jsN, N from First to First + 8 by the process, so that test runs side by side do not meet.</summary>
            public StandInJoystick(int First = 90)
            {
                // With First 90 and a process id of 1234, 1234 % 9 is 1, so the node is
                // /dev/input/js91.
                m_Node = "/dev/input/js" + (First + Process.GetCurrentProcess().Id % 9);
                Directory.CreateDirectory("/dev/input");
                File.Delete(m_Node);
                // WaitForExit makes sure mkfifo has created the pipe before it is opened.
                Process.Start(new ProcessStartInfo("mkfifo", m_Node) { UseShellExecute = false }).WaitForExit();
                // The pipe is opened for both reading and writing, so the open does not wait for
                // the panel's reader to open the other end.
                m_Events = new FileStream(m_Node, FileMode.Open, FileAccess.ReadWrite);
                // Each of the six axes first reports a centred initial state, with type 0x82 being
                // an axis (2) marked as initial (0x80).
                for (byte axis = 0; axis < 6; axis++)
                    Send(0x82, axis, 0);
            }

            /// <summary>Type 1 a button (value 1 pressed), 2 an axis (-32767..32767); 0x80 marks the initial state.</summary>
            public void Send(byte Type, byte Number, short Value)
            {
                // The eight bytes are a 4-byte time left at zero, a 2-byte value in the machine's
                // byte order, a type byte and a number byte.
                byte[] e = new byte[8];
                BitConverter.GetBytes(Value).CopyTo(e, 4);
                e[6] = Type;
                e[7] = Number;
                m_Events.Write(e, 0, 8);
                // Flushing hands each event to the reader at once instead of holding it in the
                // stream's buffer.
                m_Events.Flush();
            }

            public void Dispose()
            {
                m_Events.Dispose();
                File.Delete(m_Node);
            }

            /// <summary>
            /// The largest left-wheel rate while the stick's Y axis is pushed forwards and let go, once
            /// the window has settled: a resize or repaint that is still pending re-centres the panel,
            /// and with it the axes that the stick sets.
            /// </summary>
            public int Push()
            {
                Pump(300);
                return MostLeftWheel(() =>
                {
                    // A negative value on axis 1 is the stick pushed forwards; it is held for 600
                    // ms and then centred. The result is 0 when the panel ignores the stick.
                    Send(2, 1, -25000);
                    Pump(600);
                    Send(2, 1, 0);
                    Pump(300);
                });
            }
        }

        [Fact]
        public void ExternalJoystick_DrivesTheCrawler_AndItsButtonPausesAScan()
        {
            using (StandInJoystick joystick = new StandInJoystick())
            {
                Run(RMS_Attached_Device.RMSHead.RMS, control =>
                {
                    // Unchecking first makes the later check raise a change even when the button
                    // was already checked.
                    Get<RadioButton>(control, "radioButton_JoyEnable").Checked = false;
                    Get<RadioButton>(control, "radioButton_JoyEnable").Checked = true;
                    Assert.True(Common.UseExternalJoystick);
                    // Enabling the joystick on the probe control must also tick the joystick
                    // window's checkbox.
                    Assert.True(Program.ParentForm.ChildForm_Joystick_Control_Form.checkBox1.Checked);
                    Pump(300);
                    joystick.Send(2, 1, -25000);
                    Until(() => Scanner.LeftWheel > 0 && Scanner.RightWheel > 0, "the stick to drive the crawler forwards");
                    joystick.Send(2, 1, 0);
                    Until(() => Scanner.LeftWheel == 0, "the centred stick to stop it");

                    // Button 1 only has a scan to pause while DoScan is true.
                    Common.DoScan = true;
                    joystick.Send(1, 1, 1);
                    Until(() => Common.PauseScan, "button 1 to pause the scan");
                    joystick.Send(1, 1, 0);
                });
            }
        }

        /// <summary>Runs Check with the probe window's external joystick switched on, a stand-in on js150 to js158.</summary>
        static void WithExternalJoystick(Action<RMS_Mantis_Gekko_Control, StandInJoystick> Check)
        {
            using (StandInJoystick joystick = new StandInJoystick(150))
            {
                Run(RMS_Attached_Device.RMSHead.RMS, control =>
                {
                    Get<RadioButton>(control, "radioButton_JoyEnable").Checked = false;
                    Get<RadioButton>(control, "radioButton_JoyEnable").Checked = true;
                    Check(control, joystick);
                });
            }
        }

        [Fact]
        public void ExternalJoystick_StopsDriving_WhenDisabledOnThePanel_AndLeavesNoReaderWhenClosed()
        {
            // The reader threads are captured inside the run and joined only after Run returns,
            // once the program has closed.
            Thread[] readers = new Thread[2];
            WithExternalJoystick((control, joystick) =>
            {
                RMS.joystickPanel panel = Get<RMS.joystickPanel>(control, "joystickPanel1");
                readers[0] = Get<Thread>(panel, "ThreadJoystick");
                Assert.True(joystick.Push() > 0);
                Get<RadioButton>(control, "radioButton_JoyDisable").Checked = true;
                // With the panel disabled, a full push must give the wheels no rate at all.
                Assert.Equal(0, joystick.Push());
                Get<RadioButton>(control, "radioButton_JoyEnable").Checked = true;
                // Re-enabling can start a new reader thread, so both threads must end.
                readers[1] = Get<Thread>(panel, "ThreadJoystick");
                Assert.True(joystick.Push() > 0);
            });
            Assert.All(readers, reader => Assert.True(reader.Join(5000), "a joystick reader outlived the closed program"));
        }

        [Fact]
        public void ExternalJoystick_LeavesNoReader_WhenTheScorpion2WindowWithoutItsPageCloses()
        {
            Thread reader = null;
            using (new StandInJoystick(150))
                Run(RMS_Attached_Device.RMSHead.Scorpion2, control => reader = Get<Thread>(Get<RMS.joystickPanel>(control, "joystickPanel1"), "ThreadJoystick"));
            Assert.True(reader.Join(5000), "the joystick page's reader outlived the closed program");
        }

        [Fact]
        public void ExternalJoystick_FollowsTheMainWindowAndJoystickWindowSwitches()
        {
            WithExternalJoystick((control, joystick) =>
            {
                // This main-window button must switch the external joystick off. The joystick
                // window's checkbox then switches it on and off again.
                Program.ParentForm.toolStripButton3.PerformClick();
                Assert.Equal(0, joystick.Push());
                Program.ParentForm.ChildForm_Joystick_Control_Form.checkBox1.Checked = true;
                Assert.True(joystick.Push() > 0);
                Program.ParentForm.ChildForm_Joystick_Control_Form.checkBox1.Checked = false;
                Assert.Equal(0, joystick.Push());
            });
        }
    }
}
