/*
 * WPF multi-value converter that multiplies two bound doubles and supports one-way use only.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Selrodex.Core
{
	public class MultiplyConverter : IMultiValueConverter
	{
		public object Convert(object[] _values, Type _targetType, object _parameter, CultureInfo _culture)
		{
			// Any other input, such as a value count other than two or a value that is not a boxed
			// double, yields a boxed int 0 rather than a double.
			if (_values.Length == 2 && _values[0] is Double && _values[1] is Double)
			{
				return (Double)_values[0] * (Double)_values[1];
			}

			else return 0;
		}

		public object[] ConvertBack(object _value, Type[] _targetTypes, object _parameter, CultureInfo _culture)
		{
			return null;
		}
	}
}
