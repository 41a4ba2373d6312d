/*
 * Turns operator input into motion and screen state for the RMS and Scorpion2 controls: scan
 * direction and comb selection, joystick driving from the on-screen panel or an external device,
 * per-head panel layout, an on-screen numeric pad, the Windows touch keyboard, and starting a scan
 * or a move. Joystick positions use a 0–200 style scale centred on 100. MoveMotors compares each
 * position with the prevMousePos fields it shares across calls and only sends a drive command to
 * RMSProcedures when the change exceeds a damping margin. JoystickPanelInUse, set by panel mouse
 * input and cleared by StopMovingRMS, makes external device events be ignored while the panel is
 * being dragged. Most UI work is marshalled through InvokeUI.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography;
using System.Windows.Forms;
using RMS_UI.NumPad;
using static RMS_UI.Common;
using static RMS_UI.CommonDevices;

namespace RMS_UI.Paint_Brush_Mantis_Gekko
{
    public partial class RMS_Mantis_Gekko_Control : UserControl
    {
        /// <summary>
        /// Sets the RMS to scan in the negative direction. ( Backwards)
        /// </summary>
        /// <param name="ShowGravityStepPanel">If gravity step should be shown.</param>
        /// <param name="OnUIThread">Set if this function is called from another thread. this will invoke the call rather than throwing an exception</param>
        public void ACTION_RMS_SetBackwards_N(bool ShowGravityStepPanel, bool OnUIThread = true)
        {
            // The style is set first because the picture update and the settings copy below both
            // read ScanStyle.
            ScanStyle = ScanStyle.Raster_PaintBrush_Reverse;

            // The gravity step panel is shown only on request. When OnUIThread is true the call
            // goes through InvokeUI; when false ShowGravityStepOptions runs directly on the
            // calling thread.
            if (ShowGravityStepPanel)
            {
                if (OnUIThread)
                {
                    //Our normal UI thread stuff
                    InvokeUI(() => ShowGravityStepOptions(true));
                }
                else
                {
                    ShowGravityStepOptions(true);
                }
            }

            ChangeRMSPicture_ScanType(ScanStyle, LengthOfScanHeadScanable);

            // The style is stored in the current multi-channel settings and read back into
            // RMS_ScanStyle, so both hold the same value afterwards.
            MultiChannelConfig_Current_Settings.RMS_ScanStyle = ScanStyle;
            RMS_ScanStyle = MultiChannelConfig_Current_Settings.RMS_ScanStyle;

            // The paint brush (N) scan steps in X, so only the X increment is editable. Both Z
            // methods below do the opposite.
            Enable_Y_Increment_Input(false);
            Enable_X_Increment_Input(true);

            // The scan width and length are recomputed before CheckAvailableScanWidth and the
            // Setup calls, which then work on the updated values. The same order is used by both Z
            // methods.
            UpdateAppropriateScanWidth();
            UpdateAppropriateScanLength();
            CheckAvailableScanWidth();
            SetupAvailableScanWidth();
            SetupAvailableScanLength();

            panel_Arm_Speed.Visible = false; //Not usable as Bi-dir scan

            // Alignment is disabled for N scans. ACTION_RMS_SetForwards_Z and
            // ACTION_RMS_SetBackwards_Z enable it again.
            panel_Alignment.Enabled = false;

            UpdateSpeedSetting();
            // Runs last and hides the return-to-home button, which SetScanUIOptions_Z shows.
            SetScanUIOptions_N();
        }

        /// <summary>
        /// Customise scan options UI for Z (Forward or Reverse) scan
        /// </summary>
        private void SetScanUIOptions_Z()
        {
            // The label colours are the same as in SetScanUIOptions_N. The two methods differ only
            // in whether button3D_ReturnToHome is visible.
            label_ScannerTravel_1.ForeColor = Color.Red;
            label_ScannerTravel_2.ForeColor = Color.Red;
            label_ScannerAxis_1.ForeColor = Color.Green;

            button3D_ReturnToHome.Visible = true;
        }

        /// <summary>
        /// Defines scan options UI for N (Paint Brush Forward or Reverse) scan
        /// </summary>
        private void SetScanUIOptions_N()
        {
            label_ScannerTravel_1.ForeColor = Color.Red;
            label_ScannerTravel_2.ForeColor = Color.Red;
            label_ScannerAxis_1.ForeColor = Color.Green;

            button3D_ReturnToHome.Visible = false;
        }

        /// <summary>
        /// Set RMS to do a comb scan.
        /// </summary>
        /// <param name="option"> The type of forwards comb to go ahead with </param>
        /// <param name="isForwards">Comb Scan FORWARDS or BACKWARDS</param>
        public void ACTION_RMS_SETCOMB(CombScanning option, bool isForwards)
        {
            // The option is kept both on the control and in the current settings, so code reading
            // either one sees the new comb type.
            CombScanning = option;
            MultiChannelConfig_Current_Settings.RMS_CombScanning = CombScanning;

            // isForwards is used only to choose the picture. It does not change the stored comb
            // option.
            ChangeRMSPicture_CombType(option, isForwards);
        }


        /// <summary>
        /// Sets the RMS to scan in the positive direction. ( Forwards)
        /// </summary>
        public void ACTION_RMS_SetForwards_Z()
        {
            // Same sequence as ACTION_RMS_SetBackwards_Z except for the style value. Unlike the N
            // setup, this method never touches the gravity step panel.
            ScanStyle = ScanStyle.Normal_Forward;

            ChangeRMSPicture_ScanType(ScanStyle, LengthOfScanHeadScanable);

            MultiChannelConfig_Current_Settings.RMS_ScanStyle = ScanStyle;
            RMS_ScanStyle = MultiChannelConfig_Current_Settings.RMS_ScanStyle;

            // Z scans step in Y, so only the Y increment is editable.
            Enable_Y_Increment_Input(true);
            Enable_X_Increment_Input(false);

            UpdateAppropriateScanWidth();
            UpdateAppropriateScanLength();
            CheckAvailableScanWidth();
            SetupAvailableScanWidth();
            SetupAvailableScanLength();

            // The arm speed panel, hidden by the N setup, is shown and laid over label6. Its left
            // edge sits 3 pixels left of the label, and its height runs from label6.Top down to
            // the bottom of the scan path button. For example, with label6.Top 200 and a button
            // bottom of 350 the height is 150.
            panel_Arm_Speed.Show();
            panel_Arm_Speed.Left = label6.Left - 3;
            panel_Arm_Speed.Top = label6.Top;
            panel_Arm_Speed.Height = button3D_ScanPathIllustration.Bottom - label6.Top;

            // Called after the panel is shown and sized, so the arm speed it shows matches the new
            // style.
            UpdateArmSpeed();

            panel_Alignment.Enabled = true;

            UpdateSpeedSetting();

            SetScanUIOptions_Z();
        }

        /// <summary>
        /// Sets the RMS to scan in the negative direction. ( Backwards)
        /// </summary>
        public void ACTION_RMS_SetBackwards_Z()
        {
            // Identical to ACTION_RMS_SetForwards_Z apart from the Normal_Reverse style.
            ScanStyle = ScanStyle.Normal_Reverse;

            ChangeRMSPicture_ScanType(ScanStyle, LengthOfScanHeadScanable);

            MultiChannelConfig_Current_Settings.RMS_ScanStyle = ScanStyle;
            RMS_ScanStyle = MultiChannelConfig_Current_Settings.RMS_ScanStyle;

            Enable_Y_Increment_Input(true);
            Enable_X_Increment_Input(false);

            UpdateAppropriateScanWidth();
            UpdateAppropriateScanLength();
            CheckAvailableScanWidth();
            SetupAvailableScanWidth();
            SetupAvailableScanLength();

            panel_Arm_Speed.Show();
            panel_Arm_Speed.Left = label6.Left - 3;
            panel_Arm_Speed.Top = label6.Top;
            panel_Arm_Speed.Height = button3D_ScanPathIllustration.Bottom - label6.Top;

            UpdateArmSpeed();

            panel_Alignment.Enabled = true;

            UpdateSpeedSetting();

            SetScanUIOptions_Z();
        }

        private ScanTravelDirection GetSingleChanelTravelDirection()
        {
            // Only Normal_Reverse maps to Backwards. Every other style, including the paint brush
            // reverse, falls through to Forwards.
            switch (ScanStyle)
            {
                case ScanStyle.Normal_Forward:
                    return ScanTravelDirection.Forwards;

                case ScanStyle.Normal_Reverse:
                    return ScanTravelDirection.Backwards;

                default:
                    return ScanTravelDirection.Forwards;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Checking the disable radio raises its CheckedChanged handler, which runs
            // JoystickDisable, but only if the radio was not already checked. Invalidate repaints
            // both radios with the new state.
            radioButton_JoyEnable.Checked = false;
            radioButton_JoyDisable.Checked = true;

            radioButton_JoyEnable.Invalidate();
            radioButton_JoyDisable.Invalidate();

            ExternalJoystickCalibration();
        }

        private void ExternalJoystickCalibration()
        {
            // Nothing happens on Cancel. On OK the joystick is switched off before the Windows
            // calibration panel opens.
            var messageForm = new Forms.MessageFormTouch();
            var result = messageForm.ShowDialog("When finished calibration of joystick, Disable then Re-Enable the External Joystick to apply the new joystick calibration values", "Joystick Calibration", MessageBoxButtons.OKCancel);
            if (result == DialogResult.OK)
            {
                try
                {
                    // Any exception from the Scorpion2 radio is ignored, so the control panel
                    // still opens.
                    radioButton_Joystick_Disable_SC2.Checked = true;

                }
                catch (Exception) { }

                // Starts control.exe with joy.cpl, which opens the Windows game controller
                // settings.
                string control = @"control.exe ";
                string args = "joy.cpl";
                System.Diagnostics.Process.Start(control, args);
            }
        }

        public void MoveMotors_Remote(int X, int Y)
        {
            // Sends the coordinates straight to RMS_JoystickDrive on the UI thread. This skips the
            // availability checks and damping that MoveMotors applies, and all three flags are
            // false.
            InvokeUI(() => RMSProcedures.RMS_JoystickDrive(X, Y, false , false ,false));
        }
    
    
        public void MoveMotors(int X, int Y, RMS.joystickPanel jp)
        {
            // Nothing is sent unless both the RMS and the USB link are available. MouseChanged is
            // reset on every call and only set when an axis moves past its margin.
            if (!RMS_Available || !USB_Available) return;

            MouseChanged = false;

            // Within the band 2..197 an axis has to move more than joystick_damping from its last
            // stored value to count. For example, with a damping of 5 and a stored X of 100, an X
            // of 104 is ignored and 106 is stored and sent.
            if (Y > 1 && Y < 198)
            {
                if (X < prevMousePosX - joystick_damping || X > prevMousePosX + joystick_damping)
                {
                    prevMousePosX = X;
                    MouseChanged = true;
                }

                // With the external joystick, a Y jump of more than 90 from the last value is
                // replaced by the centre. For example, a stored 20 followed by 150 differs by 130,
                // so Y and prevMousePosY both become 100.
                if (Math.Abs(Y - prevMousePosY) > 90 && UseExternalJoystick)
                {
                    Y = 100;
                    prevMousePosY = 100;
                    MouseChanged = true;
                }
                else if (Y < prevMousePosY - joystick_damping || Y > prevMousePosY + joystick_damping)
                {
                    prevMousePosY = Y;
                    MouseChanged = true;
                }
            }

            else
            {
                // Outside the band, Y is pinned: 1 or less becomes 1, and 198 or more becomes 199.
                // The smaller joystick_damping_small margin is used here, so movement near the
                // ends reacts to smaller steps.
                if (Y <= 1)
                    Y = 1;
                else if (Y >= 198)
                    Y = 199;
                if (Y < prevMousePosY - joystick_damping_small || Y > prevMousePosY + joystick_damping_small)
                {
                    prevMousePosY = Y;
                    MouseChanged = true;
                }
                if (X < prevMousePosX - joystick_damping_small || X > prevMousePosX + joystick_damping_small)
                {
                    prevMousePosX = X;
                    MouseChanged = true;
                }
            }


            // When neither axis passed its margin, no command is sent and JoystickInDeadRegion
            // keeps its previous value.
            if (MouseChanged == true)
            {
                // In single axis mode the panel's dead regions pick which axes are forced to the
                // centre of 100. In the full dead region both axes are centred and it is the only
                // branch that sets JoystickInDeadRegion. A horizontal dead region centres X, and a
                // vertical one centres Y.
                if (jp.JoystickMode == RMS.joystickPanel.JoystickModeType.SingleAxis)
                {
                    if (jp.inDeadRegion)
                    {
                        RMSProcedures.RMS_JoystickDrive(100, 100, false, jp.inVerticalDeadRegion, jp.inHorizontalDeadRegion);
                        JoystickInDeadRegion = true;
                    }

                    else if (jp.inHorizontalDeadRegion)
                    {
                        RMSProcedures.RMS_JoystickDrive(100, Y, false, jp.inVerticalDeadRegion, jp.inHorizontalDeadRegion);
                        JoystickInDeadRegion = false;
                    }

                    else if (jp.inVerticalDeadRegion)
                    {
                        RMSProcedures.RMS_JoystickDrive(X, 100, false, jp.inVerticalDeadRegion, jp.inHorizontalDeadRegion);
                        JoystickInDeadRegion = false;
                    }

                    else
                    {
                        RMSProcedures.RMS_JoystickDrive(X, Y, false, jp.inVerticalDeadRegion, jp.inHorizontalDeadRegion);
                        JoystickInDeadRegion = false;
                    }

                }
                else
                {
                    // In dual mode X and Y go through unchanged, with true passed as the third
                    // argument.
                    RMSProcedures.RMS_JoystickDrive(X, Y, true, jp.inVerticalDeadRegion, jp.inHorizontalDeadRegion);
                    JoystickInDeadRegion = false;
                }
            }

        }

        public void MoveMotors_Dual(int Left, int Right)
        {
            // Unlike MoveMotors, there is no availability check and the margin is a fixed 1. A
            // side must move by 2 or more from its stored value to trigger a send.
            MouseChanged = false;

            int Deadzone = 1;

            if (Left < prevMousePosLeft - Deadzone || Left > prevMousePosLeft + Deadzone)
            {
                prevMousePosLeft = Left;
                MouseChanged = true;
            }

            if (Right < prevMousePosRight - Deadzone || Right > prevMousePosRight + Deadzone)
            {
                prevMousePosRight = Right;
                MouseChanged = true;
            }

            if (MouseChanged == true)
            {
                // The dead region flags always come from joystickPanel1, whatever panel produced
                // the values.
                RMSProcedures.RMS_JoystickDrive_Dual_Joystick(Left, Right, true, joystickPanel1.inVerticalDeadRegion, joystickPanel1.inHorizontalDeadRegion);
                JoystickInDeadRegion = false;
            }
        }

        public void StopMovingRMS(RMS.joystickPanel jp)
        {
            // Stops by sending the centre (100, 100) through MoveMotors. That send only happens
            // when the stored position differs from the centre by more than the damping margin.
            InvokeUI(new Action(() => {
                try
                {
                    MoveMotors(100, 100, jp);
                    joystickPanel1.joystickPanelDraw(100, 100, false);
                }
                catch (Exception) { }
                // Placed after the catch, so it is cleared even if the move or redraw throws. This
                // lets joystickPanel1_JoystickMovedEvent handle the external device again.
                JoystickPanelInUse = false;
            }));
        }

        /// <summary>
        /// Determines if the current Joystick can be reconfigured into dual joystick mode
        /// </summary>
        private void DualJoystickCapable()
        {
            // Dual mode needs both FirmwareVersion and FirmwareVersion_ControlBox to be 12 or
            // more. Otherwise it is turned off.
            if(FirmwareVersion >= 12 && FirmwareVersion_ControlBox >= 12)
            {
                joystickPanel1.CanUseDualJoystick = true;
            }

            else
            {
                joystickPanel1.CanUseDualJoystick = false;
            }
        }


        public bool EnableDisableJoystick(bool Enable)
        {
            // Returns true only when enabling and InitializeInput succeeds. Disabling, failed
            // initialisation and any exception all return false, and the finally block always
            // clears ChangingCheckboxState.
            try
            {
                // ChangingCheckboxState is raised while the state is mirrored onto the parent
                // form's switches, so that their handlers do not switch the joystick back here.
                ChangingCheckboxState = true;

                // Refreshed before enabling, so the single-axis fallback below sees the current
                // firmware capability.
                DualJoystickCapable(); // Set the external/current joystick to either single or dual joystick capable

                if (Enable == true)
                {
                    GetJoystickState = true;

                    // The input device is tied to the window handle of
                    // Program.RMSPaintBrushProbeMantisGekkoPELNOTOR.
                    if (joystickPanel1.InitializeInput(Program.RMSPaintBrushProbeMantisGekkoPELNOTOR.Handle) == true)
                    {
                        // The parent form's toolbar button and child checkbox are only updated
                        // when a parent form exists.
                        if (Program.ParentForm != null)
                        {
                            Program.ParentForm.toolStripButton3.Checked = true;
                            Program.ParentForm.ChildForm_Joystick_Control_Form.checkBox1.Checked = true;
                            Program.ParentForm.toolStripButton3.Text = "Disable Joystick";
                        }

                        joystickPanel1.joystickPanelDraw(100, 100, false);
                        return true;
                    }

                    else
                    {
                        joystickPanel1.joystickPanelDraw(100, 100, false);

                        // If initialisation fails, the panel is forced to single axis only when
                        // dual mode is not available.
                        if(joystickPanel1.CanUseDualJoystick == false)
                        {
                            SelectSingleAxisJoystick(joystickPanel1);
                        }
                        return false;
                    }

                }
                else
                {
                    GetJoystickState = false;
                    // Disabling closes the input device before the parent form's switches are
                    // cleared.
                    joystickPanel1.CloseInputDevice();

                    if (Program.ParentForm != null)
                    {
                        Program.ParentForm.toolStripButton3.Checked = false;
                        Program.ParentForm.ChildForm_Joystick_Control_Form.checkBox1.Checked = false;
                        Program.ParentForm.toolStripButton3.Text = "Enable Joystick";
                    }
                    joystickPanel1.joystickPanelDraw(100, 100, false);
                    return false;
                }
            }
            catch (Exception){ }
            finally { ChangingCheckboxState = false; }
            // Reached only when an exception was caught above.
            return false;
        }

        private bool JoystickEnable()
        {
            // UseExternalJoystick is set before enabling because MoveMotors reads it for the
            // large-jump check. StopMovingRMS then drives to the centre.
            UseExternalJoystick = true;
            bool Success = EnableDisableJoystick(UseExternalJoystick);
            StopMovingRMS(joystickPanel1);
            return Success;
        }

        private void JoystickDisable()
        {
            // Besides disabling and stopping, this refreshes dual capability so the mode switch
            // button is enabled only when dual mode is possible.
            UseExternalJoystick = false;
            EnableDisableJoystick(UseExternalJoystick);
            StopMovingRMS(joystickPanel1);

            DualJoystickCapable();
            button3D_SwitchJoystickMode.Enabled = joystickPanel1.CanUseDualJoystick;
        }
       
        private void radioButton_JoyEnable_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both the radio being checked and the one being unchecked, so
            // each handler acts only on its own checked state.
            if (radioButton_JoyEnable.Checked)
            {
                JoystickEnable();
            }
        }

        private void radioButton_JoyDisable_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_JoyDisable.Checked)
            {
                JoystickDisable();
            }
        }

        private Point JoystickUpdateDeadzone(Point CurrentPosition, int Deadzone = 2)
        {
            // Each axis within Deadzone − 1 of 100 snaps to 100. With the default of 2, 101
            // becomes 100 and 102 is kept. Point is a value type, so the changed copy is returned.
            if (Math.Abs(CurrentPosition.X - 100) < Deadzone)
            {
                CurrentPosition.X = 100;
            }
            if (Math.Abs(CurrentPosition.Y - 100) < Deadzone)
            {
                CurrentPosition.Y = 100;
            }

            return CurrentPosition;
        }

        public void MoveMotorsByPanel(MouseEventArgs e, RMS.joystickPanel jP)
        {
            // Ignored when the USB or RMS link is missing, or while RMSinUSE is set. Only left or
            // right button drags drive the motors.
            InvokeUI(new Action(() => {
                if (!USB_Available)
                    return;
                if (!RMS_Available)
                    return;
                if (RMSinUSE)
                    return;

                if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
                {
                    // Marks the panel as in use, so joystickPanel1_JoystickMovedEvent ignores the
                    // external device until StopMovingRMS clears it.
                    JoystickPanelInUse = true;
                   
                    // The branch follows Toggle_JoystickMode, while MoveMotors branches on
                    // jP.JoystickMode.
                    if(Toggle_JoystickMode == RMS.joystickPanel.JoystickModeType.SingleAxis)
                    {
                        newPosition = jP.joystickPanelConversion(e.X, e.Y, jP);
                        newPosition = JoystickUpdateDeadzone(newPosition);

                        // The label shows the offset from centre, for example 130 shows as 30. It
                        // is written before ReScaleNewPosition, so it shows Y before rescaling.
                        label_JoystickPosition.Text = "X: " + (newPosition.X - 100).ToString() + "   Y: " + (newPosition.Y - 100).ToString();

                        ReScaleNewPosition();

                        MoveMotors(newPosition.X, newPosition.Y, jP);
                    }
                    else
                    {
                        // The dual path uses a different conversion and no deadzone or rescaling.
                        // X and Y are the left and right tractor values, and they still go through
                        // MoveMotors.
                        newPosition = jP.joystickPanelConversion_DualV2(e.X, e.Y, jP);
                        label_JoystickPosition.Text = "Left Tractor: " + (newPosition.X - 100).ToString() + "   Right Tractor: " + (newPosition.Y - 100).ToString();
                        MoveMotors(newPosition.X, newPosition.Y, jP);
                    }

                }
            }));
        }

        public void UpdateZeroJoystickText()
        {
            //V1
            if (Toggle_JoystickMode == RMS.joystickPanel.JoystickModeType.SingleAxis)
            {
                // Both the main joystick label and the Scorpion2 label are reset to zero, in the
                // wording of the current mode.
                label_JoystickPosition.Text = "X: " + (0).ToString() + "   Y: " + (0).ToString();
                label_Joy_SC2.Text = "X: " + (0).ToString() + "   Y: " + (0).ToString();
            }

            else
            {
                label_JoystickPosition.Text = "Left Tractor: " + (0).ToString() + "   Right Tractor: " + (0).ToString();
                label_Joy_SC2.Text = "Left Tractor: " + (0).ToString() + "   Right Tractor: " + (0).ToString();
            }
        }

        private void joystickPanel1_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the mouse stops the RMS. Mouse down and move both drive it through
            // MoveMotorsByPanel.
            StopMovingRMS(joystickPanel1);
        }

        private void joystickPanel1_MouseMove(object sender, MouseEventArgs e)
        {
            MoveMotorsByPanel(e, joystickPanel1);
        }

        private void joystickPanel1_MouseClick(object sender, MouseEventArgs e)
        {

        }

        private void joystickPanel1_MouseDown(object sender, MouseEventArgs e)
        {
            MoveMotorsByPanel(e, joystickPanel1);
        }

        private void joystickPanel1_Load(object sender, EventArgs e)
        {
            // The panel's background colour is set when it loads.
            joystickPanel1.BackColor = Color.FromArgb(248, 203, 173);
        }

        public void EnableConnectionStatusLabels(RMS_Attached_Device.RMSHead ChoosenRMSHead  ,bool Enable)
        {
            // NotSelected hides the status label and both status panels whatever Enable is. Every
            // other head, Scorpion2 included, follows Enable.
            switch (ChoosenRMSHead)
            {
                case RMS_Attached_Device.RMSHead.NotSelected:
                    label_ConnectionStatus.Visible = false;
                    panel_Status_Left.Visible = false;
                    panel_Status_Right.Visible = false;
                    break;

                case RMS_Attached_Device.RMSHead.Scorpion2:
                    label_ConnectionStatus.Visible = Enable;
                    panel_Status_Left.Visible = Enable;
                    panel_Status_Right.Visible = Enable;
                    break;
                default:
                    label_ConnectionStatus.Visible = Enable;
                    panel_Status_Left.Visible = Enable;
                    panel_Status_Right.Visible = Enable;
                    break;
            }
        }

        /// <summary>
        /// Sets the UI up depending on the RMSCommonDevice opened
        /// </summary>
        /// <param name="ChoosenRMSHead"></param>
        /// <param name="resetPanelView">Resets to first Tab Page after it's done</param>
        public void SetupPanels(RMS_Attached_Device.RMSHead ChoosenRMSHead, bool resetPanelView = true )
        {
            // The back button text is reset and repainted for every head type.
            button3DArrow_Back.Text_Button = "Back";
            button3DArrow_Back.Invalidate();


            switch (ChoosenRMSHead)
            {
                case RMS_Attached_Device.RMSHead.RMS:

                    // RemoveByKey does nothing when the page is already gone, so SetupPanels can
                    // run more than once.
                    tabControl_Main.TabPages.RemoveByKey("tabPage_SC2_Control");

                    label_title.Text = "RMS PA and SCUT Controller";

                    // The first tab page is only shown when resetPanelView is true.
                    if (resetPanelView)
                        tabControl_Main.TabPages[0].Show();

                    panel3.Enabled = true;
                    panel1_PreScanSetup.Enabled = true;
                    
                    panel_Manual_Speed.Visible = true;
                    panel_JogTractors.Visible = false;

                    panel_SC2_Encoder_Default_Values.Visible = false;
                    panel_SC2_Firmware.Visible = false;
                    // The Scorpion2 firmware panel is both hidden and given zero height for RMS
                    // heads. Scorpion2 does the reverse to the RMS firmware panel.
                    panel_SC2_Firmware.Height = 0;

                    panel_RMS_Firmware.Visible = true;

                    EnableConnectionStatusLabels(RMS_Attached_Device.RMSHead.RMS, true);

                    break;

                case RMS_Attached_Device.RMSHead.RMS_ARC:
                    tabControl_Main.TabPages.RemoveByKey("tabPage_SC2_Control");

                    label_title.Text = "RMS ARC Controller";

                    if (resetPanelView)
                        tabControl_Main.TabPages[0].Show();

                    panel3.Enabled = true;
                    panel1_PreScanSetup.Enabled = true;

                    panel_Manual_Speed.Visible = true;
                    panel_JogTractors.Visible = false;

                    // ARC disables both scan pattern radios and changes the label37 text to match.
                    radioButton_ScanPatternVertical.Enabled = false;
                    label37.Text = "Scan Pattern (Disabled for ARC)";

                    radioButton_ScanPatternVertical.Enabled = false;
                    radioButton_ScanPatternHorizontal.Enabled = false;

                    panel_SC2_Encoder_Default_Values.Visible = false;
                    panel_SC2_Firmware.Visible = false;
                    panel_SC2_Firmware.Height = 0;
                    
                    panel_RMS_Firmware.Visible = true;

                    EnableConnectionStatusLabels(RMS_Attached_Device.RMSHead.RMS_ARC, true);
                    break;

                case RMS_Attached_Device.RMSHead.RMS_Lyncs:

                    // Lyncs also removes the Control tab and disables panel3 and the pre-scan
                    // setup panel.
                    tabControl_Main.TabPages.RemoveByKey("tabPage_SC2_Control");
                    tabControl_Main.TabPages.RemoveByKey("tabPage_Control");

                    panel3.Enabled = false;
                    panel1_PreScanSetup.Enabled = false;

                    label_title.Text = "RMS Weld Controller";

                    panel_Manual_Speed.Visible = true;
                    panel_JogTractors.Visible = false;
                    button3D_Floating_Control_Panel.Visible = true;

                    panel_SC2_Encoder_Default_Values.Visible = false;
                    panel_SC2_Firmware.Visible = false;
                    panel_SC2_Firmware.Height = 0;

                    panel_RMS_Firmware.Visible = true;

                    EnableConnectionStatusLabels(RMS_Attached_Device.RMSHead.RMS_Lyncs, true);
                    break;

                case RMS_Attached_Device.RMSHead.RMS_MSkip:

                    // M-Skip disables and then hides most scan setup panels, and triggers the
                    // manual head selection handler with this control as sender.
                    panel3.Enabled = false;
                    panel1_PreScanSetup.Enabled = false;
                    panel_Identify_Scanner.Visible = false;
                    
                    label_title.Text = "RMS M-Skip Controller";
                    rmsManualHeadSelection1_OnDeviceSelected(this);

                    tabControl_Main.TabPages.RemoveByKey("tabPage_SC2_Control");
                    tabControl_Main.TabPages.RemoveByKey("tabPage_Control");

                    panel3.Visible = false;
                    panel_GravityStep.Visible = false;
                    panel_Alignment.Visible = false;
                    panel1_PreScanSetup.Visible = false;
                    panel_Exhibition.Visible = false;
                    panel_Manual_Speed.Visible = true;
                    panel_JogTractors.Visible = true;
                    panel_SC2_Encoder_Default_Values.Visible = false;

                    // Dual-axis mode is forced in three places: the toggle, the capability flag
                    // and the panel mode. The switch button is hidden, so the mode cannot be
                    // changed back.
                    Toggle_JoystickMode = RMS.joystickPanel.JoystickModeType.DualAxis;
                    joystickPanel1.CanUseDualJoystick = true;
                    joystickPanel1.JoystickMode = RMS.joystickPanel.JoystickModeType.DualAxis;
                    button3D_SwitchJoystickMode.Visible = false;
                    button3D_Floating_Control_Panel.Visible = true;

                    SelectDualAxisJoystick(joystickPanel1);
                    
                    panel_SC2_Firmware.Visible = false;
                    panel_SC2_Firmware.Height = 0;
                    
                    panel_RMS_Firmware.Visible = true;

                    EnableConnectionStatusLabels(RMS_Attached_Device.RMSHead.RMS_MSkip, true);
                    break;

                case RMS_Attached_Device.RMSHead.Scorpion2:

                    // Scorpion2 removes the Control, Joystick and Dev_Set tabs and keeps its own
                    // SC2 control page.
                    tabControl_Main.TabPages.RemoveByKey("tabPage_Control");
                    tabControl_Main.TabPages.RemoveByKey("tabPage_Joystick");
                    tabControl_Main.TabPages.RemoveByKey("tabPage_Dev_Set");

                    label_title.Text = "Scorpion2 Controller";
 
                    panel_Exhibition.Visible = false;
                    
                    panel_SC2_Encoder_Default_Values.Visible = true;
                    
                    panel_SC2_Firmware.Visible = true;
                    
                    panel_RMS_Firmware.Visible = false;
                    panel_RMS_Firmware.Height = 0;

                    EnableConnectionStatusLabels(RMS_Attached_Device.RMSHead.Scorpion2, true);

                    // The Scorpion2 joystick is switched off before ReconnectScorpion runs.
                    radioButton_Joystick_Disable_SC2.Checked = true;

                    ReconnectScorpion();                    
                    break;
            }
            // Under Mono the page that takes the place of a removed selected page stays blank until
            // it is selected again (the Scorpion2 loses the first page).
            tabControl_Main.SelectedTab?.Show();
            // These two calls run for every head, including values with no case such as
            // NotSelected. The travel speed is always reset to Medium for the current ScanStyle.
            GetFirmwareInformation();
            Speed_RMS2.SetTravelSpeed_RMS2(Speed_Crawler.Speed.Medium, ScanStyle);
        }

        public void MoveMotorsByJoystick(int X, int Y, Control JoystickPanel, RMS.joystickPanel jp)
        {
            InvokeUI(new Action(() => {
                // Device values are mapped onto panel pixels by width or height divided by the
                // input range. Y is inverted, so the top of the stick is the top of the panel. For
                // example, with width and height 200 and a range of 0..1000, X 500 gives 100, and
                // Y 250 gives 200/1000 × 750 = 150.
                if (!RMS_Available || !USB_Available) return;

                int convertedX = (int)((float)jp.Width / ((float)jp.InputRangeEnd - (float)jp.InputRangeStart) * (float)X);
                int convertedY = (int)((float)jp.Height / ((float)jp.InputRangeEnd - (float)jp.InputRangeStart) * ((float)jp.InputRangeEnd - (float)jp.InputRangeStart - (float)Y));

                // Y is kept at 1 or more. X is not clamped.
                if (convertedY < 1)
                    convertedY = 1;

                    // The external device path applies the deadzone but not ReScaleNewPosition,
                    // unlike the panel mouse path.
                    newPosition = jp.joystickPanelConversion(convertedX, convertedY, jp);
                newPosition = JoystickUpdateDeadzone(newPosition);

                label_JoystickPosition.Text = "X: " + (newPosition.X - 100).ToString() + "   Y: " + (newPosition.Y - 100).ToString();

                MoveMotors(newPosition.X, newPosition.Y, jp);
                
                // The panel is drawn with the converted pixel coordinates, not the deadzoned
                // position.
                jp.joystickPanelDraw(convertedX, convertedY, true);
            }));
        }

        /// <summary>
        /// Stretches the Y value on either side of centre so that the first 30 units of stick
        /// travel become a dead band. The remaining 70 units are scaled by 100 / 70 to reach the
        /// full range. Inside the band the result is the centre, 100.
        /// </summary>
        public void ReScaleNewPosition()
        {
            // Example with a dead band of 30: Y 150 gives 20 × 100/70 ≈ 28.6, so Y becomes 128.
            // Below centre 1 is subtracted first, so Y 50 gives 51 − 30 = 21, scaled to 30, and Y
            // becomes 70. Y 1 becomes 0 and Y 199 becomes 198.
            int DeadZone = 30;

            if (Math.Abs(newPosition.Y - 100) <= DeadZone)
            {
                newPosition.Y = 100;
                return;
            }

            if (newPosition.Y > 100)
            {
                var tempUpper = newPosition.Y - 100 - DeadZone;
                var topscale = 100f / (100 - DeadZone);
                newPosition.Y = (int)(100 + (topscale * tempUpper));
                
            }
            else
            {
                var tempUpper = (((newPosition.Y - 1) - 100) * -1) - DeadZone;
                var topscale = 100f/ (100- DeadZone);
                newPosition.Y = (int)((100 - (topscale * tempUpper) ));
            }
        }

        public void MoveMotorsByJoystick_Dual(int Left, int Right, Control JoystickPanel)
        {
            // No InvokeUI here. The label is written on the caller's thread before the dual move.
            label_JoystickPosition.Text = "Left: " + (Left - 100).ToString() + "   Right: " + (Right - 100).ToString();
            MoveMotors_Dual(Left, Right);
        }

        private void joystickPanel1_JoystickMovedEvent(object source, Common.MoveEventArgs e)
        {
            // A negative axis count means no usable device, so the event is dropped.
            int axes = joystickPanel1.GetNumberOfAxes();

            if (axes < 0)
            {
                return;
            }

            // The event is only dropped when the RMS, USB and Scorpion2 links are all unavailable.
            // It is also ignored while the on-screen panel is being dragged.
            if (!RMS_Available && !USB_Available && !SC2_Available) return;
            if (JoystickPanelInUse) { return; }

            //V1
            if (joystickPanel1.JoystickMode == RMS.joystickPanel.JoystickModeType.SingleAxis)
                {
                    // Single axis mode goes through the same conversion and deadzone path as the
                    // other joystick moves.
                    MoveMotorsByJoystick(e.x, e.y, joystickPanel1, joystickPanel1);
                    return;
                }

                //V2
                if (e.Buttons.Length > 0)
                {
                    if (axes > 3)
                    {
                        if (e.Buttons[0] > 0)
                        {
                            MoveMotorsByJoystick_Dual(e.y, e.y, joystickPanel1);
                        }

                        else
                        {
                            MoveMotorsByJoystick_Dual(e.y, e.ry, joystickPanel1);
                        }
                    }

                    // With 2 or 3 axes and button 0 held, X picks one tractor: X below 100 drives
                    // the left with e.y and keeps the right at the centre, X above 100 does the
                    // reverse, and X exactly 100 sends nothing. Without the button both follow
                    // e.y.
                    if (axes >= 2 && axes < 4)
                    {
                        if (e.Buttons[0] > 0)
                        {
                            if (e.x < 100)
                            {
                                MoveMotorsByJoystick_Dual(e.y, 100, joystickPanel1);
                            }

                            if (e.x > 100)
                            {
                                MoveMotorsByJoystick_Dual(100, e.y, joystickPanel1);
                            }
                        }

                        else
                        {
                            MoveMotorsByJoystick_Dual(e.y, e.y, joystickPanel1);
                        }
                    }
                }
        }

        private void tabPage_Control_Click(object sender, EventArgs e)
        {

        }

        #region Numpad

        private void StartNumPad(System.Windows.Forms.Control sender, System.Windows.Forms.ContainerControl ParentForm, float MaxLimit, float MinLimit, NumPad.NumPad.NumPadUnit Units)
        {
            InvokeUI(
            new Action(() =>
            {
                // The background is blurred and the sender is remembered as FocusedTextBox, which
                // receives the entered value. The limits bound the entry, and the title comes from
                // the sender's Name.
                BlurBackground(true);
                FocusedTextBox = sender;
                numPad.MaxEntryLimit = MaxLimit;
                numPad.MinEntryLimit = MinLimit;
                numPad.Visible = true;
                numPad.Parent = ParentForm;
                numPad.TitleLabel = sender.Name;
                // Distance and Speed cast the sender to TextBox to show its current value. The
                // millimetre unit is replaced by inches when the display type is Inches. Any other
                // unit leaves ContextLabel as it was.
                switch (Units)
                {
                    case NumPad.NumPad.NumPadUnit.Distance:
                        numPad.ContextLabel = "Current Value: " + ((TextBox)sender).Text + " " + MMString;
                        if (MeasurmentDisplayType == Common.Measurment.Inches)
                        {
                            numPad.ContextLabel = "Current Value: " + ((TextBox)sender).Text + " " + InchString;
                        }
                        break;
                    case NumPad.NumPad.NumPadUnit.Speed:
                        numPad.ContextLabel = "Current Value: " + ((TextBox)sender).Text + " " + MMString + "/s";
                        if (MeasurmentDisplayType == Common.Measurment.Inches)
                        {
                            numPad.ContextLabel = "Current Value: " + ((TextBox)sender).Text + " " + InchString + "/s";
                        }
                        break;
                }

                // The entry is cleared so an earlier value does not carry over.
                numPad.ClearNumber();

                // Setting location to centre of the parent form
                numPad.Left = ParentForm.Width / 2 - numPad.Width / 2;
                // Centred in the parent, for example a parent 800 wide and a pad 300 wide gives
                // Left 250.
                numPad.Top = ParentForm.Height / 2 - numPad.Height / 2;
                numPad.BringToFront();

                // Handlers are added on every open. NumPad_Hide removes them; a new delegate on
                // the same method and target removes the earlier one.
                numPad.OnNewStringAvailableEvent += new NumPad.NumPad.newStringAvailableEvent(this.NumPad_OnNewStringAvailableEvent);
                numPad.OnCloseNumpadEvent += new NumPad.NumPad.closeNumpadEvent(this.NumPad_OnCloseNumpadEvent);
            }));
        }

        private void NumPad_OnCloseNumpadEvent()
        {
            NumPad_Hide();
        }

        private void NumPad_OnNewStringAvailableEvent(float Number)
        {
            // The value is written with the current culture's formatting. The scan width is then
            // re-checked and SVMB repainted against the new text.
            FocusedTextBox.Text = Number.ToString();

            NumPad_Hide();

            CheckAvailableScanWidth();
            SVMB.Repaint();
        }

        private void NumPad_Hide()
        {
            InvokeUI(new Action(() =>
            {
                // DoEvents processes pending messages, so the hidden pad and the unblurred
                // background are painted before the handlers are detached.
                numPad.Visible = false;
                BlurBackground(false);
                this.Refresh();
                System.Windows.Forms.Application.DoEvents();

                try
                {
                    numPad.OnNewStringAvailableEvent -= new NumPad.NumPad.newStringAvailableEvent(this.NumPad_OnNewStringAvailableEvent);
                    numPad.OnCloseNumpadEvent -= new NumPad.NumPad.closeNumpadEvent(this.NumPad_OnCloseNumpadEvent);

                    // After closing, the joystick panel is reset to centre and its labels zeroed.
                    // Any exception during this cleanup is ignored.
                    InvokeUI(new Action(() =>
                    {
                        joystickPanel1.ResetJoystickToCentre();
                        UpdateZeroJoystickText();
                    }));

                    System.Windows.Forms.Application.DoEvents();
                }
                catch (Exception)
                { }
            }));
        }
        #endregion
        #region WindowsKeyboard

        /// <summary>
        /// Enable open desktop mode on Windows 10. If the corresponding registry value 
        /// doesn't exist or does not equal 0x00000001 then set it to one
        /// </summary>
        static void EnableTouchKeyboardOpenInDesktopModeOnWindows10()
        {
            // With the -1 default a missing value reads as -1. Anything other than the integer 1,
            // including a value of another type, is overwritten with 1.
            var value = Microsoft.Win32.Registry.GetValue(TabTipRegistryKeyName,
                "EnableDesktopModeAutoInvoke", -1);
            // A missing key reads as null.
            if (value as int? != 1)
            {
                Microsoft.Win32.Registry.SetValue(TabTipRegistryKeyName,
                "EnableDesktopModeAutoInvoke", 1);
            }
        }
        /// <summary>
        /// Start the Windows touch keyboard process. By default the numeric(compact) mode will be selected. 
        /// You can pass true as a parameter if you want to show the numeric(compact) mode
        /// </summary>
        private void StartKeyboard(bool showNumericKeyboard)
        {
            // The desktop auto-invoke value is checked on every start.
            EnableTouchKeyboardOpenInDesktopModeOnWindows10();

            using (var tabTipRegistrySubKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(TabTipRegistrySubKeyName))
            {
                var currentKeyboardLayoutValue = (int)tabTipRegistrySubKey.GetValue(
                    "KeyboardLayoutPreference", 0);

                // Running keyboard processes are killed before the layout value is written and the
                // executable is started again. Numeric mode writes 1 and the full layout writes 0.
                KillTouchKeyboardProcesses();

                if (showNumericKeyboard)
                {
                    tabTipRegistrySubKey.SetValue("KeyboardLayoutPreference", 1,
                        Microsoft.Win32.RegistryValueKind.DWord);
                }
                else if (showNumericKeyboard == false)
                {
                    tabTipRegistrySubKey.SetValue("KeyboardLayoutPreference", 0,
                        Microsoft.Win32.RegistryValueKind.DWord);
                }
            }

            using (System.Diagnostics.Process myProcess = new System.Diagnostics.Process()
            {
                StartInfo = new System.Diagnostics.ProcessStartInfo(TabTipExecPath)
            })
            {
                // The using block disposes only the Process object. The keyboard process it
                // started keeps running.
                myProcess.Start();
            }
        }

        /// <summary>
        /// Kill the touch keyboard processes if they are any alive. 
        /// </summary>
        private static void KillTouchKeyboardProcesses()
        {
            // Every process with the touch keyboard process name is killed, not just one.
            var touchKeyboardProcesses = System.Diagnostics.Process.GetProcessesByName(TabTipProcessName);
            foreach (var touchKeyboardProcess in touchKeyboardProcesses)
            {
                touchKeyboardProcess.Kill();
            }
        }

        /// <summary>
        /// Hide the touch keyboard window if it is visible. 
        /// </summary>
        public static void HideTouchKeyboard()
        {
            var IntPtrZero = new IntPtr(0);
            var lParamValue = new IntPtr(61536);
            // The keyboard window is found by class name alone, and the message is sent only when
            // a window is found.
            var keyBoardWindowHandle = FindWindow(TabTipWindowClassName, null);
            if (keyBoardWindowHandle != IntPtrZero)
            {
                SendMessage(keyBoardWindowHandle, 274, lParamValue, IntPtrZero);
            }
        }

        private void textBox1_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicking the text box opens the full, non-numeric layout.
            StartKeyboard(false);
        }

        private void textBox_Hide_Keyboard(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
        {
            // Only the Return key hides the keyboard.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                HideTouchKeyboard();
            }
        }

        #endregion WindowsKeyboard

        #region MainPanel


        private void button_StartScan_Click(object sender, EventArgs e)
        {
            startScan();
        }

        public void startScan()
        {
            // Settings are auto-saved before the scan starts, both on the UI thread.
            InvokeUI(
            new Action(() =>
            {
                AutoSave();
                ACTION_StartScan();
            }));
        }


        private void EnablePanelControls(bool enable)
        {
            // Switches the X/Y option panels, speed panel, orientation panel and three tab pages
            // on or off together.
            panel_X_Options.Enabled = enable;
            panel_Y_Options.Enabled = enable;

            tabPage_Joystick.Enabled = enable;
            panel_Scan_Speed.Enabled = enable;
            tabPage_Dev_Set.Enabled = enable;
            tabPage_Info.Enabled = enable;
            flowLayoutPanel_ScanOrientation.Enabled = enable;
        }
        #endregion

        #region Move RMS

        public void MoveRMS_SendCommand(float Drive_Distance_Y_in_mm, ScanTravelDirection Direction_To_Move, bool WaitUntilMoveToFinish)
        {
            // Text box values are parsed first. If that throws, an error dialog is shown and
            // RMS_Drive_Distance_Y_in_mm is set to 0, and the method then goes on to the move.
            try
            {
                GetTextBoxValues();
            }
            catch (Exception)
            {
                var messageForm = new Forms.MessageFormTouch();
                var result = messageForm.ShowDialog("Invalid distance to travel", "Error", MessageBoxButtons.OK);

                RMS_Drive_Distance_Y_in_mm = 0;
            }

            // Move

            StopTractors = false;
            // StopTractors is false while the speed change is issued and set back to true when the
            // call returns. The command uses the distance parameter, speedOfTravelY and true.
            CommonDevices.RMSProcedures.RMS_Change_Tractor_Speed(Drive_Distance_Y_in_mm, Direction_To_Move, speedOfTravelY, true);

            StopTractors = true;
        }
        #endregion MoveRMS
    }
}
