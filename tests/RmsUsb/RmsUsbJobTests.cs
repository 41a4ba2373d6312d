/*
 * Runs each job of the RMS USB link through the program's own classes in CommonDevices and checks
 * what m_Scanner shows afterwards. The checks cover head and tractor positions in pulses, wheel
 * speeds and the limit switch flag, plus the Common fields the jobs set. Jobs that show forms or
 * message boxes run through ScannerFixture.OnUiThread, and moves that are not awaited are followed
 * by m_Fixture.WaitIdle. Several tests change shared Common values such as the motor ratio,
 * firmware version and head model, and later steps within a test rely on them.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FTDI_USB;
using RMS;
using RMS_UI;
using RMS_UI.Forms;
using Xunit;

namespace Tests.RmsUsb
{
    /// <summary>
    /// The jobs of the RMS USB link, each through the program's own classes against the stand-in
    /// scanner (run under xvfb-run: the move, calibration and motor calibration jobs show forms).
    /// </summary>
    [Collection("RMS scanner")]
    public class RmsUsbJobTests : ScannerTests
    {
        public RmsUsbJobTests(ScannerFixture fixture) : base(fixture)
        {
        }

        [Fact]
        public void Status_ReadyBusyUsbLostAndHeadLost_AsThePollingReadsThem()
        {
            RMSCrawler crawler = CommonDevices.RMScrawler;
            // With the link open, Ready reports Ready and the count of open connections is 1.
            Assert.Equal(RMSbase.RMSConnection.Ready, crawler.Ready());
            Assert.Equal(1, Common.CommsOpen);
            // The 100-step tractor move is not awaited, so Ready reads Busy while it runs;
            // WaitIdle lets it finish before the head is removed.
            crawler.Tractor(100);
            Assert.Equal(RMSbase.RMSConnection.Busy, crawler.Ready());
            m_Fixture.WaitIdle();

            m_Scanner.HeadLength = 0;
            Assert.Equal(RMSbase.RMSConnection.RMSHeadLost, crawler.Ready());

            // Unplugging makes both crawler and control box report USBLost and closes the
            // connection, leaving CommsOpen at 0.
            m_Scanner.Present = false;
            Assert.Equal(RMSbase.RMSConnection.USBLost, crawler.Ready());
            Assert.Equal(0, Common.CommsOpen);
            Assert.Equal(RMSbase.RMSConnection.USBLost, CommonDevices.RMSbox.Ready());

            m_Scanner.Present = true;
            m_Scanner.HeadLength = 600;
            // The result of the first Ready after plugging back in is not checked; the test relies
            // on the second call, which must report Ready with one connection open again.
            crawler.Ready();
            Assert.Equal(RMSbase.RMSConnection.Ready, crawler.Ready());
            Assert.Equal(1, Common.CommsOpen);
        }

        [Fact]
        public void IdentifyHead_CalibrationSweepSetsTheHeadModel()
        {
            m_Scanner.HeadLength = 450;
            string model = null;
            ScannerFixture.OnUiThread(() =>
            {
                // button_1 accepts the summary, which names the length as "450 mm", and
                // CalibrateDevice returns the model name as text.
                var messages = ScannerFixture.Answer("button_1");
                model = CommonDevices.Cal.CalibrateDevice(true);
                Assert.Contains("450 mm", messages.Single());
            });
            Assert.Equal("RMS_450", model);
            Assert.Equal(Common.ScanHeadModel.RMS_450, Common.LengthOfScanHeadScanable);

            // 1100 lies in the range that classifies as RMS_ARC_36_48, yet CheckIfSameRMS still
            // returns true and leaves the model at RMS_450.
            m_Scanner.HeadLength = 1100;
            Assert.True(CommonDevices.Cal.CheckIfSameRMS());
            Assert.Equal(Common.ScanHeadModel.RMS_450, Common.LengthOfScanHeadScanable);
        }

        [Fact]
        public void Moves_DriveMoveHomeNudgeJoysticksAndPowerCycleStop()
        {
            RMS_Procedures procedures = CommonDevices.RMSProcedures;
            // Positions are in motor pulses, so expected values are converted from millimetres
            // with the crawler's own conversion.
            int stepsPer10mm = CommonDevices.RMScrawler.ConvertNumberOfMMtoPulses(10);
            int start = m_Scanner.TractorPosition;

            // Tractor drive by distance, then back home.
            procedures.RMS_Drive_Tractor(10, Common.ScanTravelDirection.RMS_DOWN, true);
            Assert.Equal(start + stepsPer10mm, m_Scanner.TractorPosition);
            // Driving back 10 mm at speed 350 returns the tractor to its starting position.
            procedures.RMS_Change_Tractor_Speed(10, Common.ScanTravelDirection.Backwards, 350, true);
            m_Fixture.WaitIdle();
            Assert.Equal(start, m_Scanner.TractorPosition);

            // Scan head to a position and forward, with the motor ratio applied once; reset to zero.
            Common.MotorCalibration_MotorRatio = 1.25;
            // From (50,10) to (50,0): the head goes to 50 and the tractor moves 10 mm times the
            // 1.25 ratio, giving the pulses for 12.5 mm rather than 12.5 times 1.25.
            ScannerFixture.OnUiThread(() => procedures.RMS_Move_To_This_Position2(Common.ScanTravelDirection.RMS_DOWN, new Point(50, 10), new Point(50, 0), true));
            m_Fixture.WaitIdle();
            Assert.Equal(50, m_Scanner.HeadPosition);
            Assert.Equal(start + CommonDevices.RMScrawler.ConvertNumberOfMMtoPulses(12.5), m_Scanner.TractorPosition);
            // Reset returns the head to 0 and sets the scan direction to right to left.
            procedures.RMS_ResetToZero();
            Assert.Equal(0, m_Scanner.HeadPosition);
            Assert.Equal(Common.ScanDirection.RightToLeft, Common.Direction);

            // Nudge of one tractor, then stop.
            procedures.RMS_Tractor_Nudge(1, 0);
            Assert.True(m_Scanner.LeftWheel > 0);
            Assert.Equal(0, m_Scanner.RightWheel);
            procedures.RMS_Tractor_Nudge(0, 0);
            Assert.Equal(0, m_Scanner.LeftWheel);

            // Joystick V1 (one stick, x and y) and V2 (left and right tractors).
            procedures.RMS_JoystickDrive(130, 150, false, false, false);
            Assert.Equal(80, m_Scanner.LeftWheel);
            Assert.Equal(20, m_Scanner.RightWheel);
            // The dual sticks at 150 and 60, with the first flag set, drive the two wheels in
            // opposite directions.
            procedures.RMS_JoystickDrive_Dual_Joystick(150, 60, true, false, false);
            Assert.True(m_Scanner.LeftWheel > 0 && m_Scanner.RightWheel < 0);

            // The control box's power cycle stops a move where it is.
            int before = m_Scanner.TractorPosition;
            // With the ratio still 1.25 from above, the 100 mm drive is sent as 125 mm of pulses;
            // it is not awaited, so the power cycle catches it mid-move.
            procedures.RMS_Drive_Tractor(100, Common.ScanTravelDirection.RMS_DOWN, false);
            Assert.Equal(RMSbase.RMSConnection.Busy, CommonDevices.RMScrawler.Ready());
            CommonDevices.CBProcedures.PowerCycle();
            Assert.Equal(RMSbase.RMSConnection.Ready, CommonDevices.RMScrawler.Ready());
            // The tractor must end at or beyond where it started but short of the full 125 mm, and
            // the left wheel must be stopped.
            Assert.InRange(m_Scanner.TractorPosition, before, before + CommonDevices.RMScrawler.ConvertNumberOfMMtoPulses(125) - 1);
            Assert.Equal(0, m_Scanner.LeftWheel);
        }

        [Fact]
        public void AlignmentAndFirmwareVersions_AreReadFromCrawlerAndControlBox()
        {
            // A negative alignment survives the round trip through the control box.
            Assert.True(CommonDevices.RMSbox.SetAlignment(-321));
            Assert.Equal(-321, CommonDevices.RMSbox.ReadAlignment());
            m_Scanner.CrawlerFirmware = 14;
            m_Scanner.BoxFirmware = 9;
            Assert.Equal(14, CommonDevices.RMSProcedures.RMS_GetFirmwareVersionNumber());
            Assert.Equal(9, CommonDevices.RMSProcedures.RMSControlBox_GetFirmwareVersionNumber());
        }

        [Fact]
        public void ScanLines_RunAcrossTheHeadWithTheLimitSwitchFlag()
        {
            RMS_Procedures procedures = CommonDevices.RMSProcedures;
            // The head ends at 40.5, the 40 width plus the 0.5 passed next to it, and the line
            // leaves the limit switches engaged.
            procedures.RMS_SingleScanRun2(200, 200, 40, 0.5f, true, false, true, 1f);
            m_Fixture.WaitIdle();
            Assert.Equal(40.5, m_Scanner.HeadPosition);
            Assert.True(m_Scanner.LimitSwitches);

            // The next line of a scan turns back: left to right becomes right to left.
            procedures.RMS_SingleScanRun(200, 200, 40);
            m_Fixture.WaitIdle();
            Assert.Equal(0.5, m_Scanner.HeadPosition);
            Assert.Equal(Common.DisengageSensors, m_Scanner.LimitSwitches);

            // A capture sweep of firmware 2 and later runs the scan width plus the extra travel.
            int width = Common.CScanWidth;
            Common.FirmwareVersion = 12;
            Common.CScanWidth = 30;
            Common.CScan_SaveEveryPosition = 1;
            Assert.True(procedures.RMS_SingleScanRun_PresetSettings_CaptureScan(5, true, 1f));
            Common.CScanWidth = width;
            m_Fixture.WaitIdle();
            // Firmware 12 with width 30 and 5 of extra travel: the expected 36 is the 0.5 start,
            // 35 of travel and a further 0.5.
            Assert.Equal(0.5 + 35 + 0.5, m_Scanner.HeadPosition);
        }

        [Fact]
        public void MotorCalibrationDialog_RatioIsCommandedOverMeasured_AndSaved()
        {
            // The settings file is deleted first, so the later load can only find a ratio this
            // dialog saved.
            File.Delete(SaveDefaultSettings.FileName);
            int start = m_Scanner.TractorPosition;
            ScannerFixture.OnUiThread(() =>
            {
                MotorCalibrationTouch dialog = new MotorCalibrationTouch();
                dialog.Show();
                Application.DoEvents();
                // Find searches nested controls; Raise calls a protected On method through
                // reflection, raising the event as user input would.
                Control Find(string name) => dialog.Controls.Find(name, true)[0];
                void Raise(Control control, string method, EventArgs e) =>
                    typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });

                // Step 1: drive the set distance.
                Find("textBox_Y_Travel_Distance").Text = "10";
                // Drives the 10 mm set in the travel distance box.
                Raise(Find("button3D_RunRMS"), "OnClick", EventArgs.Empty);
                Assert.Equal(start + CommonDevices.RMScrawler.ConvertNumberOfMMtoPulses(10), m_Scanner.TractorPosition);

                // Step 2: enter the measured 8 mm on the keypad.
                Raise(Find("textBox_Measured_Distance"), "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
                Application.DoEvents();
                RMS_UI.NumPad.NumPad pad = dialog.Controls.OfType<RMS_UI.NumPad.NumPad>().Single();
                pad.Controls.Find("tableLayoutPanel_Keys", true)[0].Controls.OfType<Button>().First(b => b.Text == "8").PerformClick();
                ((Button)pad.Controls.Find("button_Enter", true)[0]).PerformClick();
                Application.DoEvents();
                // Commanded over measured gives 10 / 8 = 1.25.
                Assert.Equal(1.25, Common.MotorCalibration_MotorRatio);
                Raise(Find("button3D_ApplyCalRatio"), "OnClick", EventArgs.Empty);

                // Step 3: reverse by the measured distance times the ratio.
                Raise(Find("button3D_ReverseRMSCal"), "OnClick", EventArgs.Empty);
                dialog.Close();
            });
            Assert.Equal(start, m_Scanner.TractorPosition);
            // Resetting the ratio to 1 before LoadSettings proves that the 1.25 read back came
            // from the saved file.
            Common.MotorCalibration_MotorRatio = 1;
            SaveDefaultSettings.LoadSettings();
            Assert.Equal(1.25, Common.MotorCalibration_MotorRatio);
            File.Delete(SaveDefaultSettings.FileName);
        }

        [Fact]
        public void MotorCalibrationDialog_KeepsTheRunStep_WhenItRegainsFocus()
        {
            ScannerFixture.OnUiThread(() =>
            {
                MotorCalibrationTouch dialog = new MotorCalibrationTouch();
                // The method is looked up on the control's runtime type with an EventArgs
                // parameter, so Form's OnActivated is found as well as a button's OnClick.
                void Raise(Control control, string method) =>
                    control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(EventArgs) }, null).Invoke(control, new object[] { EventArgs.Empty });
                dialog.Show();
                Raise(dialog, "OnActivated");
                dialog.Controls.Find("textBox_Y_Travel_Distance", true)[0].Text = "10";
                Raise(dialog.Controls.Find("button3D_RunRMS", true)[0], "OnClick");
                // Focus goes elsewhere and comes back.
                Raise(dialog, "OnActivated");
                // After focus returns, step 2 stays enabled, so activation does not take the
                // dialog back to its first step.
                Assert.True(dialog.Controls.Find("panel_Step2", true)[0].Enabled);
                dialog.Close();
            });
        }

        [Fact]
        public void Calculations_ScanMovesArcLengthAndSpeedLimits()
        {
            RMSScanCalculations calculations = new RMSScanCalculations();
            // A 300 scan with these inputs takes 5 whole tractor moves.
            Assert.Equal(5, calculations.CalcNumberOfTractorMoves_Whole(300, 100, 10, 20, 0));
            Common.LengthOfScanHeadScanable = Common.ScanHeadModel.RMS_300;
            // With the RMS_300 head, a width of 100 under these inputs comes back as 90.
            Assert.Equal(90, calculations.ScanWidthIsMultipleWithDialog_Data_Entry(100, 10, 20, 0));

            // On the design pipe the arc and the pipe share a centre: the pipe length scales by
            // pipe over arc diameter.
            double angle = 0;
            double length = new ArcCompensation().GetPipeScanLength(300, 1219.2, RMSArc.ArcModel._36To48, ref angle);
            Assert.Equal(300 * 1219.2 / 1373.558, length, 6);
            // The angle is the 300 arc length over the arc's radius, 1373.558 / 2, turned from
            // radians into degrees: 300 / 1373.558 × 360 / π.
            Assert.Equal(300 / 1373.558 * 360 / Math.PI, angle, 6);
            // The 24 to 36 head uses its own, smaller arc.
            Common.LengthOfScanHeadScanable = Common.ScanHeadModel.RMS_ARC_24_36;
            Utilities.CalculateArcCompensation(300, 914.4);
            // The compensated width is 300 scaled by 914.4 over 959.46; the head model is set back
            // to RMS_300 afterwards.
            Assert.Equal(300 * 914.4 / 959.46, Common.CScanWidth_ARC_compensation, 6);
            Common.LengthOfScanHeadScanable = Common.ScanHeadModel.RMS_300;

            Speed_Crawler crawler = new Speed_Crawler();
            // Both firmware numbers at 12 make Fast raster-forward travel come out at 80 mm/s.
            Common.FirmwareVersion = Common.FirmwareVersion_ControlBox = 12;
            crawler.SetTravelSpeed_RMS2(Speed_Crawler.Speed.Fast, Common.ScanStyle.Raster_PaintBrush_Forward);
            Assert.Equal(80, crawler.GetravelSpeedMMPerSec());
            Common.FirmwareVersion = 11;
            crawler.SetTravelSpeed_Custom(80);
            // On firmware 11 a custom request of 80 reads back as 60 mm/s.
            Assert.Equal(60, crawler.GetravelSpeedMMPerSec());
        }
    }
}
