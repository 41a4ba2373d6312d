/*
 * Builds GDI+ shapes and paints a battery gauge and a status LED onto the Graphics of a Windows
 * Forms paint event, and loads three custom cursors from embedded resources. DrawBattery works out
 * a shrunken body rectangle, gets its outline from MakeBatteryPath on a new Drawing instance, then
 * paints the outline, fill and percentage text in layers. MakeRoundedRect and DrawLED stand on
 * their own. CursorTools loads all of its cursors in its constructor through one shared resource
 * loader.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace RMS_UI.Draw
{
    public class Drawing
    {
        /// <summary>
        /// Traces the outline clockwise from the upper left. Each corner flag picks either a
        /// quarter arc in a box 2*radius wide and high, or a sharp corner point. Straight lines
        /// then join the end of one corner to the start of the next, so rounding one corner also
        /// shortens the two edges beside it.
        /// </summary>
        public GraphicsPath MakeRoundedRect(RectangleF rect, float xradius, float yradius, Boolean round_ul, Boolean round_ur, Boolean round_lr, Boolean round_ll)
        {
            GraphicsPath path = new GraphicsPath();

            // Upper left corner.
            PointF start_pt, end_pt;
            if (round_ul)
            {
                RectangleF arc_rect = new RectangleF(rect.X, rect.Y,
                    2 * xradius, 2 * yradius);
                // GDI+ measures angles clockwise from the positive x axis, so 180 to 270 runs from
                // the left edge up to the top edge. For rect (0,0,100,50) with radius 10, the arc
                // box is (0,0,20,20) and the arc ends at (10,0), which is the start_pt for the top
                // line.
                path.AddArc(arc_rect, 180, 90);
                start_pt = new PointF(rect.X + xradius, rect.Y);
            }
            else
                start_pt = new PointF(rect.X, rect.Y);

            // Top.
            if (round_ur)
                end_pt = new PointF(rect.Right - xradius, rect.Y);
            else
                end_pt = new PointF(rect.Right, rect.Y);
            path.AddLine(start_pt, end_pt);

            // Upper right corner.
            if (round_ur)
            {
                RectangleF arc_rect = new RectangleF(
                    rect.Right - 2 * xradius, rect.Y,
                    2 * xradius, 2 * yradius);
                // This arc sweeps from 270 to 360, from the top edge down to the right edge,
                // ending at (Right, Y+yradius).
                path.AddArc(arc_rect, 270, 90);
                start_pt = new PointF(rect.Right, rect.Y + yradius);
            }
            else
                start_pt = new PointF(rect.Right, rect.Y);

            // Right.
            if (round_lr)
                end_pt = new PointF(rect.Right, rect.Bottom - yradius);
            else
                end_pt = new PointF(rect.Right, rect.Bottom);
            path.AddLine(start_pt, end_pt);

            // Lower right corner.
            if (round_lr)
            {
                RectangleF arc_rect = new RectangleF(
                    rect.Right - 2 * xradius,
                    rect.Bottom - 2 * yradius,
                    2 * xradius, 2 * yradius);
                // This arc sweeps from 0 to 90, from the right edge round to the bottom edge.
                path.AddArc(arc_rect, 0, 90);
                start_pt = new PointF(rect.Right - xradius, rect.Bottom);
            }
            else
                start_pt = new PointF(rect.Right, rect.Bottom);

            // Bottom.
            if (round_ll)
                end_pt = new PointF(rect.X + xradius, rect.Bottom);
            else
                end_pt = new PointF(rect.X, rect.Bottom);
            path.AddLine(start_pt, end_pt);

            // Lower left corner.
            if (round_ll)
            {
                RectangleF arc_rect = new RectangleF(
                    rect.X, rect.Bottom - 2 * yradius,
                    2 * xradius, 2 * yradius);
                // This arc sweeps from 90 to 180, from the bottom edge up to the left edge. The
                // left line below then closes the gap to the upper left arc.
                path.AddArc(arc_rect, 90, 90);
                start_pt = new PointF(rect.X, rect.Bottom - yradius);
            }
            else
                start_pt = new PointF(rect.X, rect.Bottom);

            // Left.
            if (round_ul)
                end_pt = new PointF(rect.X, rect.Y + yradius);
            else
                end_pt = new PointF(rect.X, rect.Y);
            path.AddLine(start_pt, end_pt);

            // Closing the figure joins the last point back to the first, so the outline fills as
            // one closed region.
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// The body takes the lower nine tenths of rect, and a terminal nub spans the middle half
        /// of the width across the top tenth. For rect (0,0,40,100): height is 10, the body top is
        /// at y=10, and the nub runs from x 10 to 30 and y 0 to 10.
        /// </summary>
        public GraphicsPath MakeBatteryPath(RectangleF rect)
        {
            GraphicsPath path = new GraphicsPath();

            PointF start_pt;
            PointF end_pt;

            float height = rect.Height / 10;

            // Upper left of body
            start_pt = new PointF(rect.X, rect.Y + height);
            // Upper right of body
            end_pt = new PointF(rect.Right, rect.Y + height);

            PointF top1;
            PointF top2;
            PointF top3;
            PointF top4;

            top4 = new PointF(rect.Left + rect.Width / 4, rect.Y + height);
            top3 = new PointF(rect.Left + rect.Width / 4, rect.Y);
            top2 = new PointF(rect.Left + 3 * rect.Width / 4, rect.Y);
            top1 = new PointF(rect.Left + 3 * rect.Width / 4, rect.Y + height);


            // Goes clockwise from the body's top left, up and across the nub, then on to the
            // body's top right.
            path.AddLine(start_pt, top4);
            path.AddLine(top4, top3);
            path.AddLine(top3, top2);
            path.AddLine(top2, top1);
            path.AddLine(top1, end_pt);

            PointF btmright;
            PointF btmleft;

            btmright = new PointF(rect.Right, rect.Bottom);
            btmleft = new PointF(rect.X, rect.Bottom);

            // Finishes down the right side, along the bottom and back up to start_pt.
            path.AddLine(end_pt, btmright);
            path.AddLine(btmright, btmleft);
            path.AddLine(btmleft, start_pt);


            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Moves X right by 20% and keeps 80% of the width, so the right edge stays put. It moves Y
        /// down by 10% of the height. For (0,0,50,100) without text, the battery becomes
        /// (10,10,40,80).
        /// </summary>
        public void DrawBattery(Rectangle DrawingRectangle, int BatteryPercentage, Color StatusColour, System.Windows.Forms.PaintEventArgs e, bool DrawPercentageText)
        {
            int barwidth = 12;
            Rectangle BatteryRectangle = DrawingRectangle;
            float shrink = 0.8f;
            float resize = 1 - shrink;
            BatteryRectangle.X += (int)(BatteryRectangle.Width * resize);
            BatteryRectangle.Y += (int)(BatteryRectangle.Height * (resize / 2));
            BatteryRectangle.Width = (int)(BatteryRectangle.Width * shrink);

            string a;
            // Zero or a negative value shows "N/A %" and leaves out the status colour fill below.
            if (BatteryPercentage <= 0)
            {
                a = "N/A %";
            }
            else
            {
                a = BatteryPercentage.ToString() + " %";
            }

            Font fT = new Font("Arial", 10, FontStyle.Bold);
            Brush bPerc = new SolidBrush(Color.White);
            SizeF StrSize = e.Graphics.MeasureString(a, fT);

            PointF TextPosition = new PointF();

            if (DrawPercentageText == true)
            {
                // Takes one font height off the battery to make room for the text. The text sits
                // below the battery, past the 6 px gap and the thick border width.
                BatteryRectangle.Height = (int)(BatteryRectangle.Height * shrink - fT.Height);
                //Adjust a bit for text
                StrSize.Width -= (float)fT.Height;
                StrSize.Height -= (float)fT.Height;
                //This is the position of the percentage text
                TextPosition = new PointF(DrawingRectangle.X + BatteryRectangle.Width / 2f - (StrSize.Width / 2), DrawingRectangle.Y + BatteryRectangle.Height + 6 + barwidth);
            }
            else
            {
                BatteryRectangle.Height = (int)(BatteryRectangle.Height * shrink);
            }

            Brush brush_red = new SolidBrush(StatusColour);
            Brush brush_back = new SolidBrush(Color.Black);
            Brush brush_front = new SolidBrush(Color.White);

            Pen blackpen = new Pen(Color.Black, 2);

            // This pen is barwidth wide and centred on the path, so it paints a thick white rim
            // half outside the shape.
            Pen standardpen = new Pen(Color.White, barwidth);

            Drawing dw = new Drawing();

            GraphicsPath border = dw.MakeBatteryPath(BatteryRectangle);

            GraphicsPath mainbattery = dw.MakeBatteryPath(BatteryRectangle);


            //standard white battery box.
            e.Graphics.DrawPath(standardpen, border);
            // Layers paint from bottom to top: a white fill, then the whole shape in the status
            // colour, then a white rectangle from the top that hides the empty fraction.
            e.Graphics.FillPath(brush_front, border);

            //Red part of it. 
            if (BatteryPercentage > 0)
            {
                e.Graphics.FillPath(brush_red, border);
            }

            Rectangle RectToPaint = BatteryRectangle;
            // Example: height 80 at 25% gives 80*0.75 = 60 px of white from the top. That white
            // covers the 8 px nub and leaves the bottom 20 px coloured.
            RectToPaint.Height = (int)(RectToPaint.Height * (1 - (BatteryPercentage / 100f)));

            e.Graphics.FillRectangle(brush_front, RectToPaint);

            //the border on it
            e.Graphics.DrawPath(blackpen, border);
            if (DrawPercentageText == true)
            {
                e.Graphics.DrawString(a, fT, bPerc, TextPosition);
            }
            // Every pen, brush, font and path made here is disposed. e.Graphics belongs to the
            // paint event and is left alone.
            border.Dispose();
            mainbattery.Dispose();
            blackpen.Dispose();
            standardpen.Dispose();
            brush_red.Dispose();
            brush_back.Dispose();
            brush_front.Dispose();
            bPerc.Dispose();
            fT.Dispose();
        }

        /// <summary>
        /// Fills a black ellipse grown by one pixel on each side as a rim. It then fills the LED
        /// with a 60 degree gradient from StatusColour to black, laid over a box moved and grown by
        /// 3 px. Brushes.Black is a shared system brush, so only the gradient brush is disposed.
        /// </summary>
        public void DrawLED(Rectangle rectLED, Color StatusColour, System.Windows.Forms.PaintEventArgs e)
        {
            Rectangle Rect2 = rectLED;
            Rect2.X += 3;
            Rect2.Y += 3;
            Rect2.Width += 3;
            Rect2.Height += 3;
            Rectangle Rect3 = rectLED;
            int wider = 1;
            Rect3.X -= wider;
            Rect3.Y -= wider;
            Rect3.Width += wider * 2;
            Rect3.Height += wider * 2;
            Brush darkbrush = new LinearGradientBrush(Rect2, StatusColour, Color.Black, 60);
            e.Graphics.FillEllipse(Brushes.Black, Rect3);
            e.Graphics.FillEllipse(darkbrush, rectLED);
            darkbrush.Dispose();
        }
    }

}

namespace RMS_UI.CustomCursors
{
    /// <summary>
    /// All three cursors are loaded when the object is built. Each getter can also be called again
    /// to load a fresh Cursor.
    /// </summary>
    class CursorTools
    {
        public System.Windows.Forms.Cursor _3DCursor;
        public System.Windows.Forms.Cursor _3DZoomCursor;
        public System.Windows.Forms.Cursor _2DCrossHair;

        private System.Reflection.Assembly Assembly;
        private System.IO.Stream CursorStream;

        public CursorTools()
        {
            _3DCursor = Get3DCursor();
            _3DZoomCursor = Get3DZoomCursor();
            _2DCrossHair = Get2DCursor();
        }
        /// <summary>
        /// The name must match the manifest resource name exactly. GetManifestResourceStream
        /// returns null when no resource has that name.
        /// </summary>
        private System.Windows.Forms.Cursor GetCursor(string str)
        {
            Assembly = System.Reflection.Assembly.GetExecutingAssembly();
            CursorStream = Assembly.GetManifestResourceStream(str);
            return new System.Windows.Forms.Cursor(CursorStream);
        }

        public System.Windows.Forms.Cursor Get3DCursor()
        {
            string str = "RMS_UI.CustomCursors._3DCursor.cur";
            return GetCursor(str);
        }
        
        public System.Windows.Forms.Cursor Get3DZoomCursor()
        {
            string str = "RMS_UI.CustomCursors._3DZoomCursor.cur";
            return GetCursor(str);
        }
        public System.Windows.Forms.Cursor Get2DCursor()
        {
            string str = "RMS_UI.CustomCursors.Cursor2DCrossHair.cur";
            return GetCursor(str);
        }

    }
}
