using System.Drawing;
using System.Windows.Forms;

namespace RMS_UI
{
    /// <summary>Pictures of the program's own controls.</summary>
    public static class Screenshot
    {
        /// <summary>Draws the control and its children into a new bitmap of its size.</summary>
        public static Bitmap TakeSnapshot(Control control)
        {
            Bitmap image = new Bitmap(System.Math.Max(1, control.Width), System.Math.Max(1, control.Height));
            control.DrawToBitmap(image, new Rectangle(0, 0, image.Width, image.Height));
            return image;
        }
    }
}
