using System;
using System.Globalization;
namespace Selrodex.Core {
    /// <summary>
    /// Static class to facilitate the parsing of a string for different types.
    /// </summary>
    public static class ParsingUtilities {
        /// <summary>
        /// Delegate for TryParse method.
        /// </summary>
        /// <typeparam name="T">Type to parse a string to.</typeparam>
        /// <param name="_text">Text to parse.</param>
        /// <param name="_style">Style of the string.</param>
        /// <param name="_provider">Provider (format)</param>
        /// <param name="_result">Result if the method returns true.</param>
        /// <returns>True if the string has be correctly parsed, false otherwise.</returns>
        public delegate bool TryParseDelegate<T>( string _text, NumberStyles _style, IFormatProvider _provider,
                                                  out T _result );

        /// <summary>
        /// Tries to parse a string to an object of a specified type that hold a numerical value with or without a decimal point.
        /// </summary>
        /// <param name="_text">Text to parse</param>
        /// <param name="_numberInfo">Decimal format</param>
        /// <param name="_resultType">Type in which to convert the string</param>
        /// <param name="_result">Result if the string has been correctly parsed.</param>
        /// <returns>True if the string has been correctly parsed to the specified type, false otherwise.</returns>
        /// <remarks>This types must have a TryParse method. All basic number types have one, like int (<see cref="Int32.TryParse(string, NumberStyles, IFormatProvider, out int)"/>) and
        /// double (<see cref="Double.TryParse(string, NumberStyles, IFormatProvider, out double)"/>). So far this class supports: int, uint, byte, sbyte, short, ushort,
        /// long, ulong, double and float. To parse another type, simply expand the parsing methods.</remarks>
        public static bool TryParse( string _text, NumberFormatInfo _numberInfo, Type _resultType, out object _result )
        {
            // Integral parsing runs only when floating parsing fails, and it assigns _result
            // again. On failure _result is therefore null for double, float and unsupported types,
            // but a boxed zero for a supported integral type.
            return TryParseFloating( _text, _numberInfo, _resultType, out _result ) ||
                   TryParseIntegral( _text, _numberInfo, _resultType, out _result );
        }

        /// <summary>
        /// Tries to parse a text to an object of a specified type that hold a numerical value, without a decmimal point.
        /// </summary>
        /// <typeparam name="T">Type to parse a string to.</typeparam>
        /// <param name="_text">Text to parse.</param>
        /// <param name="_numberInfo">Decimal format.</param>
        /// <param name="_delegate">Parsing delegate.</param>
        /// <param name="_result">Text if the parsing succeeds.</param>
        /// <returns>True if the parsing has been correctly add the value as been added, false otherwise.</returns>
        public static bool TryParseIntegral<T>( string _text, NumberFormatInfo _numberInfo,
                                                TryParseDelegate<T> _delegate, out object _result )
        {
            // NumberStyles.Integer allows only surrounding whitespace and a leading sign. "1.5"
            // and "1,000" fail, and so do out-of-range values such as "300" for byte.
            var success = _delegate( _text, NumberStyles.Integer, _numberInfo, out var result );
            // On failure the delegate leaves default(T), so _result is a boxed zero rather than
            // null.
            _result = result;
            return success;
        }

