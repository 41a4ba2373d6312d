/*
 * Hosts the settings, painting and device-status half of the scanner control. Click and key
 * handlers read the text boxes into fields, keep settings through ReadyConfigForSaving, and refill
 * the boxes in the chosen unit through ToggleMetric. Firmware versions read from the control box
 * and head are kept in Common and then gate the M-Skip, dual-joystick, jog and alignment controls.
 * Numeric boxes open a numpad whose maximum comes from the Limit_mm fields, picked by scan style,
 * and the same limits clamp the scan width and fill the "Maximum =" labels. Log export to a USB
 * drive, the software updater overlay and the blurred-background screenshot also live here.
 */
namespace RMS_UI.Paint_Brush_Mantis_Gekko
{
    using FTDI_USB;
    using static FTDI_USB.RMSbase;
    using Microsoft.Win32;
    using RMS_UI.Forms;
    using RMS_UI.NumPad;
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Management;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class RMS_Mantis_Gekko_Control : UserControl
    {
        /// <summary>
        /// Turns the scan-setting containers on or off together; in WinForms a disabled container
        /// also disables every child control in it.
        /// </summary>
        private void EnableScanningUIOptions(bool enable)
        {
            this.panel_Scan_Pattern.Enabled = enable;
            this.panel_Y_Options.Enabled = enable;
            this.panel_X_Options.Enabled = enable;
            this.panel_Scan_Speed.Enabled = enable;
            this.tableLayoutPanel3.Enabled = enable;
        }

        /// <summary>
        /// Besides the panels, keeps the state in ManualUIEnabled so other code can read whether
        /// manual control is allowed without checking each panel.
        /// </summary>
        private void EnableManualUIOptions(bool enable)
        {
            this.tabPage_Joystick.Enabled = enable;
            this.ManualUIEnabled = enable;
            this.panel_ManualControls.Enabled = enable;
            this.panel_JoystickManual.Enabled = enable;
        }

        /// <summary>
        /// Reads the text boxes first so the head-selection overlay builds its options from current
        /// entries, then gives the overlay the size of panel_Identify_Scanner, puts it at the
        /// top-left corner of its parent and shows it on top.
        /// </summary>
        private void button_Calibrate_Click(object sender, EventArgs e)
        {
            this.GetTextBoxValues();
            this.rmsManualHeadSelection1.UpdateRMSOptions();
            this.rmsManualHeadSelection1.BringToFront();
            this.rmsManualHeadSelection1.Width = this.panel_Identify_Scanner.Width;
            this.rmsManualHeadSelection1.Height = this.panel_Identify_Scanner.Height;
            this.rmsManualHeadSelection1.Left = 0;
            this.rmsManualHeadSelection1.Top = 0;
            this.rmsManualHeadSelection1.Show();
        }

        /// <summary>
        /// CalibrationUnderWay stops a second calibration from starting while one is running,
        /// because DoEvents below lets queued clicks run inside this call.
        /// </summary>
        private void PerformAutomaticCalibration()
        {
            this.InvokeUI(delegate {
                if (this.CalibrationUnderWay) {
                    return;
                }
                this.CalibrationUnderWay = true;
                this.ACTION_Calibration_Procedure();
                // Queued input is handled while the flag is still true, so any click that asks for
                // calibration again sees the flag and returns at once.
                Application.DoEvents();
                this.CalibrationUnderWay = false;
            });
        }

        /// <summary>
        /// Settings are saved before the window is sent back, so values typed on this page are
        /// kept.
        /// </summary>
        private void button_Back_Click(object sender, EventArgs e)
        {
            this.AutoSave();
            SendWpfWindowBack();
        }

        private void panel_Main_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// After the hatched background is drawn, a 4-pixel strip spanning the full control width
        /// is placed just above panel_Title. For example, with panel_Title.Top at 60 the strip runs
        /// from 56 to 60. The status panels and calibrate button are then invalidated so they
        /// repaint over the new background.
        /// </summary>
        private void RMS_Mantis_Gekko_Control_Paint(object sender, PaintEventArgs e)
        {
            this.DrawHatchedBackground(sender, e);
            int num = 4;
            this.panel_top_border.Left = 0;
            this.panel_top_border.Width = base.Width;
            this.panel_top_border.Height = num;
            this.panel_top_border.Top = this.panel_Title.Top - num;
            this.panel_top_border.BackColor = this._theme.colour_Hatch2;
            this.panel_Status_Right.Invalidate();
            this.panel_Status_Left.Invalidate();
            this.button3D_Calibrate.Invalidate();
        }

        /// <summary>
        /// Does nothing, and shows nothing, when USB or the RMS is not available. DoingZeroReset is
        /// raised for the whole move and cleared on both the normal and the failure path. The
        /// target is truncated to whole millimetres by the int cast, so 12.7 becomes 12.
        /// </summary>
        private void ACTION_MoveScanHead()
        {
            if (!Common.USB_Available)
            {
                return;
            }
            if (!Common.RMS_Available)
            {
                return;
            }
            CommonDevices.RMSProcedures.WaitForRMSToBeReady();
            try
            {
                Common.DoingZeroReset = true;
                CommonDevices.RMSProcedures.WaitForRMSToBeReady();
                this.MoveScanHead((int) this.RMS_Manual_Move_To_Position_in_mm, 300, Common.ScanDirection.LeftToRight);
                CommonDevices.RMSProcedures.WaitForRMSToBeReady();
                // Polls the crawler and keeps the UI responsive with DoEvents until it stops
                // reporting Busy, keeping RMSinUSE true the whole time; RMSinUSE is cleared after
                // the try block whether the move succeeded or failed.
                while (CommonDevices.RMScrawler.Ready() == RMSConnection.Busy)
                {
                    Common.RMSinUSE = true;
                    Application.DoEvents();
                }
                Common.DoingZeroReset = false;
            }
            catch (Exception)
            {
                Common.DoingZeroReset = false;
                new MessageFormTouch().ShowDialog("Invalid distance to travel", "Error", MessageBoxButtons.OK);
            }
            Common.RMSinUSE = false;
        }

        private void button_Drive_Y_Stop_Click(object sender, EventArgs e)
        {
            this.Manual_StopScan();
        }

        /// <summary>
        /// Public entry point for stopping a scan move; the stop runs through InvokeUI, like the
        /// other device actions in this class.
        /// </summary>
        public void Manual_StopScan()
        {
            this.InvokeUI(delegate {
                this.StopMoveScan();
            });
        }

        /// <summary>
        /// button_X_Move_Probe_inUse blocks a second click from starting a move while
        /// ACTION_MoveScanHead is still pumping messages in its busy loop. Any running scan move is
        /// stopped and the text boxes are read before the head is moved.
        /// </summary>
        private void button_X_Move_Probe_Click(object sender, EventArgs e)
        {
            this.InvokeUI(delegate {
                if (!this.button_X_Move_Probe_inUse)
                {
                    this.button_X_Move_Probe_inUse = true;
                    this.StopMoveScan();
                    this.GetTextBoxValues();
                    this.ACTION_MoveScanHead();
                    this.button_X_Move_Probe_inUse = false;
                }
            });
        }

        /// <summary>
        /// Back button and generic buttons share the same orange rounded drawing; the sender is
        /// cast with as, so a non-Button sender reaches the theme as null.
        /// </summary>
        private void button_Back_Paint(object sender, PaintEventArgs e)
        {
            Button button = sender as Button;
            Graphics graphics = e.Graphics;
            this._theme.DrawRoundedButton_Orange(button, graphics);
        }

        private void button_Paint(object sender, PaintEventArgs e)
        {
            Button button = sender as Button;
            Graphics graphics = e.Graphics;
            this._theme.DrawRoundedButton_Orange(button, graphics);
        }

        private void button_Paint_Grey_Image(object sender, PaintEventArgs e)
        {
        }

        private void radioButton_Paint(object sender, PaintEventArgs e)
        {
            RadioButton button = sender as RadioButton;
            Graphics graphics = e.Graphics;
            this._theme.DrawRoundedRadioButton(button, graphics);
        }

        private void radioButton_Paint_Image(object sender, PaintEventArgs e)
        {
            RadioButton button = sender as RadioButton;
            Graphics graphics = e.Graphics;
            this._theme.DrawRoundedRadioButton_Image(button, graphics);
        }

        /// <summary>
        /// The grey panel painters differ only in the last value passed to DrawRoundedPanel_Grey,
        /// 20 here and 1 in the small-radius version.
        /// </summary>
        private void panel_Paint_Grey(object sender, PaintEventArgs e)
        {
            Panel panel = sender as Panel;
            Graphics graphics = e.Graphics;
            this._theme.DrawRoundedPanel_Grey(panel, graphics, 20);
        }

        private void panel_Paint_Grey_SmallRadius(object sender, PaintEventArgs e)
        {
            Panel panel = sender as Panel;
            Graphics graphics = e.Graphics;
            this._theme.DrawRoundedPanel_Grey(panel, graphics, 1);
        }

        /// <summary>
        /// Re-applies the checked scan speed by calling its handler directly with null event
        /// arguments, which those handlers never read. Each radio button is tested on its own, so
        /// every checked one is applied in the order fast, medium, slow.
        /// </summary>
        private void UpdateSpeedSetting()
        {
            if (this.radioButton_SetSpeedFast.Checked)
            {
                this.radioButton_SetSpeedFast_CheckedChanged(this, null);
            }
            if (this.radioButton_SetSpeedMedium.Checked)
            {
                this.radioButton_SetSpeedMedium_CheckedChanged(this, null);
            }
            if (this.radioButton_SetSpeedSlow.Checked)
            {
                this.radioButton_SetSpeedSlow_CheckedChanged(this, null);
            }
        }

        /// <summary>
        /// CheckedChanged fires on both the button losing and the button gaining the check, so work
        /// happens only on the one that became checked. The manual-page twin is checked with its
        /// handler unhooked, so its own handler does not fire and loop back here, then the handler
        /// is hooked again before the travel speed is sent with the current ScanStyle.
        /// </summary>
        private void radioButton_SetSpeedFast_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButton_SetSpeedFast.Checked)
            {
                this.radioButton_SetSpeedFastManual.CheckedChanged -= new EventHandler(this.RadioButton_SetSpeedFastManual_CheckedChanged);
                this.radioButton_SetSpeedFastManual.Checked = true;
                this.radioButton_SetSpeedFastManual.CheckedChanged += new EventHandler(this.RadioButton_SetSpeedFastManual_CheckedChanged);
                Speed_RMS2.SetTravelSpeed_RMS2(Speed_Crawler.Speed.Fast, this.ScanStyle);
            }
        }

        /// <summary>
        /// Same pattern as the fast setting: mirror the choice onto the manual page without
        /// triggering its handler, then set the travel speed.
        /// </summary>
        private void radioButton_SetSpeedMedium_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButton_SetSpeedMedium.Checked)
            {
                this.radioButton_SetSpeedMediumManual.CheckedChanged -= new EventHandler(this.RadioButton_SetSpeedMediumManual_CheckedChanged);
                this.radioButton_SetSpeedMediumManual.Checked = true;
                this.radioButton_SetSpeedMediumManual.CheckedChanged += new EventHandler(this.RadioButton_SetSpeedMediumManual_CheckedChanged);
                Speed_RMS2.SetTravelSpeed_RMS2(Speed_Crawler.Speed.Medium, this.ScanStyle);
            }
        }

        /// <summary>
        /// Same pattern for the slow setting.
        /// </summary>
        private void radioButton_SetSpeedSlow_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButton_SetSpeedSlow.Checked)
            {
                this.radioButton_SetSpeedSlowManual.CheckedChanged -= new EventHandler(this.RadioButton_SetSpeedSlowManual_CheckedChanged);
                this.radioButton_SetSpeedSlowManual.Checked = true;
                this.radioButton_SetSpeedSlowManual.CheckedChanged += new EventHandler(this.RadioButton_SetSpeedSlowManual_CheckedChanged);
                Speed_RMS2.SetTravelSpeed_RMS2(Speed_Crawler.Speed.Slow, this.ScanStyle);
            }
        }

        /// <summary>
        /// Settings are saved before the application exits so typed values survive the restart.
        /// </summary>
        private void button_CloseSoftware_Click(object sender, EventArgs e)
        {
            this.AutoSave();
            Application.Exit();
        }

        /// <summary>
        /// Allows control keys such as backspace, digits and a single decimal point. For example,
        /// with "12.5" in the box a second '.' is rejected, and '-' or a letter is rejected in any
        /// box.
        /// </summary>
        private void textBox_Numberic_Check_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar) || (e.KeyChar == '.')))
            {
                e.Handled = true;
            }
            if ((e.KeyChar == '.') && ((sender as TextBox).Text.IndexOf('.') > -1))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Builds the firmware text and stores the versions it reads in Common. Nothing connected
        /// gives "RMS Not Connected". Control box only gives its version line plus "RMS Head Not
        /// Connected". Head only gives a string that starts with a line break before the head
        /// version. The M-Skip check runs in every case, using whatever versions are stored in
        /// Common.
        /// </summary>
        private string GetFirmwareInformation()
        {
            string str = "";
            if (this.GetStatus(this.Status_ControlBox) || this.GetStatus(this.Status_RMSHead))
            {
                if (this.GetStatus(this.Status_ControlBox))
                {
                    // The dual-joystick check runs only here, after the control box version has
                    // been refreshed, because it reads that version.
                    Common.FirmwareVersion_ControlBox = CommonDevices.RMSProcedures.RMSControlBox_GetFirmwareVersionNumber();
                    str = str + "Control Box Firmware Version: " + Common.FirmwareVersion_ControlBox.ToString();
                    this.FirmwareCondition_DualJoystick();
                }
                if (this.GetStatus(this.Status_RMSHead))
                {
                    Common.FirmwareVersion = CommonDevices.RMSProcedures.RMS_GetFirmwareVersionNumber();
                    str = str + Environment.NewLine + "RMS Firmware Version: " + Common.FirmwareVersion.ToString();
                }
                else
                {
                    str = str + Environment.NewLine + "RMS Head Not Connected";
                }
            }
            else
            {
                str = "RMS Not Connected";
            }
            this.FirmwareCondition_MSkipDisableFWV8(this.GetStatus(this.Status_RMSHead));
            return str;
        }

        /// <summary>
        /// For an M-Skip head, manual joystick controls need both the head and the control box at
        /// firmware 12 or above; for example, head 12 with control box 11 disables them. The
        /// dual-axis joystick is then selected either way. Any other head enables the controls.
        /// </summary>
        private void FirmwareCondition_MSkipDisableFWV8(bool Connected)
        {
            if (Select_Attached_Head.Instance.ConnectedHead == Select_Attached_Head.CrawlerHead.RMS_MSKIP)
            {
                if ((Common.FirmwareVersion < 12) || (Common.FirmwareVersion_ControlBox < 12))
                {
                    this.EnableDisableManualJoystickUI(false, Connected);
                }
                else
                {
                    this.EnableDisableManualJoystickUI(true, Connected);
                }
                this.SelectDualAxisJoystick(this.joystickPanel1);
            }
            else
            {
                this.EnableDisableManualJoystickUI(true, Connected);
            }
        }

        /// <summary>
        /// The warning dialog appears only when disabling while the head is connected, so a
        /// disconnected device disables the panels silently; the &amp; on two bools gives the same
        /// result as &amp;&amp;.
        /// </summary>
        private void EnableDisableManualJoystickUI(bool Enable, bool Connected)
        {
            this.InvokeUI(delegate {
                this.panel_JoystickManual.Enabled = Enable;
                this.panel_ManualControls.Enabled = Enable;
                if (!Enable & Connected)
                {
                    this.SelectDualAxisJoystick(this.joystickPanel1);
                    new MessageFormTouch().ShowDialog("M-Skip mode can only be used with RMS firmware version 12 or higher." + Environment.NewLine + Environment.NewLine + "Please contact Contoso Instruments support for assistance in updating RMS firmware.", "M-Skip Unavailable", MessageBoxButtons.OK);
                }
            });
        }

        /// <summary>
        /// The switch-mode button is enabled only for control box firmware 8 to 20 inclusive, and
        /// then only if joystickPanel1 reports CanUseDualJoystick after DualJoystickCapable has
        /// run. For example, 7 or 21 disables it and 10 follows the joystick panel.
        /// </summary>
        private void FirmwareCondition_DualJoystick()
        {
            if ((Common.FirmwareVersion_ControlBox < 8) || (Common.FirmwareVersion_ControlBox > 20))
            {
                this.button3D_SwitchJoystickMode.Enabled = false;
            }
            else
            {
                this.DualJoystickCapable();
                this.button3D_SwitchJoystickMode.Enabled = this.joystickPanel1.CanUseDualJoystick;
            }
        }

        /// <summary>
        /// Read the text boxes before the change of page refills them, and keep them in the
        /// settings that the boxes are refilled from.
        /// </summary>
        private void tabControl_Main_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.GetTextBoxValues();
            this.ReadyConfigForSaving();
            // ToggleMetric takes the unit from the metric radio button and refills the boxes and
            // maximum labels in that unit.
            this.ToggleMetric();
        }

        /// <summary>
        /// Queries the connected devices again on every click and shows the resulting firmware
        /// text.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            this.label_RMS_Firmware.Text = this.GetFirmwareInformation();
        }

        private void button3D1_Load(object sender, EventArgs e)
        {
        }

        private void button3D_StartScan_Load(object sender, EventArgs e)
        {
        }

        private void button3D_Calibrate_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Replaces any earlier table with three entries indexed in the order of the scan types set
        /// here. Each entry uses the same value for low and high motor speed, and all entries share
        /// the 0.5 to 50 mm capture range, head frequency and zero timing offset. Fields are set
        /// straight on array elements, which works because RMSScanConfiguration is a value type; a
        /// reference type would leave these elements null.
        /// </summary>
        public void RMSScanConfiguration_Setup()
        {
            Common.RMSScanConfig = new Common.RMSScanConfiguration[3];
            Common.RMSScanConfig[0].ScanType = Common.RMSScanType.LowResolution_HighSpeed;
            Common.RMSScanConfig[0].Motor_Low_speed_value = 0xab;
            Common.RMSScanConfig[0].Motor_High_speed_value = 0xab;
            Common.RMSScanConfig[0].MinimumVerticalCaptureResolution_in_mm = 0.5f;
            Common.RMSScanConfig[0].MaximumVerticalCaptureResolution_in_mm = 50f;
            Common.RMSScanConfig[0].ScanHeadFrequency = 0x1dc;
            Common.RMSScanConfig[0].TimingOffset = 0;
            Common.RMSScanConfig[1].ScanType = Common.RMSScanType.HighResolution_LowSpeed;
            Common.RMSScanConfig[1].Motor_Low_speed_value = 0x1a0;
            Common.RMSScanConfig[1].Motor_High_speed_value = 0x1a0;
            Common.RMSScanConfig[1].MinimumVerticalCaptureResolution_in_mm = 0.5f;
            Common.RMSScanConfig[1].MaximumVerticalCaptureResolution_in_mm = 50f;
            Common.RMSScanConfig[1].ScanHeadFrequency = 0x1dc;
            Common.RMSScanConfig[1].TimingOffset = 0;
            Common.RMSScanConfig[2].ScanType = Common.RMSScanType.VeryHighResolution_LowSpeed;
            Common.RMSScanConfig[2].Motor_Low_speed_value = 0x271;
            Common.RMSScanConfig[2].Motor_High_speed_value = 0x271;
            Common.RMSScanConfig[2].MinimumVerticalCaptureResolution_in_mm = 0.5f;
            Common.RMSScanConfig[2].MaximumVerticalCaptureResolution_in_mm = 50f;
            Common.RMSScanConfig[2].ScanHeadFrequency = 0x1dc;
            Common.RMSScanConfig[2].TimingOffset = 0;
        }

        private void panel_X_Options_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// The scan width limit follows the head's scannable length, truncated to whole
        /// millimetres, only when that length is above 1; otherwise the earlier limit stays. For
        /// example, 300.9 gives 300. The probe start offset and probe step limits are then set to
        /// the same width, and the maximum labels are refreshed.
        /// </summary>
        private void SetLimits()
        {
            if (((int) Common.LengthOfScanHeadScanable) > 1)
            {
                this.Limit_mm_ScanWidth = (int) Common.LengthOfScanHeadScanable;
            }
            this.Limit_mm_ProbeStartOffset = this.Limit_mm_ScanWidth;
            this.Limit_mm_ProbeStep = this.Limit_mm_ScanWidth;
            this.SetupAvailableScanWidth();
            this.SetupAvailableScanLength();
        }

        private void textBox_Y_Travel_Distance_TextChanged(object sender, EventArgs e)
        {
        }

        private void textBox_X_Probe_Start_Offset_TextChanged(object sender, EventArgs e)
        {
        }

        private void textBox_X_Probe_Overlap_TextChanged(object sender, EventArgs e)
        {
        }

        private void label8_Click(object sender, EventArgs e)
        {
        }

        private void label7_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The unit is chosen only from radioButton_Metric, so any other state means inches. Boxes
        /// and labels are refilled afterwards so they show values in the new unit.
        /// </summary>
        public void ToggleMetric()
        {
            if (this.radioButton_Metric.Checked)
            {
                Common.MeasurmentDisplayType = Common.Measurment.Millimeters;
                Common.MeasurmentCurrentString = Common.MMString;
            }
            else
            {
                Common.MeasurmentDisplayType = Common.Measurment.Inches;
                Common.MeasurmentCurrentString = Common.InchString;
            }
            this.UpdateTextBoxValues();
            this.SetupAvailableScanWidth();
            this.SetupAvailableScanLength();
        }

        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// For a Scorpion2 head this panel shows battery status, and only while the head is
        /// connected, leaving it blank otherwise; other heads show the control box connection here.
        /// </summary>
        private void panel_Status_Right_Paint(object sender, PaintEventArgs e)
        {
            if (RMS_Attached_Device.Instance.ConnectedModelType == RMS_Attached_Device.RMSHead.Scorpion2)
            {
                if (this.GetStatus(this.Status_RMSHead))
                {
                    this.DrawStatus_Battery(this._batteryStatusSC2, this.panel_Status_Right.Height, e);
                }
            }
            else
            {
                this.DrawStatus("RMS Control Box", this.GetStatus(this.Status_ControlBox), this.panel_Status_Right.Height, e);
            }
        }

        /// <summary>
        /// Drawing happens under PaintLock; both branches draw the same crawler status from the
        /// head connection.
        /// </summary>
        private void panel_Status_Left_Paint(object sender, PaintEventArgs e)
        {
            lock (this.PaintLock)
            {
                if (RMS_Attached_Device.Instance.ConnectedModelType == RMS_Attached_Device.RMSHead.Scorpion2)
                {
                    this.DrawStatus("Crawler", this.GetStatus(this.Status_RMSHead), this.panel_Status_Left.Height, e);
                }
                else
                {
                    this.DrawStatus("Crawler", this.GetStatus(this.Status_RMSHead), this.panel_Status_Left.Height, e);
                }
            }
        }

        private void button3D_Export_Log_Click(object sender, EventArgs e)
        {
            this.InvokeUI(() => {
                this.ExportLogToUSB();
            });
        }

        /// <summary>
        /// Does nothing when LOG_BufferLoop.txt is not in the application folder, and stays silent
        /// when a drive is present but its name is null. Exact-name matching makes at most one
        /// match, so the counter gives "(1)". The time uses a 12-hour clock, so 15:04:05 is written
        /// as 03-04-05. Existing files are overwritten. Any failure during the lookup or copy shows
        /// the generic failure message.
        /// </summary>
        private void ExportLogToUSB()
        {
            try
            {
                string path = Path.Combine(Common.Path_of_Application_Executable, "LOG_BufferLoop.txt");
                DirectoryInfo info = new DirectoryInfo(Common.Path_of_Application_Executable);
                FileInfo[] fileInfoArray = info.GetFiles("LOG_BufferLoop.txt");
                if (System.IO.File.Exists(path))
                {
                    if (this.AvailableUSBDrive != null)
                    {
                        if (this.AvailableUSBDrive.DriveName != null)
                        {
                            int num = 1;
                            string destFileName = "";
                            foreach (FileInfo info2 in fileInfoArray)
                            {
                                destFileName = "RMSLog_" + DateTime.Now.ToString("hh-mm-ss_on_dd-MM-yyyy_(") + (num++) + ").txt";
                                System.IO.File.Copy(info2.FullName, Path.Combine(this.AvailableUSBDrive.DriveName, destFileName), true);
                            }
                            // The dialog names the last file copied, or an empty name if the loop
                            // found no file.
                            new MessageFormTouch().ShowDialog(destFileName + Environment.NewLine + "exported log to USB drive " + this.AvailableUSBDrive.DriveName.ToString(), "Export Log", MessageBoxButtons.OK);
                        }
                    }
                    else
                    {
                        new MessageFormTouch().ShowDialog("No available USB drive available to export Log" + Environment.NewLine + "Check that the USB drive is connected and has space available.", "Export Log", MessageBoxButtons.OK);
                    }
                }
            }
            catch (Exception)
            {
                new MessageFormTouch().ShowDialog("Failed to export to USB drive." + Environment.NewLine + "Check that the USB drive is connected and has space available.", "Export Log", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Read the text boxes before the unit changes so the entered values are taken in the unit
        /// they were typed in, and keep them in the settings that the boxes are refilled from.
        /// </summary>
        private void radioButton_Metric_Click(object sender, EventArgs e)
        {
            this.GetTextBoxValues();
            this.ReadyConfigForSaving();
            Common.MeasurmentDisplayType = Common.Measurment.Millimeters;
            Common.MeasurmentCurrentString = Common.MMString;
            this.ToggleMetric();
        }

        /// <summary>
        /// Read the text boxes before the unit changes so the entered values are taken in the unit
        /// they were typed in, and keep them in the settings that the boxes are refilled from.
        /// </summary>
        private void radioButton_Imperial_Click(object sender, EventArgs e)
        {
            this.GetTextBoxValues();
            this.ReadyConfigForSaving();
            Common.MeasurmentDisplayType = Common.Measurment.Inches;
            Common.MeasurmentCurrentString = Common.InchString;
            this.ToggleMetric();
        }

        /// <summary>
        /// StartNumPad takes the target box, this control, then the maximum, the minimum and the
        /// unit kind, as the speed box below shows by passing the speed maximum before the speed
        /// minimum; here the minimum is 1.
        /// </summary>
        private void textBox_Start_Keyboard_GravityStepDistance(object sender, MouseEventArgs e)
        {
            this.StartNumPad((TextBox) sender, this, this.Limit_mm_GravityStep, 1f, NumPad.NumPadUnit.Distance);
        }

        private void textBox_Start_Keyboard_Y_Increment(object sender, MouseEventArgs e)
        {
            // Scan length increment limited to Limit_mm_ScanLength_Increment with a minimum of
            // 0.5.
            this.StartNumPad((TextBox) sender, this, this.Limit_mm_ScanLength_Increment, 0.5f, NumPad.NumPadUnit.Distance);
        }

        /// <summary>
        /// Normal_Forward and Normal_Reverse use the _SC length limit; every other scan style uses
        /// the _PA limit. The minimum is 0 in both cases.
        /// </summary>
        private void textBox_Start_Keyboard_Y_Travel_Distance(object sender, MouseEventArgs e)
        {
            if ((this.RMS_ScanStyle == Common.ScanStyle.Normal_Forward) || (this.RMS_ScanStyle == Common.ScanStyle.Normal_Reverse))
            {
                this.StartNumPad((TextBox) sender, this, this.Limit_mm_ScanLength_SC, 0f, NumPad.NumPadUnit.Distance);
            }
            else
            {
                this.StartNumPad((TextBox) sender, this, this.Limit_mm_ScanLength_PA, 0f, NumPad.NumPadUnit.Distance);
            }
        }

        private void textBox_Start_Keyboard_SetSSpeed(object sender, MouseEventArgs e)
        {
            // CustomSpeedChange is raised before the pad opens, marking the speed as typed in by
            // hand rather than chosen from the presets.
            this.CustomSpeedChange = true;
            this.StartNumPad((TextBox) sender, this, this.Limit_mm_Speed_Y_Max, this.Limit_mm_Speed_Y_Min, NumPad.NumPadUnit.Speed);
        }

        private void textBox_Start_Keyboard_X_Probe_Start_Offset(object sender, MouseEventArgs e)
        {
            this.StartNumPad((TextBox) sender, this, this.Limit_mm_ProbeStartOffset, 0f, NumPad.NumPadUnit.Distance);
        }

        private void textBox_Start_Keyboard_X_Probe_Width(object sender, MouseEventArgs e)
        {
            this.StartNumPad((TextBox) sender, this, this.Limit_mm_ProbeWidth, 1f, NumPad.NumPadUnit.Distance);
        }

        /// <summary>
        /// Probe step limited by Limit_mm_ProbeStep, which SetLimits ties to the scan width limit,
        /// with a minimum of 10.
        /// </summary>
        private void textBox_Start_Keyboard_X_Probe_Step(object sender, MouseEventArgs e)
        {
            this.StartNumPad((TextBox) sender, this, this.Limit_mm_ProbeStep, 10f, NumPad.NumPadUnit.Distance);
        }

        /// <summary>
        /// In the normal styles the maximum is the scan width limit with a minimum of 25. In other
        /// styles the maximum is the limit plus probe width minus probe offset, minimum 1. For
        /// example, limit 300, width 50 and offset 20 give 330.
        /// </summary>
        private void textBox_Start_Keyboard_X_Scan_Width(object sender, MouseEventArgs e)
        {
            if ((this.RMS_ScanStyle == Common.ScanStyle.Normal_Forward) || (this.RMS_ScanStyle == Common.ScanStyle.Normal_Reverse))
            {
                this.StartNumPad((TextBox) sender, this, this.Limit_mm_ScanWidth, 25f, NumPad.NumPadUnit.Distance);
            }
            else
            {
                this.StartNumPad((TextBox) sender, this, (this.Limit_mm_ScanWidth + this.RMS_Probe_width_in_mm) - this.RMS_Probe_Offset_in_mm, 1f, NumPad.NumPadUnit.Distance);
            }
            this.SetupAvailableScanWidth();
        }

        /// <summary>
        /// The label shows the same maximum the scan width numpad uses, converted by
        /// measurementText into the current unit and followed by its unit text.
        /// </summary>
        private void SetupAvailableScanWidth()
        {
            if ((this.RMS_ScanStyle == Common.ScanStyle.Normal_Forward) || (this.RMS_ScanStyle == Common.ScanStyle.Normal_Reverse))
            {
                this.label22.Text = "Scan Width (Maximum = " + this.measurementText.ChangeMeasurmentTextBox(this.Limit_mm_ScanWidth) + " " + Common.MeasurmentCurrentString + ")";
            }
            else
            {
                this.label22.Text = "Scan Width (Maximum = " + this.measurementText.ChangeMeasurmentTextBox((this.Limit_mm_ScanWidth + this.RMS_Probe_width_in_mm) - this.RMS_Probe_Offset_in_mm) + " " + Common.MeasurmentCurrentString + ")";
            }
        }

        /// <summary>
        /// Travel label maximum follows the same _SC or _PA choice as the travel numpad.
        /// </summary>
        private void SetupAvailableScanLength()
        {
            if ((this.RMS_ScanStyle == Common.ScanStyle.Normal_Forward) || (this.RMS_ScanStyle == Common.ScanStyle.Normal_Reverse))
            {
                this.label4.Text = "Travel distance  (Maximum = " + this.measurementText.ChangeMeasurmentTextBox(this.Limit_mm_ScanLength_SC) + " " + Common.MeasurmentCurrentString + ")";
            }
            else
            {
                this.label4.Text = "Travel distance  (Maximum = " + this.measurementText.ChangeMeasurmentTextBox(this.Limit_mm_ScanLength_PA) + " " + Common.MeasurmentCurrentString + ")";
            }
        }

        /// <summary>
        /// Reads the text boxes and clamps the scan width to the maximum for the current style,
        /// then saves and refills only when a clamp happened. For a normal style with limit 300, a
        /// typed 350 becomes 300. For other styles the width is first checked against the probe
        /// step, and the probe width is re-read from its box before the clamp; with limit 300,
        /// offset 20 and width 50 the cap is 330, so 400 becomes 330. Labels and SVMB are refreshed
        /// after either path.
        /// </summary>
        private void CheckAvailableScanWidth()
        {
            if ((this.RMS_ScanStyle == Common.ScanStyle.Normal_Forward) || (this.RMS_ScanStyle == Common.ScanStyle.Normal_Reverse))
            {
                this.GetTextBoxValues();
                this.RMS_Scan_Width_in_mm = this.CheckNumericValue(this.textBox_X_Scan_Width.Text, Common.MultiChannelConfig_Current_Settings.RMS_Horizontal_Width_in_mm_SC);
                if (this.RMS_Scan_Width_in_mm > this.Limit_mm_ScanWidth)
                {
                    this.RMS_Scan_Width_in_mm = this.Limit_mm_ScanWidth;
                    this.ReadyConfigForSaving();
                    this.UpdateTextBoxValues();
                }
            }
            else
            {
                this.GetTextBoxValues();
                this.CheckScanWidthIsMultipleWithDialog();
                if (this.RMS_Scan_Width_in_mm > (this.Limit_mm_ScanWidth - this.RMS_Probe_Offset_in_mm) + this.RMS_Probe_width_in_mm)
                {
                    this.RMS_Probe_width_in_mm = this.CheckNumericValue(this.textBox_X_Probe_Width.Text, Common.MultiChannelConfig_Current_Settings.RMS_Probe_Width_in_mm);
                }
                if (this.RMS_Scan_Width_in_mm > ((this.Limit_mm_ScanWidth - this.RMS_Probe_Offset_in_mm) + this.RMS_Probe_width_in_mm))
                {
                    this.RMS_Scan_Width_in_mm = (this.Limit_mm_ScanWidth - this.RMS_Probe_Offset_in_mm) + this.RMS_Probe_width_in_mm;
                    this.ReadyConfigForSaving();
                    this.UpdateTextBoxValues();
                }
            }
            this.SetupAvailableScanWidth();
            this.SetupAvailableScanLength();
            this.SVMB.UpdateValues(Common.MultiChannelConfig_Current_Settings);
        }

        /// <summary>
        /// Runs only when the head's scannable length is above 1 and the probe step is smaller than
        /// the probe width. The calculator's width is compared exactly with the entered one, and
        /// any difference brings up the dialog offering that value.
        /// </summary>
        public void CheckScanWidthIsMultipleWithDialog()
        {
            if (((int) Common.LengthOfScanHeadScanable) > 1)
            {
                if (this.RMS_Probe_Step_in_mm < this.RMS_Probe_width_in_mm)
                {
                    this.RMS_Scan_Width_in_mm = this.CheckNumericValue(this.textBox_X_Scan_Width.Text, Common.MultiChannelConfig_Current_Settings.RMS_Horizontal_Width_in_mm_PA);
                    double num = new RMSScanCalculations().ScanWidthIsMultipleWithDialog_Data_Entry(this.RMS_Scan_Width_in_mm, this.RMS_Probe_width_in_mm, this.RMS_Probe_Step_in_mm, this.RMS_Probe_Offset_in_mm);
                    if (num != this.RMS_Scan_Width_in_mm)
                    {
                        this.messageBox_ScanWidthNotMultipleOfProbeStep(num);
                    }
                }
            }
        }

        /// <summary>
        /// Drive distance uses the same style-based length limits as travel distance.
        /// </summary>
        private void textBox_Start_Keyboard_Drive_Distance(object sender, MouseEventArgs e)
        {
            if ((this.RMS_ScanStyle == Common.ScanStyle.Normal_Forward) || (this.RMS_ScanStyle == Common.ScanStyle.Normal_Reverse))
            {
                this.StartNumPad((TextBox) sender, this, this.Limit_mm_ScanLength_SC, 0f, NumPad.NumPadUnit.Distance);
            }
            else
            {
                this.StartNumPad((TextBox) sender, this, this.Limit_mm_ScanLength_PA, 0f, NumPad.NumPadUnit.Distance);
            }
        }

        /// <summary>
        /// Move-to-position is limited to the scan width limit with a minimum of 1;
        /// ACTION_MoveScanHead later truncates this value to whole millimetres.
        /// </summary>
        private void textBox_Start_Keyboard_Move_To_Position(object sender, MouseEventArgs e)
        {
            this.StartNumPad((TextBox) sender, this, this.Limit_mm_ScanWidth, 1f, NumPad.NumPadUnit.Distance);
        }

        private void tabControl_Main_Validated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Tab captions are compared case-insensitively. This runs on mouse-up over the tab strip,
        /// so a page change made another way skips these steps. On Positioning the control is
        /// refreshed before the joystick is re-centred and the panels are set up, and the jog
        /// controls are hidden when either firmware is below 12.
        /// </summary>
        private void tabControl_Main_MouseUp(object sender, MouseEventArgs e)
        {
            TabControl control = sender as TabControl;
            if (control.TabPages[control.SelectedIndex].Text.ToLower() == "Positioning".ToLower())
            {
                control.Refresh();
                this.InvokeUI(delegate {
                    this.joystickPanel1.ResetJoystickToCentre();
                    this.UpdateZeroJoystickText();
                });
                this.SetupPanels(RMS_Attached_Device.Instance.ConnectedModelType, false);
                if ((Common.FirmwareVersion < 12) || (Common.FirmwareVersion_ControlBox < 12))
                {
                    this.panel_JogTractors.Visible = false;
                }
            }
            if (control.TabPages[control.SelectedIndex].Text.ToLower() == "Device Settings".ToLower())
            {
                // Alignment settings need control box firmware 11 or above; older boxes get the
                // panel disabled instead.
                if (Common.FirmwareVersion_ControlBox >= 11)
                {
                    this.UpdateAlignmentUI();
                }
                else
                {
                    this.panel_Alignment.Enabled = false;
                }
            }
        }

        private void tabControl_Main_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void tabControl_Main_MouseHover(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Every repaint of the scan pattern picture re-centres the joystick and updates the zero
        /// text.
        /// </summary>
        private void pictureBox_ScanPattern_Paint(object sender, PaintEventArgs e)
        {
            this.InvokeUI(delegate {
                this.joystickPanel1.ResetJoystickToCentre();
                this.UpdateZeroJoystickText();
            });
        }

        private void tabPage_Control_Paint(object sender, PaintEventArgs e)
        {
        }

        private void panel5_Paint(object sender, PaintEventArgs e)
        {
            this.panel_Paint_Grey(sender, e);
        }

        /// <summary>
        /// The version text comes from the entry assembly's version each time the label paints.
        /// </summary>
        private void label_Software_Version_Paint(object sender, PaintEventArgs e)
        {
            Version version = Assembly.GetEntryAssembly().GetName().Version;
            this.label_Software_Version.Text = "Software Version: " + version.ToString();
        }

        /// <summary>
        /// Enabling takes a screenshot of this control, blurs it in place with the value 4, and
        /// shows it in pb sized to cover the whole control on top. Disabling only hides pb and
        /// leaves its image assigned.
        /// </summary>
        private void BlurBackground(bool Enable)
        {
            if (Enable)
            {
                Bitmap image = Screenshot.TakeSnapshot(this);
                BitmapFilter.GaussianBlur(image, 4);
                this.pb.Image = image;
                this.pb.Width = base.Width;
                this.pb.Height = base.Height;
                this.pb.Visible = true;
                this.pb.BringToFront();
            }
            else
            {
                this.pb.Visible = false;
            }
        }

        /// <summary>
        /// The close handler is added on every call; AUC_OnCloseUpdateEvent removes it, so open and
        /// close must stay paired or the handler would run more than once. With no local file, a
        /// marker file on the USB drive selects the test feed over the release feed, and the host
        /// comes from the RMS_UI.UpdateHost app setting or a built-in default. A local file is used
        /// only while a USB drive is present.
        /// </summary>
        private void RunUpdater(string localFile)
        {
            this.InvokeUI(delegate {
                this.AUC.OnCloseUpdateEvent += new AutoUpdaterControl.closeUpdaterEvent(this.AUC_OnCloseUpdateEvent);
                if (localFile == null)
                {
                    bool testUpdate = false;
                    if ((this.AvailableUSBDrive != null) && System.IO.File.Exists(this.AvailableUSBDrive.DriveName + "M2MTest.dat"))
                    {
                        testUpdate = true;
                    }
                    string updateHost = System.Configuration.ConfigurationManager.AppSettings["RMS_UI.UpdateHost"] ?? "https://updates.example";
                    if (testUpdate)
                    {
                        this.AUC.StartUpdate(updateHost + "/rms/Test/UpdateCheck.xml", true, false);
                    }
                    else
                    {
                        this.AUC.StartUpdate(updateHost + "/rms/Release/UpdateCheck.xml", true, false);
                    }
                }
                else if ((this.AvailableUSBDrive != null) && (localFile != null))
                {
                    this.AUC.StartUpdate(localFile, false, true);
                }
                this.AUC.Visible = true;
                this.AUC.Parent = this.ParentForm;
                // Centres the updater on the parent form; for example, a 1024-pixel-wide form and
                // a 400-pixel-wide updater give Left 312.
                this.AUC.Left = (this.ParentForm.Width / 2) - (this.AUC.Width / 2);
                this.AUC.Top = (this.ParentForm.Height / 2) - (this.AUC.Height / 2);
                this.AUC.BringToFront();
            });
        }

        private void button3D_Software_Update_Click(object sender, EventArgs e)
        {
            this.InvokeUI(delegate {
                this.RunUpdater(null);
            });
        }

        /// <summary>
        /// Hides the blur and the updater, then removes this handler so the next RunUpdater call
        /// can add it again without duplicates. Removal matches on target and method, so the new
        /// delegate built here finds the one added earlier.
        /// </summary>
        private void AUC_OnCloseUpdateEvent()
        {
            this.BlurBackground(false);
            this.AUC.Visible = false;
            try
            {
                this.AUC.OnCloseUpdateEvent -= new AutoUpdaterControl.closeUpdaterEvent(this.AUC_OnCloseUpdateEvent);
            }
            catch (Exception)
            {
            }
        }
    }
}
