/*
 * Builds and maintains the Direct3D geometry and textures for a tiled C-scan grid and the X and Y
 * B-scan strips beside it. It also converts between scan coordinates and the grid's scroll offset
 * in control pixels. resetSurfaces drives a rebuild: it sizes the back buffer to the control,
 * recentres the grid on the point held in DifferenceOfGridAndControlCentre, lays out the grid
 * quads and recreates the textures through setupTextures. The vertex builders share
 * setupSingleSurface and class fields such as SurfaceRectsGrid, numberOfRectangles and
 * DifferenceInScaleAndSurface, and the Y-axis builders read the grid tile height that
 * SetupGridVertecies sets. The plotting methods lock a B-scan texture and fill each column or row
 * with a bar whose length follows the value CalculateColour gives for the current layer of
 * AnalyseData.cScanBuffer.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX.DirectInput;
using System.Windows.Forms;
using RMS_UI;
using System.Drawing.Imaging;
namespace RMS
{
    public partial class DirectXCscan
    {

        #region Settings
        /// <summary>
        /// Converts the current scroll offsets into the scan position at the control's centre. It
        /// stores the normalised offset in DifferenceOfGridAndControlCentre, which resetSurfaces
        /// later reads to recentre, and stores the result in XandYfromControlCentre.
        /// </summary>
        public void GetXandYCoordinatesFromGridOffsetScroll()
        {
            // The grid centre in control pixels is the scroll offset plus half the grid width, and
            // for Y plus half the full stacked height of all rectangles.
            PositionOfGridCentre.X = XGridOffsetScroll + GridRect.Width / 2;
            PositionOfGridCentre.Y = YGridOffsetScroll + GridRect.Height * NumberOfRectangles / 2;
            Find_PositionOfControlCentre(Common.CScan_Drawing_OffsetAsARatio);
            // The centre used below is half the control's width and height.
            PositionOfControlCentre.X = ControlWidth / 2;
            PositionOfControlCentre.Y = ControlHeight / 2;

            // This is the normalised distance from the grid centre to the control centre, in
            // fractions of the grid width and of the total stacked height. For example, a 400 px
            // grid centred at 200 with the control centre at 300 gives -(200-300)/400 = 0.25.
            DifferenceOfGridAndControlCentre.X = -(PositionOfGridCentre.X - PositionOfControlCentre.X) / GridRect.Width;
            DifferenceOfGridAndControlCentre.Y = -(PositionOfGridCentre.Y - PositionOfControlCentre.Y) / (GridRect.Height * NumberOfRectangles);

            // Maps the X fraction onto the scan width, divides by the arc distance ratio and adds
            // half the width, so a zero difference gives CScanWidth/2. With 0.25, CScanWidth 100
            // and ratio 1 this gives 25 + 50 = 75.
            XandYfromControlCentre.X = (float)(Common.CScanWidth * DifferenceOfGridAndControlCentre.X * (1.0 / Common.CScanWidth_ARC_distanceRatio) + Common.CScanWidth / 2);
            // Y runs along the full length of all rectangles, CScanWidth per rectangle. Forwards
            // travel counts down from the midpoint and backwards travel counts up, so the sign of
            // the Y fraction flips.
            if (Common.DirectionOfTravelCScan_DuringScan == Common.ScanTravelDirection.Forwards)
            {
                XandYfromControlCentre.Y = (float)(Common.CScanWidth * numberOfRectangles / 2 - Common.CScanWidth * numberOfRectangles * DifferenceOfGridAndControlCentre.Y);
            }
            else
            {
                XandYfromControlCentre.Y = (float)(Common.CScanWidth * numberOfRectangles * DifferenceOfGridAndControlCentre.Y + Common.CScanWidth * numberOfRectangles / 2);
            }
        }

        /// <summary>
        /// Computes the scroll offset that places scan point (X, Y) at the control centre and
        /// applies half-sample corrections. The result is stored in OffsetPosition and also
        /// returned.
        /// </summary>
        public PointF GetGridOffsetScrollFromXandYCoordinates(float X, float Y)
        {
            Find_PositionOfControlCentre(Common.CScan_Drawing_OffsetAsARatio);
            // Example: CScanWidth 100, a 400 px grid, control centre X 300 and X = 75 give a
            // difference of 0.25 and x = -100 + 300 - 200 = 0 before the sample correction.
            double DifferenceInXOfGridAndControlCentre = (X - (float)Common.CScanWidth / 2) / Common.CScanWidth;
            double x = -1 * DifferenceInXOfGridAndControlCentre * GridRect.Width + PositionOfControlCentre.X - (double)GridRect.Width / 2;
            float DifferenceInYOfGridAndControlCentre;
            // The Y fraction is taken over the whole stacked scan length, CScanWidth times the
            // rectangle count, with the formula chosen by travel direction.
            if (Common.DirectionOfTravelCScan_DuringScan == Common.ScanTravelDirection.Forwards)
            {
                DifferenceInYOfGridAndControlCentre = (float)(Common.CScanWidth * numberOfRectangles / 2 - Y) / (Common.CScanWidth * numberOfRectangles);
            }
            else
            {
                DifferenceInYOfGridAndControlCentre = (float)(Y + (float)Common.CScanWidth * numberOfRectangles / 2) / (Common.CScanWidth * numberOfRectangles);
            }
            // Converts the Y fraction to pixels over the full stacked grid height. It then shifts
            // by half that height, subtracting for forwards travel and adding for backwards, to
            // turn a centre position into an edge offset.
            double y = -1 * DifferenceInYOfGridAndControlCentre * ((float)GridRect.Height * NumberOfRectangles) + PositionOfControlCentre.Y;
            if (Common.DirectionOfTravelCScan_DuringScan == Common.ScanTravelDirection.Forwards)
            {
                y -= (double)GridRect.Height * NumberOfRectangles / 2;
            }
            else
            {
                y += (double)GridRect.Height * NumberOfRectangles / 2;
            }
            double autoScannningOffset;
            // This is half of one saved sample along X, converted with GridRect.Width / CScanWidth
            // pixels per unit. SaveEveryPosition 1 at 4 px per unit moves x left by 2 px.
            autoScannningOffset = Common.CScan_SaveEveryPosition / 2 * ((double)GridRect.Width / Common.CScanWidth);
            x -= autoScannningOffset;

            // Half a vertical increment is converted to pixels through the stacked grid height per
            // unit of scan length. It is added for forwards travel and subtracted for backwards.
            if (Common.DirectionOfTravelCScan_DuringScan == Common.ScanTravelDirection.Forwards)
            {
                y += ((double)Common.CScan_VerticalIncrement / 2) * (GridRect.Height * NumberOfRectangles / (Common.CScanWidth * numberOfRectangles));
            }
            else
            {
                y -= ((double)Common.CScan_VerticalIncrement / 2) * (GridRect.Height * NumberOfRectangles / (Common.CScanWidth * numberOfRectangles));
            }
            OffsetPosition = new PointF((float)x, (float)y);
            return OffsetPosition;
        }


        /// <summary>
        /// Rebuilds the view for the given control. It does nothing while
        /// Common.StopResetingDirectXDuringInitialisation or currently_reseting_Surfaces is set,
        /// and any exception ends the rebuild without being reported.
        /// </summary>
        public void resetSurfaces(Control control, bool ZoomChangePosition, bool TextureOnlyRefresh)
        {
            //Only Stop reseting if the C-scan is starting to take a scan. Once the test has started, it should continue refreshing
            if (Common.StopResetingDirectXDuringInitialisation) { return; }
            try
            {
                if (currently_reseting_Surfaces) { return; }
                // Device recovery is attempted before the presentation parameters are changed.
                AttemptDeviceRecovery();

                currentControl = control;

                // The control size is clamped to at least three side offsets wide and three
                // top/bottom offsets high, and the back buffer takes the clamped size.
                if (currentControl.Width < 3 * SideOffset) { ControlWidth = 3 * SideOffset; } else { ControlWidth = currentControl.Width; }
                if (currentControl.Height < 3 * TopBottomOffset) { ControlHeight = 3 * TopBottomOffset; } else { ControlHeight = currentControl.Height; }
                d3dDevice.PresentationParameters.BackBufferHeight = ControlHeight;
                d3dDevice.PresentationParameters.BackBufferWidth = ControlWidth;

                setupGraphElements();

                // The rectangle count is recomputed first because every vertex array and texture
                // below is allocated per rectangle.
                numberOfRectangles = howManyRectangles(true);

                // These are dropped so the axis and B-scan vertex arrays are built again for the
                // new size and count.
                vBuffer = null;
                xScaleSurface = null;
                xBScanSurface = null;
                yBScanSurface = null;
                yScaleSurface = null;

                // The previous offsets are saved before the lines below overwrite them.
                xGridOffsetScroll_Prev = XGridOffsetScroll;
                yGridOffsetScroll_Prev = YGridOffsetScroll;

                ResetScrollPosition();
                Calculate_GridRectDimensionsZoom1x();


                // Centres the grid stack in the control, then shifts it by the normalised
                // difference last stored by GetXandYCoordinatesFromGridOffsetScroll. This keeps
                // the same scan point at the centre after a resize or zoom.
                XGridOffsetScroll = ControlWidth / 2 - (int)(GridRect.Width / 2.0);
                YGridOffsetScroll = ControlHeight / 2 - (int)(GridRect.Height * numberOfRectangles / 2.0);

                //Centre around the scanner
                XGridOffsetScroll = XGridOffsetScroll - (int)(DifferenceOfGridAndControlCentre.X * GridRect.Width);
                // The Y shift uses the full stacked height, matching how the difference was
                // normalised.
                YGridOffsetScroll = YGridOffsetScroll - (int)(DifferenceOfGridAndControlCentre.Y * (GridRect.Height * numberOfRectangles));

                //Setup grid Verticies
                SetupGridVertecies(0, SideOffset);

                //Setup texture source
                if (!Common.MouseDownForCscanScolling) { setupTextures(TextureOnlyRefresh); }
                // The flag is cleared after the texture step. While the mouse is held for
                // scrolling that step is skipped, so the existing textures stay in use.
                currently_reseting_Surfaces = false;
            }
            catch (Exception) { }
        }


        /// <summary>
        /// For forwards travel the grid's bottom edge is placed on the top of the X-axis scale
        /// rectangle. For backwards travel its top edge is placed at GridRect.Y, and X always
        /// starts at GridRect.X.
        /// </summary>
        public void ResetScrollPosition()
        {
            if (Common.DirectionOfTravelCScan_DuringScan == Common.ScanTravelDirection.Forwards)
            {
                YGridOffsetScroll = xAxisScaleRect.Y - GridRect.Height * numberOfRectangles;
            }
            else
            {
                YGridOffsetScroll = GridRect.Y;
            }
            XGridOffsetScroll = GridRect.X;
        }



        /// <summary>
        /// Lays out one Y-scale quad per rectangle starting at initialYposition. It builds nothing
        /// while the grid tiles have no positive height.
        /// </summary>
        private void SetupYScaleVertecies(float initialYposition)
        {
            if (SurfaceRectsGrid.Height <= 0) { return; }
            adjustTexturesAndNumberOfRectangles();
            // Each rectangle gets numberOfVerticiesPerRectangle vertices, and setupSingleSurface
            // fills four of them from each start index.
            yScaleSurface = new CustomVertex.TransformedTextured[numberOfVerticiesPerRectangle * numberOfRectangles];
            SurfaceRectsYScale = yAxisScaleRect;
            SurfaceRectsYScale.Y = initialYposition;

            for (x_loop = 0; x_loop < numberOfRectangles; x_loop++)
            {
                setupSingleSurface(ref yScaleSurface, SurfaceRectsYScale, x_loop * numberOfVerticiesPerRectangle, 0, 0);
                // Each tile steps down by its height less one scale-font height, so neighbouring
                // scale tiles overlap by that font height.
                SurfaceRectsYScale.Y += SurfaceRectsYScale.Height-fontToUseScale.Height;
            }
        }

        /// <summary>
        /// Lays out one Y B-scan quad per rectangle beside the grid. It returns early, like the
        /// scale builder, while the grid tile height is not positive.
        /// </summary>
        private void SetupYBScanVertecies(float initialYposition)
        {
            if (SurfaceRectsGrid.Height <= 0) { return; }
            adjustTexturesAndNumberOfRectangles();
            yBScanSurface = new CustomVertex.TransformedTextured[numberOfVerticiesPerRectangle * numberOfRectangles];
            SurfaceRectsBScan = yAxisBScanRect;
            //Thickness of Bscan is unknown therefore ensure y-axis is based on scan width
            float PrevHeight = SurfaceRectsBScan.Height;
            SurfaceRectsBScan.Height =(int)(SurfaceRectsBScan.Height * ((double)(Common.CScanWidth / Common.CScan_VerticalIncrement) / (((double)Common.CScanWidth / (double)Common.CScan_VerticalIncrement))));
            // DifferenceInScaleAndSurface records how much the strip height shrank. The start
            // moves down by that amount per rectangle, the same bottom alignment
            // SetupGridVertecies uses.
            DifferenceInScaleAndSurface = PrevHeight - SurfaceRectsBScan.Height;
            SurfaceRectsBScan.Y = initialYposition+ numberOfRectangles * DifferenceInScaleAndSurface;

            float BackwardsOffsetYAxis = 0;
            // For backwards travel every quad is shifted vertically by
            // CalculateBackwardsOffset(true), truncated to whole pixels.
            if(Common.DirectionOfTravelCScan_DuringScan==Common.ScanTravelDirection.Backwards)
            {
                BackwardsOffsetYAxis = CalculateBackwardsOffset(true);
            }

                for (x_loop = 0; x_loop < numberOfRectangles; x_loop++)
                {
                setupSingleSurface(ref yBScanSurface, SurfaceRectsBScan, x_loop * numberOfVerticiesPerRectangle, 0, (int)BackwardsOffsetYAxis);
                    // Strips advance by the corrected grid tile height, not their own height, so
                    // each one lines up with its grid rectangle.
                    SurfaceRectsBScan.Y += SurfaceRectsGrid.Height;

                }
            }

        /// <summary>
        /// Returns the fraction of the scan width covered by whole vertical samples. Width 100 with
        /// increment 3 gives 33 samples, 99 units and a factor of 0.99; an increment that divides
        /// the width gives 1. The method also refreshes Unit.
        /// </summary>
        public double CScanHeightCorrectionFactor()
        {
            Unit = CalculateUnitScaleX(false);
            double TimeToTravel = Math.Truncate(Common.CScanWidth / Common.CScan_VerticalIncrement);
            double newHeight = TimeToTravel * Common.CScan_VerticalIncrement;
            return newHeight / (double)Common.CScanWidth;
            
        }

        /// <summary>
        /// Returns the negative pixel shift used for backwards travel: the leftover fractional
        /// sample per rectangle, summed over all rectangles, times the grid pixels per whole
        /// sample. Width 100, increment 3, two rectangles and a 198 px tile give 33 samples, a
        /// fraction of 0.667 and -(6 × 0.667) = -4. The B-scan variant also subtracts the fraction
        /// itself, giving about -4.667.
        /// </summary>
        private float CalculateBackwardsOffset(bool IsYaxisBScan)
        {
            int NoOfCompleteSamplesInScan = (int)Math.Truncate(Common.CScanWidth / (float)Common.CScan_VerticalIncrement);
            float FactorOfIncompleteSample = (Common.CScanWidth / (float)Common.CScan_VerticalIncrement - NoOfCompleteSamplesInScan) * numberOfRectangles;
            if (IsYaxisBScan == false)
            {
                return -(SurfaceRectsGrid.Height / NoOfCompleteSamplesInScan) * FactorOfIncompleteSample;
            }
            else
            {
                return -( SurfaceRectsGrid.Height / NoOfCompleteSamplesInScan * FactorOfIncompleteSample + FactorOfIncompleteSample);
            }
        }

        /// <summary>
        /// Builds one grid quad per rectangle, stacked down from initialYposition at X
        /// initialXposition, plus a border around the whole stack. It also sets SurfaceRectsGrid,
        /// HeightCorrectionFactor and DifferenceInScaleAndSurface, which the Y-axis builders read.
        /// </summary>
        private void SetupGridVertecies(float initialYposition, float initialXposition)
        {
            if (gridSurface != null) { gridSurface = null; }
            gridSurface = new CustomVertex.TransformedTextured[numberOfVerticiesPerRectangle * numberOfRectangles];

            SurfaceRectsGrid = (RectangleF)GridRect;
            SurfaceRectsGrid_INITIAL = SurfaceRectsGrid;
            HeightCorrectionFactor = CScanHeightCorrectionFactor();
            //Scale Height with respect to Width
            PrevSurfaceRectsGridHeight = SurfaceRectsGrid.Height;
            // Each tile shrinks by the correction factor and the start moves down by the total
            // shrink. The stack therefore ends where n uncorrected tiles would: start + n(H - h) +
            // n·h = start + n·H.
            SurfaceRectsGrid.Height = (float)(SurfaceRectsGrid.Height * HeightCorrectionFactor);
            DifferenceInScaleAndSurface = PrevSurfaceRectsGridHeight - SurfaceRectsGrid.Height;
             SurfaceRectsGrid.Y = initialYposition + numberOfRectangles * DifferenceInScaleAndSurface;
            SurfaceRectsGrid.X = initialXposition;
            float BackwardsOffsetYAxis = 0;
            if (Common.DirectionOfTravelCScan_DuringScan == Common.ScanTravelDirection.Backwards)
            {
                BackwardsOffsetYAxis = CalculateBackwardsOffset(false);
                
            }
            // After this loop SurfaceRectsGrid.Y holds the bottom edge of the stack.
            for (int r = 0; r < numberOfRectangles; r++)
            {
                setupSingleSurface(ref gridSurface, SurfaceRectsGrid, r * numberOfVerticiesPerRectangle, 0, (int)BackwardsOffsetYAxis);
                SurfaceRectsGrid.Y = SurfaceRectsGrid.Y + SurfaceRectsGrid.Height;
            }
         

            // The border uses the uncorrected tile height, so it runs from initialYposition down
            // to the stack's bottom edge. It is kept at least 1 × 1.
            SurfaceRectsBorder.Width = SurfaceRectsGrid_INITIAL.Width;
             SurfaceRectsBorder.Height = SurfaceRectsGrid_INITIAL.Height*numberOfRectangles;
            SurfaceRectsBorder.X = SurfaceRectsGrid.X;
            SurfaceRectsBorder.Y = SurfaceRectsGrid.Y - SurfaceRectsBorder.Height;
            if (SurfaceRectsBorder.Height <= 0) { SurfaceRectsBorder.Height = 1; }
            if (SurfaceRectsBorder.Width <= 0) { SurfaceRectsBorder.Width = 1; }

        }

        /// <summary>
        /// Sets a perspective projection and a view matrix on the device. Anisotropic minify and
        /// magnify filtering is turned on for sampler 0 only where the device caps report support.
        /// </summary>
        private void SetupCamera()
        {
            d3dDevice.Transform.Projection = Matrix.PerspectiveFovLH((float)(Math.PI / 4f), ControlWidth / ControlHeight, 0.000f, 100.00f);
            d3dDevice.Transform.View = Matrix.LookAtLH(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(), new Vector3(0.0f, 1.0f, 0.0f));
            if (d3dDevice.DeviceCaps.TextureFilterCaps.SupportsMinifyAnisotropic)
                d3dDevice.SamplerState[0].MinFilter = TextureFilter.Anisotropic;
            if (d3dDevice.DeviceCaps.TextureFilterCaps.SupportsMagnifyAnisotropic)
                d3dDevice.SamplerState[0].MagFilter = TextureFilter.Anisotropic;
        }

        /// <summary>
        /// Setup vertex data for drawing a surface
        /// </summary>
        private void setupSingleSurface(ref CustomVertex.TransformedTextured[] vertsSingleSurface, RectangleF surfaceDescription, int vertexIndexStart, int OffsetX, int OffsetY)
        {


            // Corners are written top-left, top-right, bottom-left, bottom-right, and each quad
            // maps the whole texture from (0,0) to (1,1).
            rectangleVectors[0].X = surfaceDescription.X;
            rectangleVectors[0].Y = surfaceDescription.Y;
            textureVectors[0].X = 0; textureVectors[0].Y = 0;

            rectangleVectors[1].X = surfaceDescription.Right;
            rectangleVectors[1].Y = surfaceDescription.Y;
            textureVectors[1].X = 1; textureVectors[1].Y = 0;

            rectangleVectors[2].X = surfaceDescription.X;
            rectangleVectors[2].Y = surfaceDescription.Y + surfaceDescription.Height;
            textureVectors[2].X = 0; textureVectors[2].Y = 1;

            rectangleVectors[3].X = surfaceDescription.Right;
            rectangleVectors[3].Y = surfaceDescription.Y + surfaceDescription.Height;
            textureVectors[3].X = 1; textureVectors[3].Y = 1;


            // Writes four vertices starting at vertexIndexStart, so the array needs at least
            // vertexIndexStart + 4 entries. The offsets are added in pixels and Rhw is set to 1.
            // rectangleVectors, textureVectors and vertexLoop are shared fields, so calls must not
            // overlap.
            for (vertexLoop = vertexIndexStart; vertexLoop < vertexIndexStart + 4; vertexLoop++)
            {
                vertsSingleSurface[vertexLoop].X = rectangleVectors[vertexLoop - vertexIndexStart].X+OffsetX;
                vertsSingleSurface[vertexLoop].Y = rectangleVectors[vertexLoop - vertexIndexStart].Y+OffsetY;
                vertsSingleSurface[vertexLoop].Z = zPlaneCoordinate;
                vertsSingleSurface[vertexLoop].Tv = textureVectors[vertexLoop - vertexIndexStart].Y;
                vertsSingleSurface[vertexLoop].Tu = textureVectors[vertexLoop - vertexIndexStart].X;
                vertsSingleSurface[vertexLoop].Rhw = 1;

            }

        }

        /// <summary>
        /// Uses the same corner order and pixel offsets as the textured overload, but with one flat
        /// colour in place of texture coordinates. The colour is cast from uint to int for the
        /// vertex's Color field.
        /// </summary>
        private void setupSingleSurface(ref CustomVertex.TransformedColored[] vertsSingleSurface, Rectangle surfaceDescription, int vertexIndexStart, int OffsetX, int OffsetY,uint Colour)
        {


            rectangleVectors[0].X = surfaceDescription.X;
            rectangleVectors[0].Y = surfaceDescription.Y;


            rectangleVectors[1].X = surfaceDescription.Right;
            rectangleVectors[1].Y = surfaceDescription.Y;


            rectangleVectors[2].X = surfaceDescription.X;
            rectangleVectors[2].Y = surfaceDescription.Y + surfaceDescription.Height;


            rectangleVectors[3].X = surfaceDescription.Right;
            rectangleVectors[3].Y = surfaceDescription.Y + surfaceDescription.Height;



            for (vertexLoop = vertexIndexStart; vertexLoop < vertexIndexStart + 4; vertexLoop++)
            {
                vertsSingleSurface[vertexLoop].X = rectangleVectors[vertexLoop - vertexIndexStart].X + OffsetX;
                vertsSingleSurface[vertexLoop].Y = rectangleVectors[vertexLoop - vertexIndexStart].Y + OffsetY;
                vertsSingleSurface[vertexLoop].Z = zPlaneCoordinate;
                vertsSingleSurface[vertexLoop].Color = (int)Colour;

            }

        }
        
        /// <summary>
        /// Recreates the per-rectangle grid textures, and the B-scan textures too unless
        /// TextureOnlyRefresh is set. It returns false when there are no rectangles or when an
        /// exception escapes.
        /// </summary>
        public bool setupTextures(bool TextureOnlyRefresh)
        {
            try
            {
                if (numberOfRectangles <= 0) { return false; }
                Texture_Dispose(ref gridTex);
                // Zero steps are replaced by 0.5 before dividing, which also changes the shared
                // Common settings.
                if (Common.CScan_SaveEveryPosition == 0) { Common.CScan_SaveEveryPosition = 0.5f; }
                if (Common.CScan_VerticalIncrement == 0) { Common.CScan_VerticalIncrement = 0.5f; }
                // There is one texel per saved position across and one per vertical increment
                // down; width 100 with both steps at 0.5 gives 200 × 200.
                TextureWidth = (int)(Common.CScanWidth / Common.CScan_SaveEveryPosition);
                TextureHeight = (int)(Common.CScanWidth / Common.CScan_VerticalIncrement);
                gridTex = new Texture[numberOfRectangles];
                for (setupTextures_loop = 0; setupTextures_loop < numberOfRectangles; setupTextures_loop++)
                {	//Create the texture
                    try
                    {
                        // A texture that fails to create leaves a null entry, and the loop carries
                        // on with the rest.
                        gridTex[setupTextures_loop] = new Texture(d3dDevice, TextureWidth, TextureHeight, 1, Usage.None,
                            Format.R32F, DataPool);
                    }
                    catch (Exception erorr) { }
                }
                // When true, only the grid textures are replaced and the B-scan textures stay as
                // they were.
                if(TextureOnlyRefresh == false)
                {
                    
                    try
                    {
                        if (xScaleTex != null) { xScaleTex.Dispose(); }
                        if (XBScanBitmap != null) { XBScanBitmap.Dispose(); }
                        if (xBScanTex != null) { xBScanTex.Dispose(); }
                    }
                    catch(Exception erorr) { }
                    //Setup X-BScanTexture

                    Setup_X_BScanTexture();
                    //Setup Y-BScanTexture

                    Setup_Y_BScanTexture();
                }
                // Forces a collection after the old textures have been released.
                System.GC.Collect();
                

                return true;
            }
            catch (Exception error)
            {
                return false;
            }

        }

        /// <summary>
        /// The X B-scan texture is TextureWidth columns wide, so setupTextures must set that first.
        /// Its height is UT.UT.Resolution_Display / BScanWindowScalar.
        /// </summary>
        private void Setup_X_BScanTexture()
        {
            long HeightOfBscanTexture = UT.UT.Resolution_Display / BScanWindowScalar;
            int HeightOfSurface = (int)HeightOfBscanTexture;
            Bitmap_Dispose(ref XBScanBitmap);
            XBScanBitmap = new Bitmap(TextureWidth, HeightOfSurface);
            xBScanTex = new Texture(d3dDevice, TextureWidth, HeightOfSurface, 1, Usage.None,
                           Format.R32F, DataPool);
        }

        /// <summary>
        /// Uses one texture per rectangle with the axes swapped: the display height runs across and
        /// TextureHeight runs down. YBScanBitmap is reallocated as an array whose entries are null.
        /// </summary>
        private void Setup_Y_BScanTexture()
        {
            long HeightOfBscanTexture = UT.UT.Resolution_Display / BScanWindowScalar;
            int HeightOfSurface = (int)HeightOfBscanTexture;
            Bitmap_Dispose(ref YBScanBitmap);
            Texture_Dispose(ref yBScanTex);
            YBScanBitmap = new Bitmap[numberOfRectangles];
            yBScanTex = new Texture[numberOfRectangles];
            for (int i = 0; i < numberOfRectangles; i++)
            {
                yBScanTex[i] = new Texture(d3dDevice, HeightOfSurface, TextureHeight, 1, Usage.None,
                               Format.R32F, DataPool);
            }
        }

        /// <summary>
        /// Disposes a single texture but leaves the caller's reference in place.
        /// </summary>
        private void Texture_Dispose(ref Texture tex)
        {
            if (tex != null) { tex.Dispose(); }
        }

        /// <summary>
        /// Disposes each element that is not already disposed, ignoring failures per element. It
        /// then clears the caller's array reference and forces a collection; a null array does
        /// nothing.
        /// </summary>
        private void Texture_Dispose(ref Texture[] tex)
        {
            if (tex != null)
            {
                for (TexLoop = 0; TexLoop < tex.Length; TexLoop++)
                {
                    try
                    {
                        if (tex[TexLoop] != null) { if (!tex[TexLoop].Disposed) { tex[TexLoop].Dispose(); } }
                    }
                    catch (Exception error) { }
                }
                tex = null;
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Disposes the bitmap but leaves the reference set, so callers assign a new bitmap
        /// afterwards.
        /// </summary>
        private void Bitmap_Dispose(ref Bitmap bmp)
        {
            try
            {
                if (bmp != null) { bmp.Dispose(); }
            }
            catch (Exception error) { }
        }

        /// <summary>
        /// Disposes each non-null bitmap while the array keeps its references.
        /// </summary>
        private void Bitmap_Dispose(ref Bitmap[] bmp)
        {
            try
            {
                if (bmp != null)
                {
                    for (BmpLoop = 0; BmpLoop < bmp.Length; BmpLoop++)
                    {
                        if (bmp[BmpLoop] != null) { bmp[BmpLoop].Dispose(); }
                    }
                }
            }
            catch (Exception error) { }
        }

        /// <summary>
        /// Any unit setting other than inches uses the millimetre spacing.
        /// </summary>
        public void SetScaleIncrement()
        {
            switch (Common.MeasurmentDisplayType)
            {
                case Common.Measurment.Millimeters:
                    SetScaleMM();
                    break;
                case Common.Measurment.Inches:
                    SetScaleImperial();
                    break;
                default:
                    SetScaleMM();
                    break;


            }
        }

        /// <summary>
        /// Tick spacing shrinks as zoom grows, and later checks override earlier ones. At zoom 0.3
        /// the 2× step is replaced by 10×.
        /// </summary>
        public void SetScaleImperial()
        {
            if (zoomFactor >= 10) { Increment_Inches = Increment_Inches_Default * 0.125M; }

            if ((zoomFactor >= 4) && (zoomFactor < 8)) { Increment_Inches = Increment_Inches_Default * 0.25M;  }

            if ((zoomFactor >= 2) && (zoomFactor < 4)) { Increment_Inches = Increment_Inches_Default * 0.5M;  }

            if ((zoomFactor > 0.50) && (zoomFactor < 2)) { Increment_Inches = Increment_Inches_Default * 1M; }
            if (zoomFactor <= 0.50) { Increment_Inches = Increment_Inches_Default * 2M; }

            if (zoomFactor <= 0.40) { Increment_Inches = Increment_Inches_Default * 10M; }
        }

        /// <summary>
        /// Checks run in order and the later ones win. Zoom 5 matches the first two and ends at
        /// 0.2×, zoom 7 matches only the first and ends at 0.1×, and zoom 0.1 ends at 5×.
        /// </summary>
        public void SetScaleMM()
        {
            if (zoomFactor >= 4) { Increment = Increment_Default * 0.1M; }
            
            if ((zoomFactor >= 4) && (zoomFactor < 6)) { Increment = Increment_Default * 0.2M;  }

            if ((zoomFactor >= 2) && (zoomFactor < 4)) { Increment = Increment_Default * 0.2M;  }

            if ((zoomFactor > 0.50) && (zoomFactor < 2)) { Increment = Increment_Default * 1M; }
            if (zoomFactor <= 0.50) { Increment = Increment_Default * 2M; }

            if (zoomFactor <= 0.20) { Increment = Increment_Default * 5M; }
        }
        #endregion

        #region run
        /// <summary>
        /// Normalises a buffer value for the gate at GateList index CurrentCScanLayer_2D + 1.
        /// Amplitude gates only divide by the colour maximum; other gates map min..max to 0..1, so
        /// min 2, max 10 and value 6 give 0.5.
        /// </summary>
        private float CalculateColour(float ValueInMM,bool SetColourAboveMaxToWhite)
        {
            if(Common.CurrentCScanLayer_2D+1 < Common.GateList.Length)
            {
                if (Common.GateList[Common.CurrentCScanLayer_2D +1].GateType == GateType.Amplitude)
                {
                    ColourTemp = (float)ValueInMM / (float)Common.MeasurmentColourMax;
                    return ColourTemp;
                }

                // When max equals min no new value is computed, and ColourTemp keeps whatever the
                // previous call left.
                if (Common.MeasurmentColourMax - Common.MeasurmentColourMin != 0) {
                    ColourTemp = (float)(ValueInMM - Common.MeasurmentColourMin) / (float)(Common.MeasurmentColourMax - Common.MeasurmentColourMin);
                    // With the flag set, any result at or above 1 becomes 0.000001; value 12 gives
                    // 1.25 and is replaced.
                    if ((SetColourAboveMaxToWhite == true) && (ColourTemp >= 1)) { ColourTemp = 0.000001f; }
                }
                return ColourTemp;
            }
            // Without a gate for this layer the value is divided by the colour maximum, as for
            // amplitude.
            return ValueInMM / (float)Common.MeasurmentColourMax;
        }

        /// <summary>
        /// Draws the X B-scan. Each texture column takes one sample of the current layer's buffer,
        /// starting at linear index CScanMousePosition_Linear_Y, and fills a vertical bar sized by
        /// that sample's colour value.
        /// </summary>
        unsafe private void getAndPlotXAxisBscanData(ref Texture tex)
        {
            try
            {
                // Amplitude gates keep values above the maximum; for other gates CalculateColour
                // replaces them.
                bool SetColourAboveMaxToWhite = true;
                if (Common.CurrentCScanLayer_2D+1 < Common.GateList.Length)
                {
                    if (Common.GateList[Common.CurrentCScanLayer_2D+1].GateType == GateType.Amplitude)
                    {
                        SetColourAboveMaxToWhite = false;
                    }
                }
                colorBackgroundBscan_uint = (uint)(colorBackgroundAlternative.ToArgb());
                s_BScan = tex.GetLevelDescription(0);

                // The texture stays locked until UnlockRectangle, and the catch block unlocks it
                // if plotting throws.
                ptrDataBScan = (uint*)(tex.LockRectangle(0, LockFlags.None, out pitchBscan).InternalData).ToPointer();
                ptrDataBScanHead = ptrDataBScan;
                for (BScanTex_loop_x = 0; BScanTex_loop_x < s_BScan.Width; BScanTex_loop_x++)					// Iterate row by row
                {

                    BScanPtrPosition = Common.CScanMousePosition_Linear_Y + BScanTex_loop_x;

                    // The loop stops at the first index outside the buffer, and the remaining
                    // columns keep their previous pixels.
                    if ((BScanPtrPosition >= AnalyseData.cScanBuffer[Common.CurrentCScanLayer_2D].Length) || (BScanPtrPosition < 0)) { break; }
                    colour = CalculateColour(AnalyseData.cScanBuffer[Common.CurrentCScanLayer_2D][BScanPtrPosition],SetColourAboveMaxToWhite);

                    // NaN is drawn as zero. In a 100-row texture a colour of 0.3 fills rows 70 to
                    // 99 with the sample colour.
                    if (double.IsNaN(colour)) { colour = 0; }
                    BScan_X_Colour = CommonDevices.ColourClass.getColourValue(colour);
                    for (BScanTex_loop_y = 0; BScanTex_loop_y < s_BScan.Height; BScanTex_loop_y++)	// this for loop is for drawing the verticle lines
                    {
                        // The filled height is proportional to the colour, counted from the bottom
                        // edge, as the side B-scan fills its rows.
                        if (s_BScan.Height - BScanTex_loop_y > colour * s_BScan.Height) { ptrDataBScan[s_BScan.Width * BScanTex_loop_y] = colorBackground_uint; }
                        else { ptrDataBScan[s_BScan.Width * BScanTex_loop_y] = (uint)(BScan_X_Colour.ToArgb()); }
                    }
                    // The pointer advances one column per sample, and rows are reached by adding
                    // Width × row from it.
                    ptrDataBScan++;
                }


                // Unlocking after the loop makes the new pixels available to drawing.
                tex.UnlockRectangle(0);

            }
            catch (Exception error)
            {
                try
                {
                    tex.UnlockRectangle(0);
                }
                catch (Exception er) { }
            }
        }


        /// <summary>
        /// Draws the Y B-scan strip for one rectangle. Each texture row takes the sample at column
        /// CScanMousePosition_Linear_X of that rectangle's slice of the buffer and shows it as a
        /// horizontal bar.
        /// </summary>
        unsafe private void getAndPlotYAxisBscanData(ref Texture tex, int SurfaceRectangleNumber, int NumberOfSurfaces)
        {
            try
            {
                // Amplitude gates keep values above the maximum; for other gates CalculateColour
                // replaces them.
                bool SetColourAboveMaxToWhite = true;
                if (Common.CurrentCScanLayer_2D+1 < Common.GateList.Length)
                {
                    if (Common.GateList[Common.CurrentCScanLayer_2D + 1].GateType == GateType.Amplitude)
                    {
                        SetColourAboveMaxToWhite = false;
                    }
                }

                s = tex.GetLevelDescription(0);

                ptrData = (uint*)(tex.LockRectangle(0, LockFlags.None, out pitch).InternalData).ToPointer();
                ptrDataHead = ptrData;
                // Each rectangle owns textureHeight × textureWidth buffer entries, so rectangle 2
                // starts at 2 × textureHeight × textureWidth.
                RectangleOffset = SurfaceRectangleNumber * textureHeight * textureWidth;
                //Iterate by from the top row
                ptrData += (pitch / 4) * (s.Height - 1);

                // Loop row 0 is the last texture row, and the pointer steps back one pitch (pitch
                // / 4 uint pixels) per row.
                for (tex_loop_y = 0; tex_loop_y < s.Height; tex_loop_y++)					// Iterate row by row
                {

                    // Row y reads the rectangle offset plus the mouse column plus y full rows of
                    // textureWidth.
                    BScanPtrPositionY = RectangleOffset + (Common.CScanMousePosition_Linear_X + textureWidth * (tex_loop_y));

                    // Past the end of the buffer the row shows the line colour at pixel 0 and
                    // background everywhere else.
                    if (BScanPtrPositionY >= AnalyseData.cScanBuffer[Common.CurrentCScanLayer_2D].Length) 
                    {
                        ptrData[0] = colorLine_uint;
                        for (tex_loop_x = 1; tex_loop_x < s.Width; tex_loop_x++)	
                        {
                            ptrData[s.Width - tex_loop_x] = colorBackground_uint;
                        }

                    }
                    else
                    {
                        colour = CalculateColour(AnalyseData.cScanBuffer[Common.CurrentCScanLayer_2D][BScanPtrPositionY], SetColourAboveMaxToWhite);

                        // NaN is drawn as zero.
                        if (double.IsNaN(colour)) { colour = 0; }
                        BScan_Y_Colour = CommonDevices.ColourClass.getColourValue(colour);

                        // Pixel 0 always takes the line colour and the bar grows in from the right
                        // edge, since x = 1 writes the last pixel. Width 50 with colour 0.4 fills
                        // x 1 to 20, which is pixels 30 to 49.
                        ptrData[0] = colorLine_uint;
                        for (tex_loop_x = 1; tex_loop_x < s.Width; tex_loop_x++)	// this for loop is for drawing the verticle lines
                        {
                           
                            if (tex_loop_x > (colour * s.Width)) { ptrData[s.Width - tex_loop_x] = colorBackground_uint; }
                            else { ptrData[s.Width - tex_loop_x] = (uint)(BScan_Y_Colour.ToArgb()); }
                        }
                    }

                    // Moves to the previous texture row.
                    ptrData -= (pitch / 4);

                }

                // Unlocking after the loop makes the new pixels available to drawing.
                tex.UnlockRectangle(0);

            }
            catch (Exception error)
            {
                //Catch the error if the buffer that holds the high speed data is altered while this fucntion extracts data from it
                try
                {
                    tex.UnlockRectangle(0);
                }
                catch (Exception er)
                {

                }
            }
        }


        #endregion
    }
}
