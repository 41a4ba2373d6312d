using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using FTDI_USB;

namespace RMS_UI
{
    internal class RMS_Procedures
    {
        [DllImport("kernel32.dll")]
        private static extern short QueryPerformanceCounter(ref long cycles);
        [DllImport("kernel32.dll")]
        private static extern short QueryPerformanceFrequency(ref long cycles);
        private long CPU_Frequency;
        private long CPU_TimeoutCycle1;
        private long CPU_TimeoutCycle2;
        private double CPU_TimeouCalculation = 0.0D;
        private short ACCEL_Threshold = 5;
        private byte[] command_data;
        private Int16 X_ACCEL_TEMP;
        private Int16 Y_ACCEL_TEMP;
        private Int16 Z_ACCEL_TEMP;
        private byte[] accel_data;
        private Maths.RollPitchYaw RollPitchYaw;
        private float DistanceToRun;
        private int checkCount;
        private Object CheckIfCalibrated_Lock = new Object();  // use this to lock when doing a calibration that can happen initially anytime...or from the C-Scan main window in manual or auto scan widths

        // ---------------------------------------
        public void SetTimerPeriod(Common.RMSScanType RMSCurrentScanConfigToUse)
        {
        }

        // ---------------------------------------
        public void RMS_JoystickDrive_Dual_Joystick(int xAxis, int yAxis, bool DualMode, bool inVerticalDeadRegion, bool inHorizontalDeadRegion)
        {
            WaitForRMSToBeReady();
            Common.RMSinUSE = true;

            // Dual Control Mode
            Int16 xAxisDir = (Int16)(xAxis - 100);
            Int16 yAxisDir = (Int16)(yAxis - 100);
            if (Math.Abs(xAxisDir) <= 20)// deadzone
            {
                xAxisDir = 0;
            }

            if (Math.Abs(yAxisDir) <= 20)// deadzone
            {
                yAxisDir = 0;
            }

            CommonDevices.RMScrawler.JoystickV2(xAxisDir, yAxisDir);
            Common.RMSinUSE = false;
            // Throttles repeated joystick updates to about one every 50 ms after the device has
            // been released.
            Thread.Sleep(50);
        }
        // ---------------------------------------
        public void RMS_Tractor_Nudge(float leftTractorSpeedPercentage, float rightTractorSpeedPercentage)
        {
            WaitForRMSToBeReady();
            Common.RMSinUSE = true;

            // Dual Control Mode
            float xAxisDir = leftTractorSpeedPercentage;
            float yAxisDir = rightTractorSpeedPercentage;

            CommonDevices.RMScrawler.JoystickV2(xAxisDir, yAxisDir);
            Common.RMSinUSE = false;
        }

        public void RMS_JoystickDrive(int xAxis, int yAxis, bool DualMode, bool inVerticalDeadRegion, bool inHorizontalDeadRegion)
        {
            // The function joes the controls for the joystick X axis and Y axis.
            WaitForRMSToBeReady();

            // Dual Control Mode
            if (DualMode)
            {
                Common.RMSinUSE = true;
                Int16 xAxisDir = (Int16)(xAxis - 100);
                Int16 yAxisDir = (Int16)(yAxis - 100);
                if (Math.Abs(xAxisDir) <= 20)// deadzone
                    xAxisDir = 0;

                if (Math.Abs(yAxisDir) <= 20)// deadzone
                    yAxisDir = 0;

                CommonDevices.RMScrawler.JoystickV2(xAxisDir, yAxisDir);
                Common.RMSinUSE = false;

            }

            // Single control mode.
            else
            {
                // Check vertical control
                if (!inVerticalDeadRegion)
                {
                    // In single-stick mode, pulling back (y below 100) mirrors x about 100, e.g.
                    // 130 → 70. This keeps steering in the same direction when reversing.
                    if (yAxis < 100)
                    {
                        xAxis -= 100;
                        xAxis *= -1;
                        xAxis += 100;
                    }
                }

                if (inVerticalDeadRegion)
                {
                    // With the stick in the vertical dead region and only x moved, y is nudged off
                    // centre to 101, so the device still receives a turn command.
                    if ((xAxis != 100) && (yAxis == 100))
                        yAxis = 101;
                }

                // Check that....one of them is non-binary
                if ((xAxis != 0) && (yAxis != 0))
                {
                    CommonDevices.RMScrawler.JoystickV1((Int16)xAxis, (Int16)yAxis);
                }
            }

            Common.RMSinUSE = false;
        }

        // ---------------------------------------
        public void Reset_RMS_Comms()
        {
            // this function resets the communication with the RMS over USB or over Ethernet
            if (Common.RMS_Available)
            {
                WaitForRMSToBeReady();		// sees if this is busy...if so waits
                CommonDevices.RMScrawler.Close();
                Common.RMSinUSE = false;
            }

            return;
        }


        /**********************************************************************************************
        **  RMS Tractor Functions
        **********************************************************************************************/
        private int CalculateTravelpulsesPerSecond(float SpeedToSet_mmPerSec)
        {
            // The result is 100000 / (mm/s × pulses per mm). For example, 50 mm/s at 20 pulses/mm
            // gives 100. A lower result means a faster tractor. A speed of zero, or zero pulses
            // per mm, makes the quotient infinite and Convert.ToInt32 throws OverflowException.
            int SpeedToSet = Convert.ToInt32(Math.Pow(10, 5) / (SpeedToSet_mmPerSec * Common.NumberOfPulsesPerMM_Tractor));
            return SpeedToSet;
        }

        public void RMS_Drive_Tractor(float Distance, Common.ScanTravelDirection RMS_Direction, bool WaitReady, float speedOfTravelY_mmperSec)
        {
            SetupSpeedAndAcceleration(speedOfTravelY_mmperSec);

            // after setting speed wait 10 milliseconds
            Thread.Sleep(10);

            if (RMS_Direction == Common.ScanTravelDirection.RMS_DOWN)
            {
                // The distance is scaled by the motor calibration ratio before conversion to
                // pulses.
                CommonDevices.RMScrawler.Tractor(CommonDevices.RMScrawler.ConvertNumberOfMMtoPulses(Distance * Common.MotorCalibration_MotorRatio));
            }
            else
            {
                CommonDevices.RMScrawler.Tractor(CommonDevices.RMScrawler.ConvertNumberOfMMtoPulses(-1 * Distance * Common.MotorCalibration_MotorRatio));
            }

            if (WaitReady)
            {
                CommonDevices.RMScrawler.WaitReady();
            }

            Common.RMSinUSE = false;
        }

