/*
 * Runs a repeating exhibition scan, applies the scanner head chosen by the user, returns the
 * tractors to home, adjusts head alignment, nudges each tractor, repeats the last scan and sets
 * the tractor travel speed. The exhibition run works in two stages: a picture dialog collects the
 * mode and travel length, then a delegate passed to InvokeUI loops over sweeps until Common.DoScan
 * is cleared. Its loops call Application.DoEvents, so Stop and Pause clicks are still handled
 * while the run holds the thread. Several values are shared across these handlers:
 * CurrentVertPosition, CurrentHorPosition, MovmentDemoRunning and the Common flags.
 * CurrentVertPosition tracks how far the tractors are from home, and both homing and the
 * exhibition passes use it to drive back. Alignment values are kept within -127..127 and are sent
 * to the control box only when its firmware version is 11 or higher.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using RMS_UI.Forms;
using static RMS_UI.Program;

namespace RMS_UI.Paint_Brush_Mantis_Gekko
{
    public partial class RMS_Mantis_Gekko_Control: UserControl
    {
        /// <summary>
        /// Starts the exhibition demo. The main UI is blurred while the dialog is open and restored
        /// afterwards. Only an OK or Yes result starts the scan; every other result leaves the
        /// scanner untouched.
        /// </summary>
        private void button3D_ExhibitionMode_Click(object sender, EventArgs e)
        {
            BlurBackground(true);
            var WinExhibition = new MessageFormTouchPicture();
            // The unit label follows the display measurement setting and is passed to both the
            // message text and the dialog, so the numbers they show are read in that unit.
            string unitString = "";
            if (Common.MeasurmentDisplayType == Common.Measurment.Inches)
            {
                unitString = Common.InchString;
            }
            else
            {
                unitString = Common.MMString;
            }
            // The fixed length quoted in the message comes from DisplayMesurment on 300, labelled
            // with the unit chosen above.
            float scanLength = (float)Utilities.DisplayMesurment(300, true, false);
            string title = "Exhibition Mode";
            string messageText = "This is a repeating scan for exhibtion demonstrations with a fixed length scan of " + scanLength.ToString() + " " + unitString + ".  This scan will repeat once the area is covered or until the Stop button is pressed on the Scanning or Positioning tab." + Environment.NewLine + Environment.NewLine + "Manually Position the scanner to start on the the BOTTOM-LEFT of the sample plate as shown on the image above." + Environment.NewLine + Environment.NewLine + "Scanning will commence immedietly when OK is pressed and KEEP CLEAR from RMS head";
            // This is only the starting travel length offered in the dialog; the value the user
            // picks replaces it after the dialog closes.
            double travelSize = (float)Utilities.DisplayMesurment(100, true, false);
            // A blank 100 by 100 bitmap is passed as the picture. The dialog returns the button
            // result, and afterwards its SelectedScanningMode and travelDistance properties hold
            // the user's choices.
            DialogResult result = WinExhibition.ShowDialog(new Bitmap(100,100),title, messageText, System.Windows.Forms.MessageBoxButtons.OKCancel,true,(int)travelSize,unitString);

            // Restore main UI
            BlurBackground(false);
            // Both choices are read after the dialog closes and before the switch, so they decide
            // the branch and the length for the whole run.
            var SelectedScanningMode = WinExhibition.SelectedScanningMode;
            travelSize = WinExhibition.travelDistance;
            
            // OK and Yes fall through to the same case; all other results only break.
            switch(result)
            {
                case System.Windows.Forms.DialogResult.OK:
                case System.Windows.Forms.DialogResult.Yes:
                    // The whole run executes inside this delegate. The loops inside pump messages
                    // with Application.DoEvents so that clicks which clear Common.DoScan or set
                    // Common.PauseScan take effect mid-run.
                    InvokeUI(() =>
                    {
                        // Records whether the current pause has already switched to joystick
                        // control, so that switch happens once per pause and is undone once on
                        // resume.
                        bool DisableMainUI = false;
                        //check to see if connection is active
                        if (!isRMSAvailabe())
                        {
                            // Returning here is harmless because no scan state has been changed
                            // yet.
                            return;
                        }

                    // Check Crawler Head is Connected
                    if (Common.LengthOfScanHeadScanable == Common.ScanHeadModel.ScanHead_NOTFOUND)
                        {
                            // A head that has not been identified leaves LengthOfScanHeadScanable
                            // at ScanHead_NOTFOUND; the run is refused before any flags or
                            // positions are touched.
                            var CaptionErrorMessage = new MessageFormTouch();

                            // Show Message Box
                            CaptionErrorMessage.ShowDialog("Scanner not calibrated.  Please press 'Identify Scanner' before starting scan.", "Error", MessageBoxButtons.OK);

                            // Cleanup Window
                            CaptionErrorMessage.Dispose();
                            return;
                        }

                        // Brings the first tab to the front so the scan display is visible during
                        // the demo.
                        tabControl_Main.SelectedIndex = 0;

                    //5.0 reset scan so the system can be set to automatic orientatin
                    ResetScan(true);

                    // Reset Position
                    CurrentHorPosition = 0;
                        // Zeroing both counters makes the start position the home reference, which
                        // later homing moves measure from.
                        CurrentVertPosition = 0;

                        // Step 6 - Button Presets
                        button3D_StartScan.Enabled = false;

                        // Step 7 - Crash protection
                        DisengageSensors_temp = Common.DisengageSensors;
                        // The current value is kept in DisengageSensors_temp before the flag is
                        // cleared for the duration of the run.
                        Common.DisengageSensors = false;

                        // Step 8 - Reset Flags
                        Common.DoScan = false;

                        // Step 9 - Check for Busy
                        while (CommonDevices.RMScrawler.Ready() == FTDI_USB.RMSbase.RMSConnection.Busy)
                        {
                            // Blocks until the crawler stops reporting Busy, pumping messages
                            // meanwhile. There is no timeout, so a crawler that stays busy keeps
                            // the handler here.
                            Application.DoEvents();
                        }

                        // Step 10 - Button Text/Modes
                        button3D_StartScan.Text_Button = "Stop Scan";
                        // The start button turns into a stop control while reset and home are
                        // disabled, so no other movement command can be issued against the running
                        // scan.
                        button3D_StartScan.Enabled = true;
                        button3D_PauseScan.Enabled = true;
                        button3D_ResetToZero.Enabled = false;
                        button3D_ReturnToHome.Enabled = false;

                        // Step 13  - Start Scan Timer
                        ScanTimer = new System.Windows.Forms.Timer();
                        // A new timer is created for every run and disposed when the run ends. It
                        // ticks every 10 ms, measured from ScanTime_Initial.
                        ScanTimer.Interval = 10;
                        ScanTime_Initial = DateTime.Now;
                        ScanTimer.Tick += new System.EventHandler(ScanTimer_Tick);
                        ScanTimer.Start();

                    // Update the length of the scan in the text box so this is reflected in the display
                    int RMS_Scan_Length = Convert.ToInt32(travelSize);
                        // The chosen length is rounded by Convert.ToInt32 to the nearest integer,
                        // with ties going to the even value (for example 298.5 becomes 298 and
                        // 299.5 becomes 300). It is then stored as the vertical scan length and
                        // echoed to the text box.
                        Common.RMS_Vertical_Length_in_mm = RMS_Scan_Length;
                        textBox_Y_Travel_Distance.Text = Common.RMS_Vertical_Length_in_mm.ToString();

                    // Set variables for Exhibition Mode

                    // CScan Presets
                    Common.ScanTravelDirection MovementDirection = Common.ScanTravelDirection.Forwards;
                        // Presets for the sweep pattern. Every second position is saved, and the
                        // vertical step between horizontal sweeps is 2 mm.
                        int CScanStart_SaveEveryPosition = 2;
                        int CScan_verticalIncrement = 2; //vert distance moved between each horizontal sweep in mm
                        // The head model enum is cast to int and used directly as the scan width.
                        int DisignatedWidth = (int)Common.LengthOfScanHeadScanable;
                        // CustomSpeed, DefultStepSize and IncrementalScanLength are only consumed
                        // by the tractor-move calculation in the raster branch.
                        int CustomSpeed = 60; // speed when moving vertically
                        int fixedWidthScanLength = (int)Common.LengthOfScanHeadScanable; // specified scan width in mm
                        int DefultStepSize = 50; // step of the scan head between passes in mm
                        int IncrementalScanLength = 0;


                    // Start Scan Movment
                    MovmentDemoRunning = true;
                        // The active scan style is saved here because both branches overwrite it;
                        // it is written back after the loops end.
                        Common.ScanStyle Backup_ScanStyle = Common.MultiChannelConfig_Current_Settings.RMS_ScanStyle;
                        // Panel controls are disabled before either scan pattern starts, so
                        // settings cannot change during the run.
                        EnablePanelControls(false);

                        // CoRMS SCAN
                        if (SelectedScanningMode==MessageFormTouchPicture.ScanMode.SCUT)
                        {
                            
                            // Start scanning
                            int counter = 0;
                            // Common.SweepCount mirrors the local counter so other code can read
                            // sweep progress.
                            Common.SweepCount = counter;

                            // Selecting the horizontal pattern and refreshing the options puts the
                            // scan settings in the form this sweep branch uses.
                            radioButton_ScanPatternHorizontal.Checked = true;
                            ScanOptionRefreshSettings();
                            // Set Settings
                            Common.NumberOfVerticalSweeps = CScan_verticalIncrement;

                            // Each pass of this loop returns home and covers the full length
                            // again. This is what makes the demo repeat until it is stopped or the
                            // head is lost.
                            while (MovmentDemoRunning)
                            {
                                // RMS HOME
                                // Step 1 - Reset Sweep Counter
                                counter = 0;
                                // The sweep counter restarts at 0 on each pass, so the coverage
                                // limit below applies per pass.
                                Common.SweepCount = counter;

                                // Step 2 - Reset To Home
                                ResetToZero();

                                // Step 3 - Setup Scan Flag
                                Common.DoScan = true;
                                // The sweep routine is run with the Normal_Forward style on every
                                // pass.
                                Common.MultiChannelConfig_Current_Settings.RMS_ScanStyle = Common.ScanStyle.Normal_Forward; // required for CorMS - do not change

                                // Step3b - Set RMS Direction
                                if (CurrentVertPosition > 0)
                                {
                                    // A positive position means the tractors are ahead of home, so
                                    // the return move runs Backwards. A negative position runs
                                    // Forwards.
                                    RMS_Direction_To_Move = Common.ScanTravelDirection.Backwards;
                                }

                                if (CurrentVertPosition < 0)
                                {
                                    RMS_Direction_To_Move = Common.ScanTravelDirection.Forwards;
                                }

                                if (CurrentVertPosition != 0)
                                {
                                    // Drives back by the magnitude of the accumulated position.
                                    // For example, a 300 mm length with 2 mm increments ends a
                                    // pass at 300, so the next pass first moves 300 mm Backwards.
                                    MoveRMS_SendCommand(Math.Abs(CurrentVertPosition), RMS_Direction_To_Move, false);

                                    // WAIT FOR RMS TO COMPLETE CMD
                                    while (CommonDevices.RMScrawler.Ready() == FTDI_USB.RMSbase.RMSConnection.Busy)
                                    {
                                        // RMSinUSE stays set while the return move is in progress.
                                        Common.RMSinUSE = true;
                                        Application.DoEvents();
                                    }
                                }

                                // Step 4 - Setup Presets
                                Common.CScan_VerticalIncrement = CScan_verticalIncrement;
                                // These Common presets hand the increment, width, length,
                                // direction and save interval to the sweep routine.
                                Common.CScanWidth = DisignatedWidth;
                                Common.CScanLength = RMS_Scan_Length;
                                Common.DirectionOfTravelCScan_DuringScan = MovementDirection;
                                Common.CScan_SaveEveryPosition = CScanStart_SaveEveryPosition;

                                // Step 5 - Set Home
                                CurrentVertPosition = 0;

                                // Start Sweeping
                                while (Common.DoScan)
                                {
                                    // Pause
                                    while (Common.PauseScan == true)
                                    {
                                        // Need to ensure that when pressing stop it actually exits
                                        if (DisableMainUI == false)
                                        {
                                            //Remove Main UI
                                            ScanTimer.Enabled = false;

                                            // On the first loop of a pause, the scan timer is
                                            // stopped and joystick control is enabled, so the user
                                            // can move the scanner while paused.
                                            radioButton_JoyEnable.Checked = true;
                                            JoystickEnable();
                                            JoystickUI_Temporary_Enable(true);
                                        }

                                        // User Controls
                                        Application.DoEvents();
                                        // The 10 ms sleep keeps the pause loop from spinning while
                                        // it waits for Resume or Stop.
                                        Thread.Sleep(10);

                                        // Check Stop Scan
                                        if (Common.DoScan == false)
                                        {
                                            // Stop pressed during a pause ends the demo as well as
                                            // the sweep loop.
                                            MovmentDemoRunning = false;
                                            break;
                                        }

                                        //Main UI is now disabled
                                        DisableMainUI = true;
                                    }

                                    // Restore State
                                    ScanTimer.Enabled = true;
                                    // After a pause, joystick control is switched off again and
                                    // the flag is cleared for the next pause.
                                    if (DisableMainUI == true)
                                    {
                                        JoystickUI_Temporary_Enable(false);
                                        DisableMainUI = false;
                                    }

                                    // Step 1 - Sweep
                                    RMSSweep(true);
                                    // The blank line separates sweeps in the debug log.
                                    Program.LogDebugLine.Invoke("");
                                    Program.LogDebugLine.Invoke(counter + " : Starting Sweep");

                                    // The counter is advanced after the sweep is issued, so it
                                    // counts sweeps already made on this pass.
                                    counter++;
                                    Common.SweepCount = counter;

                                    // Losing the head ends both loops. The stop check after the
                                    // inner loop then resets the scan.
                                    if (WaitForRMS() == FTDI_USB.RMSbase.RMSConnection.RMSHeadLost)
                                    {
                                        Common.DoScan = false;
                                        MovmentDemoRunning = false;
                                        break;
                                    }

                                    // Integer division sets the sweep limit. With 300 mm and a 2
                                    // mm increment the limit is 150, so the loop leaves after the
                                    // 151st sweep, having made 150 moves of 2 mm. Common.DoScan
                                    // stays true, so the outer loop starts a new pass from home.
                                    if (counter > (RMS_Scan_Length / CScan_verticalIncrement))
                                    {
                                        break;
                                    }

                                    //Check if end of sweep
                                    if (Common.DoScan == false)
                                    {
                                        // A stop seen after a sweep resets the scan without the
                                        // automatic orientation flag and ends the demo.
                                        ResetScan(false);
                                        MovmentDemoRunning = false;

                                        break;
                                    }

                                    // Step 2 - Move
                                    WaitForRMS(); // Ensure RMS has completed sweep

                                    // Steps the tractors one increment in the preset direction at
                                    // the current Y speed before the next horizontal sweep.
                                    RMSMove(CScan_verticalIncrement, Common.DirectionOfTravelCScan_DuringScan, speedOfTravelY);

                                    // The position is accumulated so the next pass knows how far
                                    // to drive back.
                                    CurrentVertPosition = CurrentVertPosition + CScan_verticalIncrement;
                                }

                                // Stop Scan
                                if (Common.DoScan == false)
                                {
                                    // Catches every inner-loop exit that cleared Common.DoScan,
                                    // including a stop during a pause and a lost head, and ends
                                    // the demo.
                                    ResetScan(false);
                                    MovmentDemoRunning = false;
                                    break;
                                }
                            }
                        }
                        // MantisMSA and Gekko Scan pattern
                        else
                        {
                            // Selects the vertical pattern for the raster paint-brush scan used in
                            // the non-SCUT branch.
                            radioButton_ScanPatternVertical.Checked = true;
                            ScanOptionRefreshSettings();
                            // Calculations
                            RMSScanCalculations RMSScanCalcs = new RMSScanCalculations();

                            //Set main scan options
                            Common.MultiChannelConfig_Current_Settings.RMS_ScanStyle = Common.ScanStyle.Raster_PaintBrush_Forward;

                            // Safty
                            ResetPauseButton();

                            // Ensure Connection
                            CommonDevices.RMScrawler.Close();
                            // Both devices are closed and then reconnected before the raster loop
                            // begins.
                            CommonDevices.RMSbox.Close();
                            CommonDevices.RMScrawler.Reconnect();
                            CommonDevices.RMSbox.Reconnect();

                            // Each pass homes, works out how many head steps to make, then
                            // alternates tractor runs with head steps until that count is reached.
                            while (MovmentDemoRunning)
                            {
                                //Reset Vertical Counter
                                CurrentVertPosition = 0;

                                // Reset Scan Counter
                                Common.NumberOfCaptures = 0;

                                // Step 1 - Reset To Home
                                ResetToZero();

                                // Step 2 - Setup Scan Flag
                                Common.DoScan = true;
                                // Set RMS Direction
                                if (CurrentVertPosition > 0)
                                {
                                    // The Backwards return is chosen for a position ahead of home
                                    // and Forwards for one behind it.
                                    RMS_Direction_To_Move = Common.ScanTravelDirection.Backwards;
                                }

                                if (CurrentVertPosition < 0)
                                {
                                    RMS_Direction_To_Move = Common.ScanTravelDirection.Forwards;
                                }

                                if (CurrentVertPosition != 0)
                                {
                                    // The return distance is sent as a magnitude because the
                                    // direction is carried separately.
                                    MoveRMS_SendCommand(Math.Abs(CurrentVertPosition), RMS_Direction_To_Move, false);

                                    // WAIT FOR RMS TO COMPLETE CMD
                                    while (CommonDevices.RMScrawler.Ready() == FTDI_USB.RMSbase.RMSConnection.Busy)
                                    {
                                        // RMSinUSE stays set while the return move completes.
                                        Common.RMSinUSE = true;
                                        Application.DoEvents();
                                    }
                                }

                                // Step 3 - CALCULATIONS
                                // Calc Number of Tractor Moves
                                double TractorNoOfMoves = RMSScanCalcs.CalcNumberOfTractorMoves
                                                        ((int)Common.LengthOfScanHeadScanable,
                                                          fixedWidthScanLength,
                                                          CustomSpeed,
                                                          DefultStepSize,
                                                          IncrementalScanLength
                                                        );

                                // Round No Of Tractor Moves
                                TractorNoOfMoves = Math.Round(TractorNoOfMoves, 0);

                                // MoveCounter counts head steps within this pass and is compared
                                // with the rounded TractorNoOfMoves to end the pass.
                                int MoveCounter = 0;
                                int ScanStepSizeCounter = 0;

                                // WAIT FOR COMPLETE - FORCE WAIT
                                while (CommonDevices.RMScrawler.Ready() == FTDI_USB.RMSbase.RMSConnection.Busy)
                                {
                                    // This wait pumps messages and marks the crawler in use.
                                    Common.RMSinUSE = true;
                                    Application.DoEvents();

                                    if (Common.TractorsMoving == false)
                                    {
                                        // If the tractors are no longer moving, the head nudge is
                                        // stopped and the head reset, and the wait is abandoned
                                        // instead of waiting for Ready.
                                        CommonDevices.RMScrawler.RMS_NudgeScanHead_Stop();
                                        CommonDevices.RMScrawler.Resethead();
                                        Application.DoEvents();
                                        break;
                                    }
                                }

                                // BUSY MOVE
                                while (Common.DoScan)
                                {
                                    // StopTractors is cleared so the tractor run issued next is
                                    // not cancelled at once.
                                    Common.StopTractors = false;
                                    // Sweep
                                    CommonDevices.RMSProcedures.RMS_Change_Tractor_Speed(RMS_Scan_Length, MovementDirection, speedOfTravelY, false);
                                    // A lost USB connection ends both the sweep loop and the demo.
                                    if (WaitForRMS() == FTDI_USB.RMSbase.RMSConnection.USBLost)
                                    {
                                        Common.DoScan = false;
                                        MovmentDemoRunning = false;
                                        break;
                                    }

                                    int WaitingDuration = (int)Math.Truncate((((speedOfTravelY / 20) * Math.Pow(10, -3)) * RMS_Scan_Length) * 0);

                                    QueryPerformanceCounter(ref CPU_TimeoutCycle1);
                                    QueryPerformanceCounter(ref CPU_TimeoutCycle2);

                                    CPU_TimeouCalculation = 0;
                                    while (CPU_TimeouCalculation * 1000 < WaitingDuration)
                                    {
                                        /* Gets the elipsed time */
                                        CPU_TimeouCalculation = (double)(CPU_TimeoutCycle2 - CPU_TimeoutCycle1) / (double)CPU_Frequency;

                                        Thread.Sleep(1);
                                        Application.DoEvents();

                                        if ((MovmentDemoRunning == false) || (Common.DoScan == false) || (Common.GetDataFlag == false))
                                        {
                                            // Break Scan
                                            break;
                                        }
                                    }

                                    // Condition - Wait Rms Ready
                                    if (WaitForRMS() == FTDI_USB.RMSbase.RMSConnection.USBLost)
                                    {
                                        // This break leaves Common.DoScan and MovmentDemoRunning
                                        // set, so the outer loop starts another pass from home.
                                        break;
                                    }

                                    // Waits for the crawler to report ready, then pauses 10 ms
                                    // before the next command.
                                    CommonDevices.RMScrawler.WaitReady();
                                    Thread.Sleep(10);

                                    // Direction Movement
                                    if ((int)MovementDirection == (int)Common.ScanTravelDirection.Forwards)
                                    {
                                        // Tractor runs alternate direction. With a 300 mm length
                                        // the position goes 0, then 300 after the forward run,
                                        // then 0 after the backward run.
                                        CurrentVertPosition = CurrentVertPosition + RMS_Scan_Length;
                                        MovementDirection = Common.ScanTravelDirection.Backwards;

                                    }
                                    else
                                    {
                                        CurrentVertPosition = CurrentVertPosition - RMS_Scan_Length;
                                        MovementDirection = Common.ScanTravelDirection.Forwards;
                                    }

                                    // Stop whole thing
                                    if ((MoveCounter >= TractorNoOfMoves) || (Common.DoScan == false))
                                    {
                                        // This check comes before the head step, so a count of 3
                                        // gives four tractor runs and three head steps. The runs
                                        // happen at MoveCounter 0, 1, 2 and 3, with the break at
                                        // 3.
                                        break;
                                    }

                                    // No probe move once the demo is stopped
                                    if (MovmentDemoRunning == true)
                                    {
                                        // No head step is made once MovmentDemoRunning has been
                                        // cleared.
                                        Program.LogDebugLine.Invoke("Moving scan head");
                                        int MoveDistance = 500;

                                        Common.Direction = Common.ScanDirection.LeftToRight;
                                        // The left-to-right direction and the horizontal-axis save
                                        // resolution are set before the capture move uses them.
                                        Common.CScan_SaveEveryPosition = Common.HorizontalAxisScanResolution;

                                        // Move Probe Track
                                        CommonDevices.RMScrawler.WaitReady();
                                        // Issues a capture that steps the head by DefultStepSize,
                                        // passing 500 as the move distance.
                                        CommonDevices.RMSProcedures.RMS_SingleScanRun_PresetSettings_CaptureScan(0, false, DefultStepSize, MoveDistance, false);

                                        // The horizontal position grows by the 50 mm step for
                                        // every head move.
                                        CurrentHorPosition = CurrentHorPosition + DefultStepSize;

                                        ScanStepSizeCounter++;
                                        MoveCounter++;
                                    }

                                    // Pause
                                    while (Common.PauseScan == true)
                                    {
                                        // Need to ensure that when pressing stop it actually exits
                                        if (DisableMainUI == false)
                                        {
                                            //Remove Main UI
                                            ScanTimer.Enabled = false;

                                            // A pause works the same way as in the sweep branch:
                                            // on its first loop, joystick control is enabled.
                                            radioButton_JoyEnable.Checked = true;
                                            JoystickEnable();
                                            JoystickUI_Temporary_Enable(true);
                                        }

                                        // User Controls
                                        Application.DoEvents();
                                        // Sleeps 10 ms between message pumps while paused.
                                        Thread.Sleep(10);

                                        // Check Stop Scan
                                        if (Common.DoScan == false)
                                        {
                                            // Stop during a pause also ends the demo.
                                            MovmentDemoRunning = false;
                                            break;
                                        }

                                        //Main UI is now disabled
                                        DisableMainUI = true;
                                    }

                                    // Restore State
                                    ScanTimer.Enabled = true;
                                    if (DisableMainUI == true)
                                    {
                                        // Joystick control is switched off again once the pause
                                        // ends.
                                        JoystickUI_Temporary_Enable(false);
                                        DisableMainUI = false;
                                    }

                                    // Normal Scan
                                    Thread.Sleep(100);

                                    // Counter
                                    Common.NumberOfCaptures++;
                                }

                                // Stop Scan
                                if (Common.DoScan == false)
                                {
                                    // Any exit with Common.DoScan cleared resets the scan and ends
                                    // the demo.
                                    ResetScan(false);
                                    MovmentDemoRunning = false;
                                    break;
                                }
                            }
                        }

                        // Restore State
                        Common.MultiChannelConfig_Current_Settings.RMS_ScanStyle = Backup_ScanStyle;
                        // Runs on every exit from either branch after the saved scan style is
                        // written back. It resets the scan, clears the in-use flag and stops and
                        // disposes the run's timer.
                        ResetScan(true);
                        MovmentDemoRunning = false;
                        Common.RMSinUSE = false;
                        ScanTimer.Stop();
                        ScanTimer.Dispose();
                        MovmentDemoRunning = false;
                    }
                    );
                    // The run has already finished inside the delegate by this point.
                    break;
                case System.Windows.Forms.DialogResult.Cancel:
                // Cancel and every other non-accepting result leave the scanner and settings
                // unchanged.
                case System.Windows.Forms.DialogResult.None: 
                case System.Windows.Forms.DialogResult.No:
                case System.Windows.Forms.DialogResult.Retry:
                case System.Windows.Forms.DialogResult.Ignore:
                case System.Windows.Forms.DialogResult.Abort:
                    break;
            }
           
        }

        private void Label_MotorCalRatiolabel_MotorCalRatio2_Click(object sender, EventArgs e)
        {

        }

        private void Label_MotorCalRatiolabel_MotorCalRatio_Click(object sender, EventArgs e)
        {

        }
        
        /// <summary>
        /// Applies the head chosen in the selection control. Auto runs automatic calibration, a
        /// named model sets LengthOfScanHeadScanable directly, and None leaves it as it was.
        /// Limits, speed, GUI layout and picture are then all refreshed from the resulting model.
        /// The handler returns true on every path.
        /// </summary>
        private bool rmsManualHeadSelection1_OnDeviceSelected(object sender)
        {
            switch (Select_Attached_Head.Instance.ConnectedHead)
            {
                case Select_Attached_Head.CrawlerHead.Auto:
                  // The head model after calibration is whatever PerformAutomaticCalibration
                  // leaves in LengthOfScanHeadScanable; the refresh below uses that value.
                  PerformAutomaticCalibration();
                    break;
                case Select_Attached_Head.CrawlerHead.RMS_300:
                    Common.LengthOfScanHeadScanable = Common.ScanHeadModel.RMS_300;
                    break;
                case Select_Attached_Head.CrawlerHead.RMS_450:
                    Common.LengthOfScanHeadScanable = Common.ScanHeadModel.RMS_450;
                    break;
                case Select_Attached_Head.CrawlerHead.RMS_600:
                    Common.LengthOfScanHeadScanable = Common.ScanHeadModel.RMS_600;
                    break;
                case Select_Attached_Head.CrawlerHead.RMS_ARC_24_36:
                    Common.LengthOfScanHeadScanable = Common.ScanHeadModel.RMS_ARC_24_36;
                    break;
                case Select_Attached_Head.CrawlerHead.RMS_ARC_36_48:
                    Common.LengthOfScanHeadScanable = Common.ScanHeadModel.RMS_ARC_36_48;
                    break;
                case Select_Attached_Head.CrawlerHead.RMS_MSKIP:
                    Common.LengthOfScanHeadScanable = Common.ScanHeadModel.RMS_MSKIP;
                    break;
                case Select_Attached_Head.CrawlerHead.None:
                    break;
            }
            // The refresh runs for every selection, including None, so the GUI always matches the
            // current head value.
            SetLimits();
            CheckAvailableScanWidth();
            SetTravelSpeed(TractorSpeed_mm_per_sec);
            Textbox_SetTravelSpeed(TractorSpeed_mm_per_sec);
            Setup_RMS_GUI(Common.LengthOfScanHeadScanable);
            ChangeRMSPicture(Common.LengthOfScanHeadScanable);

            isScannerAvailable();
            CheckRMSStatus();

            // The identify panel is hidden and the exhibition panel enabled only when a head is
            // known. This matches the check that refuses an exhibition scan with an unidentified
            // head.
            if (Common.LengthOfScanHeadScanable != Common.ScanHeadModel.ScanHead_NOTFOUND)
            {
                panel_Identify_Scanner.Visible = false;
                panel_Exhibition.Enabled = true;
                panel_Identify_Scanner.Refresh();
            }

            SetupAvailableScanWidth();
            Update();

            // The floating control panel button is shown after any selection.
            button3D_Floating_Control_Panel.Visible = true;
            return true;
        }

        /// <summary>
        /// Recalibrates from scratch. The head is marked ScanHead_NOTFOUND and exhibition is
        /// disabled before the normal calibrate handler runs, so nothing can start until a head is
        /// chosen again.
        /// </summary>
        private void button3D_Calibrate2_Click(object sender, EventArgs e)
        {
            tabControl_Main.SelectedIndex = 0;
            panel_Identify_Scanner.Visible = true;
            panel_Exhibition.Enabled = false;
            panel_Identify_Scanner.Refresh();
            Common.LengthOfScanHeadScanable = Common.ScanHeadModel.ScanHead_NOTFOUND;
            button_Calibrate_Click(sender, e);
        }

        private void tableLayoutPanel3_Paint(object sender, PaintEventArgs e)
        {

        }
        #region Return To Home

        /// <summary>
        /// Drives the tractors back to the zero vertical position. It does nothing without USB or
        /// an RMS unit, when already at zero, or while Common.TractorsMoving is set.
        /// </summary>
        public void MoveScannerToHome()
        {
            if (Common.USB_Available == false)
            {
                return;
            }

            // No RMS
            if (Common.RMS_Available == false)
            {
                return;
            }

            // No Movment already home
            if (CurrentVertPosition == 0)
            {
                // A zero position means the tractors are already home, so no command is sent.
                return;
            }

            // Main Movment
            if (Common.TractorsMoving == false)
            {

                // Waits for the RMS to be ready before marking the tractors as moving, so the home
                // command is not sent to a busy unit.
                CommonDevices.RMSProcedures.WaitForRMSToBeReady();

                Common.TractorsMoving = true;
                Common.StopTractors = false;

                // Buitton
                Originalbutton_ReturnToHome = button3D_ReturnToHome.Text_Button;
                // The original button text is saved first so it can be put back after the move.
                button3D_ReturnToHome.Text_Button = "Stop";

                // Homing drives against the sign of the position: a positive position returns
                // Backwards, and a negative one Forwards.
                Common.ScanTravelDirection MainMovement_TractorDirection = Common.ScanTravelDirection.Backwards;

                // Set Scan State
                if (CurrentVertPosition > 0)
                {
                    MainMovement_TractorDirection = Common.ScanTravelDirection.Backwards;
                }
                else
                {
                    MainMovement_TractorDirection = Common.ScanTravelDirection.Forwards;
                }

                // The distance is sent as a magnitude because the direction is carried separately.
                MoveRMS_SendCommand(Math.Abs(CurrentVertPosition), MainMovement_TractorDirection, false);

                // WAIT FOR RMS TO COMPLETE CMD
                while (CommonDevices.RMScrawler.Ready() == FTDI_USB.RMSbase.RMSConnection.Busy)
                {
                    // Pumps messages while the crawler is busy. This lets a second click on the
                    // button reach the stop branch of the click handler.
                    Common.RMSinUSE = true;
                    Application.DoEvents();
                }

                // Scan Has Stopped
                Common.TractorsMoving = false;

                // Restore Button
                button3D_ReturnToHome.Text_Button = Originalbutton_ReturnToHome;

                // cumulitive
                CurrentVertPosition = 0;
                // The position is zeroed only after the wait, so CurrentVertPosition stays at the
                // old distance while the move runs.
                Common.RMSinUSE = false;


                //Prevents zooming in after homing.
                Common.GetDataFlag = false;
            }
        }

        /// <summary>
        /// The button toggles behaviour: a first click homes the tractors, and a click while homing
        /// is in progress calls StopMoveScan. The second click can arrive because MoveScannerToHome
        /// pumps messages while it waits.
        /// </summary>
        private void button3D_ReturnToHome_Click(object sender, EventArgs e)
        {
            InvokeUI(() =>
            {
                if (button_ResetToHome_inUse == false)
                {
                    button_ResetToHome_inUse = true;
                    // Text box values are read before homing, so the move uses the latest entries.
                    GetTextBoxValues();
                    MoveScannerToHome();
                    button_ResetToHome_inUse = false;
                }
                else
                {
                    StopMoveScan();
                    button_ResetToHome_inUse = false;
                }
            }
            );
        }

        private void label56_Click(object sender, EventArgs e)
        {

        }

        private void label54_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Raises the head alignment by one and holds it at 127. For example, 127 plus 1 gives 128,
        /// which is clamped back to 127 before sending.
        /// </summary>
        private void button3D3_Click(object sender, EventArgs e)
        {
            Common.Alignment_RMSHead++;
            if (Common.Alignment_RMSHead > 0x7F)
            {
                Common.Alignment_RMSHead = 0x7F;
            }
            SetAlignment(Common.Alignment_RMSHead);

        }

        /// <summary>
        /// Lowers the head alignment by one and holds it at -127.
        /// </summary>
        private void button3D2_Click_1(object sender, EventArgs e)
        {
            Common.Alignment_RMSHead--;
            if (Common.Alignment_RMSHead < -0x7F)
            {
                Common.Alignment_RMSHead = -0x7F;
            }
            SetAlignment(Common.Alignment_RMSHead);
        }
        /// <summary>
        /// Sends the value only to control boxes with firmware 11 or higher, then reads it back
        /// into the label. On older firmware the stored value changes but nothing is sent.
        /// </summary>
        private void SetAlignment(int Value)
        {
            if (Common.FirmwareVersion_ControlBox >= 11)
            {
                CommonDevices.RMSbox.SetAlignment(Value);
                UpdateAlignmentUI();
            }
        }
        /// <summary>
        /// Returns 0 when the firmware is below 11. Otherwise it reads the box value and clamps it
        /// to -127..127; for example, a reading of 200 shows as 127.
        /// </summary>
        private int GetAlignment()
        {
            int Value = 0;
            if (Common.FirmwareVersion_ControlBox >= 11)
            {
                Value = CommonDevices.RMSbox.ReadAlignment();
                if (Value < -0x7F)
                {
                    Value = -0x7F;
                }
                if (Value > 0x7F)
                {
                    Value = 0x7F;
                }
            }
            return Value;
        }
        private void UpdateAlignmentUI()
        {
            // The label shows the value read back from the box, not the locally stored
            // Common.Alignment_RMSHead.
            int Alignment = GetAlignment();

            label55.Text = Alignment.ToString();
        }

        private void label53_Click(object sender, EventArgs e)
        {

        }

        private void label57_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets the alignment to the fixed value 4 and sends it through the same firmware check.
        /// </summary>
        private void button3D4_Click(object sender, EventArgs e)
        {
            Common.Alignment_RMSHead = 4;
            SetAlignment(Common.Alignment_RMSHead);

        }

        private void label55_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Accepts any orientation selection without acting on it.
        /// </summary>
        private bool GravityStep_SelectionMenu1_OnOrientationSelected(object sender)
        {
            return true;
        }

        private void GravityStep_SelectionMenu1_Load(object sender, EventArgs e)
        {

        }

        private void TextBox_SetGravityStep_TextChanged(object sender, EventArgs e)
        {
            // Re-reads all text box values whenever the gravity step text changes.
            GetTextBoxValues();
        }

        private void Label58_Click(object sender, EventArgs e)
        {

        }

        
        #endregion// Movment
        #region Nudge

        /// <summary>
        /// Stops the Tractors from moving.
        /// </summary>
        public void StopTractorMovement()
        {
            // A zero command for both tractors stops them. Mouse-up and mouse-leave handlers call
            // this as well.
            CommonDevices.RMSProcedures.RMS_Tractor_Nudge(0, 0);
        }

        /// <summary>
        /// Drives the primary tractor forwards.
        /// </summary>
        public void NudgeLeftForward()
        {
            // Drives the primary tractor, blocks the calling thread for NudgeDelay_ms, then stops.
            // Each mouse-down therefore gives one timed pulse rather than continuous motion.
            CommonDevices.RMSProcedures.RMS_Tractor_Nudge(1, 0);
            Thread.Sleep(NudgeDelay_ms);
            StopTractorMovement();
        }

        /// <summary>
        /// Drives the primary tractor backwards.
        /// </summary>
        public void NudgeLeftBackward()
        {
            // The same timed pulse as forward nudging, with -1 reversing the primary tractor.
            CommonDevices.RMSProcedures.RMS_Tractor_Nudge(-1, 0);
            Thread.Sleep(NudgeDelay_ms);
            StopTractorMovement();
        }

        /// <summary>
        /// Drives the secondary tractor forwards.
        /// </summary>
        public void NudgeRightForward()
        {
            // The second argument addresses the secondary tractor; the primary tractor is held at
            // zero.
            CommonDevices.RMSProcedures.RMS_Tractor_Nudge(0, 1);
            Thread.Sleep(NudgeDelay_ms);
            StopTractorMovement();
        }

        /// <summary>
        /// Drives the secondary tractor backwards
        /// </summary>
        public void NudgeRightBackward()
        {
            // The secondary tractor gets a reversed pulse; the primary tractor is held at zero.
            CommonDevices.RMSProcedures.RMS_Tractor_Nudge(0, -1);
            Thread.Sleep(NudgeDelay_ms);
            StopTractorMovement();
        }

        /// <summary>
        /// - Nudge Tractors
        /// </summary>
        private void Button3D_Nudge_Left_Forward_MouseDown(object sender, MouseEventArgs e)
        {
            // The pulse completes inside this handler, so the mouse-up stop that follows repeats a
            // stop already sent.
            NudgeLeftForward();
        }

        /// <summary>
        /// - Nudge Tractors
        /// </summary>
        private void Button3D_Nudge_Left_Forward_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the button sends a stop.
            StopTractorMovement();
        }

        /// <summary>
        /// - Nudge Tractors
        /// </summary>
        private void Button3D_Nudge_Left_Backwards_MouseDown(object sender, MouseEventArgs e)
        {
            // Mouse-down on this button runs the backward pulse on the primary tractor.
            NudgeLeftBackward();
        }

        /// <summary>
        /// - Nudge Tractors
        /// </summary>
        private void Button3D_Nudge_Left_Backwards_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the button sends a stop.
            StopTractorMovement();
        }

        /// <summary>
        /// - Nudge Tractors
        /// </summary>
        private void Button3D_Nudge_Right_Forward_MouseDown(object sender, MouseEventArgs e)
        {
            // Mouse-down on this button runs the forward pulse on the secondary tractor.
            NudgeRightForward();
        }

        /// <summary>
        /// - Nudge Tractors
        /// </summary>
        private void Button3D_Nudge_Right_Forward_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the button sends a stop.
            StopTractorMovement();
        }

        /// <summary>
        /// - Nudge Tractors
        /// </summary>
        private void Button3D_Nudge_Right_Backwards_MouseDown(object sender, MouseEventArgs e)
        {
            // Mouse-down on this button runs the backward pulse on the secondary tractor.
            NudgeRightBackward();
        }

        /// <summary>
        /// - Nudge Tractors
        /// </summary>
        private void Button3D_Nudge_Right_Backwards_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the button sends a stop.
            StopTractorMovement();
        }

        /// <summary>
        /// - Nudge Tractors
        /// </summary>
        private void Button3D_Nudge_Left_Forward_Leave(object sender, EventArgs e)
        {
            // Leaving the button also sends a stop, so moving the pointer away counts as a
            // release.
            StopTractorMovement();
        }

        /// <summary>
        /// - Nudge Tractors
        /// </summary>
        private void Button3D_Nudge_Left_Backwards_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the button sends a stop.
            StopTractorMovement();
        }

        /// <summary>
        /// - Nudge Tractors
        /// </summary>
        private void Button3D_Nudge_Right_Forward_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the button sends a stop.
            StopTractorMovement();
        }

        /// <summary>
        /// - Nudge Tractors
        /// </summary>
        private void Button3D_Nudge_Right_Backwards_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the button sends a stop.
            StopTractorMovement();
        }


        #endregion

        #region Repeat Last Scan

        /// <summary>
        /// Repeats the last movement and scan
        /// </summary>
        public void RepeatLastScan()
        {
            // Already Running Check
            if (RepeatLastScanAlreadyRunningFlag == true)
            {
                // A second call while one is running returns at once, so overlapping repeats are
                // dropped.
                return;
            }

            // Set Running Flag
            RepeatLastScanAlreadyRunningFlag = true;

            // The busy flag is set before InvokeUI and cleared on every path that ends the work.
            InvokeUI(() =>
            {
                // Is Ready?
                if (CommonDevices.RMScrawler.Ready() == FTDI_USB.RMSbase.RMSConnection.Busy)
                {
                    // The flag is cleared before returning, so a later call can run once the
                    // crawler is free.
                    RepeatLastScanAlreadyRunningFlag = false;
                    return;
                }

                // Force ready so we can reuse this on mats/gekko
                if ((ScanStyle == Common.ScanStyle.Raster_PaintBrush_Forward) || (ScanStyle == Common.ScanStyle.Raster_PaintBrush_Reverse))
                {

                    // In raster styles, the capture is issued with a single head step of
                    // RMS_Probe_Step_in_mm and a distance of 500.
                    CommonDevices.RMSProcedures.RMS_SingleScanRun_PresetSettings_CaptureScan(0, true, (int)RMS_Probe_Step_in_mm, 500, false);

                    // Move Counter Backwards
                    CurrentHorPosition = CurrentHorPosition - RMS_Probe_Step_in_mm;

                    // Start Scan
                    Common.StopTractors = false;
                    // Runs the tractors over the stored vertical length in the current direction.
                    CommonDevices.RMSProcedures.RMS_Change_Tractor_Speed(Common.RMS_Vertical_Length_in_mm, RMS_Direction_To_Travel, speedOfTravelY, false);

                    // Not blocked software control - DELAY
                    int WaitingDuration = (int)Math.Truncate((((speedOfTravelY / 20) * Math.Pow(10, -3)) * Common.RMS_Vertical_Length_in_mm) * 0);

                    QueryPerformanceCounter(ref CPU_TimeoutCycle1);
                    QueryPerformanceCounter(ref CPU_TimeoutCycle2);

                    CPU_TimeouCalculation = 0;

                    while (CPU_TimeouCalculation * 1000 < WaitingDuration)
                    {
                        /* Gets the elipsed time */
                        CPU_TimeouCalculation = (double)(CPU_TimeoutCycle2 - CPU_TimeoutCycle1) / (double)CPU_Frequency;

                        Thread.Sleep(1);
                        Application.DoEvents();

                        if ((MovmentDemoRunning == false) || (Common.DoScan == false) || (Common.GetDataFlag == false))
                        {
                            // Break Scan
                            break;
                        }
                    }

                    // Condition - Wait Rms Ready
                    if (WaitForRMS() == FTDI_USB.RMSbase.RMSConnection.USBLost)
                    {
                        // A lost USB connection clears the running flag and abandons the repeat.
                        RepeatLastScanAlreadyRunningFlag = false;
                        return;
                    }

                    // Waits for the crawler to be ready, then pauses 10 ms.
                    CommonDevices.RMScrawler.WaitReady();
                    Thread.Sleep(10);

                    // Direction Movement
                    if (RMS_Direction_To_Travel == Common.ScanTravelDirection.Forwards)
                    {
                        // The stored direction is flipped so the next tractor run goes the
                        // opposite way.
                        RMS_Direction_To_Travel = Common.ScanTravelDirection.Backwards;
                    }
                    else
                    {
                        RMS_Direction_To_Travel = Common.ScanTravelDirection.Forwards;
                    }

                    // Change the scanner direction
                    CommonDevices.RMScrawler.RMS_ChangeDirection(false);

                    //Mulitchannel2.0 - This was used for the D-Scan files to ensure the number of probe shifts,number of captures and number of tractors moves are uniquely named.
                    Common.Count_ProbeShifts = Common.Count_ProbeShifts - 1;
                    // All three counters drop by one together, so they stay consistent with each
                    // other.
                    Common.NumberOfCaptures = Common.NumberOfCaptures - 1;
                    Common.Count_TractorMoves = Common.Count_TractorMoves - 1;
                }
                else
                {
                    // Sweep Bidirectional - 30mm
                    RMSSweep(true);
                    // The non-raster case issues two sweeps one after the other.
                    RMSSweep(true);
                }

                // Remove Lock
                RepeatLastScanAlreadyRunningFlag = false;
            
            }
           );
        }

        /// <summary>
        /// - Repeat (Make this a task)
        /// </summary>
        private void Button3D_RepeatLastScan_Click(object sender, EventArgs e)
        {
            // Runs the repeat on the click; the running flag drops repeated clicks.
            RepeatLastScan();
        }
        #endregion
        #region TractorSpeed

        // 14.1.9

        // 14.1.9.1 - Tractor Speed - Return From UI
        private void Panel11_Leave(object sender, EventArgs e)
        {
            // Leaving the speed panel stops the tractors, so no movement carries on after focus
            // moves away.
            StopTractorMovement();
        }

        // .2 - Set Travel Speed

        private void RadioButton_SetSpeedFastManual_CheckedChanged(object sender, EventArgs e)
        {
            // The manual radio sets the preset speed and then checks the matching main radio with
            // its handler detached. The handler is re-attached afterwards, so that radio's own
            // speed logic does not run again.
            if (radioButton_SetSpeedFastManual.Checked == true)
            {
                Speed_RMS2.SetTravelSpeed_RMS2(Speed_Crawler.Speed.Fast, ScanStyle);

                // Lock On
                radioButton_SetSpeedFast.CheckedChanged -= radioButton_SetSpeedFast_CheckedChanged;
                radioButton_SetSpeedFast.Checked = true;
                //Lock Off
                radioButton_SetSpeedFast.CheckedChanged += radioButton_SetSpeedFast_CheckedChanged;
            }
        }

        private void RadioButton_SetSpeedMediumManual_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_SetSpeedMediumManual.Checked == true)
            {
                // The same mirroring is done for medium speed.
                Speed_RMS2.SetTravelSpeed_RMS2(Speed_Crawler.Speed.Medium, ScanStyle);
                // Lock On
                radioButton_SetSpeedMedium.CheckedChanged -= radioButton_SetSpeedMedium_CheckedChanged;
                radioButton_SetSpeedMedium.Checked = true;
                //Lock Off
                radioButton_SetSpeedMedium.CheckedChanged += radioButton_SetSpeedMedium_CheckedChanged;

            }
        }

        private void RadioButton_SetSpeedSlowManual_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_SetSpeedSlowManual.Checked == true)
            {
                // The same mirroring is done for slow speed.
                Speed_RMS2.SetTravelSpeed_RMS2(Speed_Crawler.Speed.Slow, ScanStyle);
                // Lock On
                radioButton_SetSpeedSlow.CheckedChanged -= radioButton_SetSpeedSlow_CheckedChanged;
                radioButton_SetSpeedSlow.Checked = true;
                //Lock Off
                radioButton_SetSpeedSlow.CheckedChanged += radioButton_SetSpeedSlow_CheckedChanged;

            }
        }

        private void RadioButton_SetSpeedFastManual_Paint(object sender, PaintEventArgs e)
        {
            RadioButton ctrl = sender as RadioButton;
            Graphics g = e.Graphics;
            // Drawing is handed to the theme's rounded radio-button renderer.
            _theme.DrawRoundedRadioButton(ctrl, g);
        }
        #endregion
        private void PictureBox_ScanPattern_Click(object sender, EventArgs e)
        {

        }

        private void Panel_Y_Options_Paint(object sender, PaintEventArgs e)
        {

        }


        /// <summary>
        /// Applies a typed custom speed only while CustomSpeedChange is set. The text is converted
        /// to mm and sent, then the flag is cleared, so later edits are ignored until something
        /// sets it again. Text such as 12.5x throws inside the try and is ignored, leaving the
        /// speed and the flag unchanged.
        /// </summary>
        private void TextBox1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (CustomSpeedChange == true)
                {
                    float Value = Convert.ToSingle(((TextBox)sender).Text);
                    TractorSpeed_mm_per_sec = (float)Utilities.ConvertMesurmentToMM(Value, false);
                    Speed_RMS2.SetTravelSpeed_Custom(TractorSpeed_mm_per_sec);
                    CustomSpeedChange = false;//release next value
                    // Clearing the presets shows that a custom speed is active.
                    UncheckAllTractorSpeedOptions();
                }
            }
            catch (Exception)
            {
            }
        }

        private void Button_TopMostWindowsTrial_Click(object sender, EventArgs e)
        {
            // Opens a new, non-modal floating joystick window on each click.
            RMS_UI.Forms.JoystickFloatingForm WinJoystickFloating = new RMS_UI.Forms.JoystickFloatingForm(this);
            WinJoystickFloating.Show();
       
        }

        private void Button3D_Nudge_Left_Forward_Click(object sender, EventArgs e)
        {

        }

        private void Button3D5_Click(object sender, EventArgs e)
        {
            // Opens another non-modal floating joystick window.
            RMS_UI.Forms.JoystickFloatingForm WinJoystickFloating = new RMS_UI.Forms.JoystickFloatingForm(this);
            WinJoystickFloating.Show();
        }

        private void TextBox_Set_Speed_Manual_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (CustomSpeedChange == true)
                {
                    // Uses the same custom-speed logic as TextBox1_TextChanged: the value is
                    // applied once per set of CustomSpeedChange, and text that cannot be parsed is
                    // ignored.
                    float Value = Convert.ToSingle(((TextBox)sender).Text);
                    TractorSpeed_mm_per_sec = (float)Utilities.ConvertMesurmentToMM(Value, false);
                    Speed_RMS2.SetTravelSpeed_Custom(TractorSpeed_mm_per_sec);
                    CustomSpeedChange = false;//release next value
                    UncheckAllTractorSpeedOptions();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Unchecking the radios does not change the speed, because the manual-radio handlers act
        /// only when their radio becomes checked.
        /// </summary>
        private void UncheckAllTractorSpeedOptions()
        {
            radioButton_SetSpeedFast.Checked = false;
            radioButton_SetSpeedMedium.Checked = false;
            radioButton_SetSpeedSlow.Checked = false;
            radioButton_SetSpeedFastManual.Checked = false;
            radioButton_SetSpeedMediumManual.Checked = false;
            radioButton_SetSpeedSlowManual.Checked = false;
        }

        private void RadioButton_Gravity_Enable_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_Gravity_Enable.Checked == true)
            {
                // Refreshes the scan options so the gravity step setting takes effect.
                RMS_GravityStep_Enabled = true;
                ScanOptionRefreshSettings();
            }
        }

        private void RadioButton_Gravity_disable_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_Gravity_disable.Checked == true)
            {
                // Refreshes the scan options so the gravity step is turned off.
                RMS_GravityStep_Enabled = false;
                ScanOptionRefreshSettings();
            }
        }

        private void Button3DArrow3_Click(object sender, EventArgs e)
        {
            // Replaces FloatingJoystick with a new window placed at the stored location, using the
            // current joystick mode.
            FloatingJoystick = new Forms.JoystickFloatingForm(this);
            SendMainWindowtoBack();
            FloatingJoystick.StartPosition = FormStartPosition.Manual;
            FloatingJoystick.Location = FloatingJoystickWindowLocation;

            FloatingJoystick.joystickPanel1.JoystickMode = Toggle_JoystickMode;
            // The nudge tab is hidden if either the crawler or the control box firmware is below
            // version 12.
            if((Common.FirmwareVersion < 12)||(Common.FirmwareVersion_ControlBox < 12))
            {
                FloatingJoystick.HideNudgeTab();
            }
            FloatingJoystick.Show();
            FloatingJoystick.BringToFront();
        }
    }
}
