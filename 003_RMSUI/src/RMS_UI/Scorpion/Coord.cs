using System;

namespace RMS_UI.Scorpion
{
    /// <summary>A point of the joystick space, as doubles.</summary>
    public class Coord
    {
        public double X { get; set; }
        public double Y { get; set; }

        public Coord(double x, double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>Turns the point about the origin by angleRad radians, anticlockwise.</summary>
        public static Coord RotatePoint(Coord point, double angleRad)
        {
            double cos = Math.Cos(angleRad);
            double sin = Math.Sin(angleRad);
            return new Coord(point.X * cos - point.Y * sin, point.X * sin + point.Y * cos);
        }
    }
}