        /// <summary>
        /// Set speed and acceleration command to RMS using the given speed value.
        /// </summary>
        /// <param name="speedOfTravelY_mmperSec">Speed to set in mm/s</param>
        public void SetupSpeedAndAcceleration(float speedOfTravelY_mmperSec)
        {
            int SetWheelSpeed = CalculateTravelpulsesPerSecond(speedOfTravelY_mmperSec); // Send RMS the Tractor Speed

            CommonDevices.RMScrawler.WaitReady(); // in case the RMS is busy
            CommonDevices.RMScrawler.SetTractorSpeed(SetWheelSpeed);

            // setup the speed acceleration, we don't want the RMS to move the wheels too fast upon startup/stop.
            if (speedOfTravelY_mmperSec > 40.0f)
            {
                RMS_SetupAcceleration(true);
            }
            else
            {
                RMS_SetupAcceleration(false);
            }

            // MSkip has too much inertia, need to reduce the acceleration
            if (RMS_Attached_Device.Instance.ConnectedModelType == RMS_Attached_Device.RMSHead.RMS_MSkip)
            {
                RMS_SetupAcceleration(false);
            }
        }

        // ---------------------------------------
        // This next function is a modified version for it to just move the tractors forwards/backwards without any relation to scan motor or anything related
        // so it can be used to just move the tractors around in the diagnostic window
        // ---------------------------------------
        public void RMS_Drive_Tractor(float Distance, Common.ScanTravelDirection RMS_Direction, bool WaitReady)
        {
            CommonDevices.RMScrawler.WaitReady();
            // A fixed tractor period value of 350 is used. For the device a smaller value means
            // faster travel.
            CommonDevices.RMScrawler.SetTractorSpeed(350);

            // Setup speed acceleration for MSkip (too much inertia)
            if (RMS_Attached_Device.Instance.ConnectedModelType == RMS_Attached_Device.RMSHead.RMS_MSkip)
            {
                RMS_SetupAcceleration(false);
            }

            // after setting speed wait 10 milliseconds
            Thread.Sleep(10);

            if (RMS_Direction == Common.ScanTravelDirection.RMS_DOWN) // move tractors forwards
            {
                CommonDevices.RMScrawler.Tractor(CommonDevices.RMScrawler.ConvertNumberOfMMtoPulses(Distance * Common.MotorCalibration_MotorRatio));
            }
            else	// move tractor backwards
            {
                CommonDevices.RMScrawler.Tractor(CommonDevices.RMScrawler.ConvertNumberOfMMtoPulses(-1 * Distance * Common.MotorCalibration_MotorRatio));
            }

            if (WaitReady)
            {
                CommonDevices.RMScrawler.WaitReady();
            }

            Common.RMSinUSE = false;

        }
        // ---------------------------------------
        public void RMS_Setup_Single_Crystal_Tractor(int speedOfTravelY)
        {
            // setup the tractors so we can use them for single crystals

            // example... speed = 700
            CommonDevices.RMScrawler.SetTractorSpeed(speedOfTravelY);
            RMS_SetupAcceleration(false);
        }

        // ---------------------------------------
        private void RMS_SetupAcceleration(bool EnableAnyway)
        {
            // normally only set by the acceleration acceptable timer in the main form around 3 seconds or so.
            if (EnableAnyway)
            {
                CommonDevices.RMScrawler.SetAccelerationEnableDisable(true, 3500);		// enable the acceleration acceptable changes
                return;
            }

            if (SoftwareMode.RMS_StartupMode == RMS_Mode.Mantis_Gekko_Edition)
            {
                if ((Common.MultiChannelConfig_Current_Settings.RMS_ScanStyle == Common.ScanStyle.Normal) || (Common.MultiChannelConfig_Current_Settings.RMS_ScanStyle == Common.ScanStyle.Normal_Reverse))
                {
                    if (Common.DoScan) // normally reading data from instrument
                        CommonDevices.RMScrawler.SetAccelerationEnableDisable(false, 3500); // turn off the deadzone on motion changes because we normally want the RMS to respond quickly (also for multiple counts)
                    else
                        CommonDevices.RMScrawler.SetAccelerationEnableDisable(true, 3500);	// enable the acceleration acceptable changes
                }
                else    // single run - enable the acceleration acceptable changes
                {
                    CommonDevices.RMScrawler.SetAccelerationEnableDisable(true, 3500);
                }
            }
            else //24mm versions of Gekko and with the single crystal settings. || use for the HD scan head
            {
                if (Common.DoScan) 	// normally reading data from instrument
                    CommonDevices.RMScrawler.SetAccelerationEnableDisable(false, 3000); // turn off the deadzone on motion changes because we 	normally want the RMS to respond quickly (also for multiple counts)
                else
                    CommonDevices.RMScrawler.SetAccelerationEnableDisable(true, 3000);	// enable the acceleration acceptable changes
            }
        }

        /// <summary>
        /// Same move as RMS_Drive_Tractor, but it takes a raw period value in microseconds. It
        /// clears RMSinUSE only when asked, so the caller can keep holding the device across
        /// chained moves.
        /// </summary>
        public void RMS_Change_Tractor_Speed(float Distance, Common.ScanTravelDirection RMS_Direction, int PeriodInUs, bool ClearRMSInUseAfterTractorMove)
        {
            CommonDevices.RMScrawler.WaitReady();
            Program.LogDebugLine("");
            Program.LogDebugLine("Setting tractor speed");
            CommonDevices.RMScrawler.SetTractorSpeed(PeriodInUs);
            Program.LogDebugLine("Tractor start");
            CommonDevices.RMScrawler.WaitReady();
            // after setting speed wait 10 milliseconds
            Thread.Sleep(10);
            RMS_SetupAcceleration(false);

            if (RMS_Direction == Common.ScanTravelDirection.RMS_DOWN) // move tractors forwards
                 CommonDevices.RMScrawler.Tractor(CommonDevices.RMScrawler.ConvertNumberOfMMtoPulses(Distance * Common.MotorCalibration_MotorRatio));
            else	        // move tractor backwards
                CommonDevices.RMScrawler.Tractor(CommonDevices.RMScrawler.ConvertNumberOfMMtoPulses(-1 * Distance * Common.MotorCalibration_MotorRatio));
            

            if (ClearRMSInUseAfterTractorMove == true)
                Common.RMSinUSE = false;
        }
        // ---------------------------------------
        public void RMS_CalibrateTractors(int NumberOfMM)
        {
            // Waits for device detection to finish only while the device is also marked in use.
            // Application.DoEvents keeps the UI thread responsive meanwhile.
            while (Common.CheckingDeviceExistence && Common.RMSinUSE)
            {
                Application.DoEvents();
            }

            WaitForRMSToBeReady();
            Common.StillCalibrating = true;

            CommonDevices.RMScrawler.Tractor(CommonDevices.RMScrawler.ConvertNumberOfMMtoPulses(NumberOfMM));
            // The flag is cleared straight after the move command is sent, without waiting for the
            // tractors to finish.
            Common.StillCalibrating = false;
            Common.RMSinUSE = false;
        }

