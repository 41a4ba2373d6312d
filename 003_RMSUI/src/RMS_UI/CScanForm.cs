/*
 * Runs the C-scan form's scan setup and its analysis and display controls. NewScan checks both
 * device links, asks about calibration, and pauses capture, A-scan and analysis through shared
 * Common flags while it sets up. It then creates the scan, resets the buffers and views, and
 * releases the pauses. Most other handlers copy a control's value into a Common field and then
 * repaint the 2D view (drawCscan1) or the 3D view (drawCscan3D1), usually only when no scan or
 * data acquisition is running. Area selection for analysis and for 3D share the single
 * Common.SelectArea flag, so only one selection mode can be active at a time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RMS_UI
{
    public partial class CScanForm : BaseChildForm
		{
			/// <summary>
			/// Starts a new scan. It stops early if either USB device is missing, if the user
			/// refuses to continue while the sensors are disengaged, if the user declines
			/// calibration, or if CreateNewScan fails. The early returns from line 81 onward set
			/// tableLayoutPanel4 back to enabled and clear the Pause_* flags, but they leave
			/// NewScanSetupFlag set to true.
			/// </summary>
			public void NewScan(bool UseResetDataMessageBox)
			{
                // Both links must be up before anything changes, so this check comes before the
                // pause flags are set and needs no cleanup on return.
                if (!Common.RMS_Available || !Common.UT_Clock_Available) 
                {
                    MessageBox.Show("RMS device not found or connected.  Please ensure both USB cables from the RMS control box is connected.", Common.ApplicationName+": Not Connected", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The firmware version is read on every new scan, before any state is reset.
                Common.FirmwareVersion = CommonDevices.RMSProcedures.RMS_GetFirmwareVersionNumber();
                ClearAreaSelections();
                bool NewCalibrationPerformed = false;
                // With the sensors disengaged, the user's consent stands in for a calibration. The
                // scan head is set to RMS_600 so the later head-not-found checks pass and
                // CreateNewScan is reached.
                if (Common.DisengageSensors)
                {
                    if (MessageBox.Show("Sensors disengaged and no calibration available.  Please ensure that the scan width used is less than the scan head connected to avoid potential damage to scanning head." + System.Environment.NewLine + System.Environment.NewLine + 
                        "  Do you want to continue without a calibration?", Common.ApplicationName+": ", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        return;
                    }
                    NewCalibrationPerformed = true;
                    Common.LengthOfScanHeadScanable = Common.ScanHeadModel.RMS_600;
                }
                else
                {
                    // With the sensors engaged, the result of CheckIf_RMS_HasChanged alone decides
                    // whether the calibration prompt below is skipped.
                    NewCalibrationPerformed = CheckIf_RMS_HasChanged();
                }
                // From here until the end, or until an early return, capture, A-scan and analysis
                // stay paused and the main control panel is locked.
                tableLayoutPanel4.Enabled = false;
                Common.NewScanSetupFlag = true;
                Common.Pause_Capture = true;
                Common.Pause_AScan = true;
                Common.Pause_Analyse = true;
                Common.Pause_AScan = true;
                StopAnimation();
                // The acquisition state is sampled before the pauses take hold so that the release
                // at the end can match it.
                bool wasGetData = Common.GetDataFlag;
                if (wasGetData)
                {
                    Common.Pause_AScan = true;
                    System.Threading.Thread.Sleep(1);
                }
                Common.Pause_Analyse = true;
                Common.Pause_AScan = true;
                // The short sleeps yield the UI thread after the flags change and before analysis
                // is marked as not in progress.
                System.Threading.Thread.Sleep(10);
                Common.AnalysisInProgress = false;

				
				try 
				{
                    if (Common.DisengageSensors)
                    {
                        MessageBox.Show("Sensors are disengaged!!!, Please set RMS scan head to Zero manually", Common.ApplicationName+": ");
                    }
                    // This branch runs only if the device state has changed since the check at the
                    // top, because that check already returned when RMS was missing.
                    if (Common.UT_Clock_Available && !Common.RMS_Available)
                    {
                        this.ParentForm.Invoke(Program.ParentForm.StatusDel);
                    }
                    radioButton10.Checked = true;
                    // The calibration prompt appears only when RMS is present, the sensors are
                    // engaged, a scan head was found and no calibration was done above.
                    if (Common.RMS_Available && !Common.DisengageSensors && (Common.LengthOfScanHeadScanable != Common.ScanHeadModel.ScanHead_NOTFOUND) && (NewCalibrationPerformed == false))
                    {
                        if (MessageBox.Show("No Calibration.  Do you want to Calibrate now?", Common.ApplicationName+": Calibration", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            PerformCalibration();
                            Cursor.Current = Cursors.WaitCursor;
                            Common.StartScanButtonEnabled = true;
                            Cursor.Current = Cursors.Default;
                            NewCalibrationPerformed = true;
                        }
                        else
                        {
                            // A declined calibration releases the three pauses and unlocks the
                            // panel before returning, so acquisition can resume in its old state.
                            ReleaseNewScanPauses();
                            tableLayoutPanel4.Enabled = true;
                            Application.DoEvents();
                            return;
                        }
                    }
                }
				catch(Exception)
				{
				}

                // Any exception in the block above is swallowed, so setup goes on to scan
                // creation. A known head, or disengaged sensors, leads straight to CreateNewScan.
                if (Common.LengthOfScanHeadScanable != Common.ScanHeadModel.ScanHead_NOTFOUND || Common.DisengageSensors)
                {
                    if (!CreateNewScan(true))
                    {
                        ReleaseNewScanPauses();
                        tableLayoutPanel4.Enabled = true;
                        return;
                    }
                }
                else
                {
                    // With no head found and neither USB link available, the scan is still created
                    // without calibration.
                    if (Common.USB_Available == false && Common.RMS_Available == false)
                    {
                        if (!CreateNewScan(true))
                        {
                            ReleaseNewScanPauses();
                            tableLayoutPanel4.Enabled = true;
                            return;
                        }
                    }
                    else
                    {
                        // If a link is present but no head was found, calibration is offered
                        // again. If the head is still not found after it, the start button is
                        // disabled and setup goes on without creating a scan.
                        if (MessageBox.Show("No Calibration.  Do you want to Calibrate now?", Common.ApplicationName+": Calibration", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            PerformCalibration();
                            if (Common.LengthOfScanHeadScanable != Common.ScanHeadModel.ScanHead_NOTFOUND || Common.DisengageSensors)
                            {
                                if (!CreateNewScan(true))
                                {
                                    ReleaseNewScanPauses();
                                    tableLayoutPanel4.Enabled = true;
                                    return;
                                }
                            }
                            else
                            {
                                button1.Enabled = false;
                            }
                        }
                    }
                }
                if (Program.ParentForm.ChildForm_ColourForm != null)
                {
                    Program.ParentForm.ChildForm_ColourForm.colourPanel1.ColourScaleBitmapRefresh(true);
                }
                // Rainbow B-scan display is turned off and the A-scan save targets go back to
                // their _Original values, so a new scan does not write to the files of a
                // previously loaded one.
                Common.Show_BScan_Rainbow = false;
                Common.SaveAScanData_Loaded = Common.SaveAScanData_Loaded_Original;
				Common.SaveAScanData_TempFile = Common.SaveAScanData_TempFile_Original;
                Common.SaveAScanReProcessedData_TempFile = Common.SaveAScanReProcessedData_TempFile_Original;

                if (Program.ParentForm.ChildForm_CScanForm != null)
                {
                    Program.ParentForm.ChildForm_CScanForm.radioButton1.Checked = true;
                    Program.ParentForm.ChildForm_CScanForm.listBoxMinimum.Items.Clear();
                    Program.ParentForm.ChildForm_CScanForm.radioButton10.Checked = true;
                }
				try
				{
					Visual2DMaximize_radioButton.Checked = true;
				}
 				catch(Exception)
				{
				}
                // Analysis data is cleared only when the Analyse object exists. The form's
                // statistics lists are cleared separately above.
                if (CommonDevices.Analyse != null)
                {
                    CommonDevices.Analyse.ClearAllData();
                }
                // Releases the pauses in the reverse role of the setup above and clears
                // NewScanSetupFlag, which button10_Click also clears after this method returns.
                Common.Pause_Capture = false;
                Common.NewScanSetupFlag = false;
                Common.Pause_Analyse = false;
                Common.Pause_AScan = false;
                if (wasGetData)
                {
                    Common.Pause_AScan = false;
                }
                tableLayoutPanel4.Enabled = true;
                // The current scan configuration is applied, an automatic save is triggered, and
                // available disk space is checked last, once the form is usable again.
                Program.ParentForm.RMSScanConfiguration_Update(Common.RMSCurrentScanConfigToUse, true);
				Program.ParentForm.AutomaticSave();

                button17.Enabled = true;
                button1.Text = "Start Scan (F11)";
                Utilities util = new Utilities();
                util.CheckAvailableDiskSpaceForScan();
            }

        /// <summary>
        /// Clears the three pause flags set during NewScan setup. NewScanSetupFlag is left
        /// untouched.
        /// </summary>
        private void ReleaseNewScanPauses()
        {
            Common.Pause_Capture = false;
            Common.Pause_Analyse = false;
            Common.Pause_AScan = false;
        }

        /// <summary>
        /// Goes through Program.ParentForm.ChildForm_CScanForm rather than this, so it clears the
        /// lists of the form registered on the parent, which may be a different instance.
        /// </summary>
        public void ClearStatisticsInformation()
        {
            Program.ParentForm.ChildForm_CScanForm.listBoxMaximum.Items.Clear();
            Program.ParentForm.ChildForm_CScanForm.listBoxMinimum.Items.Clear();
            Program.ParentForm.ChildForm_CScanForm.listBoxOtherStatistics.Items.Clear();
        }


        /// <summary>
        /// NewScanSetupFlag acts as a re-entry guard. A second click while setup is running, for
        /// example during a message box, does nothing. The flag is cleared after NewScan returns on
        /// any path.
        /// </summary>
        public void button10_Click(object sender, EventArgs e)
        {
            if (Common.NewScanSetupFlag == true)
            {
                return;
            }
            Common.NewScanSetupFlag = true;
            NewScan(true);
            Common.NewScanSetupFlag = false;
        }

        /// <summary>
        /// The combo index is cast straight to VertexFanType, so the item order must match the enum
        /// order. The 3D reset is skipped while 3D initialisation blocks DirectX resets, and any
        /// exception is swallowed before the cursor is restored.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Common._3DDrawingMode = (Common.VertexFanType)comboBox1.SelectedIndex;
                if (drawCscan3D1 != null && (Common.StopResetingDirectXDuringInitialisation3D == false))
                {
                    drawCscan3D1.d3d.ResetDrawing(ResetMatrixTransformation: false);
                }
            }
            catch(Exception)
            {
            }
            Program.ParentForm.CursorDelegateParent(Cursors.Default);
        }

        /// <summary>
        /// Ends either kind of area selection. Show-area visibility is restored from
        /// TempShowSelectedArea, the 3D selection outline is switched back on, and the analysis
        /// button, both 3D buttons and the context menu item get their idle text and colour back.
        /// </summary>
        public void FinishAreaSelection()
        {
            try
            {
                Common.ShowAreaSelection = TempShowSelectedArea;
                checkBox11.Checked = Common.ShowAreaSelection;
                Common.SelectArea = false;
                button11.Text = "Select area for analysis";
                button11.ForeColor = SystemColors.ControlText;

                Common.ShowAreaSelection3D = true;
                button6.Text = "Select area for 3D";
                button6.ForeColor = SystemColors.ControlText;

                button7.Text = "Select area for 3D";
                button7.ForeColor = SystemColors.ControlText;


                drawCscan1.selectAreaFor3DToolStripMenuItem.Text = "Select area for 3D";
                drawCscan1.selectAreaFor3DToolStripMenuItem.ForeColor = SystemColors.ControlText;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// button11 toggles selection. It starts one when none is active; otherwise it finishes the
        /// active one, which may be a 3D selection started elsewhere.
        /// </summary>
        private void button11_Click(object sender, EventArgs e)
        {
            if (Common.SelectArea == false)
            {
                StartAreaSelection();
                return;
            }
            FinishAreaSelection();
        }

        /// <summary>
        /// The A-scan lock is released first so that mouse movement on the C-scan can draw the
        /// rectangle. TempShowSelectedArea is set to true, so finishing will leave the area shown.
        /// </summary>
        private void StartAreaSelection()
        {
            Common.LockOnThisAScan = false;
            drawCscan1.ChangeAScanLockSetting(false, CursorChangeRequired: false);

            TempShowSelectedArea = true;
            Common.ShowAreaSelection = true;
            checkBox11.Checked = Common.ShowAreaSelection;

            // The 3D outline is hidden while an analysis area is being chosen. FinishAreaSelection
            // turns it back on.
            Common.ShowAreaSelection3D = false;
            Common.ShowAreaSelection = true;

            Common.SelectArea = true;
            button11.Text = "Cancel selection";
            button11.ForeColor = Color.Red;
        }

        /// <summary>
        /// Periodic repaint, skipped while the mouse is held down for a zoom so the drag is not
        /// disturbed.
        /// </summary>
        private void TimerDrawing_Tick(object sender, EventArgs e)
        {
            if ((Common.MouseDownForCscanZooming == false))
            {
                drawCscan1.InvokePaint();
            }
        }

        /// <summary>
        /// Repaints immediately only when no zoom drag and no scan is running; otherwise the new
        /// flag shows at the next paint.
        /// </summary>
        private void checkBox11_CheckedChanged(object sender, EventArgs e)
        {
            Common.ShowAreaSelection = checkBox11.Checked;
            if ((Common.MouseDownForCscanZooming == false) && (Common.DoScan == false))
            {
                drawCscan1.InvokePaint();
            }
        }

        private void listBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clearing the other list's selection keeps only one defect highlighted across the minimum
        /// and maximum lists.
        /// </summary>
        private void listBoxMinimum_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                listBoxMaximum.ClearSelected();
                listBoxMaximum.Refresh();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Index 0 is skipped, so list item n maps to MinimumList[n - 1]; for example, item 3
        /// selects MinimumList[2]. An index past the list's end throws, and the catch swallows it.
        /// </summary>
        private void listBoxMinimum_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (listBoxMinimum.SelectedIndex > 0)
                {
                    Common.defect tempDefect = Common.AreaStatistics.MinimumList[listBoxMinimum.SelectedIndex - 1];
                    PointF index = new PointF(tempDefect.X, tempDefect.Y);
                    CurrentAnalysisDefect = tempDefect;
                    GoToPosition_Animate(index.X, index.Y);

                    // Pumps messages until the move animation ends, so the position update below
                    // uses the final view. It stops early if a scan starts.
                    while ((Common.CScan_AnimationInProgress == true) && (Common.DoScan == false))
                    {
                        Application.DoEvents();
                    }
                    // The lock is released so UpdateCScanPosition and showAScan can move the
                    // cursor to the defect, then set again so the view stays on that A-scan.
                    Common.LockOnThisAScan = false;
                    drawCscan1.d3devCScan.DrawPositionText = true;
                    drawCscan1.UpdateCScanPosition(new PointF(index.X, index.Y));
                    GoToPositionByUser = index;
                    button23_Click(this, new EventArgs());
                    Common.LockOnThisAScan = false;
                    drawCscan1.d3devCScan.showAScan(new PointF(index.X, index.Y), TemporarilyDisableLockSetting: false);
                    Common.LockOnThisAScan = true;
                }
            }
            catch (Exception)
            {
            }
            // Runs even when the selection failed, so in area mode the area button is always
            // re-enabled after a click on this list.
            if (Common.AreaStatisticsMode == StatisticsMode.Area)
            {
                button11.Enabled = true;
            }
        }

        /// <summary>
        /// Mirrors listBoxMinimum_MouseDown: clicking the maximum list clears the minimum list's
        /// selection.
        /// </summary>
        private void listBoxMaximum_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                listBoxMinimum.ClearSelected();
                listBoxMinimum.Refresh();
            }
            catch (Exception)
            {
            }
        }

        private void listBoxMinimum_VisibleChanged(object sender, EventArgs e)
        {
        }

        private void listBoxMaximum_VisibleChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same flow as the minimum list: item n selects MaximumList[n - 1], and index 0 is
        /// ignored.
        /// </summary>
        private void listBoxMaximum_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (listBoxMaximum.SelectedIndex > 0)
                {
                    Common.defect tempDefect = Common.AreaStatistics.MaximumList[listBoxMaximum.SelectedIndex - 1];
                    PointF index = new PointF(tempDefect.X, tempDefect.Y);
                    CurrentAnalysisDefect = tempDefect;
                    GoToPosition_Animate(index.X, index.Y);

                    while ((Common.CScan_AnimationInProgress == true) && (Common.DoScan == false))
                    {
                        Application.DoEvents();
                    }
                    Common.LockOnThisAScan = false;
                    drawCscan1.d3devCScan.DrawPositionText = true;
                    drawCscan1.UpdateCScanPosition(new PointF(index.X, index.Y));
                    GoToPositionByUser = index;
                    button23_Click(this, new EventArgs());
                    Common.LockOnThisAScan = false;
                    drawCscan1.d3devCScan.showAScan(new PointF(index.X, index.Y), TemporarilyDisableLockSetting: false);
                    Common.LockOnThisAScan = true;
                }
            }
            catch (Exception)
            {
            }
            if (Common.AreaStatisticsMode == StatisticsMode.Area)
            {
                button11.Enabled = true;
            }
        }


        /// <summary>
        /// Stores the point as the mouse-over position and reads the thickness there for the
        /// current 2D layer.
        /// </summary>
        public void SetTextForPosition(PointF Pt)
        {
            drawCscan1.d3devCScan.tempCScanMouseOverPosition.X = Pt.X;
            drawCscan1.d3devCScan.tempCScanMouseOverPosition.Y = Pt.Y;
            drawCscan1.d3devCScan.GetThicknessReading(drawCscan1.d3devCScan.tempCScanMouseOverPosition, Common.CurrentCScanLayer_2D);
        }

        /// <summary>
        /// Maps a C-scan point to a linear sample index stored in Common.CScanMousePosition_Raster.
        /// X is divided by CScan_SaveEveryPosition and Y by CScan_VerticalIncrement.
        /// </summary>
        public void CalculateRasterPosition(PointF Pt)
        {
            float constant1 = (float)Convert.ToSingle(Common.CScan_SaveEveryPosition);
            float constant2 = (float)Convert.ToSingle(Common.CScan_VerticalIncrement);
            PointF scalar = new PointF(Pt.X / constant1, Pt.Y / constant2);

            float rasterPosition;
            // The reversed column is used only when the IEEE remainder of Pt.Y by 2 is negative.
            // Pt.Y = 3 gives 3 - 4 = -1, Pt.Y = 1 gives 1, and even values give 0. With save step
            // 0.5, increment 1, width 100 and Pt = (10, 3): scalar = (20, 3), so 300 + (100 - 20 -
            // 1) = 379. With Pt = (10, 2) the result is 200 + 20 = 220.
            if (Math.IEEERemainder(Pt.Y, 2) < 0)
            {
                rasterPosition = ((scalar.Y * Common.CScanLinearWidth) + ((Common.CScanLinearWidth - scalar.X) - 1));
            }
            else
            {
                rasterPosition = ((scalar.Y * Common.CScanLinearWidth) + (scalar.X));
            }
            // The cast truncates toward zero, so fractional positions fall to the lower index.
            Common.CScanMousePosition_Raster = (int)rasterPosition;
            return;
        }


        private void listBoxOtherStatistics_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Global statistics cover the whole scan, so the area-selection button is disabled in this
        /// mode.
        /// </summary>
        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton3.Checked == true)
            {
                button11.Enabled = false;
                drawCscan1.CalculateGlobalStatistics();
                if ((Common.MouseDownForCscanZooming == false))
                {
                    drawCscan1.InvokePaint();
                }
                Cursor = Cursors.Default;
            }
        }

        private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton4.Checked == true)
            {
                // Restores the previously chosen rectangle before computing area statistics, so
                // returning to area mode reuses the last area.
                Common.AreaRectangle_Start = Common.AreaRectangle_Start_Previous;
                Common.AreaRectangle_End = Common.AreaRectangle_End_Previous;

                button11.Enabled = true;
                drawCscan1.CalculateAreaStatistics(RefreshMe: true);
                if ((Common.MouseDownForCscanZooming == false))
                {
                    drawCscan1.InvokePaint();
                }
            }
        }

        private void button12_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(Common.ClipboardText_Statistics);
        }

        /// <summary>
        /// GateList is indexed at layer + 1, so 2D layer 0 reads gate entry 1. Non-amplitude gates
        /// scale the percentages by MeasurmentColourMax; for example, 50 × 0.8 = 40. Amplitude
        /// gates scale by 200, so 0.5 gives 100.
        /// </summary>
        private void minMaxThresholdControl1_OnValueChangeEvent(object sender, EventArgs e)
        {
            if (Common.GateList[Common.CurrentCScanLayer_2D + 1].GateType != GateType.Amplitude)
            {
                Common.CScan_Maximum_Higher_Threshold = (float)(Common.MeasurmentColourMax * minMaxThresholdControl1.MaximumPercentage);
                Common.CScan_Minimum_Lower_Threshold = (float)(Common.MeasurmentColourMax * minMaxThresholdControl1.MinimumPercentage);
            }
            else
            {
                Common.CScan_Maximum_Higher_Threshold = (float)(200 * minMaxThresholdControl1.MaximumPercentage);
                Common.CScan_Minimum_Lower_Threshold = (float)(200 * minMaxThresholdControl1.MinimumPercentage);
            }
        }

        /// <summary>
        /// Unlike the live handler, this one scales by MeasurmentColourMax for every gate type. It
        /// then recomputes statistics for whichever mode radioButton4 selects.
        /// </summary>
        private void minMaxThresholdControl1_OnValueChangeCompleted(object sender, EventArgs e)
        {
            Common.CScan_Maximum_Higher_Threshold = (float)(Common.MeasurmentColourMax * minMaxThresholdControl1.MaximumPercentage);
            Common.CScan_Minimum_Lower_Threshold = (float)(Common.MeasurmentColourMax * minMaxThresholdControl1.MinimumPercentage);
            if (radioButton4.Checked == true)
            {
                drawCscan1.CalculateAreaStatistics(RefreshMe: true);
            }
            else
            {
                drawCscan1.CalculateGlobalStatistics();
            }
        }

        /// <summary>
        /// Turns the statistics, area and threshold controls and the reset-zoom panel on or off
        /// together.
        /// </summary>
        private void EnableAnalysisControls(bool enabled)
        {
            radioButton3.Enabled = enabled;
            radioButton4.Enabled = enabled;
            button11.Enabled = enabled;
            checkBox7.Enabled = enabled;
            checkBox11.Enabled = enabled;
            checkBox21.Enabled = enabled;
            minMaxThresholdControl1.Enabled = enabled;
            tableLayoutPanel6.Enabled = enabled;//reset zoom button
        }

        /// <summary>
        /// comboBoxLayerSelectorStopDraw suppresses this handler while the layer lists are being
        /// filled.
        /// </summary>
        private void comboBoxLayerSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Common.comboBoxLayerSelectorStopDraw == true)
            {
                return;
            }
            // A missing selection is forced to layer 0. That assignment raises this handler again
            // with index 0.
            if (comboBoxLayerSelector.SelectedIndex < 0)
            {
                comboBoxLayerSelector.SelectedIndex = 0;
            }

            Common.CurrentCScanLayer_2D = comboBoxLayerSelector.SelectedIndex;
            // Keeps the during-scan selector in step. Its handler then writes the same index back,
            // which raises no further change.
            comboBox_LayerSelectorDuringScan.SelectedIndex = Common.CurrentCScanLayer_2D;
            // Amplitude gates, found at GateList[layer + 1], disable the statistics and threshold
            // controls.
            if (Common.GateList[Common.CurrentCScanLayer_2D + 1].GateType == GateType.Amplitude)
            {
                EnableAnalysisControls(false);

            }
            else
            {
                EnableAnalysisControls(true);
            }

            // Redraws at once only when no data is being acquired; otherwise RefreshCScan is set
            // so that code reading the flag redraws later.
            if ((Common.GetDataFlag == false) && (Common.comboBoxLayerSelectorStopDraw == false))
            {
                bool DrawCscanPointOnly = false;
                Refresh_Full(true, DrawCscanPointOnly, false);
            }
            else
            {
                Common.RefreshCScan = true;
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Twin of the main layer selector for use during a scan. It keeps both combos and
        /// CurrentCScanLayer_2D in step. It redraws directly when idle and otherwise defers to
        /// RefreshCScan.
        /// </summary>
        private void comboBox_LayerSelectorDuringScan_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Common.comboBoxLayerSelectorStopDraw == true)
            {
                return;
            }

            Common.CurrentCScanLayer_2D = comboBox_LayerSelectorDuringScan.SelectedIndex;
            comboBoxLayerSelector.SelectedIndex = Common.CurrentCScanLayer_2D;

            if (Common.GetDataFlag == false)
            {
                drawCscan1.RefreshDraw(true, new PointF(0, 0));
                drawCscan1.ReDraw_Only(true);
            }
            else
            {
                Common.RefreshCScan = true;
            }
        }

        /// <summary>
        /// Only raises ErrorAbortScan. Stopping the scan is left to the code that reads that flag.
        /// </summary>
        private void button13_Click(object sender, EventArgs e)
        {
            Common.ErrorAbortScan = true;
        }



        /// <summary>
        /// One toggle sets both flip flags, syncs checkBox13, and mirrors the analysis data in
        /// place. Because each toggle flips the data again, the data orientation depends on how
        /// many times the box has been toggled.
        /// </summary>
        private void checkBox12_CheckedChanged(object sender, EventArgs e)
        {
            Common.FlipCScan = checkBox12.Checked;
            Common.FlipCScan3D = checkBox12.Checked;
            checkBox13.Checked = Common.FlipCScan3D;

            CommonDevices.Analyse.FlipDataHorizontally();

            if (Program.ParentForm.ChildForm_CScanForm != null)
            {
                Program.ParentForm.ChildForm_CScanForm.Refresh_Full(true, true, false);
                Program.ParentForm.ChildForm_CScanForm.drawCscan3D1.Refresh_Full(false);
            }
        }

        private void checkBox13_CheckedChanged(object sender, EventArgs e)
        {
            Common.FlipCScan3D = checkBox13.Checked;
        }

        private void textBox_AnaysisInformation_TextChanged(object sender, EventArgs e)
        {
        }



        /// <summary>
        /// When no scan is running, switches between the 2D-maximised layout and the restored 2D/3D
        /// layout, based on whether the 2D view already nearly fills the form width.
        /// </summary>
        private void button14_Click(object sender, EventArgs e)
        {
            if (Common.DoScan == false)
            {
                try
                {

                    if (drawCscan1.Width < (Width - 1))
                    {
                        Visual2DMaximize_radioButton.Checked = true;
                    }
                    else
                    {
                        Visual2D_3D_Maximize_radioButton.Checked = true;
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Each layout radio button acts only when checked and only outside CScan initialisation.
        /// The 2D maximise also runs the splitter mouse-up logic, passing null event args.
        /// </summary>
        private void radioButton5_CheckedChanged(object sender, EventArgs e)
        {
            if (Visual2DMaximize_radioButton.Checked == true && (Common.InitialisingCScan == false))
            {
                Visual_2D_Maximise();
                Splitter_MouseUp(this, null);
            }
        }

        private void radioButton6_CheckedChanged(object sender, EventArgs e)
        {
            if (Visual3DMaximize_radioButton.Checked == true && (Common.InitialisingCScan == false))
            {
                Visual_3D_Maximise();
            }
        }

        private void radioButton7_CheckedChanged(object sender, EventArgs e)
        {
            if (Visual2D_3D_Maximize_radioButton.Checked == true && (Common.InitialisingCScan == false))
            {
                Visual_2D_3D_Restore();
            }
        }

        /// <summary>
        /// The track bar value is scaled by 1/1000, so 250 gives an animation speed of 0.25.
        /// </summary>
        private void trackBar2_Scroll(object sender, EventArgs e)
        {

            Common.Animation3Dspeed = (float)trackBar2.Value / 1000;
        }

        /// <summary>
        /// Each C-scan row is cloned into both filtered buffers. A float[] clone copies the values,
        /// so filtering the copies leaves cScanBuffer unchanged. Both filtered arrays must have at
        /// least as many rows as cScanBuffer.
        /// </summary>
        public void Update3DAndReDraw(bool ResetCamera, bool CloneCScanBufferIsFull)
        {
            if ((RMS.AnalyseData.cScanBuffer != null) && (RMS.AnalyseData.cScanBuffer.Length > 0))
            {
                for (int loopcount = 0; loopcount < RMS.AnalyseData.cScanBuffer.Length; loopcount++)
                {
                    RMS.AnalyseData.cScanBufferFiltered[loopcount] = (float[])RMS.AnalyseData.cScanBuffer[loopcount].Clone();
                    RMS.AnalyseData.cScanBufferFilteredTemp[loopcount] = (float[])RMS.AnalyseData.cScanBuffer[loopcount].Clone();
                }
            }
            // The camera is reset only on request; the surrounding objects are then rebuilt and
            // the scene rendered.
            if (ResetCamera == true)
            {
                Program.ParentForm.ChildForm_CScanForm.drawCscan3D1.d3d.ResetCamera();
            }
            // The area selection state is left as it is by this redraw.
            Program.ParentForm.ChildForm_CScanForm.drawCscan3D1.d3d.RenderAndDefineSurroundingObjects();
            Program.ParentForm.ChildForm_CScanForm.drawCscan3D1.d3d.RenderAndDefineSurroundingObjects();
            Program.ParentForm.ChildForm_CScanForm.drawCscan3D1.d3d.RenderOnly();
        }

        /// <summary>
        /// Starts a 3D area selection when none is active, saving the current show-area setting in
        /// TempShowSelectedArea so FinishAreaSelection can restore it. If any selection is already
        /// active, the call finishes it instead.
        /// </summary>
        public void SelectAreaFor3D()
        {
            if (Common.SelectArea == false)
            {
                TempShowSelectedArea = Common.ShowAreaSelection;
                Common.ShowAreaSelection3D = true;
                Common.SelectArea = true;

                button6.Text = "Cancel area selection";
                button6.ForeColor = Color.Red;

                button7.Text = "Cancel area selection";
                button7.ForeColor = Color.Red;


                drawCscan1.selectAreaFor3DToolStripMenuItem.Text = "Cancel 3D area selection";
                drawCscan1.selectAreaFor3DToolStripMenuItem.ForeColor = Color.Red;

            }
            else
            {
                FinishAreaSelection();
            }
        }

        private void button6_Click_1(object sender, EventArgs e)
        {
            SelectAreaFor3D();
        }

        /// <summary>
        /// Drawing 3D sides needs the surrounding objects rebuilt before rendering, not just a
        /// re-render.
        /// </summary>
        private void checkBox2_CheckedChanged_1(object sender, EventArgs e)
        {

            Common.DrawSides3D = checkBox2.Checked;
            drawCscan3D1.d3d.RenderAndDefineSurroundingObjects();
            drawCscan3D1.d3d.RenderOnly();
        }

        /// <summary>
        /// Solid-colour edges show the colour picker panel (panel11). The 3D scene is rebuilt only
        /// when no data is being acquired.
        /// </summary>
        private void radioButton8_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton8.Checked == true)
            {
                panel11.Visible = true;
                Common.ColourTypeEdge_3D = Common.BScanType.SolidColour;
                if (Common.GetDataFlag == false)
                {
                    drawCscan3D1.d3d.RenderAndDefineSurroundingObjects();
                    drawCscan3D1.d3d.RenderOnly();
                }
               
            }
        }

        private void radioButton9_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton9.Checked == true)
            {
                panel11.Visible = false;
                Common.ColourTypeEdge_3D = Common.BScanType.ColourMap;
                if (Common.GetDataFlag == false)
                {
                    drawCscan3D1.d3d.RenderAndDefineSurroundingObjects();
                    drawCscan3D1.d3d.RenderOnly();
                }
               
            }
        }

        /// <summary>
        /// Checked draws edges across the full scan width; unchecked limits them to the selected
        /// area's width.
        /// </summary>
        private void checkBox10_CheckedChanged_1(object sender, EventArgs e)
        {
            if (checkBox10.Checked)
            {
                Common.EdgeDrawType = Common.EdgeType.ScanWidth;
            }
            else
            {
                Common.EdgeDrawType = Common.EdgeType.SelectedAreaWidth;
            }
            if (Common.GetDataFlag == false)
            {
                drawCscan3D1.d3d.RenderAndDefineSurroundingObjects();
                drawCscan3D1.d3d.RenderOnly();
            }
        }

        private void button7_Click_1(object sender, EventArgs e)
        {
            SelectAreaFor3D();
        }

        private void tabPage7_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Normalises the selection to a top-left origin with positive size. For start (50, 10) and
        /// end (20, 40): X = 20, Y = 10, Width = 30, Height = 30. The area is then exported with
        /// the current travel direction and the area statistics limits.
        /// </summary>
        private void button14_Click_1(object sender, EventArgs e)
        {
            MessageBox.Show("This save method does not save the Ascan data", Common.ApplicationName + ": ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            SaveCScan saveCScanClass = new SaveCScan();

            AreaToCSV.Width = Math.Abs(Common.AreaRectangle_End.X - Common.AreaRectangle_Start.X);
            AreaToCSV.Height = Math.Abs(Common.AreaRectangle_End.Y - Common.AreaRectangle_Start.Y);

            if (Common.AreaRectangle_Start.X < Common.AreaRectangle_End.X)
            {
                AreaToCSV.X = Common.AreaRectangle_Start.X;
            }
            else
            {
                AreaToCSV.X = Common.AreaRectangle_End.X;
            }

            if (Common.AreaRectangle_Start.Y < Common.AreaRectangle_End.Y)
            {
                AreaToCSV.Y = Common.AreaRectangle_Start.Y;
            }
            else
            {
                AreaToCSV.Y = Common.AreaRectangle_End.Y;
            }

            saveCScanClass.SaveAreaToCSV(AreaToCSV, Common.DirectionOfTravelCScan_DuringScan, Common.AreaStatistics.MinimumLimit, Common.AreaStatistics.MaximumLimit);
        }

        /// <summary>
        /// checkBox14 and checkBox15 mirror each other. Setting the other box raises its handler,
        /// which sets this box to the value it already has, so no further event is raised and the
        /// recursion stops.
        /// </summary>
        private void checkBox15_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox15.Checked)
            {
                checkBox14.CheckState = CheckState.Checked;
                Common.Show3DAreaSelection = true;
            }
            else
            {
                checkBox14.CheckState = CheckState.Unchecked;
                Common.Show3DAreaSelection = false;
            }

            if ((Common.MouseDownForCscanZooming == false) && (Common.DoScan == false))
            {
                drawCscan1.InvokePaint();
            }
        }

        private void checkBox14_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox14.Checked)
            {
                checkBox15.CheckState = CheckState.Checked;
                Common.Show3DAreaSelection = true;
            }
            else
            {
                checkBox15.CheckState = CheckState.Unchecked;
                Common.Show3DAreaSelection = false;
            }


            if ((Common.MouseDownForCscanZooming == false) && (Common.DoScan == false))
            {
                drawCscan1.InvokePaint();
            }
        }

        /// <summary>
        /// Updates the 3D datum flag; the 3D view redraws only when not zooming and not scanning.
        /// </summary>
        private void checkBox16_CheckedChanged(object sender, EventArgs e)
        {
            Common.Draw3DDatum = checkBox16.Checked;
            if ((Common.MouseDownForCscanZooming == false) && (Common.DoScan == false))
            {
                drawCscan3D1.RefreshDraw();
            }
        }

        private void checkBox17_CheckedChanged(object sender, EventArgs e)
        {
            Common.DrawDatum = checkBox17.Checked;
            if ((Common.MouseDownForCscanZooming == false) && (Common.DoScan == false))
            {
                drawCscan1.InvokePaint();
            }
        }

        /// <summary>
        /// The bottom 3D layer change goes through Update3DAndReDraw, which refreshes the filtered
        /// buffers and keeps the camera as it is.
        /// </summary>
        private void comboBox3DLayer_Bottom_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Common.comboBoxLayerSelectorStopDraw == true)
            {
                return;
            }

            Common.CurrentCScanLayer_3D_Bottom = comboBox3DLayer_Bottom.SelectedIndex;

            if ((Common.GetDataFlag == false) && (Common.comboBoxLayerSelectorStopDraw == false))
            {
                Update3DAndReDraw(false, false);
            }
        }

        /// <summary>
        /// The top layer change uses a full 3D refresh.
        /// </summary>
        private void comboBox3DLayer_Top_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Common.comboBoxLayerSelectorStopDraw == true)
            {
                return;
            }

            Common.CurrentCScanLayer_3D_Top = comboBox3DLayer_Top.SelectedIndex;

            if ((Common.GetDataFlag == false) && (Common.comboBoxLayerSelectorStopDraw == false))
            {
                drawCscan3D1.Refresh_Full(true);
            }
        }

        /// <summary>
        /// Single-layer mode disables the top-layer options and clears
        /// CurrentCScanLayer_3D_ShowTopAndBottom through SetLayerOptionsEnabled. NewScan checks
        /// this button.
        /// </summary>
        private void radioButton10_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton10.Checked == true)
            {
                SetLayerOptionsEnabled(false);
                
                if (Common.GetDataFlag == false)
                {
                    drawCscan3D1.Refresh_Full(false);
                }
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Sets the shared top-and-bottom flag along with the controls, so the 3D drawing mode
        /// follows this call, not just the UI.
        /// </summary>
        public void SetLayerOptionsEnabled(bool Enable)
        {
            Common.CurrentCScanLayer_3D_ShowTopAndBottom = Enable;
            comboBox3DLayer_Top.Enabled = Enable;
            checkBox18.Enabled = Enable;
            label2.Enabled = Enable;
        }

        private void radioButton11_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton11.Checked == true)
            {
                SetLayerOptionsEnabled(true);
                
                if (Common.GetDataFlag == false)
                {
                    drawCscan3D1.Refresh_Full(false);
                }
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Checked means normal polarity for the bottom layer data; unchecked inverts it.
        /// </summary>
        private void checkBox18_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox18.Checked)
            {
                Common.CurrentCScanLayer_3D_Bottom_inverse_data = Common.DataPolarity.Normal;
            }
            else
            {
                Common.CurrentCScanLayer_3D_Bottom_inverse_data = Common.DataPolarity.Inverse;
            }

            if (Common.GetDataFlag == false)
            {
                drawCscan3D1.Refresh_Full(false);
            }
        }


        /// <summary>
        /// Double-clicking either colour panel opens the same colour picker.
        /// </summary>
        private void panel8_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ChangeBscanSolidColour();
        }

        private void panel7_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ChangeBscanSolidColour();
        }

        /// <summary>
        /// The dialog starts from panel7's current colour. Cancelling changes nothing.
        /// </summary>
        public void ChangeBscanSolidColour()
        {
            ColorDialog MyDialog = new ColorDialog();
            MyDialog.Color = panel7.BackColor;

            if (MyDialog.ShowDialog() == DialogResult.OK)
            {
                // The ARGB value is stored as the int that Color.FromArgb takes, so colours with
                // alpha 255 are negative ints.
                Common.BScan_SolidColour = MyDialog.Color.ToArgb();
                panel7.BackColor = Color.FromArgb(Common.BScan_SolidColour);

                label8.BackColor = panel7.BackColor;

                if (Common.DoScan == false)
                {
                    Application.DoEvents();
                }
                // The 3D view is refreshed unless data acquisition and critical capture are both
                // in progress.
                if (Common.GetDataFlag == false || Common.CriticalDataCaptureInProgress == false)
                {
                    drawCscan3D1.Refresh_Full(false);
                }
                Cursor.Current = Cursors.Default;
            }
        }

        private void button15_Click_1(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Both unit setters refill the offset box from the stored CurrentCScanLayer_Top_Offset
        /// through Utilities.DisplayMesurment. They differ only in the unit string they set.
        /// </summary>
        public void SetImperialLabel()
        {
            label13.Text = Common.InchString;
            textBoxApply1.Text = ((float)Utilities.DisplayMesurment((decimal)Common.CurrentCScanLayer_Top_Offset, true, true)).ToString();
            mesurmentString = Common.InchString;
            minMaxThresholdControl1.ChangeMeasurmentMetric();
        }

        public void SetMetricLabel()
        {
            label13.Text = Common.MMString;
            textBoxApply1.Text = ((float)Utilities.DisplayMesurment((decimal)Common.CurrentCScanLayer_Top_Offset, true, true)).ToString();
            mesurmentString = Common.MMString;
            minMaxThresholdControl1.ChangeMeasurmentMetric();
        }

        /// <summary>
        /// Only the Return key applies the offset. The converted value is stored in
        /// CurrentCScanLayer_Top_Offset and the 3D view refreshed unless acquisition and critical
        /// capture are both in progress.
        /// </summary>
        private void textBoxApply1_KeyUp_1(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                try
                {
                    tempTextBoxApply1Text = Convert.ToSingle(textBoxApply1.Text);
                    Common.CurrentCScanLayer_Top_Offset = (double)Utilities.ConvertMesurmentToMM(tempTextBoxApply1Text, false);

                    if (Common.GetDataFlag == false || Common.CriticalDataCaptureInProgress == false)
                    {
                        drawCscan3D1.Refresh_Full(false);
                    }
                }
                catch (Exception)
                {
                    // Convert.ToSingle throws before the field is assigned, so this restores the
                    // last value that parsed successfully.
                    textBoxApply1.Text = tempTextBoxApply1Text.ToString();
                }
            }
        }

        private void groupBox7_Enter(object sender, EventArgs e)
        {

        }
    }

}
