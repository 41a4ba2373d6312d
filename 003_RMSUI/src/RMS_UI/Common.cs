/*
 * Holds the program's global state, grouped by region: nested enums and structs, then program and
 * file names, device state, scan set-up and progress, gates and analysis, and C-scan drawing
 * options. Callers read and write the fields directly. For example, the C-scan form's StopScan
 * writes StopScanPrematurely, DoScan and PauseScan, and CreateNewScan sets NewScan and clears
 * CScanProjectName. The colour panel stores ColourScale and reads MeasurmentColourMin and
 * MeasurmentColourMax for its labels. Several values come in pairs that callers keep side by side:
 * temporary file names with their _Original forms, unit strings with MeasurmentDisplayType, and
 * the tractor pulse factor as both float and double.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace RMS_UI
{
    /// <summary>
    /// Data shared by every form and worker thread: scan set-up, device state, drawing options,
    /// file names and the small types they use. Plain static fields, read and written from
    /// several threads without locks. Public, as XmlSerializer writes the nested enums through
    /// CommonEnums.MultiChannelConfig.
    /// </summary>
    public static partial class Common
    {
        #region Nested types

        /// <summary>
        /// Scan heads; the value of each is the head's scannable length in mm, as callers cast it
        /// to a length (RMSScanCalculations) and scan files store it as an int. The arc heads take
        /// the centre of the length window that Calibration.DecideScanHeadSize gives them.
        /// </summary>
        public enum ScanHeadModel
        {
            /// <summary>
            /// The value 0 makes CreateNewScan's head-width check skip, since it only compares
            /// against lengths above 0.
            /// </summary>
            ScanHead_NOTFOUND = 0,
            RMS_300 = 300,
            RMS_450 = 450,
            RMS_600 = 600,
            RMS_ARC_24_36 = 850,
            RMS_ARC_36_48 = 1075,
            RMS_MSKIP = 250
        }

        /// <summary>
        /// Direction of travel of the crawler; scan files store it as an int, and values of 2 or
        /// more are read back as Backwards. RMS_DOWN, the tractors' forward drive, is Forwards.
        /// </summary>
        public enum ScanTravelDirection
        {
            Forwards = 0,
            Backwards = 1,
            /// <summary>
            /// Shares the value 0 with Forwards, so comparing with either name gives the same
            /// result, and one switch cannot list both as case labels.
            /// </summary>
            RMS_DOWN = Forwards
        }

        /// <summary>Direction of the scan head across the scan.</summary>
        public enum ScanDirection
        {
            LeftToRight,
            RightToLeft
        }

        public enum ScanStyle
        {
            Normal,
            Normal_Reverse,
            Normal_Forward,
            Raster_PaintBrush_Forward,
            Raster_PaintBrush_Reverse
        }

        public enum CombScanning
        {
            Comb_Off,
            Comb_Left_To_Right,
            Comb_Right_To_Left
        }

        /// <summary>
        /// Matched by MeasurmentDisplayType and by the unit strings MMString and InchString.
        /// </summary>
        public enum Measurment
        {
            Millimeters,
            Inches
        }

        public enum RMSScanType
        {
            LowResolution_HighSpeed,
            HighResolution_LowSpeed,
            VeryHighResolution_LowSpeed
        }

        public enum CommsSuccess
        {
            Closed,
            Open
        }

        public enum DataPolarity
        {
            Normal,
            Inverse
        }

        public enum BScanType
        {
            SolidColour,
            ColourMap,
            ColourLine
        }

        public enum DrawType
        {
            Solid,
            Point,
            Wireframe
        }

        public enum EdgeType
        {
            ScanWidth,
            SelectedAreaWidth
        }

        public enum GridType
        {
            Time,
            Distance,
            None
        }

        public enum RainbowBScan_Axis
        {
            X_Axis,
            Y_Axis,
            X_and_Y_Axis
        }

        /// <summary>3-D surface drawing modes, in the order of the C-scan form's draw mode list.</summary>
        public enum VertexFanType
        {
            /// <summary>
            /// The C-scan form uses the cast value as its list index, so the values must stay 0, 1
            /// and 2.
            /// </summary>
            TriangleList,
            TriangleStrip,
            TriangleFan
        }

        /// <summary>Settings of one of the three scan rates (RMSScanConfig, indexed by RMSScanType).</summary>
        public struct RMSScanConfiguration
        {
            public RMSScanType ScanType;
            public int Motor_High_speed_value;
            public int Motor_Low_speed_value;
            public int ScanHeadFrequency;
            public float MinimumVerticalCaptureResolution_in_mm;
            public float MaximumVerticalCaptureResolution_in_mm;
            public int TimingOffset;
        }

        /// <summary>One entry of the area statistics' minimum or maximum list: where it lies on the C-scan.</summary>
        public struct defect
        {
            public float X;
            public float Y;
            public float Value;
        }

        /// <summary>Axes and buttons of the external joystick, raised by joystickPanel's move event.</summary>
        public class MoveEventArgs : EventArgs
        {
            public int x, y, z, rx, ry, rz;
            /// <summary>
            /// The constructor keeps the caller's array itself, not a copy, so later writes to that
            /// array show up here.
            /// </summary>
            public byte[] Buttons;

            public MoveEventArgs(int x, int y, int z, int rx, int ry, int rz, byte[] buttons)
            {
                this.x = x;
                this.y = y;
                this.z = z;
                this.rx = rx;
                this.ry = ry;
                this.rz = rz;
                Buttons = buttons;
            }
        }

        #endregion

        #region Program, files and units

        /// <summary>
        /// Used as the caption, or the start of the caption, of the C-scan form's message boxes.
        /// </summary>
        public static string ApplicationName = "RMS";
        public static string CrLf = "\r\n";
        /// <summary>
        /// Field separator for comma-separated text.
        /// </summary>
        public static string Deliminator = ",";
        public static string MMString = "mm";
        public static string InchString = "in";
        /// <summary>
        /// The colour panel appends this after a space to its scale labels. It starts as
        /// millimetres, matching MeasurmentDisplayType.
        /// </summary>
        public static string MeasurmentCurrentString = MMString;
        public static Measurment MeasurmentDisplayType = Measurment.Millimeters;

        /// <summary>Folder of RMS_UI.exe (the log file LOG_BufferLoop.txt is written there).</summary>
        public static string Path_of_Application_Executable = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>Folders under the user's documents; each ends with a separator, as callers append file names.</summary>
        public static string DefaultDirectory_ScanResults = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "RMS", "Scans") + Path.DirectorySeparatorChar;
        /// <summary>
        /// Path.Combine does not add a trailing separator, so one is appended, for example
        /// Documents\RMS\AutoSave\.
        /// </summary>
        public static string DefaultDirectory_AutoSave = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "RMS", "AutoSave") + Path.DirectorySeparatorChar;
        public static string SaveLoad_Directory = "";
        public static string MultiChannelState = "";

        /// <summary>
        /// Each extension includes its leading dot, so it can be appended straight to a file name.
        /// </summary>
        public static string Extension_CScan = ".scan";
        public static string Extension_AScan = ".ascan";
        public static string Extension_AScan_Processed = ".ascanp";
        public static string Extension_gates = ".gates";
        public static string Extension_Colour = ".colour";
        public static string Extension_UT = ".ut";
        public static string Extension_InspectionDetails = ".inspection";
        /// <summary>
        /// These filters use the file dialog format of description and pattern pairs separated by
        /// "|"; each has a second pair for all files.
        /// </summary>
        public static string CScanFilenameFilter = "C-Scan files (*.scan)|*.scan|All files (*.*)|*.*";
        public static string CSVFilenameFilter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
        public static string MultiChannelConfigFilenameFilter = "Scan configuration (*.rmsconfig)|*.rmsconfig|All files (*.*)|*.*";

        /// <summary>Temporary A-scan files of the current scan, in the program folder; the _Original names are the ones a new scan returns to.</summary>
        public static string SaveAScanData_TempFile_Original = Path.Combine(Path_of_Application_Executable, "AScanData.tmp");
        public static string SaveAScanReProcessedData_TempFile_Original = Path.Combine(Path_of_Application_Executable, "AScanReProcessedData.tmp");
        /// <summary>
        /// The working names start equal to the _Original names.
        /// </summary>
        public static string SaveAScanData_TempFile = SaveAScanData_TempFile_Original;
        public static string SaveAScanReProcessedData_TempFile = SaveAScanReProcessedData_TempFile_Original;
        public static string SaveAScanData_TempFile_Gates = "";
        public static string SaveAScanData_TempFile_Colour = "";
        public static string SaveAScanData_TempFile_UT = "";
        public static string SaveAScanData_TempFile_InspectionDetails = "";
        public static string SaveAScanData_Loaded = "";
        public static string SaveAScanData_Loaded_Original = "";
        public static string CScanProjectName = "";
        public static int SaveVersion_Of_CurrentFile;
        public static bool LoadingWindowStates;

        /// <summary>
        /// Status lines of the probe control's device check, which takes a line holding "NOT" for
        /// a missing device.
        /// </summary>
        public static string Check_FoundUSB = "USB found";
        /// <summary>
        /// Among these lines, exactly the four "No" ones contain the word NOT; Check_EmergencyStop
        /// does not.
        /// </summary>
        public static string Check_NoUSB = "USB NOT found";
        public static string Check_FoundRMS = "RMS found";
        public static string Check_NoRMS = "RMS NOT found";
        public static string Check_FoundControlBox = "Control box found";
        public static string Check_NoControlBox = "Control box NOT found";
        public static string Check_NoUT = "UT NOT found";
        public static string Check_EmergencyStop = "Emergency stop";

        #endregion

        #region Devices and their state

        /// <summary>
        /// While USB_Available is false, CheckIf_RMS_HasChanged returns false without checking the
        /// head.
        /// </summary>
        public static bool USB_Available;
        public static bool RMS_Available;
        public static bool UT_Clock_Available;
        public static bool SC2_Available;
        public static int CommsOpen;
        public static bool RMSinUSE;
        public static bool CheckingDeviceExistence;
        public static bool TimerStatusOn;
        public static int FirmwareVersion;
        public static int FirmwareVersion_ControlBox;
        public static int Alignment_RMSHead;

        /// <summary>
        /// Starts at NOTFOUND, which means no width check. Once a head is known, for example
        /// RMS_MSKIP at 250 mm, the default CScanWidth of 300 is refused by CreateNewScan unless
        /// DisengageSensors is set.
        /// </summary>
        public static ScanHeadModel LengthOfScanHeadScanable = ScanHeadModel.ScanHead_NOTFOUND;
        public static int LengthOfScanHeadTotal;
        public static int NumberOfPulses;
        public static int NumberOfPulsesPerMM;
        /// <summary>Tractor and motor pulses per mm (the crawler's 19.425 pulse factor).</summary>
        public static float NumberOfPulsesPerMM_Tractor = 19.425f;
        /// <summary>
        /// The same factor as NumberOfPulsesPerMM_Tractor, held as a double.
        /// </summary>
        public static double MotorPulsesPerMM = 19.425;
        public static int Motor_High_speed_value;
        public static int Motor_Low_speed_value;

        public static bool DoCalibration;
        public static bool StillCalibrating;
        public static bool AlreadyCalibrated;
        /// <summary>
        /// A ratio of 1 leaves motor distances unscaled until a calibration changes it.
        /// </summary>
        public static double MotorCalibration_MotorRatio = 1;
        public static double MotorCalibration_DistanceToTravel = 500;
        public static int MotorCalibration_DistanceTravelled;

        /// <summary>
        /// While true, CreateNewScan skips the head-width check. PerformCalibration sets it back to
        /// false.
        /// </summary>
        public static bool DisengageSensors;
        public static bool DoingZeroReset;
        public static bool StopTractors;
        public static bool TractorsMoving;
        public static bool Single_Run_Running;
        public static bool StartingSingleScanRun;
        public static ScanDirection Direction = ScanDirection.LeftToRight;
        public static int CScanHeadPositionX;
        public static Point newPosition;

        public static bool UseExternalJoystick;
        public static bool JoystickInUse;
        public static bool JoystickInDeadRegion;
        public static bool GetJoystickState;

        #endregion

        #region Scan set-up and progress

        public static CommonEnums.MultiChannelConfig MultiChannelConfig_Current_Settings;
        public static CommonEnums.InspectionDetails InspectionDetails;
        /// <summary>
        /// Three entries, one per RMSScanType value: 0 for LowResolution_HighSpeed, 1 for
        /// HighResolution_LowSpeed and 2 for VeryHighResolution_LowSpeed.
        /// </summary>
        public static RMSScanConfiguration[] RMSScanConfig = new RMSScanConfiguration[3];
        public static RMSScanType RMSCurrentScanConfigToUse = RMSScanType.LowResolution_HighSpeed;

        public static float default_RMS_Vertical_Length_in_mm_SC = 1000;
        public static float default_RMS_Vertical_Length_in_mm_PA = 1000;
        public static float default_RMS_Vertical_Increment_in_mm = 1;
        public static float default_RMS_Drive_Distance_Y_in_mm = 100;
        public static float default_RMS_Manual_Move_To_Position_in_mm = 0;
        public static float default_RMS_speed_in_mm = 50;
        public static float default_RMS_GravityStep_in_mm = 0;
        public static bool default_RMS_GravityStep_Enabled = false;

        /// <summary>Scan size in mm and its sampling steps.</summary>
        public static int CScanWidth = 300;
        public static int CScanLength = 1000;
        public static float CScan_SaveEveryPosition = 1;
        /// <summary>
        /// The vertical step is a float that allows half millimetres, while the horizontal step is
        /// a whole-number int.
        /// </summary>
        public static float CScan_VerticalIncrement = 0.5f;
        public static int CScan_HorizontalIncrement = 1;
        public static int RMS_Vertical_Length_in_mm = 1000;
        public static int CScanVirtualMotorYPos;
        public static double CScanWidth_ARC_compensation;
        public static double CScanWidth_ARC_distanceRatio = 1;
        public static double PipeDiameter;
        public static double PipeStartScanAngle;
        public static double PipeScanAngle;
        public static double ScanHeadZipCompensation;

        public static ScanTravelDirection DirectionOfTravelCScan_DuringScan = ScanTravelDirection.Forwards;
        /// <summary>
        /// StopScan clears DoScan and sets StopScanPrematurely. The C-scan form's button17 and the
        /// joystick's pause and resume calls toggle PauseScan.
        /// </summary>
        public static bool DoScan;
        public static bool PauseScan;
        public static bool StopScanPrematurely;
        public static bool ErrorAbortScan;
        /// <summary>
        /// Set by CreateNewScan once the scan width has passed the head check.
        /// </summary>
        public static bool NewScan;
        public static bool NewScanSetupFlag;
        public static bool StartScanButtonEnabled = true;
        public static bool GetDataFlag;
        public static bool CriticalDataCaptureInProgress;
        public static bool BeginDoScan_Analyse;
        public static bool AnalysisInProgress;
        public static bool Pause_Capture;
        public static bool Pause_AScan;
        public static bool Pause_Analyse;
        public static bool PauseAutomaticSave;
        public static bool ReplayAScanCalculations;
        public static int NumberOfCaptures;
        public static int NumberOfVerticalSweeps;
        public static int SweepCount;
        public static int Count_TractorMoves;
        public static int Count_ProbeShifts;
        public static int NoProbeShifts;
        public static DateTime Time_StartScan;

        #endregion

        #region Gates, UT and analysis

        /// <summary>
        /// The C-scan layer lists name layer n from entry n+1, so entry 0 (Interface) never names a
        /// layer. With these two entries, layer 0 is called "Thickness".
        /// </summary>
        public static CommonEnums.Gate[] GateList = { new CommonEnums.Gate { Name = "Interface", GateType = GateType.Interface }, new CommonEnums.Gate { Name = "Thickness", GateType = GateType.Thickness } };
        public static bool AddGate;
        /// <summary>
        /// Stores the selected index of the C-scan form's filter list.
        /// </summary>
        public static int FilterData;
        public static bool GrassFilteringEnabled;
        public static int DCOffset_new;
        public static int UT_DynamicPeakSelection;
        public static bool ShowDynamicPeakSelectionOnAScan;
        public static GridType gridType = GridType.Distance;
        public static double AScanOrdinatePosition;
        public static bool LockOnThisAScan;
        public static bool resetAScanFont;

        /// <summary>
        /// A single instance that CreateNewScan clears rather than replaces.
        /// </summary>
        public static AreaStatistics AreaStatistics = new AreaStatistics();
        public static StatisticsMode AreaStatisticsMode = StatisticsMode.Global;
        public static string ClipboardText_Statistics = "";
        public static float CScan_Minimum_Lower_Threshold;
        public static float CScan_Maximum_Higher_Threshold;
        /// <summary>
        /// The default colour range is 0 to 25. The threshold control's range, the scale's end
        /// labels and its two limits are all taken from these values.
        /// </summary>
        public static double MeasurmentColourMin = 0;
        public static double MeasurmentColourMax = 25;
        public static bool MeasurmentShowThreshold_Enabled;
        public static double MeasurmentShowThresholdRatio = 1;

        #endregion

        #region C-scan drawing

        /// <summary>
        /// The 2-D layer is reset to 0 when it falls outside the layer list. The 3-D layers are
        /// clamped only when they are selected in the lists.
        /// </summary>
        public static int CurrentCScanLayer_2D;
        public static int CurrentCScanLayer_3D_Top;
        public static int CurrentCScanLayer_3D_Bottom;
        public static DataPolarity CurrentCScanLayer_3D_Bottom_inverse_data = DataPolarity.Normal;
        public static bool CurrentCScanLayer_3D_ShowTopAndBottom;
        public static double CurrentCScanLayer_Top_Offset;
        /// <summary>
        /// True while the C-scan form refills and reselects its layer lists.
        /// </summary>
        public static bool comboBoxLayerSelectorStopDraw;

        public static Color colorBackground_2D = Color.Black;
        public static Color colorBackgroundAlternative = Color.DimGray;
        public static Color colorLine = Color.White;
        public static Color colorText = Color.White;
        /// <summary>
        /// A separate field from colorText, although both start as white.
        /// </summary>
        public static Color ColourText = Color.White;
        public static Color ColorProgrammaticGray = Color.FromArgb(64, 64, 64);
        /// <summary>
        /// Null until ColourPanel builds it; the scale panel draws nothing while it is null. The
        /// bitmap is 256 by 1 pixels, running from the colour minimum to the maximum.
        /// </summary>
        public static Bitmap ColourScale;
        public static Bitmap ColourScale_BScan;

        public static bool DrawCscan = true;
        public static bool RefreshCScan;
        public static bool ResetSurfacesAndGrid;
        public static bool Currently_DrawCscan;
        public static bool InitialisingCScan;
        public static bool CScanDrawChangeMessage;
        public static bool StopResetingDirectXDuringInitialisation;
        public static bool StopResetingDirectXDuringInitialisation3D;
        /// <summary>
        /// Toggled by the C-scan form's checkBox21, followed by a 2-D repaint.
        /// </summary>
        public static bool CScan_Show_Scale = true;
        public static bool ZoomToFit = true;
        public static bool DrawCScanCentreGuideLine;
        public static float CScan_Drawing_OffsetAsARatio = 0.5f;
        public static int CScanLengthOfSurfaceRectangles;
        public static float CScanLinearWidth;
        public static float CScanWidthLabelYaxis;
        public static int DatumDiameter = 10;
        public static bool DrawDatum;
        public static bool Draw3DDatum;
        public static bool FlipCScan;
        public static bool FlipCScan3D;

        public static bool Show_BScan;
        public static bool Show_BScan_Rainbow;
        public static BScanType BScan_ColourType = BScanType.ColourMap;
        public static bool BScan_Rainbow_Default_Colours = true;
        /// <summary>
        /// Stored as an ARGB integer; Color.FromArgb turns it back into a Color.
        /// </summary>
        public static int BScan_SolidColour = Color.White.ToArgb();
        public static float BScanBorderSize = 2;
        public static int Number_NScan_Lines = 10;
        public static RainbowBScan_Axis RainbowAxis = RainbowBScan_Axis.X_Axis;
        public static bool RainbowAxis_LogScale;
        /// <summary>
        /// RefreshRainbowBScan raises this just before repainting the 2-D view.
        /// </summary>
        public static bool RainbowAxis_Trigger;
        public static PointF Rainbow_PositionInMM;

        /// <summary>
        /// The C-scan form's constructor selects this mode's index in its 3-D draw mode list.
        /// </summary>
        public static VertexFanType _3DDrawingMode = VertexFanType.TriangleList;
        public static DrawType DrawingMode = DrawType.Solid;
        public static bool DrawSides3D;
        public static EdgeType EdgeDrawType = EdgeType.ScanWidth;
        public static BScanType ColourTypeEdge_3D = BScanType.ColourMap;
        public static float Animation3Dspeed = 1;
        /// <summary>
        /// True from GoToPosition_Animate until StopAnimation, which runs after the last step or
        /// when the form closes.
        /// </summary>
        public static bool CScan_AnimationInProgress;

        public static PointF CScanMousePosition;
        public static float CScanMousePosition_X;
        public static float CScanMousePosition_Y;
        public static int CScanMousePosition_Linear_X;
        public static int CScanMousePosition_Linear_Y;
        public static int CScanMousePosition_Raster;
        public static float CScanMeasurmentFromPosition;
        public static bool MouseOver2DControl;
        public static bool MouseDownForCscanScolling;
        public static bool MouseDownForCscanZooming;
        public static bool MouseDownFor3DMovment_Move;
        public static bool MouseDownFor3DMovment_Rotate;
        public static bool MouseDownFor3DMovment_Zoom;

        public static bool SelectArea;
        public static bool ShowAreaSelection;
        public static bool ShowAreaSelection3D;
        public static bool Show3DAreaSelection;
        public static Point AreaRectangle_Start;
        public static Point AreaRectangle_End;
        public static Point AreaRectangle_Start_Previous;
        public static Point AreaRectangle_End_Previous;
        public static Rectangle SelectedAreaRectangle;
        public static RectangleF SelectedAreaRectangle_Draw;
        public static Rectangle Selected3DAreaRectangle;
        public static Rectangle Selected3DAreaRectangleSurroundingObjects;
        public static RectangleF Selected3DRectangle_Draw;

        #endregion
    }
}
