/*
 * Maps the control's radio-button choices onto scan direction, comb or pattern mode and arm speed,
 * and connects to, drives and disconnects a Scorpion2 crawler from buttons, the touch-panel
 * joystick or an external joystick. The connection lives in the shared fields scorpion2,
 * deviceManagerService, sessionInitiator and scorpion2ConnectionServiceStarted. ConnectScorpion
 * builds them only while the flag is false, and DisconnectScorpion tears them down and clears it,
 * so a reconnect must disconnect first. Device callbacks are passed through InvokeUI before they
 * touch any control. Joystick and panel input is centred, rotated and deadzoned into two drive
 * values for DoJoystickMove, and releasing or leaving the panel stops the crawler.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using RMS_UI.Scorpion;
using RMS_UI.NumPad;
using Milabex.Devices;
using static RMS_UI.Common;
using Milabex.Devices.Common;
using RMS;
using Int32 = System.Int32;
using Selrodex.SIMS.DeviceManager;
using Selrodex.SIMS.DependencyInjection;

namespace RMS_UI.Paint_Brush_Mantis_Gekko
{
    public partial class RMS_Mantis_Gekko_Control : UserControl
    {
        #region ScanOptions

        #region DirectionAndPattern

        /// <summary>
        /// Each of these handlers ignores its sender and rebuilds the whole scan setting from the
        /// radio buttons' current states, so it does not matter which button raised the event.
        /// </summary>
        private void RadioButton1_CheckedChanged(object sender, EventArgs e)
        {
            ScanOptionRefreshSettings();
        }

        private void RadioButton2_CheckedChanged(object sender, EventArgs e)
        {
            ScanOptionRefreshSettings();
        }

        private void RadioButton3_CheckedChanged(object sender, EventArgs e)
        {
            ScanOptionRefreshSettings();
        }

        private void RadioButton4_CheckedChanged(object sender, EventArgs e)
        {
            ScanOptionRefreshSettings();
        }

        /// <summary>
        /// The direction buttons pick the forwards or backwards group, and within it each checked
        /// comb or pattern button sends its commands. The tests are separate ifs, so if more than
        /// one comb or pattern button is checked, each matching block runs in turn. If neither
        /// direction button is checked, nothing is sent. The second argument to ACTION_RMS_SETCOMB
        /// follows the direction: false for backwards and true for forwards.
        /// </summary>
        private void ScanOptionRefreshSettings()
        {
            if (radioButton_ScanDirectionBackwards.Checked == true)
            {
                if (radioButton_CombLeftToRight.Checked == true)
                {
                    ACTION_RMS_SetBackwards_Z();
                    ACTION_RMS_SETCOMB(CombScanning.Comb_Left_To_Right, false);
                }

                if (radioButton_CombRightToLeft.Checked == true)
                {
                    ACTION_RMS_SetBackwards_Z();
                    ACTION_RMS_SETCOMB(CombScanning.Comb_Right_To_Left, false);

                }

                // For the horizontal pattern the comb is switched off before the Z call, which is
                // the reverse of the order used in the comb cases.
                if (radioButton_ScanPatternHorizontal.Checked == true)
                {
                    ACTION_RMS_SETCOMB(CombScanning.Comb_Off, false);
                    ACTION_RMS_SetBackwards_Z();
                }

                if (radioButton_ScanPatternVertical.Checked == true)
                {
                    ACTION_RMS_SETCOMB(CombScanning.Comb_Off, false);
                    // The vertical pattern switches the comb off and then uses the N call, passing
                    // the current RMS_GravityStep_Enabled value.
                    ACTION_RMS_SetBackwards_N(RMS_GravityStep_Enabled, true);

                }
            }

            // Mirrors the backwards block with the forward calls and true as the comb flag.
            if (radioButton_ScanDirectionForwards.Checked == true)
            {
                if (radioButton_CombLeftToRight.Checked == true)
                {
                    ACTION_RMS_SetForwards_Z();
                    ACTION_RMS_SETCOMB(CombScanning.Comb_Left_To_Right, true);



                }

                if (radioButton_CombRightToLeft.Checked == true)
                {
                    ACTION_RMS_SetForwards_Z();
                    ACTION_RMS_SETCOMB(CombScanning.Comb_Right_To_Left, true);

                }

                if (radioButton_ScanPatternHorizontal.Checked == true)
                {
                    ACTION_RMS_SETCOMB(CombScanning.Comb_Off, true);
                    ACTION_RMS_SetForwards_Z();
                }

                if (radioButton_ScanPatternVertical.Checked == true)
                {
                    ACTION_RMS_SETCOMB(CombScanning.Comb_Off, true);
                    ACTION_RMS_SetForwards_N(RMS_GravityStep_Enabled, true);
                }
            }
        }
        #endregion
        private void Label73_Click(object sender, EventArgs e)
        {

        }

        #endregion



        #region ArmSpeed

        /// <summary>
        /// Reapplies whichever arm-speed button is checked without needing an event. Fast saves
        /// every 2, medium every 1 and slow every 0.5, and each passes LengthOfScanHeadScanable to
        /// SetArmSpeed. These values are repeated in the three handlers below, so a change must be
        /// made in all four places.
        /// </summary>
        private void UpdateArmSpeed()
        {
            if (radioButton_Arm_Speed_Fast.Checked == true)
            {
                Common.CScan_SaveEveryPosition = 2F;
                SetArmSpeed(Speed_Arm.ArmSpeed.Fast, LengthOfScanHeadScanable);

            }

            if (radioButton_Arm_Speed_Medium.Checked == true)
            {
                Common.CScan_SaveEveryPosition = 1F;
                SetArmSpeed(Speed_Arm.ArmSpeed.Medium, LengthOfScanHeadScanable);
            }

            if (radioButton_Arm_Speed_Slow.Checked == true)
            {
                Common.CScan_SaveEveryPosition = 0.5F;
                SetArmSpeed(Speed_Arm.ArmSpeed.Slow, LengthOfScanHeadScanable);
            }
        }
        /// <summary>
        /// Each handler acts only when its own button becomes checked, so the event raised by the
        /// button being unchecked changes nothing.
        /// </summary>
        private void RadioButton_Arm_Speed_Fast_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_Arm_Speed_Fast.Checked == true)
            {
                Common.CScan_SaveEveryPosition = 2F;
                SetArmSpeed(Speed_Arm.ArmSpeed.Fast, LengthOfScanHeadScanable);

            }
        }

        private void RadioButton_Arm_Speed_Medium_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_Arm_Speed_Medium.Checked == true)
            {
                Common.CScan_SaveEveryPosition = 1F;
                SetArmSpeed(Speed_Arm.ArmSpeed.Medium, LengthOfScanHeadScanable);
            }
        }

        private void RadioButton_Arm_Speed_Slow_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_Arm_Speed_Slow.Checked == true)
            {
                Common.CScan_SaveEveryPosition = 0.5F;
                SetArmSpeed(Speed_Arm.ArmSpeed.Slow, LengthOfScanHeadScanable);
            }
        }

        #endregion








        #region Control_Scorpion2

        /// <summary>
        /// Checks the Fast button and sets the crawler speed to Fast directly, so the speed is Fast
        /// even if checking the button raises no CheckedChanged event.
        /// </summary>
        private void SetupSC2()
        {
            radioButton_SC2_Fast.Checked = true;
            Speed_SC2.SetTravelSpeed_SC2(Speed_Crawler.Speed.Fast);
        }
        /// <summary>
        /// Disconnecting first clears scorpion2ConnectionServiceStarted. Without that,
        /// ConnectScorpion would find the flag still true and do nothing.
        /// </summary>
        private void ReconnectScorpion()
        {
            DisconnectScorpion();
            ConnectScorpion();
        }


        private void ConnectScorpion()
        {
            // The flag is set only after everything is created and wired, so repeated calls while
            // a connection service exists are no-ops.
            if (scorpion2ConnectionServiceStarted == false)
            {
                // Create the session initiator to identify the current computer.
                sessionInitiator = new Milabex.Devices.Windows.UdpSessionInitiator();

                // Create a device manager service to automatically detect and install supported devices.
                deviceManagerService = new DeviceManagerService(sessionInitiator);

                // The device service requires a local IP address that can communicate with the scorpion2 to make IP adresse unique;
                // the setting RMS_UI.Scorpion2ControllerAddress names it
                ((IApplicationServiceManualIP)deviceManagerService).Load(System.Configuration.ConfigurationManager.AppSettings["RMS_UI.Scorpion2ControllerAddress"] ?? "192.168.9.2");

                // Create the Scorpion2 helper class
                scorpion2 = new Scorpion.Scorpion2(deviceManagerService);

                // Attach to the notifications to be informed when the scorpion2 is ready and when it is disconnected.
                scorpion2.OnConnectionEvent += Scorpion2_OnConnectionEvent;
                scorpion2.OnDisconnectionEvent += Scorpion2_OnDisconnectionEvent;

                scorpion2.OnBatteryStatusUpdateEvent += Scorpion2_OnBatteryStatusUpdateEvent;
                // Probe-position notifications keep the probe up/down radio buttons in step with
                // the device.
                scorpion2.OnProbePositionNotification += Scorpion2_OnProbePositionNotification;
                // Runs after the handlers are attached, so the crawler speed and the Fast button
                // are set on every fresh connection.
                SetupSC2();
                scorpion2ConnectionServiceStarted = true;
            }
        }

        /// <summary>
        /// Every teardown step is null-checked, so calling this with nothing connected only resets
        /// the fields, the label and the status text.
        /// </summary>
        private void DisconnectScorpion()
        {
            if (scorpion2 != null)
            {
                // The reset is sent while the event handlers are still attached.
                scorpion2.DoResetScorpion();

                // Detach from the notifications.
                scorpion2.OnConnectionEvent -= Scorpion2_OnConnectionEvent;
                scorpion2.OnDisconnectionEvent -= Scorpion2_OnDisconnectionEvent;

                scorpion2.OnProbePositionNotification -= Scorpion2_OnProbePositionNotification;
            }

            // The session initiator is created together with the device manager service in
            // ConnectScorpion, so it is stopped under the same check.
            if (deviceManagerService != null)
            {
                // Remove the device service
                ((IApplicationService)deviceManagerService).Unload();

                // Stop discovering for other units.
                sessionInitiator.Stop();
            }
            // Clearing the fields makes every later scorpion2?. call a no-op until ConnectScorpion
            // builds a new set.
            deviceManagerService = null;
            sessionInitiator = null;
            scorpion2 = null;
            labelScorpionStatus.Text = "Scorpion2 Status: Not Connected";

            scorpion2ConnectionServiceStarted = false;

            Status_RMSHead = "Scorpion2 NOT Connected";
            // Invalidate makes both status panels repaint so the new status text can appear.
            panel_Status_Left.Invalidate();
            this.panel_Status_Right.Invalidate();
        }

        /// <summary>
        /// The handler is raised by the device, so the reconnect is marshalled to the UI thread. It
        /// rebuilds the whole service, including the labels and fields it touches.
        /// </summary>
        private void Scorpion2_OnDisconnectionEvent()
        {
            // The session has been closed. Delete the device object and wait
            // for it to be rediscovered.
            InvokeUI(() =>
            {
                ReconnectScorpion();

            });
        }

        /// <summary>
        /// Only the left status panel is repainted here, while a disconnect repaints both.
        /// </summary>
        private void Scorpion2_OnConnectionEvent()
        {
            // The scorpion2 is now available.
            InvokeUI(() =>
            {
                labelScorpionStatus.Text = "Scorpion2 Status: Connected";

                Status_RMSHead = "Scorpion2 Connected";
                panel_Status_Left.Invalidate();
            });
        }

        private void button3D6_Click(object sender, EventArgs e)
        {
            DisconnectScorpion();
        }

        private void button3D5_Click_2(object sender, EventArgs e)
        {
            // Sets the crawler LED to solid red, or does nothing when no crawler object exists.
            scorpion2?.DoLED(LEDColour.Red, LEDMode.Solid);
        }

        #region CrawlerDrive
        private void button3D_SC2_Drive_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Parses the distance box and drives that far at the current crawler speed. If the text
        /// does not parse, the method returns without moving. Backwards negates the distance, so
        /// "250" with Backwards selected sends -250.
        /// </summary>
        private void button3D_SC2_Drive_Click_1(object sender, EventArgs e)
        {
            double scanLength = 0;
            if (textBox_SC2_ScanDistance.Text != null || textBox_SC2_ScanDistance.Text != "")
            {
                try
                {
                    scanLength = Convert.ToDouble(textBox_SC2_ScanDistance.Text);
                }
                catch (Exception)
                {
                    return;
                }

                if (SC2_Direction_To_Move == Common.ScanTravelDirection.Backwards)
                {
                    scanLength *= -1;
                }
                // The same travel speed from Speed_SC2 is passed for both speed arguments.
                scorpion2?.DoDriveScorpion(scanLength, (double)Speed_SC2.GetravelSpeedMMPerSec(), (double)Speed_SC2.GetravelSpeedMMPerSec());
            }
            return;
        }

        private void button3D_SC2_Stop_Click(object sender, EventArgs e)
        {
            scorpion2?.DoStopScorpion();
        }

        private void textBox_SC2_ScanDistance_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
        }
        private void textBox_SC2_ScanDistance_MouseUp(object sender, MouseEventArgs e)
        {
            // Opens the numeric pad on the clicked box, passing Limit_mm_ScanLength_Scorpion2 and
            // 0 as its range values and the distance unit.
            StartNumPad((TextBox)sender, this, Limit_mm_ScanLength_Scorpion2, 0, NumPad.NumPad.NumPadUnit.Distance);
        }
        /// <summary>
        /// Neither direction handler tests Checked, so the stored direction is the one set by
        /// whichever handler ran last.
        /// </summary>
        private void radioButton_SC2_Forwards_CheckedChanged(object sender, EventArgs e)
        {
            SC2_Direction_To_Move = Common.ScanTravelDirection.Forwards;
        }
        private void radioButton_SC2_Backwards_CheckedChanged(object sender, EventArgs e)
        {
            SC2_Direction_To_Move = Common.ScanTravelDirection.Backwards;
        }



        /// <summary>
        /// The speed handlers also do not test Checked; the speed set by the last handler to run is
        /// the one that stays.
        /// </summary>
        private void radioButton_SC2_Fast_CheckedChanged(object sender, EventArgs e)
        {
            Speed_SC2.SetTravelSpeed_SC2(Speed_Crawler.Speed.Fast);
        }

        private void radioButton_SC2_Medium_CheckedChanged(object sender, EventArgs e)
        {
            Speed_SC2.SetTravelSpeed_SC2(Speed_Crawler.Speed.Medium);
        }

        private void radioButton_SC2_Slow_CheckedChanged(object sender, EventArgs e)
        {
            Speed_SC2.SetTravelSpeed_SC2(Speed_Crawler.Speed.Slow);
        }
        #endregion

        #region ControlScorpion2WithJoystick
        /// <summary>
        /// Chooses a drive shape from the unrotated panel position. Mostly sideways (|X| above the
        /// deadzone, |Y| below it) gives a spin in place: both values are negated and swapped, and
        /// RotatingAroundCentre is set. Mostly vertical gives both tracks the same Y times
        /// SpeedMultiplier. Upper diagonals swap X and Y. Anything else, including values exactly
        /// equal to the deadzone, returns the rotated values unchanged.
        /// </summary>
        private PointMove MotorJoytickDeadzone_SC2(PointMove CurrentPosition, PointF panelCoordinates, int Deadzone = 40, double SpeedMultiplier = 1)
        {
            if ((Math.Abs(panelCoordinates.X) > Deadzone) && (Math.Abs(panelCoordinates.Y) < Deadzone))
            {
                float X = CurrentPosition.X;
                CurrentPosition.X = CurrentPosition.Y * -1;
                CurrentPosition.Y = X * -1;
                CurrentPosition.RotatingAroundCentre = true;
                return CurrentPosition;
            }
            // Every path after the spin case leaves RotatingAroundCentre false.
            CurrentPosition.RotatingAroundCentre = false;


            if ((Math.Abs(panelCoordinates.X) < Deadzone) && (Math.Abs(panelCoordinates.Y) > Deadzone))
            {
                // Callers multiply the result by their multiplier again, so with 2 a vertical Y of
                // 30 becomes 60 here and 120 in the caller.
                CurrentPosition.X = CurrentPosition.Y * (float)SpeedMultiplier;
                CurrentPosition.Y = CurrentPosition.Y * (float)SpeedMultiplier;
                return CurrentPosition;
            }

            if (panelCoordinates.Y < -Deadzone && panelCoordinates.X < -Deadzone)
            {
                // The copy keeps the old X so the swap does not read a value it has just
                // overwritten.
                PointMove buffer = new PointMove { X = CurrentPosition.X, Y = CurrentPosition.Y };
                CurrentPosition.X = buffer.Y;
                CurrentPosition.Y = buffer.X;
                return CurrentPosition;
            }
            if (panelCoordinates.Y < -Deadzone && panelCoordinates.X > Deadzone)
            {
                PointMove buffer = new PointMove { X = CurrentPosition.X, Y = CurrentPosition.Y };
                CurrentPosition.X = buffer.Y;
                CurrentPosition.Y = buffer.X;
                return CurrentPosition;

            }
            return CurrentPosition;
        }

        /// <summary>
        /// Rotates the very small space that represents the joystick around anticlockwise
        /// </summary>
        /// <param name="jP">joystickPanel</param>
        /// <param name="position">position on joystick panel</param>
        /// <param name="angleDeg">Amount to rotate in degrees</param>
        /// <returns>PointMove with X and Y value</returns>
        private PointF RotateJoystickSpace(joystickPanel jP, PointF position, float angleDeg)
        {
            //Rotate joystick space
            double angleRad = angleDeg / 180 * Math.PI;


            // Converts the angle to radians and rotates the point with Coord.RotatePoint. The
            // callers pass -45.
            Coord rotatedJoystickCoordinate1 = Coord.RotatePoint
                   (
                     new Coord(position.X, position.Y),
                     angleRad
                   );

            // Both axes are scaled by the same width-to-height ratio, so a square panel leaves
            // them unchanged and a 200 by 100 panel doubles them. The result is then truncated to
            // whole numbers through Point.
            double aspectRatio = (double)jP.Width / (double)jP.Height;

            var X = rotatedJoystickCoordinate1.X;
            var Y = rotatedJoystickCoordinate1.Y;

            X = X * aspectRatio;
            Y = Y * aspectRatio;

            return (PointF)new Point((int)X, (int)Y);
        }

        private async Task CheckIfProbeDownAndMoveUp()
        {
            await Task.Run(() =>
            {
                if (radioButton_SC2_ProbeUp.Checked == false)
                {
                }
            });


        }

        /// <summary>
        /// This is used to move the Manipulator with just the Joystick (no mouse required)
        /// </summary>
        /// <param name="e">Event arguments that are passed in via (x,y,z) co-ords normally automatically generated</param>
        /// <param name="jP">joystickPanel</param>
        public void MoveMotorsByJoystick_SC2(MoveEventArgs e, joystickPanel jP)
        {
            // The flag is held for the whole call so that joystickPanel_SC2_JoystickMovedEvent
            // drops events arriving in the meantime. It is cleared at the end.
            JoystickPanelInUse = true;
            int X = e.x;
            int Y = e.y;

            int leftButtonIsPressed = 0;
            if (e.Buttons != null)
            {
                leftButtonIsPressed = e.Buttons[0];
            }

            // In single-axis mode the raw values are centred on 100. Subtracting 100 turns a
            // reading of (150, 100) into (50, 0) before the -45 degree rotation.
            if (Toggle_JoystickMode == joystickPanel.JoystickModeType.SingleAxis)
            {
                var circlePoint = jP.joystickToPanelConversion(X, Y);

                jP.joystickPanelDraw(circlePoint.X, circlePoint.Y, true);

                Common.newPosition = new Point(X - 100, Y - 100);

                PointF newMotorPosition = (PointF)newPosition;
                PointF rotatedJoystickSpaceCoordinates
                        = RotateJoystickSpace(jP, (PointF)newPosition, -45);

                PointMove panelCoordinates = new PointMove();
                panelCoordinates.X = rotatedJoystickSpaceCoordinates.X;
                panelCoordinates.Y = rotatedJoystickSpaceCoordinates.Y;

                double generalSpeedMutiplier = 2;

                // The deadzone step gets the rotated values to transform and the unrotated
                // position to pick the case.
                panelCoordinates = MotorJoytickDeadzone_SC2(panelCoordinates, newMotorPosition, Deadzone_SingleJoystick, generalSpeedMutiplier);
                double buff = panelCoordinates.X * generalSpeedMutiplier;
                double buff2 = panelCoordinates.Y * generalSpeedMutiplier;

                label_Joy_SC2.Text = "X: " + newMotorPosition.X.ToString() + "   Y: " + newMotorPosition.Y.ToString();

                // After scaling, any value smaller than the deadzone is sent as zero, so drift
                // near the centre does not move the crawler. For example, a scaled value of 30
                // with a deadzone of 40 becomes 0.
                if (Math.Abs(buff) < Deadzone_SingleJoystick)
                {
                    buff = 0;
                }

                if (Math.Abs(buff2) < Deadzone_SingleJoystick)
                {
                    buff2 = 0;
                }

                scorpion2?.DoJoystickMove(buff, buff2, panelCoordinates.RotatingAroundCentre);

            }
            else
            {
                //Dual axis where each half is used for left and right 

                Y = e.y;
                // In dual-axis mode e.y drives the left tractor and e.z drives the right one.
                X = e.z;
                label_Joy_SC2.Text = "Left Tractor: " + (Y - 100).ToString() + "   Right Tractor: " + (X - 100).ToString();

                var circlePoint = jP.joystickToPanelConversion(Y, X);


                jP.joystickPanelDraw(circlePoint.X, circlePoint.Y, true);


                // Centring works as in single-axis mode: e.y of 160 gives 60 for the left tractor,
                // and a result below Deadzone_DualJoystick is sent as 0. No spin flag is ever sent
                // in this mode.
                double leftTractor = Y - 100;
                double rightTractor = X - 100;

                if (Math.Abs(leftTractor) < Deadzone_DualJoystick)
                {
                    leftTractor = 0;
                }

                if (Math.Abs(rightTractor) < Deadzone_DualJoystick)
                {
                    rightTractor = 0;
                }
                scorpion2?.DoJoystickMove(leftTractor, rightTractor, false);

            }

            JoystickPanelInUse = false;
        }


        /// <summary>
        /// This is used to move the Manipulator with just the mouse
        /// </summary>
        /// <param name="e">Mouse Event arguments</param>
        public void MoveMotorsByPanel_SC2(MouseEventArgs e, joystickPanel jP)
        {

            // Only the left or right button drives, so moving over the panel with no button
            // pressed sends nothing.
            if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
            {
                JoystickPanelInUse = true;

                if (Toggle_JoystickMode == joystickPanel.JoystickModeType.SingleAxis)
                {
                    //Generally finds co-ordinates in bounds of panel
                    Common.newPosition = jP.joystickPanelConversion(e.X, e.Y, jP);
                    // The converted panel position is centred on 100 and rotated the same way as
                    // the joystick path.
                    Common.newPosition = new Point(Common.newPosition.X - 100, Common.newPosition.Y - 100);
                    PointF newMotorPosition = (PointF)newPosition;

                    PointF rotatedJoystickSpaceCoordinates
                        = RotateJoystickSpace(jP, (PointF)newPosition, -45);

                    PointMove panelCoordinates = new PointMove();
                    panelCoordinates.X = rotatedJoystickSpaceCoordinates.X;
                    panelCoordinates.Y = rotatedJoystickSpaceCoordinates.Y;


                    double generalSpeedMutiplier = 2;

                    panelCoordinates = MotorJoytickDeadzone_SC2(panelCoordinates, newMotorPosition, Deadzone_SingleJoystick, generalSpeedMutiplier);
                    double buff = panelCoordinates.X * generalSpeedMutiplier;
                    double buff2 = panelCoordinates.Y * generalSpeedMutiplier;

                    label_Joy_SC2.Text = "X: " + newMotorPosition.X.ToString() + "   Y: " + newMotorPosition.Y.ToString();

                    // Unlike the joystick path, this path does not zero small scaled values before
                    // sending them.
                    scorpion2?.DoJoystickMove(buff, buff2, panelCoordinates.RotatingAroundCentre);


                }
                else
                {
                    //Dual 2 axis where each half is used for left and right 
                    Common.newPosition = jP.joystickPanelConversion_DualV2(e.X, e.Y, jP);

                    // The DualV2 conversion gives X for the left tractor and Y for the right, each
                    // centred on 100. No deadzone is applied here.
                    label_Joy_SC2.Text = "Left Tractor: " + (newPosition.X - 100).ToString() + "   Right Tractor: " + (newPosition.Y - 100).ToString();
                    double leftTractor = (newPosition.X - 100);
                    double rightTractor = (newPosition.Y - 100);

                    scorpion2?.DoJoystickMove(leftTractor, rightTractor, false);

                }

                JoystickPanelInUse = false;

            }
        }

        private void joystickPanel_SC2_MouseDown(object sender, MouseEventArgs e)
        {
            // Both pressing and dragging send drive commands, so the crawler follows the pointer
            // while a button is held.
            MoveMotorsByPanel_SC2(e, joystickPanel_SC2);

        }

        private void joystickPanel_SC2_MouseMove(object sender, MouseEventArgs e)
        {
            MoveMotorsByPanel_SC2(e, joystickPanel_SC2);
        }

        private void joystickPanel_SC2_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the button, or leaving the panel below, stops the crawler, so motion never
            // outlasts contact with the panel.
            scorpion2?.DoStopScorpion();
        }

        private void joystickPanel_SC2_MouseLeave(object sender, EventArgs e)
        {
            scorpion2?.DoStopScorpion();
        }


        #endregion

        private void label_Software_Version_Click(object sender, EventArgs e)
        {
        }

        //Bool determines whether Dual Axis or SingleAxis Joystick is used
        private bool Joystick_SC2_Enable(joystickPanel jP)
        {
            // The shared flag is set before it is passed on, so EnableDisableJoystick_SC2 and
            // other readers see the same state. The crawler is stopped whatever the result.
            Common.UseExternalJoystick = true;

            bool enabletest = EnableDisableJoystick_SC2(jP, Common.UseExternalJoystick);

            scorpion2?.DoStopScorpion();


            return enabletest;
        }

        private void Joystick_SC2_Disable(joystickPanel jP)
        {
            // Disabling always returns the crawler to a stop as well.
            Common.UseExternalJoystick = false;
            EnableDisableJoystick_SC2(jP, Common.UseExternalJoystick);

            scorpion2?.DoStopScorpion();
        }

        private void ChangeJoystickMode_SC2()
        {
            // SelectDualAxisJoystick may leave the mode unchanged, so the Tank Mode title is set
            // only after checking that the mode really became DualAxis.
            if (Toggle_JoystickMode == joystickPanel.JoystickModeType.SingleAxis)
            {
                SelectDualAxisJoystick(joystickPanel_SC2);

                if (Toggle_JoystickMode == joystickPanel.JoystickModeType.DualAxis)
                {
                    label_Joy_SC2_Title.Text = "Touch Panel Joystick: Tank Mode";

                }
            }
            else
            {
                SelectSingleAxisJoystick(joystickPanel_SC2);
                label_Joy_SC2_Title.Text = "Touch Panel Joystick";
            }

        }

        //Bool determines whether Dual Axis or SingleAxis Joystick is used
        public bool EnableDisableJoystick_SC2(joystickPanel jP, bool Enable)
        {
            try
            {
                // ChangingCheckboxState stays true throughout and is reset in finally on every
                // exit, including the early returns and swallowed exceptions.
                ChangingCheckboxState = true;
                if (Enable == true)
                {

                    Common.GetJoystickState = true;


                    // Returns true only when input initialises against the main form's handle.
                    // Every successful path redraws the panel at its centre, (100, 100).
                    if (jP.InitializeInput(Program.RMSPaintBrushProbeMantisGekkoM2M.Handle))
                    {
                        var parentForm = Program.ParentForm;

                        jP.joystickPanelDraw(100, 100, false);

                        return true;
                    }

                    jP.joystickPanelDraw(100, 100, false);

                    // If initialisation fails and dual mode cannot be used, the panel drops back
                    // to single axis and the method returns false.
                    if (jP.CanUseDualJoystick == false)
                    {
                        SelectSingleAxisJoystick(jP);
                    }

                }
                else
                {
                    Common.GetJoystickState = false;


                    // Disabling closes the input device, redraws the panel at its centre and
                    // reports false.
                    jP.CloseInputDevice();

                    var parentForm = Program.ParentForm;
                   
                    jP.joystickPanelDraw(100, 100, false);

                    return false;
                }

            }
            catch (Exception ex)
            {

            }
            finally { ChangingCheckboxState = false; }

            // Reached after a failed initialisation or a caught exception, so the caller sees
            // false in both cases.
            return false;
        }


        private void radioButton1_CheckedChanged_1(object sender, EventArgs e)
        {
            // The enable and disable handlers act only for the button that became checked.
            if (radioButton_Joystick_Enable_SC2.Checked)
            {

                Joystick_SC2_Enable(joystickPanel_SC2);

            }
        }

        private void radioButton2_CheckedChanged_1(object sender, EventArgs e)
        {
            if (radioButton_Joystick_Disable_SC2.Checked)
            {
                Joystick_SC2_Disable(joystickPanel_SC2);
            }
        }

        private void button3D_JoyCal_SC2_Click(object sender, EventArgs e)
        {
            ExternalJoystickCalibration();
        }

        private void button3D_SwitchJoystickMode_SC2_Click(object sender, EventArgs e)
        {
            ChangeJoystickMode_SC2();
        }

        private void button3D_Get_SC2_Status_Click(object sender, EventArgs e)
        {

        }

        private void panel20_Paint(object sender, PaintEventArgs e)
        {

        }

        private void joystickPanel_SC2_JoystickMovedEvent(object source, Common.MoveEventArgs e)
        {
            // Events that arrive while a move is already being processed are dropped rather than
            // queued. The check runs on the caller's thread, before the move is marshalled to the
            // UI thread.
            if (JoystickPanelInUse == true)
            {
                return;
            }
            InvokeUI(() =>
            {
                MoveMotorsByJoystick_SC2(e, joystickPanel_SC2);
            });

        }

        private void joystickPanel_SC2_Load(object sender, EventArgs e)
        {

        }
        #endregion

        private void Scorpion2_OnProbePositionNotification(Milabex.Devices.ProbePosition probePosition)
        {
            InvokeUI(() =>
            {
                // The handlers are detached while the buttons are set, so a position reported by
                // the device is not sent straight back to it through DoSetProbePosition. They are
                // reattached afterwards.
                radioButton_SC2_ProbeUp.CheckedChanged -= radioButton_SC2_ProbeUp_CheckedChanged;
                radioButton_SC2_ProbeDown.CheckedChanged -= radioButton_SC2_ProbeDown_CheckedChanged;

                // Start checks the probe-up button; any other position checks probe-down.
                if (probePosition == ProbePosition.Start)
                {
                    radioButton_SC2_ProbeUp.Checked = true;

                }
                else
                {
                    radioButton_SC2_ProbeDown.Checked = true;
                }

                radioButton_SC2_ProbeUp.CheckedChanged += radioButton_SC2_ProbeUp_CheckedChanged;
                radioButton_SC2_ProbeDown.CheckedChanged += radioButton_SC2_ProbeDown_CheckedChanged;

            });
        }

        #region ProbeSensor
        /// <summary>
        /// Probe up maps to ProbePosition.Start and probe down to End, matching the notification
        /// handler above.
        /// </summary>
        private void radioButton_SC2_ProbeUp_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_SC2_ProbeUp.Checked)
            {
                scorpion2?.DoSetProbePosition(Milabex.Devices.ProbePosition.Start);
            }
        }

        private void radioButton_SC2_ProbeDown_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_SC2_ProbeDown.Checked)
            {
                scorpion2?.DoSetProbePosition(Milabex.Devices.ProbePosition.End);
            }
        }




        #endregion

        private void button3D_SC2_OpenConnection_Click(object sender, EventArgs e)
        {
            // Connecting and disconnecting from these buttons also go through InvokeUI, the same
            // path the device callbacks use.
            InvokeUI(() =>
            {
                ConnectScorpion();

            });
        }

        private void button3D_SC2_Disconnect_Click(object sender, EventArgs e)
        {
            InvokeUI(() =>
            {
                DisconnectScorpion();

            });
        }

        private void tableLayoutPanel29_Paint(object sender, PaintEventArgs e)
        {

        }



        #region LimitSensorSettings

        private void radioButton_LimitSensor_Enable_CheckedChanged(object sender, EventArgs e)
        {
            // Enabling the limit sensor clears DisengageSensors, and disabling sets it. Each
            // handler acts only for its checked button.
            if (radioButton_LimitSensor_Enable.Checked)
            {
                Common.DisengageSensors = false;
            }
        }

        private void radioButton_LimitSensor_Disable_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_LimitSensor_Disable.Checked)
            {
                Common.DisengageSensors = true;
            }
        }


        #endregion

        #region SCANING


        private void radioButton_CombLeftToRight_CheckedChanged_1(object sender, EventArgs e)
        {
            // The comb buttons rebuild the scan setting from all buttons, like the handlers at the
            // top.
            ScanOptionRefreshSettings();
        }

        private void radioButton_CombRightToLeft_CheckedChanged(object sender, EventArgs e)
        {
            ScanOptionRefreshSettings();
        }

        private void flowLayoutPanel2_Paint(object sender, PaintEventArgs e)
        {

        }

        private void tabPage_Joystick_Click(object sender, EventArgs e)
        {

        }



        #endregion

        protected override void Dispose(bool disposing)
        {
            // The Scorpion2's device service holds the controller's ports until it is unloaded.
            // SetupPanels may have taken the joystick page off the tabs, and a page off them is not
            // disposed with them, so its panel is disposed here to end the reader Load started.
            if (disposing)
            {
                // The teardown updates a label and status panels, so it runs before the components
                // and the base control are disposed.
                DisconnectScorpion();
                joystickPanel1.Dispose();
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }



}