        public void RMS_ReturnTractorsAfterCalibration(double NumberOfMM)
        {
            while (Common.CheckingDeviceExistence && Common.RMSinUSE)
            {
                Application.DoEvents();
            }

            WaitForRMSToBeReady();
            CommonDevices.RMScrawler.Tractor(CommonDevices.RMScrawler.ConvertNumberOfMMtoPulses(-1 * NumberOfMM));
            Common.RMSinUSE = false;
        }

        /************************************************************************
        ** RMS_Functions
        ************************************************************************/

        public void WaitForRMSToBeReady()
        {
            int count = 100;

            // Thread.Sleep(1) often sleeps longer than 1 ms on Windows, so the real wait can be
            // well above 100 ms.
            while ((Common.RMSinUSE == true) && (count > 0))
            {
                Thread.Sleep(1);
                count--;
            }

            Common.RMSinUSE = true;
        }

        // ---------------------------------------
        public void RMS_Move_To_This_Position2(Common.ScanTravelDirection RMS_Direction, System.Drawing.Point moveToDifferenceFromCurrentPosition, System.Drawing.Point moveToPosition, bool ScanHeadToRight)
        {
            ScanDetailsForm childForm1 = new ScanDetailsForm(); // popup icon with progress bar
            childForm1.TopMost = true;

            childForm1.ShowCloseButton = false;
            childForm1.ShowMaximizeButton = false;
            childForm1.label_Title.Text = "Moving RMS";
            childForm1.StartPosition = FormStartPosition.CenterScreen;
            childForm1.progressBar1.MarqueeAnimationSpeed = 500;
            childForm1.progressBar1.Step = 1;
            childForm1.button1.Visible = false;
            childForm1.progressBar1.Visible = false;
            childForm1.progressBar1.Maximum = 100;
            childForm1.progressBar1.Minimum = 0;
            childForm1.progressBar1.Value = 0;
            childForm1.label1.Text = "Please wait.... tracking to position ";
            childForm1.RefreshForm();
            Application.DoEvents();
            childForm1.Show();
            Application.DoEvents();
            // Jan 6 2011 - Lets setup some rules about if we do the single run, it will only rest back to zero and our starting position is at zero.
            // We need to run this position setting at high speed, so there is enough time to get there before the engines start moving                                                  
            if (moveToDifferenceFromCurrentPosition.X > 0)
            {
                // Waits until device detection finishes before power-cycling, so that detection
                // and the power cycle do not overlap.
                while (Common.CheckingDeviceExistence) // wait for power cycle to occur properly
                    Application.DoEvents();

                CommonDevices.RMSbox.CyclePower();

                // Allows up to 100000 ms for the device to answer after the power cycle.
                CommonDevices.RMScrawler.WaitReady(100000);

                int Speed2 = 400;     // remember...lower numbers = faster position tracking...150 is good default
                Common.Direction = Common.ScanDirection.LeftToRight; // always left to right to get back to the zero position

                while (CommonDevices.RMSProcedures.RMS_SingleScanRun2(Speed2, Speed2, moveToPosition.X, 0,
                                                                      true, false,
                                                                      (!Common.DisengageSensors),
                                                                       Common.CScan_SaveEveryPosition) == 0)
                {
                    // CPU_TimeoutCycle1 and CPU_Frequency are not set in this method. The elapsed
                    // time is measured from whatever the last CaptureScan call stored. If no call
                    // has stored them, CPU_Frequency is zero and the division gives infinity or
                    // NaN.
                    QueryPerformanceCounter(ref CPU_TimeoutCycle2);
                    CPU_TimeouCalculation = (double)(CPU_TimeoutCycle2 - CPU_TimeoutCycle1) / CPU_Frequency;
                    // The loop condition is not changed by these flags, so the timeout branch does
                    // not end the loop.
                    if (CPU_TimeouCalculation > 3.0)		// timeout after 3 seconds
                    {
                        Common.DoScan = false;
                        Common.Single_Run_Running = false;
                        Common.RMSinUSE = false;
                    }
                }
            }
            else
            {
                CommonDevices.RMSbox.CyclePower();

                CommonDevices.RMScrawler.WaitReady(100000);

                CommonDevices.RMScrawler.DoZeroReset();
            }

            CommonDevices.RMScrawler.WaitReady(100000);

            if (moveToDifferenceFromCurrentPosition.Y > 0)
			{
                
                Common.StopTractors = false;
                // RMS_Drive_Tractor applies the motor ratio to the distance.
                float AmountToRun = moveToDifferenceFromCurrentPosition.Y;
                CommonDevices.RMSProcedures.RMS_Drive_Tractor(AmountToRun, RMS_Direction, false);
                Common.StopTractors = true;
                // The timeout assumes about 50 mm/s with a factor of three margin. For example,
                // 150 mm → 150/50 × 1000 × 3 = 9000 ms.
                CommonDevices.RMScrawler.WaitReady((int)((AmountToRun / 50)  * 1000 * 3));
			}
		    childForm1.Close();
		    childForm1.Dispose();

		    Common.RMSinUSE = false;
        }

