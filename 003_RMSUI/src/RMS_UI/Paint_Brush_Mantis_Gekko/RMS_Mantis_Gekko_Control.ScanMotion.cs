/*
 * Runs the RMS crawler and scan head from this control: manual head nudges and tractor drives, a
 * full scan, and the scan timer and pause button. ACTION_StartScan is the main path. It checks
 * that the unit is available and calibrated, sets up a new C-Scan, shows a checklist and locks the
 * UI. It then runs either a single-crystal loop of head sweeps and tractor steps or a paintbrush
 * loop of long tractor runs and probe steps, and ends in ResetScan. Everything runs on the UI
 * thread, and each blocking wait pumps Application.DoEvents so button clicks can run mid-scan.
 * Those clicks stop or pause the loops by changing shared flags (Common.DoScan, Common.PauseScan,
 * Common.TractorsMoving, MovmentDemoRunning), which the loops poll between movements.
 */
using FTDI_USB;
using static FTDI_USB.RMSbase;
using RMS_UI.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using static RMS_UI.Common;

namespace RMS_UI.Paint_Brush_Mantis_Gekko
{
    public partial class RMS_Mantis_Gekko_Control
    {
        #region RMS Movements

        /// <summary>
        /// Seperate thread from main form
        /// </summary>
        /// <param name="AmountToMove">Incements of movements in mm</param>
        /// <param name="Speed">Wheel speed</param>
        /// <param name="Direction">Left to right or vice versa</param>

