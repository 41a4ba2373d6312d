/*
 * Provides a clickable image button made of a single inner panel that fills the user control. The
 * panel's Paint handler draws an embedded resource image, named by ImageLocation, stretched across
 * the panel. On mouse down the panel shifts one pixel right and down, and on mouse up it moves
 * back, which gives a pressed look. Each mouse handler forwards to a matching public event only
 * when that event has subscribers. Any exception a subscriber throws is discarded.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Reflection;



namespace RMS_UI
{
    /// <summary>
    /// Summary description for PanelButton.
    /// </summary>
    public partial class PanelButton : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Captured once in the constructor and used by the mouse handlers as the panel's resting
        /// position.
        /// </summary>
        private Point PanelOriginalPosition;

        /// <summary>
        /// Holds the manifest resource name of the image to draw. While it is empty, painting draws
        /// nothing.
        /// </summary>
        public string ImageLocation = "";

        public PanelButton()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Read straight after InitializeComponent. The designer code does not set this
            // control's own location, so these are the values it has at construction, before a
            // parent places it.
            PanelOriginalPosition.X = this.Left;
            PanelOriginalPosition.Y = this.Top;
        }

        #region Button Handling Routines
        private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Redraws the whole image on every Paint event, so the image is loaded from the
            // assembly again for each repaint.
            PaintButton(ImageLocation, panel1);

        }

        private void panel1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                panel1.Top = PanelOriginalPosition.Y;
                panel1.Left = PanelOriginalPosition.X;
                    // The event's sender is panel1, not this PanelButton, so subscribers receive
                    // the inner panel.
                    if (OnButtonUpEvent != null) OnButtonUpEvent(sender, e);
            }
            catch (Exception)
            {
            }
        }

        private void panel1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {

            try
            {
                // Example: a resting position of (0,0) becomes (1,1) while the button is held, and
                // MouseUp restores (0,0).
                panel1.Top = PanelOriginalPosition.Y + 1;
                panel1.Left = PanelOriginalPosition.X + 1;
                if (OnButtonDownEvent != null)
                {
                    OnButtonDownEvent(sender, e);
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion




        private void PaintButton(string ImageString, Control control)
        {
            if (ImageString != "")
            {
                Graphics g;
                // Draws through a Graphics created from the control rather than the one passed to
                // Paint, so it is disposed in the finally block below.
                g = control.CreateGraphics();
                ImageAttributes imgAttributes = new ImageAttributes();
                try
                {
                // Setting both ends of the colour key to black makes exactly pure black pixels
                // transparent, so they let the panel's background show through.
                imgAttributes.SetColorKey(Color.Black, Color.Black);

                Assembly thisExe;
                thisExe = System.Reflection.Assembly.GetExecutingAssembly();
                var resourceNamesController1 = thisExe.GetManifestResourceNames();

                System.IO.Stream file;
                // The stream is looked up by the full manifest name, which must match
                // ImageLocation exactly, including its namespace prefix.
                file = thisExe.GetManifestResourceStream(ImageString);



                Rectangle rectangle;

                // Covers the whole control from (0,0), so the image is scaled to the control's
                // size whatever its own pixel dimensions are.
                rectangle = new System.Drawing.Rectangle();
                rectangle.Width = control.Width;
                rectangle.Height = control.Height;
                rectangle.X = 0;
                rectangle.Y = 0;

                using (Image image = Image.FromStream(file))
                {
                    g.DrawImage(image, rectangle, 0, 0,
                                                image.Width,
                                                image.Height,
                                                GraphicsUnit.Pixel, imgAttributes);
                }
                file.Dispose();
                }
                finally
                {
                    // Runs even when loading or drawing throws, so the Graphics object and the
                    // image attributes are always released.
                    g.Dispose();
                    imgAttributes.Dispose();
                }
            }

        }



        #region Events to be exposed

        #region Custom Events

        public delegate void ButtonClick(object sender, System.EventArgs e);

        public delegate void ButtonDown(object sender, System.Windows.Forms.MouseEventArgs e);

        public delegate void ButtonUp(object sender, System.Windows.Forms.MouseEventArgs e);

        public delegate void ButtonEnter(object sender, System.EventArgs e);

        public delegate void ButtonLeave(object sender, System.EventArgs e);

        public delegate void ButtonHover(object sender, System.EventArgs e);


        #endregion
        #region Mouse

        /// <summary>
        /// These events are raised only from the panel1 handlers in this class.
        /// </summary>
        public event ButtonClick OnButtonClickEvent;
        public event ButtonDown OnButtonDownEvent;
        public event ButtonUp OnButtonUpEvent;
        public event ButtonEnter OnButtonEnter;
        public event ButtonLeave OnButtonLeave;
        public event ButtonHover OnButtonHover;


        #endregion
        #endregion

        private void panel1_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (OnButtonClickEvent != null)
                {
                    OnButtonClickEvent(sender, e);
                }
            }
            catch (Exception)
            {
            }
        }

        private void panel1_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                if (OnButtonEnter != null)
                {
                    OnButtonEnter(sender, e);
                }
            }
            catch (Exception)
            {
            }
        }

        private void panel1_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                if (OnButtonLeave != null)
                {
                    OnButtonLeave(sender, e);
                }
            }
            catch (Exception)
            {
            }
        }

        private void panel1_MouseHover(object sender, EventArgs e)
        {
            try
            {
                if (OnButtonHover != null)
                {
                    OnButtonHover(sender, e);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