        // ---------------------------------------
        public void RMS_Move_To_This_Position(Common.ScanTravelDirection RMS_Direction, System.Drawing.Point moveToDifferenceFromCurrentPosition, System.Drawing.Point moveToPosition, bool ScanHeadToRight)
        {

            if (Common.RMS_Available)
            {
                Common.RMSinUSE = true;
                ScanDetailsForm childForm1 = new ScanDetailsForm(); // popup icon with progress bar
                childForm1.TopMost = true;

                childForm1.ShowCloseButton = false;
                childForm1.ShowMaximizeButton = false;
                childForm1.label_Title.Text = "Moving RMS";
                childForm1.StartPosition = FormStartPosition.CenterScreen;
                childForm1.progressBar1.MarqueeAnimationSpeed = 500;
                childForm1.progressBar1.Step = 1;
                childForm1.button1.Visible = false;
                childForm1.progressBar1.Visible = false;
                childForm1.progressBar1.Maximum = 100;
                childForm1.progressBar1.Minimum = 0;
                childForm1.progressBar1.Value = 0;
                childForm1.label1.Text = "Please wait.... tracking to position ";
                childForm1.RefreshForm();
                Application.DoEvents();
                childForm1.Show();

                // Only positive differences cause a move. Zero or negative offsets leave that axis
                // where it is.
                if (moveToDifferenceFromCurrentPosition.Y > 0)
                {
                    if (RMS_Direction == Common.ScanTravelDirection.RMS_DOWN) // move tractors forwards
                        CommonDevices.RMScrawler.Tractor(CommonDevices.RMScrawler.ConvertNumberOfMMtoPulses(moveToDifferenceFromCurrentPosition.Y * Common.MotorCalibration_MotorRatio));
                    else	// move tractor backwards
                        CommonDevices.RMScrawler.Tractor(CommonDevices.RMScrawler.ConvertNumberOfMMtoPulses(-1 * moveToDifferenceFromCurrentPosition.Y * Common.MotorCalibration_MotorRatio));
                }

                if (moveToDifferenceFromCurrentPosition.X > 0)
                {
                    Thread.Sleep(50);
                    Thread.Sleep(50);
                    //we have errors when jumping into a position not using moveToDifferenceFromCurrentPosition
                    RMS_NudgeScanHead(500, (int)moveToPosition.X, Common.ScanDirection.LeftToRight, true);
                    Thread.Sleep(50);
                }

                childForm1.Close();
                childForm1.Dispose();

                Common.RMSinUSE = false;
            }
        }
        // ---------------------------------------
        public void RMS_Diagnostic_Move_ScanHead_Test()
        {
            // its a debug feature only...to test the ability to travel the length of the scan head back and forth for verification of being in range...
            CommonDevices.RMScrawler.ScanOverFullLength();
        }
        // ---------------------------------------
        public void RMS_Use_Limit_Sensors(bool UseLimitSensors)
        {
            // Any exception is swallowed, so a failed limit-switch change goes unreported.
            // RMSinUSE is left set if the call throws.
            try
            {
                if (Common.RMS_Available)
                {
                    while (Common.CheckingDeviceExistence && Common.RMSinUSE)
                    {
                        Application.DoEvents();
                    }

                    Common.RMSinUSE = true;
                    CommonDevices.RMScrawler.UseLimitSwitches(UseLimitSensors);


                }
                // This is cleared even when the device is unavailable and the flag was never set
                // here.
                Common.RMSinUSE = false;
            }
            catch (Exception)
            { }
        }
        // ---------------------------------------
        public void RMS_ResetToZero()	// this just needs to call DoReset
        {
            {
                CommonDevices.RMScrawler.DoZeroReset();
                ResetScan();
            }
            Common.DoingZeroReset = false;
        }

        // ---------------------------------------
        public void ResetScan()
        {
            Common.CScanHeadPositionX = 0;
            Common.Direction = Common.ScanDirection.RightToLeft;
        }
        public bool RMS_Accelerometer_GetValues(int SmoothingThreshold)
        {
            return false;
        }
        public bool RMS_Accelerometer_WriteValuesToRMS()
        {
            return false;
        }
        public bool RMS_Accelerometer_GetCalibrationValues()
        {
            return false;
        }
        public void RMS_One_Continuous_Scan()	// helps Single cystal instrument		here
        {
            // Busy-waits without sleeping. While a scan is running it does not pump UI events, so
            // the wait spins on the CPU until the detection flag clears.
            while (Common.CheckingDeviceExistence)
            {
                if (!Common.DoScan)
                    Application.DoEvents();
            }

            Common.RMSinUSE = true;

            if (Common.RMS_Available)
            {
                while (Common.CheckingDeviceExistence)
                {
                    if (!Common.DoScan)
                        Application.DoEvents();
                }

                int retv = RMS_SingleScanRun_PresetSettings(false);

                // The run returns 1 or -1, never 0, so this loop does not repeat.
                while (retv == 0)
                {
                    System.Threading.Thread.Sleep(10);
                    retv = RMS_SingleScanRun_PresetSettings(false);
                }
            }

            Common.RMSinUSE = false;

        }
        // ---------------------------------------
        [MTAThread]
        public int RMS_SingleScanRun_PresetSettings(bool RunTractor)		// reset settings for motor spped....auto tractor speed based on scan lenght
        {
            int retv = 1;
            // Returns -1 without scanning when another single run is in progress.
            if (Common.Single_Run_Running)
                return -1;

            if (RunTractor)          // normally set...we have a parameter override to just do an axial run use to linescan (for vertical scan when engaged), or one continuous Scan lengthed axial only run
            {
                do
                {
                    retv = RMS_SingleScanRun(Common.Motor_High_speed_value,
                                            Common.Motor_Low_speed_value,
                                            Common.CScanWidth,
                                            10,
                                            Common.CScan_SaveEveryPosition);
                } while (retv == 0);
            }
            else        // override so we just do a scan not a full run.
            {
                do
                {
                    retv = RMS_SingleScanRun(Common.Motor_High_speed_value,
                                             Common.Motor_Low_speed_value,
                                             Common.CScanWidth);

                } while (retv == 0);
            }

            Common.Single_Run_Running = false;
            return 1;
        }

        // ---------------------------------------
        public int RMS_SingleScanRun_PresetSettings()		// reset settings for motor spped....auto tractor speed based on scan lenght
        {
            int retv = 1;
            if (Common.Single_Run_Running)
                return -1;

            do
            {
                retv = RMS_SingleScanRun(Common.Motor_High_speed_value,
                                         Common.Motor_Low_speed_value,
                                         Common.CScanWidth);

            } while (retv == 0);

            Common.Single_Run_Running = false;
            return 1;
        }

