/*
 * Exports the C-scan grid to image files and uses Direct3D to draw the scale strips, the B-scan
 * strip and background masking rectangles. The exports reuse DrawGrid by temporarily replacing
 * GridRect and the x and y scroll offsets, sending its output into an offscreen scratch surface
 * through RenderToSurface, and restoring those fields before EndScene. Each scale and B-scan draw
 * method builds a vertex buffer of textured quads on every call, binds it to stream 0, draws,
 * disposes it and returns false when it fails. The masking methods paint colorBackground over
 * regions around the plot through CommonDirectX.FillRectangle_PS. Shared state lives in class
 * fields such as vBuffer, tempRectFloat and TextureCounter, and in flags on Common.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using System.Management;
using RMS_UI;
namespace RMS
{

    public partial class DirectXCscan
    {
        /// <summary>
        /// Saves the device's first render target, which holds the frame as last drawn, directly to
        /// disk in the given D3DX format. The using block releases the surface reference returned
        /// by GetRenderTarget.
        /// </summary>
        public void ScreenToBitmap(string filename, ImageFileFormat IFF)
        {
            using (Surface renderTarget = d3dDevice.GetRenderTarget(0))
            {
                SurfaceLoader.Save(filename, IFF, renderTarget);
            }
        }

        /// <summary>
        /// Single-pass export that renders the grid once into a CScanWidth by CScanLength scratch
        /// surface and saves it. Each setup step has its own try, so a failure shows a numbered
        /// message and execution moves on to the next step. DoScan is forced true for the export
        /// and set false afterwards instead of being restored, and RefreshCScan is left true.
        /// </summary>
        public void TextureToBitmapOLD(string filename, ImageFileFormat IFF)
        {
            Common.DoScan = true;
            Common.RefreshCScan = true;
            try
            {
                try
                {
                    OffScreenSurface = d3dDevice.CreateOffscreenPlainSurface(Common.CScanWidth, Common.CScanLength, Format.A8R8G8B8, Pool.Scratch);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(@"1: ");

                }

                try
                {
                    rts = new RenderToSurface(d3dDevice, Common.CScanWidth, Common.CScanLength, Format.A8R8G8B8, false, DepthFormat.Unknown);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(@"2: ");

                }

                try
                {
                    rts.BeginScene(OffScreenSurface);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(@"3: ");

                }

                // OffsetOfRectangle is the amount by which the combined height of all grid
                // rectangles exceeds the scan length. For example, 4 rectangles of width 100 with
                // a length of 350 give 50. Forwards travel scrolls by minus this amount.
                OffsetOfRectangle = (int)((numberOfRectangles * Common.CScanWidth) - Common.CScanLength);
                
                // GridRect and both scroll offsets are changed for this draw only and are assigned
                // back from the Temp fields before EndScene, so the on-screen view keeps its
                // settings. For the export, GridRect becomes a CScanWidth square at the origin.
                GridRectTemp = GridRect;
                GridRect.Width = Common.CScanWidth;
                GridRect.Height = Common.CScanWidth;
                GridRect.X = 0;
                GridRect.Y = 0;

                yGridOffsetScrollTemp = yGridOffsetScroll;
                if (Common.DirectionOfTravelCScan_DuringScan == Common.ScanTravelDirection.Forwards)
                {
                    yGridOffsetScroll = -OffsetOfRectangle;
                }
                else 
                {
                    yGridOffsetScroll = 0;
                }
                xGridOffsetScrollTemp = xGridOffsetScroll;
                xGridOffsetScroll = 0;

                // DrawGrid runs between BeginScene and EndScene, so its output lands in
                // OffScreenSurface and not on screen.
                DrawGrid(false);
                
                GridRect = GridRectTemp;
                yGridOffsetScroll = yGridOffsetScrollTemp;
                xGridOffsetScroll = xGridOffsetScrollTemp;
                rts.EndScene(Filter.None);

                // Save has to come after EndScene, which completes the scene into the surface.
                // Both objects are disposed after saving, so every export creates new ones.
                SurfaceLoader.Save(filename, IFF, OffScreenSurface);
                OffScreenSurface.Dispose();
                rts.Dispose();


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

            Common.DoScan = false;

         
        }

        /// <summary>
        /// Multi-page export. The scan is cut into square CScanWidth pages, and each page is drawn
        /// by DrawGrid into its own scratch surface and saved as a temporary file named
        /// filename.N.bmp. The pages are then merged by Utilities.MergeImagesFilename, written once
        /// in the requested System.Drawing format, and the temporary files are deleted. A
        /// ScanDetailsForm shows progress, and CScanLength and DoScan are captured on entry.
        /// </summary>
        public void TextureToBitmap(string filename, ImageFormat IFF)
        {
            ScanDetailsForm ScanDetailsForm = new ScanDetailsForm();
      
            
            int saveTempLength = Common.CScanLength;
            bool saveTempDoScan = Common.DoScan;
            try
            {
                // IEEERemainder rounds the quotient to the nearest integer, with ties going to
                // even, so the result can be negative. A length of 250 with width 100 gives 50,
                // while 270 gives -30. The page count only checks whether it is zero, and its sign
                // later chooses the forwards y-offset branch.
                double Remainder = Math.IEEERemainder(Common.CScanLength, Common.CScanWidth);
                double ValueDraw = Remainder;

                // For a nonzero remainder this is the ceiling of length over width: 270/100 gives
                // 2 + 1 = 3 pages, and 300/100 gives 3. A zero length gives 0 pages, which is
                // raised to 1 below. A zero width gives a NaN remainder, so the integer division
                // throws and the outer catch reports it.
                int NumberOfPages = 0;
                if (Remainder == 0.0)
                {
                    NumberOfPages = Common.CScanLength / Common.CScanWidth;
                }
                else 
                {
                    NumberOfPages = Common.CScanLength / Common.CScanWidth + 1; 
                }

                if (NumberOfPages < 1)
                {
                    NumberOfPages = 1;
                }

                // The form is shown modelessly, so Show returns at once and the export continues
                // on this thread.
                ScanDetailsForm.TopMost = true;
                ScanDetailsForm.ShowCloseButton = false;
                ScanDetailsForm.label_Title.Text = "Saving Image";
                ScanDetailsForm.StartPosition = FormStartPosition.CenterScreen;

                ScanDetailsForm.progressBar1.MarqueeAnimationSpeed = 1000;
                ScanDetailsForm.progressBar1.Step = 1;
                ScanDetailsForm.button1.Visible = false;
                ScanDetailsForm.ShowCloseButton = false;
                ScanDetailsForm.ShowMaximizeButton = false;
                ScanDetailsForm.RefreshForm();
                ScanDetailsForm.Show();
                
                ScanDetailsForm.progressBar1.Maximum = 100;
                ScanDetailsForm.progressBar1.Minimum = 0;
                ScanDetailsForm.progressBar1.Value = 0;
                ScanDetailsForm.label1.Text = "Please wait.... Saving to " + filename;

          
                
                // bitmaps holds the temporary page paths in page order, ready for the merge.
                string[] bitmaps = new string[NumberOfPages];
                string bitmap;


                for (int NumPage = 0; NumPage < NumberOfPages; NumPage++)
                {
                    try
                    {
                        // Progress uses integer division. With 3 pages the step is 100/3 = 33,
                        // giving 0, 33 and 66, and the bar is set to Maximum after the merge.
                        // Above 100 pages the step is 0. Errors while repainting are swallowed so
                        // they cannot stop the export.
                        ScanDetailsForm.progressBar1.Value = ((ScanDetailsForm.progressBar1.Maximum / NumberOfPages) * NumPage);
                        ScanDetailsForm.progressBar1.Refresh();
                        // Pending window messages are processed only while no scan is running.
                        if (Common.DoScan == false)
                        {
                            Application.DoEvents();
                        }
                        System.Threading.Thread.Sleep(10);
                        
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // A new scratch surface and RenderToSurface are made for every page. The
                        // surface and RenderToSurface are disposed at the end of each iteration.
                        OffScreenSurface = d3dDevice.CreateOffscreenPlainSurface(Common.CScanWidth, Common.CScanWidth, Format.A8R8G8B8, Pool.Scratch);
                        rts = new RenderToSurface(d3dDevice, Common.CScanWidth, Common.CScanWidth, Format.A8R8G8B8, false, DepthFormat.Unknown);
                        rts.BeginScene(OffScreenSurface);
                    }
                    catch (Exception ex)
                    {
                        // A setup failure shows its message and is rethrown. This abandons the
                        // remaining pages, and the outer catch reports the exception, so the merge
                        // and the file deletion after the loop do not run.
                        MessageBox.Show(@"3: " + ex.Message);
                        throw;
                    }
  
                    // Same OffsetOfRectangle formula as the single-pass export.
                    OffsetOfRectangle = (int)((numberOfRectangles * Common.CScanWidth) - Common.CScanLength);
                
                    GridRectTemp = GridRect;
                    GridRect.Width = Common.CScanWidth;
                    GridRect.Height = Common.CScanWidth;
                    GridRect.X = 0;
                    GridRect.Y = 0;

                    yGridOffsetScrollTemp = yGridOffsetScroll;
                    if (Common.DirectionOfTravelCScan_DuringScan == Common.ScanTravelDirection.Forwards)
                    {
                        yGridOffsetScroll = -OffsetOfRectangle;
                    }
                    else
                    {
                        yGridOffsetScroll = 0;
                    }

                    // Backwards travel moves down one page height per page; for example, width 100
                    // at page 2 gives -200. Forwards travel starts from -OffsetOfRectangle and
                    // subtracts NumPage*W - (W - R) for a positive remainder R, so W 100 and R 50
                    // shift pages 0, 1 and 2 by +50, -50 and -150. For a zero or negative R it
                    // subtracts NumPage*W + R, so R -30 gives +30, -70 and -170.
                    if (Common.DirectionOfTravelCScan_DuringScan == Common.ScanTravelDirection.Forwards)
                    {
                        if (Remainder > 0)
                        {
                            yGridOffsetScroll = yGridOffsetScroll - (NumPage * Common.CScanWidth - (Common.CScanWidth - (int)ValueDraw));
                        }
                        else
                        {
                            yGridOffsetScroll = yGridOffsetScroll - (NumPage * Common.CScanWidth + (int)ValueDraw);
                        }
                    }
                    else
                    {
                        yGridOffsetScroll = yGridOffsetScroll - (NumPage * Common.CScanWidth);
                    }
                    xGridOffsetScrollTemp = xGridOffsetScroll;
                    xGridOffsetScroll = 0;

                    DrawGrid(false);
                
                    GridRect = GridRectTemp;
                    yGridOffsetScroll = yGridOffsetScrollTemp;
                    xGridOffsetScroll = xGridOffsetScrollTemp;
                    rts.EndScene(Filter.None);

                    // Pages are always written as BMP whatever IFF is, with the page number added
                    // to the target name, for example scan.png.0.bmp. Only the merged image uses
                    // IFF.
                    bitmap = filename + "." + NumPage.ToString() + ".bmp";
                    SurfaceLoader.Save(bitmap, ImageFileFormat.Bmp, OffScreenSurface);
                    bitmaps[NumPage] = bitmap;

                    OffScreenSurface.Dispose();
                    rts.Dispose();
              
                }

                // The page paths are passed to MergeImagesFilename in page order. The returned
                // Image is saved to filename in the IFF format and disposed, and GC.Collect then
                // runs.
                Utilities Utilities = new Utilities();
                Image img = Utilities.MergeImagesFilename(bitmaps);            
                try
                {
                    ScanDetailsForm.progressBar1.Value = ScanDetailsForm.progressBar1.Maximum;
                }
                catch (Exception ex)
                {
                }
                img.Save(filename, IFF);
                img.Dispose();
                GC.Collect();

       
                // The temporary page names are rebuilt here. Attributes are reset to Normal before
                // deletion because File.Delete fails on read-only files, and each file's error is
                // swallowed so the remaining files are still tried.
                for (int NumPage = 0; NumPage < NumberOfPages; NumPage++)
                {
                    try
                    {
                        bitmap = filename + "." + NumPage.ToString() + ".bmp";
                        File.SetAttributes(bitmap, FileAttributes.Normal);
                        File.Delete(bitmap);
                    }
                    catch (Exception ex)
                    {
                    }
                }

            }
            catch (Exception ex1)
            {
                MessageBox.Show(ex1.ToString());
            }

            try
            {
                ScanDetailsForm.Close();
            }
            catch (Exception ex)
            {
            }

            // CScanLength and DoScan get their entry values back even after a failure, because the
            // outer catch does not return.
            Common.CScanLength = saveTempLength;
            Common.DoScan = saveTempDoScan;
            ScanDetailsForm.Dispose();


        }

        /// <summary>
        /// Draws the y scale as one textured quad per grid rectangle. A buffer of
        /// numberOfVerticiesPerRectangle × numberOfRectangles vertices is created, filled by
        /// SetupYScaleVertecies for the current yGridOffsetScroll, bound to stream 0 and disposed
        /// before returning, so every call rebuilds it. The method returns false only when building
        /// the buffer fails.
        /// </summary>
        bool DrawYScale()
        {
            try
            {
                vBuffer = new VertexBuffer(typeof(CustomVertex.TransformedTextured), numberOfVerticiesPerRectangle * numberOfRectangles, d3dDevice, 0, VertexFormats.Transformed | VertexFormats.Texture1, Pool.Default);

                yScaleSurface = new CustomVertex.TransformedTextured[numberOfVerticiesPerRectangle * numberOfRectangles];

                SetupYScaleVertecies(yGridOffsetScroll);

                vBuffer.SetData(yScaleSurface, 0, LockFlags.None);

                d3dDevice.SetStreamSource(0, vBuffer, 0);

                TextureCounter = 0;
                try
                {
                    // Rectangle i is drawn from vertex i*VertexPerRectangle with texture
                    // yScaleTex[i], and TextureCounter tracks i. Any drawing error, such as an
                    // index past the end of yScaleTex, ends the loop silently and the method still
                    // returns true.
                    for (int i = 0; i < yScaleSurface.Length / VertexPerRectangle; i++)
                    {
                        d3dDevice.SetTexture(0, yScaleTex[TextureCounter]);
                        d3dDevice.DrawPrimitives(PrimitiveType.TriangleStrip, i * VertexPerRectangle, PrimativeCountRectangle );
                        TextureCounter++;
                    }
                }
                catch (Exception ex)
                {
                }

                vBuffer.Dispose();
                yScaleSurface = null;
                return true;
            }
            catch (Exception e)
            {
                if (vBuffer != null)
                {
                    vBuffer.Dispose();
                }
                yScaleSurface = null;
                return false;
            }
        }

        /// <summary>
        /// Draws the x scale as a single quad with the xScaleTex texture, and returns false on any
        /// error.
        /// </summary>
        bool DrawXScale()
        {
            try
            {
                // LineToDraw2 cycles from 0 to s.Height - 1, one step per call; with a Height of 4
                // it runs 0, 1, 2, 3, 0.
                if (LineToDraw2 >= s.Height - 1)
                {
                    LineToDraw2 = 0;
                }
                else
                {
                    LineToDraw2++;
                }

                vBuffer = new VertexBuffer(typeof(CustomVertex.TransformedTextured), numberOfVerticiesPerRectangle
                    , d3dDevice, 0, VertexFormats.Transformed | VertexFormats.Texture1, Pool.Default);

                xScaleSurface = new CustomVertex.TransformedTextured[numberOfVerticiesPerRectangle];

                // Setting the quad's X to xGridOffsetScroll makes the x scale move horizontally
                // with the grid.
                xAxisScaleRect.X = xGridOffsetScroll;
                setupSingleSurface(ref xScaleSurface, xAxisScaleRect, 0, 0, 0);
                vBuffer.SetData(xScaleSurface, 0, LockFlags.None);
                d3dDevice.SetStreamSource(0, vBuffer, 0);

                d3dDevice.SetTexture(0, xScaleTex);
                // Two triangles in a strip make up the one rectangle.
                d3dDevice.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 2);

                xScaleSurface = null;
                vBuffer.Dispose();
                return true;
            }
            catch (Exception e)
            {
                xScaleSurface = null;
                vBuffer.Dispose();
                return false;
            }
        }

        /// <summary>
        /// Draws the B-scan strip next to the grid. The per-rectangle textures in yBScanTex are
        /// first refreshed through the plot routines, then the effect_Colour parameters are set,
        /// and each quad is drawn through every pass of the effect. The two travel directions
        /// differ in the order textures are plotted and in which step skips disposed textures. Plot
        /// or draw errors are swallowed and still return true, while a setup error shows a message
        /// box and returns false.
        /// </summary>
        bool DrawY_BScan()
        {
            try
            {
                // In rainbow mode there is nothing to plot unless the file at
                // Common.SaveAScanData_Loaded exists, so the method returns before creating any
                // buffer.
                if (Common.Show_BScan_Rainbow && !File.Exists(Common.SaveAScanData_Loaded))
                {
                    return true ;
                }
                d3dDevice.VertexFormat = VertexFormats.Transformed | VertexFormats.Texture1;

                vBufferYBScan = new VertexBuffer(typeof(CustomVertex.TransformedTextured), numberOfVerticiesPerRectangle * numberOfRectangles, d3dDevice, 0, VertexFormats.Transformed | VertexFormats.Texture1, Pool.Default);

                yBScanSurface = new CustomVertex.TransformedTextured[numberOfVerticiesPerRectangle * numberOfRectangles];


                d3dDevice.VertexFormat = VertexFormats.Transformed | VertexFormats.Texture1;
                SetupYBScanVertecies(yGridOffsetScroll);

                vBufferYBScan.SetData(yBScanSurface, 0, LockFlags.None);
                d3dDevice.SetStreamSource(0, vBufferYBScan, 0);


                TextureCounter = 0;

                // When there are no B-scan textures, the buffer is released and the call still
                // counts as a success.
                if (yBScanTex == null)
                {
                    vBufferYBScan.Dispose();
                    return true;
                }
                try
                {
                    if (Common.DirectionOfTravelCScan_DuringScan == Common.ScanTravelDirection.Forwards)
                    {
                        // Forwards travel plots in reverse. With N as the rectangle count,
                        // position i receives texture N-1-i; for example, with N 4, position 0
                        // plots yBScanTex[3]. Disposed textures are not plotted.
                        for (int i = 0; i < yBScanSurface.Length / VertexPerRectangle; i++)
                        {
                            if (yBScanTex[(yBScanSurface.Length / VertexPerRectangle) - 1 - i].Disposed == false)
                            {

                                if (Common.Show_BScan_Rainbow)
                                {
                                    // If the batch rainbow plot returns 1, the non-batch variant
                                    // runs for the same texture.
                                    if (PlotYAxisBscanRainbow(ref yBScanTex[(yBScanSurface.Length / VertexPerRectangle) - 1 - i], i, (yBScanSurface.Length / VertexPerRectangle)) == 1)
                                    {
                                        PlotYAxisBscanRainbow_NonBatch(ref yBScanTex[(yBScanSurface.Length / VertexPerRectangle) - 1 - i], i, (yBScanSurface.Length / VertexPerRectangle));
                                    }
                                }
                                else
                                {
                                    PlotYAxisBscan(ref yBScanTex[(yBScanSurface.Length / VertexPerRectangle) - 1 - i], i, (yBScanSurface.Length / VertexPerRectangle), Common.Number_NScan_Lines);
                                }
                            }
                        }

                        // RainbowAxis_Trigger is cleared once every texture has been plotted.
                        Common.RainbowAxis_Trigger = false;
                        if (Common.BScan_ColourType == Common.BScanType.SolidColour && !Common.Show_BScan_Rainbow)
                        {
                            // Singel Colour Enabled.
                            Technique = EffectHandle.FromString("SingleColourOnly");
                            effect_Colour.SetValue(Technique, 1);
                            Technique = EffectHandle.FromString("FillColour");
                            // The ARGB int is split into channels scaled to 0 to 1; for example, a
                            // red of 255 gives 1.0 and 128 gives about 0.502.
                            effect_Colour.SetValue(Technique, new Vector4((System.Drawing.Color.FromArgb(Common.BScan_SolidColour).R / 255f), (System.Drawing.Color.FromArgb(Common.BScan_SolidColour).G / 255f), (System.Drawing.Color.FromArgb(Common.BScan_SolidColour).B / 255f), (System.Drawing.Color.FromArgb(Common.BScan_SolidColour).A / 255f)));
                        }
                        else
                        {
                            Technique = EffectHandle.FromString("SingleColourOnly");
                            effect_Colour.SetValue(Technique, 0);
                        }


                        effect_Colour.Technique = "BlockTechnique";

                        if (Common.Show_BScan_Rainbow && Common.BScan_Rainbow_Default_Colours)
                        {
                            Technique = EffectHandle.FromString("GradientTexture");
                            effect_Colour.SetValue(Technique, ScaleTex_BScan);
                        }
                        else
                        {
                            Technique = EffectHandle.FromString("GradientTexture");
                            effect_Colour.SetValue(Technique, ScaleTex);
                        }

                        // MaxValue is 128 only for rainbow mode on a linear scale, and 256 in
                        // every other mode. UseLog is 1 only in rainbow mode with the log scale.
                        if (Common.Show_BScan_Rainbow && Common.RainbowAxis_LogScale == false)
                        {
                            Technique = EffectHandle.FromString("MaxValue");
                            effect_Colour.SetValue(Technique, 128);
                        }else{
                            Technique = EffectHandle.FromString("MaxValue");
                            effect_Colour.SetValue(Technique, 256);
                        }

                        if (Common.Show_BScan_Rainbow )
                        {
                            Technique = EffectHandle.FromString("UseLog");
                            effect_Colour.SetValue(Technique,  Common.RainbowAxis_LogScale == true? 1f : 0f);                        
                        }
                        else
                        {
                            Technique = EffectHandle.FromString("UseLog");
                            effect_Colour.SetValue(Technique, 0);                        
                        }

                        TextureCounter = 0;
                        // Drawing goes in forward order, with rectangle i given yBScanTex[i] as
                        // ZENRITIXTexture and indices past the end of the array skipped. Disposed
                        // textures are not checked in this branch.
                        for (int i = 0; i < yBScanSurface.Length / VertexPerRectangle; i++)
                        {
                            if (TextureCounter < yBScanTex.Length)
                            {

                                Technique = EffectHandle.FromString("ZENRITIXTexture");
                                effect_Colour.SetValue(Technique, yBScanTex[TextureCounter]);

                                // Begin(0) returns the number of passes, and each pass applies its
                                // own state before the draw.
                                int numPasses = effect_Colour.Begin(0);
                                for (int p = 0; p < numPasses; p++)
                                {
                                    // Begin rendering pass p -- applies renderstate and shaders associated with pass
                                    effect_Colour.BeginPass(p);
                                    d3dDevice.DrawPrimitives(PrimitiveType.TriangleStrip, i * VertexPerRectangle, PrimativeCountRectangle); // Draw the object

                                    // End pass
                                    effect_Colour.EndPass();
                                }
                                // End the effect
                                effect_Colour.End();
                            }
                            TextureCounter++;
                        }


                    }
                    else
                    {
                        // Backwards travel plots yBScanTex[i] for position i, in the same order it
                        // is drawn, without checking Disposed first.
                        for (int i = 0; i < yBScanSurface.Length / VertexPerRectangle; i++)
                        {
                            if (Common.Show_BScan_Rainbow)
                            {
                                if (PlotYAxisBscanRainbow(ref yBScanTex[i], i, (yBScanSurface.Length / VertexPerRectangle)) == 1)
                                {
                                    PlotYAxisBscanRainbow_NonBatch(ref yBScanTex[i], i, (yBScanSurface.Length / VertexPerRectangle));
                                }
                            }
                            else
                            {
                                PlotYAxisBscan(ref yBScanTex[i], i, (yBScanSurface.Length / VertexPerRectangle), Common.Number_NScan_Lines);
                            }
                        }

                        Common.RainbowAxis_Trigger = false;
                        if (Common.BScan_ColourType == Common.BScanType.SolidColour && !Common.Show_BScan_Rainbow)
                        {
                            // Singel Colour Enabled.
                            Technique = EffectHandle.FromString("SingleColourOnly");
                            effect_Colour.SetValue(Technique, 1);
                            Technique = EffectHandle.FromString("FillColour");
                            effect_Colour.SetValue(Technique, new Vector4((System.Drawing.Color.FromArgb(Common.BScan_SolidColour).R / 255f), (System.Drawing.Color.FromArgb(Common.BScan_SolidColour).G / 255f), (System.Drawing.Color.FromArgb(Common.BScan_SolidColour).B / 255f), (System.Drawing.Color.FromArgb(Common.BScan_SolidColour).A / 255f)));
                        }
                        else
                        {
                            Technique = EffectHandle.FromString("SingleColourOnly");
                            effect_Colour.SetValue(Technique, 0);
                        }


                        effect_Colour.Technique = "BlockTechnique";

                        if (Common.Show_BScan_Rainbow && Common.BScan_Rainbow_Default_Colours)
                        {
                            Technique = EffectHandle.FromString("GradientTexture");
                            effect_Colour.SetValue(Technique, ScaleTex_BScan);
                        }
                        else
                        {
                            Technique = EffectHandle.FromString("GradientTexture");
                            effect_Colour.SetValue(Technique, ScaleTex);
                        }

                        if (Common.Show_BScan_Rainbow && Common.RainbowAxis_LogScale == false)
                        {
                            Technique = EffectHandle.FromString("MaxValue");
                            effect_Colour.SetValue(Technique, 128);
                        }else{
                            Technique = EffectHandle.FromString("MaxValue");
                            effect_Colour.SetValue(Technique, 256);
                        }

                        if (Common.Show_BScan_Rainbow )
                        {
                            Technique = EffectHandle.FromString("UseLog");
                            effect_Colour.SetValue(Technique,  Common.RainbowAxis_LogScale == true? 1f : 0f);                        
                        }
                        else
                        {
                            Technique = EffectHandle.FromString("UseLog");
                            effect_Colour.SetValue(Technique, 0);                        
                        }

                        TextureCounter = 0;
                        for (int i = 0; i < yBScanSurface.Length / VertexPerRectangle; i++)
                        {
                            // In this branch disposed textures are skipped when drawing.
                            if (TextureCounter < yBScanTex.Length)
                            {
                                if (yBScanTex[TextureCounter].Disposed == false)
                                {
                                    Technique = EffectHandle.FromString("ZENRITIXTexture");
                                    effect_Colour.SetValue(Technique, yBScanTex[TextureCounter]);

                                    int numPasses = effect_Colour.Begin(0);
                                    for (int p = 0; p < numPasses; p++)
                                    {
                                        // Begin rendering pass p -- applies renderstate and shaders associated with pass
                                        effect_Colour.BeginPass(p);
                                        d3dDevice.DrawPrimitives(PrimitiveType.TriangleStrip, i * VertexPerRectangle, PrimativeCountRectangle); // Draw the object

                                        // End pass
                                        effect_Colour.EndPass();
                                    }
                                    // End the effect
                                    effect_Colour.End();
                                }
                            }
                            TextureCounter++;
                        }
                    }



                }
                catch (Exception ex)
                {
                }

                // Both success paths release vBufferYBScan and drop the vertex array.
                vBufferYBScan.Dispose();
                yBScanSurface = null;

                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
                vBufferYBScan.Dispose();
                yBScanSurface = null;
                return false;
            }
        }

        /// <summary>
        /// Paints the background over a band along the top of the control that spans the full
        /// control width and is as tall as xAxisBScanRect; only the height comes from that
        /// rectangle. On failure it disposes the shared vBuffer and returns false, as the other
        /// masking methods do.
        /// </summary>
        bool Draw_Masking_BScan_Rainbow_X()
        {
            try
            {
                RectangleF r = xAxisBScanRect;
                r.X = 0;
                r.Y = 0;
                r.Height = xAxisBScanRect.Height;
                r.Width = currentControl.Width;
                
                CommonDirectX.FillRectangle_PS(ref d3dDevice, currentControl, r, colorBackground);

                return true;
            }
            catch (Exception e)
            {
                vBuffer.Dispose();
                return false;
            }
        }

        /// <summary>
        /// Paints the background over a right-hand strip yAxisBScanRect.Width wide and the full
        /// control height.
        /// </summary>
        bool Draw_Masking_BScan_Y()
        {
            try
            {
                RectangleF r = xAxisBScanRect;
                r.X = currentControl.Width - yAxisBScanRect.Width;
                r.Y = 0;
                r.Height = currentControl.Height;
                r.Width = yAxisBScanRect.Width;

                CommonDirectX.FillRectangle_PS(ref d3dDevice, currentControl, r, colorBackground);

                return true;
            }
            catch (Exception e)
            {
                vBuffer.Dispose();
                return false;
            }
        }

        /// <summary>
        /// Paints only the part of the right-hand strip that lies in the x-scale row, starting at
        /// xAxisScaleRect.Top and running for its height.
        /// </summary>
        bool Draw_Masking_BScan_Rainbow_Y()
        {
            try
            {
                RectangleF r = xAxisBScanRect;
                r.X = currentControl.Width - yAxisBScanRect.Width;
                r.Y = xAxisScaleRect.Top;
                r.Height = xAxisScaleRect.Height;
                r.Width = yAxisBScanRect.Width;

                CommonDirectX.FillRectangle_PS(ref d3dDevice, currentControl, r, colorBackground);

                return true;
            }
            catch (Exception e)
            {
                vBuffer.Dispose();
                return false;
            }
        }

        /// <summary>
        /// Clears the left column, yAxisScaleRect.Width wide and ControlHeight tall, and then the
        /// x-scale row across the full ControlWidth. Both fills reuse the shared tempRectFloat.
        /// </summary>
        bool Draw_Masking_Scales()
        {

            try
            {
                colorBackground_uint = (uint)colorBackground.ToArgb();

                tempRectFloat.X = 0;
                tempRectFloat.Y = 0;
                tempRectFloat.Height = ControlHeight;
                tempRectFloat.Width = yAxisScaleRect.Width;

                CommonDirectX.FillRectangle_PS(ref d3dDevice, currentControl, tempRectFloat, colorBackground);                


                tempRectFloat.X = 0;
                tempRectFloat.Y = xAxisScaleRect.Y;
                tempRectFloat.Height = xAxisScaleRect.Height;
                tempRectFloat.Width = ControlWidth;

                CommonDirectX.FillRectangle_PS(ref d3dDevice, currentControl, tempRectFloat, colorBackground);
                
                return true;
            }
            catch (Exception e)
            {
                vBuffer.Dispose();
                return false;
            }
        }

        /// <summary>
        /// Clears the bottom-left corner where the y-scale column meets the x-scale row. The first
        /// fill starts 2 above the row and is 3 taller, so with Top 400 and Height 20 it covers 398
        /// to 421. The second fill covers the row itself but is one unit wider.
        /// </summary>
        bool Draw_Masking_Scales_BottomLeft()
        {

            try
            {
                colorBackground_uint = (uint)colorBackground.ToArgb();

                tempRectFloat = xAxisBScanRect;
                tempRectFloat.X = 0;
                tempRectFloat.Y = xAxisScaleRect.Top - 2;
                tempRectFloat.Height = xAxisScaleRect.Height + 3;
                tempRectFloat.Width = yAxisScaleRect.Width;

                CommonDirectX.FillRectangle_PS(ref d3dDevice, currentControl, tempRectFloat, colorBackground);

                tempRectFloat = xAxisBScanRect;
                tempRectFloat.X = 0;
                tempRectFloat.Y = xAxisScaleRect.Top;
                tempRectFloat.Height = xAxisScaleRect.Height;
                tempRectFloat.Width = yAxisScaleRect.Width + 1;

                CommonDirectX.FillRectangle_PS(ref d3dDevice, currentControl, tempRectFloat, colorBackground);

                return true;
            }
            catch (Exception e)
            {
                vBuffer.Dispose();
                return false;
            }
        }


        /// <summary>
        /// When the B-scan is shown, paints the background over corners of the control using
        /// BScanMaskingRect, whose size is set elsewhere. Non-rainbow mode masks the top-left and
        /// top-right corners, and rainbow mode on the y axis masks BScanAmplitudeMaskingRect. The
        /// bottom-right corner is masked in every B-scan mode.
        /// </summary>
        bool Draw_Masking_BScan()
        {
            try
            {

                if (Common.Show_BScan)
                {
                    if (!Common.Show_BScan_Rainbow)
                    {
                        BScanMaskingRect.X = 0;
                        BScanMaskingRect.Y = 0;

                        CommonDirectX.FillRectangle_PS(ref d3dDevice, currentControl, BScanMaskingRect, colorBackground);
                    }

                    if (Common.Show_BScan_Rainbow && Common.RainbowAxis == Common.RainbowBScan_Axis.Y_Axis)
                    {
                        BScanMaskingRect.X = 0;
                        BScanMaskingRect.Y = 0;

                        // Only the size of BScanAmplitudeMaskingRect is set here, SideOffset wide
                        // and as tall as the B-scan band; its position stays as it was.
                        BScanAmplitudeMaskingRect.Width = SideOffset;
                        BScanAmplitudeMaskingRect.Height = xAxisBScanRect.Height;
                        CommonDirectX.FillRectangle_PS(ref d3dDevice, currentControl, BScanAmplitudeMaskingRect, colorBackground);
                    }

                    if (!Common.Show_BScan_Rainbow)
                    {
                        BScanMaskingRect.X = ControlWidth - SideOffset;
                        BScanMaskingRect.Y = 0;

                        CommonDirectX.FillRectangle_PS(ref d3dDevice, currentControl, BScanMaskingRect, colorBackground);
                    }
                    BScanMaskingRect.X = ControlWidth - SideOffset;
                    BScanMaskingRect.Y = ControlHeight - TopBottomOffset;

                    CommonDirectX.FillRectangle_PS(ref d3dDevice, currentControl, BScanMaskingRect, colorBackground);


                }


                BScanMaskingRect.X = 0;
                BScanMaskingRect.Y = ControlHeight - TopBottomOffset - 1;
                BScanMaskingRect.Width = BScanMaskingRect.Width + 1f;
                BScanMaskingRect.Width = BScanMaskingRect.Width - 1;
                return true;
            }
            catch (Exception e)
            {
                vBuffer.Dispose();
                return false;
            }
        }

    }
}
