/*
 * Converts millimetre lengths and metre-per-second speeds into a unit system and back, and builds
 * display labels. Each forward conversion multiplies by a per-system factor and rounds. The
 * reverse methods divide by the same factor and do not round. GetLabelText uses the large unit and
 * falls back to the small one when the value is below a threshold. Two shared static instances,
 * Imperial and Metric, supply the factors.
 */
using System;

namespace Milabex.Core
{
    public class MeasurementUnit
    {
        public int LargeUnitDecimalPlaces { get; set; }
        public double LargeUnitMultiplier { get; set; }
        public string LargeUnitName { get; set; }
        public double MicroUnitMultiplier { get; set; }
        public string Name { get; set; }
        public int SmallUnitDecimalPlaces { get; set; }
        public double SmallUnitMultiplier { get; set; }
        public string SmallUnitName { get; set; }

        /// <summary>
        /// This public static instance is shared by every caller. Setting one of its properties
        /// changes the conversions everywhere it is used. Its factors are units per millimetre.
        /// </summary>
        public static MeasurementUnit Imperial = new MeasurementUnit
        {
            Name = "Imperial",
            SmallUnitName = "in",
            LargeUnitName = "ft",
            MicroUnitMultiplier = 3.93700787e-05,
            SmallUnitMultiplier = 0.0393700787, /* unitmultiplier: in_per_mm = 0.0393700787 */
            LargeUnitMultiplier = 0.0032808399, /* unitmultiplier: ft_per_mm = 0.0032808399*/
            SmallUnitDecimalPlaces = 3,
            LargeUnitDecimalPlaces = 2,
        };

        public static MeasurementUnit Metric = new MeasurementUnit
        {
            Name = "Metric",
            SmallUnitName = "mm",
            LargeUnitName = "m",
            MicroUnitMultiplier = 1,
            SmallUnitMultiplier = 1,
            LargeUnitMultiplier = 1/1000d,
            SmallUnitDecimalPlaces = 2,
            LargeUnitDecimalPlaces = 2,
        };

        /// <summary>
        /// Both conversions pass 0, so each rounds to its own unit's default decimal places. With Metric and a
        /// threshold of 1, 1500 mm gives "1.5 m", and 500 mm gives 0.5 m, below 1, so "500 mm".
        /// </summary>
        public string GetLabelText(double _measurement, double _unitThreshold)
        {            
            var val = ToLargeUnitFromMM(_measurement, 0);
            var unit = LargeUnitName;
            if (val < _unitThreshold)
            {
                val = ToSmallUnitFromMM(_measurement, 0);
                unit = SmallUnitName;
            }
            return String.Format("{0} {1}", val.ToString(), unit);
        }

        /// <summary>
        /// Scales by MicroUnitMultiplier and rounds to SmallUnitDecimalPlaces by default. With
        /// Metric the factor is 1, so 2.3456 rounds to 2.35.
        /// </summary>
        public double ToCurrentUnitFromMPerS(double _metersPerSecond, int _decimalPlaces = 0)
        {
            // Zero means "use the default", so a caller cannot ask this method to round to whole
            // numbers.
            if (_decimalPlaces == 0)
            {
                _decimalPlaces = SmallUnitDecimalPlaces;
            }
            return Math.Round(_metersPerSecond * MicroUnitMultiplier, _decimalPlaces);
        }

        /// <summary>
        /// With Metric, 1234 mm × 1/1000 = 1.234, which rounds to 1.23 at 2 places.
        /// </summary>
        public double ToLargeUnitFromMM(double _millimeters, int _decimalPlaces = 0)
        {
            if (_decimalPlaces == 0)
            {
                _decimalPlaces = LargeUnitDecimalPlaces;
            }
            return Math.Round(_millimeters * LargeUnitMultiplier, _decimalPlaces);
        }

        /// <summary>
        /// Reverses ToLargeUnitFromMM without rounding: with Metric, 1.5 / 0.001 gives 1500 mm.
        /// </summary>
        public double ToMMFromLargeUnit(double _measurement)
        {
            return _measurement / LargeUnitMultiplier;
        }

        public double ToMMFromSmallUnit(double _measurement)
        {
            return _measurement / SmallUnitMultiplier;
        }

        public double ToMPerSFromCurrentUnit(double _measurement)
        {
            return _measurement / MicroUnitMultiplier;
        }

        /// <summary>
        /// With Imperial, 25.4 mm × 0.0393700787 ≈ 0.99999999, which rounds to 1 at 3 places.
        /// </summary>
        public double ToSmallUnitFromMM(double _millimeters, int _decimalPlaces = 0)
        {
            if (_decimalPlaces == 0)
            {
                _decimalPlaces = SmallUnitDecimalPlaces;
            }
            return Math.Round(_millimeters * SmallUnitMultiplier, _decimalPlaces);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