        // ---------------------------------------
        public bool RMS_SingleScanRun_PresetSettings_CaptureScan(int Offset, bool ChangeDirection, int AmountToMove, int travelSpeed, bool UseLimitsAndZero)		// reset settings for motor spped....auto tractor speed based on scan lenght
        {
            if (Common.Single_Run_Running)
                return false;

            // Records the frequency and the start count used by the 3-second timeouts here and in
            // RMS_Move_To_This_Position2.
            QueryPerformanceFrequency(ref CPU_Frequency);
            QueryPerformanceCounter(ref CPU_TimeoutCycle1);

            // For firmware version 2- Use movement homing to zero position by not changing direction. 
            // Then, once at zero position, move to the desired position (for arc scan) Sept 6 2013
            if (Common.FirmwareVersion >= 2)
            {
                while (RMS_SingleScanRun2(travelSpeed, travelSpeed,
                                          AmountToMove,
                                          0,
                                          UseLimitsAndZero, ChangeDirection,
                                          UseLimitsAndZero,
                                          Common.CScan_SaveEveryPosition) == 0)
                {
                    QueryPerformanceCounter(ref CPU_TimeoutCycle2);
                    CPU_TimeouCalculation = (double)(CPU_TimeoutCycle2 - CPU_TimeoutCycle1) / CPU_Frequency;
                    if (CPU_TimeouCalculation > 3.0)		// timeout after 3 seconds
                    {
                        Common.DoScan = false;
                        Common.Single_Run_Running = false;
                        return false;
                    }
                }
            }
            else    // old firmware tends to go past the zero position and bump the scan head, this is an easy way to fix that for older firmware units
            {
                while (RMS_SingleScanRun(Common.Motor_High_speed_value,
                                         Common.Motor_Low_speed_value,
                                         Common.CScanWidth) == 0)
                {
                    QueryPerformanceCounter(ref CPU_TimeoutCycle2);
                    CPU_TimeouCalculation = (double)(CPU_TimeoutCycle2 - CPU_TimeoutCycle1) / CPU_Frequency;
                    if (CPU_TimeouCalculation > 3.0)		// timeout after 3 seconds
                    {
                        Common.DoScan = false;
                        Common.Single_Run_Running = false;
                        return false;
                    }
                }
            }

            Common.Single_Run_Running = false;
            return true;
        }
        // ---------------------------------------
        public bool RMS_SingleScanRun_PresetSettings_CaptureScan(int AdditionalTravel, bool ChangeDirection, float HorizontalAxisScanResolution)		// reset settings for motor spped....auto tractor speed based on scan lenght
        {
            if (Common.Single_Run_Running)
                return false;

            QueryPerformanceFrequency(ref CPU_Frequency);
            QueryPerformanceCounter(ref CPU_TimeoutCycle1);



            // For firmware version 2- Use movement homing to zero position by not changing direction. 
            // Then, once at zero position, move to the desired position (for arc scan) Sept 6 2013
            if (Common.FirmwareVersion >= 2)
            {
                while (RMS_SingleScanRun2(Common.Motor_High_speed_value, Common.Motor_Low_speed_value,
                                          Common.CScanWidth + AdditionalTravel,            // plus some travel is needed, this is how much more travel to run in scan direction but before normal trigger of zero
                                          Common.CScan_SaveEveryPosition / 2.0F,         // offset by this much is usually 1/2 of a full sample distance i.e. 1 sample every 0.5mm / 2 = 2mm then += 0.25mm to get 
                                          !Common.DisengageSensors,                     // use sensors as well
                                          ChangeDirection,                              // change direction when requested
                                          !Common.DisengageSensors,                     // use sensors as well
                                          HorizontalAxisScanResolution) == 0)           // save every position at the horizontal axis scan resolution
                {

                    Program.LogDebugText("RMS_SingleScanRun2 FAILED, ");

                    QueryPerformanceCounter(ref CPU_TimeoutCycle2);
                    CPU_TimeouCalculation = (double)(CPU_TimeoutCycle2 - CPU_TimeoutCycle1) / CPU_Frequency;
                    if (CPU_TimeouCalculation > 3.0)		// timeout after 3 seconds
                    {
                        Common.DoScan = false;
                        Common.Single_Run_Running = false;
                        Common.RMSinUSE = false;
                        return false;
                    }
                }



               
            }
            else    // old firmware tends to go past the zero position and bump the scan head, this is an easy way to fix that for older firmware units by using fst advance
            {
                while (RMS_SingleScanRun(Common.Motor_High_speed_value,
                                         Common.Motor_Low_speed_value,
                                         Common.CScanWidth) == 0)
                {
                    QueryPerformanceCounter(ref CPU_TimeoutCycle2);
                    CPU_TimeouCalculation = (double)(CPU_TimeoutCycle2 - CPU_TimeoutCycle1) / CPU_Frequency;
                    if (CPU_TimeouCalculation > 3.0)		// timeout after 3 seconds
                    {
                        Common.DoScan = false;
                        Common.Single_Run_Running = false;
                        Common.RMSinUSE = false;
                        return false;
                    }
                }
            }



            Common.Single_Run_Running = false;
            return true;
        }
        // ---------------------------------------
        public void RMS_ResetDevice()
        {
            CommonDevices.RMScrawler.Close();
            CommonDevices.RMScrawler.Reconnect();
        }
        // ---------------------------------------
        public void RMS_CheckDeviceReady()
        {
            CommonDevices.RMScrawler.WaitReady();
        }
        // ---------------------------------------
        public int RMS_CheckDeviceReady_ms(int milliseconds, bool unlock)
        {
            if (CommonDevices.RMScrawler.WaitReady(milliseconds))
            return 1;

            return 0;
        }
        // ---------------------------------------
        public int RMS_StopExtraPulses()  // no counts in plus code....dummy code
        {
            return 1;
        }

        // ---------------------------------------
        public int RMS_NudgeScanHead_ChangeSpeedOnly(int HighTime)  // no counts in plus code....dummy code
        {
            return 1;
        }

        // ---------------------------------------
        public int RMS_NudgeScanHead_Stop()
        {
            CommonDevices.RMScrawler.RMS_NudgeScanHead_Stop();
            return 1;
        }

        // ---------------------------------------
        public int RMS_NudgeScanHead2(int AmountToMove, Common.ScanDirection Direction, bool KeepCommOpen)
        {
            Common.Direction = Direction;

            CommonDevices.RMScrawler.ApplyDirection();

            // for Gekko we ignore speed high and low times, its not recommended to adjust speeds on the Gekko as the simple encoders can only track the motor up to a certain speed.
            if (AmountToMove <= 1) // 1/4 mm or less...just use nudge
            {
                if (!CommonDevices.RMScrawler.Nudge()) return 0;
                return 1;
            }
            else
            {
                // distance nudge so fast we just need to be in the right position
                if (!CommonDevices.RMScrawler.NudgeDistance()) return 0;
                return 1;
            }
        }

