/*
 * Holds the settings, limits and status fields of a WinForms control that sets up and drives a
 * scanner, and connects them to the speed, joystick, USB and battery events. On Load the control
 * fills its text boxes, loads the autosave file if one exists, and copies its values out of
 * Common.MultiChannelConfig_Current_Settings through SetConfig. UpdateTextBoxValues writes those
 * shared settings into the boxes in the current display unit. GetTextBoxValues reads the boxes
 * back into millimetre properties, using the stored setting wherever the text does not parse.
 * Speed helpers turn mm/s into a pulse-delay value and cap it for older firmware, and USB handlers
 * post their button updates to the UI thread through InvokeUI.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using RMS_UI.Forms;
using Timer = System.Windows.Forms.Timer;

namespace RMS_UI.Paint_Brush_Mantis_Gekko
{
    public partial class RMS_Mantis_Gekko_Control : UserControl
    {
        #region Timer for Check Alive

        private System.Windows.Forms.Timer ScanTimer = new Timer();

        #endregion

        #region declared variables
        Draw.Drawing _drawSymbols = new Draw.Drawing();
        private Speed_Crawler Speed_RMS2 = new Speed_Crawler();
        private Speed_Crawler Speed_SC2 = new Speed_Crawler();
        private Speed_Arm ArmSpeed = new Speed_Arm();
        string output_string = " ";

        /// <summary>
        /// The previous-status strings start as the "nothing connected" messages. The timer and RMS
        /// ones begin with Common.CrLf, so they start on a new line.
        /// </summary>
        string prev_output_string = Common.Check_NoUSB;

        string prev_timer_status_string = Common.CrLf + Common.Check_NoControlBox;

        string prev_RMS_status_string = Common.CrLf + Common.Check_NoRMS;

        /// <summary>
        /// Created here and added to Controls in the constructor after InitializeComponent. A click
        /// on it runs Pb_Click, which closes the open pop-ups.
        /// </summary>
        PictureBox pb = new PictureBox();  //initialize


        int Deadzone_DualJoystick = 30;
        int Deadzone_SingleJoystick = 20;
        /// <summary>
        /// Holds a pulse-delay value rather than a speed in mm/s. SetTravelSpeed computes it as
        /// 10^5 / (mm/s × Common.NumberOfPulsesPerMM_Tractor), and SetConfig replaces it with the
        /// saved SpeedOfTravel.
        /// </summary>
        int speedOfTravelY = 250;
        /// <summary>
        /// Starting speeds in mm/s. The speed-update handlers overwrite them with the values read
        /// from Speed_RMS2 and Speed_SC2.
        /// </summary>
        float TractorSpeed_mm_per_sec = 100;
        float SC2_Speed_mm_per_sec = 200;
        Speed_Arm.ArmSpeed SelectedArmSpeed_Current = Speed_Arm.ArmSpeed.Medium;
        public Common.ScanStyle ScanStyle = Common.ScanStyle.Raster_PaintBrush_Forward;
        private UI.ThemeControls _theme = new UI.ThemeControls();
        private USB.USBDrive _usbDrive = new USB.USBDrive();

        /// <summary>
        /// Formats millimetre settings for the text boxes in the current display unit, as
        /// UpdateTextBoxValues uses it.
        /// </summary>
        MeasurementText measurementText = new MeasurementText();

        #endregion

        #region Event Handling
        System.ComponentModel.BackgroundWorker backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
        Milabex.Devices.DeviceMessages.BatteryStatusMessage _batteryStatusSC2Previous =
            new Milabex.Devices.DeviceMessages.BatteryStatusMessage();

        /// <summary>
        /// Replaced by each battery update from Scorpion2_OnBatteryStatusUpdateEvent. The right
        /// status panel is then invalidated so that it repaints.
        /// </summary>
        Milabex.Devices.DeviceMessages.BatteryStatusMessage _batteryStatusSC2 =
            new Milabex.Devices.DeviceMessages.BatteryStatusMessage();

        #region StatusLabels
        string status_USB = "";

        string status_RMSHead = "";

        string status_ControlBox = "";

        string status_USB_Previous = "";

        string status_RMSHead_Previous = "";

        string status_ControlBox_Previous = "";
        string status_EmergencyStop = "";

        #endregion StatusLabels
        #endregion

        #region Setup RMS Functions

        /// <summary>
        /// Default scan geometry in millimetres. SetConfig overwrites these from the loaded
        /// configuration, and GetTextBoxValues overwrites them from the text boxes.
        /// </summary>
        private Common.ScanStyle RMS_ScanStyle = Common.ScanStyle.Raster_PaintBrush_Forward;
        private float _RMS_Probe_width_in_mm = 60;
        private float _RMS_Probe_overlap_in_mm = 10;
        private float _RMS_Horizontal_Step_in_mm = 50;

        private float _RMS_Horizontal_Width_in_mm_PA = 300;

        private float _RMS_Horizontal_Width_in_mm_SC = 300;

        private float _RMS_Vertical_Length_in_mm_PA = 1000;
        private float _RMS_Vertical_Length_in_mm_SC = 1000;
        private float _RMS_Vertical_Increment_in_mm = 2;
        private float _RMS_Drive_Distance_Y_in_mm = 100;
        private float _RMS_Manual_Move_To_Position_in_mm = 100;
        /// <summary>
        /// Nullable, unlike the other geometry fields.
        /// </summary>
        private float? _RMS_GravityStep_in_mm = 50;

        private int _SpeedOfTravel_SC2 = 200;
        private float _ManualSpeed_in_mm_SC2 = 200;
        private float _Drive_Distance_Y_in_mm_SC2 = 1000;


        #endregion

        SaveMultiChannelOptions ConfigManagement = new SaveMultiChannelOptions();
        /// <summary>
        /// The autosave path is the default autosave directory, then "Autosave", then
        /// Common.MultiChannelState. Load reads it only when the file exists.
        /// </summary>
        string AutoSaveFilename = Common.DefaultDirectory_AutoSave + "Autosave" + Common.MultiChannelState;

        private string rmsStaus = "No RMS connected";

        #region state information 

        Common.ScanHeadModel CurrentScanHeadLength = Common.ScanHeadModel.ScanHead_NOTFOUND;
        #endregion

        #region Joystick Emulator
        object DrawStatusLock = new object();
        private int prevMousePosX = 100;
        private int prevMousePosY = 100;
        private int prevMousePosLeft = 100;
        private int prevMousePosRight = 100;

        #endregion
        #region numpad

        NumPad.NumPad numPad = new NumPad.NumPad();

        #endregion
        #region Nudge Scan Head

        int NudgeScanHead_TimeOut = 5; //5 second timeout
        private object NudgeScanHead_Lock = new object();

        #endregion

        private string ScanTimeTextPreFix = "Scan Time = ";

        public string PauseButtonText = "Pause Scan at end of movement";

        #region Limits On setting Values

        /// <summary>
        /// Bounds for values the user enters, in millimetres. The speed pair is in mm/s.
        /// </summary>
        private float Limit_mm_Speed_Y_Max = 100;
        private float Limit_mm_Speed_Y_Min = 10;


        private int Limit_mm_ScanLength_Scorpion2 = 30000;

        private int Limit_mm_ScanLength_SC = 30000;
        private int Limit_mm_ScanLength_PA = 30000;
        private int Limit_mm_ScanLength_Increment = 150;

        private int Limit_mm_GravityStep = 1000;

        private int Limit_mm_ScanWidth = 600;
        private int Limit_mm_ProbeStartOffset = 600;
        private int Limit_mm_ProbeStep = 600;
        private int Limit_mm_ProbeWidth = 200;

        #endregion

        #region Tab Functions

        private object PaintLock = new object();
        #endregion

        /// <summary>
        /// Created in CustomUI mode. Pb_Click closes its update view through
        /// AUC_OnCloseUpdateEvent.
        /// </summary>
        AutoUpdaterControl AUC = new AutoUpdaterControl(AutoUpdaterControl.UpdateMode.CustomUI);


        private Forms.MessageFormTouch TouchMB = new Forms.MessageFormTouch();

        private ScanViewMessageBox SVMB = new ScanViewMessageBox();

        private Forms.MotorCalibrationTouch MCT = new Forms.MotorCalibrationTouch();

        #region Constructor
        public RMS_Mantis_Gekko_Control()
        {
            // RMSScanConfiguration_Setup and QueryPerformanceFrequency run before
            // InitializeComponent. QueryPerformanceFrequency fills CPU_Frequency by reference.
            RMSScanConfiguration_Setup();
            QueryPerformanceFrequency(ref CPU_Frequency);
            InitializeComponent();
            this.Controls.Add(pb);

            pb.Click += Pb_Click;
            // With UserPaint and AllPaintingInWmPaint the control does all its own painting inside
            // WM_PAINT and skips the separate background erase. OptimizedDoubleBuffer draws into
            // an off-screen buffer first, which cuts flicker.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            SetupTheme();
            SetupClock();

            // The gravity-step menu starts hidden.
            gravityStep_SelectionMenu1.Visible = false;
            joystickPanel1.OnDualJoysticAvailablityEvent += JoystickPanel1_OnDualJoysticAvailablityEvent;

            // The Medium radio button is checked to match the SetArmSpeed(Medium) call below, so
            // the UI and Common.Motor_*_speed_value agree at start.
            radioButton_Arm_Speed_Medium.Checked = true;


            Speed_RMS2.UpdatedSpeedEvent += TractorSpeed_UpdatedSpeedEvent;
            Speed_SC2.UpdatedSpeedEvent += Speed_SC2_UpdatedSpeedSC2Event;
            ArmSpeed.UpdatedSpeedEvent += ArmSpeed_UpdatedSpeedEvent;
            SetArmSpeed(Speed_Arm.ArmSpeed.Medium, Common.LengthOfScanHeadScanable);
            // Joystick pause and resume are routed to the same actions as the on-screen pause
            // button.
            pauseScanJoystick = PauseScanAction;
            resumeScanJoystick = ResetPauseButton;
        }

        /// <summary>
        /// Runs on the garbage collector's finalizer thread, at a time the GC chooses. It collects
        /// the panel's settings with ReadyConfigForSaving and hands the shared settings to the
        /// scan-view message box.
        /// </summary>
        ~RMS_Mantis_Gekko_Control()
        {
            ReadyConfigForSaving();
            SVMB.UpdateValues(Common.MultiChannelConfig_Current_Settings);
        }

        /// <summary>
        /// Subscribed in the constructor and takes no action.
        /// </summary>
        private void ArmSpeed_UpdatedSpeedEvent(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reads the new tractor speed from Speed_RMS2 and stores it in mm/s in the shared
        /// settings. It then writes the formatted value into both textBox_Set_Speed_Manual and
        /// textBox1, the same two boxes UpdateTextBoxValues fills from RMS_ManualSpeed_in_mm.
        /// </summary>
        private void TractorSpeed_UpdatedSpeedEvent(object sender, EventArgs e)
        {
            TractorSpeed_mm_per_sec = Speed_RMS2.GetravelSpeedMMPerSec();
            string tractorSpeed = Utilities.DisplayMesurment(Convert.ToDecimal(TractorSpeed_mm_per_sec), true, false).ToString();
            Common.MultiChannelConfig_Current_Settings.RMS_ManualSpeed_in_mm = TractorSpeed_mm_per_sec;
            // Cleared before the text boxes change, so any handler that reacts to those text
            // changes already sees the flag as false.
            CustomSpeedChange = false;
            textBox_Set_Speed_Manual.Text = tractorSpeed;
            textBox1.Text = tractorSpeed;
        }

        /// <summary>
        /// Same steps as the tractor handler, but for Speed_SC2. The shared setting is
        /// ManualSpeed_in_mm_SC2, and only textBox_SC2_Speed is updated.
        /// </summary>
        private void Speed_SC2_UpdatedSpeedSC2Event(object sender, EventArgs e)
        {
            SC2_Speed_mm_per_sec = Speed_SC2.GetravelSpeedMMPerSec();
            string SC2_Speed_String = Utilities.DisplayMesurment(Convert.ToDecimal(SC2_Speed_mm_per_sec), true, false).ToString();
            Common.MultiChannelConfig_Current_Settings.ManualSpeed_in_mm_SC2 = SC2_Speed_mm_per_sec;
            CustomSpeedChange = false;
            this.textBox_SC2_Speed.Text = SC2_Speed_String;
        }

        /// <summary>
        /// When dual-joystick use is not available, the switch button is disabled, single-axis mode
        /// is forced and the method returns. Otherwise dual mode is set up and the button is
        /// enabled.
        /// </summary>
        private void JoystickPanel1_OnDualJoysticAvailablityEvent()
        {
            if (!joystickPanel1.CanUseDualJoystick)
            {
                this.button3D_SwitchJoystickMode.Enabled = false;
                SelectSingleAxisJoystick(joystickPanel1);
                return;
            }

            DualJoystickCapable();
            this.button3D_SwitchJoystickMode.Enabled = joystickPanel1.CanUseDualJoystick;
        }


        private void RMS_Mantis_Gekko_Control_Load(object sender, EventArgs e)
        {
            // Runs once before the autosave load and again after it, so the text boxes first show
            // the initial settings and are then refreshed from the loaded configuration.
            // The initial settings are this panel's own values.
            ReadyConfigForSaving();
            SetupDefaultScan();
            // Without an autosave file, SetConfig is skipped. Only the unit radio buttons are then
            // set, from the current Common.MeasurmentDisplayType.
            if (System.IO.File.Exists(AutoSaveFilename))
            {
                ConfigManagement.LoadMultiChannelConfig(AutoSaveFilename);
                SetConfig();
            }
            else
            {
                SetupMetric();
            }

            // These handlers are attached only after the configuration has been applied.
            this.RMS_Scanner_Status_Is_Alive += RMSControlForm_RMS_Scanner_Status_Is_Alive;
            this.StartedScan += RMS_Mantis_Gekko_Control_StartedScan;

            StatusDel = CheckRMSStatus;
            SetupDefaultScan();
            isScannerAvailable();
            ChangeRMSPicture(Common.LengthOfScanHeadScanable);
            radioButton_ScanPatternHorizontal.BackgroundImage =
                EmbeddedResources.LoadImage("RMS_UI.Graphics.Scan_Raster_UpDown.png");

            radioButton_ScanPatternVertical.BackgroundImage =
                EmbeddedResources.LoadImage("RMS_UI.Graphics.Scan_Raster_LeftRight.png");
            radioButton_CombLeftToRight.BackgroundImage =
                EmbeddedResources.LoadImage("RMS_UI.Graphics.CombScan_LeftRight_Grey_Back.png");
            radioButton_CombRightToLeft.BackgroundImage =
                EmbeddedResources.LoadImage("RMS_UI.Graphics.CombScan_RightLeft_Grey_Back.png");
            this.radioButton_SetSpeedMedium.Checked = true;

            ACTION_RMS_SetForwards_Z();
            RMSStaus = noRMSConnectedString;

            // Runs after SetupMetric has set the unit radio buttons, so it acts on the unit that
            // was loaded.
            ToggleMetric();
            RMS_Direction_To_Move = Common.ScanTravelDirection.Forwards;
            // Setting Checked raises CheckedChanged only when the value actually changes. The
            // handler is therefore also called directly, with null event args, so that it always
            // runs.
            this.radioButton_JoyEnable.Checked = true;
            this.radioButton_JoyEnable_CheckedChanged(this, null);
 
            // The handlers are attached before USBDriveLetters runs, so any connect or insert
            // event that scan raises is received.
            _usbDrive.OnUSBInserted_Event += _usbDrive_OnUSBInserted_Event;
            _usbDrive.OnUSBRemoved_Event += _usbDrive_OnUSBRemoved_Event;
            _usbDrive.OnUSBDriveConnected_Event += _usbDrive_OnUSBConnected_Event;
            _usbDrive.USBDriveLetters();
            SetupAvailableScanWidth();
            SetupAvailableScanLength();

            CheckJoystickConnected();

            label_ScanTime.Text = "";


            UpdateZeroJoystickText();
        }

        /// <summary>
        /// Stores the latest battery message and invalidates the right status panel. The panel
        /// repaints later on the UI thread.
        /// </summary>
        private void Scorpion2_OnBatteryStatusUpdateEvent(Milabex.Devices.DeviceMessages.BatteryStatusMessage
        batteryStatus)
        {
            _batteryStatusSC2 = batteryStatus;
            panel_Status_Right.Invalidate();

        }
        #endregion
        #region Equipment Actions

        public void RMS_Mantis_Gekko_Control_StartedScan(object sender, EventArgs e)
        {
        }
        #endregion
        #region USB Equipment Actions
        /// <summary>
        /// Stores the reported drive. A non-null drive turns the export-log and USB-update buttons
        /// green, shows the drive name on them and enables them. A null drive turns them red with
        /// "No Drive Connected" and disables them. The work is posted through InvokeUI.
        /// </summary>
        private void _usbDrive_OnUSBConnected_Event(USB.DriveDetails SelectedDrive)
        {
            AvailableUSBDrive = SelectedDrive;
            if (AvailableUSBDrive != null)
            {
                this.InvokeUI(() =>
                    {

                        this.button3D_Export_Log.Text_Button = "Export log to " + AvailableUSBDrive.DriveName;
                        this.button3D_Export_Log.ForeColor2 = System.Drawing.Color.Green;
                        this.button3D_USB_Update.Text_Button = "Check for Update via USB Drive " + AvailableUSBDrive.DriveName;
                        this.button3D_USB_Update.ForeColor2 = System.Drawing.Color.Green;

                        this.button3D_USB_Update.Enabled = true;
                        this.button3D_Export_Log.Enabled = true;
                    });
            }
            else
            {
                AvailableUSBDrive = null;
                this.InvokeUI(() =>
                {
                    button3D_Export_Log.Text_Button = "Export Log (No Drive Connected)";
                    this.button3D_Export_Log.ForeColor2 = System.Drawing.Color.Red;
                    this.button3D_Export_Log.Enabled = false;
                    this.button3D_USB_Update.Text_Button = "Check for Update via USB Drive (No Drive Connected)";
                    this.button3D_USB_Update.ForeColor2 = System.Drawing.Color.Red;
                    this.button3D_USB_Update.Enabled = false;

                });

            }
            // BeginInvoke calls from one thread are handled in the order they are posted, so this
            // refresh runs after the text and colour changes above.
            InvokeUI(() =>
            {
                button3D_Export_Log.Refresh();
                button3D_USB_Update.Refresh();
            });
        }
        /// <summary>
        /// BeginInvoke posts the action to the UI thread's message queue and returns without
        /// waiting for it. If BeginInvoke itself throws, for example when the window handle does
        /// not yet exist, the exception is caught and the action is dropped. Exceptions raised
        /// inside the action happen later on the UI thread and are not caught here.
        /// </summary>
        private void InvokeUI(Action a)
        {
            try
            {
                this.BeginInvoke(new MethodInvoker(a));
            }
            catch (Exception e)
            {
            }
        }

        #endregion

        #region Page Actions

        /// <summary>
        /// The scan-view message box is hidden only when the num pad is not showing. The num pad is
        /// then hidden, and closing the updater view is posted to the UI thread.
        /// </summary>
        private void Pb_Click(object sender, EventArgs e)
        {

            if (!numPad.Visible)
            {
                ScanViewMessageBox_Hide();
            }
            NumPad_Hide();

            this.InvokeUI(() =>
            {
                AUC_OnCloseUpdateEvent();
                return;
            });
        }
        #endregion

        #region Pages
        /// <summary>
        /// Both pictures use Common.LengthOfScanHeadScanable. The scan-type image depends on
        /// RMS_ScanStyle.
        /// </summary>
        public void SetupScan()
        {
            ChangeRMSPicture_ScanType(RMS_ScanStyle,Common.LengthOfScanHeadScanable);
            ChangeRMSPicture(Common.LengthOfScanHeadScanable);
        }
        /// <summary>
        /// Copies each field of Common.MultiChannelConfig_Current_Settings into the matching
        /// property or field of this control. The two horizontal widths go straight into their
        /// backing fields. Both Load and the autosave path depend on this running after
        /// LoadMultiChannelConfig.
        /// </summary>
        void SetConfig()
        {

            RMS_Direction_To_Travel_Start = Common.MultiChannelConfig_Current_Settings.RMS_Direction_To_Travel_Start;
            RMS_Direction_To_Travel = Common.MultiChannelConfig_Current_Settings.RMS_Direction_To_Travel;
            RMS_ScanStyle = Common.MultiChannelConfig_Current_Settings.RMS_ScanStyle;
            RMS_Probe_width_in_mm = Common.MultiChannelConfig_Current_Settings.RMS_Probe_Width_in_mm;
            RMS_Probe_Step_in_mm = Common.MultiChannelConfig_Current_Settings.RMS_Probe_Step_in_mm;
            RMS_Probe_Offset_in_mm = Common.MultiChannelConfig_Current_Settings.RMS_Probe_Offset_in_mm;
            RMS_Horizontal_Step_in_mm = Common.MultiChannelConfig_Current_Settings.RMS_Horizontal_Step_in_mm;
            this._RMS_Horizontal_Width_in_mm_SC = Common.MultiChannelConfig_Current_Settings
                .RMS_Horizontal_Width_in_mm_SC;

            this._RMS_Horizontal_Width_in_mm_PA = Common.MultiChannelConfig_Current_Settings
                .RMS_Horizontal_Width_in_mm_PA;

            RMS_Vertical_Length_in_mm_SC = Common.MultiChannelConfig_Current_Settings
                .RMS_Vertical_Length_in_mm_SC;
            RMS_Vertical_Length_in_mm_PA = Common.MultiChannelConfig_Current_Settings
                .RMS_Vertical_Length_in_mm_PA;
            RMS_Vertical_Increment_in_mm = Common.MultiChannelConfig_Current_Settings
                .RMS_Vertical_Increment_in_mm;
            speedOfTravelY = Common.MultiChannelConfig_Current_Settings.SpeedOfTravel;
            // The display unit is set here, before SetupMetric further down, so the unit radio
            // buttons show the loaded unit.
            Common.MeasurmentDisplayType = Common.MultiChannelConfig_Current_Settings.Metric;

            RMS_Drive_Distance_Y_in_mm = Common.MultiChannelConfig_Current_Settings
                .RMS_Drive_Distance_Y_in_mm;
            RMS_Manual_Move_To_Position_in_mm = Common.MultiChannelConfig_Current_Settings
                .RMS_Manual_Move_To_Position_in_mm;
            Common.Alignment_RMSHead = Common.MultiChannelConfig_Current_Settings.Alignment_RMSHead;
            RMS_GravityStep_in_mm = Common.MultiChannelConfig_Current_Settings.RMS_GravityStep_in_mm;

            RMS_GravityStep_Enabled = Common.MultiChannelConfig_Current_Settings.RMS_GravityStep_Enabled;

            TractorSpeed_mm_per_sec = Common.MultiChannelConfig_Current_Settings.RMS_ManualSpeed_in_mm;
            // The SC2 values are converted with Convert.ToSingle before they are stored.
            ManualSpeed_in_mm_SC2 = Convert.ToSingle(Common.MultiChannelConfig_Current_Settings.ManualSpeed_in_mm_SC2);
            var speedSC2 = Common.MultiChannelConfig_Current_Settings.SpeedOfTravel_SC2;
            Drive_Distance_Y_in_mm_SC2 = Convert.ToSingle(Common.MultiChannelConfig_Current_Settings.Drive_Distance_Y_in_mm_SC2);
            SetupMetric();

 
  

            radioButton_Gravity_Enable.Checked = RMS_GravityStep_Enabled;
        }

        /// <summary>
        /// Millimetres and inches select their own radio button. Any other value falls back to
        /// metric.
        /// </summary>
        public void SetupMetric()
        {
            switch (Common.MeasurmentDisplayType)
            {
                case Common.Measurment.Millimeters:
                    this.radioButton_Metric.Checked = true;
                    break;
                case Common.Measurment.Inches:
                    this.radioButton_Imperial.Checked = true;
                    break;
                default:
                    this.radioButton_Metric.Checked = true;
                    break;
            }


        }

 
        /// <summary>
        /// Fills the text boxes from the shared settings first, then redraws the scan pictures.
        /// </summary>
        public void SetupDefaultScan()
        {
        
            UpdateTextBoxValues();
            SetupScan();


        }

        /// <summary>
        /// Central Method for checking the entered values are viable, returning default values or the requested value if okay.
        /// </summary>
        /// <param name="Entry"></param>
        /// <param name="DefaultEntry"></param>
        /// <returns></returns>
        private int CheckNumericValue(string Entry, float DefaultEntry)
        {
            int result = 0;
            try
            {
                // Parses the text with Convert.ToSingle, which uses the current culture. The value
                // is converted to millimetres and truncated toward zero by the int cast, so a
                // result of 12.7 mm becomes 12. An empty or non-numeric box throws, and the stored
                // setting is used instead.
                result = (int)Utilities.ConvertMesurmentToMM(Convert.ToSingle(Entry), false);
            }
            catch (Exception ex)
            {
                try
                {
                    // If the text does not parse, the stored setting is used instead. It is
                    // already in millimetres.
                    result = (int)DefaultEntry;
                }
                catch (Exception e)
                {
                    result = (int)Utilities.ConvertMesurmentToMM(0, false);
                }
            
            }
            return result;

        }
        /// <summary>
        /// Reads every setting text box back into its millimetre property. Each falls back to its
        /// value in Common.MultiChannelConfig_Current_Settings when the text does not parse. Always
        /// returns true.
        /// </summary>
        private bool GetTextBoxValues()
        {
            RMS_Vertical_Increment_in_mm = CheckNumericValue(textBox_Y_Increment.Text, Common.MultiChannelConfig_Current_Settings.RMS_Vertical_Increment_in_mm);
            // The length box feeds the SC length when RMS_ScanStyle is Normal_Forward or
            // Normal_Reverse, and the PA length otherwise. UpdateTextBoxValues uses the same test.
            if (RMS_ScanStyle == Common.ScanStyle.Normal_Forward ||
                RMS_ScanStyle == Common.ScanStyle.Normal_Reverse)
            {
                RMS_Vertical_Length_in_mm_SC = CheckNumericValue(textBox_Y_Travel_Distance.Text, Common.MultiChannelConfig_Current_Settings.RMS_Vertical_Length_in_mm_SC);

            }
            else
            {
                RMS_Vertical_Length_in_mm_PA = CheckNumericValue(textBox_Y_Travel_Distance.Text, Common.MultiChannelConfig_Current_Settings.RMS_Vertical_Length_in_mm_PA);
            }



            // This test uses the public ScanStyle field, not RMS_ScanStyle. Raster paint-brush
            // styles store the width as PA, and all other styles store it as SC.
            if (ScanStyle == Common.ScanStyle.Raster_PaintBrush_Forward ||
                    ScanStyle == Common.ScanStyle.Raster_PaintBrush_Reverse) //(horizontal scan = false)
            {
                RMS_Scan_Width_in_mm = CheckNumericValue(textBox_X_Scan_Width.Text, Common.MultiChannelConfig_Current_Settings.RMS_Horizontal_Width_in_mm_PA);

            }
            else
            {
                RMS_Scan_Width_in_mm = Convert.ToSingle(CheckNumericValue(textBox_X_Scan_Width.Text, Common.MultiChannelConfig_Current_Settings.RMS_Horizontal_Width_in_mm_SC));
            }
            // Truncated to an int for Common.CScanWidth.
            Common.CScanWidth = (int) RMS_Scan_Width_in_mm;
            RMS_Probe_Step_in_mm = CheckNumericValue(textBox_X_Probe_Step.Text, Common.MultiChannelConfig_Current_Settings.RMS_Probe_Step_in_mm);
            RMS_Probe_Offset_in_mm = CheckNumericValue(textBox_X_Probe_Start_Offset.Text, Common.MultiChannelConfig_Current_Settings.RMS_Probe_Offset_in_mm);
            RMS_Probe_width_in_mm = CheckNumericValue(textBox_X_Probe_Width.Text, Common.MultiChannelConfig_Current_Settings.RMS_Probe_Width_in_mm);
            RMS_Drive_Distance_Y_in_mm = CheckNumericValue(this.textBox_Drive_Distance.Text, Common.MultiChannelConfig_Current_Settings.RMS_Drive_Distance_Y_in_mm);
            RMS_Manual_Move_To_Position_in_mm = CheckNumericValue(textbox_Move_To_Position.Text, Common.MultiChannelConfig_Current_Settings.RMS_Manual_Move_To_Position_in_mm);
            RMS_GravityStep_in_mm = CheckNumericValue(textBox_SetGravityStep.Text, Common.MultiChannelConfig_Current_Settings.RMS_GravityStep_in_mm);
                // Common.CScan_VerticalIncrement receives the vertical length that the
                // RMS_ScanStyle test picks.
                if (RMS_ScanStyle == Common.ScanStyle.Normal_Forward || RMS_ScanStyle == Common.ScanStyle.Normal_Reverse)
                {
                    Common.CScan_VerticalIncrement = RMS_Vertical_Length_in_mm_SC;
                }
                else
                {
                      Common.CScan_VerticalIncrement = RMS_Vertical_Length_in_mm_PA;
                }
              
            ManualSpeed_in_mm_SC2 = CheckNumericValue(textBox_SC2_Speed.Text, Common.MultiChannelConfig_Current_Settings.ManualSpeed_in_mm_SC2);
                Drive_Distance_Y_in_mm_SC2 = CheckNumericValue(this.textBox_SC2_ScanDistance.Text, Common.MultiChannelConfig_Current_Settings.Drive_Distance_Y_in_mm_SC2);



            return true;
        }
        /// <summary>
        /// Writes the shared settings into the text boxes in the current display unit. The choice
        /// between PA and SC values uses the same style tests as GetTextBoxValues. It then sets
        /// every unit label and the encoder step text. Always returns true.
        /// </summary>
        private bool UpdateTextBoxValues()
        {

            this.textBox_Y_Increment.Text = measurementText.ChangeMeasurmentTextBox(Common.MultiChannelConfig_Current_Settings.RMS_Vertical_Increment_in_mm);

            if (RMS_ScanStyle == Common.ScanStyle.Normal_Forward || RMS_ScanStyle == Common.ScanStyle.Normal_Reverse)
            {
                this.textBox_Y_Travel_Distance.Text = measurementText.ChangeMeasurmentTextBox(Common.MultiChannelConfig_Current_Settings.RMS_Vertical_Length_in_mm_SC);
            }
            else
            {
                this.textBox_Y_Travel_Distance.Text = measurementText.ChangeMeasurmentTextBox(Common.MultiChannelConfig_Current_Settings.RMS_Vertical_Length_in_mm_PA);
            }
            if (ScanStyle == Common.ScanStyle.Raster_PaintBrush_Forward ||
                ScanStyle == Common.ScanStyle.Raster_PaintBrush_Reverse) //(horizontal scan = false)
            {
                this.textBox_X_Scan_Width.Text = measurementText.ChangeMeasurmentTextBox(Common.MultiChannelConfig_Current_Settings.RMS_Horizontal_Width_in_mm_PA);
            }
            else
            {
                this.textBox_X_Scan_Width.Text = measurementText.ChangeMeasurmentTextBox(Common.MultiChannelConfig_Current_Settings.RMS_Horizontal_Width_in_mm_SC);
            }

            this.textBox_X_Probe_Width.Text = measurementText.ChangeMeasurmentTextBox(Common.MultiChannelConfig_Current_Settings.RMS_Probe_Width_in_mm);
            this.textBox_X_Probe_Start_Offset.Text = measurementText.ChangeMeasurmentTextBox(Common.MultiChannelConfig_Current_Settings.RMS_Probe_Offset_in_mm);
            this.textBox_X_Probe_Step.Text = measurementText.ChangeMeasurmentTextBox(Common.MultiChannelConfig_Current_Settings.RMS_Probe_Step_in_mm);
            this.textBox_Drive_Distance.Text = measurementText.ChangeMeasurmentTextBox(Common.MultiChannelConfig_Current_Settings.RMS_Drive_Distance_Y_in_mm);
            this.textbox_Move_To_Position.Text = measurementText.ChangeMeasurmentTextBox(Common.MultiChannelConfig_Current_Settings.RMS_Manual_Move_To_Position_in_mm);
            this.textBox_SetGravityStep.Text = measurementText.ChangeMeasurmentTextBox(Common.MultiChannelConfig_Current_Settings.RMS_GravityStep_in_mm);
            this.textBox_Set_Speed_Manual.Text = measurementText.ChangeMeasurmentTextBox(Common.MultiChannelConfig_Current_Settings.RMS_ManualSpeed_in_mm);
            this.textBox1.Text = measurementText.ChangeMeasurmentTextBox(Common.MultiChannelConfig_Current_Settings.RMS_ManualSpeed_in_mm);
            this.textBox_SC2_Speed.Text = measurementText.ChangeMeasurmentTextBox(Common.MultiChannelConfig_Current_Settings.ManualSpeed_in_mm_SC2);
            this.textBox_SC2_ScanDistance.Text = measurementText.ChangeMeasurmentTextBox(Common.MultiChannelConfig_Current_Settings.Drive_Distance_Y_in_mm_SC2);


            //string differences

            if (radioButton_Metric.Checked)
            {
                // The unit labels follow radioButton_Metric, not Common.MeasurmentDisplayType, so
                // the radio buttons must already be set, as SetupMetric does.
                label_Dist_Unit.Text = Common.MMString;
                this.label33.Text = Common.MMString;
                this.label21.Text = Common.MMString;
                this.label9.Text = Common.MMString;
                this.label8.Text = Common.MMString;
                this.label7.Text = Common.MMString;
                this.label12.Text = Common.MMString;
                this.label16.Text = Common.MMString;
                this.label_Metric_GravityStep.Text = Common.MMString;
                this.label30.Text = Common.MMString + "/s";
                this.label20.Text = Common.MMString + "/s";
                this.label44.Text = Common.MMString;
                this.label63.Text = Common.MMString + "/s";
            }
            else
            {
                label_Dist_Unit.Text = Common.InchString;
                this.label33.Text = Common.InchString;
                this.label21.Text = Common.InchString;
                this.label9.Text = Common.InchString;
                this.label8.Text = Common.InchString;
                this.label7.Text = Common.InchString;
                this.label12.Text = Common.InchString;
                this.label16.Text = Common.InchString;
                this.label_Metric_GravityStep.Text = Common.InchString;
                this.label30.Text = Common.InchString + "/s";
                this.label20.Text = Common.InchString + "/s";
                this.label44.Text = Common.InchString;
                this.label63.Text = Common.InchString + "/s";


            }

            //Updated to reflect motor calibration.
            double numStep_PA_Drive = 38.85f * Common.MotorCalibration_MotorRatio;
            // Steps per unit for each encoder. The drive value scales with the motor calibration
            // ratio: a ratio of 1 gives 38.85. The float literals are widened to double, and
            // rounding to Utilities.dp places removes noise such as 38.849998.
            numStep_PA_Drive = Math.Round(numStep_PA_Drive, Utilities.dp);

            double numStep_PA_Probe = 2;
            numStep_PA_Probe = Math.Round(numStep_PA_Probe, Utilities.dp);


            double numStep_SC_Bows = 3.14f;
            numStep_SC_Bows = Math.Round(numStep_SC_Bows, Utilities.dp);

            // In inches the steps per mm are multiplied by 25.4 to get steps per inch. For
            // example, 38.85 becomes 986.79 and 2 becomes 50.8. The bows value is rounded to
            // Utilities.dp, not dp_imp.
            if (radioButton_Imperial.Checked)
            {
                numStep_PA_Drive = numStep_PA_Drive * 25.4f;
                numStep_PA_Drive = Math.Round(numStep_PA_Drive, Utilities.dp_imp);

                numStep_PA_Probe = numStep_PA_Probe * 25.4f;
                numStep_PA_Probe = Math.Round(numStep_PA_Probe, Utilities.dp_imp);


                numStep_SC_Bows = numStep_SC_Bows * 25.4f;
                numStep_SC_Bows = Math.Round(numStep_SC_Bows, Utilities.dp);


            }
            // An MSkip head shows only the tractor encoder and hides tableLayoutPanel15. Other
            // heads list a sweep axis and a tractor axis, with the probe and drive step counts.
            if (RMS_Attached_Device.Instance.ConnectedModelType == RMS_Attached_Device.RMSHead.RMS_MSkip)
            {
                this.label24.Text = "";
                this.label47.Text = "";
                this.label49.Text = "Encoder 1:";
                this.label47.Text = "= " + Convert.ToString(numStep_PA_Drive) + " steps / " + this.label_Dist_Unit.Text +
                                     Common.CrLf +
                                     "= Quadrature Encoders";
                this.label48.Text = "Tractor(Y - Axis)" + Common.CrLf +
                             "Type" ;

               
                this.tableLayoutPanel15.Visible = false;
            }
            else
            {


                this.label24.Text = "Encoder 1:" + Common.CrLf + "Encoder 3:";
                this.label47.Text = "= " + Convert.ToString(numStep_PA_Probe) + " steps / " + this.label_Dist_Unit.Text +
                                    Common.CrLf +
                                    "= " + Convert.ToString(numStep_SC_Bows) + " steps / " + this.label_Dist_Unit.Text +

                                    Common.CrLf +
                                    "= Quadrature Encoders"
                    ;

                this.label49.Text = "Encoder 1:" + Common.CrLf + "Encoder 2:";
                this.label47.Text = "= " + Convert.ToString(numStep_PA_Probe) + " steps / " + this.label_Dist_Unit.Text +
                                    Common.CrLf +
                                    "= " + Convert.ToString(numStep_PA_Drive) + " steps / " + this.label_Dist_Unit.Text +

                                    Common.CrLf +
                                    "= Quadrature Encoders"
                    ;

                this.label48.Text = "Sweep(X - Axis)" + Common.CrLf +
                                    "Tractor(Y - Axis)" + Common.CrLf +
                                    "Type"
                                    ;
            }


            // Receives the drive step count in the unit now displayed.
            updateTractorStepsPerMMLabel(numStep_PA_Drive);


            return true;

        }

        public void RMSControlForm_RMS_Scanner_Status_Is_Alive(object sender, EventArgs e)
        {
        }
        #endregion

        #region Travel Speed Control
        /// <summary>
        /// Sets the value that the scanner will use to calculate the required delay between pulses. delay_between_pulses
        /// </summary>
        /// <param name="speedOfTravelY"></param>
        private static float CalculateTravelSpeed(int speedOfTravelY)
        {
           // 10^5 divided by (speed × pulses per mm), with Convert.ToInt32 rounding to the nearest
           // integer and sending exact halves to the even one. For example, 250 at 40 pulses/mm
           // gives 100000 / 10000 = 10. A zero product gives infinity, and Convert.ToInt32 then
           // throws OverflowException.
           return Convert.ToInt32(Math.Pow(10, 5) / (speedOfTravelY * Common.NumberOfPulsesPerMM_Tractor));
        }


        /// <summary>
        /// If either the scanner or the control box firmware is below 12, the speed is capped at 60
        /// mm/s. There is no lower bound.
        /// </summary>
        private float CheckSpeedLimit(float SpeedToSet_mmPerSec)
        {
            if (Common.FirmwareVersion < 12 || Common.FirmwareVersion_ControlBox < 12)
            {
                if (SpeedToSet_mmPerSec > 60)
                {
                     SpeedToSet_mmPerSec = 60;
                }
            }

            return SpeedToSet_mmPerSec;
        }

        /// <summary>
        /// The capped speed is used both for the delay and for the stored speed. For example, with
        /// old firmware a request of 100 becomes 60, and at 40 pulses/mm the delay is 100000 / 2400
        /// = 41.67, which rounds to 42.
        /// </summary>
        private void SetTravelSpeed(float SpeedToSet_mmPerSec)
        {
            SpeedToSet_mmPerSec = CheckSpeedLimit(SpeedToSet_mmPerSec);

            speedOfTravelY = Convert.ToInt32(Math.Pow(10, 5) / (SpeedToSet_mmPerSec * Common.NumberOfPulsesPerMM_Tractor));
            TractorSpeed_mm_per_sec = SpeedToSet_mmPerSec;
        }

        private void Textbox_SetTravelSpeed(float SpeedToSet_mmPerSec)
        {
            
        }

        /// <summary>
        /// On ARC heads, Fast, Medium and Slow are replaced by their _ARC counterparts, and any
        /// other value is passed unchanged. High and low motor speeds end up equal.
        /// SelectedArmSpeed_Current records the requested speed, not the _ARC one.
        /// </summary>
        private void SetArmSpeed(Speed_Arm.ArmSpeed SpeedToSet, Common.ScanHeadModel ScanHead)
        {

            if (ScanHead == Common.ScanHeadModel.RMS_ARC_24_36 || ScanHead == Common.ScanHeadModel.RMS_ARC_36_48)
                switch (SpeedToSet)
                {
                    case Speed_Arm.ArmSpeed.Fast:
                        Common.Motor_High_speed_value = ArmSpeed.SetTravelSpeed(Speed_Arm.ArmSpeed.Fast_ARC);
                        break;
                    case Speed_Arm.ArmSpeed.Medium:
                        Common.Motor_High_speed_value = ArmSpeed.SetTravelSpeed(Speed_Arm.ArmSpeed.Medium_ARC);
                        break;
                    case Speed_Arm.ArmSpeed.Slow:
                        Common.Motor_High_speed_value = ArmSpeed.SetTravelSpeed(Speed_Arm.ArmSpeed.Slow_ARC);
                        break;
                    default:
                        Common.Motor_High_speed_value = ArmSpeed.SetTravelSpeed(SpeedToSet);
                        break;

                }
            else
            {

                Common.Motor_High_speed_value = ArmSpeed.SetTravelSpeed(SpeedToSet);
            }
                Common.Motor_Low_speed_value = Common.Motor_High_speed_value;
                SelectedArmSpeed_Current = SpeedToSet;

         }


        #endregion

        #region StatusLabels

        /// <summary>
        /// Plain pass-through properties over the status backing fields. They do no change
        /// detection and raise no events.
        /// </summary>
        public string Status_USB
        {
            get { return status_USB; }
            set { status_USB = value; }
        }

        public string Status_RMSHead
        {
            get { return status_RMSHead; }
            set { status_RMSHead = value; }
        }

        public string Status_ControlBox
        {
            get { return status_ControlBox; }
            set { status_ControlBox = value; }
        }

        public string Status_USB_Previous
        {
            get { return status_USB_Previous; }
            set { status_USB_Previous =  value; }
        }

        public string Status_RMSHead_Previous
        {
            get { return status_RMSHead_Previous; }
            set { status_RMSHead_Previous = value; }
        }

        public string Status_ControlBox_Previous
        {
            get { return status_ControlBox_Previous; }
            set { status_ControlBox_Previous = value; }
        }


        public string Status_EmergencyStop
        {
            get { return status_EmergencyStop; }
            set { status_EmergencyStop = value; }
        }

        public Color Colour_EmergencyStop
        {
            get { return colour_EmergencyStop; }
            set { colour_EmergencyStop = value; }
        }


        #endregion StatusLabels

        /// <summary>
        /// Setting the clock also updates label_Clock as hour:minute. The hour has no leading zero
        /// and the minute always has two digits, for example 9:05 or 14:30.
        /// </summary>
        public DateTime ClockText
        {
            get { return clockText; }
            set
            {
                clockText = value;
                this.label_Clock.Text = clockText.Hour.ToString() + ":" + clockText.Minute.ToString("00");
            }
        }

        int NudgeDelay_ms = 20;
    }
}
