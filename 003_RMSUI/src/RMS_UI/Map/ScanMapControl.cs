/*
 * Draws a scaled plan of a scan layout in a WinForms user control and turns clicks on its
 * dimension labels into setting requests. On each paint, a background rectangle standing for the
 * head width is placed in the client area. CreateScanPaths turns the millimetre settings into
 * pixel strips using a pixels-per-millimetre factor, and DrawScans draws those strips, a start
 * marker and labelled dimension arrows. While drawing, the code stores a hit rectangle for each
 * arrow and label in fields, which ScanMapControl_MouseUp later tests to raise
 * OnSetupRegionMouseDown. Painting also runs a scan-width check that can raise
 * OnScanWidthChangeRequired. mmConv, TotalScanWidthRect and Canvas are shared across these steps,
 * so CreateScanPaths must run before anything that reads them.
 */
using RMS_UI.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace RMS_UI.Map
{
    public partial class ScanMapControl : UserControl
    {
        #region Cass Variables
        /// <summary>
        /// Supplies the background gradient, border and scan-arrow colours used while painting.
        /// </summary>
        private readonly ThemeControls _theme = new ThemeControls();
        MeasurementText measurementText = new MeasurementText();

        /// <summary>
        /// Identifies which setting a click or a scan-width correction refers to; the probe offset
        /// arrow and label map to ScanOffset.
        /// </summary>
        public enum SettingSelected
        {
            ScanWidth,
            ScanOffset,
            ProbeWidth,
            ProbeStep,
        };

        /// <summary>
        /// Placement keys for DimensionTextAndArrow: Left, Right and Centre set the horizontal text
        /// placement, and Bottom versus anything else sets the vertical placement.
        /// </summary>
        public enum StringPosition {Top, Bottom, Left, Right, Centre};

        bool DebugOutlines = false;

        /// <summary>
        /// The settings below are plain millimetre values whose setters do not invalidate the
        /// control, so a caller must call Repaint after changing them for the map to update.
        /// </summary>
        private double _RMSWidth = 450; // mm
        [System.ComponentModel.Description("RMS head Width in mm")]
        [System.ComponentModel.DefaultValue("450")]
        [System.ComponentModel.Editor("Double", "Double")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public double RMS_Head_Width { get { return _RMSWidth; } set { _RMSWidth = value; } }
        private double _ScanWidth = 200; // mm
        [System.ComponentModel.Description("RMS scan Width in mm")]
        [System.ComponentModel.DefaultValue("200")]
        [System.ComponentModel.Editor("Double", "Double")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public double RMS_ScanWidth { get { return _ScanWidth; } set { _ScanWidth = value; } }
        private double _ProbeWidth = 50; // mm
        [System.ComponentModel.Description("Probe Width in mm")]
        [System.ComponentModel.DefaultValue("50")]
        [System.ComponentModel.Editor("Double", "Double")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public double RMS_ProbeWidth { get { return _ProbeWidth; } set { _ProbeWidth = value; } }
        private double _ProbeStep = 50; // mm
        [System.ComponentModel.Description("Probe Step in mm")]
        [System.ComponentModel.DefaultValue("50")]
        [System.ComponentModel.Editor("Double", "Double")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public double RMS_ProbeStep { get { return _ProbeStep; } set { _ProbeStep = value; } }
        private double _ProbeCentre = 0; // mm
        [System.ComponentModel.Description("Probe Centre in mm")]
        [System.ComponentModel.DefaultValue("50")]
        [System.ComponentModel.Editor("Double", "Double")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public double RMS_ProbeCentre { get { return _ProbeCentre; } set { _ProbeCentre = value; } }
        private double _ProbeOffset = 0; // mm
        [System.ComponentModel.Description("Probe start offset in mm")]
        [System.ComponentModel.DefaultValue("0")]
        [System.ComponentModel.Editor("Double", "Double")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public double RMS_ProbeOffset { get { return _ProbeOffset; } set { _ProbeOffset = value; } }
        private double _RMS_Vertical_Inc = 2; // mm
        [System.ComponentModel.Description("Forward Increment in mm")]
        [System.ComponentModel.DefaultValue("2")]
        [System.ComponentModel.Editor("Double", "Double")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public double RMS_Vertical_Inc { get { return _RMS_Vertical_Inc; } set { _RMS_Vertical_Inc = value; } }
        private double _RMS_Travel_Length = 500; // mm
        [System.ComponentModel.Description("RMS Travel Distance in mm")]
        [System.ComponentModel.DefaultValue("500")]
        [System.ComponentModel.Editor("Double", "Double")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public double RMS_Travel_Length { get { return _RMS_Travel_Length; } set { _RMS_Travel_Length = value; } }
        private Common.ScanStyle _RMS_ScanStyle = Common.ScanStyle.Raster_PaintBrush_Forward;
        [System.ComponentModel.Description("RMS Scan pattern style")]
        [System.ComponentModel.DefaultValue("Common.ScanStyle.Raster_PaintBrush_Forward")]
        [System.ComponentModel.Editor("Common.ScanStyle", "Common.ScanStyle")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public Common.ScanStyle RMS_ScanStyle { get { return _RMS_ScanStyle; } set { _RMS_ScanStyle = value; } }
        private Common.CombScanning _CombScanning;
        [System.ComponentModel.Description("RMS Comb pattern style")]
        [System.ComponentModel.DefaultValue("Common.CombScanning.Comb_Off")]
        [System.ComponentModel.Editor("Common.CombScanning", "Common.CombScanning")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public Common.CombScanning RMS_CombScanning { get { return _CombScanning; } set { _CombScanning = value; } }

        private double MarginPercentageHorizontal = 0.1; // %10
        private double MarginPercentageVertical = 0.1; // %10
        private int ArrowHeight = 20;
        private int ArrowWidth_Scan = 7;
        private int ArrowWidth_Dimensions = 7;
        private int ArrowWidth_Dimensions_Side = 1;

        public bool InvertScanPattern = false;

        /// <summary>
        /// Hit areas for the dimension arrows, rebuilt on every DrawScans and read by
        /// ScanMapControl_MouseUp, so clicks always match the most recent paint.
        /// </summary>
        RectangleF Touch_ScanWidthRectangle;
        RectangleF Touch_ScanProbeStepRectangle;
        RectangleF Touch_ProbeOffsetRectangle;
        RectangleF Touch_ProbeWidthRectangle;

        /// <summary>
        /// Hit areas for the label text, taken from the rectangles that DimensionTextAndArrow
        /// returns.
        /// </summary>
        RectangleF Touch_ScanWidthRectangle_Text;
        RectangleF Touch_ScanProbeStepRectangle_Text;
        RectangleF Touch_ProbeOffsetRectangle_Text;
        RectangleF Touch_ProbeWidthRectangle_Text;

        Color RMS_ScanWidth_Col1 = Color.White;
        Color RMS_ScanWidth_Col2 = Color.LightGray;
        Color RMS_ScanFill_Col1 = Color.DarkGray;
        Color RMS_ScanFill_Col2 = Color.LightGray;

        /// <summary>
        /// Pixels per millimetre, equal to the background width divided by RMS_Head_Width; it stays
        /// 0 until CreateScanPaths has run with a non-degenerate canvas.
        /// </summary>
        double mmConv = 0;
        /// <summary>
        /// Span from the first strip's left edge to the last strip's right edge, one ArrowHeight
        /// tall and sitting just above the strips; it is set in CreateScanPaths and drawn as the
        /// scan-width dimension.
        /// </summary>
        RectangleF TotalScanWidthRect = new RectangleF();
        /// <summary>
        /// Client area captured by DrawScans just before CreateScansAndCheckScanWidth reads it.
        /// </summary>
        Rectangle Canvas;

        RMSScanCalculations RMSCalcs = new RMSScanCalculations();
        double MinimumInternalArrowSize = 0;

        /// <summary>
        /// Raised from ScanMapControl_MouseUp, once for each hit area the click falls inside.
        /// </summary>
        public delegate void SettingRegionPressed(SettingSelected settingSelected);
        public event SettingRegionPressed OnSetupRegionMouseDown;

        /// <summary>
        /// Raised when the scan-width check returns a different positive value; the value passed is
        /// rounded up to a whole number.
        /// </summary>
        public delegate void SettingChanged(SettingSelected settingSelected, double NewValue);
        public event SettingChanged OnScanWidthChangeRequired;

        /// <summary>
        /// Fixed strip-head depth in millimetres, used to size the start marker and to drop the
        /// probe-width arrow below the first strip.
        /// </summary>
        int ProbeHeightInMM = 20;

        #endregion
        public ScanMapControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Will create a rectangle based on the canvas area, for which to be painted
        /// </summary>
        private Rectangle GetRMSScanRectange(Rectangle Canvas)
        {
            double CanvasWidth = Canvas.Width;
            double CanvasHeight = Canvas.Height;
            // Fixed margins leave 25% on each side, 20% above and 30% below. For the 522x338
            // default size this gives W = 261, H = 169, x = 130.5 and y = 67.6, so the result is
            // (130, 67, 261, 169).
            double MarginPersentageHorizontal_Start = 0.25;
            double MarginPercentageHorizontal_End = 0.25;
            double MarginPersentageVertical_Start = 0.2f;
            double MarginPercentageVertical_End = 0.30f;

            double W = CanvasWidth * (1.0 - MarginPersentageHorizontal_Start - MarginPercentageHorizontal_End);
            double H = CanvasHeight * (1.0 - MarginPersentageVertical_Start - MarginPercentageVertical_End);

            // Both sizes are clamped to at least 1 px, which callers treat as the sign of a canvas
            // too small to draw on.
            if (W < 1)
            {
                W = 1;
            }
            if (H < 1)
            {
                H = 1;
            }

            double x = CanvasWidth * MarginPersentageHorizontal_Start;
            double y = CanvasHeight * MarginPersentageVertical_Start;

            return new Rectangle((int)x, (int)y, (int)W, (int)H);
        }


        /// <summary>
        /// Refresh invalidates the control and paints it straight away, so the map and the hit
        /// areas reflect the current settings by the time this returns.
        /// </summary>
        public void Repaint()
        {
            this.Refresh();
        }
        private void ScanMapControl_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                var g = e.Graphics;
                // The whole client area is cleared first, because everything below is redrawn from
                // scratch on each paint.
                g.Clear(Color.White);
                var r = this.ClientRectangle;
                var RectBG = GetRMSScanRectange(r);
                // GetRMSScanRectange clamps width and height to at least 1, so this only returns
                // early when both have collapsed to that minimum, as on a zero-sized client area.
                if (RectBG.Width <= 1 && RectBG.Height <= 1)
                {
                    return;
                }

                // A 90-degree gradient runs top to bottom, from the highlight grey to the dark
                // grey, across the head-width background.
                var bgBrush = new LinearGradientBrush(RectBG, _theme.colour_Grey_Highlight, _theme.colour_Grey_Dark,90f);
                g.FillRectangle(bgBrush, RectBG);
                bgBrush.Dispose();

                Pen blueLine = new Pen(_theme.colour_Orange_Highlight, 2);
                blueLine.DashPattern = new float[] { 2, 1 };

                g.DrawRectangle(blueLine, RectBG);
                blueLine.Dispose();
                // Scan strips and dimensions are drawn over the background; DrawScans also
                // recomputes the layout and rebuilds the hit areas.
                DrawScans(g, e);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Builds one rectangle per tractor move, each one probe step further right, with angles
        /// alternating InitialAngle, +180, +360 and so on so that neighbouring strips point in
        /// opposite directions. It also sets mmConv and TotalScanWidthRect as side effects.
        /// </summary>
        public List<ScanRectangle> CreateScanPaths(Rectangle Canvas, float InitialAngle)
        {
            List<ScanRectangle> rectScans = new List<ScanRectangle>();
            rectScans.Clear();
            // The number of moves comes from RMSScanCalculations, based on the scannable head
            // length and the current width, step and offset settings.
            int NumberOfTractorMoves = RMSCalcs.CalcNumberOfTractorMoves_Whole((int)Common.LengthOfScanHeadScanable, RMS_ScanWidth, RMS_ProbeWidth, RMS_ProbeStep, RMS_ProbeOffset);

            Rectangle RectBG = GetRMSScanRectange(Canvas);
            // Uses the same degenerate-canvas test as the paint handler; in that case mmConv and
            // TotalScanWidthRect keep their earlier values.
            if (RectBG.Width <= 1 && RectBG.Height <= 1)
            {
                return new List<ScanRectangle>();
            }
            
            // With the example background of 261 px and a 450 mm head, mmConv = 0.58 px/mm.
            mmConv = (double)RectBG.Width / RMS_Head_Width;
            // The first strip is centred on the probe offset, measured from the background's left
            // edge. With offset 0 and a 50 mm probe: 130 + 0.58 * (0 - 25) = 115.5.
            double x = RectBG.Left + mmConv * (RMS_ProbeOffset - RMS_ProbeWidth / 2d);
            // Strips start a quarter of the way down the background and take the remaining three
            // quarters of its height. In the example that is y = 67 + 43 = 110 and L =
            // ceil(126.75) = 127.
            double y = RectBG.Top + Math.Ceiling((double)RectBG.Height * 0.25);
            double w = mmConv * RMS_ProbeStep;

            if (w < 1)
            {
                w = 1;
            }

            double W = mmConv * RMS_ProbeWidth;
            double L = Math.Ceiling((double)(RectBG.Height * 0.75f));

            if (W < 1)
            {
                W = 1;
            }
            if (L < 1)
            {
                L = 1;
            }

            RectangleF rect = new Rectangle((int)x, (int)y, (int)W, (int)L);
            var Angle = InitialAngle;
            double ScanWidthPixels_Total = 0;

            // The scan-width dimension sits one ArrowHeight above the first strip, inside the
            // background area.
            TotalScanWidthRect.X = rect.Left;
            TotalScanWidthRect.Y = rect.Y - ArrowHeight;
            TotalScanWidthRect.Height = ArrowHeight;
            // Steps between strips plus one extra strip width beyond the last step. With 29 px
            // strips and steps this is 29 * N + 0 for N moves.
            TotalScanWidthRect.Width = (int)(mmConv * RMS_ProbeStep * NumberOfTractorMoves + (rect.Width - mmConv * RMS_ProbeStep));

            // Every strip is checked against the right-hand limit before it is stored, then
            // shifted by one step for the next iteration.
            for (int i = 0; i < NumberOfTractorMoves; i++)
            {
                // Despite its name, this holds millimetres: the background width plus one strip
                // width, converted back from pixels. In the example (261 + 29) / 0.58 = 500.
                ScanWidthPixels_Total = Math.Ceiling((RectBG.Width + rect.Width ) / mmConv);
                // Tests whether this strip's right edge, measured in millimetres from the first
                // strip's unrounded x, has reached that limit.
                if(Math.Ceiling((rect.X - x + rect.Width) / mmConv) >= ScanWidthPixels_Total)
                {
                    // A strip that reaches the limit is pulled back so its right edge sits at the
                    // limit, which puts its centre about at the background's right edge plus the
                    // offset. Later strips are clamped to the same place, so they stack on top of
                    // it.
                    double A = (x + ScanWidthPixels_Total * mmConv);
                    double D = rect.Width;
                    rect.X = (float)(Math.Abs(A) - D);
                    TotalScanWidthRect.Width = (float)(ScanWidthPixels_Total * mmConv);
                }
                ScanRectangle tmp = new ScanRectangle();
                tmp.RectangleOutline = rect;
                tmp.AngleDegrees = Angle;
                rectScans.Add(tmp);
                rect.X += (float)w;
                // Adding 180 degrees makes DrawScan rotate every other strip about its centre,
                // reversing the direction of its arrow.
                Angle += 180;
            }
            return rectScans;
        }

        /// <summary>
        /// Asks RMSScanCalculations for a corrected scan width based on the probe width, step and
        /// offset, and raises OnScanWidthChangeRequired only if the result is positive and differs
        /// from RMS_ScanWidth. For example, 201.3 would be sent as 202.
        /// </summary>
        public void CheckScanWidthIsMultipleWithDialog()
        {
            RMSScanCalculations RMSCalcs = new RMSScanCalculations();
            
            double scanwidth = RMSCalcs.ScanWidthIsMultipleWithDialog_Data_Entry(RMS_ScanWidth, RMS_ProbeWidth, RMS_ProbeStep, RMS_ProbeOffset);
            if (scanwidth != RMS_ScanWidth && scanwidth > 0)
            {
                OnScanWidthChangeRequired(SettingSelected.ScanWidth, Math.Ceiling(scanwidth));
            }
        }
        /// <summary>
        /// Always builds strips from the stored Canvas with a starting angle of 0, then runs the
        /// scan-width check, so any correction request is raised during painting.
        /// </summary>
        public List<ScanRectangle> CreateScansAndCheckScanWidth()
        {
            List<ScanRectangle> scans = CreateScanPaths(Canvas, 0);
            CheckScanWidthIsMultipleWithDialog();

            return scans;
        }


        public void DrawScans(System.Drawing.Graphics g, System.Windows.Forms.PaintEventArgs e)
        {
            // Canvas must be set here because CreateScansAndCheckScanWidth reads it, and the code
            // after that call relies on the mmConv it sets.
            Canvas = this.ClientRectangle;
            

            List<ScanRectangle> scans = CreateScansAndCheckScanWidth();

            Brush OrangeNormal = new SolidBrush(Color.Orange);

            // The start-marker block is one probe width wide and 20 mm deep. At 0.58 px/mm that is
            // ceil(29) = 29 by ceil(11.6) = 12.
            double ActiveZoneWidth = Math.Ceiling(mmConv * RMS_ProbeWidth);
            double ActiveZoneHeight = Math.Ceiling(mmConv * ProbeHeightInMM);

            if (ActiveZoneWidth < 1)
            {
                ActiveZoneWidth = 1;
            }
            if (ActiveZoneHeight < 1)
            {
                ActiveZoneHeight = 1;
            }

            // Every hit area is cleared before the early return. An empty rectangle never
            // intersects the 1x1 mouse rectangle, so clicks do nothing while no strips are drawn.
            Touch_ScanWidthRectangle = Touch_ScanProbeStepRectangle = Touch_ProbeOffsetRectangle = Touch_ProbeWidthRectangle = RectangleF.Empty;
            Touch_ScanWidthRectangle_Text = Touch_ScanProbeStepRectangle_Text = Touch_ProbeOffsetRectangle_Text = Touch_ProbeWidthRectangle_Text = RectangleF.Empty;
            if (scans.Count == 0)
            {
                OrangeNormal.Dispose();
                return;
            }
            // Anchored at the first strip's top-left corner; only its width is used later, as the
            // start marker's size.
            Rectangle RectangleBoard = new Rectangle((int)scans.First().RectangleOutline.X, (int)scans.First().RectangleOutline.Y, (int)ActiveZoneWidth, (int)ActiveZoneHeight);
            // Alpha 128 makes the strip fill half transparent, so strips that overlap or stack
            // show darker.
            Brush GreyTransparent = new SolidBrush(Color.FromArgb(128, 128, 128, 128));
            Pen BlackPen = new Pen(Color.Black);

            for (int i = 0; i < scans.Count; i++)
            {
                DrawScan(g, scans[i].RectangleOutline, RectangleBoard, scans[i].AngleDegrees, BlackPen, GreyTransparent);
                // Runs on the last pass so the start marker and probe-step arrow are drawn over
                // all strips; with a single strip, neither is drawn.
                if (i == scans.Count - 1 && scans.Count> 1)
                {
                    DrawStartIndicator(g, scans[0].RectangleOutline, RectangleBoard, scans[0].AngleDegrees, BlackPen, OrangeNormal);
                    string label = "Probe Step (" + measurementText.ChangeMeasurmentTextBox(RMS_ProbeStep) + " " + Common.MeasurmentCurrentString + ")";

                    Touch_ScanProbeStepRectangle.X = scans[i].RectangleOutline.Left;
                    Touch_ScanProbeStepRectangle.Y = scans[i].RectangleOutline.Bottom;
                    // Starts at the last strip's left edge and is one probe step wide, just below
                    // the strips.
                    Touch_ScanProbeStepRectangle.Width = Convert.ToInt32((mmConv * RMS_ProbeStep));
                    Touch_ScanProbeStepRectangle.Height = ArrowHeight;

                    Touch_ScanProbeStepRectangle_Text = DimensionTextAndArrow(g, Touch_ScanProbeStepRectangle, 0, Pens.Black, label, StringPosition.Left, StringPosition.Bottom);
                    // Inflating widens the hit area by 50 px and deepens it by 20 px on each side,
                    // making it easier to tap than the thin arrow.
                    Touch_ScanProbeStepRectangle.Inflate(50, 20);

                    DrawDebugOutlines(g, Touch_ScanProbeStepRectangle);
                }
                // The probe-width and probe-offset dimensions are both drawn under the first
                // strip.
                if (i == 0)
                {
                    string label1 = "Probe Active Width (" + measurementText.ChangeMeasurmentTextBox(RMS_ProbeWidth) + " " + Common.MeasurmentCurrentString + ")";
                    Touch_ProbeWidthRectangle.X = scans[i].RectangleOutline.Left;
                    // Dropped below the strip by half the strip-head depth in pixels; in the
                    // example (int)(11.6 / 2) = 5.
                    Touch_ProbeWidthRectangle.Y = scans[i].RectangleOutline.Bottom + (int)((mmConv * ProbeHeightInMM) / 2);
                    Touch_ProbeWidthRectangle.Width = Convert.ToInt32(scans[i].RectangleOutline.Width);
                    Touch_ProbeWidthRectangle.Height = ArrowHeight;

                    Touch_ProbeWidthRectangle_Text = DimensionTextAndArrow(g, Touch_ProbeWidthRectangle, 0, Pens.Black, label1, StringPosition.Centre, StringPosition.Bottom);
                    Touch_ProbeWidthRectangle.Inflate(50, 0);

                    DrawDebugOutlines(g, Touch_ProbeWidthRectangle);

                    string label2 = "Probe Offset (" + measurementText.ChangeMeasurmentTextBox(RMS_ProbeOffset) + " " + Common.MeasurmentCurrentString + ")";
                    // The offset dimension runs from the background's left edge and sits below the
                    // probe-width label, using the text rectangle that call returned.
                    Touch_ProbeOffsetRectangle.X = GetRMSScanRectange(Canvas).Left;
                    Touch_ProbeOffsetRectangle.Y = Touch_ProbeWidthRectangle_Text.Bottom;

                    // An offset of zero or less gets a 1 px width, which DrawBoundsArrow then
                    // draws as two inward-pointing arrows.
                    if (RMS_ProbeOffset > 0 )
                    {
                        Touch_ProbeOffsetRectangle.Width = (int)(mmConv * RMS_ProbeOffset);
                    }
                    else
                    {
                        Touch_ProbeOffsetRectangle.Width = 1;
                    }

                    Touch_ProbeOffsetRectangle.Height = ArrowHeight * 2;

                    // The offset hit area is not inflated, unlike the other arrow hit areas.
                    Touch_ProbeOffsetRectangle_Text = DimensionTextAndArrow(g, Touch_ProbeOffsetRectangle, 0, Pens.Black, label2, StringPosition.Centre, StringPosition.Bottom);
                }
            }

            string label3 = "Scan Width (" + measurementText.ChangeMeasurmentTextBox(RMS_ScanWidth) + " " + Common.MeasurmentCurrentString + ")";
            // The label is placed above the span that CreateScanPaths computed, and the returned
            // rectangle becomes its text hit area.
            Touch_ScanWidthRectangle_Text = DimensionTextAndArrow(g, TotalScanWidthRect, 0, Pens.Black, label3, StringPosition.Centre, StringPosition.Top);
            Touch_ScanWidthRectangle = TotalScanWidthRect;
            Touch_ScanWidthRectangle.Inflate(50, 20);

            DrawDebugOutlines(g, Touch_ScanWidthRectangle);
            DrawDebugOutlines(g, TotalScanWidthRect);

            string label4 = "RMS Head Width (" + measurementText.ChangeMeasurmentTextBox(RMS_Head_Width) + " " + Common.MeasurmentCurrentString + ")";
            Rectangle TotalRectangle = new Rectangle();
            // The head-width dimension runs across the full background, one ArrowHeight above its
            // top edge.
            TotalRectangle.X = GetRMSScanRectange(Canvas).Left;
            TotalRectangle.Y = GetRMSScanRectange(Canvas).Top - ArrowHeight;
            TotalRectangle.Width = GetRMSScanRectange(Canvas).Width;
            TotalRectangle.Height = ArrowHeight;
            // The head-width label is drawn without a hit area of its own.
            DimensionTextAndArrow(g, TotalRectangle, 0, Pens.Black, label4, StringPosition.Centre, StringPosition.Top);
            OrangeNormal.Dispose();
            GreyTransparent.Dispose();
            BlackPen.Dispose();
            
        }
        public void DrawProbe()
        {
        }

        /// <summary>
        /// Outlines a hit or text rectangle in red, but only when DebugOutlines is set.
        /// </summary>
        private void DrawDebugOutlines(Graphics g, RectangleF r)
        {
            if (DebugOutlines)
            {
                g.DrawRectangle(new Pen(Color.Red), Rectangle.Round(r));
            }
        }

        /// <summary>
        /// Draws on a Graphics obtained outside the paint cycle, so the text stays visible only
        /// until the next repaint clears it.
        /// </summary>
        private void DrawDebugString(String txt)
        {
            if (DebugOutlines)
            {
                Font fnt = new Font("Arial", 10);
                Graphics g = this.CreateGraphics();
                g.DrawString(txt, fnt, new SolidBrush(Color.Red), 1, 1);
                g.Dispose();
            }
        }

        /// <summary>
        /// Rotates about the strip's centre, so an angle of 180 flips the arrow to point down while
        /// leaving the rectangle in place. Assigning g.Transform replaces any current transform,
        /// and the reset afterwards keeps later drawing unrotated. ProbeRect is not used.
        /// </summary>
        public void DrawScan(Graphics g, RectangleF ScanRect, RectangleF ProbeRect, float angle, Pen BorderPen, Brush FillBrush)
        {
            using (var m = new Matrix())
            {
                m.RotateAt(angle,new PointF((((ScanRect.Left + ScanRect.Width/2))),(((ScanRect.Top + ScanRect.Height / 2)))));
                g.Transform = m;
                g.FillRectangle(FillBrush, Rectangle.Round(ScanRect));
                g.DrawRectangle(BorderPen, Rectangle.Round(ScanRect));
                DrawScanArrow(g, ScanRect, _theme.colour_Orange_Dark);

                g.ResetTransform();
            }
        }
        /// <summary>
        /// Uses the same rotation about the strip centre, so at 180 degrees the scan start point at
        /// the bottom centre maps to the top centre, placing the marker where that strip begins.
        /// </summary>
        public void DrawStartIndicator(Graphics g, RectangleF ScanRect, RectangleF ProbeRect, float angle, Pen BorderPen, Brush FillBrush)
        {
            using (var m = new Matrix())
            {
                m.RotateAt(angle, new PointF((((ScanRect.Left + ScanRect.Width / 2))), (((ScanRect.Top + ScanRect.Height / 2)))));
                g.Transform = m;

                Point Origin = ScanStart(ScanRect);
                DrawStartIndicator(g, Origin, (int)ProbeRect.Width, BorderPen, FillBrush);

                g.ResetTransform();
            }
        }
        /// <summary>
        /// The arrow runs from the strip's bottom centre to 3 px below its top, with its head at
        /// the top end. Its width is a fifth of the strip width, rounded up and at least 1; for
        /// example 29 / 5 gives 6. The shared ArrowWidth_Scan field is overwritten on each call.
        /// </summary>
        public Point DrawScanArrow(Graphics g, RectangleF RectangleBoundary, Color color)
        {
            ArrowWidth_Scan = (int)Math.Ceiling(RectangleBoundary.Width / 5.0);
            if (ArrowWidth_Scan < 1)
            {
                ArrowWidth_Scan = 1;
            }

            Pen pen = new Pen(color, ArrowWidth_Scan);
            pen.StartCap = LineCap.Flat;
            pen.EndCap = LineCap.ArrowAnchor;
            Point Start = ScanStart(RectangleBoundary);
            Point End = ScanEnd(RectangleBoundary);

            g.DrawLine(pen, Start, End);
            pen.Dispose();

            return Start;
        }
        public Point ScanStart(RectangleF ScanRectangle)
        {
            return new Point((int)((ScanRectangle.X + ScanRectangle.Width / 2)), (int)ScanRectangle.Bottom);
        }
        public Point ScanEnd(RectangleF ScanRectangle)
        {
            // Stops 3 px short of the top edge so the arrowhead stays inside the strip's outline.
            return new Point((int)((ScanRectangle.X + ScanRectangle.Width / 2)), (int)(ScanRectangle.Top + 3));
        }
        /// <summary>
        /// Draws a block Diameter wide and Diameter/2 high, centred on Position. It sets the
        /// caller's pen width to 1, and that change persists after the call.
        /// </summary>
        public void DrawStartIndicator(Graphics g, Point Position, int Diameter, Pen Outline, Brush FillBrush)
        {
            Outline.Width = 1;

            Rectangle rect = new Rectangle((int)((Position.X) - Diameter / 2f), (int)((Position.Y) - Diameter / 4f), Diameter, (int)(Diameter / 2));
            g.FillRectangle(FillBrush, rect);
            g.DrawRectangle(Outline, rect);
        }
        /// <summary>
        /// Strips narrower than 50 mm in pixels get two 30 px lines drawn from outside each edge,
        /// with their arrowheads on the edges. Wider ones get a dashed line across the middle with
        /// arrowheads at both ends.
        /// </summary>
        public void DrawBoundsArrow(Graphics g, RectangleF RectangleBoundary)
        {
            Pen pen = new Pen(Color.Black, ArrowWidth_Dimensions);
            pen.StartCap = LineCap.ArrowAnchor;
            pen.EndCap = LineCap.ArrowAnchor;
            // The threshold scales with mmConv, so it matches 50 mm at any control size.
            if (RectangleBoundary.Width < (mmConv * 50))
            {
                pen.StartCap = LineCap.Flat;
                Point Start, End;
                int offset = 30;
                Start = new Point((int)(RectangleBoundary.Left - offset), (int)(RectangleBoundary.Top + RectangleBoundary.Height / 2));
                End = new Point((int)RectangleBoundary.Left, (int)(RectangleBoundary.Top + RectangleBoundary.Height / 2));
                g.DrawLine(pen, Start, End);

                Start = new Point((int)(RectangleBoundary.Right + offset), (int)(RectangleBoundary.Top + RectangleBoundary.Height / 2));
                End = new Point((int)RectangleBoundary.Right, (int)(RectangleBoundary.Top + RectangleBoundary.Height / 2));
                g.DrawLine(pen, Start, End);
            }
            else
            {
                pen.DashPattern = new float[] { 3.0F, 1.0F };
                Point Start = new Point((int)RectangleBoundary.Left, (int)(RectangleBoundary.Top + RectangleBoundary.Height / 2));
                Point End = new Point((int)RectangleBoundary.Right, (int)(RectangleBoundary.Top + RectangleBoundary.Height / 2));

                g.DrawLine(pen, Start, End);
            }
            pen.Dispose();
        }
        public void DrawSideLines(Graphics g, RectangleF RectangleBoundary)
        {
            Pen pen = new Pen(Color.Black, ArrowWidth_Dimensions_Side);
            pen.DashPattern = new float[] { 1.0F, 1.0F };
            pen.StartCap = LineCap.Flat;
            pen.EndCap = LineCap.Flat;

            // Each dotted edge line is shortened by 1 px at both ends, unless the rectangle is
            // under 3 px tall, in which case it is drawn full height.
            int shrinkLines = 1;
            if (Math.Abs(RectangleBoundary.Top - RectangleBoundary.Bottom) < shrinkLines + 2)
            {
                shrinkLines = 0;
            }
            Point Top = new Point((int)RectangleBoundary.Left, (int)RectangleBoundary.Top + shrinkLines);
            Point Bottom = new Point((int)RectangleBoundary.Left, (int)RectangleBoundary.Bottom - shrinkLines);
            g.DrawLine(pen, Top, Bottom);

            Top = new Point((int)RectangleBoundary.Right, (int)RectangleBoundary.Top + shrinkLines);
            Bottom = new Point((int)RectangleBoundary.Right, (int)RectangleBoundary.Bottom - shrinkLines);
            g.DrawLine(pen, Top, Bottom);
            pen.Dispose();
        }
        /// <summary>
        /// Draws the arrow and edge lines on the given rectangle, then moves a copy of it to lay
        /// out the text, and returns that copy as the label's hit area. It keeps the input height,
        /// normally ArrowHeight. Every caller here passes an angle of 0.
        /// </summary>
        public RectangleF DimensionTextAndArrow(Graphics g, RectangleF r, float angle, Pen BorderPen, String Text, StringPosition strPositionSide, StringPosition stringPositionVertical)
        {

            using (var m = new Matrix())
            {
                m.RotateAt(angle, new PointF((((r.Left + r.Width / 2))), (((r.Top + r.Height / 2)))));
                g.Transform = m;
                DrawBoundsArrow(g, r);
                DrawSideLines(g, r);
                Text = Text.Trim();
                StringFormat format = new StringFormat(StringFormatFlags.NoClip);
                Font fnt = new Font("Ariel", 12);
                SizeF StringSize = g.MeasureString(Text, fnt);

                // Centre widens the text box by 300 px while keeping it centred; for example, a 29
                // px box at X becomes 329 px wide at X - 150.
                if (strPositionSide == StringPosition.Centre)
                {
                    format.LineAlignment = StringAlignment.Center;
                    format.Alignment = StringAlignment.Center;
                    r.Width += 300;
                    r.X -= 150;
                }
                else if (strPositionSide == StringPosition.Left)
                {
                    // Left keeps the left edge and widens the box 300 px to the right.
                    format.LineAlignment = StringAlignment.Near;
                    format.Alignment = StringAlignment.Near;
                    r.Width += 300;
                }
                else if (strPositionSide == StringPosition.Right)
                {
                    // Right moves the box left by the text width and sets its width to that, so
                    // the text ends at the original left edge.
                    format.LineAlignment = StringAlignment.Far;
                    format.Alignment = StringAlignment.Far;
                    r.X -= (int)Math.Ceiling(StringSize.Width);
                    r.Width = (int)Math.Ceiling(StringSize.Width);
                }

                // Bottom moves the text 1.2 font heights down; every other value moves it the same
                // distance up.
                if (stringPositionVertical == StringPosition.Bottom)
                {
                    r.Y += fnt.Height*1.2f;
                }
                else //Top
                {
                    r.Y -= (int)(fnt.Height * 1.2f);
                }
                DrawDebugOutlines(g, r);
                Brush textBrush = new SolidBrush(Color.Black);
                g.DrawString(Text, fnt, textBrush, Rectangle.Round(r), format);
                textBrush.Dispose();
                fnt.Dispose();
                format.Dispose();
                g.ResetTransform();
            }
            return r;
        }
        /// <summary>
        /// Every hit area is tested independently, so one click can raise OnSetupRegionMouseDown
        /// several times, for example for both the arrow and the label of one setting when their
        /// inflated areas overlap.
        /// </summary>
        private void ScanMapControl_MouseUp(object sender, MouseEventArgs e)
        {
            String pt = e.X.ToString() + ", " + e.Y.ToString() + " : ";

            // A 1x1 rectangle at the cursor lets each test use rectangle intersection against the
            // rounded hit areas.
            Rectangle MousePt = new Rectangle(e.X, e.Y, 1, 1);


            if (MousePt.IntersectsWith(Rectangle.Round(Touch_ScanWidthRectangle)))
            {
                pt += "Scan Width";
                OnSetupRegionMouseDown(SettingSelected.ScanWidth);

            }
            if (MousePt.IntersectsWith(Rectangle.Round(Touch_ScanWidthRectangle_Text)))
            {
                pt += "Scan Width";
                OnSetupRegionMouseDown(SettingSelected.ScanWidth);
            }

            if (MousePt.IntersectsWith(Rectangle.Round(Touch_ScanProbeStepRectangle)))
            {
                pt += "Probe Step";
                OnSetupRegionMouseDown(SettingSelected.ProbeStep);
            }
            if (MousePt.IntersectsWith(Rectangle.Round(Touch_ScanProbeStepRectangle_Text)))
            {
                pt += "Probe Step";
                OnSetupRegionMouseDown(SettingSelected.ProbeStep);
            }

            if (MousePt.IntersectsWith(Rectangle.Round(Touch_ProbeWidthRectangle)))
            {
                pt += "Probe Active Width";
                OnSetupRegionMouseDown(SettingSelected.ProbeWidth);
            }
            if (MousePt.IntersectsWith(Rectangle.Round(Touch_ProbeWidthRectangle_Text)))
            {
                pt += "Probe Active Width";
                OnSetupRegionMouseDown(SettingSelected.ProbeWidth);
            }

            if (MousePt.IntersectsWith(Rectangle.Round(Touch_ProbeOffsetRectangle)))
            {
                pt += "Probe Offset";
                OnSetupRegionMouseDown(SettingSelected.ScanOffset);
            }
            if (MousePt.IntersectsWith(Rectangle.Round(Touch_ProbeOffsetRectangle_Text)))
            {
                pt += "Probe Offset";
                OnSetupRegionMouseDown(SettingSelected.ScanOffset);
            }

            // The accumulated text lists every region hit and is displayed only when DebugOutlines
            // is on.
            DrawDebugString(pt);
        }
    }
}