        public void MoveScanHead(int AmountToMove, int Speed, Common.ScanDirection Direction)
        {
            // Any exception from the wait, the worker thread or the sweep calls ends up in the
            // empty catch below, so the caller gets no result either way.
            try
            {
                CommonDevices.RMSProcedures.WaitForRMSToBeReady();

                if (Common.RMS_Available)
                {
                    Common.Direction = ScanDirection.RightToLeft;
                    // The worker thread is started through a parameterless ThreadStart, so the
                    // distance is handed over in this field and MoveScanHeadDelegate reads it
                    // back.
                    HeadMoveAmount = AmountToMove;
                    NudgeScanHead_TimeOut = 5;
                    NudgeScanHead_TimeOut_Count = 0;
                    // Common.FirmwareVersion is read from the device in ACTION_StartScan before
                    // the probe-offset move, so that value picks the path here. Firmware 10 and
                    // above uses RMS_SingleScanRun2 on a worker thread; older firmware calls
                    // RMS_SingleScanRun on this thread.
                    if (Common.FirmwareVersion >= 10)
                    {
                        // Run the movement on its own thread to keep the UI responsive
                        Thread Nudge_Thread = new Thread(new ThreadStart(MoveScanHeadDelegate));
                        // The calling thread spins, pumping messages, until the worker ends. The
                        // method therefore still blocks its caller, but the window keeps
                        // repainting and handling clicks meanwhile.
                        Nudge_Thread.Start();
                        while (Nudge_Thread.IsAlive)
                        {
                            Application.DoEvents();

                        }
                    }
                    else
                    {
                        // On this path both speed arguments are fixed at 1000.
                        int SpeedSweep3 = 1000;
                        Common.CScan_SaveEveryPosition = HorizontalAxisScanResolution; ;
                        // The run is repeated while it returns 0, with RMSinUSE held true and
                        // events pumped between calls. Only a nonzero result ends the loop, and
                        // there is no attempt count.
                        while (CommonDevices.RMSProcedures.RMS_SingleScanRun(SpeedSweep3, SpeedSweep3, AmountToMove) == 0)
                        {
                            Common.RMSinUSE = true;
                            Application.DoEvents();
                        }

                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Thread body started by MoveScanHead. It takes its distance from HeadMoveAmount and uses
        /// a fixed 300 for both speed arguments. It also passes the current DisengageSensors
        /// setting and the horizontal save resolution.
        /// </summary>
        [MTAThread]
        public void MoveScanHeadDelegate()
        {
            int SpeedSweep3 = 300;
            // CScan_SaveEveryPosition is reloaded from HorizontalAxisScanResolution before each
            // sweep call in this file, because the paintbrush path sets it to 1.
            Common.CScan_SaveEveryPosition = HorizontalAxisScanResolution; ;

            CommonDevices.RMSProcedures.RMS_SingleScanRun2(
            SpeedSweep3,
            SpeedSweep3,
            HeadMoveAmount,
            0,
            true,
            true,
            Common.DisengageSensors, Common.CScan_SaveEveryPosition);
        }

        /// <summary>
        /// Manual tractor drive along Y by RMS_Drive_Distance_Y_in_mm in RMS_Direction_To_Move. It
        /// returns quietly when USB or the RMS is unavailable. It does nothing while
        /// Common.TractorsMoving is already true, so a second request during a drive is ignored.
        /// </summary>
        public void MoveScanHead()
        {
            if (!Common.USB_Available) { return; }
            if (!Common.RMS_Available) { return; }
            if (Common.TractorsMoving==false)
            {
                CommonDevices.RMSProcedures.WaitForRMSToBeReady();

                // The drive button text is saved here and put back after the drive, whether the
                // drive finished or was stopped.
                Originalbutton_Drive_Y = button3D_Drive_Y.Text_Button;
                // TractorsMoving also serves as the cancel signal. StopMoveScan clears it, and the
                // wait loop below reacts by halting and resetting the head.
                Common.TractorsMoving = true; // this does the CrawlerRunning
                Common.StopTractors = false;
                MoveRMS_SendCommand(RMS_Drive_Distance_Y_in_mm, RMS_Direction_To_Move, false);
                // Polls the crawler until it stops reporting Busy, pumping events so that a stop
                // request can be processed during the drive.
                while (CommonDevices.RMScrawler.Ready() == RMSConnection.Busy)
                {
                    Common.RMSinUSE = true;
                    Application.DoEvents();

                    // Another handler cleared TractorsMoving while the drive was running. The
                    // nudge is stopped, the head is reset and the wait is abandoned.
                    if (!Common.TractorsMoving)
                    {
                        CommonDevices.RMScrawler.RMS_NudgeScanHead_Stop();
                        CommonDevices.RMScrawler.Resethead();
                        Application.DoEvents();
                        break;
                    }
                }

                // Reached after both a normal finish and a stop, so the flags and button text are
                // restored in both cases.
                Common.TractorsMoving = false;
                button3D_Drive_Y.Text_Button = Originalbutton_Drive_Y;

                Common.RMSinUSE = false;
            }
        }

        /// <summary>
        /// Hard stop. Clearing DoScan and MovmentDemoRunning makes every scan loop here exit at its
        /// next check. TractorsMoving is cleared and StopTractors set, then the unit is power
        /// cycled through CBProcedures. ResetScan calls this when asked to reset the RMS.
        /// </summary>
        public void StopMoveScan()
        {
            Common.DoScan = false; //set this so whole thing stops
            MovmentDemoRunning = false;

            Common.TractorsMoving = false;
            Common.StopTractors = true;
            CommonDevices.CBProcedures.PowerCycle();
            Common.RMSinUSE = false;
        }

        /// <summary>
        /// Returns false only when Cal.CheckIfSameRMS reports a different unit and USB is
        /// available. In that case data capture is switched off, the head model is marked not found
        /// and Start Scan is disabled until a calibration. When USB is unavailable it returns true
        /// even if the unit differs.
        /// </summary>
        public bool CheckIf_RMS_HasChanged()
        {
            if (CommonDevices.Cal.CheckIfSameRMS() == false)
            {
                if (Common.USB_Available)
                {
                    Common.GetDataFlag = false;
                    Program.LogDebugLine("Common.GetDataFlag CheckIf_RMS_HasChanged");
                    // With the model set to ScanHead_NOTFOUND, isScannerTypeKnown and
                    // isScannerAvailable report no scanner until ACTION_Calibration_Procedure sets
                    // it again.
                    Common.LengthOfScanHeadScanable = ScanHeadModel.ScanHead_NOTFOUND;
                    Common.StartScanButtonEnabled = false;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Retries one capture sweep until it succeeds. The first three attempts run directly.
        /// Attempts 4 to 11 are each preceded by a device reset and a 100 ms pause. After an 11th
        /// failure one more reset runs and the loop exits, so there are at most 11 calls. A cleared
        /// DoScan ends the loop before the next call. The result is that of the last call, or false
        /// if none ran.
        /// </summary>
        private bool StartScanSweep(float Additional_mm, bool ChangeDirection)
        {
            int Attempts = 0;
            bool Success = false;
            while (Success == false)
            {
                if (!Common.DoScan)
                {
                    break;
                }
                if (Attempts > 2)
                {
                    CommonDevices.RMSProcedures.RMS_ResetDevice();
                    Thread.Sleep(100);
                }
                if (Attempts > 10)
                {
                    break;
                }
                Attempts++;
                Common.CScan_SaveEveryPosition = HorizontalAxisScanResolution; ;
                Success = CommonDevices.RMSProcedures.RMS_SingleScanRun_PresetSettings_CaptureScan((int)Additional_mm, ChangeDirection, HorizontalAxisScanResolution); ;
            }
            return Success;
        }

        /// <summary>
        /// Moves the tractor one step along Y during a single-crystal scan. It does nothing once
        /// the scan is stopped or while Common.CScan_VerticalIncrement is not positive. The
        /// single-crystal loop passes that same value as VerticalIncrement.
        /// </summary>
        private static void RMSMove(float VerticalIncrement, ScanTravelDirection DirectionOfTravelCScan, int speedofTravelY)
        {
            if (!Common.DoScan)
            {
                return;
            }

            if (Common.CScan_VerticalIncrement > 0)
            {
                // StopMoveScan leaves StopTractors set, so it is cleared before each drive.
                Common.StopTractors = false;
                float speed = CalculateTravelSpeed(speedofTravelY);

                CommonDevices.RMSProcedures.RMS_Drive_Tractor(VerticalIncrement, DirectionOfTravelCScan, true, speed);
            }
        }

        /// <summary>
        /// One horizontal capture sweep. The sweep's result is not checked. It is followed by a
        /// wait for the head's overhead, split into ten slices so that events are pumped and a stop
        /// is noticed within one slice.
        /// </summary>
        private static void RMSSweep(bool ChangeDirection)
        {
            Common.CScan_SaveEveryPosition = HorizontalAxisScanResolution; ;
            CommonDevices.RMSProcedures.RMS_SingleScanRun_PresetSettings_CaptureScan(0, ChangeDirection, HorizontalAxisScanResolution);

            //Overhead
            int overhead = (int)Math.Round(0.008 * Common.Motor_High_speed_value * Common.CScanWidth, 0) + 5;
            // Overhead example: Motor_High_speed_value 100 and CScanWidth 500 give round(0.008 ×
            // 100 × 500) + 5 = 405 ms. Each slice is 405 / 10 = 40 ms in integer division, so the
            // loop sleeps 400 ms in total.
            int SleepAmount = 10;
            for (int Count = 0; Count < SleepAmount; Count++)
            {
                System.Threading.Thread.Sleep((overhead / SleepAmount));
                System.Windows.Forms.Application.DoEvents();
                if (!Common.DoScan)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the control to its idle state after a scan ends, is abandoned or is refused. It
        /// clears the scan flags, records StopTime and clears the pause state. When ResetRMS is
        /// true it also runs StopMoveScan, which power cycles the unit. ACTION_StartScan can reach
        /// this more than once on the same exit.
        /// </summary>
        public void ResetScan(bool ResetRMS)
        {
            MovmentDemoRunning = false;
            Common.DoScan = false;
            StopTime = DateTime.Now;
            Common.GetDataFlag = false;
            Common.RMSinUSE = false;
            PauseScan = false;

            if (ResetRMS)
            {
                StopMoveScan();
            }

            button3D_PauseScan.Enabled = false;
            ResetPauseButton();
            button3D_ResetToZero.Enabled = true;
            button3D_ReturnToHome.Enabled = true;
            button3D_StartScan.Enabled = true;
            button3D_StartScan.Text_Button = "Start Scan";
            // The same event is raised when a scan starts, both times with null arguments. The two
            // cases differ only in the state set just before: DoScan is false here and true at the
            // start.
            RMS_Mantis_Gekko_Control_StartedScan(this, null);
            EnablePanelControls(true);
            Program.LogDebugLine("Scan Finished");
            // This re-enables the manual controls only when the RMS head status is set; otherwise
            // they are explicitly disabled.
            JoystickUI_Temporary_Enable(true);

        }

        /// <summary>
        /// Text for the checklist's travel-direction row. The two reverse styles give "Reverse";
        /// every other value, including unknown ones, gives "Forwards".
        /// </summary>
        public string GetDirection()
        {
            switch (RMS_ScanStyle)
            {
                case Common.ScanStyle.Normal_Forward:
                    return "Forwards";
                case Common.ScanStyle.Normal_Reverse:
                    return "Reverse";
                case Common.ScanStyle.Raster_PaintBrush_Forward:
                    return "Forwards";
                case Common.ScanStyle.Raster_PaintBrush_Reverse:
                    return "Reverse";
                default:
                    return "Forwards";
            }
        }

        /// <summary>
        /// Some Wait, and check procedurs to keep things humming
        /// </summary>
        private RMSConnection WaitForRMS()
        {
            // Polls the crawler every 50 ms while it is Busy. If the head is lost, the RMS box is
            // power cycled and DoScan cleared before returning. If USB is lost, MovmentDemoRunning
            // is cleared. When no scan or demo is active it returns after one poll, so callers can
            // get Busy back.
            RMSConnection returnvalue = RMSConnection.Busy;
            ReconnectCount = 100;
            while (returnvalue == RMSConnection.Busy)
            {
                returnvalue = CommonDevices.RMScrawler.Ready();
                Application.DoEvents();
                Thread.Sleep(50); // Stops rs232 flooding
                if (returnvalue == RMSConnection.RMSHeadLost)
                {
                    CommonDevices.RMSbox.CyclePower();
                    Program.LogDebugLine("RMSHeadLost");
                    Common.DoScan = false;
                    return returnvalue;
                }
                if (returnvalue == RMSConnection.USBLost)
                {
                    MovmentDemoRunning = false;
                    return RMSConnection.USBLost;
                }
                // When this runs after ResetScan has cleared both flags, as in the final check of
                // ACTION_StartScan, only a single poll's result is reported.
                if (!MovmentDemoRunning || !Common.DoScan)
                {
                    return returnvalue;
                }
                ReconnectCount--;
            }
            return returnvalue;
        }

        /// <summary>
        /// used during scanning, cant use the joystick so disable it, and enable the manual movement instead
        /// </summary>
        private void JoystickUI_Temporary_Enable(bool Enable)
        {
            // Acts only when the requested state differs from ManualUIEnabled. Enabling turns the
            // manual options on only if the RMS head status is set, and turns them off otherwise.
            // Disabling turns them off only if they are currently on.
            if (Enable)
            {
                if (ManualUIEnabled == false)
                {
                    if (GetStatus(Status_RMSHead))
                    {
                        EnableManualUIOptions(true);
                    }else
                    {
                        EnableManualUIOptions(false);
                    }
                }
            }
            else
            {
                if (ManualUIEnabled == true)
                {
                    EnableManualUIOptions(false);
                }
            }
        }

        /// <summary>
        /// When the RMS is unavailable it shows a modal error, clears AlreadyCalibrated and returns
        /// false.
        /// </summary>
        private bool isRMSAvailabe()
        {
            if (!Common.RMS_Available)
            {
                MessageFormTouch messageFormTouch = new MessageFormTouch();
                messageFormTouch.ShowDialog("RMS unavailable, please check connections", "Error", MessageBoxButtons.OK);
                Common.AlreadyCalibrated = false;
                return false;
            }
            return true;
        }

        #endregion RMS Movements

        #region Scan Functions

        /// <summary>
        /// Runs a whole scan on the UI thread and returns only when the scan is over. Every wait
        /// inside pumps DoEvents, so the Stop, Pause and joystick controls keep working while it
        /// runs.
        /// </summary>
        private void ACTION_StartScan()
        {
            // With the RMS unavailable or comms closed, the UI is reset only if no scan is in
            // progress; otherwise the call returns with nothing changed.
            if (!Common.RMS_Available || Common.CommsOpen == 0)
            {
                if (!Common.DoScan)
                {
                    ResetScan(true);
                    return;
                }
                return;
            }

            Application.DoEvents();
            // If MovmentDemoRunning is already true, a scan loop is active in an outer call. The
            // else branch at the end then stops it with ResetScan(true), which clears the flags
            // that loop polls.
            if (!MovmentDemoRunning)
            {
                CurrentHorPosition = 0;
                CurrentVertPosition = 0;
                button3D_StartScan.Enabled = false;

                #region GUI Checks - before scanning procedure can commence

                // The user's DisengageSensors choice is kept in DisengageSensors_temp and forced
                // off during the checks. Each early return below puts it back.
                DisengageSensors_temp = Common.DisengageSensors;
                Common.DisengageSensors = false; // disengage mode starts off
                Common.DoScan = false;

                // Waits with no time limit until the crawler reports that it is no longer busy.
                while (CommonDevices.RMScrawler.Ready() == RMSConnection.Busy)
                {
                    Application.DoEvents();
                }

                try
                {
                    // Make sure C-Scan is set up properly
                    if (Program.ParentForm != null)
                    {
                        // A different unit was detected, so calibration runs and this scan is
                        // abandoned. The user must press Start Scan again afterwards.
                        if (!CheckIf_RMS_HasChanged())
                        {
                            // This is done to make sure no movements are possible during
                            // recallibration
                            ACTION_Calibration_Procedure();
                            return;
                        }

                        // A new C-Scan is created only when the head model is known or sensors are
                        // disengaged. If the user declines or creation fails, the start is
                        // abandoned.
                        if ((Common.LengthOfScanHeadScanable != ScanHeadModel.ScanHead_NOTFOUND) || DisengageSensors_temp)
                        {
                            if (!Program.ParentForm.ChildForm_CScanForm.CreateNewScan(false))
                            {
                                Common.DisengageSensors = DisengageSensors_temp;
                                button3D_StartScan.Enabled = true;
                                return;
                            }
                        }
                        ChangeRMSPicture(Common.LengthOfScanHeadScanable);
                    }
                    else
                    {
                        //if RMS arm movements are done and RMS available, cause possibility of damage
                        if (Common.RMS_Available)
                        {
                            if (!CheckIf_RMS_HasChanged())
                            {
                                // This is done to make sure no movements are possible during
                                // recallibration
                                ACTION_Calibration_Procedure();
                                return;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // Any exception during the setup above ends the start attempt here, with the
                    // sensor setting and Start button restored.
                    MessageFormTouch messageFormTouch = new MessageFormTouch();
                    messageFormTouch.ShowDialog("Attempt to setup new scan failed.  Please do setup new scan manually in C-Scan window", "Error", MessageBoxButtons.OK);
                    Common.DisengageSensors = DisengageSensors_temp;
                    button3D_StartScan.Enabled = true;
                    return;
                }
                if (!isRMSAvailabe())
                {
                    Common.DisengageSensors = DisengageSensors_temp;
                    button3D_StartScan.Enabled = true;
                    return;
                }

                #endregion GUI Checks - before scanning procedure can commence

                GetTextBoxValues();
                AutoSave();

                CommonDevices.RMSProcedures.WaitForRMSToBeReady();
                CommonDevices.RMScrawler.WaitReady();
                //set up RMS for paintbrush
                if (ScanType_StartupFlag == false)
                {

                    // Paintbrush direction setup runs only while ScanType_StartupFlag is false.
                    // The flag is set here, so later scans skip this setup unless something clears
                    // it. Single-crystal styles leave the flag unchanged.
                    switch (ScanStyle)
                    {
                        case Common.ScanStyle.Raster_PaintBrush_Forward:
                            ACTION_RMS_SetForwards_N(RMS_GravityStep_Enabled, false);
                            ScanType_StartupFlag = true;
                            break;
                        case Common.ScanStyle.Raster_PaintBrush_Reverse:
                            ACTION_RMS_SetBackwards_N(RMS_GravityStep_Enabled, false);
                            ScanType_StartupFlag = true;
                            break;
                        default:
                            break;
                    }
                }

                #region checklist before scan
                // The background is blurred while the modal checklist is shown and restored right
                // after the dialog closes.
                BlurBackground(true);
                // Check box on measurments before we go on
                MessageFormTouchCheckList messageBox = new MessageFormTouchCheckList();
                // These three lists are read in parallel by index. Every checklist row adds
                // exactly one entry to each list; image loads fall back to null on failure so the
                // indices stay aligned.
                List<string> CheckListAction = new List<string>();
                List<string> CheckListvalue = new List<string>();
                List<Image> CheckListImage = new List<Image>();
                string divertText = GetDirection();
                CheckListAction.Add("RMS: Travel direction (Y axis)");
                CheckListvalue.Add(divertText);
                CheckListImage.Add(null);

                //if not paintbrush...
                if (ScanStyle != Common.ScanStyle.Raster_PaintBrush_Forward && ScanStyle != Common.ScanStyle.Raster_PaintBrush_Reverse)
                {
                    // The forward increment applies only to single-crystal scans, so paintbrush
                    // scans omit this row.
                    CheckListAction.Add("RMS: Forward increment (Y axis)");
                    CheckListvalue.Add(textBox_Y_Increment.Text + " " + Common.MeasurmentCurrentString);
                    CheckListImage.Add(null);
                }
                // A positive probe offset shows the offset value; otherwise the user is asked to
                // confirm the probe was reset to zero.
                if (Common.MultiChannelConfig_Current_Settings.RMS_Probe_Offset_in_mm > 0)
                {
                    CheckListAction.Add("RMS: Probe offset (X axis)");
                    CheckListvalue.Add(textBox_X_Probe_Start_Offset.Text + " " + Common.MeasurmentCurrentString);
                    CheckListImage.Add(null);
                }
                else
                {
                    CheckListAction.Add("RMS: Probe reset to zero?");
                    CheckListvalue.Add("");
                    CheckListImage.Add(null);
                }
                CheckListAction.Add("PELNOTOR: Encoders reset on the PELNOTOR Capture software?");
                CheckListvalue.Add("");
                try
                {
                    CheckListImage.Add(EmbeddedResources.LoadImage("RMS_UI.Graphics.RAZ.png"));
                }
                catch
                {
                    CheckListImage.Add(null);
                }
                CheckListAction.Add("PELNOTOR: Press play button in PELNOTOR Capture software before starting RMS scan");
                CheckListvalue.Add("");
                try
                {
                    CheckListImage.Add(EmbeddedResources.LoadImage("RMS_UI.Graphics.play.png"));
                }
                catch
                {
                    CheckListImage.Add(null);
                }

                // The clearance row appears only for paintbrush scans with the gravity step
                // enabled, vertical orientation and a nonzero step, the same conditions under
                // which the paintbrush path adds the step to the run length.
                if (
                    ScanStyle == Common.ScanStyle.Raster_PaintBrush_Forward ||
                    ScanStyle ==Common.ScanStyle.Raster_PaintBrush_Reverse )

                {
                    if (RMS_GravityStep_Enabled)
                    {
                        if (RMS_Gravity_Orientation.Instance.Orientation == RMS_Gravity_Orientation.RMSGravityOrientation.Vertical)
                        {
                            if (Common.MultiChannelConfig_Current_Settings.RMS_GravityStep_in_mm != 0)
                            {
                                 string gravityStepText = measurementText.ChangeMeasurmentTextBox(Common.MultiChannelConfig_Current_Settings.RMS_GravityStep_in_mm);

                                CheckListAction.Add("RMS: Ensure crawler has " + gravityStepText + " " + Common.MeasurmentCurrentString + " clearence at the start and end of scan area.  See help section during orientation selection for more information");
                                CheckListvalue.Add("");
                                try
                                {
                                    CheckListImage.Add(EmbeddedResources.LoadImage("RMS_UI.Graphics.Help.png"));
                                }
                                catch
                                {
                                    CheckListImage.Add(null);
                                }

                            }
                        }
                    }
                }
                DialogResult resultCheckList = messageBox.ShowDialog(CheckListAction,
                                                     CheckListvalue,
                                                     CheckListImage,
                                                     "Scanning Checklist", "Do you want to begin the scan?",
                                                     MessageBoxButtons.YesNo,false);
                BlurBackground(false);
                // Any answer other than Yes abandons the scan through ResetScan(false), without
                // power cycling the unit.
                if (resultCheckList != DialogResult.Yes)
                {
                    ResetScan(false);
                    return;
                }
                #endregion checklist before scan

                #region Set up UI

                //This completes all the remaining things required to set up the scanner 
                Common.DoScan = true;
                Common.NumberOfCaptures = 0;


                CommonDevices.RMSProcedures.WaitForRMSToBeReady();
                // The firmware number read here decides which path MoveScanHead takes for the
                // probe-offset move below.
                Common.FirmwareVersion = CommonDevices.RMSProcedures.RMS_GetFirmwareVersionNumber();

                EnablePanelControls(false);
                Common.GetDataFlag = true;
                button3D_StartScan.Text_Button = "Stop Scan";
                RMS_Mantis_Gekko_Control_StartedScan(this, null);
                button3D_PauseScan.Enabled = true;
                button3D_ResetToZero.Enabled = false;
                button3D_ReturnToHome.Enabled = false;

                // From here on the scan loops can run, and a re-entrant call of this method takes
                // the stop branch.
                MovmentDemoRunning = true;
                Application.DoEvents();
                // The user's sensor setting is restored now that the checks are done. With sensors
                // disengaged, the head direction is set to RightToLeft.
                Common.DisengageSensors = DisengageSensors_temp;

                if (Common.DisengageSensors)
                {
                    Common.Direction = ScanDirection.RightToLeft;
                }

                CurrentVertPosition = 0;

                //joystick stuff
                bool DoORLoop = false;

                // With a positive offset, the head is first moved by the offset in whole
                // millimetres, since the cast truncates (12.7 becomes 12). The scan then continues
                // only if the user confirms.
                if (RMS_Probe_Offset_in_mm > 0)
                {
                    MoveScanHead((int)RMS_Probe_Offset_in_mm,
                                 300,
                                 Common.ScanDirection.LeftToRight);
                    CommonDevices.RMSProcedures.WaitForRMSToBeReady();

                    // Inform the user that the probe has been offset; YES switches
                    // the Disengage sensor to True
                    MessageFormTouch MB = new MessageFormTouch();
                    if (MB.ShowDialog("Probe has been offset.  Ready to commence scan?",
                                        "Probe Offset",
                                        MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        Common.DisengageSensors = true;
                    }
                    else
                    {
                        ResetScan(false);

                        return;
                    }
                }

                ACTION_RMS_ResetScan();
                // Each scan starts from the configured start direction. The paintbrush loop then
                // flips RMS_Direction_To_Travel after every tractor run.
                RMS_Direction_To_Travel = RMS_Direction_To_Travel_Start;
                // The length is truncated to whole millimetres. Normal styles take the
                // single-crystal length and the others take the paintbrush length.
                if (RMS_ScanStyle == Common.ScanStyle.Normal_Forward || RMS_ScanStyle == Common.ScanStyle.Normal_Reverse)
                {
                    Common.RMS_Vertical_Length_in_mm = (int)RMS_Vertical_Length_in_mm_SC;
                }
                else
                {
                    Common.RMS_Vertical_Length_in_mm = (int)RMS_Vertical_Length_in_mm_PA;
                }
                //RMS_Vertical_Length_in_mm is scan length mm for Single Crystal scan, but only half this for Paintbrush scan since it will make one full sweep and return.
                CommonDevices.RMSProcedures.WaitForRMSToBeReady();

                //Start off Horizontal Position at Probe Offset - so that C-Scan knows where to start from
                CurrentHorPosition = RMS_Probe_Offset_in_mm;

                // The joystick tab is locked for the scan; the pause handling in the loops enables
                // joystick control while paused.
                tabPage_Joystick.Enabled = false;
                button3D_PauseScan.Enabled = true;
                button3D_StartScan.Enabled = true;
                button3D_ResetToZero.Enabled = false;
                button3D_ReturnToHome.Enabled = false;

                //ScanTime stuff
                Common.InspectionDetails.StartTime = new DateTime();
                Common.InspectionDetails.StartTime = System.DateTime.Now;
                // Time_StartScan keeps the same start time stored in the inspection details.
                Common.Time_StartScan = Common.InspectionDetails.StartTime;
                button3D_PauseScan.Enabled = true;

                JoystickUI_Temporary_Enable(false);

                //Start Scan timer
                ScanTimer = new System.Windows.Forms.Timer();
                // A Windows Forms timer raises Tick on the UI thread only when messages are
                // processed. Here that happens inside the DoEvents calls of the scan loops, so the
                // label updates at that pace.
                ScanTimer.Interval = 10; //every 10 miliseconds
                ScanTime_Initial = DateTime.Now;

                // A new timer is created for each scan; it is stopped and disposed after the scan
                // loops end.
                ScanTimer.Tick += ScanTimer_Tick;
                ScanTimer.Start();
                #endregion Set up UI

                #region Single Crystal
                // Single-crystal scan: the head sweeps across, then the tractor advances one
                // vertical increment, repeated until the end test or a stop.
                if (ScanStyle == Common.ScanStyle.Normal_Forward || ScanStyle ==Common.ScanStyle.Normal_Reverse)
                {
                    Program.LogDebugText("RMS Single Crystal Z sweep");
                    SetArmSpeed(ArmSpeed.GetravelSpeedOption(), Common.LengthOfScanHeadScanable);

                    SetTravelSpeed(TractorSpeed_mm_per_sec);

                    Common.CScan_VerticalIncrement = RMS_Vertical_Increment_in_mm;

                    Common.CScanWidth = (int)RMS_Scan_Width_in_mm;
                    Common.CScanLength = Common.RMS_Vertical_Length_in_mm;
                    Common.DirectionOfTravelCScan_DuringScan = GetSingleChanelTravelDirection();


                    // The estimate is computed only to be logged.
                    DateTime TimeRemaining = Utilities.EstimatedTimeofArrival(Common.CScanLength,
                                                      Common.CScanWidth,
                                                      Common.CScan_VerticalIncrement,
                                                      Common.CScan_SaveEveryPosition);

                    Program.LogDebugLine("   ETA: " + TimeRemaining.ToShortTimeString() + " " + TimeRemaining.ToShortDateString());

                    long Remainder = 0;
                    try
                    {
                        Math.DivRem((long)Common.CScanLength, (long)Common.CScan_VerticalIncrement, out Remainder);
                    }
                    catch (Exception)
                    {

                    }

                    Common.DoScan = true;

                    int SweepCount = 0;

                    ResetPauseButton();

                    // The sweep count is reset and the planned number of sweeps published before
                    // the loop starts.
                    CommonDevices.RMSProcedures.RMS_Setup_Single_Crystal_Tractor(speedOfTravelY);
                    Common.SweepCount = SweepCount;
                    Common.NumberOfVerticalSweeps = Common.CScanLength;

                    // A right-to-left comb adds one extra sweep before the first loop pass.
                    if (MovmentDemoRunning)
                    {
                        if (CombScanning == Common.CombScanning.Comb_Right_To_Left)
                        {
                            RMSSweep(true);
                        }
                    }
                    // Each pass makes one sweep, or two (out and back) unless the comb is left to
                    // right. It then counts the pass, waits out any pause, checks for the end and
                    // moves the tractor one increment.
                    while (MovmentDemoRunning)
                    {
                        if (Common.DoScan)
                        {
                            RMSSweep(true);
                        }
                        else
                        {
                            break;
                        }
                        if (!Common.DoScan)
                        {
                            break;
                        }
                        if (CombScanning != Common.CombScanning.Comb_Left_To_Right)
                        {
                            RMSSweep(true);
                            if (!Common.DoScan)
                            {
                                break;
                            }
                        }

                        SweepCount += 1;
                        Common.SweepCount = SweepCount;

                        // On entering a pause, the timer stops and the joystick takes over, once
                        // per pause since DoORLoop records that it was done. The next lines undo
                        // this on resume. Stopping during a pause clears MovmentDemoRunning.
                        while (Common.PauseScan)
                        {
                            if (DoORLoop == false)
                            {
                                ScanTimer.Enabled = false;

                                radioButton_JoyEnable.Checked = true;
                                JoystickEnable();
                                JoystickUI_Temporary_Enable(true);
                            }
                            Application.DoEvents();
                            Thread.Sleep(10);
                            if (!Common.DoScan)
                            {
                                MovmentDemoRunning = false;
                                break;
                            }

                            DoORLoop = true;
                        }
                        ScanTimer.Enabled = true;
                        if (DoORLoop)
                        {
                            JoystickUI_Temporary_Enable(false);
                            DoORLoop = false;
                        }

                        //Check if end of scan
                        if (SweepCount > (Common.CScanLength / Common.CScan_VerticalIncrement))
                        {
                            // End test example: CScanLength 100 with an increment of 10 gives a
                            // quotient of 10. Passes 1 to 10 each move the tractor, and pass 11
                            // (SweepCount 11) ends the scan before any move, so there are 11
                            // passes and 10 moves.
                            Common.DoScan = false;
                        }

                        if (!Common.DoScan)
                        {
                            ResetScan(false);
                            MovmentDemoRunning = false;
                            break;
                        }


                        // The same travel direction is used on every step, so a single-crystal
                        // scan advances one way only.
                        RMSMove(Common.CScan_VerticalIncrement, Common.DirectionOfTravelCScan_DuringScan, speedOfTravelY);

                        // CurrentVertPosition is the running Y position passed to the C-Scan; it
                        // grows by the increment after each move.
                        CurrentVertPosition = CurrentVertPosition + Common.CScan_VerticalIncrement;
                    }

                    #endregion Single Crystal

                    #region Paintbrush
                }
                else //Paintbrush
                {
                    Common.CScan_SaveEveryPosition = 1; //This value is set to one for paintbrushes
                    // Paintbrush scans always use the medium arm speed, whatever travel speed
                    // option is chosen.
                    SetArmSpeed(Speed_Arm.ArmSpeed.Medium, Common.LengthOfScanHeadScanable);
                    SetTravelSpeed(TractorSpeed_mm_per_sec);

                    RMSScanCalculations RMSCalcs = new RMSScanCalculations();

                    // The number of probe steps is the whole number of tractor moves from the
                    // calculation, minus one. It caps the tractor runs in the loop below.
                    Common.NoProbeShifts = RMSCalcs.CalcNumberOfTractorMoves_Whole((int)Common.LengthOfScanHeadScanable,
                                                                                    RMS_Scan_Width_in_mm,
                                                                                    RMS_Probe_width_in_mm,
                                                                                    RMS_Probe_Step_in_mm,
                                                                                    RMS_Probe_Offset_in_mm) - 1; //added to turn from rounding up to rounding down
                    Common.Count_TractorMoves = 0;
                    Common.Count_ProbeShifts = 0;
                    JoystickUI_Temporary_Enable(false);

                    // With the gravity step in vertical orientation, the tractor first backs off
                    // by the step, opposite to the travel direction. The run length then grows by
                    // twice the step: for example, 500 mm with a 20 mm step becomes 540 mm.
                    if (RMS_GravityStep_Enabled)
                    {
                        if (RMS_Gravity_Orientation.Instance.Orientation == RMS_Gravity_Orientation.RMSGravityOrientation.Vertical)
                        {
                            int GravityStep = (int)RMS_GravityStep_in_mm;
                            Common.ScanTravelDirection ScanDirection = new Common.ScanTravelDirection();
                            if (RMS_Direction_To_Travel == Common.ScanTravelDirection.Forwards)
                            {
                                ScanDirection = Common.ScanTravelDirection.Backwards;
                            }
                            else
                            {
                                ScanDirection = Common.ScanTravelDirection.Forwards;
                            }

                            // A lost USB link clears MovmentDemoRunning here, so the paintbrush
                            // loop below never starts.
                            if (WaitForRMS() == RMSConnection.USBLost)
                            {
                                MovmentDemoRunning = false;
                            } //this is because we are going to start the tractor moving

                            if (Common.CScan_VerticalIncrement > 0)
                            {
                                Common.StopTractors = false;

                                CommonDevices.RMSProcedures.RMS_Change_Tractor_Speed(GravityStep, ScanDirection, speedOfTravelY, false);
                            }
                            Common.RMS_Vertical_Length_in_mm = Common.RMS_Vertical_Length_in_mm + (2 * GravityStep); // Added so the scan moves past the top of the part slightly, then returns to beginning to continue scanning.
                        }
                    }

                    // Each unpaused pass reopens the crawler and box connections and drives the
                    // full run length. It then waits the estimated travel time and for the crawler
                    // to be ready, flips direction and, unless the run limit is reached, steps the
                    // probe sideways.
                    while (MovmentDemoRunning)
                    {
                        // While not paused, DoScan is forced true and the connections are closed
                        // and reopened at the start of every pass.
                        if (PauseScan==false)
                        {
                            Application.DoEvents();
                            Common.DoScan = true;

                            Common.StopTractors = false;
                            CommonDevices.RMScrawler.Close();
                            CommonDevices.RMSbox.Close();
                            CommonDevices.RMScrawler.Reconnect();
                            CommonDevices.RMSbox.Reconnect();
                        }

                        if (Common.DoScan)
                        {
                            if (PauseScan==false)
                            {
                                //Vertical Motion

                                ScanTimer.Enabled = true;
                                if (DoORLoop)
                                {
                                    JoystickUI_Temporary_Enable(false);
                                    DoORLoop = false;
                                }
                                tabPage_Joystick.Enabled = false;
                                if (WaitForRMS() == RMSConnection.USBLost)
                                {
                                    break;
                                }

                                if (!MovmentDemoRunning)
                                {
                                    ResetScan(false);
                                    break;
                                }

                                if (Common.CScan_VerticalIncrement > 0)
                                {
                                    Common.StopTractors = false;

                                    CommonDevices.RMSProcedures.RMS_Change_Tractor_Speed((int)Common.RMS_Vertical_Length_in_mm, RMS_Direction_To_Travel, speedOfTravelY, false);
                                }

                                // Estimated run time example: speedOfTravelY 400 and a length of
                                // 500 give 400 / 20 × 0.001 × 500 × 100 = 1000 ms.
                                int EstimatedMovementTimeMS = (int)Math.Truncate((speedOfTravelY / 20 * Math.Pow(10, -3) * Common.RMS_Vertical_Length_in_mm) * 100);

                                // Both counters are read so the elapsed time starts at zero. The
                                // loop then compares the elapsed counter time, scaled by
                                // CPU_Frequency and treated as seconds, against the millisecond
                                // estimate.
                                QueryPerformanceCounter(ref CPU_TimeoutCycle1);
                                QueryPerformanceCounter(ref CPU_TimeoutCycle2);

                                CPU_TimeouCalculation = 0;


                                while (CPU_TimeouCalculation * 1000 < EstimatedMovementTimeMS)
                                {
                                    QueryPerformanceCounter(ref CPU_TimeoutCycle2);
                                    CPU_TimeouCalculation = (CPU_TimeoutCycle2 - CPU_TimeoutCycle1) / (double)CPU_Frequency;

                                    Thread.Sleep(1);
                                    Application.DoEvents();
                                    // Leaving early on a stop, or when GetDataFlag is cleared as
                                    // CheckIf_RMS_HasChanged does, ends the timed wait; the
                                    // crawler waits below still run.
                                    if (!MovmentDemoRunning || !Common.DoScan || !Common.GetDataFlag)
                                    {
                                        break;
                                    }
                                    // moved this to a while loop so the GUI doesnt hang
                                }

                                // After the estimated time, this still blocks until the crawler
                                // stops being busy, then waits for its ready state.
                                if (WaitForRMS() == RMSConnection.USBLost)
                                {
                                    break;
                                }

                                CommonDevices.RMScrawler.WaitReady();
                                Thread.Sleep(10);

                                // A forwards run adds the run length to the Y position and a
                                // backwards run subtracts it, so each out-and-back pair returns to
                                // the same Y position.
                                if (RMS_Direction_To_Travel == Common.ScanTravelDirection.Forwards)
                                {
                                    CurrentVertPosition = CurrentVertPosition + Common.RMS_Vertical_Length_in_mm;
                                    RMS_Direction_To_Travel = Common.ScanTravelDirection.Backwards;
                                }
                                else
                                {
                                    CurrentVertPosition = CurrentVertPosition - Common.RMS_Vertical_Length_in_mm;
                                    RMS_Direction_To_Travel = Common.ScanTravelDirection.Forwards;
                                }

                                // The limit is checked before counting. With NoProbeShifts 3, runs
                                // happen at counts 0 to 3, giving four tractor runs and three
                                // probe steps, and the loop ends after the fourth run.
                                if (Common.Count_TractorMoves >= Common.NoProbeShifts)
                                {
                                    break;
                                }

                                Common.Count_TractorMoves = Common.Count_TractorMoves + 1;
                                if (!Common.DoScan)
                                {
                                    break;
                                }

                                if (MovmentDemoRunning)
                                {
                                    int horPositionSpeed = 500;
                                    Common.Direction = ScanDirection.LeftToRight;
                                    Common.CScan_SaveEveryPosition = HorizontalAxisScanResolution; ;
                                    // Probe step: the head moves sideways by the probe step at
                                    // speed 500, and the horizontal position and step count
                                    // follow.
                                    CommonDevices.RMSProcedures.RMS_SingleScanRun_PresetSettings_CaptureScan(0, false, (int)RMS_Probe_Step_in_mm, horPositionSpeed, false);
                                    CurrentHorPosition = CurrentHorPosition + RMS_Probe_Step_in_mm;
                                    Common.Count_ProbeShifts = Common.Count_ProbeShifts + 1;
                                }

                                // NumberOfCaptures counts completed tractor runs that were
                                // followed by a probe step.
                                Common.NumberOfCaptures++;

                            }
                            else //Pause scan
                            {
                                // Pause handling, as in the single-crystal loop: the timer stops
                                // and the joystick takes over once per pause; a stop while paused
                                // ends the loop.
                                if (DoORLoop == false)
                                {
                                    ScanTimer.Enabled = false;

                                    radioButton_JoyEnable.Checked = true;
                                    JoystickEnable();
                                    JoystickUI_Temporary_Enable(true);
                                }
                                Application.DoEvents();
                                Thread.Sleep(10);
                                if (!Common.DoScan)
                                {
                                    MovmentDemoRunning = false;
                                    break;
                                }

                                DoORLoop = true;
                            }
                        }
                    }
                }
                #endregion Paintbrush
                // Both scan loops end here. Stop requests that already ran ResetScan cause it to
                // run again, which leaves the same idle state.
                ResetScan(false);

                ScanTimer.Stop();
                ScanTimer.Dispose();
            }
            else
            {
                // Second call while a scan was running: this resets with a power cycle, which
                // makes the outer scan loop exit.
                ResetScan(true);

                ScanTimer.Stop();
                ScanTimer.Dispose();
            }


            // The connection is checked once more so the user is told if the scan ended because
            // USB or the head was lost.
            switch (WaitForRMS())
            {
                case RMSConnection.USBLost:
                    TouchMB.ShowDialog("USB has been disconnected during scan.", "USB Disconnected", MessageBoxButtons.OK);
                    break;
                case RMSConnection.RMSHeadLost:
                    TouchMB.ShowDialog("RMS head has been lost, please check emergency stop on Joystick.", "RMS head lost", MessageBoxButtons.OK);
                    break;
                default:
                    break;
            }
            return;
        }

        private void UpdateTimeCounter(TimeSpan timeSpan)
        {
            // The third field is hundredths of a second, from 0 to 99.
            // Minutes are total minutes, so they are not capped at 59.
            int milseconds = timeSpan.Milliseconds / 10;
            // Example: 83.456 s gives TotalMinutes 1.39 (shown as 01), Seconds 23 and 456 / 10 =
            // 45, so "01:23:45".
            TotalScanTime = string.Format("{0:00}:{1:00}:{2:00}",
                                    (int)timeSpan.TotalMinutes,
                                    timeSpan.Seconds,
                                    milseconds);
            if (Common.MultiChannelConfig_Current_Settings.RMS_ScanStyle == Common.ScanStyle.Normal_Forward ||
                Common.MultiChannelConfig_Current_Settings.RMS_ScanStyle == Common.ScanStyle.Normal_Reverse)
            {
                // Single-crystal scans also show the sweep number against the planned total, using
                // the same quotient as the loop's end test.
                label_ScanTime.Text = ScanTimeTextPreFix + TotalScanTime + Common.CrLf + "Sweep number :" + Common.SweepCount.ToString() + " of " + (Common.CScanLength / Common.CScan_VerticalIncrement).ToString();
            }
            else
            {
                label_ScanTime.Text = ScanTimeTextPreFix + TotalScanTime;
            }
        }

        /// <summary>
        /// Elapsed time since the scan started is recomputed on each tick, and the label update
        /// goes through InvokeUI.
        /// </summary>
        private void ScanTimer_Tick(object sender, EventArgs e)
        {
            ScanTime_Now = DateTime.Now;
            ScanTime_Current = ScanTime_Now - ScanTime_Initial;

            InvokeUI(new Action(() => UpdateTimeCounter(ScanTime_Current)));
        }

        /// <summary>
        /// Toggles the pause state and copies it into Common.PauseScan, which both scan loops poll.
        /// A pause therefore takes effect only at the loop's next checkpoint, after the current
        /// movement, as the button text says.
        /// </summary>
        public void PauseScanAction()
        {
            PauseScan = !pauseScan;
            Common.PauseScan = PauseScan;
            InvokeUI(new Action(() => UpdatePauseButton()));
        }

        private void button_PauseScan_Click(object sender, EventArgs e)
        {
            PauseScanAction();
        }

        /// <summary>
        /// Clears the pause in both places, so a new or reset scan never begins paused.
        /// </summary>
        private void ResetPauseButton()
        {
            PauseScan = false;
            Common.PauseScan = PauseScan;
            InvokeUI(new Action(() => UpdatePauseButton()));
        }

        /// <summary>
        /// Repeat Last Scan is enabled only while paused, and the pause button text follows the
        /// state.
        /// </summary>
        private void UpdatePauseButton()
        {
            if (Common.PauseScan)
            {
                PauseButtonText = "Resume Scan";
                button3D_PauseScan.Text_Button = PauseButtonText;
                button3D_RepeatLastScan.Enabled = true;
            }
            else
            {
                PauseButtonText = "Pause Scan at end of movement";
                button3D_PauseScan.Text_Button = PauseButtonText;
                button3D_RepeatLastScan.Enabled = false;
            }
        }

        #endregion Scan Functions

        private void button_Drive_Y_Click(object sender, EventArgs e)
        {
            Manual_MoveRMS();
        }

        /// <summary>
        /// MoveScanHead pumps events while the tractor drives, so another click could start a
        /// second drive inside the first. The in-use flag makes such a click do nothing until the
        /// drive returns.
        /// </summary>
        public void Manual_MoveRMS()
        {
            InvokeUI(new Action(() =>
            {
                if (button_Drive_Y_Click_inUse == false)
                {
                    button_Drive_Y_Click_inUse = true;
                    GetTextBoxValues();
                    SetTravelSpeed(TractorSpeed_mm_per_sec);
                    MoveScanHead();

                    button_Drive_Y_Click_inUse = false;
                }
            }));
        }

        private void radioButton_Drive_Forwards_CheckedChanged(object sender, EventArgs e)
        {
            // Sets the direction that MoveScanHead reads for the next manual drive.
            RMS_Direction_To_Move = Common.ScanTravelDirection.Forwards;
        }

        private void radioButton_Drive_Backwards_CheckedChanged(object sender, EventArgs e)
        {
            RMS_Direction_To_Move = Common.ScanTravelDirection.Backwards;
        }

        private void label15_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Recalibrates after a unit change, with the user's consent first. It returns quietly when
        /// USB or the RMS is unavailable, or when the user cancels. After calibrating it re-enables
        /// Start Scan and refreshes limits, available width, labels, picture and scanning options.
        /// These steps run in order, and the last three depend on the head model that calibration
        /// sets.
        /// </summary>
        private void ACTION_Calibration_Procedure()
        {
            if (!Common.USB_Available) { return; }
            if (!Common.RMS_Available) { return; }
            MessageFormTouch MB = new MessageFormTouch();
            MB.ShowDialog("RMS about to sweep, stay clear of scanning head.  Continue?",
                              "Pre-Scan Setup", MessageBoxButtons.OKCancel);

            if (MB.DialogResult == DialogResult.Cancel)
            {
                return;
            }

            Common.DisengageSensors = false;
            // Sensors are re-engaged before calibrating.
            CommonDevices.Cal.CalibrateDevice(true);
            // A calibration allows the scan that CheckIf_RMS_HasChanged stopped.
            Common.StartScanButtonEnabled = true;
            button3D_StartScan.Enabled = Common.StartScanButtonEnabled;

            SetLimits();

            CheckAvailableScanWidth();

            Setup_RMS_GUI(Common.LengthOfScanHeadScanable);

            ChangeRMSPicture(Common.LengthOfScanHeadScanable);

            isScannerAvailable();
        }

        private void Setup_RMS_GUI(ScanHeadModel ScanHeadmodel)
        {
            // The two ARC models relabel the step as a probe step, disable the scan path
            // illustration and mark the tractor speed as reduced; other models get the
            // single-channel labels.
            if (ScanHeadmodel == ScanHeadModel.RMS_ARC_24_36 || ScanHeadmodel == ScanHeadModel.RMS_ARC_36_48)
            {
                label32.Text = "Probe step";
                button3D_ScanPathIllustration.Enabled = false;
                label_ScannerTravel_2.Text = "Scan: Tractor Speed (reduced for ARC)";
            }
            else
            {
                label32.Text = "Forward step (single channel)";
                button3D_ScanPathIllustration.Enabled = true;
                label_ScannerTravel_2.Text = "Scan: Tractor Speed";
            }
        }

        /// <summary>
        /// Performs a check on the scan head
        /// </summary>
        private bool isScannerTypeKnown()
        {
            // The type is known whenever calibration left a model other than ScanHead_NOTFOUND.
            if (Common.LengthOfScanHeadScanable != ScanHeadModel.ScanHead_NOTFOUND)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Enables or disables the scanning options depending on whether the head model is known,
        /// as calibration sets it and CheckIf_RMS_HasChanged clears it.
        /// </summary>
        private void isScannerAvailable()
        {
            // This is used to check if the scanner is available
            if (Common.LengthOfScanHeadScanable != ScanHeadModel.ScanHead_NOTFOUND)
            {
                EnableScanningUIOptions(true);
            }
            else
            {
                EnableScanningUIOptions(false);
            }
        }
    }
}
