/*
 * Covers edge and error paths of the RMS USB jobs, run through CommonDevices against m_Scanner.
 * Each test sets the scanner's state, such as HeadLength 0 for a lost head, Present false for an
 * unplugged device, or positions reached through earlier moves. It then checks the return codes
 * and the Common flags that the jobs leave behind. Jobs that show message boxes run through
 * ScannerFixture.OnUiThread, where Answer picks the button and collects the message texts.
 */
using System.Linq;
using FTDI_USB;
using RMS;
using RMS_UI;
using Xunit;

namespace Tests.RmsUsb
{
    /// <summary>
    /// Rules, branches and error paths that the RMS USB jobs rest on, with the slips mended.
    /// </summary>
    [Collection("RMS scanner")]
    public class RmsUsbFaultTests : ScannerTests
    {
        public RmsUsbFaultTests(ScannerFixture fixture) : base(fixture)
        {
        }

        [Fact]
        public void ScanBridgeMove1mm_MovesTheBridgeOneMillimetre()
        {
            // A scan line first brings the head to 100, and WaitIdle lets that move finish, so the
            // 1 mm move can be checked against 101.
            CommonDevices.RMSProcedures.RMS_SingleScanRun2(0, 0, 100, 0, true, false, true, 1f);
            m_Fixture.WaitIdle();
            Assert.True(CommonDevices.RMScrawler.ScanBridgeMove1mm());
            m_Fixture.WaitIdle();
            Assert.Equal(101, m_Scanner.HeadPosition);
        }

        [Fact]
        public void NudgeSpeed_EchoedInOneBurst_IsAccepted()
        {
            // The nudge speed change returns 1 when the device's echo comes back in one burst.
            Assert.Equal(1, CommonDevices.RMSProcedures.RMS_ChangeNudgeSpeed(200));
        }

        [Fact]
        public void CalibrateDevice_HeadLostGivesNotFound_AndTheSummaryFollowsTheDisplayUnit()
        {
            // A head length of 0 makes calibration find no head; DoScan is set first to show that
            // the failed calibration clears it.
            m_Scanner.HeadLength = 0;
            Common.DoScan = true;
            ScannerFixture.OnUiThread(() =>
            {
                // Answer selects button_1 on the message box and gathers what is shown; exactly
                // one message appears, and it starts with "RMS Head lost".
                var messages = ScannerFixture.Answer("button_1");
                Assert.Equal(Common.ScanHeadModel.ScanHead_NOTFOUND, CommonDevices.RMSProcedures.CalibrateDevice(true));
                Assert.StartsWith("RMS Head lost", messages.Single());
            });
            Assert.Equal(Common.ScanHeadModel.ScanHead_NOTFOUND, Common.LengthOfScanHeadScanable);
            Assert.False(Common.StillCalibrating);
            Assert.False(Common.DoScan);

            // In inches the summary gives the length in inches; declining it leaves no head.
            m_Scanner.HeadLength = 600;
            Common.MeasurmentDisplayType = Common.Measurment.Inches;
            ScannerFixture.OnUiThread(() =>
            {
                // button_2 declines the summary, and calibration then still reports no head.
                var messages = ScannerFixture.Answer("button_2");
                Assert.Equal(Common.ScanHeadModel.ScanHead_NOTFOUND, CommonDevices.RMSProcedures.CalibrateDevice(true));
                // The summary gives the length followed by the inch unit and never as "600" in
                // millimetres.
                Assert.Contains(" " + Common.InchString, messages.Single());
                Assert.DoesNotContain("600 " + Common.MMString, messages.Single());
            });
        }

        [Fact]
        public void DecideScanHeadSize_LengthWindowsAndTheGapsBetweenThem()
        {
            // Lengths in the gaps between the tested values: 200 below the 201 of RMS_300, 720 and
            // 749 between RMS_600 at 700 and the 24 to 36 arc at 750, 951 and 999 between 950 and
            // 1000, and 1151 above 1150.
            int[] notFound = { 200, 720, 749, 951, 999, 1151 };
            foreach (int length in notFound)
                Assert.Equal(Common.ScanHeadModel.ScanHead_NOTFOUND, Calibration.DecideScanHeadSize(length));
            Assert.Equal(Common.ScanHeadModel.RMS_300, Calibration.DecideScanHeadSize(201));
            Assert.Equal(Common.ScanHeadModel.RMS_450, Calibration.DecideScanHeadSize(400));
            Assert.Equal(Common.ScanHeadModel.RMS_450, Calibration.DecideScanHeadSize(500));
            Assert.Equal(Common.ScanHeadModel.RMS_600, Calibration.DecideScanHeadSize(700));
            Assert.Equal(Common.ScanHeadModel.RMS_ARC_24_36, Calibration.DecideScanHeadSize(750));
            Assert.Equal(Common.ScanHeadModel.RMS_ARC_24_36, Calibration.DecideScanHeadSize(950));
            Assert.Equal(Common.ScanHeadModel.RMS_ARC_36_48, Calibration.DecideScanHeadSize(1000));
            Assert.Equal(Common.ScanHeadModel.RMS_ARC_36_48, Calibration.DecideScanHeadSize(1150));
        }

        [Fact]
        public void WaitReady_HeadLostDuringAMove_PowerCyclesAndEndsTheScan()
        {
            // Tractor starts a move that the test does not wait for, so the head is lost while the
            // move is still under way.
            CommonDevices.RMScrawler.Tractor(1000);
            Common.DoScan = true;
            m_Scanner.HeadLength = 0;
            // WaitReady reports the lost head, ends the scan by clearing DoScan, and leaves the
            // scanner no longer busy.
            Assert.Equal(RMSbase.RMSConnection.RMSHeadLost, CommonDevices.RMScrawler.WaitReady());
            Assert.False(Common.DoScan);
            Assert.False(m_Scanner.Busy);
        }

        [Fact]
        public void Unplugged_ReadsGiveMinusOne_AndNoUsbGivesVersionZero()
        {
            // While unplugged, the alignment and control-box firmware reads return -1; once USB is
            // marked unavailable the crawler's firmware number is 0 instead.
            m_Scanner.Present = false;
            Assert.Equal(-1, CommonDevices.RMSbox.ReadAlignment());
            Assert.Equal(-1, CommonDevices.RMSProcedures.RMSControlBox_GetFirmwareVersionNumber());
            Common.USB_Available = false;
            Assert.Equal(0, CommonDevices.RMSProcedures.RMS_GetFirmwareVersionNumber());
        }
    }
}
