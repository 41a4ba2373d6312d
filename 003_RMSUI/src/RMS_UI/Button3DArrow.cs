/*
 * Draws a hand-painted button shaped as a rounded box with a pointed end, facing right or left.
 * The Paint handler picks gradient and text colours from Enabled, the pressed flag and
 * ReverseHighlight; the outline always uses the theme's button-border grey. DrawRoundedButton
 * builds the brush and a pen BorderWidth wide, hands them to DrawRoundedRectangle for the arrow
 * path, then draws Text_Button in a box trimmed by ArrowLength. ArrowLength, BorderWidth and
 * ArrowOrientation are read at paint time, so shape and text layout follow their current values.
 * Mouse down and up toggle the pressed flag and invalidate.
 */
using RMS_UI.UI;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using static System.Math;
using System.Windows.Forms;
using static RMS_UI.UI.ThemeControls;

namespace RMS_UI
{
    /// <summary>
    /// Double-clicking the control in the designer creates a Click handler.
    /// </summary>
    [System.ComponentModel.DefaultEvent("Click")]
    public class Button3DArrow : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        ThemeControls _theme = new ThemeControls();

        /// <summary>
        /// Only two directions exist; Left is made by rotating the right-pointing path, not by a
        /// separate shape.
        /// </summary>
        public enum ArrowDirection { Left, Right };

        /// <summary>
        /// Horizontal depth of the arrow head in pixels. The top and bottom corners are pulled in
        /// from the right edge by this much, and the text box loses the same width.
        /// </summary>
        int _ArrowLength=22;
        ArrowDirection _ArrowOrientation=ArrowDirection.Right;
        /// <summary>
        /// Pen width for the outline. Rounded up, it is also how far the path is pulled in from
        /// every control edge.
        /// </summary>
        int _BorderWidth = 3;
        bool _ReverseHighlight = false;
        Color _ForeColor2 = Control.DefaultForeColor;
        string _text = "Button_Text";

