/*
 * Draws one A-scan as a yellow trace in a user control, with the gates of Common.GateList and a
 * line of position and peak text. AScanAnalysisAndUpdate can reload the samples through the C-scan
 * window's renderer, then finds the peak and invalidates so OnPaint draws the new state. Both
 * loading and the text read the shared Common C-scan mouse fields, so the C-scan view must set
 * them before a reload.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RMS;

namespace RMS_UI
{
    /// <summary>
    /// The A-scan of the A-scan window: the samples (0 to 255) of the A-scan at the C-scan's
    /// chosen position, its peak and the gates of Common.GateList (GateCoordinates in samples and
    /// sample values).
    /// </summary>
    public class DrawAscan : UserControl
    {
        public byte[] AScan;
        /// <summary>
        /// Chooses which temp file a reload reads; with NoFile a reload clears AScan and the empty
        /// view says there is no data.
        /// </summary>
        public AScanToUse FileToUse = AScanToUse.NoFile;
        /// <summary>
        /// Stays -1 when there are no samples or none is above zero.
        /// </summary>
        public int PeakIndex = -1;
        public int PeakAmplitude;
        private readonly Font m_Font = new Font("Arial", 9);

        public DrawAscan()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Black;
        }

        /// <summary>
        /// Finds the peak of the A-scan and draws it again; ReadAgain first reads the A-scan of the
        /// C-scan's chosen point from the file the C-scan view named.
        /// </summary>
        public void AScanAnalysisAndUpdate(bool ReadAgain)
        {
            if (ReadAgain)
            {
                // Raw and Proceesed each select a temp file; any other value gives null, which
                // clears AScan.
                string file = FileToUse == AScanToUse.Proceesed ? Common.SaveAScanReProcessedData_TempFile : FileToUse == AScanToUse.Raw ? Common.SaveAScanData_TempFile : null;
                CScanForm cScan = Program.ParentForm.ChildForm_CScanForm;
                // Linear_Y and Linear_X are summed into one index; a missing C-scan window also
                // leaves AScan null.
                AScan = file == null || cScan == null ? null : cScan.drawCscan1.d3devCScan.ReadAScan(file, Common.CScanMousePosition_Linear_Y + Common.CScanMousePosition_Linear_X);
            }
            PeakIndex = -1;
            PeakAmplitude = 0;
            for (int i = 0; AScan != null && i < AScan.Length; i++)
            {
                // Strict > keeps the first of equal maxima, e.g. samples 3, 9, 9 give index 1.
                if (AScan[i] > PeakAmplitude)
                {
                    PeakAmplitude = AScan[i];
                    PeakIndex = i;
                }
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // DrawLines needs at least two points, and xScale divides by Length - 1.
            if (AScan == null || AScan.Length < 2)
            {
                g.DrawString(FileToUse == AScanToUse.NoFile ? "No A-scan data" : "No A-scan at this position", m_Font, Brushes.White, 4, 4);
                return;
            }
            // X spans 0 to Width - 1; value 255 lands 19 px from the top, leaving room for the
            // text, e.g. Height 275 gives yScale 1 and 255 at y 19.
            float xScale = (float)(Width - 1) / (AScan.Length - 1), yScale = (Height - 20) / 255f;
            PointF[] trace = new PointF[AScan.Length];
            for (int i = 0; i < AScan.Length; i++)
                trace[i] = new PointF(i * xScale, Height - 1 - AScan[i] * yScale);
            g.DrawLines(Pens.Yellow, trace);
            for (int gate = 0; Common.GateList != null && gate < Common.GateList.Length; gate++)
            {
                Microsoft.DirectX.Vector2[] c = Common.GateList[gate].GateCoordinates;
                // Gate coordinates share the trace's sample and value units, so they use its
                // scales; a gate without a colour is drawn red.
                if (c != null && c.Length >= 2)
                    using (Pen pen = new Pen(Common.GateList[gate].Colour.IsEmpty ? Color.Red : Common.GateList[gate].Colour, 2))
                        g.DrawLine(pen, c[0].X * xScale, Height - 1 - c[0].Y * yScale, c[1].X * xScale, Height - 1 - c[1].Y * yScale);
            }
            // Peak is shown in percent of 255, e.g. 200 shows 78 %; Y divides Linear_Y by the row
            // width (at least 1) before scaling by the vertical increment.
            g.DrawString("X " + Utilities.DisplayMesurment((decimal)Common.CScanMousePosition_Linear_X * (decimal)Common.CScan_SaveEveryPosition, true, false)
                + "  Y " + Utilities.DisplayMesurment((decimal)(Common.CScanMousePosition_Linear_Y / Math.Max(1, (int)Common.CScanLinearWidth)) * (decimal)Common.CScan_VerticalIncrement, true, false)
                + " " + Common.MeasurmentCurrentString + "   Peak " + Math.Round(PeakAmplitude * 100.0 / 255) + " % at sample " + PeakIndex
                + "   Reading " + Common.CScanMeasurmentFromPosition, m_Font, Brushes.White, 4, 2);
        }
    }
}
