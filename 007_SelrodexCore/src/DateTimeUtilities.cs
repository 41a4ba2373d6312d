/*
 * Builds dates without throwing on invalid parts, and formats dates in the current culture.
 */
using System;
using System.Globalization;

namespace Selrodex.Core
{
    public static class DateTimeUtilities
    {
        public static DateTime CreateOrDefault(int _year, int _month, int _day)
        {
            if (_year >= 1 && _year <= 9999 && _month >= 1 && _month <= 12)
            {
                int[] daysToMonth = DateTime.IsLeapYear(_year) ? DaysToMonth366 : DaysToMonth365;
                // Month length comes from the cumulative tables: February in a leap year is 60 -
                // 31 = 29 days, so day 30 falls through to the default.
                if (_day >= 1 && _day <= daysToMonth[_month] - daysToMonth[_month - 1])
                {
                    try
                    {
                        return new DateTime(_year, _month, _day);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                    }
                }
            }

            // Any out-of-range part yields default(DateTime), which is 1 January 0001.
            return default;
        }

        public static string GetDateTimeFormatted( DateTime _dateTime, bool _includeTime = true )
        {
            if( _includeTime )
            {
                // "f" is the full date pattern followed by the short time, without seconds.
                return _dateTime.ToString( "f", CultureInfo.CurrentCulture );
            }
                
            else
            {
                // Long date pattern only; ToLongDateString already applies the current culture.
                return _dateTime.ToLongDateString().ToString( CultureInfo.CurrentCulture );
            }
        }

        private static readonly int[] DaysToMonth365 = {
            0, 31, 59, 90, 120, 151, 181, 212, 243, 273, 304, 334, 365 };
        private static readonly int[] DaysToMonth366 = {
            0, 31, 60, 91, 121, 152, 182, 213, 244, 274, 305, 335, 366 };
    }
}
