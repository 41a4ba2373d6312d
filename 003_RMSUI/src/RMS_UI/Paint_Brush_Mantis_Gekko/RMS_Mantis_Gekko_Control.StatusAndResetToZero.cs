/*
 * Holds the scan-geometry settings of the control, copies them into the shared multi-channel
 * configuration for auto-saving, and keeps the status display in step with the USB link, the
 * scanner head and the control box. CheckRMSStatus is the main poll: when no scan, calibration,
 * zero reset, joystick use or mouse drag is under way, it updates the identify-scanner panel and
 * head picture, then calls CheckUSBStatus. CheckUSBStatus calls GetUSBStatus, which builds a
 * CrLf-separated status string, and splits it into the USB, head and control-box lines that set
 * the availability flags in Common. Common.RMSinUSE, set while ResetToZero waits for the crawler,
 * makes GetUSBStatus reuse cached lines instead of querying devices. Both the reset and the
 * gravity-step menu pump Application.DoEvents while they wait, so a guard flag keeps the reset
 * from re-entering. Paint helpers draw the hatched title, the status LEDs and the battery gauge.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using RMS;
using RMS_UI.Paint_Brush_Mantis_Gekko;
using Milabex.Devices.DeviceMessages;
using FTDI_USB;
using System.Data.OleDb;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using Selrodex.SIMS.DeviceManager;
namespace RMS_UI.Paint_Brush_Mantis_Gekko
{
    public partial class RMS_Mantis_Gekko_Control : UserControl
    {
        /// <summary>
        /// Creates a Windows Forms timer, whose Tick runs on the UI thread, so that Clock_Tick can
        /// refresh ClockText while the control is shown.
        /// </summary>
        private void SetupClock()
        {
            Clock = new System.Windows.Forms.Timer();

            // 1000 ms, so the displayed time changes once a second.
            Clock.Interval = 1000;
            Clock.Tick += new EventHandler(Clock_Tick);
            Clock.Start();
        }

        private void Clock_Tick(object sender, EventArgs e)
        {
            // Runs on the UI thread because the timer is a Windows Forms timer, so ClockText can
            // update controls directly.
            ClockText = DateTime.Now;
        }

        #region RMS Parameters

        #region Scanner Basic Parameters
        /// <summary>
        /// Probe width never reads below 1 mm: the getter raises any stored value under 1 to 1
        /// before returning it. For example, a stored 0.4 is written back as 1 and returned as 1.
        /// </summary>
        public float RMS_Probe_width_in_mm
        {
            get
            {
                if (_RMS_Probe_width_in_mm < 1f)
                {
                    _RMS_Probe_width_in_mm = 1f;
                }
                return _RMS_Probe_width_in_mm;
            }

            set
            {
                if (_RMS_Probe_width_in_mm < 1f)
                {
                    _RMS_Probe_width_in_mm = 1f;
                }
                _RMS_Probe_width_in_mm = value;
            }
        }
        /// <summary>
        /// Reads and writes the _RMS_Probe_overlap_in_mm field, and its getter applies the same 1
        /// mm floor as the probe width.
        /// </summary>
        public float RMS_Probe_Step_in_mm
        {
            get
            {
                if (_RMS_Probe_overlap_in_mm < 1f)
                {
                    _RMS_Probe_overlap_in_mm = 1f;
                }
                return _RMS_Probe_overlap_in_mm;
            }

            set
            {
                if (_RMS_Probe_overlap_in_mm < 1f)
                {
                    _RMS_Probe_overlap_in_mm = 1f;
                }
                _RMS_Probe_overlap_in_mm = value;
            }
        }
        public float RMS_Probe_Offset_in_mm
        {
            get
            {
                return _RMS_Probe_Offset_in_mm;
            }

            set
            {
                _RMS_Probe_Offset_in_mm = value;
            }
        }
        public float RMS_Horizontal_Step_in_mm
        {
            get
            {
                return _RMS_Horizontal_Step_in_mm;
            }

            set
            {
                _RMS_Horizontal_Step_in_mm = value;
            }
        }
        /// <summary>
        /// Scan width is kept in two fields: the _PA field for the two paint-brush raster styles
        /// and the _SC field for every other style. Both accessors pick the field from the current
        /// ScanStyle, so set ScanStyle before reading or writing the width for a newly chosen
        /// style.
        /// </summary>
        public float RMS_Scan_Width_in_mm
        {
            get
            {
                if (ScanStyle == Common.ScanStyle.Raster_PaintBrush_Forward || ScanStyle == Common.ScanStyle.Raster_PaintBrush_Reverse)
                {
                    return _RMS_Horizontal_Width_in_mm_PA;
                }
                else
                {
                    return _RMS_Horizontal_Width_in_mm_SC;
                }
            }

            set
            {
                if (ScanStyle == Common.ScanStyle.Raster_PaintBrush_Forward || ScanStyle == Common.ScanStyle.Raster_PaintBrush_Reverse)
                {
                    _RMS_Horizontal_Width_in_mm_PA = value;
                }
                else
                {
                    _RMS_Horizontal_Width_in_mm_SC = value;
                }
            }
        }
        /// <summary>
        /// Vertical length has separate PA and SC properties rather than one switched by ScanStyle;
        /// UpdateAppropriateScanLength chooses between the matching saved values.
        /// </summary>
        public float RMS_Vertical_Length_in_mm_PA
        {
            get
            {
                return _RMS_Vertical_Length_in_mm_PA;
            }

            set
            {
                _RMS_Vertical_Length_in_mm_PA = value;
            }
        }
        public float RMS_Vertical_Length_in_mm_SC
        {
            get
            {
                return _RMS_Vertical_Length_in_mm_SC;
            }

            set
            {
                _RMS_Vertical_Length_in_mm_SC = value;
            }
        }
        public float RMS_Vertical_Increment_in_mm
        {
            get
            {
                return _RMS_Vertical_Increment_in_mm;
            }

            set
            {
                _RMS_Vertical_Increment_in_mm = value;
            }
        }
        public float RMS_Drive_Distance_Y_in_mm
        {
            get
            {
                return _RMS_Drive_Distance_Y_in_mm;
            }

            set
            {
                _RMS_Drive_Distance_Y_in_mm = value;
            }
        }
        public float RMS_Manual_Move_To_Position_in_mm
        {
            get
            {
                return _RMS_Manual_Move_To_Position_in_mm;
            }

            set
            {
                _RMS_Manual_Move_To_Position_in_mm = value;
            }
        }
        /// <summary>
        /// A stored value of zero or below is replaced by 50 mm and saved back. For example, a
        /// stored -3 becomes 50, and later reads return 50 without rewriting it.
        /// </summary>
        public float RMS_GravityStep_in_mm
        {
            get
            {
                if (_RMS_GravityStep_in_mm <= 0)
                {
                    _RMS_GravityStep_in_mm = 50f;
                }
                // The field is nullable. Null compares false with 0, so a null field is not
                // rewritten, but the ?? still returns 50.
                return _RMS_GravityStep_in_mm ?? 50f;
            }

            set
            {
                _RMS_GravityStep_in_mm = value;
            }
        }
        public bool RMS_GravityStep_Enabled
        {
            get
            {
                return _RMS_GravityStep_Enabled;
            }

            set
            {
                _RMS_GravityStep_Enabled = value;
            }
        }
        #endregion

        #region Scanner Scan-Chanel2 Parameters
        public int SpeedOfTravel_SC2
        {
            get
            {
                return _SpeedOfTravel_SC2;
            }

            set
            {
                _SpeedOfTravel_SC2 = value;
            }
        }
        public float ManualSpeed_in_mm_SC2
        {
            get
            {
                return _ManualSpeed_in_mm_SC2;
            }

            set
            {
                _ManualSpeed_in_mm_SC2 = value;
            }
        }
        public float Drive_Distance_Y_in_mm_SC2
        {
            get
            {
                return _Drive_Distance_Y_in_mm_SC2;
            }

            set
            {
                _Drive_Distance_Y_in_mm_SC2 = value;
            }
        }
        public Common.ScanTravelDirection Direction_To_Travel_SC2
        {
            get
            {
                return _Direction_To_Travel_SC2;
            }

            set
            {
                _Direction_To_Travel_SC2 = value;
            }
        }
        #endregion
        public bool PauseScan
        {
            get
            {
                return pauseScan;
            }

            set
            {
                pauseScan = value;
            }
        }


        /// <summary>
        /// Setting the status text also relabels label_RMSConnected, putting the status on a second
        /// line after a heading.
        /// </summary>
        public string RMSStaus
        {
            get
            {
                return rmsStaus;
            }

            set
            {
                rmsStaus = value;

                // Only the Auto head selection is shown as a connected scanner in the theme's dark
                // text; any other selection is shown in red as manually selected.
                if (Select_Attached_Head.Instance.ConnectedHead == Select_Attached_Head.CrawlerHead.Auto)
                {
                    label_RMSConnected.ForeColor = _theme.colour_Text_Dark;
                    label_RMSConnected.Text = "Connected Scanner: " + Common.CrLf + rmsStaus;
                }
                else
                {
                    label_RMSConnected.ForeColor = Color.Red;
                    label_RMSConnected.Text = "Manually Selected Scanner: " + Common.CrLf + rmsStaus;
                }

            }
        }
        #endregion

        /// <summary>
        /// Copies every scan setting into Common.MultiChannelConfig_Current_Settings, ready to be
        /// written to file. Probe step, probe width and gravity step go through their getters, so
        /// the saved values already carry the 1 mm floor and the 50 mm default.
        /// </summary>
        private void ReadyConfigForSaving()
        {
            Common.MultiChannelConfig_Current_Settings.RMS_Direction_To_Travel_Start = RMS_Direction_To_Travel_Start;
            Common.MultiChannelConfig_Current_Settings.RMS_Direction_To_Travel = RMS_Direction_To_Travel;
            Common.MultiChannelConfig_Current_Settings.RMS_ScanStyle = RMS_ScanStyle;
            Common.MultiChannelConfig_Current_Settings.RMS_Probe_Step_in_mm = RMS_Probe_Step_in_mm;
            Common.MultiChannelConfig_Current_Settings.RMS_Probe_Width_in_mm = RMS_Probe_width_in_mm;
            Common.MultiChannelConfig_Current_Settings.RMS_Probe_Offset_in_mm = RMS_Probe_Offset_in_mm;
            Common.MultiChannelConfig_Current_Settings.RMS_Horizontal_Step_in_mm = RMS_Horizontal_Step_in_mm;
            // Both width backing fields are copied directly because RMS_Scan_Width_in_mm would
            // return only the one that matches the current ScanStyle.
            Common.MultiChannelConfig_Current_Settings.RMS_Horizontal_Width_in_mm_PA = _RMS_Horizontal_Width_in_mm_PA;
            Common.MultiChannelConfig_Current_Settings.RMS_Horizontal_Width_in_mm_SC = _RMS_Horizontal_Width_in_mm_SC;
            Common.MultiChannelConfig_Current_Settings.RMS_Vertical_Length_in_mm_SC = RMS_Vertical_Length_in_mm_SC;
            Common.MultiChannelConfig_Current_Settings.RMS_Vertical_Length_in_mm_PA = RMS_Vertical_Length_in_mm_PA;
            Common.MultiChannelConfig_Current_Settings.RMS_Vertical_Increment_in_mm = RMS_Vertical_Increment_in_mm;
            Common.MultiChannelConfig_Current_Settings.RMS_Drive_Distance_Y_in_mm = RMS_Drive_Distance_Y_in_mm;
            Common.MultiChannelConfig_Current_Settings.RMS_Manual_Move_To_Position_in_mm = RMS_Manual_Move_To_Position_in_mm;
            // Travel speed comes from speedOfTravelY, and the head model and unit display come
            // from the shared values in Common rather than from properties of the control.
            Common.MultiChannelConfig_Current_Settings.SpeedOfTravel = speedOfTravelY;
            Common.MultiChannelConfig_Current_Settings.ScanHead = Common.LengthOfScanHeadScanable;
            Common.MultiChannelConfig_Current_Settings.Metric = Common.MeasurmentDisplayType;
            Common.MultiChannelConfig_Current_Settings.Alignment_RMSHead = Common.Alignment_RMSHead;
            Common.MultiChannelConfig_Current_Settings.RMS_GravityStep_in_mm = RMS_GravityStep_in_mm;
            Common.MultiChannelConfig_Current_Settings.RMS_GravityStep_Enabled = RMS_GravityStep_Enabled;
            Common.MultiChannelConfig_Current_Settings.RMS_ManualSpeed_in_mm = TractorSpeed_mm_per_sec;

            Common.MultiChannelConfig_Current_Settings.ManualSpeed_in_mm_SC2 = ManualSpeed_in_mm_SC2;
            Common.MultiChannelConfig_Current_Settings.Drive_Distance_Y_in_mm_SC2 = Drive_Distance_Y_in_mm_SC2;
            Common.MultiChannelConfig_Current_Settings.Direction_To_Travel_SC2 = Direction_To_Travel_SC2;
        }

        /// <summary>
        /// Saves only when no scan is running. The order matters: GetTextBoxValues pulls the edited
        /// text into the fields, ReadyConfigForSaving copies the fields into the shared config, and
        /// SVMB.UpdateValues receives that config. Only then is the config written to
        /// AutoSaveFilename.
        /// </summary>
        public void AutoSave()
        {
            if (!Common.DoScan)
            {
                GetTextBoxValues();

                ReadyConfigForSaving();

                SVMB.UpdateValues(Common.MultiChannelConfig_Current_Settings);

                ConfigManagement.SaveMultiChannelConfig(AutoSaveFilename);
            }
        }

        /// <summary>
        /// Shows the picture and status text for the detected head model, and assigning RMSStaus
        /// also updates the connected-scanner label. A model not listed clears the picture but
        /// leaves the previous status text in place.
        /// </summary>
        public void ChangeRMSPicture(Common.ScanHeadModel ScanHead)
        {
            switch (ScanHead)
            {
                case Common.ScanHeadModel.ScanHead_NOTFOUND:
                    pictureBox_RMS.BackgroundImage = EmbeddedResources.LoadImage("RMS_UI.Graphics.NoScannerFound.jpg");
                    RMSStaus = noRMSConnectedString;
                    break;
                case Common.ScanHeadModel.RMS_300:
                    pictureBox_RMS.BackgroundImage = EmbeddedResources.LoadImage("RMS_UI.Graphics.RMS2 300 Assy Top.jpg");
                    RMSStaus = "RMS 300";
                    break;
                case Common.ScanHeadModel.RMS_450:
                    pictureBox_RMS.BackgroundImage = EmbeddedResources.LoadImage("RMS_UI.Graphics.RMS2 450 Assy Top.jpg");
                    RMSStaus = "RMS 450";
                    break;
                case Common.ScanHeadModel.RMS_600:
                    pictureBox_RMS.BackgroundImage = EmbeddedResources.LoadImage("RMS_UI.Graphics.RMS2 600 Assy Top.jpg");
                    RMSStaus = "RMS 600";
                    break;
                // Both ARC models share the same back-view image; only the status text tells them
                // apart.
                case Common.ScanHeadModel.RMS_ARC_24_36:
                    pictureBox_RMS.BackgroundImage = EmbeddedResources.LoadImage("RMS_UI.Graphics.ARC_36_48_BackView.jpg");
                    RMSStaus = "RMS ARC 24-36";
                    break;
                case Common.ScanHeadModel.RMS_ARC_36_48:
                    pictureBox_RMS.BackgroundImage = EmbeddedResources.LoadImage("RMS_UI.Graphics.ARC_36_48_BackView.jpg");
                    RMSStaus = "RMS ARC 36-48";
                    break;
                default:
                    pictureBox_RMS.BackgroundImage = null;
                    break;
            }
        }

        /// <summary>
        /// Picks the comb pattern image from the direction and isForwards. Comb values other than
        /// the two listed leave the current image in place.
        /// </summary>
        public void ChangeRMSPicture_CombType(Common.CombScanning combScanning, bool isForwards)
        {
            switch (combScanning)
            {
                case Common.CombScanning.Comb_Left_To_Right:
                    if (isForwards)
                    {
                        pictureBox_ScanPattern.BackgroundImage = EmbeddedResources.LoadImage("RMS_UI.Graphics.RMS_Comb_Forward_LeftRight_V2.png");
                    }
                    else
                    {
                        pictureBox_ScanPattern.BackgroundImage = EmbeddedResources.LoadImage("RMS_UI.Graphics.RMS_Comb_Backward_LeftRight_V2.png");
                    }
                    break;
                case Common.CombScanning.Comb_Right_To_Left:
                    if (isForwards)
                    {
                        pictureBox_ScanPattern.BackgroundImage = EmbeddedResources.LoadImage("RMS_UI.Graphics.RMS_Comb_Forward_RightLeft_V2.png");
                    }
                    else
                    {
                        pictureBox_ScanPattern.BackgroundImage = EmbeddedResources.LoadImage("RMS_UI.Graphics.RMS_Comb_Backward_RightLeft_V2.png");
                    }
                    break;
            }
        }

        public void ChangeRMSPicture_ScanType(Common.ScanStyle Style, Common.ScanHeadModel RMSModel)
        {
            // Each style sets the pattern image and the starting travel direction. The scan-path
            // illustration button is enabled only for the paint-brush raster styles and the
            // default case.
            switch (Style)
            {
                case Common.ScanStyle.Normal_Forward:
                    pictureBox_ScanPattern.BackgroundImage = EmbeddedResources.LoadImage("RMS_UI.Graphics.RMS_Forward_Normal_Raster_V2.png");
                    RMS_Direction_To_Travel_Start = Common.ScanTravelDirection.Forwards;

                    Common.MultiChannelConfig_Current_Settings.RMS_ScanStyle = Common.ScanStyle.Raster_PaintBrush_Forward;
                    RMS_ScanStyle = Common.MultiChannelConfig_Current_Settings.RMS_ScanStyle;
                    button3D_ScanPathIllustration.Enabled = false;
                    break;
                case Common.ScanStyle.Normal_Reverse:
                    pictureBox_ScanPattern.BackgroundImage = EmbeddedResources.LoadImage("RMS_UI.Graphics.RMS_Reverse_Normal_Raster_V2.png");
                    RMS_Direction_To_Travel_Start = Common.ScanTravelDirection.Backwards;
                    button3D_ScanPathIllustration.Enabled = false;
                    break;
                case Common.ScanStyle.Raster_PaintBrush_Forward:
                    pictureBox_ScanPattern.BackgroundImage = EmbeddedResources.LoadImage("RMS_UI.Graphics.RMS_Forwards_Raster_V2.png");
                    RMS_Direction_To_Travel_Start = Common.ScanTravelDirection.Forwards;
                    button3D_ScanPathIllustration.Enabled = true;
                    break;
                case Common.ScanStyle.Raster_PaintBrush_Reverse:
                    pictureBox_ScanPattern.BackgroundImage = EmbeddedResources.LoadImage("RMS_UI.Graphics.RMS_Backwards_Raster_V2.png");
                    RMS_Direction_To_Travel_Start = Common.ScanTravelDirection.Backwards;
                    button3D_ScanPathIllustration.Enabled = true;
                    break;
                default:
                    pictureBox_ScanPattern.BackgroundImage = EmbeddedResources.LoadImage("RMS_UI.Graphics.RMS_Forward_Raster_M2M_XY2.png");
                    RMS_Direction_To_Travel_Start = Common.ScanTravelDirection.Forwards;
                    button3D_ScanPathIllustration.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Only clears MovmentDemoRunning; it sends no command to the devices.
        /// </summary>
        public void StopScan()
        {
            MovmentDemoRunning = false;
        }

        private void panel_Title_Paint(object sender, PaintEventArgs e)
        {
            DrawHatchedBackground(sender, e);
        }

        /// <summary>
        /// Fills the panel's display rectangle with the theme's hatch brush. A sender that is not a
        /// Panel is ignored, and any exception from the fill is discarded, so a paint error does
        /// not escape the Paint event.
        /// </summary>
        private void DrawHatchedBackground(object sender, PaintEventArgs e)
        {
            Panel p = sender as Panel;
            Graphics g = e.Graphics;

            if (p == null)
            {
                return;
            }

            try
            {
                g.FillRectangle(_theme.TitleHatchBrush, p.DisplayRectangle);
            }
            catch (Exception)
            { }

            return;
        }

        /// <summary>
        /// Builds the status as CrLf-separated lines: USB first, then the head line (plus a no-UT
        /// line when USB is missing), then the control-box line. The prev_* fields cache the head
        /// and control-box lines for the paths where devices are not queried.
        /// </summary>
        public string GetUSBStatus()                   // See if RMS Box and Blackbox are available
        {
            // While the RMS is in use, no device is queried; the cached head and control-box lines
            // are appended to the stored output_string instead.
            if (!Common.RMSinUSE)
            {
                try
                {
                    bool activePreviousState = false;
                    bool RMSBoxAvailable = false;

                    if (Common.CommsOpen == 1)          // If USB is available
                    {
                        output_string = Common.Check_FoundUSB;
                        RMSBoxAvailable = true;
                    }
                    else
                    {
                        // Without USB, the scan flag is cleared and both the control box and the
                        // crawler are asked to reconnect.
                        Common.DoScan = false;
                        output_string = Common.Check_NoUSB;
                        RMSBoxAvailable = false;
                        CommonDevices.RMSbox.Reconnect();
                        CommonDevices.RMScrawler.Reconnect();
                    }
                    prev_output_string = output_string;

                    if (RMSBoxAvailable)
                    {
                        // A Ready() result of 0 counts as a head found. Any other value, or an
                        // exception, gives the not-found line, and only that line is also cached
                        // in prev_RMS_status_string.
                        try
                        {
                            // Is there an RMS head connected 
                            if (CommonDevices.RMScrawler.Ready() == 0)
                            {
                                output_string += Common.CrLf + Common.Check_FoundRMS;
                            }
                            else
                            {
                                prev_RMS_status_string = Common.CrLf + Common.Check_NoRMS;
                                output_string += Common.CrLf + Common.Check_NoRMS;
                            }
                        }
                        catch (Exception e)
                        {
                            prev_RMS_status_string = Common.CrLf + Common.Check_NoRMS;
                            output_string += Common.CrLf + Common.Check_NoRMS;
                        }
                    }
                    else
                    {
                        output_string = prev_output_string;
                        output_string += Common.CrLf + Common.Check_NoRMS;              // Should both ultrasound and RMS be available for scan.
                        output_string += Common.CrLf + Common.Check_NoUT;
                    }

                    try
                    {
                        // The control box is queried only when its timers are idle and no scan
                        // runs. Otherwise the line cached from the last query is appended, so the
                        // string still ends with a control-box line for CheckUSBStatus to index.
                        if (!Common.TimerStatusOn && !Common.DoScan && !activePreviousState)       // If the control box timers are not active and a scan is not in process..
                        {
                            // Only USBLost counts as missing; any other connection state, Busy
                            // included, reports the control box as found.
                            if (CommonDevices.RMSbox.Ready() == RMSbase.RMSConnection.USBLost)
                            {
                                prev_timer_status_string = Common.CrLf + Common.Check_NoControlBox;
                                output_string += prev_timer_status_string;
                            }
                            else
                            {
                                prev_timer_status_string = Common.CrLf + Common.Check_FoundControlBox;
                                output_string += prev_timer_status_string;
                            }
                        }
                        else
                        {
                            output_string += prev_timer_status_string;
                        }
                    }
                    catch (Exception eg)
                    { }
                }
                catch (Exception e)
                { }
            }
            else
            {
                output_string += prev_RMS_status_string;
                output_string += prev_timer_status_string;
            }
            return output_string;
        }
        /// <summary>
        /// Returns true unless the text holds the upper-case marker NOT. The test is
        /// case-sensitive, so a lower-case "not" still counts as available.
        /// </summary>
        private bool isAvailable(string strToCheckForNOT)
        {
            if (strToCheckForNOT.Contains("NOT"))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Same test as isAvailable; its result decides whether the scan and calibration controls
        /// are enabled.
        /// </summary>
        private bool GetStatus(string strToCheckForNOT)
        {
            if (strToCheckForNOT.Contains("NOT"))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Red for text holding the NOT marker and green otherwise, in line with isAvailable.
        /// </summary>
        private System.Drawing.Color GetColour(string strToCheckForNOT)
        {
            if (strToCheckForNOT.Contains("NOT"))
            {
                return System.Drawing.Color.Red;
            }
            else
            {
                return System.Drawing.Color.Green;
            }
        }
        private System.Drawing.Color GetColour(bool Active)
        {
            if (Active == false)
            {
                return System.Drawing.Color.Red;
            }
            else
            {
                return System.Drawing.Color.Green;
            }
        }
        /// <summary>
        /// Green from 40 %, yellow from 15 % up to just under 40 %, red below 15 %. For example,
        /// 39.9 is yellow and 14.9 is red; NaN fails both tests and is red.
        /// </summary>
        private System.Drawing.Color GetBatteryColour(double percentageLevel)
        {
            if (percentageLevel >= 40.0)
            {
                return Color.Green;
            }
            else if (percentageLevel >= 15)
            {
                return Color.Yellow;
            }

            return Color.Red;
        }

        public void CheckUSBStatus()
        {
            // The whole status refresh is skipped while GetDataFlag is set.
            if (!Common.GetDataFlag)
            {

                USBCheck = GetUSBStatus();            //See if RMS box is available
                // Removing '\r' before splitting on '\n' leaves one element per line with a
                // trailing space. For example, A CrLf B becomes "A " and "B".
                USBCheck = USBCheck.Replace('\r', ' ');
                SplitString = USBCheck.Split('\n');         //Split status string based on '\n'

                // Index 0 is the USB line, 1 the head line and 2 the control-box line, in the
                // order GetUSBStatus appends them.
                Status_USB = SplitString[0];              //Display USB Status    
                Common.USB_Available = isAvailable(Status_USB);
                Status_RMSHead = SplitString[1].ToString();
                status_ControlBox = SplitString[2];
                RMS_Scanner_Status_Is_Alive.Invoke(this, EventArgs.Empty);
                // A status panel is invalidated only when its text changes, which limits repaints
                // on repeated polls.
                if (Status_ControlBox_Previous != Status_ControlBox)
                {
                    panel_Status_Right.Invalidate();
                    Status_ControlBox_Previous = Status_ControlBox;
                }

                // A change in head status enables or disables all the calibration, pre-scan,
                // exhibition, motor-calibration and gravity-step controls together. When the head
                // is lost, the model is also reset to ScanHead_NOTFOUND, so CheckRMSStatus shows
                // the identify-scanner panel on its next run.
                if (Status_RMSHead_Previous != Status_RMSHead)
                {
                    panel_Status_Left.Invalidate();
                    Status_RMSHead_Previous = Status_RMSHead;
                    if (GetStatus(Status_RMSHead) == true)
                    {
                        button3D_Calibrate.Enabled = true;
                        label_RMS_Firmware.ForeColor = Color.Green;
                        button3D_Calibrate2.Enabled = true;
                        panel1_PreScanSetup.Enabled = true;
                        panel_Exhibition.Enabled = true;
                        panel_MotorCal.Enabled = true;
                        panel_GravityStep.Enabled = true;
                        EnableManualUIOptions(true);
                    }
                    else
                    {
                        button3D_Calibrate.Enabled = false;
                        label_RMS_Firmware.ForeColor = Color.Red;
                        button3D_Calibrate2.Enabled = false;
                        panel1_PreScanSetup.Enabled = false;
                        panel_Exhibition.Enabled = false;
                        panel_MotorCal.Enabled = false;
                        panel_GravityStep.Enabled = false;
                        EnableManualUIOptions(false);
                        Common.LengthOfScanHeadScanable = Common.ScanHeadModel.ScanHead_NOTFOUND;
                    }

                    label_RMS_Firmware.Text = GetFirmwareInformation();
                    isScannerAvailable();
                    // Any head-status change leaves the joystick disabled, so it has to be enabled
                    // again by hand.
                    radioButton_JoyEnable.Checked = false;
                    radioButton_JoyDisable.Checked = true;
                }
            }
        }

        private void EnableDisableProbeShift(bool Enable)
        {
            label17.Enabled = Enable;
            textbox_Move_To_Position.Enabled = Enable;
            button3D_X_Move_Probe.Enabled = Enable;
        }

        /// <summary>
        /// Polls scanner presence, and Scorpion2 heads skip the check entirely.
        /// Common.CheckingDeviceExistence is true while the poll runs; exceptions inside are
        /// caught, so execution reaches the reset at the end.
        /// </summary>
        public void CheckRMSStatus()             // Description: Checks for the presence of an  RMS - typically via the blackbox service.
        {
            if (RMS_Attached_Device.Instance.ConnectedModelType == RMS_Attached_Device.RMSHead.Scorpion2)
            {
                return;
            }
            Common.CheckingDeviceExistence = true;
            try
            {
                // Any of these busy flags turns the whole poll, status refresh included, into a
                // no-op.
                if (!Common.DoScan &&
                    !Common.StillCalibrating &&
                    !Common.RMSinUSE &&
                    !Common.DoCalibration &&
                    !Common.ReplayAScanCalculations &&
                    !Common.MouseDownForCscanScolling &&
                    !Common.MouseDownForCscanZooming &&
                    !Common.MouseDownFor3DMovment_Move &&
                    !Common.MouseDownFor3DMovment_Rotate &&
                    !Common.MouseDownFor3DMovment_Zoom &&
                    !Common.DoingZeroReset &&
                    !Common.JoystickInUse &&
                    !Common.DoCalibration)
                {
                    // RMS_MSkip heads skip scanner identification and the picture update but still
                    // get the USB and status refresh below.
                    if (RMS_Attached_Device.Instance.ConnectedModelType != RMS_Attached_Device.RMSHead.RMS_MSkip)
                    {
                        // An unknown head shows the identify-scanner panel and disables probe
                        // shift. Once a model is known, the panel is hidden, SVMB is closed and
                        // probe shift is enabled again. The Visible checks make the panel changes
                        // happen once per transition rather than on every poll.
                        if (Common.LengthOfScanHeadScanable == Common.ScanHeadModel.ScanHead_NOTFOUND)
                        {
                            if (!panel_Identify_Scanner.Visible)
                            {
                                panel_Identify_Scanner.Visible = true;

                                panel_Exhibition.Enabled = false;
                                InvokeUI(() =>
                                {
                                    panel_Identify_Scanner.Refresh();
                                });
                            }
                            InvokeUI(() => { EnableDisableProbeShift(false); });
                        }
                        else
                        {
                            if (panel_Identify_Scanner.Visible)
                            {
                                panel_Identify_Scanner.Visible = false;
                                panel_Exhibition.Enabled = true;
                                SVMB.Close();
                                InvokeUI(() =>
                                {
                                    panel_Identify_Scanner.Refresh();
                                });
                            }
                            InvokeUI(() => { EnableDisableProbeShift(true); });
                        }

                        // The picture and status text change only when the model differs from the
                        // last one shown.
                        if (Common.LengthOfScanHeadScanable != CurrentScanHeadLength)
                        {
                            ChangeRMSPicture(Common.LengthOfScanHeadScanable);
                            CurrentScanHeadLength = Common.LengthOfScanHeadScanable;
                        }
                    }
                    CheckUSBStatus();
                    // With three or more parts, the head and control-box lines are at 1 and 2;
                    // with fewer, they are taken from 0 and 1. With a single part, index 1 throws
                    // and the outer catch ends the poll.
                    if (SplitString.Length > 2)
                    {
                        Status_RMSHead = SplitString[1];
                        Status_ControlBox = SplitString[2];
                        Common.RMS_Available = isAvailable(Status_RMSHead);                // RMS Available after GetUSB Status obviously - see if scan can progress
                        Common.UT_Clock_Available = isAvailable(Status_ControlBox);
                    }
                    else
                    {
                        Status_RMSHead = SplitString[0];
                        Status_ControlBox = SplitString[1];
                        Common.RMS_Available = isAvailable(Status_RMSHead);                // RMS Available after GetUSB Status obviously - see if scan can progress
                        Common.UT_Clock_Available = isAvailable(Status_ControlBox);
                    }


                    // A missing head is reported as an emergency-stop condition in red.
                    if (Common.RMS_Available) { Status_EmergencyStop = ""; }
                    else
                    {
                        Status_EmergencyStop = Common.Check_EmergencyStop;
                        Colour_EmergencyStop = System.Drawing.Color.Red;
                    }

                    // The floating control panel needs both the UT clock and the head; losing
                    // either closes it and disables its button.
                    if (!Common.UT_Clock_Available || !Common.RMS_Available)
                    {
                        FloatingJoystick?.CloseFloatingPanel();
                        button3D_Floating_Control_Panel.Enabled = false;
                    }
                    else
                    {
                        button3D_Floating_Control_Panel.Enabled = true;
                    }

                    // Power is cycled only when the control box answers, the head does not, and no
                    // scan runs. CheckingPeriod counts these polls: from 0 it reaches 3 after
                    // three polls, so the fourth cycles power and leaves the counter at 1, and
                    // every third poll after that cycles again. Any other state resets the counter
                    // to 0.
                    if (!Common.DoScan && Common.UT_Clock_Available && (!Common.RMS_Available))                     //Check if the scanner is available for use.                    
                    {
                        if (CheckingPeriod > 2)
                        {
                            CommonDevices.RMSbox.CyclePower();        // Cycle power supply               
                            CheckingPeriod = 0;
                        }
                        CheckingPeriod += 1;

                    }
                    else
                    {
                        CheckingPeriod = 0;
                    }


                    // Display Status above pictures
                    try
                    {
                        // With fewer than three parts an index throws, and the catch then skips
                        // the status event for this poll.
                        Status_USB = SplitString[0].ToString();
                        Status_RMSHead = SplitString[1].ToString();
                        Status_ControlBox = SplitString[2].ToString();
                        RMS_Scanner_Status_Is_Alive.Invoke(this, EventArgs.Empty);
                    }
                    catch (Exception e)
                    { }
                }
            }
            catch (Exception e) { }
            Common.CheckingDeviceExistence = false;
        }

        /// <summary>
        /// Draws a 32 px LED 10 px from the left, vertically centred in Height, with the text 5 px
        /// to its right and centred on the LED. For example, Height 60 puts the LED at y 14 and the
        /// text at x 47.
        /// </summary>
        private void DrawStatus(string Text, bool Status_Ok, int Height, PaintEventArgs e)
        {
            int rectWidth = 32;
            Font font = _theme.font_Standard_Bold;
            Rectangle rec = new Rectangle(10, Height / 2 - rectWidth / 2, rectWidth, rectWidth);
            _drawSymbols.DrawLED(rec, GetColour(Status_Ok), e);
            System.Drawing.Brush brush = Brushes.White;
            e.Graphics.DrawString(Text, font, brush, new PointF(rec.X + rec.Width + 5, rec.Y + rec.Height / 2 - font.Height / 2));     //Here string "Text" is printed after LED
        }

        private void DrawStatus_Battery(BatteryStatusMessage batteryStatus, int Height, PaintEventArgs e)
        {
            // The lock on DrawStatusLock keeps two battery draws from running at the same time.
            lock (DrawStatusLock)
            {
                // The battery is Height tall and Height/2.2 wide, so Height 44 gives a width of
                // 20. The fill uses the level cut to an int, while the colour uses the full value.
                Rectangle recBattery = new Rectangle(0, 0, (int)(Height / 2.2f), Height);
                bool bLargeBattery = true;
                _drawSymbols.DrawBattery(recBattery, (int)batteryStatus.BatteryLevel, GetBatteryColour(batteryStatus.BatteryLevel), e, bLargeBattery);        //Drawing battery symbols
                Font font = _theme.font_Standard_Bold;

                System.Drawing.Brush brush = Brushes.White;

                String batteryString = "Crawler Battery";
                e.Graphics.DrawString(batteryString, font, brush, new PointF(recBattery.X + recBattery.Width + 5, recBattery.Y + recBattery.Height / 2 - font.Height / 2));     //Here "btteryText" is printed after battery LED


            }
        }

        private void pictureBox_Logo_Click(object sender, EventArgs e)
        {

        }


        private void button_ResetToZero_Click(object sender, EventArgs e)
        {
            InvokeUI(() =>
            {
                ResetToZero_Scanhead();
            });
        }

        /// <summary>
        /// ResetToZero pumps Application.DoEvents while the crawler is busy, so a second click can
        /// arrive mid-reset. button_ResetToZero_inUse makes that nested call do nothing, and the
        /// finally clears the flag even if the reset throws.
        /// </summary>
        public void ResetToZero_Scanhead()
        {
            if (!button_ResetToZero_inUse)
            {
                button_ResetToZero_inUse = true;
                try
                {
                    ACTION_RMS_PerformResetToZero();
                }
                finally
                {
                    button_ResetToZero_inUse = false;
                }
            }
        }

        private void ACTION_RMS_PerformResetToZero()
        {
            // Text boxes are read first, so the reset uses the values currently entered.
            GetTextBoxValues();
            ResetToZero();
        }

        private void ACTION_RMS_ResetScan()
        {
            // Text boxes are read first, so the scan reset sees the values currently entered.
            GetTextBoxValues();
            CommonDevices.RMSProcedures.ResetScan();
        }

        public void ResetToZero()
        {
            // The method returns without action unless USB and the head are available and comms
            // are open.
            if (!Common.USB_Available)
                return;
            if (!Common.RMS_Available)
                return;
            if (Common.CommsOpen == 0)
                return;

            // Waits for the box before sending the command and again after it, then polls the
            // crawler until it is no longer Busy.
            CommonDevices.RMSProcedures.WaitForRMSToBeReady();//Wait for RMS box to be ready
            if (Program.ParentForm != null)
            {
                Program.ParentForm.CursorDelegateParent((Cursors.WaitCursor));
            }

            try
            {
                CommonDevices.RMSProcedures.RMS_ResetToZero();
                CommonDevices.RMSProcedures.WaitForRMSToBeReady();//Wait for RMS box to be ready

                while ((CommonDevices.RMScrawler.Ready() == RMSbase.RMSConnection.Busy))
                {
                    // Each pass sets RMSinUSE, so a status poll run during the pumped events
                    // appends cached lines instead of querying devices; DoEvents keeps the UI
                    // responsive while it waits.
                    Common.RMSinUSE = true;
                    Application.DoEvents();
                }
            }
            finally
            {
                // The finally clears RMSinUSE and restores the cursor even when the reset throws.
                Common.RMSinUSE = false;

                if (Program.ParentForm != null)
                {
                    Program.ParentForm.CursorDelegateParent((Cursors.Default));
                }
            }
        }

        private void Enable_Y_Increment_Input(bool Enable)
        {
            // All three controls follow the flag together, so the Y increment box and its labels
            // are never left half enabled.
            if (Enable) //Currently M2M Forwards or Backwards
            {
                textBox_Y_Increment.Enabled = true;
                label32.Enabled = true;
                label33.Enabled = true;
            }
            else
            {
                textBox_Y_Increment.Enabled = false;
                label32.Enabled = false;
                label33.Enabled = false;
            }
        }

        private void Enable_X_Increment_Input(bool Enable)
        {
            if (Enable) //Currently M2M Forwards or Backwards
            {
                textBox_X_Probe_Step.Enabled = true;
                label6.Enabled = true;
                label9.Enabled = true;
                label5.Enabled = true;
                label8.Enabled = true;
                textBox_X_Probe_Width.Enabled = true;
            }
            else
            {
                textBox_X_Probe_Step.Enabled = false;
                label6.Enabled = false;
                label9.Enabled = false;
                label5.Enabled = false;
                label8.Enabled = false;
                textBox_X_Probe_Width.Enabled = false;
            }
        }
        /// <summary>
        /// Reads the saved config values, not the backing fields, and formats them for display
        /// through measurementText. It uses the PA value for the paint-brush raster styles and the
        /// SC value for every other style.
        /// </summary>
        private void UpdateAppropriateScanWidth()
        {
            if (ScanStyle == Common.ScanStyle.Raster_PaintBrush_Forward || ScanStyle == Common.ScanStyle.Raster_PaintBrush_Reverse)
            {
                textBox_X_Scan_Width.Text = measurementText.ChangeMeasurmentTextBox(Common.MultiChannelConfig_Current_Settings.RMS_Horizontal_Width_in_mm_PA);
            }
            else
            {
                textBox_X_Scan_Width.Text = measurementText.ChangeMeasurmentTextBox(Common.MultiChannelConfig_Current_Settings.RMS_Horizontal_Width_in_mm_SC);
            }
        }
        private void UpdateAppropriateScanLength()
        {
            if (ScanStyle == Common.ScanStyle.Raster_PaintBrush_Forward || ScanStyle == Common.ScanStyle.Raster_PaintBrush_Reverse)
            {
                textBox_Y_Travel_Distance.Text = measurementText.ChangeMeasurmentTextBox(Common.MultiChannelConfig_Current_Settings.RMS_Vertical_Length_in_mm_PA);
            }
            else
            {
                textBox_Y_Travel_Distance.Text = measurementText.ChangeMeasurmentTextBox(Common.MultiChannelConfig_Current_Settings.RMS_Vertical_Length_in_mm_SC);
            }
        }

        /// <summary>
        /// Sizes the gravity-step menu like the identify-scanner panel, places it at the top-left
        /// of its parent and sets the vertical direction. It then blocks until ButtonPressedReset
        /// is signalled, pumping messages every 100 ms so the menu can still be clicked.
        /// </summary>
        private void ShowGravityStepOptions(bool isReverse)
        {
            gravityStep_SelectionMenu1.BringToFront();

            gravityStep_SelectionMenu1.Width = panel_Identify_Scanner.Width;
            gravityStep_SelectionMenu1.Height = panel_Identify_Scanner.Height;
            gravityStep_SelectionMenu1.Left = 0;
            gravityStep_SelectionMenu1.Top = 0;

            if (isReverse)
            {
                gravityStep_SelectionMenu1.SetupScanMode(RMS_UI.Paint_Brush_Mantis_Gekko_M2M.GravityStep_SelectionMenu.RMSDirection.VerticalBackward);
            }
            else
            {
                gravityStep_SelectionMenu1.SetupScanMode(RMS_UI.Paint_Brush_Mantis_Gekko_M2M.GravityStep_SelectionMenu.RMSDirection.VerticalForward);
            }
            gravityStep_SelectionMenu1.Show();
            // ScanType_StartupFlag is set before the wait, so it is already true while events are
            // pumped.
            ScanType_StartupFlag = true;
            while (!gravityStep_SelectionMenu1.ButtonPressedReset.WaitOne(100))
            {
                Application.DoEvents();//while waiting, end process for button to be pressed
            }
        }

        /// <summary>
        /// Switches to forward paint-brush raster. ScanStyle is set first because the picture,
        /// width and length helpers below branch on it.
        /// </summary>
        public void ACTION_RMS_SetForwards_N(bool ShowGravityStepPanel, bool OnUIThread = true)
        {
            ScanStyle = Common.ScanStyle.Raster_PaintBrush_Forward;
            if (ShowGravityStepPanel)
            {
                // When OnUIThread is true, the menu is shown through InvokeUI; otherwise it is
                // called directly on the current thread. Either way the method waits here until a
                // gravity-step button is pressed.
                if (OnUIThread == true)
                {
                    InvokeUI(() =>
                    {
                        ShowGravityStepOptions(false);
                    });
                }
                else
                {
                    ShowGravityStepOptions(false);
                }
            }

            ChangeRMSPicture_ScanType(ScanStyle, Common.LengthOfScanHeadScanable);
            Common.MultiChannelConfig_Current_Settings.RMS_ScanStyle = ScanStyle;
            RMS_ScanStyle = Common.MultiChannelConfig_Current_Settings.RMS_ScanStyle;
            // Forward raster takes probe step and probe width inputs but not the Y increment.
            Enable_Y_Increment_Input(false);
            Enable_X_Increment_Input(true);
            // The text boxes are refreshed from the saved PA values before the available width and
            // length are set up.
            UpdateAppropriateScanWidth();
            UpdateAppropriateScanLength();
            CheckAvailableScanWidth();
            SetupAvailableScanWidth();
            SetupAvailableScanLength();
            panel_Arm_Speed.Visible = false;
            panel_Alignment.Enabled = false;
            UpdateSpeedSetting();
            SetScanUIOptions_N();
        }
    }
}
