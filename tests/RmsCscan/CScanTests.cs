/*
 * Drives the C-scan window of the running desktop program through its own controls and event
 * handlers, then checks the program's shared static state, the textures of the Direct3D view and
 * the files it writes. Each test hands its work to P.Run after building a scan with P.MakeScan,
 * whose function gives the thickness at point x (0-99) of line y (0-199). Private helpers read one
 * texel out of a texture, send mouse events through the control's protected handlers, and write an
 * A-scan file whose records carry their own point index. Tests that change global flags, gates or
 * colour zones put them back, often in finally blocks, so later tests in the collection start from
 * the same settings.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.DirectX.Direct3D;
using RMS;
using RMS_UI;
using Xunit;

namespace Tests.RmsCscan
{
    /// <summary>
    /// The C-scan window's jobs, run in the desktop program (CScanProgram) on scans made through
    /// its C-scan settings window: 100 points of 2 mm across, 200 lines of 2 mm along.
    /// </summary>
    [Collection("RMS_UI C-scan")]
    public class CScanTests
    {
        /// <summary>
        /// The program fixture that xUnit passes to the constructor; every test in the collection
        /// works on this one running program and its shared state.
        /// </summary>
        private readonly CScanProgram P;

        public CScanTests(CScanProgram Program)
        {
            P = Program;
        }

        /// <summary>
        /// Read through the window on every use, so it always reaches the view object the C-scan
        /// window holds at that moment, even after the window rebuilds it.
        /// </summary>
        private DirectXCscan View { get { return P.CScan.drawCscan1.d3devCScan; } }

        /// <summary>The colour that the colour scale gives a thickness on the 0-20 mm range.</summary>
        private static int ColourOf(float Value)
        {
            // Dividing by 20 maps the 0-20 mm range onto the colour scale's 0-1 input, so 5 mm
            // asks for the colour at 0.25. ToArgb turns the colour into an int that compares
            // directly with a texel.
            return CommonDevices.ColourClass.getColourValue(Value / 20.0).ToArgb();
        }

        private static int Texel(Texture Tex, int X, int Y)
        {
            // Only mip level 0 is read; its description supplies the height and width the lock
            // needs to size the array.
            SurfaceDescription s = Tex.GetLevelDescription(0);
            // The array is shaped height by width, so it is indexed row first: Y comes before X in
            // the return below.
            uint[,] texels = (uint[,])Tex.LockRectangle(typeof(uint), 0, LockFlags.None, s.Height, s.Width);
            // The surface is unlocked before the value is read, so the texture is never left
            // locked if the index throws.
            Tex.UnlockRectangle(0);
            return (int)texels[Y, X];
        }

        private static void Mouse(Control Target, string Event, PointF At)
        {
            // Calls the control's protected On<Event> handler by name, as a left-button single
            // click with the point truncated to whole pixels, so no real mouse input or visible
            // window is needed.
            CScanProgram.Call(Target, "On" + Event, new MouseEventArgs(MouseButtons.Left, 1, (int)At.X, (int)At.Y, 0));
        }

        /// <summary>An A-scan file of 64 samples a point whose first two samples hold the point's index.</summary>
        private static void WriteAScanFile()
        {
            // Writes to the file the program reads A-scans from. FileShare.ReadWrite lets the
            // program open the same file while it is in use.
            using (BinaryWriter file = new BinaryWriter(new FileStream(Common.SaveAScanData_TempFile, FileMode.Create, FileAccess.Write, FileShare.ReadWrite)))
            {
                // The header is two ints, 1 and then 64, the number of samples in each record that
                // follows.
                file.Write(1);
                file.Write(64);
                // 20000 records, one for each point of the 100 by 200 scan, in point-index order.
                for (int point = 0; point < 20000; point++)
                {
                    byte[] aScan = new byte[64];
                    // The index is stored low byte first: point 4030 gives 4030 % 256 = 190 and
                    // 4030 / 256 = 15, which is what the A-scan test reads back.
                    aScan[0] = (byte)(point % 256);
                    aScan[1] = (byte)(point / 256);
                    file.Write(aScan);
                }
            }
        }

        [Fact]
        public void NewScan_ClearsTheData_AppliesTheScanConfiguration_AndSavesAutomatically()
        {
            P.Run(() =>
            {
                P.MakeScan((x, y) => 10);
                // These flags are set only around the button click, and the finally block clears
                // them again even if the click throws, so no other test sees them set.
                Common.RMS_Available = Common.UT_Clock_Available = Common.DisengageSensors = true;
                // The test expects this value, set on entry 1 of the scan configurations, to
                // arrive in Common.Motor_High_speed_value, so entry 1 is the configuration the
                // chosen scan type applies.
                Common.RMSScanConfig[1].Motor_High_speed_value = 77;
                Common.RMSCurrentScanConfigToUse = Common.RMSScanType.HighResolution_LowSpeed;
                // Removing the settings file first means the File.Exists check at the end can only
                // pass if the new scan wrote it again.
                File.Delete(SaveDefaultSettings.FileName);
                // Queues the replies, "Yes" and then "OK", for the message boxes the click raises,
                // so the click does not block waiting for a user.
                CScanProgram.Answer("Yes", "OK");
                try
                {
                    CScanProgram.Field<Button>(P.CScan, "button10").PerformClick();
                }
                finally
                {
                    Common.RMS_Available = Common.UT_Clock_Available = Common.DisengageSensors = false;
                }
            });
            // The buffer keeps the size of the 100 by 200 scan, but every value is back to zero.
            Assert.Equal(20000, AnalyseData.cScanBuffer[0].Length);
            Assert.All(AnalyseData.cScanBuffer[0], v => Assert.Equal(0f, v));
            Assert.Equal(77, Common.Motor_High_speed_value);
            Assert.True(File.Exists(SaveDefaultSettings.FileName));
        }

        [Fact]
        public void Render_ColoursTheGridByTheColourScale_AndScrollAndZoomMoveTheGrid()
        {
            P.Run(() =>
            {
                P.MakeScan((x, y) => y < 100 ? 5 : 15);
                // The textures are filled only by a render, so the view is rendered before any
                // texel is read.
                View.Render();
                // A forward scan starts at the bottom: the lower rectangle holds lines 0-99, line 0 last.
                Assert.Equal(ColourOf(5), Texel(View.gridTex[1], 10, 99));
                Assert.Equal(ColourOf(15), Texel(View.gridTex[0], 10, 0));

                // A drag from (100,100) to (130,90) should move the grid by the same 30 pixels
                // right and 10 pixels up, giving offsets of x + 30 and y - 10.
                float x = View.XGridOffsetScroll, y = View.YGridOffsetScroll;
                Mouse(P.CScan.drawCscan1, "MouseDown", new PointF(100, 100));
                Mouse(P.CScan.drawCscan1, "MouseMove", new PointF(130, 90));
                Mouse(P.CScan.drawCscan1, "MouseUp", new PointF(130, 90));
                Assert.Equal(x + 30, View.XGridOffsetScroll);
                Assert.Equal(y - 10, View.YGridOffsetScroll);

                // Zoom 1 gives the reference width. At zoom 2 the grid is expected to be between
                // 50 and 150 pixels wider than twice that width, not exactly twice.
                P.CScan.drawCscan1.SetZoom(1);
                int width = View.GridRect.Width;
                P.CScan.drawCscan1.SetZoom(2);
                Assert.InRange(View.GridRect.Width, 2 * width + 50, 2 * width + 150);
            });
        }

        [Fact]
        public void AScanOfTheClickedPoint_AndTheThicknessThere()
        {
            P.Run(() =>
            {
                P.MakeScan((x, y) => x == 30 && y == 40 ? 7 : 10);
                WriteAScanFile();
                // The A-scan window is opened so that a click on the C-scan has a window to load
                // the A-scan into.
                P.MenuItem("A-Scan").PerformClick();
                // With the lock cleared, the click is free to pick up a new A-scan.
                Common.LockOnThisAScan = false;
                View.Render();
                PointF point = View.ScreenPositionFromScan(new PointF(61, 81));
                Mouse(P.CScan.drawCscan1, "MouseDown", point);
                Mouse(P.CScan.drawCscan1, "MouseUp", point);
                byte[] aScan = P.Parent.ChildForm_AScanForm.DrawAscan1.AScan;
                Assert.Equal(new byte[] { 4030 % 256, 4030 / 256 }, aScan.Take(2));
                Assert.Equal(7f, Common.CScanMeasurmentFromPosition);
                Assert.Equal(10f, View.GetThicknessReading(new PointF(11, 11), 0));
                Assert.Equal(0f, View.GetThicknessReading(new PointF(-1, 11), 0));
            });
        }

        [Fact]
        public void Statistics_ListThePointsOutsideTheLimits_JumpToOne_AndCopy()
        {
            P.Run(() =>
            {
                P.MakeScan((x, y) => x == 10 && y == 20 ? 3 : x == 50 && y == 60 ? 19 : 10);
                Common.AreaStatistics.MinimumLimit = 5;
                Common.AreaStatistics.MaximumLimit = 15;
                P.CScan.radioButton1.Checked = true;
                P.CScan.radioButton3.Checked = true;
                // Each list holds two items but only one point, and that point is item 1, so item
                // 0 is not a point.
                Assert.Equal(2, P.CScan.listBoxMinimum.Items.Count);
                Assert.EndsWith(": 3 mm", (string)P.CScan.listBoxMinimum.Items[1]);
                Assert.EndsWith(": 19 mm", (string)P.CScan.listBoxMaximum.Items[1]);

                Common.LockOnThisAScan = false;
                // Selecting the point moves the C-scan position to it. X is the point number, and
                // the linear Y is the index where its line starts, line * 100 = 2000. The A-scan
                // is then locked.
                P.CScan.listBoxMinimum.SelectedIndex = 1;
                Assert.Equal(10, Common.CScanMousePosition_Linear_X);
                Assert.Equal(20 * 100, Common.CScanMousePosition_Linear_Y);
                Assert.True(Common.LockOnThisAScan);
                Common.LockOnThisAScan = false;
                Assert.Contains("Minimum: 3 mm", Common.ClipboardText_Statistics);

                // The area is counted Width points across and Height + 1 lines down: 20 * 21 = 420
                // points. It holds the 19 mm point (50, 60) but not the 3 mm point (10, 20).
                Common.SelectedAreaRectangle = new Rectangle(40, 50, 20, 20);
                P.CScan.drawCscan1.CalculateAreaStatistics(false);
                Assert.Single(Common.AreaStatistics.MaximumList);
                Assert.Empty(Common.AreaStatistics.MinimumList);
                Assert.Equal(420, Common.AreaStatistics.Count);
            });
        }

        [Fact]
        public void AreaStatistics_CountThePointsThatTheAreaExportWrites()
        {
            P.Run(() =>
            {
                P.MakeScan((x, y) => 10);
                // A 4 by 3 rectangle, counted the same way: 4 points by 4 lines = 16.
                Common.SelectedAreaRectangle = Rectangle.FromLTRB(2, 2, 6, 5);
                P.CScan.drawCscan1.CalculateAreaStatistics(false);
                string file = Path.Combine(Path.GetTempPath(), "RmsCscanArea.csv");
                new SaveCScan { FileName = file }.dataAreaToCSV(Common.SelectedAreaRectangle, Common.ScanTravelDirection.Backwards, 0, 100, ",");
                // Five lines are skipped: three header lines, a blank line and the axis row. Each
                // remaining row has one separator per value after its label, and these should add
                // up to the 16 points the statistics counted.
                Assert.Equal(16, File.ReadAllLines(file).Skip(5).Sum(line => line.Split(',').Length - 1));
                Assert.Equal(16, Common.AreaStatistics.Count);
            });
        }

        [Fact]
        public void Thresholds_TypedInMillimetres_FollowTheUnitsIntoInches()
        {
            P.Run(() =>
            {
                P.MakeScan((x, y) => 10);
                MinMaxThresholdControl control = CScanProgram.Field<MinMaxThresholdControl>(P.CScan, "minMaxThresholdControl1");
                TextBox minimum = CScanProgram.Field<TextBox>(control, "textBoxMinimum"), maximum = CScanProgram.Field<TextBox>(control, "textBoxMaximum");
                maximum.Text = "14";
                // The new value is applied by the Enter-key handler, which is called directly here
                // just as a key-up on the box would call it.
                CScanProgram.Call(control, "textBoxMaximum_KeyUp", maximum, new KeyEventArgs(Keys.Enter));
                minimum.Text = "6";
                CScanProgram.Call(control, "textBoxMinimum_KeyUp", minimum, new KeyEventArgs(Keys.Enter));
                // Small ranges allow for rounding when the typed millimetres are converted into
                // the stored limits.
                Assert.InRange(Common.AreaStatistics.MinimumLimit, 5.9f, 6.1f);
                Assert.InRange(Common.AreaStatistics.MaximumLimit, 13.9f, 14.2f);

                ComboBox units = CScanProgram.Field<ComboBox>(P.Parent.ChildForm_CScanSettings_Form.cScanControls1, "comboBoxUnits");
                // Index 1 selects inches. 6 mm / 25.4 ≈ 0.236 in, so the limit is now held in
                // inches and the box shows " in". Index 0 is put back in finally.
                units.SelectedIndex = 1;
                try
                {
                    Assert.InRange(Common.AreaStatistics.MinimumLimit, 0.23f, 0.24f);
                    Assert.EndsWith(" in", minimum.Text);
                }
                finally
                {
                    units.SelectedIndex = 0;
                }
            });
        }

        [Fact]
        public void Thresholds_OfAnAmplitudeLayer_AreSetInPercent()
        {
            P.Run(() =>
            {
                P.MakeScan((x, y) => 10);
                MinMaxThresholdControl control = CScanProgram.Field<MinMaxThresholdControl>(P.CScan, "minMaxThresholdControl1");
                // Gate 1 is the gate of layer 0, so layer 0 now counts as an amplitude layer. The
                // type and width are put back in finally.
                Common.GateList[1].GateType = GateType.Amplitude;
                try
                {
                    CScanProgram.Field<TextBox>(control, "textBoxMinimum").Text = "";
                    CScanProgram.Field<TextBox>(control, "textBoxMaximum").Text = "";
                    // Resizing makes the control lay out and refresh its texts. With both boxes
                    // empty, the minimum is expected to be 0 and the maximum box to be shown in
                    // percent.
                    control.Width += 10;
                    Assert.Equal(0f, Common.AreaStatistics.MinimumLimit);
                    Assert.EndsWith(" %", CScanProgram.Field<TextBox>(control, "textBoxMaximum").Text);
                }
                finally
                {
                    Common.GateList[1].GateType = GateType.Thickness;
                    control.Width -= 10;
                }
            });
        }

        [Fact]
        public void Layers_2DSelectionAndFlip_And3DTopAndBottomLayersInEachDrawMode()
        {
            // The original gate list is kept so that the second Run can restore it and rebuild the
            // scan for later tests.
            CommonEnums.Gate[] gates = Common.GateList;
            P.Run(() =>
            {
                // A third gate gives the scan a second layer, read below as cScanBuffer[1].
                Common.GateList = gates.Concat(new[] { new CommonEnums.Gate { Name = "Coating", GateType = GateType.Thickness } }).ToArray();
                P.MakeScan((x, y) => 5);
                float[] coating = AnalyseData.cScanBuffer[1];
                for (int i = 0; i < coating.Length; i++)
                    coating[i] = i % 100 < 50 ? 15 : 2;
                P.CScan.FillComboBoxLayerSelector(false);
                CScanProgram.Field<ComboBox>(P.CScan, "comboBoxLayerSelector").SelectedIndex = 1;
                // With layer 1 shown, texel (0,0) takes the 15 mm colour of the coating's left
                // half.
                Assert.Equal(ColourOf(15), Texel(View.gridTex[0], 0, 0));

                CheckBox flip = CScanProgram.Field<CheckBox>(P.CScan, "checkBox12");
                flip.Checked = true;
                // After the flip, point 0 holds the 2 mm value that was on the right, so the flip
                // rewrites the buffer itself, not just the display. Unchecking flips it back.
                Assert.Equal(2f, AnalyseData.cScanBuffer[1][0]);
                flip.Checked = false;

                P.CScan.radioButton11.Checked = true;
                CScanProgram.Field<ComboBox>(P.CScan, "comboBox3DLayer_Top").SelectedIndex = 1;
                CScanProgram.Field<ComboBox>(P.CScan, "comboBox3DLayer_Bottom").SelectedIndex = 0;
                ComboBox drawMode = CScanProgram.Field<ComboBox>(P.CScan, "comboBox1");
                DirectXCscan3D view3D = P.CScan.drawCscan3D1.d3d;
                foreach (PrimitiveType type in new[] { PrimitiveType.TriangleList, PrimitiveType.TriangleStrip, PrimitiveType.TriangleFan })
                {
                    // The combo index is the primitive type's offset from TriangleList, so the
                    // list, strip and fan modes are indices 0, 1 and 2.
                    drawMode.SelectedIndex = (int)type - (int)PrimitiveType.TriangleList;
                    Assert.Equal(type, view3D.SurfacePrimitive);
                    // Depths are drawn as negative Z. The first surface lies at -5 from the 5 mm
                    // layer, and the surface halfway through the list starts at -15 from coating
                    // point 0.
                    Assert.Equal(-5f, view3D.Surfaces[0][0].Z);
                    Assert.Equal(-15f, view3D.Surfaces[view3D.Surfaces.Count / 2][0].Z);
                }
                // Two layers of 49 * 99 surfaces each, the same count in every draw mode.
                Assert.Equal(2 * 49 * 99, view3D.Surfaces.Count);
                P.CScan.radioButton10.Checked = true;
            });
            // A separate Run restores the original gates and rebuilds a one-layer scan, so the
            // extra coating layer does not reach later tests.
            P.Run(() =>
            {
                Common.GateList = gates;
                P.MakeScan((x, y) => 5);
            });
        }

        [Fact]
        public void ImageExport_MergesTheScanIntoOneImage()
        {
            string file = Path.Combine(Path.GetTempPath(), "cscan-export-test.png");
            P.Run(() =>
            {
                P.MakeScan((x, y) => 10);
                // The export runs inside the program, but the image is opened after Run returns,
                // with the file already written.
                View.TextureToBitmap(file, ImageFormat.Png);
            });
            using (Image image = Image.FromFile(file))
            {
                // Both grid rectangles are merged into one image of 200 by 400 pixels.
                Assert.Equal(new Size(200, 400), image.Size);
            }
            // No per-section file is left beside the exported image.
            Assert.False(File.Exists(file + ".0.bmp"));
            File.Delete(file);
        }

        [Fact]
        public void ImageExport_DuringAScan_LeavesTheScanRunning()
        {
            string file = Path.Combine(Path.GetTempPath(), "cscan-export-scan-test.png");
            P.Run(() =>
            {
                P.MakeScan((x, y) => 10);
                // The flag makes the program behave as if a scan were running. The export must
                // leave it set, and finally clears it for later tests.
                Common.DoScan = true;
                try
                {
                    View.TextureToBitmap(file, ImageFormat.Png);
                    Assert.True(Common.DoScan);
                }
                finally
                {
                    Common.DoScan = false;
                }
            });
            Assert.True(File.Exists(file));
            File.Delete(file);
        }

        [Fact]
        public void MergeImages_PutsAShorterLastSectionBelowTheOthers()
        {
            // Two 10-pixel sections and one 3-pixel section, each filled with its own colour,
            // should stack into 10 + 10 + 3 = 23 rows.
            Bitmap[] sections = { new Bitmap(4, 10), new Bitmap(4, 10), new Bitmap(4, 3) };
            Color[] colours = { Color.Red, Color.Lime, Color.Blue };
            for (int i = 0; i < 3; i++)
                using (Graphics g = Graphics.FromImage(sections[i]))
                    g.Clear(colours[i]);
            Bitmap merged = (Bitmap)new Utilities().MergeImages(sections);
            Assert.Equal(23, merged.Height);
            // Row 19 is the last row of the second section, and row 22 is the last row of the
            // short third section, which sits at the bottom.
            Assert.Equal(Color.Lime.ToArgb(), merged.GetPixel(0, 19).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), merged.GetPixel(0, 22).ToArgb());
        }

        [Fact]
        public void UTSettings_ChangeTheBoard_AndTheAScanAndCScanFollow()
        {
            P.Run(() =>
            {
                P.MakeScan((x, y) => 10);
                WriteAScanFile();
                P.MenuItem("A-Scan").PerformClick();
                P.MenuItem("UT Settings").PerformClick();
                UT_Settings settings = P.Parent.ChildForm_UTSettingsForm.uT_Settings1;
                DrawAscan aScan = P.Parent.ChildForm_AScanForm.DrawAscan1;
                // The A-scan is cleared and both change flags are reset, so the assertions below
                // can only pass if the settings handlers themselves redraw the A-scan and mark the
                // C-scan.
                aScan.FileToUse = AScanToUse.Raw;
                aScan.AScan = null;
                Common.NewScan = false;
                View.uT_Settings1_has_Changed = false;

                ScrollControl gain = CScanProgram.Field<ScrollControl>(settings, "scrollControl_Gain");
                // The slider is set 10 steps above its minimum. The device gain should then equal
                // calcIndextoGain of that slider value.
                gain.trackBar1.Value = gain.trackBar1.Minimum + 10;
                CScanProgram.Call(settings, "scrollControl_Gain_OnScrollEvent", null, EventArgs.Empty);
                Assert.Equal(CommonDevices.UTDevice.calcIndextoGain(gain.trackBar1.Value), CommonDevices.UTDevice.setGain);
                Assert.True(View.uT_Settings1_has_Changed);
                Assert.NotNull(aScan.AScan);

                ScrollControl prf = CScanProgram.Field<ScrollControl>(settings, "scrollControl_PRF");
                prf.textBoxApply1.Text = "500";
                // The typed frequency is applied by the Return-key handler, which moves the slider
                // to 500 and sets the device to 500.
                CScanProgram.Call(settings, "scrollControl_PRF_OnTextBoxKeyUp", null, new KeyEventArgs(Keys.Return));
                Assert.Equal(500, prf.trackBar1.Value);
                Assert.Equal(500, CommonDevices.UTDevice.setPulseRepetitiveFrequency);

                ScrollControl dcOffset = CScanProgram.Field<ScrollControl>(settings, "scrollContro_DCOffset");
                dcOffset.textBoxApply1.Text = "-40";
                // The DC offset box accepts a negative value and stores it in Common.DCOffset_new.
                CScanProgram.Call(settings, "scrollContro_DCOffset_OnTextBoxKeyUp", null, new KeyEventArgs(Keys.Return));
                Assert.Equal(-40, Common.DCOffset_new);
            });
        }

        [Fact]
        public void CScanSettingsAndColourScale_ResizeTheScan_AndRecolourIt()
        {
            P.Run(() =>
            {
                // 19.5 mm is near the top of the 0-20 mm scale, where adding a colour zone changes
                // the colour.
                P.MakeScan((x, y) => 19.5f);
                View.Render();
                // The 100 by 200 scan is drawn as two 100 by 100 textures, one for each half of
                // the lines.
                Assert.Equal(new[] { 100, 100, 2 }, new[] { View.TextureWidth, View.TextureHeight, View.gridTex.Length });
                Assert.Equal(100 * 200, AnalyseData.cScanBuffer[0].Length);

                P.MenuItem("Colour Scale").PerformClick();
                int before = Texel(View.gridTex[0], 5, 5);
                // Adding a zone changes the scale, so the texel must differ from before yet still
                // equal the scale's new colour for 19.5 mm. The extra zone is removed afterwards.
                CScanProgram.Field<Button>(P.Parent.ChildForm_ColourForm.colourPanel1, "buttonAddZone").PerformClick();
                View.Render();
                Assert.NotEqual(before, Texel(View.gridTex[0], 5, 5));
                Assert.Equal(ColourOf(19.5f), Texel(View.gridTex[0], 5, 5));
                CommonDevices.ColourClass.ColourZones.RemoveAt(CommonDevices.ColourClass.ColourZones.Count - 1);

                // A width of 201 mm holds 100 whole 2 mm lines: the tiles shrink to the 200 mm they cover.
                CScanControls settings = P.Parent.ChildForm_CScanSettings_Form.cScanControls1;
                CScanProgram.Field<TextBox>(settings, "textBoxScanWidth").Text = "201";
                CScanProgram.Field<Button>(settings, "buttonApply").PerformClick();
                View.Render();
                // 200 / 201 ≈ 0.995025, compared to six decimal places.
                Assert.Equal(200 / 201.0, CScanProgram.Field<double>(View, "HeightCorrectionFactor"), 6);
            });
        }

        [Fact]
        public void SideBScan_MarksEveryLineWithinItsOwnRow()
        {
            P.Run(() =>
            {
                P.MakeScan((x, y) => 10);
                Common.Show_BScan = true;
                try
                {
                    // Textures are set up again with the B-scan shown, so that the B-scan strips
                    // exist before the render fills them.
                    View.setupTextures(false);
                    View.Render();
                    Texture side = CScanProgram.Field<Texture[]>(View, "yBScanTex")[0];
                    SurfaceDescription s = side.GetLevelDescription(0);
                    // Every row of the side strip's first column should carry the line colour, so
                    // each line is marked in its own row.
                    for (int line = 0; line < s.Height; line++)
                        Assert.Equal(Common.colorLine.ToArgb(), Texel(side, 0, line));
                }
                finally
                {
                    Common.Show_BScan = false;
                }
            });
        }

        [Fact]
        public void BScans_ShowTheValuesOfTheShownLineAndColumn()
        {
            P.Run(() =>
            {
                P.MakeScan((x, y) => y < 100 ? 5 : 10 + x / 10);
                Common.Show_BScan = true;
                try
                {
                    View.setupTextures(false);
                    Common.CScanMousePosition_Linear_X = 30;
                    Common.CScanMousePosition_Linear_Y = 150 * 100;
                    View.Render();
                    // The strip above the grid: each point of line 150, filled from the bottom.
                    Texture top = CScanProgram.Field<Texture>(View, "xBScanTex");
                    int bottom = top.GetLevelDescription(0).Height - 1;
                    Assert.Equal(new[] { ColourOf(10), ColourOf(19) }, new[] { Texel(top, 0, bottom), Texel(top, 90, bottom) });
                    // The side strip of the second rectangle: column 30 of that rectangle's lines.
                    Texture side = CScanProgram.Field<Texture[]>(View, "yBScanTex")[0];
                    // The last column of the side strip, at row 5, shows column 30's value of 13
                    // mm.
                    Assert.Equal(ColourOf(13), Texel(side, side.GetLevelDescription(0).Width - 1, 5));
                }
                finally
                {
                    Common.Show_BScan = false;
                }
            });
        }
    }
}