        // ---------------------------------------
        public int RMS_ChangeNudgeSpeed(int HighTime)
        {
            if (!CommonDevices.RMScrawler.SetBridgeSpeed(HighTime)) return 0;
            return 1;
        }

        // ---------------------------------------
        public int RMS_NudgeScanHead(int HighTime, int AmountToMove, Common.ScanDirection Direction, bool KeepCommOpen)
        {
            int totalCountsAvailable = 100;

            // A small move waits about 100 ms for the device to come free, then claims it. Larger
            // moves go through RMS_SingleScanRun2, which clears the flag itself.
            if (AmountToMove <= 1) // 1/4 mm or less...just use nudge
            {
                while (Common.RMSinUSE && (totalCountsAvailable > 0))
                {
                    Thread.Sleep(1);
                    totalCountsAvailable--;
                }

                Common.RMSinUSE = true;
                Common.Direction = Direction;

                CommonDevices.RMScrawler.ApplyDirection();
                CommonDevices.RMScrawler.WaitReady();

                int retv = CommonDevices.RMScrawler.Nudge() ? 1 : 0;
                Common.RMSinUSE = false;

                return retv;
            }
            else
            {
                // distance nudge so fast we just need to be in the right position
                int Speed2 = 300;     // remember...lower numbers = faster position tracking...150 is good default
                return CommonDevices.RMSProcedures.RMS_SingleScanRun2(Speed2,
                                                                      Speed2,
                                                                      AmountToMove,
                                                                      0,
                                                                      true, false,
                                                                       Common.DisengageSensors,
                                                                       Common.CScan_SaveEveryPosition);
            }
        }

        // ---------------------------------------
        public int RMS_GetFirmwareVersionNumber()
        {
            if (!Common.USB_Available)
                return 0;

            int count = -1;
            int pause = 10;
            // Polls up to 10 times at 100 ms intervals, about one second in total. It returns -1
            // if no valid version number arrives.
            while ((count < 0) && (pause > 0))
            {
                Thread.Sleep(100);
                CommonDevices.RMScrawler.GetVersion(out count);
                CommonDevices.RMScrawler.WaitReady();
                pause--;
            }

            return count;
        }

        // ---------------------------------------
        public int RMSControlBox_GetFirmwareVersionNumber()
        {
            // Returns 0 when USB is unavailable, so callers cannot tell that case apart from a
            // reported version of zero.
            if(!Common.USB_Available)
                return 0;

            int count = -1;
            int pause = 10;
            while ((count < 0) && (pause > 0))
            {
                Thread.Sleep(100);
                CommonDevices.RMSbox.GetVersion(out count);
                pause--;
            }

            return count;
        }
        private int SetToFalseValue;
        private int SetToTrueValue;
        // ---------------------------------------
        public int RMS_ScanDataValid_SetToFalse()
        {
            // Always returns 0. The outcome of the device call is not reported.
            SetToFalseValue = 0;
            CommonDevices.RMScrawler.SetScanDataValid_SetToFalsed();

            return SetToFalseValue;
        }
        public int RMS_ScanDataValid_SetToTrue()
        {
            if (!CommonDevices.RMScrawler.SetScanDataValid_SetToTrue()) return 0;
            return 1;
        }

        // ---------------------------------------
        public int RMS_SingleScanRun(int HighTime, int LowTime, int AmountToMove)
        {
            // Use this if we just want to use the normal sequence...this allows us to deactivate the lock variables and do weird stuff.
            CommonDevices.RMScrawler.RMS_ChangeDirection(true);
            CommonDevices.RMScrawler.Scanline(HighTime, LowTime, AmountToMove,
                                               Common.CScan_SaveEveryPosition,
                                              (Common.Direction == Common.ScanDirection.LeftToRight),
                                              Common.DisengageSensors, 0);
            Common.Single_Run_Running = false;
            return 1;
        }
        /// <summary>
        /// Runs one scan line. It may reverse direction first, and it applies a start offset in
        /// quarter millimetres. It always returns 1, so the callers' "== 0" retry loops run only
        /// once. It clears the in-use and single-run flags on exit.
        /// </summary>
        public int RMS_SingleScanRun2(int HighTime, int LowTime, int AmountToMove, float OffsetInMM, bool DoZeroReset, bool ChangeDirection, bool DisengageSensors, float CScan_SaveEveryPosition)
        {
            // Marks the thread as inside a critical region, so the runtime treats an abort here as
            // a threat to shared state. It is paired with EndCriticalRegion below. An exception
            // thrown before that line skips it.
            System.Threading.Thread.BeginCriticalRegion();

            Common.StartingSingleScanRun = true;

            // Firmware v2+ might not need to always reset to zero. Now it can simply reverse direction when hitting endstops.
            // Hard to do in firmware so will retain this little piece of software for changing direction.
            // Best to just counter balance the IR drivers (see Drivers_files/RMSTest gui on the PC) so they trigger out of range.
            if (ChangeDirection == true)
                CommonDevices.RMScrawler.RMS_ChangeDirection(false);


            // Firmware V2 and less need to have the travel reduced by 2 counts (0.25) due to sensor triggering
            // to correctly reach zero position.
            if (Common.FirmwareVersion <= 2)
            {
                if (Common.DisengageSensors && Common.Direction == Common.ScanDirection.RightToLeft)
                    AmountToMove -= 2;
            }

            // Converts millimetres to quarter-millimetre counts, e.g. 0.5 mm → 2. The byte cast
            // truncates, so values of 64 mm or more do not fit in a byte.
            byte quarterMMoffset = (byte)((OffsetInMM) * 4);
            CommonDevices.RMScrawler.Scanline(HighTime, LowTime, AmountToMove, CScan_SaveEveryPosition, (Common.Direction == Common.ScanDirection.LeftToRight), DisengageSensors, quarterMMoffset);


            // Clear resources
            Common.RMSinUSE = false;
            Common.Single_Run_Running = false;
            System.Threading.Thread.EndCriticalRegion();
            return 1;
        }

        // ---------------------------------------
        [MTAThread]
        public int RMS_SingleScanRun(int HighTime, int LowTime, int AmountToMove, int RMS_Move_Tractors_In_MM, float CScan_SaveEveryPosition)		// normally multi-threaded...warning!
        {
            // This control was designed so we do a scan...move the wheels a digital inch...then do another scan i.e. like a zipper!
            // Obvious the tricky part is doing a manual scan due to it needing to be multi-threaded, the flag Common.DoManualScan was setup for this.

            // Use this if we just want to use the normal sequence...
            CommonDevices.RMScrawler.RMS_ChangeDirection(true);
            CommonDevices.RMScrawler.Scanline(HighTime, LowTime, AmountToMove, CScan_SaveEveryPosition, (Common.Direction == Common.ScanDirection.LeftToRight), Common.DisengageSensors, 0);
            Common.Single_Run_Running = false;
            return 1;
        }

