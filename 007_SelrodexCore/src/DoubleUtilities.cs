/*
 * Strict tolerance test: a difference exactly equal to the allowed delta is not counted as equal.
 */
namespace Selrodex.Core
{
	using System;

	public static class DoubleUtilities
	{
		public static bool AboutEqual( double _a, double _b, double _allowedDelta )
		{
			return Math.Abs( _a - _b ) < _allowedDelta;
		}
	}
}
