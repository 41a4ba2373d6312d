using System.Drawing;
using System.Windows.Forms;

namespace RMS_UI
{
    /// <summary>
    /// Stop-gap for SaveCScan, whose file (SaveCScan.cs) joins the build with the scan files: the
    /// C-scan window's area export and new scan call it. Delete this file when SaveCScan.cs is joined.
    /// </summary>
    class SaveCScan
    {
        public void SaveAreaToCSV(Rectangle Area, Common.ScanTravelDirection ScanDirection, float LowerLimit, float UpperLimit)
        {
            MessageBox.Show("Exporting an area to CSV is not available in this build.", Common.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Resets every selection rectangle and the drag start and end points to empty.
        /// </summary>
        public void ClearAreaSelections()
        {
            Common.Selected3DAreaRectangle = new Rectangle();
            Common.SelectedAreaRectangle_Draw = new RectangleF();
            Common.Selected3DAreaRectangleSurroundingObjects = new Rectangle();
            Common.Selected3DRectangle_Draw = new RectangleF();
            Common.SelectedAreaRectangle = new Rectangle();
            Common.AreaRectangle_Start = new Point();
            Common.AreaRectangle_End = new Point();
        }
    }
}
