using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace RMS_UI
{
    /// <summary>
    /// The 2-D C-scan view of the C-scan window: hosts the renderer (d3devCScan) on this control,
    /// scrolls with a drag, zooms with the wheel, selects areas, shows the A-scan of a clicked
    /// point and keeps the statistics of the scan or of the selected area.
    /// </summary>
    public partial class DrawCscan : UserControl
    {
        public RMS.DirectXCscan d3devCScan = new RMS.DirectXCscan();

        private Point m_MouseDownPoint;
        private Point m_LastMousePoint;
        private bool m_MouseDown;
        private bool m_Initialised;
        private const int MaximumListedPoints = 100;

        public DrawCscan()
        {
            InitializeComponent();
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            MouseWheel += DrawCscan_MouseWheel;
        }

        #region Drawing
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (Program.ParentForm != null)
            {
                m_Initialised = d3devCScan.InitializeCScanDirectX(this);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            InvokePaint();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (m_Initialised)
            {
                d3devCScan.ResetDrawing();
                InvokePaint();
            }
        }

        /// <summary>
        /// Draws one frame of the C-scan, on the UI thread, unless drawing is switched off.
        /// </summary>
        public void InvokePaint()
        {
            if (!m_Initialised || IsDisposed || !IsHandleCreated)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new Action(InvokePaint));
                return;
            }
            if (!Common.DrawCscan)
                return;
            if (Common.ResetSurfacesAndGrid)
            {
                Common.ResetSurfacesAndGrid = false;
                d3devCScan.ResetDrawing();
            }
            Common.Currently_DrawCscan = true;
            d3devCScan.Render();
            Common.Currently_DrawCscan = false;
        }

        /// <summary>
        /// Rebuilds the grid (when ResetSurfaces is set) and draws it again.
        /// </summary>
        public void RefreshDraw(bool ResetSurfaces, PointF Position)
        {
            if (ResetSurfaces)
                d3devCScan.ResetDrawing();
            Common.RefreshCScan = true;
            if (Position != PointF.Empty)
                UpdateCScanPosition(Position);
        }

        /// <summary>
        /// Draws again without changing the grid; while a scan runs only when Forced.
        /// </summary>
        public void ReDraw_Only(bool Forced)
        {
            if (Forced || !Common.DoScan)
                InvokePaint();
        }

        public void ResetScrollPosition()
        {
            d3devCScan.ResetScrollPosition();
        }

        public void ResetGridSize()
        {
            d3devCScan.setupGraphElements();
        }

        public void ResetDrawing()
        {
            d3devCScan.ResetDrawing();
        }
        #endregion

        #region Positions and the A-scan
        /// <summary>
        /// Puts the cross-hair and the reading on a scan position (mm).
        /// </summary>
        public void UpdateCScanPosition(PointF Position)
        {
            Common.CScanMousePosition = d3devCScan.ScreenPositionFromScan(Position);
            d3devCScan.tempCScanMouseOverPosition = Position;
            d3devCScan.GetThicknessReading(Position, Common.CurrentCScanLayer_2D);
            InvokePaint();
        }

        /// <summary>
        /// Locks (or frees) the A-scan on the present position.
        /// </summary>
        public void ChangeAScanLockSetting(bool Lock, bool CursorChangeRequired)
        {
            Common.LockOnThisAScan = Lock;
            lockAScanToolStripMenuItem.Checked = Lock;
            if (CursorChangeRequired)
                Cursor = Lock ? Cursors.NoMove2D : Cursors.Cross;
        }

        public void moveRMSandScanHeadToThisPosition_Enable(bool Enable)
        {
            moveRMSandScanHeadToThisPositionToolStripMenuItem.Enabled = Enable;
        }

        private void lockAScanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeAScanLockSetting(!Common.LockOnThisAScan, true);
        }

        private void selectAreaFor3DToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.ParentForm.ChildForm_CScanForm.SelectAreaFor3D();
        }

        private void resetZoomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Common.ZoomToFit = true;
            d3devCScan.DifferenceOfGridAndControlCentre = PointF.Empty;
            d3devCScan.ResetDrawing();
            InvokePaint();
        }

        /// <summary>
        /// Saves the whole C-scan of the shown layer as one image (PNG, JPEG or BMP by the name).
        /// </summary>
        private void saveImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "PNG image (*.png)|*.png|JPEG image (*.jpg)|*.jpg|Bitmap (*.bmp)|*.bmp", InitialDirectory = Common.DefaultDirectory_ScanResults })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                string extension = System.IO.Path.GetExtension(dialog.FileName).ToLowerInvariant();
                d3devCScan.TextureToBitmap(dialog.FileName, extension == ".jpg" ? ImageFormat.Jpeg : extension == ".bmp" ? ImageFormat.Bmp : ImageFormat.Png);
            }
        }

        /// <summary>
        /// Drives the crawler and the scan head to the scan position under the context menu.
        /// </summary>
        private void moveRMSandScanHeadToThisPositionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PointF target = d3devCScan.ScanPositionFromScreen(PointToClient(contextMenuStrip1.Bounds.Location));
            Point position = new Point((int)target.X, (int)target.Y);
            Point difference = new Point(position.X - Common.CScanHeadPositionX, position.Y - Common.CScanVirtualMotorYPos);
            CommonDevices.RMSProcedures.RMS_Move_To_This_Position2(Common.DirectionOfTravelCScan_DuringScan, difference, position, difference.X > 0);
        }
        #endregion

        #region Mouse
        private void DrawCscan_MouseMove(object sender, MouseEventArgs e)
        {
            Common.CScanMousePosition = e.Location;
            Common.MouseOver2DControl = true;
            if (m_MouseDown && Common.SelectArea)
            {
                SetSelectedArea(m_MouseDownPoint, e.Location);
            }
            else if (m_MouseDown && e.Button == MouseButtons.Left)
            {
                Common.MouseDownForCscanScolling = true;
                d3devCScan.XGridOffsetScroll += e.X - m_LastMousePoint.X;
                d3devCScan.YGridOffsetScroll += e.Y - m_LastMousePoint.Y;
            }
            m_LastMousePoint = e.Location;
            if (!Common.DoScan || Common.PauseScan)
                InvokePaint();
        }

        private void DrawCscan_MouseLeave(object sender, EventArgs e)
        {
            Common.MouseOver2DControl = false;
            InvokePaint();
        }

        private void DrawCscan_MouseDown(object sender, MouseEventArgs e)
        {
            m_MouseDown = e.Button == MouseButtons.Left;
            m_MouseDownPoint = m_LastMousePoint = e.Location;
            Common.CScanMousePosition = e.Location;
        }

        /// <summary>
        /// Ends a drag: a selection becomes the analysis or 3-D area; a click without a drag shows
        /// the A-scan and the reading of the clicked point.
        /// </summary>
        private void DrawCscan_MouseUp(object sender, MouseEventArgs e)
        {
            if (!m_MouseDown)
                return;
            m_MouseDown = false;
            Common.MouseDownForCscanScolling = false;
            CScanForm form = Program.ParentForm.ChildForm_CScanForm;
            if (Common.SelectArea)
            {
                SetSelectedArea(m_MouseDownPoint, e.Location);
                if (Common.ShowAreaSelection3D)
                {
                    Common.Selected3DAreaRectangle = Common.SelectedAreaRectangle;
                    Common.Selected3DRectangle_Draw = Common.SelectedAreaRectangle_Draw;
                    form.FinishAreaSelection();
                    form.drawCscan3D1.Refresh_Full(false);
                }
                else
                {
                    Common.AreaRectangle_Start_Previous = Common.AreaRectangle_Start;
                    Common.AreaRectangle_End_Previous = Common.AreaRectangle_End;
                    form.FinishAreaSelection();
                    form.radioButton4.Checked = true;
                    CalculateAreaStatistics(true);
                }
            }
            else if (Math.Abs(e.X - m_MouseDownPoint.X) < 3 && Math.Abs(e.Y - m_MouseDownPoint.Y) < 3)
            {
                PointF position = d3devCScan.ScanPositionFromScreen(e.Location);
                d3devCScan.GetThicknessReading(position, Common.CurrentCScanLayer_2D);
                d3devCScan.showAScan(position, false);
            }
            InvokePaint();
        }

        /// <summary>
        /// The area between two points of the control: in points of the layer (AreaRectangle_Start,
        /// _End and SelectedAreaRectangle) and in mm (SelectedAreaRectangle_Draw).
        /// </summary>
        private void SetSelectedArea(Point From, Point To)
        {
            PointF a = d3devCScan.ScanPositionFromScreen(From);
            PointF b = d3devCScan.ScanPositionFromScreen(To);
            Common.AreaRectangle_Start = new Point((int)(a.X / Common.CScan_SaveEveryPosition), (int)(a.Y / Common.CScan_VerticalIncrement));
            Common.AreaRectangle_End = new Point((int)(b.X / Common.CScan_SaveEveryPosition), (int)(b.Y / Common.CScan_VerticalIncrement));
            Common.SelectedAreaRectangle = Rectangle.FromLTRB(Math.Min(Common.AreaRectangle_Start.X, Common.AreaRectangle_End.X), Math.Min(Common.AreaRectangle_Start.Y, Common.AreaRectangle_End.Y),
                Math.Max(Common.AreaRectangle_Start.X, Common.AreaRectangle_End.X), Math.Max(Common.AreaRectangle_Start.Y, Common.AreaRectangle_End.Y));
            Common.SelectedAreaRectangle_Draw = RectangleF.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
        }

        /// <summary>
        /// The wheel zooms in or out around the point at the centre of the view.
        /// </summary>
        private void DrawCscan_MouseWheel(object sender, MouseEventArgs e)
        {
            d3devCScan.GetXandYCoordinatesFromGridOffsetScroll();
            SetZoom(d3devCScan.zoomFactor * (e.Delta > 0 ? 1.25 : 0.8));
        }

        /// <summary>
        /// Sets the zoom (1 = the grid as wide as the view) and keeps the centre of the view.
        /// </summary>
        public void SetZoom(double Zoom)
        {
            Common.ZoomToFit = false;
            Common.MouseDownForCscanZooming = true;
            d3devCScan.zoomFactor = Math.Max(0.1, Math.Min(20, Zoom));
            d3devCScan.ResetDrawing();
            Common.MouseDownForCscanZooming = false;
            InvokePaint();
        }
        #endregion

        #region Statistics
        public void CalculateGlobalStatistics()
        {
            Common.AreaStatisticsMode = StatisticsMode.Global;
            Rectangle all = new Rectangle(0, 0, (int)(Common.CScanWidth / Common.CScan_SaveEveryPosition), int.MaxValue / 2);
            ShowStatistics(all, "Scan");
        }

        public void CalculateAreaStatistics(bool RefreshMe)
        {
            Common.AreaStatisticsMode = StatisticsMode.Area;
            ShowStatistics(Common.SelectedAreaRectangle, "Area");
            if (RefreshMe)
                InvokePaint();
        }

        /// <summary>
        /// Finds the points of the shown layer in Area (in points of the layer) below the minimum
        /// and above the maximum limit, lists them in the C-scan window (lowest and highest first)
        /// and puts the statistics on Common.ClipboardText_Statistics.
        /// </summary>
        private void ShowStatistics(Rectangle Area, string Name)
        {
            int layer = Common.CurrentCScanLayer_2D;
            if (layer < 0 || layer >= RMS.AnalyseData.cScanBufferFiltered.Length)
                return;
            bool amplitude = layer + 1 < Common.GateList.Length && Common.GateList[layer + 1].GateType == GateType.Amplitude;
            AreaStatistics stats = Common.AreaStatistics;
            stats.Calculate(RMS.AnalyseData.cScanBufferFiltered[layer], Area, v => amplitude ? v : (float)Utilities.DisplayMesurment((decimal)v, false, false), MaximumListedPoints);

            CScanForm form = Program.ParentForm.ChildForm_CScanForm;
            string unit = amplitude ? "%" : Common.MeasurmentCurrentString;
            form.ClearStatisticsInformation();
            form.listBoxMinimum.Items.Add("Below " + stats.MinimumLimit + " " + unit + ": " + stats.CountBelow);
            foreach (Common.defect d in stats.MinimumList)
                form.listBoxMinimum.Items.Add(DefectText(d, unit));
            form.listBoxMaximum.Items.Add("Above " + stats.MaximumLimit + " " + unit + ": " + stats.CountAbove);
            foreach (Common.defect d in stats.MaximumList)
                form.listBoxMaximum.Items.Add(DefectText(d, unit));
            form.listBoxOtherStatistics.Items.Add(Name + " points: " + stats.Count);
            form.listBoxOtherStatistics.Items.Add("Minimum: " + stats.Minimum + " " + unit);
            form.listBoxOtherStatistics.Items.Add("Maximum: " + stats.Maximum + " " + unit);
            form.listBoxOtherStatistics.Items.Add("Mean: " + Math.Round(stats.Mean, 3) + " " + unit);

            Common.ClipboardText_Statistics = "";
            foreach (ListBox list in new[] { form.listBoxOtherStatistics, form.listBoxMinimum, form.listBoxMaximum })
            {
                foreach (object item in list.Items)
                    Common.ClipboardText_Statistics += item + Common.CrLf;
            }
        }

        private string DefectText(Common.defect Defect, string Unit)
        {
            return "X " + Utilities.DisplayMesurment((decimal)Defect.X, true, false) + ", Y " + Utilities.DisplayMesurment((decimal)Defect.Y, true, false)
                + ": " + Math.Round(Defect.Value, Utilities.DecimalPlaces()) + " " + Unit;
        }
        #endregion
    }
}
