/*
 * Holds the state and setup logic for a Direct3D C-scan view: the grid area, the axis scale strips
 * and the B-scan side strips are sized from the host control's size and the zoom factor, and the
 * device, colour-scale texture and shader effect are created and rebuilt here.
 * InitializeCScanDirectX creates the device through DirectXCommon, loads the effect, hooks the
 * device events, then runs AttemptDeviceRecovery and RestartDirectX. RestartDirectX copies the
 * control size into ControlWidth and ControlHeight and calls resetSurfaces. Static RMS_UI.Common
 * flags such as DrawCscan, StopResetingDirectXDuringInitialisation, GetDataFlag and RefreshCScan
 * are shared with the drawing loop and coordinate rebuilds with it. OnChanged picks whichever
 * temporary A-scan file exists and raises Changed with the matching choice.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using System.Threading;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using RMS_UI;
using System.IO.MemoryMappedFiles;
using System.Runtime.CompilerServices;
using System.Resources;
using Font = System.Drawing.Font;

namespace RMS
{
    public partial class DirectXCscan
    {
        #region Shader
        Microsoft.DirectX.Direct3D.EffectHandle Technique;
        #endregion

        #region DirectX Variables
        /// <summary>
        /// The control the device renders into; RestartDirectX reads its size, setupGraphElements
        /// reads it for the B-scan strip sizes, and AttemptDeviceRecovery passes it by ref when it
        /// recreates the device.
        /// </summary>
        public Control currentControl;
        /// <summary>
        /// Filled through a ref argument by CommonDirectX.InitializeDirectX; AttemptDeviceRecovery
        /// disposes it and sets it to null before creating a replacement, so an older reference
        /// held elsewhere points at a disposed device.
        /// </summary>
        private Device d3dDevice = null; // Our rendering device 
        DirectXCommon CommonDirectX = new DirectXCommon();
        #endregion

        #region Random Number Generator
        private Random r = new System.Random();
        #endregion

        #region Reuseable Toolbox of Functions
        private Vector2[] lineVectors = new Vector2[2];
        /// <summary>
        /// Starts at 1; TimerSwitch moves it 1 to 2, which wraps to 0, then 0 to 1, so after the
        /// first tick it alternates between 0 and 1.
        /// </summary>
        int TimerSwitchLine = 1;
        #endregion

        #region EVent Handler for Updating Settings on the Resize
        /// <summary>
        /// Raised by uT_Settings1_Changed with a null change list and ChangeType.UTSignal.
        /// </summary>
        public event SettingChangedEventHandler Changed_UT;
        #endregion

        #region SizeCalculations (Removed all the default size on creation stuff)
        /// <summary>
        /// Gets a value indicating the area in which the graph is drawn.
        /// </summary>
        public Rectangle GridAreaRectangle
        {
            // Rectangle is a struct, so callers receive a copy and changing it does not move the
            // grid.
            get
            {
                return GridRect;
            }
        }

        /// <summary>
        /// Gets a value indicating the area in which the Y Axis is drawn.
        /// </summary>
        public RectangleF YAxisAreaRectangle
        {
            get
            {
                return yAxisScaleRect;
            }
        }

        /// <summary>
        /// Gets a value indicating the area in which the X Axis is drawn.
        /// </summary>
        public RectangleF XAxisAreaRectangle
        {
            get
            {
                return xAxisScaleRect;
            }
        }

        /// <summary>
        /// Gets a value indicating the Width of each rectangle.
        /// </summary>
        public int TextureWidth
        {
            // Each access takes a lock on its own lock object; the setter stores any value without
            // a range check.
            get { lock (locker_TextureWidth) { return textureWidth; } }
            set { lock (locker_TextureWidth) { textureWidth = value; } }
        }

        /// <summary>
        /// Gets a value indicating the Height of each rectangle.
        /// </summary>
        public int TextureHeight
        {
            get { lock (locker_TextureHeight) { return textureHeight; } }
            set { lock (locker_TextureHeight) { textureHeight = value; } }
        }

        /// <summary>
        /// Same locked get and set pattern as TextureWidth and TextureHeight.
        /// </summary>
        public int PrevYPosition
        {
            get { lock (locker_prevYPosition) { return prevYPosition; } }
            set { lock (locker_prevYPosition) { prevYPosition = value; } }
        }

        /// <summary>
        /// Gets and sets the rectangle used to define the initial CScan Window area, this is updated when all new data is arrived and ready for use.
        /// </summary>
        public RectangleF xAxisScaleRect, yAxisScaleRect, xAxisScaleRect_Original, yAxisScaleRect_Original;
        /// <summary>
        /// Copy of GridRect taken in setupGraphElements after clamping, compression and centring.
        /// </summary>
        private RectangleF GridRectCorrectSize;
        /// <summary>
        /// Sized SideOffset by TopBottomOffset in setupGraphElements; its position is left at the
        /// origin there.
        /// </summary>
        private RectangleF BScanMaskingRect;
        /// <summary>
        /// Its height follows xAxisBScanRect after the border has been subtracted, so it lines up
        /// with the inner B-scan strip.
        /// </summary>
        private RectangleF BScanAmplitudeMaskingRect;
        /// <summary>
        /// The MASK variants are copied before the border is subtracted. The X mask is then widened
        /// by 10 pixels on each side, and the Y mask is stretched to the full control height.
        /// </summary>
        public RectangleF xAxisBScanRect, yAxisBScanRect, xAxisBScanRectMASK, yAxisBScanRectMASK;
        #endregion

        #region SizeVariables
        public int BScanWindowScalar = 5;
        /// <summary>
        /// Pixel margins kept for the axis scales; setupGraphElements subtracts them from the
        /// zoomed control size to get GridRect.
        /// </summary>
        private int SideOffset = 50;
        private int TopBottomOffset = 50;
        /// <summary>
        /// Placeholder sizes that RestartDirectX overwrites with the control's real size before it
        /// calls resetSurfaces.
        /// </summary>
        private int ControlWidth = 100;
        private int ControlHeight = 100;
        /// <summary>
        /// GridRect.Height is integer-divided by this; zero throws DivideByZeroException inside
        /// setupGraphElements, whose catch then ends the method before any axis or B-scan rectangle
        /// is set.
        /// </summary>
        public int YCompressionFactor = 1;
        /// <summary>
        /// Overwritten by howManyRectangles and read by Calculate_GridRectDimensionsZoom1x to stack
        /// the grid height.
        /// </summary>
        private int numberOfRectangles = 1;
        #endregion

        #region Colour Settings (Textures Created for speed)
        /// <summary>
        /// Packed ARGB copies of the colours, refreshed by SetupColours and InitializeCScanDirectX,
        /// in the form pixels take in locked texture memory.
        /// </summary>
        uint colorBackground_uint;
        uint colorLine_uint;
        uint colorLineBorder_uint;
        /// <summary>
        /// Alpha 128 of 255 gives a roughly half-transparent white.
        /// </summary>
        private Color colorTextBackground = Color.FromArgb(128, Color.White);
        private Color colorBackground = Color.White;
        private Color colorBackgroundAlternative = Color.LightGray;
        private Color colorLine = Color.Black;
        private Color colorText = Color.Black;
        private Color colourSignalGrid = Color.Red;
        private Color colourSignal = Color.Black;
        #endregion

        #region Private Objects for locking actions.
        private object resetSurfacesLock = new object();
        #endregion

        #region Variables
        #region Surface Variables
        RectangleF SurfaceRectsBorder = new RectangleF(0.0f, 0.0f, 1.0f, 1f);
        RectangleF SurfaceRectsGrid = new RectangleF(0.0f, 0.0f, 1, 1.0f);
        RectangleF SurfaceRectsGrid_INITIAL = new RectangleF(0.0f, 0.0f, 1, 1.0f);
        /// <summary>
        /// Each quad is four corners drawn as a triangle fan, which makes two triangles; this
        /// matches PrimativeCountRectangle and VertexPerRectangle below.
        /// </summary>
        int numberOfVerticiesPerRectangle = 4;
        Microsoft.DirectX.Vector2[] rectangleVectors = new Vector2[4];
        Microsoft.DirectX.Vector2[] textureVectors = new Vector2[4];
        /// <summary>
        /// Default texture side; howManyRectangles multiplies it by CScan_VerticalIncrement to get
        /// the scanned length the surface rectangles cover.
        /// </summary>
        int textureWidth = 300;
        int textureHeight = 300;
        #endregion

        #region Gird
        int y_loop;
        public int testValueFromForm;
        public int testValueFromForm2;
        public int testValueFromForm3;
        int prevYPosition;
        public SetTextDelegate TextboxLeft;
        public SetTextDelegate TextboxRight;
        public SetTextDelegate TextboxCentre;
        private object lockSetupTextures = new object();



        int tex_loop_y;
        int tex_loop_x;
        SurfaceDescription s;
        uint[,] data;
        private float[,] data_shader;
        int LineToDraw2;
        Rectangle updateRect;
        int updateColour;
        public float zPlaneCoordinate;
        /// <summary>
        /// TransformedTextured vertices are already in screen pixels, so these quads can be placed
        /// straight from rectangles such as GridRect without a view or projection transform.
        /// </summary>
        CustomVertex.TransformedTextured[] gridSurface;
        public Microsoft.DirectX.Direct3D.Texture[] gridTex;
        CustomVertex.TransformedTextured[] yScaleSurface;
        Microsoft.DirectX.Direct3D.Texture[] yScaleTex;
        CustomVertex.TransformedTextured[] xScaleSurface;
        Microsoft.DirectX.Direct3D.Texture xScaleTex;
        CustomVertex.TransformedTextured[] yBScanSurface;
        Microsoft.DirectX.Direct3D.Texture[] yBScanTex;
        CustomVertex.TransformedTextured[] xBScanSurface;
        Microsoft.DirectX.Direct3D.Texture xBScanTex;
        VertexBuffer vBuffer;
        VertexBuffer vBufferYBScan;
        float colour;
        float colour_Above;
        float colour_Below;
        int ptrPosition;
        float ValueInPosition;

        /// <summary>
        /// 25.4 is the number of millimetres in an inch; the _Default pair keeps the starting
        /// values beside the working ones.
        /// </summary>
        private Decimal Increment = 100.0M;
        private Decimal Increment_Inches = 25.4M;
        private Decimal Increment_Default = 100.0M;
        private Decimal Increment_Inches_Default = 25.4M;
        #endregion
        #endregion
        #region Width settings
        /// <summary>
        /// Matches the four-vertex quads, since a fan of four vertices yields two triangles.
        /// </summary>
        public PrimitiveType currentPrimitive = PrimitiveType.TriangleFan;
        #endregion
        #region linePens
        Pen PenScaleColour = new Pen(Color.Black);
        Pen PenScaleLargeColour = new Pen(Color.Black, 2);

        #endregion
        #region TextSettings
        Font fontToUse = new Font("Arial", 10, FontStyle.Regular);
        Font fontToUseSmall = new Font("Arial", 8, FontStyle.Regular);
        Font fontToUseBold = new Font("Arial", 10, FontStyle.Bold);
        Font fontToUseLarge = new Font("Arial", 11, FontStyle.Regular);
        /// <summary>
        /// Its Height adds one text line to yAxisScaleRect in setupGraphElements.
        /// </summary>
        Font fontToUseScale = new Font("Arial", 9, FontStyle.Regular);
        Font localFontMouse = new Font("Arial", 10, FontStyle.Regular);
        Font localFontMouseShadow = new Font("Arial", 12, FontStyle.Bold);

        SolidBrush TextBrush = new SolidBrush(Color.Black);
        #endregion

        /// <summary>
        /// Set by OnChanged to whichever temporary A-scan file exists; stays empty until a file is
        /// found, and keeps its last value when neither exists.
        /// </summary>
        string currentFileToUseForRainbow ="";
        private float yGridInitialOffset = 0.0f;
        private float xGridInitialOffset = 0.0f;
        private bool resizeFlag = false;

        /// <summary>
        /// Loaded from a path relative to the process working directory in InitializeCScanDirectX.
        /// </summary>
        private Microsoft.DirectX.Direct3D.Effect effect_Colour;
        /// <summary>
        /// Built from RMS_UI.Common.ColourScale with usage 0 in DataPool.
        /// </summary>
        private Microsoft.DirectX.Direct3D.Texture ScaleTex;
        private Microsoft.DirectX.Direct3D.Texture ScaleTex_BScan;

        private float[] SurroundingArray = new float[9];

        int lineInTexture = 1;
        int PrimativeCountRectangle = 2;
        int VertexPerRectangle = 4;

        public double zoomFactor = 1;

        private Microsoft.DirectX.Vector2[] line = new Microsoft.DirectX.Vector2[2];
        #region background Grid
        /// <summary>
        /// Managed-pool resources keep a system-memory copy, so Direct3D can restore them after a
        /// device reset; RestartDirectX evicts their video-memory copies.
        /// </summary>
        private Pool DataPool = Pool.Managed;
        #endregion

        #region Bools

        #region Flags for XML save/load AND updating lines
        //A bunch of flags to tell the program that a parameter has changed, that requires a redraw of the window.
        public bool uT_Settings1_has_Changed = false;
        public bool Gate_Settings1_has_Changed = false;
        #endregion
        #endregion
        #region Dimensions

        /// <summary>
        /// Half the zoomed control size; with a 1000 by 800 control at zoom 0.5 it is (250, 200).
        /// </summary>
        private Point CentreOfScreen = new Point();
        private PointF OffsetPosition = new PointF(0, 0);
        public PointF tempCScanMouseOverPosition = new PointF(0, 0);
        public PointF tempCScanMouseOverPositionPrevious = new PointF(0, 0);

        #region Setting Architecture
        Microsoft.DirectX.Vector2[] MouseCrossHairHorizontal = new Vector2[2];
        Microsoft.DirectX.Vector2[] MouseCrossHairVertical = new Vector2[2];

        #endregion
        public PointF Animate_EndPosition;
        public PointF Animate_StartPosition;

        bool currently_reseting_Surfaces = false;
        #region Animation dimensions
        /// <summary>
        /// Calculated by Calculate_GridRectDimensionsZoom1x from the current GridRect and
        /// numberOfRectangles.
        /// </summary>
        public int GridRectNoZoomWidth;
        public int GridRectNoZoomHeight;
        public PointF PositionOfGridCentre;
        public PointF PositionOfControlCentre;
        //The Difference of the Grid Centre and the control centre - this is the overriden paramter, used to set position.
        public PointF DifferenceOfGridAndControlCentre;
        public PointF XandYfromControlCentre;
        #endregion

        #region Surface dimensions
        RectangleF SurfaceRectsYScale;
        int x_loop;
        RectangleF SurfaceRectsBScan;
        float DifferenceInScaleAndSurface;
        float PrevSurfaceRectsGridHeight;
        double HeightCorrectionFactor = 0;

        /// <summary>
        /// GridRect starts at 1 by 1, so the first setupGraphElements call stores this 1 by 1
        /// rectangle as GridRectPrevious.
        /// </summary>
        public Rectangle GridRect_Original = new Rectangle(0,0,1,1);
        public Rectangle GridRect = new Rectangle(0, 0, 1, 1);
        public Rectangle GridRectAt1xZoom = new Rectangle(0, 0, 1, 1);
        public Rectangle GridRectPrevious = new Rectangle(0, 0, 1, 1);
        int vertexLoop;
        #endregion

        #endregion
        #region BScan
        
        private SolidBrush BScanBrush = new SolidBrush(Color.White);
        private Bitmap[] YBScanBitmap;

        Bitmap XBScanBitmap;
        #endregion

        #region Setup the Textures (GridRect is a fixed size for this)
        int setupTextures_loop;
        int TexLoop;
        int BmpLoop;

        float ColourTemp;
        #endregion

        #region Background colours and other variables

        string XString;
        string YString;

        float Rainbow_Scale;
        PointF RainboxAxis_Y_pt = new PointF(0.0f, 0.0f);
        PointF Rainbow_Position_Cursor;

        Color ColTemp1;
        Color ColTemp2;
        #endregion

        #region CScanSizeVariables

        float WidthOfOneData;
        float HeightOfOneData;
        float WidthOfOneData_half;
        float HeightOfOneData_half;
        int FilterLoop;
        double UnitInmmX;
        double UnitInmmY;
        string outputString;
        #endregion

        #region Location of MouseArrow
        float MouseYPosition;
        float MouseXPosition;
        SizeF StringMeasure;
        #endregion

        #region Bscan Ball Size Related variables

        int BScanPtrPosition;
        int BScanPtrPositionY;

        Color BScan_X_Colour;
        float BScan_X_Colour_float;

        int RectangleOffset;

        Color BScan_Y_Colour;
        float BScan_Y_Colour_float;
        float BScan_Y_Colour_float_Above;
        float BScan_Y_Colour_float_Below;

        int pitchBscan;
        /// <summary>
        /// Point into locked B-scan texture memory and are only valid while that texture is locked.
        /// </summary>
        unsafe uint* ptrDataBScan;
        unsafe uint* ptrDataBScanHead;

        uint colorBackgroundBscan_uint;
        #endregion

        int BScanTex_loop_x;
        int BScanTex_loop_y;

        SurfaceDescription s_BScan;
        
        #region CScan Reocrding Length
        int heightCutOff;
        int RasterPosition;
        #endregion


        int cScanBufferLength;

        bool AScanStreamAquired = false;

        public MemoryMappedFile AScanStream_Mem_Map;

        int startOfXloop;
        Decimal VerticalLabel;
        uint gridColourToTexture_colorBackground_uint;

        int pitch;
        /// <summary>
        /// Point into locked float texture memory and are only valid while the texture is locked.
        /// </summary>
        unsafe float* ptrData_Shader;
        unsafe float* ptrDataHead_Shader;
        unsafe float* ptrDataEnd_Shader;
        unsafe uint* ptrData;
        unsafe uint* ptrDataHead;

        double ColTemp;
        float AmplitudeScale;

        #region Filter Variables
        int FilterPostition;
        float minVal, maxVal,MedianVal ;
        #endregion
        int FilterCount;
        double SumOfLine;
        double SumOfFilter;
        double SumCount;

        #region Widest Point of Cscan
        Point PrevMinCoordinate;
        Point CurrentMinCoordinate;
        Point PrevMaxCoordinate;
        Point CurrentMaxCoordinate;

        float yGridOffsetScroll;
        float xGridOffsetScroll;
        float xGridOffsetScroll_Prev;
        float yGridOffsetScroll_Prev;
        #endregion

        int currentTexture = 0;
        int TextureCounter = 0;
        int currentTextureToGetGridTex = 0;
        public int texture_loop_Yaxis = 0;

        private Surface OffScreenSurface;
        /// <summary>
        /// RenderToSurface draws a scene into OffScreenSurface rather than onto the back buffer.
        /// </summary>
        private RenderToSurface rts;

        private Rectangle GridRectTemp;
        private float yGridOffsetScrollTemp;
        private float xGridOffsetScrollTemp;
        #region DisplayGates and Knife Edge and echoesfound
        int OffsetOfRectangle;
        #endregion
        #region Various CScan Label Variables
        decimal gap;
        decimal gapIncrement;
        decimal gapOffset;
        decimal loopLimit;
        decimal loopLimit_smallScale;
        #endregion

        int readGateLoop;

        public bool CurrentlyDrawing = false;

        #region Window Outline
        /// <summary>
        /// Rectangle converts implicitly to RectangleF, which lets an integer rectangle initialise
        /// this field.
        /// </summary>
        RectangleF CScanWindowOutline = new Rectangle(1, 1, 1, 1);
        #endregion


        #region DrawScaleMouseArrow and Text
        public bool DrawPositionText = true;

        Color ColBlack = Color.Black;
        bool AlreadySetupGridVerticies = false;

        bool DataUnavailable = false;

        RectangleF tempRectFloat;

        Rectangle AreaDraw3D;
        RectangleF AreaDrawRectangle;
        #endregion

        #region CScanRectangle for drawing
        PointF tempCScanMousePosition = new PointF(0, 0);

        #region getCScanMouseOverPosition Properties
        double Unit;
        double TopOfScanArea;
        double MeasurmentFromZero;
        double LengthOfScanInUnits;
        double LeftOfScanArea;
        double MousePositionInScanAreaFromLeft;
        double remainderPosition;
        int remainderPosition_INT;
        #endregion
        #endregion

        #region Knife Edge Equation
        Color Colour1 = Color.Black;
        Color Colour2 = Color.Red;
        Color Colour3 = Color.Purple;

        double ArrowAngle;
        double a1y1;
        double a1x1;
        #endregion

        Bitmap ColorTemp;
        Bitmap ColorTemp_BScan;

        int PosX = 0;
        int PosY = 0;

        int Test1 = 0;
        int Test2 = 0;

        int MinimumRectangleCount;
        Point TempMinPos;

        /// <summary>
        /// Square with side DatumDiameter at the origin, read once when the object is constructed.
        /// </summary>
        Rectangle DatumRect = new Rectangle(0, 0, RMS_UI.Common.DatumDiameter, RMS_UI.Common.DatumDiameter);

        #region MousePositions
        //Stores the Postitions Relative to the texture being drawn.
        public decimal PosX_inMM_CrossHairText, PosY_inMM_CrossHairText;
        #endregion

        #region Get New AScan per Pixel
        public FileStream AScanStream;
        public BinaryReader AScanBinaryReader;

        public FileStream AScanStream_Gates;
        public BinaryReader AScanBinaryReader_Gates;


        int SaveAScan_Version;
        int SaveAScan_LengthOfBuffer;
        long SaveAScan_BufferPosition;

        int SaveAScan_Gates_Version;
        int SaveAScan_Gates_NumberOfGates;
        #endregion

        #region Crosshair and Rainbow timers
        /// <summary>
        /// QueryPerformanceCounter and QueryPerformanceFrequency are the Windows high-resolution
        /// timer; dividing the difference between two counter reads by the frequency gives elapsed
        /// seconds.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern short QueryPerformanceCounter(ref long cycles);
        [DllImport("kernel32.dll")]
        static extern short QueryPerformanceFrequency(ref long cycles);
        #endregion


        #region SpeedUpDrawing
        int datafiltered;

        /// <summary>
        /// Lock object for code that shows A-scans.
        /// </summary>
        private object _ShowAScan_Lock = new object();
        #endregion

        #region Event Handler To Told AScanForm To UpdateScan as an settings change is detected.
        public event ChangedEventHandler Changed;
        /// <summary>
        /// The reprocessed temp file is checked first, so it wins when both files exist; the raw
        /// file is used only when the reprocessed one is missing.
        /// </summary>
        protected virtual void OnChanged(EventArgs e)
        {
            if (File.Exists(RMS_UI.Common.SaveAScanReProcessedData_TempFile))
            {
                currentFileToUseForRainbow = RMS_UI.Common.SaveAScanReProcessedData_TempFile;
                if (Changed != null)
                {
                    Changed(this, e, AScanToUse.Proceesed);
                }
                // Returning here keeps the raw-file check from also raising Changed, so listeners
                // get a single notification.
                return;
            }

            if (File.Exists(RMS_UI.Common.SaveAScanData_TempFile))
            {
                currentFileToUseForRainbow = RMS_UI.Common.SaveAScanData_TempFile;
                if (Changed != null)
                {
                    Changed(this, e, AScanToUse.Raw);
                }
                return;
            }else
            {
                // Neither file exists; listeners get NoFile while currentFileToUseForRainbow keeps
                // its previous value.
                if (Changed != null)
                {
                    Changed(this, e, AScanToUse.NoFile);
                }
            }
        }
        #endregion

        public float YGridInitialOffset
        {
            get { return yGridInitialOffset; }
            set { yGridInitialOffset = value; }
        }

        public float XGridInitialOffset
        {
            get { return xGridInitialOffset; }
            set { xGridInitialOffset = value; }
        }

        public bool ResizeFlag
        {
            get { return resizeFlag; }
            set { resizeFlag = value; }
        }

        #region Cross Profile Settings

        #region Point
        private PointF RainbowOnCScanPosition = new PointF(0, 0);
        #endregion
        #endregion

        /// <summary>
        /// Only loads colours; InitializeCScanDirectX must run before any drawing because it
        /// creates the device and sets currentControl.
        /// </summary>
        public DirectXCscan()
        {
            SetupColours();
        }

        /// <summary>
        /// ToArgb packs alpha, red, green and blue into an int, and the cast to uint keeps the same
        /// bits. The border colour is always black, whatever the palette holds.
        /// </summary>
        public void SetupColours()
        {
            colorBackground = RMS_UI.Common.colorBackground_2D;
            colorBackgroundAlternative = RMS_UI.Common.colorBackgroundAlternative;
            colorLine = RMS_UI.Common.colorLine;
            colorText = RMS_UI.Common.colorText;

            colorBackground_uint = (uint)RMS_UI.Common.colorBackground_2D.ToArgb();
            colorLine_uint = (uint)RMS_UI.Common.colorLine.ToArgb();
            colorLineBorder_uint = (uint)Color.Black.ToArgb();
        }

        /// <summary>
        /// Gets or sets a value indicating the number of rectangles the levels of data may have to fit in.
        /// </summary>
        public int NumberOfRectangles
        {
            get { return numberOfRectangles; }
            set { numberOfRectangles = value; }
        }

        #region How many Rectangles
        /// <summary>
        /// Ceiling-divides CScanLength by CScanWidth, overwrites numberOfRectangles as a side
        /// effect and publishes the covered length. With 1000 and 300, the integer division gives
        /// 3, the float result 3.33 exceeds it, and the result is 4; with 900 and 300 it stays 3. A
        /// zero CScanWidth throws DivideByZeroException, which is not caught here.
        /// </summary>
        private int howManyRectangles(Boolean floored)
        {
            numberOfRectangles = RMS_UI.Common.CScanLength / RMS_UI.Common.CScanWidth;
            if (((float)RMS_UI.Common.CScanLength / (float)RMS_UI.Common.CScanWidth) > numberOfRectangles)
            {
                numberOfRectangles = numberOfRectangles + 1;
            }

            // A zero CScanLength gives 0 rectangles, and floored raises that to 1.
            if (floored && numberOfRectangles < 1)
            {
                numberOfRectangles = 1;
            }

            // With 4 rectangles, textureWidth 300 and an increment of 0.5, this stores 4 × 150 =
            // 600; the product is truncated to int before the multiply.
            RMS_UI.Common.CScanLengthOfSurfaceRectangles = numberOfRectangles * (int)(textureWidth * RMS_UI.Common.CScan_VerticalIncrement);

            return numberOfRectangles;
        }
        #endregion
        private int adjustTexturesAndNumberOfRectangles()
        {

            return 0;
        }

        /// <summary>
        /// Both dimensions come from GridRect.Width. With Width 600, both offsets 50 and 4
        /// rectangles, the width is 500 and the height is (600 − 100) × 4 = 2000.
        /// </summary>
        public void Calculate_GridRectDimensionsZoom1x()
        {
            GridRectNoZoomWidth = GridRect.Width - 2 * SideOffset;
            GridRectNoZoomHeight = (GridRect.Width - 2 * TopBottomOffset) * numberOfRectangles;
        }

        /// <summary>
        /// X is the control's horizontal middle and Y a fraction of its height; a ratio of 0.25 on
        /// an 800-pixel control gives 200.
        /// </summary>
        public void Find_PositionOfControlCentre(float YOffsetAsARatio)
        {
            PositionOfControlCentre.X = ControlWidth * 0.5f;
            PositionOfControlCentre.Y = ControlHeight * YOffsetAsARatio;
        }
        public void setupGraphElements()
        {
            #region Size Settings
            // Any exception ends the method in the empty catch, so rectangles not yet reached keep
            // their previous values.
            try
            {
                // Zoom-to-fit forces zoom 0.5, sets the trackbar to 50 when the C-scan form
                // exists, and clears the pan offset.
                if (RMS_UI.Common.ZoomToFit == true)
                {
                    zoomFactor = 0.5;
                    if (RMS_UI.Program.ParentForm.ChildForm_CScanForm != null)
                    {
                        RMS_UI.Program.ParentForm.ChildForm_CScanForm.trackBar1.Value = (int)(zoomFactor * 100.0);
                    }

                    DifferenceOfGridAndControlCentre.X = 0;
                    DifferenceOfGridAndControlCentre.Y = 0;
                }

                CentreOfScreen.X = (int)((ControlWidth * zoomFactor) / 2);
                CentreOfScreen.Y = (int)((ControlHeight * zoomFactor) / 2);
                // Keeps the old grid before it is recalculated.
                if (GridRect.Width != 0)
                {
                    GridRectPrevious = GridRect;
                }

                // A wider control sizes both sides from the width: width 1000, zoom 1 and offsets
                // 50 give 900 by 900. A taller control subtracts each offset only once: height
                // 1000 gives 950 by 950. GridRect_Original is captured before clamping and
                // compression.
                if (ControlWidth > ControlHeight)
                {
                    GridRect.Width = (int)((ControlWidth * zoomFactor)) - 2 * SideOffset;
                    GridRect.Height = (int)((ControlWidth * zoomFactor)) - 2 * TopBottomOffset;
                    this.GridRect_Original = GridRect;
                }
                else
                {
                    GridRect.Width = (int)((ControlHeight * zoomFactor)) - SideOffset;
                    GridRect.Height = (int)((ControlHeight * zoomFactor) - TopBottomOffset);
                    this.GridRect_Original = GridRect;
                }


                // A small or heavily zoomed-out control can make the size zero or negative, so
                // both sides are raised to at least 1.
                if (GridRect.Width < 1)
                {
                    GridRect.Width = 1;
                }
                if (GridRect.Height < 1)
                {
                    GridRect.Height = 1;
                }

                // With factor 2, a 900-pixel-tall grid becomes 450; integer division drops any
                // remainder.
                GridRect.Height = GridRect.Height / YCompressionFactor;
                // Centres horizontally: a 1000-pixel control and a 900-pixel grid give X = 500 −
                // 450 = 50.
                GridRect.X = (int)(((double)ControlWidth / 2.0) - ((double)GridRect.Width / 2));
                GridRect.Y = TopBottomOffset;

                #region Calculate GridRect at 1x Zoom - used for animations.
                Calculate_GridRectDimensionsZoom1x();
                #endregion

                if (GridRect.Width == 0)
                {
                    GridRectPrevious = GridRect;
                }

                yAxisScaleRect.Width = SideOffset;
                // Extends the Y scale one scale-font line below the grid height.
                yAxisScaleRect.Height = GridRect.Height + fontToUseScale.Height;
                RMS_UI.Common.CScanWidthLabelYaxis = RMS_UI.Common.CScanWidth;

                yAxisScaleRect.X = 0;
                yAxisScaleRect.Y = 0;
                this.yAxisScaleRect_Original = yAxisScaleRect;

                xAxisScaleRect.Width = GridRect.Width + 1;
                xAxisScaleRect.Height = TopBottomOffset;
                xAxisScaleRect.X = SideOffset;
                // Places the X scale strip in the bottom TopBottomOffset pixels of the control,
                // starting after the left margin.
                xAxisScaleRect.Y = (float)ControlHeight - TopBottomOffset;
                GridRectCorrectSize = GridRect;

                #region Bscan Rectangles
                xAxisBScanRect.Width = GridRect.Width;
                int height = 50;
                // With the rainbow shown, the strip is a third of the control height capped at
                // 300: 600 gives 200 and 1200 gives 300. Otherwise it is 50. currentControl must
                // already be set, or the exception ends the method through the catch.
                if (RMS_UI.Common.Show_BScan_Rainbow == true)
                {
                    if (((double)currentControl.Height / 3) > 300)
                    {
                        height = 300;
                    }
                    else
                    {
                        height = (int)((double)currentControl.Height / 3);
                    }
                }
                else
                {
                    height = 50;
                }

                xAxisBScanRect.Height = height;
                xAxisBScanRect.X = SideOffset;
                xAxisBScanRect.Y = 0;
                // The mask copy is taken before the border is subtracted, so it covers the border
                // as well as the strip.
                this.xAxisBScanRectMASK = xAxisBScanRect;
                this.xAxisBScanRectMASK.X = this.xAxisBScanRectMASK.X - 10;
                this.xAxisBScanRectMASK.Width = this.xAxisBScanRectMASK.Width + 20;
                xAxisBScanRect.Height = xAxisBScanRect.Height - RMS_UI.Common.BScanBorderSize;

                int width = 50;
                if (RMS_UI.Common.Show_BScan_Rainbow == true)
                {
                    if (((double)currentControl.Width / 3) > 300)
                    {
                        width = 300;
                    }
                    else
                    {
                        width = (int)((double)currentControl.Width / 3);
                    }
                }
                else
                {
                    width = 50;
                }

                yAxisBScanRect.Width = width;
                yAxisBScanRect.Height = GridRect.Height;
                // The strip sits at the right edge. Shrinking the width and shifting X by the same
                // border keeps the right edge flush: control 1000, width 300 and border 4 give X
                // 704, width 296 and right edge 1000.
                yAxisBScanRect.X = ControlWidth - width;
                yAxisBScanRect.Y = 00;
                this.yAxisBScanRectMASK = yAxisBScanRect;
                this.yAxisBScanRectMASK.Y = 0;
                this.yAxisBScanRectMASK.Height = ControlHeight;
                yAxisBScanRect.Width = yAxisBScanRect.Width - RMS_UI.Common.BScanBorderSize;
                yAxisBScanRect.X = yAxisBScanRect.X + RMS_UI.Common.BScanBorderSize;

                BScanMaskingRect.Width = SideOffset;
                BScanMaskingRect.Height = TopBottomOffset;

                BScanAmplitudeMaskingRect.Width = SideOffset;
                BScanAmplitudeMaskingRect.Height = xAxisBScanRect.Height;
                #endregion
            }
            catch (System.Exception fault)
            {
            }
            #endregion
        }
        /// <summary>
        /// Sets up in order: store the control, create the device, build the colour-scale texture,
        /// load the effect, hook the device events, then check the device and size the surfaces.
        /// Only Direct3DXException is caught and turned into false; other exceptions reach the
        /// caller.
        /// </summary>
        public bool InitializeCScanDirectX( Control control)
        {
            try
            {                
                currentControl = control;
               
                CommonDirectX.InitializeDirectX(ref control, ref d3dDevice);

                ScaleTex = new Microsoft.DirectX.Direct3D.Texture(d3dDevice, RMS_UI.Common.ColourScale, 0, DataPool);

                string filePath = ".\\Shaders\\DemoShader.fx";

                effect_Colour = Microsoft.DirectX.Direct3D.Effect.FromFile(d3dDevice, filePath, null, null, ShaderFlags.None, null);

                colorBackground_uint = (uint)colorBackground.ToArgb();
                colorLine_uint = (uint)colorLine.ToArgb();

                d3dDevice.DeviceReset += new EventHandler(this.d3dDevice_DeviceReset);
                d3dDevice.DeviceLost += new EventHandler(this.d3dDevice_DeviceLost);
                d3dDevice.DeviceResizing += new CancelEventHandler(this.d3dDevice_DeviceResizing);

                CurrentlyDrawing = false;

                // AttemptDeviceRecovery rebuilds the device if it is missing, disposed or fails
                // CheckCooperativeLevel; RestartDirectX then sizes the surfaces for the control.
                AttemptDeviceRecovery();
                RestartDirectX(true);

                // Removing the handler before adding it keeps one subscription even when this
                // method runs again, as it does during device recovery.
                RMS_UI.Program.ParentForm.ChildForm_UTSettingsForm.uT_Settings1.Changed -= new UT_Settings.SettingChangedEventHandler(this.uT_Settings1_Changed);
                RMS_UI.Program.ParentForm.ChildForm_UTSettingsForm.uT_Settings1.Changed += new UT_Settings.SettingChangedEventHandler(this.uT_Settings1_Changed);
                return true;
            }
            catch (Microsoft.DirectX.Direct3D.Direct3DXException e)
            {
                GC.Collect();
                return false;
            }
        }
        /// <summary>
        /// The flag ends up true only when NewScan is false and GetDataFlag is false; either being
        /// true clears it. WhatHasChanged is not read, and listeners always receive UTSignal.
        /// </summary>
        void uT_Settings1_Changed(System.Object sender, System.EventArgs e, List<string> WhatHasChanged)
        {
            if (RMS_UI.Common.NewScan == false)
            {
                uT_Settings1_has_Changed = true;
            }
            else
            {
                uT_Settings1_has_Changed = false;
            }

            if (RMS_UI.Common.GetDataFlag == true)
            {
                uT_Settings1_has_Changed = false;
            }

            if (Changed_UT != null)
            {
                Changed_UT(this, e, null, AScanForm.ChangeType.UTSignal);
            }
        }
        void TimerDrawing_Tick(object sender, System.EventArgs e)
        {
            TimerSwitch();
        }
        /// <summary>
        /// Trace: 0 becomes 1; 1 becomes 2, which resets to 0.
        /// </summary>
        public void TimerSwitch()
        {
            TimerSwitchLine = TimerSwitchLine + 1;
            if (TimerSwitchLine >= 2)
            {
                TimerSwitchLine = 0;
            }
        }
        public void DisposeDirectX()
        {
        }
        /// <summary>
        /// While AttemptDeviceRecovery rebuilds the device it holds this flag true, so the
        /// RestartDirectX calls it makes, directly or through InitializeCScanDirectX, return here
        /// without resizing anything. ResetDevice is not read.
        /// </summary>
        public void RestartDirectX( bool ResetDevice)
        {
            try
            {
                if (RMS_UI.Common.StopResetingDirectXDuringInitialisation == true)
                {
                    return;
                }

                #region Clear Device of Resources
                if (d3dDevice != null)
                {
                    // Drops the video-memory copies of Managed-pool resources; Direct3D reloads
                    // them from their system-memory copies when they are next used.
                    d3dDevice.EvictManagedResources();
                }
                #endregion

                #region PresentParameters
                CommonDirectX.Invoker_PresentParameters();
                CommonDirectX.SetupPresentParameters();
                #endregion

                #region Reset Things
                updateRect.Width = 1;
                updateRect.Height = 1;

                // setupGraphElements and the surface rebuild read these copies rather than the
                // control itself.
                ControlWidth = currentControl.Width;
                ControlHeight = currentControl.Height;
                resetSurfaces(currentControl, false, true);
                // A C-scan refresh is requested only while GetDataFlag is false.
                if (RMS_UI.Common.GetDataFlag == false)
                {
                    RMS_UI.Common.RefreshCScan = true;
                }
                #endregion
            }
            catch (System.Exception fault)
            {
            }
        }

        /// <summary>
        /// The same surface rebuild as RestartDirectX, with both flags false and no size update.
        /// </summary>
        public void ResetDrawing()
        {
            resetSurfaces(currentControl, false, false);
        }
        public void ResetBScanSurfaces()
        {
            // The scrolling flag is raised only for this call; there is no finally, so an
            // exception from resetSurfaces leaves it true.
            RMS_UI.Common.MouseDownForCscanScolling = true;
            resetSurfaces(currentControl, true, false);
            RMS_UI.Common.MouseDownForCscanScolling = false;
        }
        private object Render_lock = new object();

        private void d3dDevice_DeviceResizing(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Handler for a device Reset.
        /// </summary>
        /// <param name="sender">must be our 3d device</param>
        /// <param name="e">not used</param>
        private void d3dDevice_DeviceReset(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A null device, a disposed device or a failed cooperative-level check all raise
        /// DeviceNotResetException, which sends control into the rebuild path below.
        /// </summary>
        public void AttemptDeviceRecovery()
        {
            try
            {
                if (d3dDevice != null)
                {
                    if (d3dDevice.Disposed)
                    {
                        throw new DeviceNotResetException();
                    }
                    if (!d3dDevice.CheckCooperativeLevel())
                    {
                        throw new DeviceNotResetException();
                    }
                }
                else
                {
                    throw new DeviceNotResetException();
                }
            }
            catch (DeviceLostException)
            {
                /* We just need to chill and wait to try again, we cannot
                 * recover yet. */
            }
            catch (DeviceNotResetException)
            {
                try
                {
                    // Drawing is disabled, then the method polls Currently_DrawCscan every 10 ms.
                    // The counter breaks after eleven sleeps, about 110 ms, and the device is
                    // rebuilt even if drawing has not stopped.
                    RMS_UI.Common.StopResetingDirectXDuringInitialisation = true;
                    RMS_UI.Common.DrawCscan = false;
                    int loop = 0;
                    while (RMS_UI.Common.Currently_DrawCscan == true)
                    {
                        Thread.Sleep(10);
                        loop = loop + 1;
                        if (loop > 10)
                        {
                            break;
                        }
                    }

                    Thread.Yield();
                    #region Clear Device of Resources
                    if (d3dDevice != null)
                    {
                        // The old device is released first; setting the field to null lets
                        // InitializeDirectX fill it with a new device through the ref argument.
                        d3dDevice.Dispose();
                        d3dDevice = null;
                    }
                    #endregion

                    #region PresentParameters
                    CommonDirectX.InitializeDirectX(ref currentControl, ref d3dDevice);

                    // If no device was created, nothing is hooked and the flags below still
                    // re-enable drawing.
                    if (d3dDevice != null)
                    {
                        d3dDevice.DeviceResizing += new CancelEventHandler(this.d3dDevice_DeviceResizing);
                        d3dDevice.DeviceReset += new EventHandler(this.d3dDevice_DeviceReset);
                        d3dDevice.DeviceLost += new EventHandler(this.d3dDevice_DeviceLost);
                        RestartDirectX(true);
                        InitializeCScanDirectX(currentControl);
                    }
                    #endregion

                    #region Reset Things

                    // Drawing is re-enabled even if the new device was null; if any step above
                    // throws, the exception is swallowed and both flags are restored below.
                    RMS_UI.Common.StopResetingDirectXDuringInitialisation = false;
                    RMS_UI.Common.DrawCscan = true;
                    #endregion
                }
                catch (System.Exception fault)
                {
                    // Restores both flags so a failed rebuild does not leave C-scan drawing
                    // switched off.
                    RMS_UI.Common.StopResetingDirectXDuringInitialisation = false;
                    RMS_UI.Common.DrawCscan = true;
                }
            }
        }

        private void d3dDevice_DeviceLost(object sender, EventArgs e)
        {
        }



        #region Y and X Axis Scales Specific
        /// <summary>
        /// Point converts implicitly to PointF, so these start at (0, 0).
        /// </summary>
        PointF DrawCrossHair_Rainbow_pt = new Point(0, 0);
        PointF DrawCrossHair_Rainbow_pt2 = new Point(0, 0);

        Decimal DifferenceFromDouble = 0.0M;
        Decimal DifferenceFromDoubleForText = 0.0M;
        #endregion
        #region Drawing Settings
        double HeightOfScanAreaInScreenUnits = 1.0;

        SolidBrush BScanBrush_Y = new SolidBrush(Color.White);
        #endregion

        /// <summary>
        /// Rectangle is a struct, so this starts as all zeros until it is assigned.
        /// </summary>
        Rectangle MinimumRect;

        int maxLoop;
    }
}
