/*
 * Parses numbers with the invariant culture, so '.' is the decimal separator on any locale;
 * malformed input throws FormatException.
 */
using System.Globalization;

namespace Milabex.Devices.ScorpionMono
{
	public static class XmlUtil
	{
		public static double ParseDouble( string _value )
		{
			return double.Parse( _value, CultureInfo.InvariantCulture );
		}

		public static int ParseInt( string _value )
		{
			return int.Parse( _value, CultureInfo.InvariantCulture );
		}
	}
}