        /// <summary>
        /// Tries to parse a string to an object of a specified type that hold a numerical value without a decimal point.
        /// </summary>
        /// <param name="_text">Text to parse.</param>
        /// <param name="_numberInfo">Decimal format</param>
        /// <param name="_resultType">Type in which to convert the string</param>
        /// <param name="_result">Result if the string has been correctly parsed.</param>
        /// <returns>True if the string has been correctly parsed to the specified type, false otherwise.</returns>
        /// <remarks>This types must have a TryParse method. All basic number types have one, like int (<see cref="Int32.TryParse(string, NumberStyles, IFormatProvider, out int)"/>) and
        /// double (<see cref="Double.TryParse(string, NumberStyles, IFormatProvider, out double)"/>). So far this class supports: int, uint, byte, sbyte, short, ushort,
        /// long, ulong, double and float. To parse another type, simply expand the parsing methods.</remarks>
        public static bool TryParseIntegral( string _text, NumberFormatInfo _numberInfo, Type _resultType,
                                             out object _result )
        {
            // Types are matched exactly. Nullable numbers and enums fall through to the final
            // branch.
            var success = false;
            if ( _resultType == typeof(int) )
            {
                success = TryParseIntegral<int>( _text, _numberInfo, Int32.TryParse, out _result );
            }
            else if ( _resultType == typeof(short) )
            {
                success = TryParseIntegral<short>( _text, _numberInfo, Int16.TryParse, out _result );
            }
            else if ( _resultType == typeof(long) )
            {
                success = TryParseIntegral<long>( _text, _numberInfo, Int64.TryParse, out _result );
            }
            else if ( _resultType == typeof(uint) )
            {
                success = TryParseIntegral<uint>( _text, _numberInfo, UInt32.TryParse, out _result );
            }
            else if ( _resultType == typeof(ushort) )
            {
                success = TryParseIntegral<ushort>( _text, _numberInfo, UInt16.TryParse, out _result );
            }
            else if ( _resultType == typeof(ulong) )
            {
                success = TryParseIntegral<ulong>( _text, _numberInfo, UInt64.TryParse, out _result );
            }
            else if ( _resultType == typeof( byte ) )
            {
                success = TryParseIntegral<byte>( _text, _numberInfo, Byte.TryParse, out _result );
            }
            else if ( _resultType == typeof( sbyte ) )
            {
                success = TryParseIntegral<sbyte>( _text, _numberInfo, SByte.TryParse, out _result );
            }
            else
            {
                // Unsupported type: no parse is attempted.
                _result = null;
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Tries to parse a text to an object of a specified type that hold a numerical value, with a decmimal point.
        /// </summary>
        /// <typeparam name="T">Type to parse a string to.</typeparam>
        /// <param name="_text">Text to parse.</param>
        /// <param name="_numberInfo">Decimal format.</param>
        /// <param name="_delegate">Parsing delegate.</param>
        /// <param name="_result">Text if the parsing succeeds.</param>
        /// <returns>True if the parsing has been correctly add the value as been added, false otherwise.</returns>
        public static bool TryParseFloating<T>( string _text, NumberFormatInfo _numberInfo,
                                                TryParseDelegate<T> _delegate, out object _result )
        {
            // NumberStyles.Float allows a sign, a decimal point and an exponent, but no thousands
            // separators. The decimal separator comes from _numberInfo, so with "," as separator
            // "1,5" parses as 1.5.
            var success = _delegate( _text, NumberStyles.Float, _numberInfo, out var result );
            _result = result;
            return success;
        }

        /// <summary>
        /// Tries to parse a string to an object of a specified type that hold a numerical value with a decimal point.
        /// </summary>
        /// <param name="_text">Text to parse.</param>
        /// <param name="_numberInfo">Decimal format.</param>
        /// <param name="_resultType">Type in which to convert the string.</param>
        /// <param name="_result">Result if the string has been correctly parsed.</param>
        /// <returns>True if the string has been correctly parsed to the specified type, false otherwise.</returns>
        /// <remarks>This types must have a TryParse method. All basic number types have one, like int (<see cref="Int32.TryParse(string, NumberStyles, IFormatProvider, out int)"/>) and
        /// double (<see cref="Double.TryParse(string, NumberStyles, IFormatProvider, out double)"/>). So far this class supports: int, uint, byte, sbyte, short, ushort,
        /// long, ulong, double and float. To parse another type, simply expand the parsing methods.</remarks>
        public static bool TryParseFloating( string _text, NumberFormatInfo _numberInfo, Type _resultType, out object _result )
        {
            var success = false;
            // Only double and float are handled here. decimal is not handled here or in
            // TryParseIntegral, so it always fails.
            if ( _resultType == typeof(double) )
            {
                success = TryParseFloating<double>( _text, _numberInfo, Double.TryParse, out _result );
            }
            else if ( _resultType == typeof(float) )
            {
                success = TryParseFloating<float>( _text, _numberInfo, Single.TryParse, out _result );
            }
            else
            {
                _result = null;
                success = false;
            }

            return success;
        }
    }
}
