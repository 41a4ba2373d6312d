/*
 * Part of a WinForms user control that holds the scan, drive, joystick and device-info tabs for
 * the RMS scanner and for a second device whose controls carry the SC2 prefix. It declares Win32
 * imports for high-resolution timing, window lookup, messaging and z-order. It also holds the
 * fields for scan direction, speed, timing, connection and joystick state, and the designer fields
 * for every child control. Two static helpers move whichever window is in the foreground to the
 * bottom or top of the z-order. SetupTheme colours the control, its main panel and three of its
 * tab pages from _theme, then pairs nested controls with their containers through
 * _theme.SetTransparent.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using RMS;
using System.Runtime.InteropServices;
using RMS_UI.UI;
using Milabex.Devices;
using RMS_UI.Scorpion;
using Milabex.Devices.Common;
using RMS_UI.Paint_Brush_Mantis_Gekko_M2M;
using RMS_UI.Paint_Brush_Mantis_Gekko;
using System.Security.Policy;
using System.IO.Compression;
using static RMS_UI.WinApi;

namespace RMS_UI.Paint_Brush_Mantis_Gekko
{
    public partial class RMS_Mantis_Gekko_Control : UserControl
    {
        #region ExternalDlls

        /// <summary>
        /// Functions needed for for changing focus to application when tabtip disappears
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "QueryPerformanceCounter")]
        private static extern short QueryPerformanceCounter(ref long Cycles);

        /// <summary>
        /// Reports how many QueryPerformanceCounter counts pass per second, so a difference of two
        /// counter readings divided by it gives elapsed seconds. Like other Win32 BOOL results, a
        /// nonzero return means success.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "QueryPerformanceFrequency")]
        private static extern short QueryPerformanceFrequency(ref long Cycles);

        /// <summary>
        /// Returns the handle of the window the user is working in, which need not belong to this
        /// process; the z-order helpers below act on that handle rather than on this control's own
        /// window.
        /// </summary>
        [DllImport("user32.dll")]
        static extern IntPtr GetForegroundWindow();

        // find the SetWindowPos function we need to move the window Z-Index i.e. SetWindowPos
        [DllImport("user32.dll")]
        static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        // just in case we need SetForegroundWindow
        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Looks a top-level window up by class name and window title, where a null argument
        /// matches any value. IntPtr.Zero comes back when nothing matches, so callers have to test
        /// for it before using the handle.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        static extern IntPtr FindWindow(string _sClassName, string _sAppName);

        /// <summary>
        /// SendMessage is synchronous: it does not return until the target window's procedure has
        /// handled the message, so a hung target also blocks the caller.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr SendMessage(IntPtr _hWnd, UInt32 _uMsg, IntPtr _wParam, IntPtr _lParam);

        #endregion


        #region CPU Timeout stuctures
        /// <summary>
        /// Holds the value from QueryPerformanceFrequency, read once by the constructor.
        /// </summary>
        long CPU_Frequency = 0;
        /// <summary>
        /// Declared long to match the 64-bit values QueryPerformanceCounter writes through its ref
        /// argument. As an example, readings 2,000,000 counts apart at a CPU_Frequency of
        /// 10,000,000 are 0.2 s apart.
        /// </summary>
        long CPU_TimeoutCycle1 = 0;
        long CPU_TimeoutCycle2 = 0;
        /// <summary>
        /// Declared as a double, so a ratio of counts to frequency such as 0.2 s keeps its
        /// fractional part instead of being truncated to 0.
        /// </summary>
        double CPU_TimeouCalculation = 0;

        #endregion

        #region Delegates
        /// <summary>
        /// Takes no arguments and returns nothing, so the owner can hook any pause or resume action
        /// into this control.
        /// </summary>
        public delegate void PauseScanDelegate();
        /// <summary>
        /// Both fields are public and are null until the owner assigns them, so invoking one that
        /// was never set throws a NullReferenceException.
        /// </summary>
        public PauseScanDelegate pauseScanJoystick;
        public PauseScanDelegate resumeScanJoystick;

        #endregion

        #region Win32 Functions
        /// <summary>SetWindowPos's place for a window below all others (HWND_TOP, above all, is WinApi's).</summary>
        static readonly IntPtr HWND_BOTTOM = new IntPtr(1);
        /// <summary>
        /// When OR-ed together into uFlags, these two flags make SetWindowPos ignore X, Y, cx and
        /// cy, which is why the helpers below pass zeros and change only the z-order.
        /// </summary>
        const uint SWP_NOSIZE = 1;
        const uint SWP_NOMOVE = 2;

        /// <summary>
        /// Window class of the Windows touch-keyboard (TabTip) window, in the form FindWindow
        /// expects as its class-name argument.
        /// </summary>
        const string TabTipWindowClassName = "IPTip_Main_Window";
        /// <summary>
        /// Absolute path to the touch-keyboard executable under the Common Files folder. It names a
        /// fixed drive and folder rather than resolving the folder at run time.
        /// </summary>
        const string TabTipExecPath = @"C:\Program Files\Common Files\microsoft shared\ink\TabTip.exe";
        /// <summary>
        /// The same registry location appears in two forms. This one is relative to
        /// HKEY_CURRENT_USER, which suits Registry.CurrentUser.OpenSubKey.
        /// </summary>
        const string TabTipRegistrySubKeyName = @"Software\Microsoft\TabletTip\1.7";
        /// <summary>
        /// Full key name that begins with the hive, which is the form Registry.GetValue and
        /// Registry.SetValue require.
        /// </summary>
        const string TabTipRegistryKeyName = @"HKEY_CURRENT_USER\Software\Microsoft\TabletTip\1.7";
        /// <summary>
        /// Process name without the .exe extension, which is the form Process.GetProcessesByName
        /// matches on.
        /// </summary>
        const string TabTipProcessName = @"TabTip";
        #endregion

        #region Private Members
        // Which way to move
        private Common.ScanTravelDirection RMS_Direction_To_Move;
        /// <summary>
        /// Kept apart from RMS_Direction_To_Move, so the SC2 device's direction can be set without
        /// changing the RMS one.
        /// </summary>
        private Common.ScanTravelDirection SC2_Direction_To_Move;

        private Speed_Crawler.Speed SelecteTractorSpeed_Current;
        /// <summary>
        /// Public and created with the control, so it is not null unless a caller replaces it.
        /// </summary>
        public Common.CombScanning CombScanning = new Common.CombScanning();

        // UI Variables
        private System.Windows.Forms.Timer Clock = new System.Windows.Forms.Timer();
        private String USBCheck;
        private string[] SplitString;

        // Check the USB Communications integrity (default 200ms), need to talk to the Gekko at least once inside of this time period
        private int CheckingPeriod = 200;

        /// <summary>
        /// Starts false on each new instance of the control.
        /// </summary>
        private bool ScanType_StartupFlag = false;

        // Available USB Drive
        USB.DriveDetails AvailableUSBDrive = new RMS_UI.USB.DriveDetails();

        // Handles Setting the Up/Down Arrow Colours when an Scan is Running (i.e. Currently Paused or Running)
        private Color colour_EmergencyStop = Common.ColorProgrammaticGray;
        /// <summary>
        /// Set to the local time at which the control instance is constructed.
        /// </summary>
        private DateTime clockText = DateTime.Now;

        #endregion

        #region Public Members
        // Status Callback For Updating the Status bar on the UI
        public UpdateDelegate StatusDel;

        // Variables for Timing Movement Demo
        private bool MovmentDemoRunning = false;
        /// <summary>
        /// Subtracting StartTime from StopTime gives the demo's duration as a TimeSpan. For
        /// example, a start at 10:00:00 and a stop at 10:00:45 gives 00:00:45.
        /// </summary>
        private DateTime StartTime;
        private DateTime StopTime;

        // Public events
        public event EventHandler RMS_Scanner_Status_Is_Alive;
        /// <summary>
        /// As with any C# event, this is null until a handler subscribes, so code that raises it
        /// needs a null check, for example StartedScan?.Invoke(this, EventArgs.Empty).
        /// </summary>
        public event EventHandler StartedScan;

        /// <summary>
        /// Point is a struct, so this property reads as (0, 0) until something assigns it.
        /// </summary>
        public System.Drawing.Point FloatingJoystickWindowLocation { get; set; }

        #endregion

        #region Private Members

        /// <summary>
        /// The starting direction and the current travel direction are kept in two separate fields,
        /// so changing one leaves the other as it was.
        /// </summary>
        private Common.ScanTravelDirection RMS_Direction_To_Travel_Start;
        private Common.ScanTravelDirection RMS_Direction_To_Travel;
       
        /// <summary>
        /// Holds the probe offset in millimetres, as its name states.
        /// </summary>
        private float _RMS_Probe_Offset_in_mm;
        private bool _RMS_GravityStep_Enabled;
        private Common.ScanTravelDirection _Direction_To_Travel_SC2;
        private bool pauseScan = false;
        /// <summary>
        /// Being const, this text is fixed at compile time and is shared by every use in the class.
        /// </summary>
        private const String noRMSConnectedString = "No RMS connected";
        private bool button_ResetToZero_inUse;
        private bool MouseChanged = false;
        private bool JoystickPanelInUse = false;
        public bool ChangingCheckboxState = false;
        private System.Windows.Forms.Control FocusedTextBox;
        private bool ScanHeadMoving = false;
        /// <summary>
        /// Starts at 1 rather than 0.
        /// </summary>
        private int HeadMoveAmount = 1;
        /// <summary>
        /// Starts at zero on each new instance.
        /// </summary>
        private int NudgeScanHead_TimeOut_Count = 0;
        private string Originalbutton_Drive_Y = "";
        private int ReconnectCount = 0;
        private bool DisengageSensors_temp;
        private float CurrentHorPosition;
        private float CurrentVertPosition;
        private string TotalScanTime = "";
        /// <summary>
        /// Subtracting ScanTime_Initial from ScanTime_Now gives a TimeSpan of the kind this field
        /// holds. For example, 10:00:00 subtracted from 10:05:30 gives 00:05:30.
        /// </summary>
        private TimeSpan ScanTime_Current;
        private DateTime ScanTime_Now;
        private DateTime ScanTime_Initial;
        private bool button_Drive_Y_Click_inUse = false;
        private bool ManualUIEnabled = false;
        private bool CalibrationUnderWay;
        private bool button_X_Move_Probe_inUse = false;
        private bool CustomSpeedChange = false;
        /// <summary>
        /// Starts in single-axis mode, the panel's own default. Each press of the mode switch moves
        /// it to the next joystick mode.
        /// </summary>
        private RMS.joystickPanel.JoystickModeType Toggle_JoystickMode = RMS.joystickPanel.JoystickModeType.SingleAxis;
        private string Originalbutton_ReturnToHome = "";
        private bool button_ResetToHome_inUse;
        private bool RepeatLastScanAlreadyRunningFlag = false;
        /// <summary>
        /// Null until a floating joystick form is created, so code that touches it must check for
        /// null first.
        /// </summary>
        private RMS_UI.Forms.JoystickFloatingForm FloatingJoystick;
        private ISessionInitiator sessionInitiator;
        private IDeviceManagerService deviceManagerService;
        private Scorpion2 scorpion2;
        /// <summary>
        /// False on construction; it is a bool flag that sits next to the two service references
        /// above.
        /// </summary>
        private bool scorpion2ConnectionServiceStarted;

        #endregion

        #region Controls
        /// <summary>
        /// Standard designer container that holds the non-visual components created by the
        /// control's initialisation code.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel_Title;
        private System.Windows.Forms.Panel panel_Main;
        private System.Windows.Forms.PictureBox pictureBox_RMS;
        private System.Windows.Forms.TabControl tabControl_Main;
        private System.Windows.Forms.TabPage tabPage_Control;
        /// <summary>
        /// Public, unlike most tab pages here, so code outside the class can reach the Joystick tab
        /// directly.
        /// </summary>
        public System.Windows.Forms.TabPage tabPage_Joystick;
        private System.Windows.Forms.Label label_Clock;
        /// <summary>
        /// One of two joystick panels: this one sits with the RMS controls, and joystickPanel_SC2
        /// is a separate instance for the SC2 tab.
        /// </summary>
        private RMS.joystickPanel joystickPanel1;
        private System.Windows.Forms.Label label_title;
        private System.Windows.Forms.PictureBox pictureBox_Logo;
        private System.Windows.Forms.PictureBox pictureBox_ScanPattern;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton radioButton_JoyDisable;
        private System.Windows.Forms.RadioButton radioButton_JoyEnable;
        private System.Windows.Forms.Label label_JoystickPosition;
        private System.Windows.Forms.Label label_ScannerTravel_1;
        private System.Windows.Forms.TextBox textBox_Y_Travel_Distance;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.Label label_Dist_Unit;
        private System.Windows.Forms.Panel panel_X_Options;
        private System.Windows.Forms.Label label_ScannerAxis_1;
        private System.Windows.Forms.TextBox textBox_X_Probe_Start_Offset;
        private System.Windows.Forms.TextBox textBox_X_Probe_Width;
        private System.Windows.Forms.TextBox textBox_X_Probe_Step;
        private System.Windows.Forms.TextBox textBox_X_Scan_Width;
        public System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.Label label7;
        public System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TabPage tabPage_Info;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.RadioButton radioButton_Drive_Backwards;
        private System.Windows.Forms.RadioButton radioButton_Drive_Forwards;
        private System.Windows.Forms.TextBox textBox_Drive_Distance;
        public System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TextBox textbox_Move_To_Position;
        public System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Panel panel_Scan_Speed;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.RadioButton radioButton_SetSpeedSlow;
        private System.Windows.Forms.RadioButton radioButton_SetSpeedMedium;
        private System.Windows.Forms.RadioButton radioButton_SetSpeedFast;
        private System.Windows.Forms.Label label_ScannerTravel_2;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Panel panel_Y_Options;
        private System.Windows.Forms.Panel panel_Scan_Pattern;
        private System.Windows.Forms.Panel panel_ManualControls;
        private System.Windows.Forms.Panel panel_JoystickManual;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Label label_RMS_Firmware;
        private Button3D button3D1;
        private Button3D button3D_CloseSoftware;
        private Button3D button3D_Drive_Y_Stop;
        private Button3D button3D_Drive_Y;
        private Button3D button3D_X_Move_Probe;
        private Button3D button3D_JoyCal;
        private Button3D button3D_Manual_Reset_To_Zero;
        private Button3D button3D_Calibrate;
        private Button3D button3D_PauseScan;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox textBox_Y_Increment;
        public System.Windows.Forms.Label label33;
        private System.Windows.Forms.Panel panel_Metric_Selection;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.RadioButton radioButton_Imperial;
        private System.Windows.Forms.RadioButton radioButton_Metric;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Panel panel_Status_Right;
        private System.Windows.Forms.Panel panel_Status_Left;
        private System.Windows.Forms.Label label_ConnectionStatus;
        private Button3D button3D_Export_Log;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Panel panel_Identify_Scanner;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label_Identify_Scanner_Text;
        private System.Windows.Forms.Label label_RMSConnected;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_EncoderValues;
        private System.Windows.Forms.Label label40;
        private Button3D button3D_Calibrate2;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label_Software_Version;
        private Button3D button3D_Software_Update;
        private Button3D button3D_USB_Update;
        private System.Windows.Forms.Panel panel_Application;
        private System.Windows.Forms.Panel panel1_PreScanSetup;
        private System.Windows.Forms.Panel panel_SoftwareVersion;
        private System.Windows.Forms.Panel panel_LogUSB;
        private Button3DArrow button3DArrow_Back;
        private System.Windows.Forms.Panel panel_top_border;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label48;
        private Button3D button3D_ScanPathIllustration;
        private System.Windows.Forms.Label label_ScanTime;
        private Button3D button3D_SwitchJoystickMode;
        private Button3D button3D_ExhibitionMode;
        private System.Windows.Forms.Panel panel_Exhibition;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label51;
        private RMSManualHeadSelection rmsManualHeadSelection1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Button3D button3D_ReturnToHome;
        private Button3D button3D_ResetToZero;
        private System.Windows.Forms.TabPage tabPage_Dev_Set;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.Panel panel_Alignment;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label55;
        private Button3D button3D3;
        private Button3D button3D2;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Panel panel17;
        private System.Windows.Forms.Label label57;
        private Button3D button3D4;
        private GravityStep_SelectionMenu gravityStep_SelectionMenu1;
        private System.Windows.Forms.Panel panel_GravityStep;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.TextBox textBox_SetGravityStep;
        public System.Windows.Forms.Label label_Metric_GravityStep;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Panel panel_JogTractors;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private Button3D button3D_Nudge_Right_Backwards;
        private Button3D button3D_Nudge_Left_Backwards;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Label label62;
        private Button3D button3D_Nudge_Left_Forward;
        private Button3D button3D_Nudge_Right_Forward;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel12;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Panel panel_Manual_Speed;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel13;
        private System.Windows.Forms.RadioButton radioButton_SetSpeedSlowManual;
        private System.Windows.Forms.RadioButton radioButton_SetSpeedMediumManual;
        private System.Windows.Forms.RadioButton radioButton_SetSpeedFastManual;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel14;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel15;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.TextBox textBox1;
        public System.Windows.Forms.Label label20;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
        private System.Windows.Forms.TextBox textBox_Set_Speed_Manual;
        public System.Windows.Forms.Label label30;
        /// <summary>
        /// Public, so owners outside the class can reach the Start Scan button, for example to
        /// change its state or subscribe to its click.
        /// </summary>
        public Button3D button3D_StartScan;
        private System.Windows.Forms.Panel panel_MotorCal;
        private System.Windows.Forms.Label label_MotorCalRatiolabel_MotorCalRatio2;
        private Button3D button3D_MotorCal;
        private System.Windows.Forms.Label label_MotorCalRatiolabel_MotorCalRatio;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel16;
        private System.Windows.Forms.RadioButton radioButton_Gravity_Enable;
        private System.Windows.Forms.RadioButton radioButton_Gravity_disable;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private Button3DArrow button3DArrow1;
        private Button3DArrow button3DArrow2;
        private Button3DArrow button3D_Floating_Control_Panel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel17;
        private System.Windows.Forms.RadioButton radioButton_ScanPatternVertical;
        private System.Windows.Forms.RadioButton radioButton_ScanPatternHorizontal;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel18;
        private System.Windows.Forms.RadioButton radioButton_ScanDirectionBackwards;
        private System.Windows.Forms.RadioButton radioButton_ScanDirectionForwards;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_ScanOrientation;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Panel panel_Arm_Speed;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel19;
        private System.Windows.Forms.RadioButton radioButton_Arm_Speed_Slow;
        private System.Windows.Forms.RadioButton radioButton_Arm_Speed_Medium;
        private System.Windows.Forms.RadioButton radioButton_Arm_Speed_Fast;
        private System.Windows.Forms.Label label43;
        /// <summary>
        /// Public like button3D_StartScan, so the Repeat Last Scan button can also be handled from
        /// outside the class.
        /// </summary>
        public Button3D button3D_RepeatLastScan;
        private System.Windows.Forms.TabPage tabPage_SC2_Control;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel panel18;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel23;
        private Button3D button3D_SC2_Drive;
        private Button3D button3D_SC2_Stop;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.TextBox textBox_SC2_ScanDistance;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel22;
        private System.Windows.Forms.RadioButton radioButton_SC2_Backwards;
        private System.Windows.Forms.RadioButton radioButton_SC2_Forwards;
        private System.Windows.Forms.Panel panel19;
        private System.Windows.Forms.TextBox textBox_SC2_Speed;
        public System.Windows.Forms.Label label63;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel24;
        private System.Windows.Forms.RadioButton radioButton_SC2_Slow;
        private System.Windows.Forms.RadioButton radioButton_SC2_Medium;
        private System.Windows.Forms.RadioButton radioButton_SC2_Fast;
        private System.Windows.Forms.Panel panel20;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel25;
        private Button3D button3D_SwitchJoystickMode_SC2;
        private Button3D button3D_JoyCal_SC2;
        private System.Windows.Forms.Label label_Joy_SC2_Title;
        /// <summary>
        /// Second joystick panel, separate from joystickPanel1, so each device has its own joystick
        /// state and input.
        /// </summary>
        private RMS.joystickPanel joystickPanel_SC2;
        private System.Windows.Forms.Panel panel21;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel26;
        private System.Windows.Forms.RadioButton radioButton_Joystick_Enable_SC2;
        private System.Windows.Forms.RadioButton radioButton_Joystick_Disable_SC2;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Label label_Joy_SC2;
        private System.Windows.Forms.Panel panel22;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label labelScorpionStatus;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        private System.Windows.Forms.Panel panel_RMS_Firmware;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Panel panel_SC2_Firmware;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel27;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel28;
        private System.Windows.Forms.RadioButton radioButton_SC2_ProbeDown;
        private System.Windows.Forms.RadioButton radioButton_SC2_ProbeUp;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel20;
        private Button3D button3D_SC2_OpenConnection;
        private Button3D button3D_SC2_Disconnect;
        private System.Windows.Forms.Panel panel2_SC2_ManualDrive;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel5;
        private System.Windows.Forms.Panel panel23;
        private System.Windows.Forms.Panel panel_SC2_Encoder_Default_Values;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel21;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel29;
        private System.Windows.Forms.Label label76;
        private System.Windows.Forms.Label label78;
        private System.Windows.Forms.Label label79;
        private System.Windows.Forms.Label label80;
        private System.Windows.Forms.Panel panel24;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel30;
        private System.Windows.Forms.RadioButton radioButton_LimitSensor_Enable;
        private System.Windows.Forms.RadioButton radioButton_LimitSensor_Disable;
        private System.Windows.Forms.Label label81;
        private System.Windows.Forms.RadioButton radioButton_CombRightToLeft;
        private System.Windows.Forms.RadioButton radioButton_CombLeftToRight;
        #endregion

        #region Methods
        /// <summary>
        /// Raises the parent control to the top of its own container's z-order, not the OS window.
        /// It throws a NullReferenceException if the control has not yet been added to a parent.
        /// </summary>
        public void BringWindowToFront()
        {
            this.Parent.BringToFront();
        }

        // This method will push the wpf window (application) to the background
        private static void SendWpfWindowBack()
        {
            // The target is whatever window is in the foreground when this runs, which may belong
            // to another process. The two flags keep that window's position and size unchanged.
            SetWindowPos(GetForegroundWindow(), HWND_BOTTOM, 0, 0, 0, 0, SWP_NOSIZE | SWP_NOMOVE);
        }

        // This method will bring the wpf applictaion to the front
        private static void SendWpfWindowTop()
        {
            // HWND_TOP is brought in by the static import of WinApi, and together with the two
            // flags it moves the foreground window above the others without moving or resizing it.
            SetWindowPos(GetForegroundWindow(), HWND_TOP, 0, 0, 0, 0, SWP_NOSIZE | SWP_NOMOVE);
        }

        #endregion

        /// <summary>
        /// Expects _theme and every control named here to exist already, because a null control or
        /// theme throws. Each SetTransparent call passes the inner control first and the container
        /// it sits in second.
        /// </summary>
        private void SetupTheme()
        {
            // Only the Control, Joystick and Info tab pages get the light background here; the
            // Dev_Set and SC2_Control pages keep whatever colour the designer gave them.
            BackColor = _theme.colour_Background;

            panel_Main.BackColor = _theme.colour_Hatch1;

            tabPage_Control.BackColor = _theme.colour_Background_Light;
            tabPage_Joystick.BackColor = _theme.colour_Background_Light;
            tabPage_Info.BackColor = _theme.colour_Background_Light;
            // The title text is cleared here, so any text set in the designer does not show after
            // theming.
            label_title.Text = "";
            label_title.ForeColor = _theme.colour_Text_Light;

            label_RMSConnected.ForeColor = _theme.colour_Text_Dark;

            // The scanner-identification panel's layout is paired with that panel before the panel
            // is resized below.
            _theme.SetTransparent(tableLayoutPanel6, panel_Identify_Scanner);

            // The back arrow, the floating-panel button, both status panels and the connection
            // label are all paired with tableLayoutPanel27, which is itself paired with
            // panel_Title.
            _theme.SetTransparent(button3DArrow_Back, tableLayoutPanel27);
            _theme.SetTransparent(tableLayoutPanel27, panel_Title);
            _theme.SetTransparent(button3D_Floating_Control_Panel, tableLayoutPanel27);
            _theme.SetTransparent(panel_Status_Right, tableLayoutPanel27);
            _theme.SetTransparent(panel_Status_Left, tableLayoutPanel27);
            _theme.SetTransparent(label_ConnectionStatus, tableLayoutPanel27);

            // Makes the identification panel cover the whole Control tab, starting at its top-left
            // corner. It uses the tab page's size at the moment this runs, so if the tab is
            // resized later the panel does not follow unless it is anchored or docked.
            panel_Identify_Scanner.Width = tabPage_Control.Width;
            panel_Identify_Scanner.Height = tabPage_Control.Height;
            panel_Identify_Scanner.Left = 0;
            panel_Identify_Scanner.Top = 0;

            // Both axis option panels and their heading are paired with panel7, the container they
            // share.
            _theme.SetTransparent(panel_Y_Options, panel7);
            _theme.SetTransparent(panel_X_Options, panel7);
            _theme.SetTransparent(label23, panel7);

            _theme.SetTransparent(label25, panel5);
            _theme.SetTransparent(panel_Scan_Pattern, panel5);

            // The speed panel, its heading, tableLayoutPanel3 and the RMS-connected label are all
            // paired with panel6.
            _theme.SetTransparent(label27, panel6);
            _theme.SetTransparent(tableLayoutPanel3, panel6);
            _theme.SetTransparent(panel_Scan_Speed, panel6);
            _theme.SetTransparent(label_RMSConnected, panel6);

            _theme.SetTransparent(panel_Arm_Speed, panel_X_Options);     // Special case, where Speed is embedded in Scan Pattern

            // Updating connecting RMS
            _theme.SetTransparent(label28, panel_JoystickManual);
            // The joystick enable panel, the position label and tableLayoutPanel11 share
            // panel_JoystickManual as their container.
            _theme.SetTransparent(panel1, panel_JoystickManual);
            _theme.SetTransparent(label_JoystickPosition, panel_JoystickManual);
            _theme.SetTransparent(tableLayoutPanel11, panel_JoystickManual);

            // Nesting chain: panel_ManualControls holds flowLayoutPanel1, which in turn holds the
            // two drive panels and the tractor-jog panel.
            _theme.SetTransparent(flowLayoutPanel1, panel_ManualControls);
            _theme.SetTransparent(panel2, flowLayoutPanel1);
            _theme.SetTransparent(panel3, flowLayoutPanel1);
            _theme.SetTransparent(panel_JogTractors, flowLayoutPanel1);

            _theme.SetTransparent(label38, panel_LogUSB);
            _theme.SetTransparent(label_Software_Version, panel_SoftwareVersion);

            // The five info panels are paired with flowLayoutPanel4, and after them
            // flowLayoutPanel4 itself is paired with panel9.
            _theme.SetTransparent(panel_LogUSB, flowLayoutPanel4);
            _theme.SetTransparent(panel_SoftwareVersion, flowLayoutPanel4);
            _theme.SetTransparent(panel_Application, flowLayoutPanel4);
            _theme.SetTransparent(panel_RMS_Firmware, flowLayoutPanel4);
            _theme.SetTransparent(panel_SC2_Firmware, flowLayoutPanel4);
            _theme.SetTransparent(flowLayoutPanel4, panel9);

            _theme.SetTransparent(label35, panel_Application);

            // Simplification
            _theme.SetTransparent(flowLayoutPanel2, panel10);
           // Encoder values, pre-scan setup and gravity-step panels sit in flowLayoutPanel2, which
           // is paired with panel10 on the line above.
           _theme.SetTransparent(tableLayoutPanel_EncoderValues, flowLayoutPanel2);
           _theme.SetTransparent(panel1_PreScanSetup, flowLayoutPanel2);
           _theme.SetTransparent(panel_GravityStep, flowLayoutPanel2);
                
            _theme.SetTransparent(panel_Alignment, panel16);

            // Both labels of the pre-scan setup panel are paired with that panel, which the lines
            // above place in flowLayoutPanel2.
            _theme.SetTransparent(label40, panel1_PreScanSetup);
            _theme.SetTransparent(label41, panel1_PreScanSetup);

            _theme.SetTransparent(label51, panel_Exhibition);
            _theme.SetTransparent(label52, panel_Exhibition);

            // The SC2 encoder-default panel's label and layout are paired with it here, and the
            // panel is then placed in flowLayoutPanel3 below.
            _theme.SetTransparent(label80, panel_SC2_Encoder_Default_Values);
            _theme.SetTransparent(tableLayoutPanel21, panel_SC2_Encoder_Default_Values);

            // flowLayoutPanel3 sits in panel17 and holds the units, exhibition, motor-calibration
            // and SC2 encoder-default panels.
            _theme.SetTransparent(flowLayoutPanel3, panel17);
            _theme.SetTransparent(panel_Metric_Selection, flowLayoutPanel3);
            _theme.SetTransparent(panel_Exhibition, flowLayoutPanel3);
            _theme.SetTransparent(panel_MotorCal, flowLayoutPanel3);
            _theme.SetTransparent(panel_SC2_Encoder_Default_Values, flowLayoutPanel3);

            // SC2 manual drive chain: panel2_SC2_ManualDrive holds flowLayoutPanel5, which holds
            // the four SC2 setting panels.
            _theme.SetTransparent(flowLayoutPanel5, panel2_SC2_ManualDrive);
            _theme.SetTransparent(panel15, flowLayoutPanel5);
            _theme.SetTransparent(panel18, flowLayoutPanel5);
            _theme.SetTransparent(panel19, flowLayoutPanel5);
            _theme.SetTransparent(panel22, flowLayoutPanel5);

            // The SC2 joystick layout, its enable panel and its label are all paired with panel20,
            // so they share one container.
            _theme.SetTransparent(tableLayoutPanel25, panel20);
            _theme.SetTransparent(panel21, panel20);
            _theme.SetTransparent(label_Joy_SC2, panel20);
        }
    }
}
