/*
 * Checks the probe control's joystick scaling, deadzone and motor swaps, its numeric entry
 * fallback, its polling after a lost head, and that the Start and Repeat buttons stay usable after
 * a refusal. Commands stands in for the device manager and records each command a Scorpion2 sends.
 * Most tests run inside Probe.Run and call the control's private methods by name through
 * Probe.Call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Milabex.Devices;
using Milabex.Devices.Common;
using Milabex.Devices.DeviceCommands;
using Milabex.Devices.DeviceMessages;
using RMS_UI;
using RMS_UI.Paint_Brush_Mantis_Gekko;
using RMS_UI.Scorpion;
using Xunit;
using static Tests.RmsProbe.Probe;

namespace Tests.RmsProbe
{
    /// <summary>The rules of the probe control's joysticks, entries and polling, and the slips mended in them.</summary>
    [Collection("RMS_UI")]
    public class ProbeFaultTests
    {
        /// <summary>Collects the Scorpion2's commands.</summary>
        class Commands : IDeviceManagerService
        {
            /// <summary>
            /// Only fire-and-forget sends are recorded; awaiting a response throws, and
            /// DeviceManager is null.
            /// </summary>
            public readonly List<IDeviceCommand> Sent = new List<IDeviceCommand>();
            public DeviceMessageBroker MessageBroker { get; } = new DeviceMessageBroker();
            public DeviceManager DeviceManager { get { return null; } }
            public void SendCommand(Guid _sessionId, IDeviceCommand _command) { Sent.Add(_command); }
            public Task<DeviceCommandResponseMessage> SendCommandAndAwaitResponseAsync(Guid _sessionId, IDeviceCommand _command, int _timeout) { throw new NotSupportedException(); }
        }

        [Fact]
        public void Scorpion2Joystick_ClampsAt255_AndItsTurnAndDiagonalsSwapTheMotors()
        {
            Commands service = new Commands();
            Scorpion2 scorpion = new Scorpion2(service);
            // Rates of 256, -256 and 255.5 must be clamped to 255, -255 and 255, while 10 passes
            // through unchanged.
            scorpion.DoJoystickMove(256, -256);
            scorpion.DoJoystickMove(255.5, 10);
            DeviceMotorSpeeds[] speeds = service.Sent.OfType<SetJoystickDriveCommand>().Select(c => c.MotorSpeeds).ToArray();
            Assert.Equal(new[] { 255.0, -255.0, 255.0, 10.0 }, new[] { speeds[0].LeftMotor, speeds[0].RightMotor, speeds[1].LeftMotor, speeds[1].RightMotor });

            Run(RMS_Attached_Device.RMSHead.Scorpion2, control =>
            {
                Func<float, float, PointF, PointMove> deadzone = (x, y, panel) =>
                    (PointMove)Call(control, "MotorJoytickDeadzone_SC2", new PointMove { X = x, Y = y }, panel, 40, 1.0);
                // A press at (50, 0), to the right of centre only, is a turn: the point (10, 20)
                // comes back swapped and negated as (-20, -10) and marked as rotating around the
                // centre.
                PointMove turn = deadzone(10, 20, new PointF(50, 0));
                Assert.Equal(new[] { -20f, -10f }, new[] { turn.X, turn.Y });
                Assert.True(turn.RotatingAroundCentre);
                // Both upper diagonals swap the motors without negating them, so (10, 20) becomes
                // (20, 10).
                PointMove upLeft = deadzone(10, 20, new PointF(-50, -50));
                Assert.Equal(new[] { 20f, 10f }, new[] { upLeft.X, upLeft.Y });
                PointMove upRight = deadzone(10, 20, new PointF(50, -50));
                Assert.Equal(new[] { 20f, 10f }, new[] { upRight.X, upRight.Y });
            });
        }

        [Fact]
        public void JoystickRescale_KeepsTheDeadBandAtCentre_AndStretchesBeyondIt()
        {
            Run(RMS_Attached_Device.RMSHead.RMS, control =>
            {
                Func<int, int> rescale = y =>
                {
                    Common.newPosition = new Point(100, y);
                    control.ReScaleNewPosition();
                    return Common.newPosition.Y;
                };
                // With X fixed at 100, inputs of 101, 120, 130 and 70 all map to 100. Beyond that
                // range, 131 maps to 101, 200 stays 200, 69 maps to 97 and 1 maps to 0.
                Assert.Equal(new[] { 100, 100, 100, 100, 101, 200, 97, 0 }, new[] { 101, 120, 130, 70, 131, 200, 70 - 1, 1 }.Select(rescale));
            });
        }

        [Fact]
        public void NumericEntries_FallBackToTheStoredMillimetres_InEitherUnit()
        {
            Run(RMS_Attached_Device.RMSHead.RMS, control =>
            {
                Common.MeasurmentDisplayType = Common.Measurment.Inches;
                // In inches, text that is not a number returns the stored 100 mm unchanged, while
                // "10" inches converts to 254 mm.
                Assert.Equal(100, Call(control, "CheckNumericValue", "not a number", 100f));
                Assert.Equal(254, Call(control, "CheckNumericValue", "10", 100f));
                Common.MeasurmentDisplayType = Common.Measurment.Millimeters;
                // In millimetres, an empty entry also falls back to the stored value.
                Assert.Equal(100, Call(control, "CheckNumericValue", "", 100f));
                Assert.True(Get<long>(control, "CPU_Frequency") > 0);
            });
        }

        [Fact]
        public void HeadLostWithTheBoxUp_DisablesTheFloatingPanel_AndPowerCyclesTheBox_WithoutAFloatingPanelOpen()
        {
            Run(RMS_Attached_Device.RMSHead.RMS, control =>
            {
                // A head length of 0 makes the head go missing while the box stays up.
                // CheckingPeriod must then count down to 3 or below, and the floating panel button
                // must be disabled.
                Scanner.HeadLength = 0;
                Until(() => !Common.RMS_Available && Common.UT_Clock_Available, "the head to be missed");
                Until(() => Get<int>(control, "CheckingPeriod") <= 3, "the power-cycle count to run");
                Assert.False(Get<Control>(control, "button3D_Floating_Control_Panel").Enabled);
            });
        }

        [Fact]
        public void StartScan_RefusedForAWidthBeyondTheHead_CanBePressedAgain()
        {
            Run(RMS_Attached_Device.RMSHead.RMS, control =>
            {
                // The head is first marked as unknown so that Calibrate and Auto measure it;
                // dialogs are answered Yes or OK, with up to 30 s allowed for the measurement.
                Common.LengthOfScanHeadScanable = Common.ScanHeadModel.ScanHead_NOTFOUND;
                using (new DialogAnswers(true))
                {
                    Click(control, "button3D_Calibrate");
                    Click(Get<object>(control, "rmsManualHeadSelection1"), "button_Auto");
                    Until(() => Common.LengthOfScanHeadScanable == Common.ScanHeadModel.RMS_600 && !Scanner.Busy, "the head to be measured", 30000);
                }
                // Wider than the 600 mm head: the start is refused without a message.
                Get<TextBox>(control, "textBox_X_Scan_Width").Text = "700";
                // DisengageSensors is set beforehand and dialogs are answered with the second
                // button. No message may appear, the button must stay enabled, and the flag must
                // be left as it was.
                Common.DisengageSensors = true;
                using (DialogAnswers answers = new DialogAnswers(false))
                {
                    Click(control, "button3D_StartScan");
                    Pump(1000);
                    Assert.Empty(answers.Shown);
                }
                Assert.True(Get<Button3D>(control, "button3D_StartScan").Enabled);
                Assert.True(Common.DisengageSensors);
            });
        }

        [Fact]
        public void RepeatLastScan_WhenTheUsbIsLost_CanBePressedAgain()
        {
            Run(RMS_Attached_Device.RMSHead.RMS, control =>
            {
                control.ScanStyle = Common.ScanStyle.Raster_PaintBrush_Forward;
                Scanner.Present = false;
                // With the scanner gone, the repeat must give up and clear its running flag, so
                // the button can be pressed again; Present is then restored.
                control.RepeatLastScan();
                Until(() => !Get<bool>(control, "RepeatLastScanAlreadyRunningFlag"), "the repeat to give up");
                Scanner.Present = true;
            });
        }
    }
}
