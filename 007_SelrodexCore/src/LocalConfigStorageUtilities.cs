using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Selrodex.Core
{
    internal static class LocalConfigStorageUtilities
    {
        /// <summary>
        /// Splits at the first dot, since the first group cannot hold one: "a.b.c" gives "a" and
        /// "b.c".
        /// </summary>
        private static readonly Regex KeyRegExp = new Regex(@"([^.]+)\.(.+)", RegexOptions.Compiled);

        internal static bool IsValidKey(string _key)
        {
            // Valid means at least one dot with non-empty text before and after it somewhere in
            // the key; IsMatch is not anchored.
            return KeyRegExp.IsMatch(_key);
        }

        /// <summary>
        ///     This function always expect that IsValidKey was called before, _key argument HAVE to be a valid key.
        /// </summary>
        /// <param name="_key"> _key argument HAVE to be a valid key. </param>
        /// <returns>The splitted name </returns>
        internal static KeyValuePair<string, string> SplitName(string _key)
        {
            // No need to make multiple call to RegExp, because we only split valid name.
            var groups = KeyRegExp.Match(_key);
            // With an invalid key the match fails and both groups are empty strings rather than an
            // exception.
            return new KeyValuePair<string, string>(groups.Groups[1].Value, groups.Groups[2].Value);
        }
    }
}
