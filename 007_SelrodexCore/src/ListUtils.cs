/*
 * Checks whether two lists hold the same elements with the same counts, in any order, by pairing
 * each element of the first list with an equal element of the second that has not been paired yet.
 */
using System.Collections.Generic;

namespace Selrodex.Core
{
    public class ListUtils<T>
    {
        /// <summary>
        /// Compare two lists to see if all elements are the same
        /// </summary>
        /// <param name="_a"></param>
        /// <param name="_b"></param>
        /// <returns></returns>
        public bool AreElementsEqual(IList<T> _a, IList<T> _b)
        {
            if (_a.Count != _b.Count)
            {
                return false;
            }

            // Records which positions of _b are already paired, so duplicates must match one for
            // one: [1,1] against [1,2] fails because the second 1 finds no unused partner.
            var tempListElementsSeenTable = new bool[_a.Count];

            for (var i = 0; i < _a.Count; ++i)
            {
                tempListElementsSeenTable[i] = false;
            }

            for (var i = 0; i < _a.Count; ++i)
            {
                var j = 0;
                while (j < _a.Count)
                {
                    if (!tempListElementsSeenTable[j])
                    {
                        // A null in _b pairs only with a null in _a; other elements are compared
                        // with _b[j].Equals.
                        if (_b[j] == null)
                        {
                            if (_a[i] == null)
                            {
                                tempListElementsSeenTable[j] = true;
                                break;
                            }
                        }
                        else if (_b[j].Equals(_a[i]))
                        {
                            tempListElementsSeenTable[j] = true;
                            break;
                        }
                    }

                    ++j;
                }

                // j equals Count only when the scan finished without a break, so _a[i] has no
                // partner left.
                if (j == _a.Count)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
