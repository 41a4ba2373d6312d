/*
 * Draws a clickable button entirely by hand. The Paint handler picks border, gradient and text
 * colours from three flags: Enabled, the pressed flag and ReverseHighlight. It passes them to
 * DrawRoundedButton, which fills a rounded outline with a vertical gradient and centres
 * Text_Button inside it. Mouse down and mouse up flip the pressed flag and invalidate the control,
 * so each press and each release repaints it in the other state. The inherited Text property is
 * never drawn; only Text_Button is.
 */
using RMS_UI.UI;
using System;
using System.Drawing;
using static System.Math;
using System.Windows.Forms;
using static RMS_UI.UI.ThemeControls;

namespace RMS_UI
{
    /// <summary>
    /// Makes Click the event the designer wires up when the control is double-clicked on a form.
    /// </summary>
    [System.ComponentModel.DefaultEvent("Click")]
    public class Button3D : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        ThemeControls _theme = new ThemeControls();
        bool _ReverseHighlight = false;
        /// <summary>
        /// Text colour used only in the enabled, released, non-reversed state; the other enabled
        /// states use ForeColor and the disabled states use a theme grey.
        /// </summary>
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
                // Stored only; the new colour appears at the next repaint.
                _ForeColor2 = value;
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
            set
            {
                _text = value;
                // Refresh repaints at once, so a text change shows without waiting for another
                // invalidation.
                this.Refresh();
            }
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
                // Swaps the look of the two enabled states: released shows the orange gradient
                // otherwise used for pressing, and pressed shows flat dark orange. No repaint is
                // requested here.
                _ReverseHighlight = value;
            }
        }

        StringFormat stringFormat = new StringFormat();
        public Button3D()
        {
            InitializeComponent();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            // Painting runs through this handler rather than an OnPaint override; the control
            // itself arrives as sender and is what gets measured and drawn on.
            this.Paint += new PaintEventHandler(Button3D_Paint);
        }

        protected void Button3D_Paint(Object sender, PaintEventArgs e)
        {
            Control c = sender as Control;
            Graphics g = e.Graphics;

            // Traced: enabled and released with ReverseHighlight off gives grey medium to grey
            // dark with ForeColor2 text; enabled and pressed gives orange highlight to orange
            // dark. Disabled always draws a grey-dark border and grey-dark text, fading from grey
            // light to orange highlight if the pressed flag is still set, else to grey medium.
            if (Enabled == true)
            {
                if (isButtonDown == true)
                {
                    if (ReverseHighlight == true)
                        DrawRoundedButton(c, g, Color.Black, _theme.colour_Orange_Dark, _theme.colour_Orange_Dark, ForeColor);
                    else
                        DrawRoundedButton(c, g, Color.Black, _theme.colour_Orange_Highlight, _theme.colour_Orange_Dark, ForeColor);
                }
                    
                else
                {
                    if (ReverseHighlight == true)
                        DrawRoundedButton(c, g, Color.Black, _theme.colour_Orange_Highlight, _theme.colour_Orange_Dark, ForeColor);
                    else
                        DrawRoundedButton(c, g, Color.Black, _theme.colour_Grey_Medium, _theme.colour_Grey_Dark, ForeColor2);
                }  


            }
            else
            {
                if (isButtonDown == true)
                    DrawRoundedButton(c, g, _theme.colour_Grey_Dark, _theme.colour_Grey_Light, _theme.colour_Orange_Highlight, _theme.colour_Grey_Dark);
                else
                    DrawRoundedButton(c, g, _theme.colour_Grey_Dark, _theme.colour_Grey_Light, _theme.colour_Grey_Medium, _theme.colour_Grey_Dark);
            }

        }

        #region "drawn button"
        private void DrawRoundedRectangle(System.Drawing.Graphics gfx, Rectangle Bounds, int CornerRadius, Pen DrawPen, Brush FillColor)
        {
            // Pulls the outline in by the pen width, rounded up, on every side so the stroke,
            // which straddles the path, stays inside the control: with width 1 a 156 by 66 area
            // becomes 154 by 64 starting at (1,1).
            int StrokeOffset = Convert.ToInt32(Ceiling(DrawPen.Width));
            Bounds = Rectangle.Inflate(Bounds, -StrokeOffset, -StrokeOffset);

            // This changes the caps on the pen the caller passed in.
            DrawPen.StartCap = DrawPen.EndCap = System.Drawing.Drawing2D.LineCap.Round;
            System.Drawing.Drawing2D.GraphicsPath gfxPath = new System.Drawing.Drawing2D.GraphicsPath();
            // Each corner arc sits in a CornerRadius-by-CornerRadius box, so the curve's real
            // radius is half that value. The arcs run clockwise from the top-left, and
            // CloseAllFigures joins them with the straight edges.
            gfxPath.AddArc(Bounds.X, Bounds.Y, CornerRadius, CornerRadius, 180, 90);
            gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius, Bounds.Y, CornerRadius, CornerRadius, 270, 90);
            gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius, Bounds.Y + Bounds.Height - CornerRadius, CornerRadius, CornerRadius, 0, 90);
            gfxPath.AddArc(Bounds.X, Bounds.Y + Bounds.Height - CornerRadius, CornerRadius, CornerRadius, 90, 90);
            gfxPath.CloseAllFigures();

            // Fill before stroke so the border is drawn over the gradient's edge.
            gfx.FillPath(FillColor, gfxPath);
            gfx.DrawPath(DrawPen, gfxPath);
            gfxPath.Dispose();
        }

        private void DrawRoundedButton(Control p, Graphics g, Color BorderColour, Color GradientColour1, Color GradientColour2, Color TextColour)
        {
            // Any exception while drawing is caught and dropped, so the paint event does not
            // throw, and the button may be left partly drawn.
            try
            {
                // An angle of 90 degrees runs the gradient from top to bottom: GradientColour1 at
                // the top, GradientColour2 at the bottom.
                Brush br = new System.Drawing.Drawing2D.LinearGradientBrush(p.DisplayRectangle, GradientColour1, GradientColour2, 90f);
                Pen pen = new Pen(BorderColour, 1);
                DrawRoundedRectangle(g, p.DisplayRectangle, 4, pen, br);
                pen.Dispose();
                br.Dispose();

                System.Drawing.StringFormat sf = new System.Drawing.StringFormat();
                sf.Alignment = System.Drawing.StringAlignment.Center;
                sf.LineAlignment = System.Drawing.StringAlignment.Center;
                System.Drawing.Brush b = new SolidBrush(TextColour);
                // Text is centred both ways in the whole display rectangle with the control's
                // Font, so long text wraps or is clipped by that rectangle.
                g.DrawString(Text_Button, p.Font, b, p.DisplayRectangle, sf);
                b.Dispose();
                sf.Dispose();
            }
            catch (Exception ex)
            {

            }
        }
        #endregion
        #region button touch

        /// <summary>
        /// Pressed flag shared by the mouse handlers and the Paint handler; it is public, so
        /// outside code can read or set it.
        /// </summary>
        public bool isButtonDown = false;
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The base call raises MouseDown before the flag is set, so MouseDown subscribers
            // still see isButtonDown as false. Invalidate then queues the pressed repaint.
            base.OnMouseDown(e);
            isButtonDown = true;
            this.Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Likewise, MouseUp subscribers still see the flag as true when they run.
            base.OnMouseUp(e);
            isButtonDown = false;
            this.Invalidate();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Releases designer-created components, then lets the base class dispose the control
            // itself.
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
            // Button3D
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "Button3D";
            this.Size = new System.Drawing.Size(156, 66);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
