/*
 * Runs the C-scan window. It sets up a new empty scan, stops, pauses and resumes a running scan,
 * and redraws the 2-D and 3-D views after changes to settings, size, layout or filters. The
 * constructor binds the three scan-control delegates and registers the form with the main window.
 * It then makes sure the UT settings window exists, applies the analysis settings and fills the
 * layer lists, so it has to run before any of the refresh methods. Most methods write shared flags
 * in Common, such as RefreshCScan, PauseScan, DoScan and CScan_AnimationInProgress, and then ask
 * drawCscan1 and drawCscan3D1 to repaint. A go-to animation is stepped by timerAnimation with
 * m_AnimationStep as its counter. That timer and TimerDrawing are stopped when the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RMS_UI
{
    public partial class CScanForm
    {
        #region Fields
        /// <summary>
        /// When AskFirst is true, the user must confirm with Yes before the scan is stopped; any
        /// other answer leaves it running.
        /// </summary>
        public delegate void StopScanDelegate(bool AskFirst);
        public delegate void ScanDelegate();

        /// <summary>Stop, pause and resume of a running scan (the joystick's buttons call them).</summary>
        public StopScanDelegate stopScan_Delegate;
        public ScanDelegate pauseScan;
        public ScanDelegate resumeScan;

        private Rectangle AreaToCSV;
        private bool TempShowSelectedArea;
        private float tempTextBoxApply1Text;
        private string mesurmentString = Common.MMString;
        private PointF GoToPositionByUser;
        private Common.defect CurrentAnalysisDefect;
        /// <summary>
        /// Counts the timer ticks of the current go-to animation. GoToPosition_Animate resets it to
        /// 0, and the move ends when it reaches AnimationSteps.
        /// </summary>
        private int m_AnimationStep;
        /// <summary>
        /// Number of ticks in one go-to move; with 10, each tick moves the view a further tenth of
        /// the way.
        /// </summary>
        private const int AnimationSteps = 10;
        #endregion

        public CScanForm()
        {
            InitializeComponent();
            // The public delegate fields point at these private methods, so code holding only the
            // fields (the joystick buttons, button17) can stop, pause or resume the scan.
            stopScan_Delegate = new StopScanDelegate(StopScan);
            pauseScan = new ScanDelegate(PauseScan);
            resumeScan = new ScanDelegate(ResumeScan);
            // ColourPanel.ColourScaleBitmapRefresh reaches this form through this reference to
            // redraw it, and FormClosed clears it again.
            Program.ParentForm.ChildForm_CScanForm = this;
            // This changes nothing when both gradients already have zones and the scale bitmap
            // exists.
            ColourPanel.SetDefaultColourScale();
            // The C-scan view follows the UT settings panel, so that window must exist (hidden is enough).
            BaseChildForm utSettings;
            Program.ParentForm.OpenForm2(CommonWindows.UTSettings_Attributes, false, out utSettings);
            CommonDevices.Analyse.applyAllSettings(false);
            // Sets the threshold control to the current colour range before the lists and views
            // are filled.
            ResetThresholdRange();
            // The cast gives 0 to 2 for the three VertexFanType values, which is used directly as
            // the list index.
            comboBox1.SelectedIndex = (int)Common._3DDrawingMode;
            comboBox2.SelectedIndex = Common.FilterData;
            // Passing true puts the 2-D layer back to the first layer.
            FillComboBoxLayerSelector(true);
            // The A-scan window may already be open; if so, it is linked to this C-scan now.
            if (Program.ParentForm.ChildForm_AScanForm != null)
                Program.ParentForm.ChildForm_AScanForm.ConnectToCScan();
        }

        #region New scan
        /// <summary>
        /// Sets up an empty scan of the present scan settings. Fails (with a message when
        /// ShowMessages is set) when the scan is wider than the scan head can cover.
        /// </summary>
        public bool CreateNewScan(bool ShowMessages)
        {
            // Casting the head model gives its scannable length in mm. ScanHead_NOTFOUND gives 0,
            // which turns the width check off.
            int headLength = (int)Common.LengthOfScanHeadScanable;
            // Example: with RMS_450 and a scan width of 600 the scan is refused, while a width of
            // 300 passes. When DisengageSensors is set, any width passes.
            if (!Common.DisengageSensors && headLength > 0 && Common.CScanWidth > headLength)
            {
                if (ShowMessages)
                    MessageBox.Show("The scan width (" + Common.CScanWidth + " mm) is wider than the scan head can cover (" + headLength + " mm).", Common.ApplicationName + ": New scan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // From here the order matters. Statistics are cleared, the settings are applied, and
            // only then are the layer lists refilled, so they follow cScanBuffer's length as it
            // stands after the settings are applied.
            Common.NewScan = true;
            Common.CScanProjectName = "";
            ClearStatisticsInformation();
            Common.AreaStatistics.ClearStatistics();
            CommonDevices.Analyse.applyAllSettings(true);
            FillComboBoxLayerSelector(true);
            // The scroll position and grid drawing are reset before the 3-D view is rebuilt with
            // true.
            drawCscan1.ResetScrollPosition();
            drawCscan1.ResetDrawing();
            drawCscan3D1.Refresh_Full(true);
            return true;
        }

        /// <summary>
        /// True when a different scan head was found and calibrated.
        /// </summary>
        public bool CheckIf_RMS_HasChanged()
        {
            // The check is made only while USB is available. Calibration runs before true is
            // returned, so a caller that gets true already has a calibrated head.
            if (Common.USB_Available && !CommonDevices.Cal.CheckIfSameRMS())
            {
                PerformCalibration();
                return true;
            }
            return false;
        }

        public void PerformCalibration()
        {
            // Shows a wait cursor while the calibration call runs; it is restored to the default
            // afterwards.
            Cursor.Current = Cursors.WaitCursor;
            // Clearing DisengageSensors also brings back CreateNewScan's head-width check after
            // calibration.
            Common.DisengageSensors = false;
            CommonDevices.Cal.CalibrateDevice(false);
            Cursor.Current = Cursors.Default;
        }

        public void ClearAreaSelections()
        {
            // Hands the work to a new SaveCScan instance.
            new SaveCScan().ClearAreaSelections();
        }

        /// <summary>
        /// Fills the 2-D and 3-D layer lists with a name per layer (the gate the layer comes from).
        /// </summary>
        public void FillComboBoxLayerSelector(bool SelectFirstLayer)
        {
            // The flag stays true for the whole refill, including the selection changes below, and
            // is lowered only at the end.
            Common.comboBoxLayerSelectorStopDraw = true;
            // All four lists get the same entries, one per layer of cScanBuffer.
            foreach (ComboBox box in new[] { comboBoxLayerSelector, comboBox_LayerSelectorDuringScan, comboBox3DLayer_Top, comboBox3DLayer_Bottom })
            {
                box.Items.Clear();
                for (int layer = 0; layer < RMS.AnalyseData.cScanBuffer.Length; layer++)
                {
                    // Layer n takes the name of gate n+1. With the default GateList {Interface,
                    // Thickness}, layer 0 shows "Thickness". Layer 1 has no gate, so it shows
                    // "Layer 2".
                    string name = Common.GateList != null && layer + 1 < Common.GateList.Length ? Common.GateList[layer + 1].Name : null;
                    box.Items.Add(string.IsNullOrEmpty(name) ? "Layer " + (layer + 1) : name);
                }
            }
            // Falls back to the first layer when asked to, or when the stored 2-D layer is beyond
            // the new list, for example layer 3 of a two-layer list.
            if (SelectFirstLayer || Common.CurrentCScanLayer_2D >= comboBoxLayerSelector.Items.Count)
                Common.CurrentCScanLayer_2D = 0;
            // With no layers, no selection is set.
            if (comboBoxLayerSelector.Items.Count > 0)
            {
                comboBoxLayerSelector.SelectedIndex = comboBox_LayerSelectorDuringScan.SelectedIndex = Common.CurrentCScanLayer_2D;
                // The 3-D selections are clamped to the last item, but the stored Common values
                // are left unchanged.
                comboBox3DLayer_Top.SelectedIndex = Math.Min(Common.CurrentCScanLayer_3D_Top, comboBox3DLayer_Top.Items.Count - 1);
                comboBox3DLayer_Bottom.SelectedIndex = Math.Min(Common.CurrentCScanLayer_3D_Bottom, comboBox3DLayer_Bottom.Items.Count - 1);
            }
            Common.comboBoxLayerSelectorStopDraw = false;
        }
        #endregion

        #region Scan control
        private void StopScan(bool AskFirst)
        {
            if (AskFirst && MessageBox.Show("Stop the scan?", Common.ApplicationName, MessageBoxButtons.YesNo) == DialogResult.No)
                return;
            // StopScanPrematurely marks the stop as early, and clearing DoScan ends the scan.
            Common.StopScanPrematurely = true;
            Common.DoScan = false;
            // Resuming afterwards means a scan paused at the moment of stopping is not left
            // paused, and button17 reads "Pause" again.
            ResumeScan();
        }

        private void PauseScan()
        {
            Common.PauseScan = true;
            button17.Text = "Resume";
        }

        private void ResumeScan()
        {
            Common.PauseScan = false;
            button17.Text = "Pause";
        }

        private void button17_Click(object sender, EventArgs e)
        {
            // Pause and resume go through the delegates, as the joystick's calls do.
            if (Common.PauseScan)
                resumeScan();
            else
                pauseScan();
        }
        #endregion

        #region Views
        /// <summary>
        /// Draws the C-scan again (after building its grid again unless only points changed),
        /// brings the statistics up to date and, when Refresh3D is set, rebuilds the 3-D view.
        /// </summary>
        public void Refresh_Full(bool ResetDrawing, bool DrawCscanPointOnly, bool Refresh3D)
        {
            // RefreshCScan is raised on every call, including point-only redraws.
            Common.RefreshCScan = true;
            // A point-only redraw keeps the grid as built, so ResetDrawing is skipped even when
            // requested.
            if (ResetDrawing && !DrawCscanPointOnly)
                drawCscan1.ResetDrawing();
            if (!DrawCscanPointOnly)
            {
                // Global statistics are recalculated when radioButton3 is checked, and area
                // statistics when radioButton4 is checked.
                if (radioButton3.Checked)
                    drawCscan1.CalculateGlobalStatistics();
                if (radioButton4.Checked)
                    drawCscan1.CalculateAreaStatistics(false);
            }
            // The 2-D view is repainted in every case; the 3-D view only when Refresh3D is set.
            drawCscan1.InvokePaint();
            if (Refresh3D)
                drawCscan3D1.Refresh_Full(false);
        }

        /// <summary>
        /// Sizes the views to a scan of new dimensions.
        /// </summary>
        public void Refresh_Size()
        {
            // The grid size is reset before the scroll position and the drawing, so both of those
            // follow the new dimensions.
            ResetThresholdRange();
            drawCscan1.ResetGridSize();
            drawCscan1.ResetScrollPosition();
            drawCscan1.ResetDrawing();
            drawCscan1.InvokePaint();
            drawCscan3D1.Refresh_Full(true);
        }

        /// <summary>
        /// The threshold control spans the colour range, its limits at both ends.
        /// </summary>
        private void ResetThresholdRange()
        {
            // The range ends are set before the new maximum and minimum. With the defaults, the
            // range and both values are 0 and 25.
            minMaxThresholdControl1.SetRangeMin = Common.MeasurmentColourMin;
            minMaxThresholdControl1.SetRangeMax = Common.MeasurmentColourMax;
            minMaxThresholdControl1.SetNewMaximum((float)Common.MeasurmentColourMax);
            minMaxThresholdControl1.SetNewMinimum((float)Common.MeasurmentColourMin);
        }

        public void RefreshRainbowBScan()
        {
            // The trigger flag is raised just before the repaint.
            Common.RainbowAxis_Trigger = true;
            drawCscan1.InvokePaint();
        }

        /// <summary>
        /// The views take their new sizes once the splitter has moved.
        /// </summary>
        private void Splitter_MouseUp(object sender, MouseEventArgs e)
        {
            drawCscan1.ResetDrawing();
            drawCscan1.InvokePaint();
            drawCscan3D1.RefreshDraw();
        }

        private void Visual_2D_Maximise()
        {
            // The 2-D panel is opened before the 3-D panel collapses, because a SplitContainer
            // keeps at least one panel shown.
            splitContainer1.Panel1Collapsed = false;
            splitContainer1.Panel2Collapsed = true;
        }

        private void Visual_3D_Maximise()
        {
            splitContainer1.Panel2Collapsed = false;
            splitContainer1.Panel1Collapsed = true;
            drawCscan3D1.Refresh_Full(false);
        }

        private void Visual_2D_3D_Restore()
        {
            splitContainer1.Panel1Collapsed = false;
            splitContainer1.Panel2Collapsed = false;
            // The null event arguments are never read by Splitter_MouseUp.
            Splitter_MouseUp(this, null);
            drawCscan3D1.Refresh_Full(false);
        }

        /// <summary>
        /// Moves the view in AnimationSteps steps until the scan position (mm) is in its centre.
        /// </summary>
        public void GoToPosition_Animate(float X, float Y)
        {
            // The start is the current scroll offset, and the end is the offset that centres the
            // given mm position.
            drawCscan1.d3devCScan.Animate_StartPosition = new PointF(drawCscan1.d3devCScan.XGridOffsetScroll, drawCscan1.d3devCScan.YGridOffsetScroll);
            drawCscan1.d3devCScan.Animate_EndPosition = drawCscan1.d3devCScan.GetGridOffsetScrollFromXandYCoordinates(X, Y);
            m_AnimationStep = 0;
            // The flag stays true until StopAnimation runs.
            Common.CScan_AnimationInProgress = true;
            timerAnimation.Start();
        }

        private void timerAnimation_Tick(object sender, EventArgs e)
        {
            m_AnimationStep++;
            // Example: at step 3 of 10, part is 0.3, so a move from X offset 0 to 50 lands at 15.
            // Step 10 lands exactly on the end.
            float part = (float)m_AnimationStep / AnimationSteps;
            PointF from = drawCscan1.d3devCScan.Animate_StartPosition, to = drawCscan1.d3devCScan.Animate_EndPosition;
            drawCscan1.d3devCScan.XGridOffsetScroll = from.X + (to.X - from.X) * part;
            drawCscan1.d3devCScan.YGridOffsetScroll = from.Y + (to.Y - from.Y) * part;
            drawCscan1.InvokePaint();
            // Stops the timer once the last step is drawn.
            if (m_AnimationStep >= AnimationSteps)
                StopAnimation();
        }

        public void StopAnimation()
        {
            // Stopping a timer that is not running has no effect, so FormClosed can call this at
            // any time.
            timerAnimation.Stop();
            Common.CScan_AnimationInProgress = false;
        }

        /// <summary>
        /// Locks the A-scan on the position chosen by the user.
        /// </summary>
        private void button23_Click(object sender, EventArgs e)
        {
            // The C-scan position is moved first, so the lock takes the new position.
            drawCscan1.UpdateCScanPosition(GoToPositionByUser);
            drawCscan1.ChangeAScanLockSetting(true, CursorChangeRequired: true);
        }

        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            // The mm coordinates are taken from the scroll offset before the zoom changes. The
            // track bar value is a percentage, so 150 gives 1.5.
            drawCscan1.d3devCScan.GetXandYCoordinatesFromGridOffsetScroll();
            drawCscan1.SetZoom(trackBar1.Value / 100.0);
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The filter choice is stored as the list index, followed by a full 2-D redraw without
            // the 3-D view.
            Common.FilterData = comboBox2.SelectedIndex;
            Refresh_Full(false, false, false);
        }

        private void checkBox7_CheckedChanged(object sender, EventArgs e)
        {
            Common.MeasurmentShowThreshold_Enabled = checkBox7.Checked;
            drawCscan1.InvokePaint();
        }

        private void checkBox21_CheckedChanged(object sender, EventArgs e)
        {
            Common.CScan_Show_Scale = checkBox21.Checked;
            drawCscan1.InvokePaint();
        }

        private void CScanForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Both timers stop before the form goes away. The main window's reference is cleared
            // only if it still points at this form.
            TimerDrawing.Stop();
            StopAnimation();
            if (Program.ParentForm.ChildForm_CScanForm == this)
                Program.ParentForm.ChildForm_CScanForm = null;
        }
        #endregion
    }
}
