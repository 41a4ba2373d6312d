/*
 * Rotates a WPF vector about the origin, either by degrees, converted to radians first, or
 * directly by radians.
 */
namespace Selrodex.Core
{
    public static class VectorExtension
    {
        //***************************************************************************
        private const double DegreesToRadians = 0.01745329251994329576923690768489;

        //***************************************************************************
        private const double RadiansToDegrees = 57.295779513082320876798154814105;

        //***************************************************************************
        public static System.Windows.Vector RotateDegrees(this System.Windows.Vector _v, double _degrees)
        {
            return _v.Rotate(_degrees * DegreesToRadians);
        }

        //***************************************************************************
        public static System.Windows.Vector Rotate(this System.Windows.Vector _v, double _radians)
        {
            var ca = System.Math.Cos(_radians);
            var sa = System.Math.Sin(_radians);
            // Applies the 2D rotation matrix; positive angles turn from +X toward +Y, e.g. (1, 0)
            // rotated by 90 degrees gives about (0, 1), with a tiny floating-point residue in X.
            return new System.Windows.Vector(ca * _v.X - sa * _v.Y, sa * _v.X + ca * _v.Y);
        }
    }
}