        // ---------------------------------------
        public bool CheckIfCalibrated()
        {
            // Reads the stored calibration only when no scan or calibration is running. If a read
            // fails, the result is false and the stored length is left unchanged.
            if (Common.RMS_Available && !Common.DoScan && !Common.DoCalibration)
            {
                CommonDevices.RMSProcedures.WaitForRMSToBeReady();

                Common.ScanHeadModel savedScanHead;        // head...for 4cRec or 4c20Rec or other

                // get the data as negative, so convert to positive
                int PulsesPerMM = 0;
                int count = 5;

                // wait till non-corrupt
                while (((PulsesPerMM > 10000) || (PulsesPerMM <= 0)) && (count > 0))
                {
                    CommonDevices.RMScrawler.WaitReady();
                    PulsesPerMM = CommonDevices.RMScrawler.GetPulsesPerMM_Calibration();
                    count--;
                }

                // Calibrate & get number of pulses in total scan length so we can calculate millimeters per pulse
                count = 5;
                int NumberOfPulses = 0;

                while (((NumberOfPulses > 10000) || (NumberOfPulses <= 0)) && (count > 0))
                {
                    CommonDevices.RMScrawler.WaitReady();
                    NumberOfPulses = CommonDevices.RMScrawler.GetNumberOfPulses_Calibration();
                    count--;
                }

                Common.RMSinUSE = false;

                // This guards only the division below. A negative PulsesPerMM left over after five
                // bad reads still gets past it.
                if (PulsesPerMM == 0)
                    return false;


                try
                {
                    // Integer division, so the head size is chosen from whole millimetres.
                    // PulsesPerMM is nonzero here, but it can still be negative after five failed
                    // reads.
                    savedScanHead = RMS.Calibration.DecideScanHeadSize(NumberOfPulses / PulsesPerMM);

                    try
                    {
                        // The head picture is updated from the length held before this check, not
                        // from the result decided here. UI failures are ignored.
                        if (Program.ParentForm != null)
                            Program.ParentForm.ChildForm_CScanSettings_Form.cScanControls1.ChangeRMSPicture(Common.LengthOfScanHeadScanable);
                    }
                    catch (Exception)
                    {

                    }

                    

                    if (savedScanHead != Common.ScanHeadModel.ScanHead_NOTFOUND)
                    {
                        Common.LengthOfScanHeadScanable = savedScanHead;
                        return true;
                    }
                    else
                        return false;
                }
                catch (Exception)
                { 
                    return false;
                }
            }
            else
                return false;

        }

        /// <summary>
        /// Shows the touch-friendly message box when requested, and otherwise the standard Windows
        /// Forms one. Returns the button the user chose.
        /// </summary>
        public DialogResult ChooseMessageBox(bool TouchMessageBox, string text, string caption, MessageBoxButtons buttons)
        {
            if (TouchMessageBox)
            {
                RMS_UI.Forms.MessageFormTouch mb = new RMS_UI.Forms.MessageFormTouch();
                return mb.ShowDialog(text, caption, buttons);
            }
            return MessageBox.Show(text, caption, buttons);
        }
        