        [System.ComponentModel.Description("ForeColour Alternative When Button Not pressed")]
        [System.ComponentModel.DefaultValue("Color.Black")]
        [System.ComponentModel.Editor("Color", "Color")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public Color ForeColor2
        {
            get { return _ForeColor2; }
            set
            {
                _ForeColor2 = value;
            }
        }

        /// <summary>
        /// No designer attributes and no repaint; a new length shows at the next paint.
        /// </summary>
        public int ArrowLength {
            get { return _ArrowLength; }
            set { _ArrowLength = value; }
        }

        [System.ComponentModel.Description("Border Width")]
        [System.ComponentModel.DefaultValue(".")]
        [System.ComponentModel.Editor("Border Width", "Border Width")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public int BorderWidth
        {
            get { return _BorderWidth; }
            set
            {
                // Stored only; the thicker or thinner outline appears at the next paint.
                _BorderWidth = value;
            }
        }

        [System.ComponentModel.Description("Arrow Direction")]
        [System.ComponentModel.DefaultValue("Right")]
        [System.ComponentModel.Editor("ArrowDirection", "ArrowDirection")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public ArrowDirection ArrowOrientation
        {
            get { return _ArrowOrientation; }
            set
            {
                // Read by both the path and the text layout during painting; no repaint is
                // requested here.
                _ArrowOrientation = value;
            }
        }

        [System.ComponentModel.Description("Button Text")]
        [System.ComponentModel.DefaultValue("Button_Text")]
        [System.ComponentModel.Editor("String", "String")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public string Text_Button
        {
            get { return _text; }
            // Setting the text does not refresh the control; the new text is drawn at the next
            // paint.
            set { _text = value; }
        }

        [System.ComponentModel.Description("Reverse Highlight Colour")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Editor("Boolean", "Boolean")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public bool ReverseHighlight
        {
            get { return _ReverseHighlight; }
            set
            {
                _ReverseHighlight = value;
            }
        }

        StringFormat stringFormat = new StringFormat();
        public Button3DArrow()
        {

            InitializeComponent();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            this.Paint += new PaintEventHandler(Button3D_Paint);

        }

        protected void Button3D_Paint(Object sender, PaintEventArgs e)
        {
            Control c = sender as Control;
            Graphics g = e.Graphics;

            // Same state table as Button3D, except that every branch uses colour_Grey_ButtonBorder
            // for the outline.
            if (Enabled == true)
            {
                if (isButtonDown == true)
                {
                    if (ReverseHighlight == true)
                        DrawRoundedButton(c, g, _theme.colour_Grey_ButtonBorder, _theme.colour_Orange_Dark, _theme.colour_Orange_Dark, ForeColor);
                    else
                        DrawRoundedButton(c, g, _theme.colour_Grey_ButtonBorder, _theme.colour_Orange_Highlight, _theme.colour_Orange_Dark, ForeColor);
         
                }
                    

                else
                {
                    if (ReverseHighlight == true)
                        DrawRoundedButton(c, g, _theme.colour_Grey_ButtonBorder, _theme.colour_Orange_Highlight, _theme.colour_Orange_Dark, ForeColor);
                    else
                        DrawRoundedButton(c, g, _theme.colour_Grey_ButtonBorder, _theme.colour_Grey_Medium, _theme.colour_Grey_Dark, ForeColor2);
                }
                    

            }
            else
            {
                if (isButtonDown == true)
                    DrawRoundedButton(c, g, _theme.colour_Grey_ButtonBorder, _theme.colour_Grey_Light, _theme.colour_Orange_Highlight, _theme.colour_Grey_Dark);
                else
                    DrawRoundedButton(c, g, _theme.colour_Grey_ButtonBorder, _theme.colour_Grey_Light, _theme.colour_Grey_Medium, _theme.colour_Grey_Dark);
            }

        }

        #region "drawn button"
        private void DrawRoundedRectangle(Graphics gfx, Rectangle Bounds, int CornerRadius, Pen DrawPen, Brush FillColor)
        {
            // With the default BorderWidth of 3 and a 164 by 72 control, the path bounds become
            // (3,3) with size 158 by 66.
            int StrokeOffset = Convert.ToInt32(Ceiling((double)DrawPen.Width));
            Bounds = Rectangle.Inflate(Bounds, -StrokeOffset, -StrokeOffset);

            DrawPen.StartCap = DrawPen.EndCap = LineCap.Round;
            GraphicsPath gfxPath = new GraphicsPath();
            gfxPath.AddArc(Bounds.X, Bounds.Y, CornerRadius, CornerRadius, 180, 90);
            // Traced with those bounds and a corner box of 2: the top edge runs at y 3 to about x
            // 138. The tip arc sits at x 159, y 35, putting the point near (161,36). The lower
            // corner arc returns to about (138,71), and the bottom edge runs back to the left arc.
            // Because the bottom arcs are placed at Y plus Height, the bottom edge falls at y 71.
            gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius - ArrowLength, Bounds.Y, CornerRadius, CornerRadius, 270, 45);
            gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius, Bounds.Y + Bounds.Height / 2-CornerRadius/2, CornerRadius, CornerRadius, 315, 90);
            gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius - ArrowLength, Bounds.Y + Bounds.Height, CornerRadius, CornerRadius, 45, 45);
            gfxPath.AddArc(Bounds.X, Bounds.Y + Bounds.Height, CornerRadius, CornerRadius, 90, 90);
            gfxPath.CloseAllFigures();

            if(ArrowOrientation==ArrowDirection.Left)
            {
                // The pivot is the middle of the path bounds, using integer halves: (82,36) here.
                // A half turn maps x to 164 minus x and y to 72 minus y, so the tip near (161,36)
                // lands near (3,36).
                Matrix myMatrix = new Matrix(1, 0, 0, 1, 0, 0);
                System.Drawing.PointF rPoint = new PointF(Bounds.X+Bounds.Width/2,Bounds.Y+Bounds.Height/2);
                myMatrix.RotateAt(180, rPoint);
                gfxPath.Transform(myMatrix);
                myMatrix.Dispose();
            }

            // Fill before stroke so the border lies over the gradient edge.
            gfx.FillPath(FillColor, gfxPath);
            gfx.DrawPath(DrawPen, gfxPath);
            gfxPath.Dispose();

        }

        private void DrawRoundedButton(Control p, Graphics g, Color BorderColour, Color GradientColour1, Color GradientColour2, Color TextColour)
        {
            // Drawing exceptions are caught and dropped, so the paint event never throws, and the
            // button may be left partly drawn.
            try
            {
                // Gradient and path both use the full display rectangle; the corner box of 2 gives
                // curves of about one pixel.
                Brush br = new System.Drawing.Drawing2D.LinearGradientBrush(p.DisplayRectangle, GradientColour1, GradientColour2, 90f);
                Pen pen = new Pen(BorderColour, BorderWidth);
                DrawRoundedRectangle(g, p.DisplayRectangle, 2, pen, br);
                pen.Dispose();
                br.Dispose();

                System.Drawing.StringFormat sf = new System.Drawing.StringFormat();
                sf.Alignment = System.Drawing.StringAlignment.Center;
                sf.LineAlignment = System.Drawing.StringAlignment.Center;
                System.Drawing.Brush b = new SolidBrush(TextColour);

                
                // Keeps the text out of the arrow head. For a 164-wide control the box becomes 142
                // wide, left at x 0 for Right and moved to x 22 for Left. The height loses 2
                // pixels, which raises the centre line by one.
                RectangleF rTextBox = p.DisplayRectangle;
                rTextBox.Height -= 2;
                rTextBox.Width -= ArrowLength;
                if (ArrowOrientation == ArrowDirection.Left)
                    rTextBox.X += ArrowLength;

                g.DrawString(Text_Button, p.Font, b, rTextBox, sf);
                b.Dispose();
                sf.Dispose();
            }
            catch (Exception er)
            {

            }
        }
        #endregion
        #region button touch

        /// <summary>
        /// Pressed flag read by the Paint handler; public, so other code can set the pressed look
        /// directly.
        /// </summary>
        public bool isButtonDown = false;
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The base call raises MouseDown first, so subscribers see the flag before it changes.
            base.OnMouseDown(e);
            isButtonDown = true;
            this.Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Cleared after MouseUp subscribers run; Invalidate queues the released repaint.
            isButtonDown = false;
            this.Invalidate();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Disposes designer components, if any were created, before the base control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Button3DArrow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "Button3DArrow";
            this.Size = new System.Drawing.Size(164, 72);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
