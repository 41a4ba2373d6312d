/*
 * Turns mouse drags on the panel and a DirectInput game controller into joystick axis values on a
 * 1..199 scale with 100 as centre, and shows the stick on a drawn background. Mouse handlers
 * convert pixels to that scale, while a worker thread started by InitializeInput waits for device
 * data and copies the controller axes, inverted against InputRangeEnd, into the same static axis
 * fields. Both paths publish those fields through JoystickMovedEvent on the UI thread, but only
 * while no scan runs or the scan is paused; during a scan the controller buttons stop or pause it
 * instead. InitializeInput must run before the worker does anything, and CloseInputDevice or
 * Dispose end it. Each redraw builds the background, dead zones and dot in an off-screen bitmap
 * and copies it to the screen in one step.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.DirectX.DirectInput;
using System.Reflection;
using RMS_UI;
using RMS_UI.UI;


namespace RMS
{
    public partial class joystickPanel : UserControl
    {
        ThemeControls _theme = new ThemeControls();

        /// <summary>
        /// Outline pen for every dead-zone rectangle and the bar outline; the constructor and
        /// ZoneColours replace its colour.
        /// </summary>
        Pen deadZone = new Pen(Color.White);
        /// <summary>
        /// Hatch fill that marks the zone the pointer was last found in; the constructor and
        /// ZoneColours replace it.
        /// </summary>
        Brush deadZoneBrush = new HatchBrush(HatchStyle.BackwardDiagonal, Color.White);


        /// <summary>
        /// Starting gradients only: joystickPanelBar disposes each one and builds a new brush sized
        /// to the bar before every fill.
        /// </summary>
        Brush TopJoystickBrush = new LinearGradientBrush(new Rectangle(0, 0, 10, 100), Color.Green, Color.Red, 90);
        Brush BottomJoystickBrush = new LinearGradientBrush(new Rectangle(0, 0, 10, 100), Color.Red, Color.Green, 90);
        Brush InDeadzoneBrush = new SolidBrush(Color.Green);
        /// <summary>
        /// Fill for the position dot; the constructor swaps it for the theme colour.
        /// </summary>
        Brush OutDeadzoneBrush = new SolidBrush(Color.White);


        /// <summary>
        /// Radius in pixels of the position dot. Used negated as an off-canvas position: a dot
        /// centred at (-3,-3) covers -6..0 and so draws nothing visible.
        /// </summary>
        int sizeMousePointer = 3;

        private bool _CanUseDualJoystick = false;
        public bool CanUseDualJoystick
        {
            get { return _CanUseDualJoystick; }
            set
            {
                // With no handler attached to OnDualJoysticAvailablityEvent, the new value is
                // stored without notification. With a handler, it is stored and announced only
                // when it differs from the current one. InitializeInput attaches its handler
                // only after it has searched for devices.
                if (OnDualJoysticAvailablityEvent == null)
                    _CanUseDualJoystick = value;
                if (OnDualJoysticAvailablityEvent != null)
                {
                    if (_CanUseDualJoystick != value)
                    {
                        _CanUseDualJoystick = value;
                        // Invoke runs the handlers on the thread that owns the control's handle
                        // and waits for them to finish, so the handle must already exist.
                        MethodInvoker methodDualJoy = new MethodInvoker(OnDualJoysticAvailablityEvent);
                        Invoke(methodDualJoy);
                    }
                }
            }

        }

        public delegate void DualJoystickAvailableNotificationDelegate();
        public delegate void MoveEventHandler(object source, Common.MoveEventArgs e);
        /// <summary>
        /// Raised straight from the device worker thread in Joystick(), so its handlers run off the
        /// UI thread.
        /// </summary>
        public event MoveEventHandler JoystickMoved;
        /// <summary>
        /// Raised by Raise_JoystickMovementEvent, which every caller runs through Invoke, so these
        /// handlers run on the UI thread.
        /// </summary>
        public event MoveEventHandler JoystickMovedEvent;
        public event DualJoystickAvailableNotificationDelegate OnDualJoysticAvailablityEvent;

        public enum JoystickModeType { SingleAxis, DualAxis, None };
        /// <summary>
        /// Default value is 0, the first member, so the panel starts in SingleAxis mode.
        /// </summary>
        private JoystickModeType _JoystickMode = new JoystickModeType();
        public JoystickModeType JoystickMode
        {
            get { return _JoystickMode; }
            set 
            {
                // DualAxis is kept as asked while no external joystick is in use; with one in use
                // it falls back to SingleAxis unless CanUseDualJoystick is true. SingleAxis and
                // None are stored unchanged.
                if (value == JoystickModeType.DualAxis && Common.UseExternalJoystick == false)
                {
                    _JoystickMode = value;
                }
                else if (value == JoystickModeType.DualAxis && CanUseDualJoystick == false)
                {
                    _JoystickMode = JoystickModeType.SingleAxis;
                }
                else
                {
                    _JoystickMode = value;
                }
            }
        }
        public JoystickModeType JoystickMode_Previous = JoystickModeType.None;

        /// <summary>
        /// Dot position in panel pixels, not in the 1..199 joystick scale; it starts off-canvas
        /// until a mouse event or recentre sets it.
        /// </summary>
        public Point currentPosition;

        private bool drawDeadZones = true;
        public bool DrawDeadZones
        {
            get { return drawDeadZones; }
            set
            {
                drawDeadZones = value;
                // Passing false makes the draw ignore these negative coordinates and keep the dot
                // at currentPosition.
                joystickPanelDraw(-sizeMousePointer, -sizeMousePointer, false);
            }
        }
        private int deadZoneSize = 5;
        public int DeadZoneSizeCentre
        {
            get { return deadZoneSize; }
            set
            {
                deadZoneSize = value;
                // The redraw that follows forces deadZoneSize back to 6 in single-axis mode, so a
                // value set here stays in effect only in dual-axis mode or until the next
                // single-axis draw.
                joystickPanelDraw(-sizeMousePointer, -sizeMousePointer, false);
            }
        }

        private int horizontalDeadZoneSize = 5;
        public int HorizontalDeadZoneSize
        {
            get { return horizontalDeadZoneSize; }
            set
            {
                horizontalDeadZoneSize = value;
                joystickPanelDraw(-sizeMousePointer, -sizeMousePointer, false);
            }
        }

        public Color ZoneColours
        {
            get { return deadZone.Color; }
            set
            {
                deadZone.Color = value;
                // This hatch has a transparent background, so the panel image shows between the
                // stripes; the constructor's two-argument hatch uses the default background
                // colour.
                deadZoneBrush = new HatchBrush(HatchStyle.BackwardDiagonal, value, Color.Transparent);
                joystickPanelDraw(-sizeMousePointer, -sizeMousePointer, false);
            }
        }

        public int SizeMousePointer
        {
            get { return sizeMousePointer; }
            set { sizeMousePointer = value; }
        }

        public bool inOuterRegion = false;
        public bool inDeadRegion = false;
        public bool inHorizontalDeadRegion = false;
        public bool inVerticalDeadRegion = false;

        /// <summary>
        /// Range given to every device axis in InitializeInput, so it must be set before that call;
        /// InputRangeEnd also inverts the device axes in UpdateInputState. The default 0..200 puts
        /// the device centre at 100, matching the panel scale.
        /// </summary>
        public int InputRangeStart = 0;
        public int InputRangeEnd = 200;

        public joystickPanel()
        {
            InitializeComponent();
            // Start off-canvas so no dot shows before a real position exists.
            currentPosition.X = -sizeMousePointer;
            currentPosition.Y = -sizeMousePointer;

            // Both loads pass IA_Background, so the second call replaces the attributes the first
            // one made.
            Background = LoadImageFromManifest("RMS_UI.Graphics_Embedded.Joystick_background_7.png", ref IA_Background);
            Background_Dual = LoadImageFromManifest("RMS_UI.Graphics_Embedded.Joystick_background_Dual_V3.png", ref IA_Background);

            // Theme colours override the field initialisers above.
            deadZone.Color = _theme.colour_Orange_Dark;
            deadZoneBrush = new HatchBrush(HatchStyle.BackwardDiagonal, _theme.colour_Orange_Highlight);
            OutDeadzoneBrush = new SolidBrush(_theme.colour_Orange_Dark);
        }

        private Image Background;
        private Image Background_Dual;
        private ImageAttributes IA_Background;

        string[] files_Maximize;
        Stream stream_Maximize;
        public Image LoadImageFromManifest(string ImageString, ref ImageAttributes imgAtt)
        {
            // The colour key maps pure black to transparent wherever these attributes are passed
            // to DrawImage.
            imgAtt = new ImageAttributes();
            imgAtt.SetColorKey(Color.Black, Color.Black);


            Assembly _assembly = Assembly.GetExecutingAssembly();

            files_Maximize = _assembly.GetManifestResourceNames();

            // A name missing from the manifest yields a null stream and the image load throws,
            // failing the constructor. Image.FromStream needs its stream kept open for the image's
            // lifetime, so it is not closed here.
            stream_Maximize = _assembly.GetManifestResourceStream(ImageString);
            return Image.FromStream(stream_Maximize);
        }

        public void redraw()
        {
            // Setting DrawDeadZones already redraws once with the dot at currentPosition; the
            // explicit call draws again at the same point.
            DrawDeadZones = true;
            joystickPanelDraw(currentPosition.X, currentPosition.Y, true);
        }

        /// <summary>
        /// Size cache shared by every conversion and by joystickToPanelConversion; each conversion
        /// refreshes it from the panel it is given.
        /// </summary>
        float PanelWidth;
        float PanelHeight;
        Rectangle positionRect;
        /// <summary>
        /// Scratch values that each zone calculation overwrites; only the rectangle it returns
        /// carries its result.
        /// </summary>
        int half_size_deadZone_Width;
        int half_size_deadZone_Height;
        /// <summary>
        /// Shared scratch rectangle. Rectangle is a struct, so the zone methods hand each caller a
        /// copy, and a later calculation does not change a copy already returned.
        /// </summary>
        Rectangle deadZoneRect;
        Point newPosition;
        //Managed Direct Input Members
        private Device device = null;
        private JoystickState state;
        public static string axisString;
        /// <summary>
        /// Static, so one set of values is shared by every panel instance. The mouse handlers and
        /// the device thread both write these fields, and each raised event copies axis1..axis6
        /// together with the button bytes. A value of 100 means centred.
        /// </summary>
        public static int axis1, axis2, axis3, axis4, axis5, axis6, axis7;
        private Thread ThreadJoystick;
        /// <summary>
        /// DirectInput signals this when the device has new data; auto-reset, so each wait consumes
        /// one signal.
        /// </summary>
        private AutoResetEvent deviceUpdated;
        /// <summary>
        /// Manual-reset: once set it stays set, so every later wait in the worker returns index 1,
        /// which leaves its loop.
        /// </summary>
        private ManualResetEvent appShutdown;

        /// <summary>
        /// Maps a panel pixel to the joystick scale and, as a side effect, refreshes the
        /// dead-region flags that the zone drawing reads. The size it reads is cached for
        /// joystickToPanelConversion.
        /// </summary>
        public Point joystickPanelConversion(int X, int Y, Control thisPanel)
        {
            try
            {
                PanelWidth = thisPanel.Width;
                PanelHeight = thisPanel.Height;
            }
            catch (Exception exe) { PanelWidth = 100; PanelHeight = 100; }        

            Point crtlPt = new Point();

            // The path is used only for its IsVisible point test and is disposed before the method
            // returns.
            GraphicsPath myGP = new GraphicsPath();
            Rectangle myRect = joystickPanelCalculateDeadZone(thisPanel);
            myGP.AddRectangle(myRect);
            if (myGP.IsVisible(X, Y) == true)
                inDeadRegion = true;
            else
                inDeadRegion = false;            
            // Inside the centre square the two band flags keep their last values; the draw methods
            // ignore them while inDeadRegion is set.
            if (!inDeadRegion)
            {
                myGP.Reset();
                Rectangle myRect2 = joystickPanelCalculateHorizontalDeadZone(thisPanel);
                myGP.AddRectangle(myRect2);
                if (myGP.IsVisible(X, Y) == true)
                    inHorizontalDeadRegion = true;
                else
                    inHorizontalDeadRegion = false;
                myGP.Reset();

                Rectangle myRect3 = joystickPanelCalculateVerticalDeadZone(thisPanel);
                myGP.AddRectangle(myRect3);
                if (myGP.IsVisible(X, Y) == true)
                    inVerticalDeadRegion = true;
                else
                    inVerticalDeadRegion = false;
            }
            myGP.Dispose();

            // Simplifies to X' = (X - W/2)/W*200 + 101 and Y' = (H/2 - Y)/H*200 + 100, so moving
            // up gives a higher value. On a 344x272 panel, (258,68) gives (151,150) and the centre
            // (172,136) gives (101,100).
            crtlPt.X = (int)(-(((PanelWidth - X) - PanelWidth / 2) / PanelWidth * 200) + 100 + 1);
            crtlPt.Y = (int)((((PanelHeight - Y) - PanelHeight / 2)) / PanelHeight * 200 + 100);

            // Values within 3 of either end snap to the limit: 197..201 become 199 and 3 or less
            // becomes 1. Without this the right edge would give 201 because of the +1 offset.
            if (crtlPt.Y >= 197)
                crtlPt.Y = 199;
            if (crtlPt.Y <= 3)
                crtlPt.Y = 1;
            if (crtlPt.X >= 197)
                crtlPt.X = 199;
            if (crtlPt.X <= 3)
                crtlPt.X = 1;
            return crtlPt;
        }

        public Point joystickToPanelConversion(int X, int Y)
        {
            // Inverse mapping using the size cached by the last conversion: 0..200 spreads across
            // 0..W and Y is flipped, so (150,150) on 344x272 gives (258,68).
            return new Point{X = (int)((X / 200f) * PanelWidth), Y = (int)((200 - Y) / 200f * PanelHeight)};
        }

        /// <summary>
        /// Same scale as joystickPanelConversion, but only the centre square and the column band
        /// are tested, and values are clamped to 1..199 with no snapping band.
        /// </summary>
        public Point joystickPanelConversion_Dual(int X, int Y, Control thisPanel)
        {
            try
            {
                PanelWidth = thisPanel.Width;
                PanelHeight = thisPanel.Height;
            }
            catch (Exception exe) { PanelWidth = 100; PanelHeight = 100; }

            Point crtlPt = new Point();

            GraphicsPath myGP = new GraphicsPath();
            Rectangle myRect = joystickPanelCalculateDeadZone(thisPanel);            
            myGP.AddRectangle(myRect);
            if (myGP.IsVisible(X, Y) == true)
                inDeadRegion = true;
            else
                inDeadRegion = false;

            if (!inDeadRegion)
            {
                myGP.Reset();
                Rectangle myRect2 = joystickPanelCalculateHorizontalDeadZone(thisPanel);
                myGP.AddRectangle(myRect2);
                if (myGP.IsVisible(X, Y) == true)
                    inHorizontalDeadRegion = true;
                else
                    inHorizontalDeadRegion = false;
            }

            crtlPt.X = (int)(-(((PanelWidth - X) - PanelWidth / 2) / PanelWidth * 200) + 100 + 1);
            crtlPt.Y = (int)((((PanelHeight - Y) - PanelHeight / 2)) / PanelHeight * 200 + 100);

            if (crtlPt.Y >= 199)
                crtlPt.Y = 199;
            if (crtlPt.Y <= 1)
                crtlPt.Y = 1;
            if (crtlPt.X >= 199)
                crtlPt.X = 199;
            if (crtlPt.X <= 1)
                crtlPt.X = 1;
            return crtlPt;
        }

        /// <summary>
        /// Same scale and clamp as the dual conversion, with no region flags. The vertical position
        /// is then routed to one output, both outputs or neither, depending on which third of the
        /// width the point lies in.
        /// </summary>
        public Point joystickPanelConversion_DualV2(int X, int Y, Control thisPanel)
        {
            try
            {
                PanelWidth = thisPanel.Width;
                PanelHeight = thisPanel.Height;
            }
            catch (Exception exe) { PanelWidth = 100; PanelHeight = 100; }

            Point crtlPt = new Point();

            crtlPt.X = (int)(-(((PanelWidth - X) - PanelWidth / 2) / PanelWidth * 200) + 100 + 1);
            crtlPt.Y = (int)((((PanelHeight - Y) - PanelHeight / 2)) / PanelHeight * 200 + 100);

            if (crtlPt.Y >= 199)
                crtlPt.Y = 199;
            if (crtlPt.Y <= 1)
                crtlPt.Y = 1;
            if (crtlPt.X >= 199)
                crtlPt.X = 199;
            if (crtlPt.X <= 1)
                crtlPt.X = 1;

            Point crtlPt2 = new Point();

            // This local hides the pen field of the same name. X below 67 is the left column and
            // above 133 the right column; Y within 20 of 100 counts as centred.
            int deadZone = 33;
            int delZoneY = 20;

            // Left column: Y drives output X and output Y stays at 100. For example, (50,150)
            // gives (150,100).
            if (crtlPt.X < 100 - deadZone)
            {
                crtlPt2.X = crtlPt.Y;
                crtlPt2.Y = 100;
            }
            else if (crtlPt.X > 100 + deadZone)
            {
                // Right column: Y drives output Y only. For example, (170,60) gives (100,60).
                crtlPt2.X = 100;
                crtlPt2.Y = crtlPt.Y;
            }
            else if (Math.Abs(crtlPt.Y - 100) > delZoneY)
            {
                // Middle column outside the ±20 band: Y drives both outputs. For example,
                // (101,130) gives (130,130), while (101,115) falls through to the centred case.
                crtlPt2.X = crtlPt.Y;
                crtlPt2.Y = crtlPt.Y;
            }
            else
            {
                // Middle column inside the band: both outputs stay centred at (100,100).
                crtlPt2.X = 100;
                crtlPt2.Y = 100;
            }

            return crtlPt2;
        }

        public void joystickPanelDrawPosition(int X, int Y, Control thisPanel, Graphics g)
        {
            // The square is 2*sizeMousePointer wide with its corner offset by the radius, so the
            // ellipse is centred on (X,Y).
            positionRect.X = X - sizeMousePointer;
            positionRect.Y = Y - sizeMousePointer;
            positionRect.Width = sizeMousePointer * 2;
            positionRect.Height = sizeMousePointer * 2;
            g.FillEllipse(OutDeadzoneBrush, positionRect);
        }
        public void joystickPanelRefresh()
        {
            DrawDeadZones = true;
            joystickPanelDraw(currentPosition.X, currentPosition.Y, true);
        }
        /// <summary>
        /// Set by every joystickPanelDraw call: true draws the dot at the passed coordinates, false
        /// draws it at currentPosition.
        /// </summary>
        bool Joystick_DrawPoint = true;
        private Point Joystick_DrawPointPosition = new Point();
        bool AllowRandomPaint = true;
        object DrawLock = new Object();
        /// <summary>
        /// Paints through CreateGraphics, not through a Paint event's Graphics, so it can be called
        /// from any UI handler and draws at once. A zero width or height makes the Bitmap
        /// constructor throw.
        /// </summary>
        public void joystickPanelDraw(int X, int Y, bool drawPosition)
        {
            Joystick_DrawPointPosition.X = X;
            Joystick_DrawPointPosition.Y = Y;
            Joystick_DrawPoint = drawPosition;
            Image current_Background;
            if (JoystickMode == JoystickModeType.DualAxis)
                current_Background = Background_Dual;
            else
                current_Background = Background;

            // Bitmap(Image, Size) rescales the background to the current control size on every
            // draw.
            using (Bitmap offScreenBmp = new Bitmap(current_Background, new Size(this.Width, this.Height)))
            {
                using (Graphics offScreenDC = Graphics.FromImage(offScreenBmp))
                {
                    using (Graphics onScreenDC = this.CreateGraphics())
                    {
                        // In dual-axis mode no zones are drawn. The dot follows the same
                        // drawPosition rule as in single-axis mode.
                        if (JoystickMode == JoystickModeType.DualAxis)
                        {
                            if (Joystick_DrawPoint)
                                joystickPanelDrawPosition(Joystick_DrawPointPosition.X, Joystick_DrawPointPosition.Y, this, offScreenDC);
                            else
                                joystickPanelDrawPosition(currentPosition.X, currentPosition.Y, this, offScreenDC);
                        }
                        else //Single Axis
                        {
                            // Forced to 6 on every single-axis draw. On a 344 px wide panel this
                            // gives a centre square with a half size of 57 px.
                            deadZoneSize = 6;
                            // Zones are painted before the dot, so the dot stays on top of any
                            // fill.
                            if (DrawDeadZones)
                            {
                                joystickPanelDeadZone(this, offScreenDC);
                                joystickPanelHorizontalDeadZone(this, offScreenDC);
                                joystickPanelVerticalDeadZone(this, offScreenDC);
                            }

                            if (Joystick_DrawPoint)
                            {
                                joystickPanelDrawPosition(Joystick_DrawPointPosition.X, Joystick_DrawPointPosition.Y, this, offScreenDC);
                            }
                            else
                            {
                                joystickPanelDrawPosition(currentPosition.X, currentPosition.Y, this, offScreenDC);
                            }
                        }
                        // One copy of the finished frame to the screen, so no partly drawn state
                        // is ever shown.
                        onScreenDC.DrawImage(offScreenBmp, 0, 0);
                    }
                }
            }
        }
        
        /// <summary>
        /// Draws crosshair lines through the integer centre, making a new pen on each call.
        /// </summary>
        public void joystickPanelGridDraw(Control thisPanel, Graphics g)
        {
            int centreHorizontal = 0;
            int centreVertical = 0;
            controlCentre(thisPanel, ref centreHorizontal, ref centreVertical);
            Pen blackPen = new Pen(Color.Black);
            g.DrawLine(blackPen, 0, centreVertical, thisPanel.Width, centreVertical);
            g.DrawLine(blackPen, centreHorizontal, 0, centreHorizontal, thisPanel.Height);
        }
        
        public enum BarSide { Left, Right };
        /// <summary>
        /// Draws one vertical bar for an axis value in 0..200. Subtracting 100 gives -100..100, and
        /// the bar grows up or down from the horizontal midline, reaching half the panel height at
        /// either end of the range.
        /// </summary>
        public void joystickPanelBar(Control thisPanel, Graphics g, float HeightPercent, BarSide Side)
        {
            int nbrBar = 6;
            const int bufferWidth = 10;
            HeightPercent = HeightPercent - 100;
            int totalHeight = 200;

            int X;
            // The left bar fills the second sixth of the width and the right bar the fifth sixth;
            // each is one sixth wide.
            if (Side == BarSide.Left)
                X = thisPanel.Width / nbrBar;
            else
                X = (thisPanel.Width / nbrBar) * 4;

            int Y;
            int Height;
            int Width =  (thisPanel.Width / nbrBar);
            // At a height of 272, a value of 150 becomes 50, so Y = 136 - 68 = 68 and the height
            // is 68. A value of 50 becomes -50, so Y = 136 and the height is 68.
            if (HeightPercent >= 0)
            {
                Y = thisPanel.Height / 2 - (int)((HeightPercent / totalHeight) * (thisPanel.Height));
                Height = Math.Abs(thisPanel.Height / 2 - Y);
            }
            else
            {
                Y = thisPanel.Height / 2;
                Height = Math.Abs((int)((HeightPercent / totalHeight) * (thisPanel.Height)));
            }

            Rectangle joystickBar = new Rectangle(X, Y, Width, Height);


            // A gradient brush cannot be built on an empty rectangle, so a centred value, which
            // has zero height, skips the fill and the marker line.
            if (joystickBar.Height !=  0 && joystickBar.Width != 0)
            {
                if (HeightPercent >= 0)
                {
                    // The old brush is disposed first and the new one is sized to this bar, so the
                    // gradient spans exactly the bar.
                    TopJoystickBrush.Dispose();
                    TopJoystickBrush = new LinearGradientBrush(joystickBar, Color.White, Color.Purple, 90);
                    g.FillRectangle(TopJoystickBrush, joystickBar);
                    // Marker line across the bar's top edge, extending 10 px past each side.
                    g.DrawLine(Pens.Black, new Point(joystickBar.X - bufferWidth, joystickBar.Y), new Point(joystickBar.X + joystickBar.Width + bufferWidth, joystickBar.Y));
                }
                else
                {
                    BottomJoystickBrush.Dispose();
                    BottomJoystickBrush = new LinearGradientBrush(joystickBar, Color.Purple, Color.White, 90);
                    g.FillRectangle(BottomJoystickBrush, joystickBar);
                    g.DrawLine(Pens.Black, new Point(joystickBar.X - bufferWidth, joystickBar.Y + joystickBar.Height), new Point(joystickBar.X + joystickBar.Width + bufferWidth, joystickBar.Y + joystickBar.Height));
                }
            }
            // The bar outline, the midline and the full-height column outline are drawn in every
            // case, even when the fill was skipped.
            g.DrawRectangle(deadZone, joystickBar);
            g.DrawLine(Pens.Black, new Point(0, (this.Height / 2)), new Point(this.Width, this.Height/2));
            g.DrawRectangle(Pens.Black, new Rectangle(joystickBar.X, 0, joystickBar.Width, this.Height));
        }

        /// <summary>
        /// Integer halves of the control size, so odd sizes round down.
        /// </summary>
        public void controlCentre(Control control, ref int centreHorizontal, ref int centreVertical)
        {
            centreHorizontal = control.Width / 2;
            centreVertical = control.Height / 2;
        }
        /// <summary>
        /// Always outlines the centre square, and fills it when the last conversion found the point
        /// inside. The local rectangle hides the pen field, hence this.deadZone.
        /// </summary>
        public void joystickPanelDeadZone(Control thisPanel, Graphics g)
        {
            Rectangle deadZone = joystickPanelCalculateDeadZone(thisPanel);
            if (inDeadRegion)
            {
                g.FillRectangle(deadZoneBrush, deadZone);
            }
            g.DrawRectangle(this.deadZone, deadZone);
        }
        public void joystickPanelHorizontalDeadZone(Control thisPanel, Graphics g)
        {
            Rectangle horizontalDeadZone = joystickPanelCalculateHorizontalDeadZone(thisPanel);
            // Filled only outside the centre square, the only case in which the conversion
            // refreshed this band flag.
            if (inHorizontalDeadRegion && !inDeadRegion)
            {
                g.FillRectangle(deadZoneBrush, horizontalDeadZone);
            }
            g.DrawRectangle(deadZone, horizontalDeadZone);
        }
        public void joystickPanelVerticalDeadZone(Control thisPanel, Graphics g)
        {
            Rectangle VerticalDeadZone = joystickPanelCalculateVerticalDeadZone(thisPanel);
            if (inVerticalDeadRegion && !inDeadRegion)
            {
                g.FillRectangle(deadZoneBrush, VerticalDeadZone);
            }
            g.DrawRectangle(deadZone, VerticalDeadZone);
        }
        /// <summary>
        /// Despite its name, this builds a full-width row around the centre. With deadZoneSize 6 on
        /// 344x272, the half height is (int)45.33 = 45, so the row spans Y 91..181. The ±10000
        /// stretch lets IsVisible match any X in the row and keeps the side edges off-canvas.
        /// </summary>
        public Rectangle joystickPanelCalculateVerticalDeadZone(Control thisPanel)
        {
            int centreHorizontal = 0;
            int centreVertical = 0;
            controlCentre(thisPanel, ref centreHorizontal, ref centreVertical);
            half_size_deadZone_Width = (int)((thisPanel.Width * (1f / deadZoneSize / 2f))) * 2;
            half_size_deadZone_Height = (int)((thisPanel.Height * (1f / deadZoneSize/2f)) * 2);
            deadZoneRect.Y = centreVertical - half_size_deadZone_Height;
            deadZoneRect.X = -10000;
            deadZoneRect.Width = thisPanel.Width + 20000;
            deadZoneRect.Height = half_size_deadZone_Height*2;

            return deadZoneRect;
        }
        /// <summary>
        /// Full-height column with a half width of (int)(W/deadZoneSize). At a width of 344 with a
        /// size of 6 this is 57, so the column spans X 115..229, and its Y range is stretched past
        /// both edges.
        /// </summary>
        public Rectangle joystickPanelCalculateHorizontalDeadZone(Control thisPanel)
        {
            int centreHorizontal = 0;
            int centreVertical = 0;
            controlCentre(thisPanel, ref centreHorizontal, ref centreVertical);
            half_size_deadZone_Width = (int)(thisPanel.Width * (1f / deadZoneSize));
            half_size_deadZone_Height = (int)(thisPanel.Height * (1f / deadZoneSize));
            deadZoneRect.X = centreHorizontal - half_size_deadZone_Width;
            deadZoneRect.Y = -10000;
            deadZoneRect.Width = half_size_deadZone_Width * 2;
            deadZoneRect.Height = thisPanel.Height + 20000;

            return deadZoneRect;
        }
        /// <summary>
        /// Square with a side of 2*(int)(W/deadZoneSize), centred on the control. Both its offsets
        /// and both its sides come from the width-based half size, so on 344x272 with a size of 6
        /// it is a 114x114 square at (115,79).
        /// </summary>
        public Rectangle joystickPanelCalculateDeadZone(Control thisPanel)
        {
            int centreHorizontal = 0;
            int centreVertical = 0;
            controlCentre(thisPanel, ref centreHorizontal, ref centreVertical);      
            half_size_deadZone_Width = (int)(thisPanel.Width * (1f / deadZoneSize));
            half_size_deadZone_Height = (int)(thisPanel.Height * (1f / deadZoneSize));
            deadZoneRect.X = centreHorizontal - half_size_deadZone_Width;
            deadZoneRect.Y = centreVertical - half_size_deadZone_Width;
            deadZoneRect.Width = half_size_deadZone_Width * 2;
            deadZoneRect.Height = half_size_deadZone_Width * 2;

            return this.deadZoneRect;
        }

        private void joystickPanel_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Only drags move the stick: without the left or right button held nothing changes. In
        /// single-axis mode the converted point goes to axis1 and axis2 and is published; in
        /// dual-axis mode the dot moves but the axes stay as they are.
        /// </summary>
        private void joystickPanel_MouseMove(object sender, MouseEventArgs e)
        {
            AllowRandomPaint = false;
            if (JoystickMode == JoystickModeType.SingleAxis)
            {
                if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
                {
                    // Conversion runs before the draw because it sets the region flags the draw
                    // reads to fill zones.
                    newPosition = joystickPanelConversion(e.X, e.Y, this);

                    joystickPanelDraw(e.X, e.Y, true);

                    currentPosition.X = e.X;
                    currentPosition.Y = e.Y;

                    axis1 = newPosition.X;
                    axis2 = newPosition.Y;

                    // Invoke from the UI thread runs the raise synchronously. During an unpaused
                    // scan the mouse updates the axes without announcing them.
                    if (!Common.DoScan || Common.PauseScan)
                    {
                        MethodInvoker method = new MethodInvoker(Raise_JoystickMovementEvent);
                        this.Invoke(method);
                    }
                }
            }
            else
            {
                if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
                {
                    newPosition = joystickPanelConversion(e.X, e.Y, this);

                    joystickPanelDraw(e.X, e.Y, true);

                    currentPosition.X = e.X;
                    currentPosition.Y = e.Y;
                }
            }
        }
        /// <summary>
        /// Releasing the button returns the stick to centre: the dot moves to the middle and axes
        /// 1, 2, 4 and 5 go back to 100.
        /// </summary>
        private void joystickPanel_MouseUp(object sender, MouseEventArgs e)
        {
            PanelWidth = this.Width;
            PanelHeight = this.Height;

            // Converting the centre point refreshes the region flags, so the centre square is
            // drawn filled.
            newPosition = joystickPanelConversion((int)PanelWidth / 2, (int)PanelHeight / 2, this);

            joystickPanelDraw((int)PanelWidth / 2, (int)PanelHeight / 2, true);

            currentPosition.X = (int)(PanelWidth / 2);
            currentPosition.Y = (int)(PanelHeight / 2);

            axis1 = 100;
            axis2 = 100;
            axis4 = 100;
            axis5 = 100;

            if (!Common.DoScan || Common.PauseScan)
            {
                MethodInvoker method = new MethodInvoker(Raise_JoystickMovementEvent);
                this.Invoke(method);
            }
            // Hands the axes back to the device thread.
            SoftwareMouseOverride = false;
        }

        /// <summary>
        /// True from MouseDown until MouseUp or MouseLeave. While it is set, the device thread
        /// neither waits on nor reads the controller, so the axes set by the mouse are not
        /// overwritten.
        /// </summary>
        bool SoftwareMouseOverride = false;
        private void joystickPanel_MouseDown(object sender, MouseEventArgs e)
        {
            SoftwareMouseOverride = true;
            if (JoystickMode == JoystickModeType.SingleAxis)
            {
                // In single-axis mode the axes take the converted point for any button, but only
                // the left and right buttons also redraw and publish.
                newPosition = joystickPanelConversion(e.X, e.Y, this);
                axis1 = newPosition.X;
                axis2 = newPosition.Y;

                if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
                {
                    joystickPanelDraw(e.X, e.Y, true);

                    currentPosition.X = e.X;
                    currentPosition.Y = e.Y;

                    if (!Common.DoScan || Common.PauseScan)
                    {
                        MethodInvoker method = new MethodInvoker(Raise_JoystickMovementEvent);
                        this.Invoke(method);
                    }
                    
                }
            }
            else
            {
                if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
                {
                    newPosition = joystickPanelConversion(e.X, e.Y, this);

                    joystickPanelDraw(e.X, e.Y, true);

                    currentPosition.X = e.X;
                    currentPosition.Y = e.Y;
                }
            }
        }
        private void joystickPanel_MouseClick(object sender, MouseEventArgs e) 
        {
        }
        private void JoystickControl_Moved(object source, Common.MoveEventArgs e)
        {
        }
        private delegate void SetTextDelegate(string text);
        private void SetText(string text)
        {
        }
        private delegate void JoystickMoveEventDelegate();

        /// <summary>
        /// Order: recentre and publish centred axes, then signal appShutdown so the worker's next
        /// wait returns index 1 and leaves its loop, then dispose the device. Each step swallows
        /// its own failure, and a second call finds device already null.
        /// </summary>
        public void CloseInputDevice()
        {
            try
            {
                ResetJoystickToCentre();
            }
            catch (Exception e)
            {
            }

            if (appShutdown != null)
                appShutdown.Set();

            if (device != null)
            {
                try
                {
                    device.Dispose();
                }
                catch (Exception e)
                {
                }
                device = null;
            }

        }
        /// <summary>
        /// Returns true once a controller is found, configured and acquired and the worker is
        /// started. Returns false if no controller qualifies or any step throws.
        /// </summary>
        public bool InitializeInput(IntPtr hwnd)
        {
            try
            {
                device = null;

                //Reference a 'warrior' pad connected to USB
                int index = 0;
                // First pass: takes the first attached game controller whose product name contains
                // one of the listed texts, two compared in lower case and one as written. index
                // counts the controllers passed over, so it is nonzero when devices exist but none
                // matched.
                foreach (DeviceInstance di in Manager.GetDevices(DeviceClass.GameControl, EnumDevicesFlags.AttachedOnly)) //DeviceClass must be 'GameControl'
                {
                    device = null;
                    if (di.ProductName.ToLower().Contains("warrior") || di.ProductName.ToLower().Contains("ut lite") || di.ProductName.Contains("PC1A"))
                    {
                        device = new Device(di.InstanceGuid);
                        break;
                    }
                    else
                    {
                        index++;
                    }
                }

                // Fallback pass, run only when controllers exist: takes the first one whose name
                // lacks the listed text. Only this path sets CanUseDualJoystick, to true when both
                // firmware versions are 12 or higher.
                if (device == null && index > 0)
                {
                    int index2 = 0;
                    foreach (DeviceInstance di in Manager.GetDevices(DeviceClass.GameControl, EnumDevicesFlags.AttachedOnly)) //DeviceClass must be 'GameControl'
                    {
                        if (!di.ProductName.Contains("Emul"))
                        {
                            device = new Device(di.InstanceGuid);
                            if (Common.FirmwareVersion >= 12 && Common.FirmwareVersion_ControlBox >= 12)
                            {
                                CanUseDualJoystick = true;
                                break;
                            }
                            else
                            {
                                CanUseDualJoystick = false;
                                break;
                            }
                            
                        }
                        else
                        {
                            device = null;
                        }
                        index2++;
                    }
                }
                if (device == null)
                    return false;
                // The joystick data format is what fills CurrentJoystickState's X, Y, Z, Rx, Ry,
                // Rz and button fields.
                device.SetDataFormat(DeviceDataFormat.Joystick);
                foreach (DeviceObjectInstance dev in device.Objects)
                {
                    // Every axis object is given the InputRangeStart..InputRangeEnd range, 0..200
                    // by default, the same scale the panel uses.
                    if ((dev.ObjectId & (int)DeviceObjectTypeFlags.Axis) != 0)
                        device.Properties.SetRange(ParameterHow.ById, dev.ObjectId, new InputRange(InputRangeStart, InputRangeEnd));
                }

                // Absolute mode reports stick positions rather than movement since the last read.
                device.Properties.AxisModeAbsolute = true;

                // Both events must exist before the thread starts, because Joystick() builds its
                // wait array from them once, on entry.
                deviceUpdated = new AutoResetEvent(false);
                appShutdown = new ManualResetEvent(false);
                // DirectInput signals deviceUpdated whenever the device has new data.
                device.SetEventNotification(deviceUpdated);

                //Set the Cooperative level to let DInput know how this device should interact with the other programs running on the system.
                device.SetCooperativeLevel(hwnd, CooperativeLevelFlags.Background | CooperativeLevelFlags.NonExclusive);

                //Define Threads
                // One reader per panel: the one started before is ended first, as Dispose ends the last.
                if (ThreadJoystick != null)
                    ThreadJoystick.Abort();
                ThreadJoystick = new Thread(new ThreadStart(this.Joystick));
                // The thread is started before Acquire. Until the device is acquired, a read can
                // fail, and UpdateInputState then tries to acquire it again.
                ThreadJoystick.Priority = ThreadPriority.Lowest;
                ThreadJoystick.Start();

                device.Acquire();
                // Each successful call subscribes these handlers once more.
                JoystickMovedEvent += new MoveEventHandler(joystickPanel_JoystickMovedEvent);
                JoystickMoved += new MoveEventHandler(JoystickControl_Moved);
                OnDualJoysticAvailablityEvent += new DualJoystickAvailableNotificationDelegate(JoystickPanel_OnDualJoysticAvailablityEvent);
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        
        }

        private void JoystickPanel_OnDualJoysticAvailablityEvent()
        {
        }

        void joystickPanel_JoystickMovedEvent(object source, Common.MoveEventArgs e)
        {
        }
        /// <summary>
        /// Publishes axis1..axis6 and the last button bytes only while one of the three connections
        /// is available, swallowing handler exceptions. buttons stays null until the device thread
        /// has read the device once.
        /// </summary>
        private void Raise_JoystickMovementEvent()
        {
            if (Common.RMS_Available || Common.USB_Available || Common.SC2_Available)
            {
                try
                {
                    Common.MoveEventArgs moveEventArgs = new Common.MoveEventArgs(axis1, axis2, axis3, axis4, axis5, axis6, buttons);
                    if (JoystickMovedEvent != null)
                    {
                        JoystickMovedEvent(this, moveEventArgs);
                    }
                }
                catch (Exception e)
                {
                }
            }
        }

        /// <summary>
        /// Result of WaitAny: 0 means new device data, 1 means shutdown.
        /// </summary>
        private int index;
        /// <summary>
        /// Latch for button 1: it is set by the press that toggles pause and cleared only once the
        /// button reads released, so holding the button toggles just once.
        /// </summary>
        bool CheckButton1Repeating = false;
        [STAThread]
        public void Joystick()
        {
            //Define Thread
            WaitHandle[] waitHandles = new WaitHandle[] { deviceUpdated, appShutdown };
            // Worker loop. It exits only when appShutdown is signalled, or when the thread is
            // aborted in Dispose or by the next InitializeInput.
            while (true)
            {
                try
                {
                    // The loop body does work only while one of the connections is available.
                    if (Common.RMS_Available || Common.USB_Available || Common.SC2_Available)
                    {
                        // This sleep, plus the 20 ms one below when reading, leaves at least 30 ms
                        // between device updates.
                        Thread.Sleep(10);
                        if (SoftwareMouseOverride)
                        {
                            // With mouse control active, the pass does nothing beyond the sleep,
                            // so the values set by the mouse stand.
                            waitHandles.Initialize();
                        }
                        else
                        {

                            Thread.Sleep(20);
                            // Blocks until new device data arrives or shutdown is signalled; any
                            // index other than 0 leaves the loop below.
                            index = WaitHandle.WaitAny(waitHandles);
                            if (index == 0)
                            {
                                UpdateInputState();
                                // During a scan the buttons control it: button 2 stops the scan
                                // and button 1 toggles pause. Axes are published only while the
                                // scan is paused.
                                if (Common.DoScan)
                                {
                                    // Button 2 is tested first, so pressing both buttons stops the
                                    // scan rather than pausing it. The stop is queued through
                                    // BeginInvoke; if queuing it throws, DoScan is cleared here
                                    // instead.
                                    if (Common.DoScan && CheckAllButtons_WhichArePressed()[2])
                                    {
                                        try
                                        {
                                            Common.StopScanPrematurely = true;
                                            Program.ParentForm.ChildForm_CScanForm.BeginInvoke(Program.ParentForm.ChildForm_CScanForm.stopScan_Delegate, false);
                                            Common.JoystickInDeadRegion = true;
                                        }
                                        catch (Exception e)
                                        {
                                            Common.DoScan = false;
                                        }
                                    }
                                    else if (Common.DoScan && CheckAllButtons_WhichArePressed()[1] && !CheckButton1Repeating)
                                    {
                                        CheckButton1Repeating = true;
                                        // Both windows follow the state the button found, so the
                                        // first one's change does not turn the second back.
                                        bool paused = Common.PauseScan;
                                        if (Program.ParentForm != null && Program.ParentForm.ChildForm_CScanForm != null)
                                        {
                                            if (paused)
                                            {
                                                Program.ParentForm.ChildForm_CScanForm.Invoke(Program.ParentForm.ChildForm_CScanForm.resumeScan);
                                            }
                                            else
                                            {
                                                Program.ParentForm.ChildForm_CScanForm.Invoke(Program.ParentForm.ChildForm_CScanForm.pauseScan);
                                            }
                                        }


                                        // One-Z Set send Pause/Resume as per Button 1
                                        if (Program.RMSPaintBrushProbeMantisGekkoM2M != null)
                                        {
                                            if (paused)
                                            {
                                                if (Program.RMSPaintBrushProbeMantisGekkoM2M != null)
                                                {
                                                    Program.RMSPaintBrushProbeMantisGekkoM2M.Invoke(Program.RMSPaintBrushProbeMantisGekkoM2M.rms_Mantis_Gekko_Control.resumeScanJoystick);
                                                }
                                            }
                                            else
                                            {
                                                if (Program.RMSPaintBrushProbeMantisGekkoM2M != null)
                                                {
                                                    Program.RMSPaintBrushProbeMantisGekkoM2M.Invoke(Program.RMSPaintBrushProbeMantisGekkoM2M.rms_Mantis_Gekko_Control.pauseScanJoystick);
                                                }
                                            }
                                        }
                                    }

                                    // The latch is checked on every scan pass and cleared only on
                                    // release.
                                    if (!CheckAllButtons_WhichArePressed()[1])
                                    {
                                        CheckButton1Repeating = false;
                                    }

                                    // While paused, JoystickMoved runs on this worker thread and
                                    // JoystickMovedEvent runs on the UI thread through Invoke.
                                    if (Common.DoScan && Common.PauseScan)
                                    {
                                        Common.MoveEventArgs moveEventArgs = new Common.MoveEventArgs(axis1, axis2, axis3, axis4, axis5, axis6, buttons);
                                        JoystickMoved(this, moveEventArgs);

                                        MethodInvoker method = new MethodInvoker(Raise_JoystickMovementEvent);
                                        this.Invoke(method);
                                    }
                                }
                                else if (!Common.DoScan || Common.PauseScan)
                                {
                                    // Outside a scan, every device update is published the same
                                    // two ways.
                                    Common.MoveEventArgs moveEventArgs = new Common.MoveEventArgs(axis1, axis2, axis3, axis4, axis5, axis6, buttons);
                                    JoystickMoved(this, moveEventArgs);

                                    MethodInvoker method = new MethodInvoker(Raise_JoystickMovementEvent);
                                    this.Invoke(method);
                                }
                            }
                            else
                            {
                                // Shutdown was signalled: leave the loop, which ends the thread.
                                break;
                            }                            
                        }
                    }


                }
                catch (Exception e)
                {
                }
            }
        }

        bool[] Buttons = new bool[1];
        byte[] buttons;
        /// <summary>
        /// Treats any non-zero raw button byte as pressed and returns a new array the same length
        /// as buttons. UpdateInputState must have read buttons first; when it is null, the
        /// allocation throws before the try block.
        /// </summary>
        private bool[] CheckAllButtons_WhichArePressed()
        {
            Buttons = new bool[buttons.Length];
            int i = 0;
            try
            {
                foreach (byte button in buttons)
                {
                    if (button > 0)
                    {
                        Buttons[i] = true;
                    }
                    else
                    {
                        Buttons[i] = false;
                    }
                    i++;
                }
            }
            catch (Exception exe)
            {

            }
            return Buttons;
        }
        /// <summary>
        /// True when any button byte is non-zero; false for an empty array.
        /// </summary>
        private bool CheckAllButtons()
        {
            foreach (byte button in buttons)
            {
                if (button > 0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns -1 when no controller is open.
        /// </summary>
        public int GetNumberOfAxes()
        {
            if (device == null)
            {
                return -1;
            }
            return device.Caps.NumberAxes;
        }
        bool JoystickRotateWhenNotDoingScan = false;
        /// <summary>
        /// Reads one device snapshot and writes the static axes: axis1 follows the device X only
        /// while any button is held, and the other axes are inverted against InputRangeEnd. Returns
        /// at once when there is no device.
        /// </summary>
        private void UpdateInputState()
        {
            if (device == null)
            {
                return;
            }
            try
            {
                state = device.CurrentJoystickState;
                #region Determines which axes are used
                // buttons is refreshed here, before any of the pressed checks below read it.
                buttons = state.GetButtons();
                if (!Common.DoScan)
                {
                    if (CheckAllButtons_WhichArePressed()[0])
                    {
                        axis1 = state.X;
                    }
                    else
                    {
                        axis1 = 100;
                    }
                }

                // Any pressed button lets X through. For example, X = 170 with a button held gives
                // axis1 = 170, and releasing it gives 100.
                JoystickRotateWhenNotDoingScan = false;
                foreach (bool buttonIsDown in CheckAllButtons_WhichArePressed())
                {
                    if (buttonIsDown)
                    {
                        JoystickRotateWhenNotDoingScan = buttonIsDown;
                        break;
                    }
                }

                if (JoystickRotateWhenNotDoingScan)
                {
                    axis1 = state.X;
                }
                else
                {
                    axis1 = 100;
                }

                // Inverted so that pushing the stick forward gives a high value, matching the
                // panel, where up is high. With the default range, Y = 20 gives axis2 = 180.
                axis2 = InputRangeEnd - state.Y;
                axis3 = InputRangeEnd - state.Z;
                axis4 = InputRangeEnd - state.Rx;
                axis5 = InputRangeEnd - state.Ry;
                axis6 = InputRangeEnd - state.Rz;
                #endregion
            }
            catch (Exception e)
            {
                // After a read failure, the device is acquired again so later updates can read it.
                try
                {
                    device.Acquire();
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// Repaints the whole control through joystickPanelDraw, with the dot at currentPosition,
        /// instead of drawing on e.Graphics.
        /// </summary>
        private void joystickPanel_Paint(object sender, PaintEventArgs e)
        {
            joystickPanelDraw(currentPosition.X, currentPosition.Y, false);
        }

        /// <summary>
        /// Positions are stored in pixels, so after a size change the stick is recentred at the new
        /// centre; SizeChanged does the same.
        /// </summary>
        private void joystickPanel_Resize(object sender, EventArgs e)
        {
            try
            {
                ResetJoystickToCentre();
            }
            catch (Exception exe)
            {
            }
        }

        private void joystickPanel_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                ResetJoystickToCentre();
            }
            catch (Exception exe)
            {
            }
        }
        /// <summary>
        /// Recentres the dot and axis1/axis2, then publishes when no unpaused scan is running.
        /// Unlike MouseUp, it leaves axes 4 and 5 and the mouse override unchanged, and it swallows
        /// every error, such as a zero-size bitmap while the control is collapsed.
        /// </summary>
        public void ResetJoystickToCentre()
        {
            try
            {
                PanelWidth = this.Width;
                PanelHeight = this.Height;

                newPosition = joystickPanelConversion((int)PanelWidth / 2, (int)PanelHeight / 2, this);

                joystickPanelDraw((int)PanelWidth / 2, (int)PanelHeight / 2, true);

                currentPosition.X = (int)(PanelWidth / 2);
                currentPosition.Y = (int)(PanelHeight / 2);

                axis1 = 100;
                axis2 = 100;
                if (!Common.DoScan || Common.PauseScan)
                {
                    MethodInvoker method = new MethodInvoker(Raise_JoystickMovementEvent);
                    this.Invoke(method);
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Leaving the panel ends mouse control. Single-axis mode recentres the dot and
        /// axis1/axis2; dual-axis mode only centres axes 1, 2, 4 and 5, without a redraw. In both
        /// modes the result is published when allowed and the device thread resumes.
        /// </summary>
        private void joystickPanel_MouseLeave(object sender, EventArgs e)
        {
            AllowRandomPaint = true;
            if (JoystickMode == JoystickModeType.SingleAxis)
            {
                PanelWidth = this.Width;
                PanelHeight = this.Height;

                newPosition = joystickPanelConversion((int)PanelWidth / 2, (int)PanelHeight / 2, this);

                joystickPanelDraw((int)PanelWidth / 2, (int)PanelHeight / 2, true);

                currentPosition.X = (int)(PanelWidth / 2);
                currentPosition.Y = (int)(PanelHeight / 2);

                axis1 = 100;
                axis2 = 100;

                if (!Common.DoScan || Common.PauseScan)
                {
                    MethodInvoker method = new MethodInvoker(Raise_JoystickMovementEvent);
                    this.Invoke(method);
                }
            }
            else
            {
                axis1 = 100;
                axis2 = 100;
                axis4 = 100;
                axis5 = 100;

                if (!Common.DoScan || Common.PauseScan)
                {
                    MethodInvoker method = new MethodInvoker(Raise_JoystickMovementEvent);
                    this.Invoke(method);
                }
            }
            SoftwareMouseOverride = false;
        }
        private void joystickPanel_DragLeave(object sender, EventArgs e)
        {

        }

        private void joystickPanel_MouseEnter(object sender, EventArgs e)
        {
            AllowRandomPaint = false;
        }

        /// <summary>
        /// Ends the worker by aborting it rather than through appShutdown, clears two shared Common
        /// joystick flags, disposes the device, then disposes the base control. Each of the first
        /// two steps swallows its own failure.
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            try
            {
                if (ThreadJoystick != null)
                    ThreadJoystick.Abort();
            }
            catch (Exception e) 
            {
            }
            try
            {
                Common.GetJoystickState = false;
                Common.UseExternalJoystick = false;

                if (device != null)
                {
                    device.Dispose();
                }

            }
            catch (Exception e)
            {
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: a default size of 344x272, with every mouse, paint and size handler
        /// above wired in. Resize and SizeChanged both recentre, so one size change recentres
        /// twice.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // joystickPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkOrange;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CausesValidation = false;
            this.Name = "joystickPanel";
            this.Size = new System.Drawing.Size(344, 272);
            this.Load += new System.EventHandler(this.joystickPanel_Load);
            this.SizeChanged += new System.EventHandler(this.joystickPanel_SizeChanged);
            this.DragLeave += new System.EventHandler(this.joystickPanel_DragLeave);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.joystickPanel_Paint);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.joystickPanel_MouseClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.joystickPanel_MouseDown);
            this.MouseEnter += new System.EventHandler(this.joystickPanel_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.joystickPanel_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.joystickPanel_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.joystickPanel_MouseUp);
            this.Resize += new System.EventHandler(this.joystickPanel_Resize);
            this.ResumeLayout(false);
        }
    }
}
