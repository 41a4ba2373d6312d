using Microsoft.Win32;
using System;
using System.Windows.Forms;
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

}
