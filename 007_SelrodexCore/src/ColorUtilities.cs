/*
 * Color helpers: an evenly stepped hue ring, and conversions between WPF and System.Drawing colors
 * that copy all four channels, alpha included.
 */
using Colors = System.Windows.Media.Colors;
using Color = System.Windows.Media.Color;

namespace Selrodex.Core
{
	using System.Collections.Generic;

	public static class ColorUtilities
	{
		public static List<Color> GenerateHsvSpectrum()
		{
			List<Color> colors = new List<Color>(30);
			// 29 hues at 12-degree steps (0, 12, ..., 336) at full saturation and value, then red
			// at 0 again so the ring closes, giving 30 colors.
			for (int i = 0; i < 29; i++)
				colors.Add( HsvColor.FromHsvToRgb((i * 12) % 360, 1, 1 ));
			colors.Add( HsvColor.FromHsvToRgb(0, 1, 1));
			return colors;
		}

		public static Color ToWPFColor( this System.Drawing.Color _color ) =>
			new Color() { R = _color.R, G = _color.G, B = _color.B, A = _color.A };

		public static System.Drawing.Color ToWinFormsColor(this Color _color ) =>
			System.Drawing.Color.FromArgb( _color.A, _color.R, _color.G, _color.B );
	}
}
