/*
 * String helpers that compare with null and empty treated as equal, and that take the prefix
 * before a delimiter.
 */
using System;

namespace Selrodex.Core
{
    public static class StringExtensions
    {
        /// <summary>
        /// Null and empty equal each other. Any other string is compared with ordinal ==.
        /// </summary>
        public static bool CompareWithEmptyNullEqual(this string _string, string _other)
        {
            return string.IsNullOrEmpty(_string) ? string.IsNullOrEmpty(_other) : _string == _other;
        }

        public static string GetUntilOrEmpty(this string _text, string _stopAt)
        {
            if (!String.IsNullOrWhiteSpace(_text))
            {
                int charLocation = _text.IndexOf(_stopAt, StringComparison.Ordinal);

                // A delimiter at index 0, a missing delimiter or blank text all yield empty. For
                // example, "key=val" with "=" gives "key".
                if (charLocation > 0)
                {
                    return _text.Substring(0, charLocation);
                }
            }

            return String.Empty;
        }
    }
}
