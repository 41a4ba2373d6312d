/*
 * Converts colors between RGB with 0–255 channels and HSV with hue in degrees and saturation and
 * value in the 0–1 range, using the six-sector hexcone formulas. FromRgb accepts a WPF Color or
 * three ints, and ToRgb or FromHsvToRgb turns HSV back into an opaque Color.
 */
using System.Windows.Media;

namespace Selrodex.Core
{
    public struct HsvColor
    {

        public double H;
        public double S;
        public double V;

        public HsvColor(double _h, double _s, double _v)
        {
            H = _h;
            S = _s;
            V = _v;
        }

        public Color ToRgb()
        => FromHsvToRgb(H, S, V);

        public static HsvColor FromRgb(Color _c)
        => FromRgb(_c.R, _c.G, _c.B);

        public static HsvColor FromRgb(int _r, int _g, int _b)
        {
            double delta, min;
            double h = 0, s = 0;

            min = System.Math.Min(System.Math.Min(_r, _b), _g);
            double max = System.Math.Max(System.Math.Max(_r, _b), _g);
            delta = max - min;
            if (max == 0)
            {
                s = 0;
            }
            else
            {
                s = delta / max;
            }

            // Grays (delta 0) and black get hue 0, which also avoids dividing by a zero delta.
            if (s == 0)
            {
                h = 0;
            }
            else
            {
                // The largest channel picks the 60-degree sector, with r checked first on ties.
                // For (0, 128, 255) blue is largest, so h = 4 + (0 - 128) / 255 ≈ 3.498, which
                // gives about 209.9 degrees.
                if (_r == max)
                    h = (_g - _b) / delta;
                else if (_g == max)
                    h = 2 + (_b - _r) / delta;
                else if (_b == max)
                    h = 4 + (_r - _g) / delta;

                h *= 60;
                if (h < 0)
                    h += 360;
            }
            
            return new HsvColor(h, s, max / 255d);
        }

        public static Color FromHsvToRgb(double _h, double _s, double _v)
        {
            double r = 0,
                   g = 0,
                   b = 0;

            if (_s == 0)
            {
                r = _v;
                g = _v;
                b = _v;
            }
            else
            {
                // A hue of exactly 360 maps back to sector 0, and other hues become sector numbers
                // by dividing by 60. Sector 5 and anything above it fall to the default case.
                if (_h == 360)
                    _h = 0;
                else
                    _h = _h / 60;

                int i = (int)System.Math.Truncate(_h);
                double f = _h - i;

                double p = _v * (1.0 - _s);
                double q = _v * (1.0 - _s * f);
                double t = _v * (1.0 - _s * (1.0 - f));

                switch (i)
                {
                    case 0:
                        r = _v;
                        g = t;
                        b = p;
                        break;
                    case 1:
                        r = q;
                        g = _v;
                        b = p;
                        break;
                    case 2:
                        r = p;
                        g = _v;
                        b = t;
                        break;
                    case 3:
                        r = p;
                        g = q;
                        b = _v;
                        break;
                    case 4:
                        r = t;
                        g = p;
                        b = _v;
                        break;
                    default:
                        r = _v;
                        g = p;
                        b = q;
                        break;
                }
            }

            // Channels are truncated, not rounded, so 0.5 becomes 127; alpha is always 0xFF.
            return Color.FromArgb(0xFF, (byte)(r * 255d), (byte)(g * 255d), (byte)(b * 255d));
        }
    }

}
