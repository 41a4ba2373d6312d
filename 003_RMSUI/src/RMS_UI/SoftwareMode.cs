using Selrodex.SIMS.DependencyInjection;
using Selrodex.SIMS.DeviceManager;
using Selrodex.SIMS.DeviceManager.EventArguments;
using Selrodex.SIMS.MessageDisplayManager;
using Selrodex.SIMS.Scanners.ScannerConfigurators.ModeFocusChildren;
using Selrodex.SIMS.Scanners.Scanners_RMS;
using Selrodex.SIMS.Scanners.Scanners_RMS.ScannerImplementations;
using FTD2XX_NET;
using Microsoft.DirectX.DirectInput;
using Microsoft.Win32;
using System;
using System.Windows.Forms;
using UT;
using static RMS_UI.CommonEnums;

namespace RMS_UI
{
    /// <summary>
    /// Process-wide mode flags held in statics, so every form reads the same values without passing
    /// them around.
    /// </summary>
    public class SoftwareMode
    {
        /// <summary>
        /// Left at the enum's default value until something assigns a startup mode.
        /// </summary>
        public static RMS_Mode RMS_StartupMode;        
        /// <summary>
        /// Starts false, so beta behaviour stays off unless something sets this at runtime.
        /// </summary>
        public static bool IsBETA = false;               
    }


    /// <summary>
    /// One shared WindowAttributes record per tool window, kept in statics so every form sees the
    /// same layout settings.
    /// </summary>
    public class CommonWindows
    {

        /// <summary>
        /// WindowAttributes is a struct, so reading one of these fields into a local gives a copy;
        /// changes must be written back to the field itself to stick.
        /// </summary>
        public static WindowAttributes  AScan_Attributes = new WindowAttributes();
        public static WindowAttributes  CScan_Attributes = new WindowAttributes();
        public static WindowAttributes  UTSettings_Attributes = new WindowAttributes();
        public static WindowAttributes  Joystick_Attributes = new WindowAttributes();
        public static WindowAttributes  Video_Attributes = new WindowAttributes();
        public static WindowAttributes  Colour_Attributes = new WindowAttributes();
        public static WindowAttributes  Diagnostic_Attributes = new WindowAttributes();
        public static WindowAttributes  CScanSettings_Attributes = new WindowAttributes();
        public static WindowAttributes  InspectionDetails_Attributes = new WindowAttributes();
        public static WindowAttributes  Wizard_Attributes = new WindowAttributes();
        public static WindowAttributes  PaintBrushProbeScanning_Attributes = new WindowAttributes();
        /// <summary>
        /// Applies to all forms at once, not per window.
        /// </summary>
        public static bool LockWindows = false; //Boolean to lock all the formsto prevent them being dragged around!!

        //Use this for any window attributes that you want to set!!
        public struct WindowAttributes
        {
            public string Name;                 //Window name
            public int ID;                      //window ID
            public float InitialWindowOffset;       //Initial offset for window
            public Type ThisType;               //Type of window!!
            public int DefaultWidth;           //Default width for window
            public int DefaultHeight;          //Default height for window
            public bool Visible;                //Set visibility of window
        }
    }  //Class window for attributes etc.


    //Class for all common data that is shared across all forms!!
    class CommonDevices
    {
        /// <summary>
        /// Every member is static, so an instance holds nothing of its own.
        /// </summary>
        public CommonDevices()
        {
        }
        /// <summary>
        /// Each device and service is created once, when the class is first used, and shared by
        /// every form; code that swaps one of these fields changes it for the whole program.
        /// </summary>
        public static SignalAnalysis.FFT        FFT                     = new SignalAnalysis.FFT();
        public static RMS.AnalyseData           Analyse                 = new RMS.AnalyseData();
        /// <summary>
        /// The same scanner device object is shared by all forms, so state one form sets on it is
        /// seen by the others.
        /// </summary>
        public static UT.UT                     UTDevice                = new UT.UT();
        public static RMS.ScanControl           ScanControlClass        = new RMS.ScanControl();
        public static RMS.Calibration           Cal                     = new RMS.Calibration();
        public static ColourGradient            ColourClass             = new ColourGradient();
        /// <summary>
        /// A separate gradient from ColourClass, so B-scan colours can be set without touching the
        /// other display.
        /// </summary>
        public static ColourGradient            ColourClass_BScan       = new ColourGradient();
        public static RMS_Procedures            RMSProcedures           = new RMS_Procedures();
        public static CB_Procedures             CBProcedures            = new CB_Procedures();            
        /// <summary>
        /// The crawler and the box are separate FTDI USB device objects, each created once here.
        /// </summary>
        public static FTDI_USB.RMSCrawler       RMScrawler              = new FTDI_USB.RMSCrawler();
        public static FTDI_USB.RMSBox           RMSbox                  = new FTDI_USB.RMSBox();
    }
}
