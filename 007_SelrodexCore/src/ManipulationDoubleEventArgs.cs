/*
 * Data carrier for one manipulation update reduced to a single number: the current value, a
 * cumulative value, the origin point and whether the manipulation has ended. It does not derive
 * from EventArgs, and its fields are public and writable.
 */
using System.Windows;

namespace Selrodex.Core
{
    public class ManipulationDoubleEventArgs
    {
        #region Member Data

        public double Value;
        public double CumulativeValue;

        public bool IsCompleted;

        public Point ManipulationOrigin;

        #endregion

        #region Constructors

        public ManipulationDoubleEventArgs(Point _manipulationOrigin, double _value, double _cumulativeValue, bool _isCompleted)
        {
            this.ManipulationOrigin = _manipulationOrigin;
            this.Value = _value;
            this.CumulativeValue = _cumulativeValue;
            this.IsCompleted = _isCompleted;
            this.ManipulationOrigin = _manipulationOrigin;
        }
        #endregion

    }
}
