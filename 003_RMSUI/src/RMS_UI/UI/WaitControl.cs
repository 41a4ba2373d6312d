/*
 * Draws an animated rounded bar across the control: a 100 ms timer adds one pixel to BarCount and
 * repaints, and the paint handler fills an orange bar BarCount pixels wide inside a grey outline,
 * with the count printed at the top left. When the count passes the control's width it wraps to 0.
 * Start restarts from 0 and runs the timer; Stop shows a full bar and halts it; a resize makes the
 * new width the limit and sets the bar back to half.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RMS_UI.UI
{
    public partial class WaitControl : UserControl
    {
        private int BarLeft;
        private int BarRight;

        private int BarCount;

        private int BarCountLimit;

        ThemeControls _theme = new ThemeControls();

        Timer tim = new Timer();

        public WaitControl()
        {
            InitializeComponent();

            // Before Start is called the bar stands still at half the width.
            BarCountLimit = Width;
            BarCount = BarCountLimit / 2;

            BarRight = 10;

            tim.Interval = 100;

            tim.Tick += Tim_Tick;
            // The timer is released along with the control.
            Disposed += (s, e) => tim.Dispose();
        }

        private void Tim_Tick(object sender, System.EventArgs e)
        {
            BarCount += 1;
            Invalidate();
        }

        public void Start()
        {
            BarCount = 0;

            try
            {
                tim.Start();
            }
            catch (System.Exception ex)
            {

            }
        }

        public void Stop()
        {
            BarCount = BarCountLimit;

            try
            {
                tim.Stop();
            }
            catch (System.Exception ex)
            {

            }
        }

        private void WaitControl_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Control con = (Control)sender;

            // With the designer width of 382 the count runs 0 to 382 and wraps on the next tick,
            // about 38 seconds per sweep.
            if (BarCount > BarCountLimit)
            {
                BarCount = 0;
            }

            int width = BarCount;
            int height = con.Height;

            // A zero count draws nothing, not even the outline.
            if (width <= 0 || height <= 0)
            {
                return;
            }

            Rectangle Rec = new Rectangle(0, 0, width, con.Height);

            Pen StandardBorder = new Pen(_theme.colour_Grey_Dark, 1);
            Brush BlueBrush = new LinearGradientBrush(Rec, _theme.colour_Orange_Highlight, _theme.colour_Orange_Highlight, 90);

            _theme.DrawRoundedRectangle(g, Rec, 4, StandardBorder, BlueBrush);
            _theme.DrawRoundedRectangleBorder(g, con.DisplayRectangle, 4, StandardBorder);

            Brush TextBrush = new SolidBrush(Color.Black);

            Font font = new Font("Arial", 12);

            g.DrawString(BarCount.ToString(), font, TextBrush, new Point(0, 0));

            font.Dispose();
            TextBrush.Dispose();
            BlueBrush.Dispose();
            StandardBorder.Dispose();

        }

        private void WaitControl_Resize(object sender, System.EventArgs e)
        {
            BarCountLimit = Width;
            BarCount = BarCountLimit / 2;
        }
    }
}
