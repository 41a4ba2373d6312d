/*
 * Plain data holder: float X and Y plus a RotatingAroundCentre flag.
 */
namespace RMS_UI.Scorpion
{
    public class PointMove
    {
        public float X { get; set; }
        public float Y { get; set; }
        public bool RotatingAroundCentre { get; set; }
    }
}
