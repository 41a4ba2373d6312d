/*
 * Holds one shared instance each of the signal, ultrasonic, scan, calibration, colour, procedure
 * and USB device objects in public static fields, so every form works on the same objects; all of
 * them are created together when the class is first used.
 */
namespace RMS_UI
{
    //Class for all common data that is shared across all forms!!
    class CommonDevices
    {
        public CommonDevices()
        {
        }
        public static SignalAnalysis.FFT        FFT                     = new SignalAnalysis.FFT();
        public static RMS.AnalyseData           Analyse                 = new RMS.AnalyseData();
        public static UT.UT                     UTDevice                = new UT.UT();
        /// <summary>
        /// Common.ApplyTheseSettings applies new settings through this instance.
        /// </summary>
        public static RMS.ScanControl           ScanControlClass        = new RMS.ScanControl();
        public static RMS.Calibration           Cal                     = new RMS.Calibration();
        /// <summary>
        /// There are two separate gradients, so changing ColourClass leaves ColourClass_BScan as it
        /// was.
        /// </summary>
        public static ColourGradient            ColourClass             = new ColourGradient();
        public static ColourGradient            ColourClass_BScan       = new ColourGradient();
        public static RMS_Procedures            RMSProcedures           = new RMS_Procedures();
        public static CB_Procedures             CBProcedures            = new CB_Procedures();            
        public static FTDI_USB.RMSCrawler       RMScrawler              = new FTDI_USB.RMSCrawler();
        public static FTDI_USB.RMSBox           RMSbox                  = new FTDI_USB.RMSBox();
    }
}
