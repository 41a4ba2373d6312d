using RMS_UI;

namespace RMS
{
    /// <summary>
    /// Applies changed settings to the parts of the program that use them (through
    /// Common.ApplyTheseSettings).
    /// </summary>
    public class ScanControl
    {
        /// <summary>
        /// The C-scan views are rebuilt for the present scan and drawing settings and drawn again.
        /// </summary>
        public void ApplySettings_CscanDrawing()
        {
            Common.ResetSurfacesAndGrid = true;
            Common.RefreshCScan = true;
            CScanForm form = Program.ParentForm == null ? null : Program.ParentForm.ChildForm_CScanForm;
            if (form != null)
            {
                form.drawCscan1.InvokePaint();
                form.drawCscan3D1.Refresh_Full(false);
            }
        }

        /// <summary>
        /// The A-scan window reads its A-scan again as the present UT settings give it.
        /// </summary>
        public void ApplySettings_UTandAnalysis()
        {
            AScanForm form = Program.ParentForm == null ? null : Program.ParentForm.ChildForm_AScanForm;
            if (form != null)
            {
                form.DrawAscan1.AScanAnalysisAndUpdate(true);
            }
        }

        /// <summary>
        /// The layers follow the present scan size, steps and gates.
        /// </summary>
        public void ApplySettings_AnalyseCScanSettings()
        {
            CommonDevices.Analyse.applyAllSettings(false);
        }
    }
}