        // ---------------------------------------
        public Common.ScanHeadModel CalibrateDevice(bool TouchMessageBox)
        {
            CommonDevices.RMSProcedures.WaitForRMSToBeReady();
            // This returns while RMSinUSE is still set by the line above.
            if (Common.StillCalibrating == true)
                return Common.ScanHeadModel.ScanHead_NOTFOUND;

            // A plug-and-play detection response arriving during calibration could interfere, so
            // the method waits for detection to finish first.
            while (Common.CheckingDeviceExistence) // during this process if at same time we get a response from the RMS plug and play it can interefere, so we wiat...max wait usually less than 25 millisecodns
            {
                Application.DoEvents();
            }

            Common.StillCalibrating = true;

            try
            {
                RMSbase.RMSConnection rmsConnection;
                int NumberOfPulses;             // so we need to add these people together and get the distance
                int NumberOfPulsesPerMM;	    // to get our distance...we need to know how many millimeters per pulse
                string temp_string = "";


                if (Common.CommsOpen == (int)Common.CommsSuccess.Open)
                {
                    rmsConnection = RMSbase.RMSConnection.Ready;

                    Common.NumberOfPulses = 0;

                    // When sensors are disengaged, no calibration is started. The stored pulse
                    // counts are read back anyway.
                    if (Common.DisengageSensors == false)
                    {
                        CommonDevices.RMScrawler.Calibrate();
                        rmsConnection = CommonDevices.RMScrawler.WaitReady(); // wait for RMS to acknowledge
                    }
                    else
                        ChooseMessageBox(TouchMessageBox, "Sensors are disengaged, Re-engage to do a calibration in the diagnostic window", "Sensor setup", MessageBoxButtons.OK);


                    if (rmsConnection == RMSbase.RMSConnection.RMSHeadLost)
                    {
                        temp_string = "RMS Head lost" + Common.CrLf;
                        if (ChooseMessageBox(TouchMessageBox, temp_string, "Calibration", MessageBoxButtons.OK) == DialogResult.OK)
                        {
                            Common.LengthOfScanHeadScanable = Common.ScanHeadModel.ScanHead_NOTFOUND;
                            Common.StillCalibrating = false;

                            return Common.ScanHeadModel.ScanHead_NOTFOUND;
                        }
                        // If the dialog returns anything other than OK, NOTFOUND is returned but
                        // StillCalibrating stays set.
                        return Common.ScanHeadModel.ScanHead_NOTFOUND;
                    }

                    NumberOfPulses = 0;
                    NumberOfPulsesPerMM = 0;	// to get our distance...we need to know how many millimeters per pulse
                    Application.DoEvents();
                    checkCount = 0;
                    // get the data as negative, so convert to positive

                    // wait till non-corrupt
                    int count = 5;
                    NumberOfPulsesPerMM = 0;
                    while (((NumberOfPulsesPerMM > 10000) || (NumberOfPulsesPerMM <= 0)) && (count > 0))
                    {
                        CommonDevices.RMScrawler.WaitReady();
                        NumberOfPulsesPerMM = CommonDevices.RMScrawler.GetPulsesPerMM_Calibration();
                        count--;
                    }

                    // Calibrate & get number of pulses in total scan length so we can calculate millimeters per pulse
                    count = 5;
                    NumberOfPulses = 0;
                    while (((NumberOfPulses > 10000) || (NumberOfPulses <= 0)) && (count > 0))
                    {
                        CommonDevices.RMScrawler.WaitReady();
                        NumberOfPulses = CommonDevices.RMScrawler.GetNumberOfPulses_Calibration();
                        count--;
                    }
                    Common.RMSinUSE = false;

                    Common.NumberOfPulses = NumberOfPulses;
                    Common.NumberOfPulsesPerMM = NumberOfPulsesPerMM;
                    // Integer division truncates the length to whole millimetres, e.g. 2403 pulses
                    // at 8 pulses/mm gives 300, not 300.375. It throws DivideByZeroException when
                    // every read of pulses per mm failed and left it at zero, which the outer
                    // catch turns into a message box.
                    Common.LengthOfScanHeadTotal = NumberOfPulses / NumberOfPulsesPerMM;

                    ////////////////////////////////////////////////////////////////////
                    //						Run Calculation 						  //
                    ////////////////////////////////////////////////////////////////////
                    Common.LengthOfScanHeadScanable = RMS.Calibration.DecideScanHeadSize(Common.LengthOfScanHeadTotal);

                    try
                    {
                        if (Program.ParentForm != null)
                        {
                            Program.ParentForm.ChildForm_CScanSettings_Form.cScanControls1.ChangeRMSPicture(Common.LengthOfScanHeadScanable);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    ////////////////////////////////////////////////////////////////////
                    //                  Show Calibration Results                      //
                    ////////////////////////////////////////////////////////////////////
                    Common.DoCalibration = false;
                    String tempVar = "";

                    tempVar = "Number of pulses for 1 scan \t: " + Common.NumberOfPulses.ToString() + Common.CrLf;

                    if (Common.MeasurmentDisplayType == Common.Measurment.Millimeters)
                        tempVar = tempVar + "Calculated length Of scan head \t: " + Common.LengthOfScanHeadTotal + " " + Common.MMString + Common.CrLf;
                    else
                        tempVar = tempVar + "Calculated length Of scan head \t: " + Utilities.DisplayMesurment(Common.LengthOfScanHeadTotal, true, false).ToString() + " " + Common.InchString + Common.CrLf;

                    tempVar = tempVar + "Scan head found \t\t\t: " + Common.LengthOfScanHeadScanable.ToString().Replace('_', ' ') + Common.CrLf;

                    // Compares the measured total length with the millimetre value of the head
                    // size enum. A shorter measurement means the sensors cut the scannable range.
                    if (Common.LengthOfScanHeadTotal < (int)Common.LengthOfScanHeadScanable)
						tempVar = tempVar + Common.CrLf + "WARNING: Position of sensors on the RMS head need to be adjusted to allow full length scans.  This may cause C-Scan data to misalign." + Common.CrLf;


                    if (Common.NumberOfPulses != 0)
                    {
                        tempVar = tempVar + Common.CrLf + "Would you like to apply this RMS head calibration?" + Common.CrLf;
                        if (ChooseMessageBox(TouchMessageBox, tempVar, "Calibration", MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            Common.LengthOfScanHeadScanable = Common.ScanHeadModel.ScanHead_NOTFOUND;
                            Common.StillCalibrating = false;
                            Common.StillCalibrating = false;
                            return Common.ScanHeadModel.ScanHead_NOTFOUND;
                        }
                    }
                    else
                    {
                        tempVar = tempVar + Common.CrLf + "An error has occurred. Restart calibration!" + Common.CrLf;
                        ChooseMessageBox(TouchMessageBox, tempVar, "Calibration", MessageBoxButtons.OK);
                        Common.LengthOfScanHeadScanable = Common.ScanHeadModel.ScanHead_NOTFOUND;
                        Common.StillCalibrating = false;
                        return Common.ScanHeadModel.ScanHead_NOTFOUND;
                    }

                    Common.Direction = Common.ScanDirection.RightToLeft;

                    // Clamps the scan width to the usable head length, so scans never ask for
                    // travel past the head.
                    if (Common.CScanWidth > (int)Common.LengthOfScanHeadScanable)
                        Common.CScanWidth = (int)Common.LengthOfScanHeadScanable;

                    Utilities.CalculateArcCompensation(Common.CScanWidth, Common.PipeDiameter);

                    if (Program.ParentForm != null)
                    {
                        if(Program.ParentForm.ChildForm_CScanSettings_Form != null)
                            Program.ParentForm.ChildForm_CScanSettings_Form.cScanControls1.ResetTextBoxes();

                        // When data acquisition is off, settings are applied through the settings
                        // form. Otherwise the common settings are applied directly.
                        if (Common.GetDataFlag == false)
                        {
                            if (Program.ParentForm.ChildForm_CScanSettings_Form != null)
                                Program.ParentForm.ChildForm_CScanSettings_Form.cScanControls1.ApplyALLSettings();
                        }
                        else
                        {
                            Common.ApplyTheseSettings(false, false, true, true);
                        }
                    }

                    Common.DoCalibration = false;
                }

                Common.StillCalibrating = false;
            }
            catch (Exception e)
            {
                Common.StillCalibrating = false;
                ChooseMessageBox(TouchMessageBox, e.ToString(), "Message", MessageBoxButtons.OK);
            }

            Common.StillCalibrating = false;
            return Common.LengthOfScanHeadScanable;
        }

        /**********************************************************************************************
        **  RMS Motor Functions
        **********************************************************************************************/
        public static int CalculateTimerFrequencyFromScaningSpeed(int timeForOnePulseIn_us)
        {
            if (Common.NumberOfPulsesPerMM > 0)
            {
                // The result is 1 / (µs per pulse × 10⁻⁶ × pulses per mm). For example, 100 µs at
                // 20 pulses/mm gives 1/(0.0001×20) = 500. The cast truncates toward zero. A zero
                // pulse time gives infinity, and casting that to int gives an unspecified value.
                int FrequencyCalculated = (int)(
                                                (
                                                    (1 /
                                                        (        //(microseconds/pulse /10^6 us/s) * pulses/mm = mm/s
                                                            (timeForOnePulseIn_us * Math.Pow(10d, -6)) * Common.NumberOfPulsesPerMM))
                                                    ));

                return FrequencyCalculated;
            }
            return -1;
        }

    }
}
