using System.Collections.Generic;

namespace Selrodex.Core
{
    /// <summary>
    ///     An extension class containing functions to make tasks on base type. like dividing a float.
    /// </summary>
    public static class NumberExtensions
    {
        /// <summary>
        ///     Change this to an enumarable
        /// </summary>
        /// <param name="_self">The number to split</param>
        /// <param name="_divider">The number of elements asked</param>
        /// <returns>The multiples of the fraction, from zero up to the number</returns>
        public static IEnumerable<double> Split(this double _self, int _divider)
        {
            // _divider 0 gives infinity or NaN and still yields one value, 0 times it, which is
            // NaN.
            var fraction = _self / _divider;
            // Yields _divider + 1 values including both ends, e.g. 10.0.Split(4) gives 0, 2.5, 5,
            // 7.5, 10.
            for (var x = 0; x <= _divider; x++)
            {
                yield return x * fraction;
            }
        }

        /// <summary>
        ///     Change this to an enumarable
        /// </summary>
        /// <param name="_self">The number to split</param>
        /// <param name="_divider">The number of elements asked</param>
        /// <returns>The multiples of the fraction, from zero up to the number</returns>
        public static IEnumerable<float> Split(this float _self, int _divider)
        {
            // Float rounding means the last value may differ slightly from _self.
            var fraction = _self / _divider;
            for (var x = 0; x <= _divider; x++)
            {
                yield return x * fraction;
            }
        }
    }
}
