using System.Drawing;

namespace RMS_UI
{
    /// <summary>
    /// One pass of the scan plan as ScanMapControl draws it: its outline on the map and the angle
    /// it is turned by.
    /// </summary>
    public class ScanRectangle
    {
        public RectangleF RectangleOutline;
        public float AngleDegrees;
    }
}
