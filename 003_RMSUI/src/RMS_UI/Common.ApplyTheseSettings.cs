namespace RMS_UI
{
    public static partial class Common
    {
        /// <summary>
        /// Applies the present settings to the parts that use them: the UT board's settings, the
        /// analysis of the C-scan, the C-scan drawing and the 3-D view (which callers name in
        /// this order when they pass true).
        /// </summary>
        public static void ApplyTheseSettings(bool UTSettings, bool AnalyseSettings, bool CScanDrawing, bool CScan3D)
        {
            if (UTSettings || AnalyseSettings)
                CommonDevices.ScanControlClass.ApplySettings_UTandAnalysis();
            if (AnalyseSettings)
                CommonDevices.ScanControlClass.ApplySettings_AnalyseCScanSettings();
            if (CScanDrawing || CScan3D)
                CommonDevices.ScanControlClass.ApplySettings_CscanDrawing();
        }
    }
}
