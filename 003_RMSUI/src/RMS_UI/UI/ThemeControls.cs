/*
 * Holds one theme's colours, fonts and two hatch brushes, and paints owner-drawn buttons, radio
 * buttons, panels and rounded rectangles onto a Graphics supplied by the caller.
 * DrawRoundedRectangle is the shared core: it shrinks the bounds by the pen width, builds a closed
 * path of four corner arcs, fills it and strokes it. The control painters choose gradient and pen
 * colours from the colour fields, call it over the control's DisplayRectangle, then draw centred
 * text or the control's background image over it. Each button, panel and radio painter catches any
 * exception, so a failure leaves the control partly drawn instead of throwing to the caller.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RMS_UI.UI
{
    internal class ThemeControls
    {
        #region Colours.

        /// <summary>
        /// Colours are opaque, since FromArgb with three arguments sets alpha to 255.
        /// </summary>
        public Color colour_Background = Color.FromArgb(83, 87, 88);

        /// <summary>
        /// Background_Light, Grey_Highlight and Grey_Light hold the same RGB (240, 240, 240) but
        /// are separate fields, so changing one leaves the others as they are.
        /// </summary>
        public Color colour_Background_Light = Color.FromArgb(240, 240, 240);
        public Color colour_Text_Light = Color.FromArgb(255, 255, 255);
        public Color colour_Text_Dark = Color.FromArgb(0, 0, 0);

        public Color colour_White = Color.FromArgb(255, 255, 255);
        public Color colour_Grey = Color.FromArgb(229, 229, 229);

        /// <summary>
        /// The orange fields feed the checked and orange-button gradients: Highlight to Dark for
        /// enabled controls, Highlightlight to Highlight for a disabled checked radio button.
        /// </summary>
        public Color colour_Orange = Color.FromArgb(241, 153, 38);
        public Color colour_Orange_Highlightlight = Color.FromArgb(243, 177, 77);
        public Color colour_Orange_Highlight = Color.FromArgb(243, 158, 38);
        public Color colour_Orange_Dark = Color.FromArgb(217, 107, 35);

        public Color colour_Grey_Highlight = Color.FromArgb(240, 240, 240);
        public Color colour_Grey_Light = Color.FromArgb(240, 240, 240);
        public Color colour_Grey_Dark = Color.FromArgb(178, 178, 178);

        public Color colour_Grey_Medium = Color.FromArgb(220, 220, 220);
        public Color colour_Grey_Medium_Dark = Color.FromArgb(200, 200, 200);

        public Color colour_Grey_ButtonBorder = Color.FromArgb(185, 185, 185);


        public Color colour_Hatch1 = Color.FromArgb(61, 66, 68);
        public Color colour_Hatch2 = Color.FromArgb(101, 103, 107);

        #endregion Colours.

        #region Font.

        public Font font_tabControl = new Font(new FontFamily("Arial"), 18);
        public Font font_Main = new Font(new FontFamily("Arial"), 20);
        public Font font_Main_Bold = new Font(new FontFamily("Arial"), 20, FontStyle.Bold);
        public Font font_Standard = new Font(new FontFamily("Arial"), 16);
        public Font font_Standard_Bold = new Font(new FontFamily("Arial"), 16, FontStyle.Bold);
        public Font font_Small = new Font(new FontFamily("Arial"), 12);
        public Font font_Small_Bold = new Font(new FontFamily("Arial"), 12, FontStyle.Bold);

        #endregion Font.

        #region Brushes.

        /// <summary>
        /// Built in the constructor rather than in initialisers, because a field initialiser cannot
        /// read the colour fields of the same instance.
        /// </summary>
        public HatchBrush TitleHatchBrush;
        public HatchBrush BackgroundHatchBrush;

        #endregion Brushes.

        public ThemeControls()
        {
            // Light upward diagonal lines in Hatch2 drawn over a Hatch1 background.
            TitleHatchBrush = new HatchBrush(HatchStyle.LightUpwardDiagonal, colour_Hatch2, colour_Hatch1);
            // Dark vertical lines in Grey_Highlight over a Grey_Dark background.
            BackgroundHatchBrush = new HatchBrush(HatchStyle.DarkVertical, colour_Grey_Highlight, colour_Grey_Dark);
        }

        /// <summary>
        /// WinForms paints a Transparent BackColor by drawing the parent's background behind the
        /// control, so con is reparented to Parent first; a control type that does not support
        /// transparent back colours throws on the second assignment.
        /// </summary>
        public void SetTransparent(Control con, Control Parent)
        {
            con.Parent = Parent;
            con.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Fills and outlines a rounded rectangle inside Bounds. CornerRadius is passed as the
        /// width and height of each corner arc, so it acts as a diameter: 4 gives corners with a
        /// visible radius of 2 pixels. The fill is drawn first so the outline stays on top of it.
        /// </summary>
        public void DrawRoundedRectangle(
            Graphics gfx, Rectangle Bounds, int CornerRadius, Pen DrawPen, Brush FillColor)
        {
            // Pen width rounded up to whole pixels: a 3-pixel pen gives 3, a 1.5-pixel pen gives
            // 2.
            int StrokeOffset = Convert.ToInt32(Math.Ceiling(
                                                  DrawPen.Width
                                               ));

            // Negative inflation shrinks each side by the offset, keeping the stroke inside the
            // original area: bounds (0, 0, 100, 30) with a 3-pixel pen become (3, 3, 94, 24).
            Bounds = Rectangle.Inflate(Bounds, -StrokeOffset, -StrokeOffset);


            // The caller's pen is changed in place and keeps round caps after this call.
            DrawPen.StartCap = DrawPen.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            GraphicsPath gfxPath = new System.Drawing.Drawing2D.GraphicsPath();
            // Top-left corner: a quarter arc from 180 to 270 degrees. Each following AddArc is
            // joined to the previous arc by a straight edge, tracing the outline clockwise.
            gfxPath.AddArc(Bounds.X,
                        Bounds.Y,
                        CornerRadius, CornerRadius, 180, 90);

            // Top-right, then bottom-right, then bottom-left corners follow, each a 90-degree
            // sweep starting at the angle where the previous one ended.
            gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius,
                        Bounds.Y, CornerRadius, CornerRadius, 270, 90);

            gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius,
                        Bounds.Y + Bounds.Height - CornerRadius, CornerRadius, CornerRadius, 0, 90);

            gfxPath.AddArc(Bounds.X, Bounds.Y + Bounds.Height - CornerRadius, CornerRadius, CornerRadius, 90, 90);
            // Closing the figure adds the left edge from the bottom-left arc back to the top-left
            // arc, giving a closed shape that FillPath can fill.
            gfxPath.CloseAllFigures();

            gfx.FillPath(
                FillColor,
                gfxPath
            );

            gfx.DrawPath(
                DrawPen,
                gfxPath
            );
            // Only the path is disposed here; the pen and brush remain the caller's to dispose.
            gfxPath.Dispose();
        }

        /// <summary>
        /// Same shrunken arc path as DrawRoundedRectangle but only stroked, so whatever is already
        /// drawn inside stays visible; WaitControl uses it to outline the whole control over its
        /// bar.
        /// </summary>
        public void DrawRoundedRectangleBorder(Graphics gfx, Rectangle Bounds, int CornerRadius, Pen DrawPen)
        {
            int StrokeOffset = Convert.ToInt32(Math.Ceiling(
                                                  DrawPen.Width
                                               ));

            Bounds = Rectangle.Inflate(Bounds, -StrokeOffset, -StrokeOffset);


            DrawPen.StartCap = DrawPen.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            GraphicsPath gfxPath = new System.Drawing.Drawing2D.GraphicsPath();
            gfxPath.AddArc(Bounds.X,
                        Bounds.Y,
                        CornerRadius, CornerRadius, 180, 90);

            gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius,
                        Bounds.Y, CornerRadius, CornerRadius, 270, 90);

            gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius,
                        Bounds.Y + Bounds.Height - CornerRadius, CornerRadius, CornerRadius, 0, 90);

            gfxPath.AddArc(Bounds.X, Bounds.Y + Bounds.Height - CornerRadius, CornerRadius, CornerRadius, 90, 90);
            gfxPath.CloseAllFigures();

            gfx.DrawPath(
                DrawPen,
                gfxPath
            );
            gfxPath.Dispose();
        }

        /// <summary>
        /// Paints an orange button: a vertical gradient from Orange_Highlight at the top to
        /// Orange_Dark at the bottom, a 3-pixel Grey border with corner value 4, and the button
        /// text in white, centred both ways over the full DisplayRectangle.
        /// </summary>
        public void DrawRoundedButton_Orange(Button p, Graphics g)
        {
            try
            {
                Brush BackgroundBrush = new LinearGradientBrush(p.DisplayRectangle, colour_Orange_Highlight, colour_Orange_Dark, 90);
                // The 3-pixel pen pulls the rounded shape 3 pixels in from each edge of
                // DisplayRectangle.
                Pen Border = new Pen(colour_Grey, 3);

                // use existing routine to draw the background
                DrawRoundedRectangle(g, p.DisplayRectangle, 4, Border, BackgroundBrush);

                // text
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;

                g.DrawString(p.Text, p.Font, Brushes.White, p.DisplayRectangle, sf);
                BackgroundBrush.Dispose();
                Border.Dispose();
                sf.Dispose();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Grey counterpart of the orange button: Grey_Medium to Grey_Dark gradient, 1-pixel black
        /// border, corner value 5 and black centred text.
        /// </summary>
        public void DrawRoundedButton_Grey(Button p, Graphics g)
        {
            try
            {
                Brush BackgroundBrush = new LinearGradientBrush(p.DisplayRectangle, colour_Grey_Medium, colour_Grey_Dark, 90);
                Pen Border = new Pen(Color.Black, 1);

                Brush TextBrush = new SolidBrush(Color.Black);
                // use existing routine to draw the background
                DrawRoundedRectangle(g, p.DisplayRectangle, 5, Border, BackgroundBrush);

                // text
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;

                g.DrawString(p.Text, p.Font, TextBrush, p.DisplayRectangle, sf);
                BackgroundBrush.Dispose();
                Border.Dispose();
                TextBrush.Dispose();
                sf.Dispose();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Draws the grey rounded background, then the button's BackgroundImage stretched to the
        /// full button size without keeping its aspect ratio; no text is drawn.
        /// </summary>
        public void DrawRoundedButton_Grey_with_Image(Button p, Graphics g)
        {
            try
            {
                Brush BackgroundBrush = new LinearGradientBrush(p.DisplayRectangle, colour_Grey_Medium, colour_Grey_Dark, 90);
                Pen Border = new Pen(Color.Black, 1);

                Brush TextBrush = new SolidBrush(Color.Black);
                // use existing routine to draw the background
                DrawRoundedRectangle(g, p.DisplayRectangle, 5, Border, BackgroundBrush);
                BackgroundBrush.Dispose();
                Border.Dispose();
                TextBrush.Dispose();

                // image
                Bitmap BtnImage = new Bitmap(p.BackgroundImage);
                // The copy's top-left pixel is taken as the image's background colour;
                // MakeTransparent clears every pixel of that colour, not only those at the border,
                // so the rounded background shows through. Working on a copy leaves the button's
                // own BackgroundImage unchanged.
                Color bg = BtnImage.GetPixel(0, 0);
                Color c = Color.White;

                BtnImage.MakeTransparent(bg);

                g.DrawImage(BtnImage, 0, 0, p.Width, p.Height);
                BtnImage.Dispose();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Panel background: Grey_Highlight to Grey_Medium_Dark vertical gradient with a 1-pixel
        /// black border; CornerRadius goes straight to DrawRoundedRectangle, so it is the arc
        /// diameter.
        /// </summary>
        public void DrawRoundedPanel_Grey(Panel p, Graphics g, int CornerRadius)
        {
            try
            {
                Brush BackgroundBrush = new LinearGradientBrush(p.DisplayRectangle, colour_Grey_Highlight, colour_Grey_Medium_Dark, 90);
                Pen Border = new Pen(Color.Black, 1);
                DrawRoundedRectangle(g, p.DisplayRectangle, CornerRadius, Border, BackgroundBrush);
                BackgroundBrush.Dispose();
                Border.Dispose();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Draws a label's text in black, centred both ways over its DisplayRectangle.
        /// </summary>
        private void DrawText(Label p, Graphics g)
        {
            Brush TextBrush = new SolidBrush(Color.Black);

            // text
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            g.DrawString(p.Text, p.Font, TextBrush, p.DisplayRectangle, sf);
        }

        /// <summary>
        /// Paints a radio button as a rounded toggle tile. Colours come from Enabled and Checked:
        /// enabled and unchecked keeps the grey gradient with black text; enabled and checked uses
        /// the orange gradient with white text; disabled and checked uses a paler orange with light
        /// grey text; disabled and unchecked goes white to light grey with dark grey text and
        /// border.
        /// </summary>
        public void DrawRoundedRadioButton(RadioButton p, Graphics g)
        {
            try
            {
                Color TextColour = Color.Black;
                Color BorderColour = Color.Black;
                Color BackgroundLight = colour_Grey_Highlight;
                Color BackgroundDark = colour_Grey_Dark;

                // The defaults above already cover the enabled, unchecked case, so only Checked
                // needs a branch here.
                if (p.Enabled)
                {
                    if (p.Checked)
                    {
                        TextColour = Color.White;
                        BorderColour = Color.Black;
                        BackgroundLight = colour_Orange_Highlight;
                        BackgroundDark = colour_Orange_Dark;
                    }
                }
                else // Disabled.
                {
                    if (p.Checked)
                    {
                        TextColour = colour_Grey_Highlight;
                        BorderColour = colour_Grey_Dark;
                        BackgroundLight = colour_Orange_Highlightlight;
                        BackgroundDark = colour_Orange_Highlight;
                    }
                    else // Not Checked.
                    {
                        TextColour = colour_Grey_Dark;
                        BorderColour = colour_Grey_Dark;
                        BackgroundLight = Color.White;
                        BackgroundDark = colour_Grey_Highlight;
                    }
                }

                // Angle 90 runs the gradient top to bottom, with BackgroundLight at the top.
                Brush BackgroundBrush = new LinearGradientBrush(p.DisplayRectangle, BackgroundLight, BackgroundDark, 90);
                Brush TextBrush = new SolidBrush(TextColour);
                Pen Border = new Pen(BorderColour, 1);

                Rectangle Rec = p.DisplayRectangle;
                // use existing routine to draw the background
                DrawRoundedRectangle(g, p.DisplayRectangle, 5, Border, BackgroundBrush);

                // text
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;

                g.DrawString(p.Text, p.Font, TextBrush, p.DisplayRectangle, sf);
                BackgroundBrush.Dispose();
                Border.Dispose();
                TextBrush.Dispose();
                sf.Dispose();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Same state colours as DrawRoundedRadioButton, but instead of text it draws the
        /// BackgroundImage, with its top-left pixel colour made transparent, scaled to keep its
        /// aspect ratio and centred in the control.
        /// </summary>
        public void DrawRoundedRadioButton_Image(RadioButton p, Graphics g)
        {
            try
            {
                Color TextColour = Color.Black;
                Color BorderColour = Color.Black;
                Color BackgroundLight = colour_Grey_Highlight;
                Color BackgroundDark = colour_Grey_Dark;

                if (p.Enabled)
                {
                    if (p.Checked)
                    {
                        TextColour = Color.White;
                        BorderColour = Color.Black;
                        BackgroundLight = colour_Orange_Highlight;
                        BackgroundDark = colour_Orange_Dark;
                    }
                }
                else // Disabled.
                {
                    if (p.Checked)
                    {
                        TextColour = colour_Grey_Highlight;
                        BorderColour = colour_Grey_Dark;
                        BackgroundLight = colour_Orange_Highlightlight;
                        BackgroundDark = colour_Orange_Highlight;
                    }
                    else // Not Checked.
                    {
                        TextColour = colour_Grey_Dark;
                        BorderColour = colour_Grey_Dark;
                        BackgroundLight = Color.White;
                        BackgroundDark = colour_Grey_Highlight;
                    }
                }

                Brush BackgroundBrush = new LinearGradientBrush(p.DisplayRectangle, BackgroundLight, BackgroundDark, 90);
                Brush TextBrush = new SolidBrush(TextColour);
                Pen Border = new Pen(BorderColour, 1);

                Rectangle borderRec = p.DisplayRectangle;
                // use existing routine to draw the background
                DrawRoundedRectangle(g, p.DisplayRectangle, 5, Border, BackgroundBrush);
                BackgroundBrush.Dispose();
                Border.Dispose();
                TextBrush.Dispose();

                // image
                Bitmap BtnImage = new Bitmap(p.BackgroundImage);
                Color bg = BtnImage.GetPixel(0, 0);
                Color c = Color.White;

                BtnImage.MakeTransparent(bg);

                // Image aspect as width over height; both branches below keep it.
                double aspect = (double)BtnImage.Width / (double)BtnImage.Height;


                double borderAspect = (double)borderRec.Width / (double)borderRec.Height;
                // A wide control fits the image to the full height: a 120x40 area with a 64x32
                // image (aspect 2) gives an 80x40 image at (20, 0).
                if (borderAspect > 1.0)
                {
                    int newWidth = (int)((double)borderRec.Height * aspect);
                    int newHeight = (int)(borderRec.Height);
                    // Half the spare space on each axis centres the image; integer division can
                    // leave it one pixel off centre.
                    Point location = new Point((borderRec.Width / 2) - (newWidth / 2), (borderRec.Height / 2) - (newHeight / 2));

                    g.DrawImage(BtnImage, location.X, location.Y, newWidth, newHeight);
                }
                else
                {
                    // A square or tall control fits the image to the full width: a 40x60 area with
                    // the same 64x32 image gives 40x20 at (0, 20).
                    int newWidth = (int)(borderRec.Width);
                    int newHeight = (int)((double)borderRec.Width / aspect);
                    Point location = new Point((borderRec.Width / 2) - (newWidth / 2), (borderRec.Height / 2) - (newHeight / 2));

                    g.DrawImage(BtnImage, location.X, location.Y, newWidth, newHeight);
                }
                BtnImage.Dispose();

            }
            catch (Exception ex)
            {
            }
        }
    }
}
