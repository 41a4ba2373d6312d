using System.Collections.Generic;
using System.Linq;

namespace Selrodex.Core
{
    /// <summary>
    ///     An enumerable that returns all the maximum values provided by a selector and a comparer.
    /// </summary>
    /// <typeparam name="TSource">the type of the source enumerable</typeparam>
    /// <typeparam name="TKey">the type method by which the operation is done</typeparam>
    internal class MaxByEnumerable<TSource, TKey> : IEnumerable<TSource>
    {
        /// <summary>
        /// The source is enumerated twice per GetEnumerator, so a one-shot sequence loses or
        /// repeats elements.
        /// </summary>
        private readonly IEnumerable<TSource> m_Source;

        private readonly System.Func<TSource, TKey> m_Selector;

        private readonly IComparer<TKey> m_Comparer;

        public MaxByEnumerable(IEnumerable<TSource> _source, System.Func<TSource, TKey> _selector,
            IComparer<TKey> _comparer)
        {
            this.m_Source = _source;
            this.m_Selector = _selector;
            this.m_Comparer = _comparer;
        }

        public IEnumerator<TSource> GetEnumerator()
        {
            // First throws InvalidOperationException on an empty source instead of yielding
            // nothing.
            var first = new List<TSource> {m_Source.First()};
            var firstValue = m_Selector(first[0]);

            foreach (var element in m_Source.Skip(1))
            {
                var elementValue = m_Selector(element);
                var comparison = m_Comparer.Compare(elementValue, firstValue);
                // A strictly greater key starts a new set of winners; ties keep source order.
                if (comparison > 0)
                {
                    first.Clear();
                    first.Add(element);
                    firstValue = elementValue;
                }
                else if (comparison == 0) // In case of equality, add an element
                {
                    first.Add(element);
                }
            }

            // The result is computed eagerly and afresh on every enumeration, reflecting the
            // source at that time.
            return first.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    ///     An enumerable that returns all the minimum values provided by a selector and a comparer.
    /// </summary>
    /// <typeparam name="TSource">the type of the source enumerable</typeparam>
    /// <typeparam name="TKey">the type method by which the operation is done</typeparam>
    internal class MinByEnumerable<TSource, TKey> : IEnumerable<TSource>
    {
        private readonly IEnumerable<TSource> m_Source;

        private readonly System.Func<TSource, TKey> m_Selector;

        private readonly IComparer<TKey> m_Comparer;

        public MinByEnumerable(IEnumerable<TSource> _source, System.Func<TSource, TKey> _selector,
            IComparer<TKey> _comparer)
        {
            this.m_Source = _source;
            this.m_Selector = _selector;
            this.m_Comparer = _comparer;
        }

        public IEnumerator<TSource> GetEnumerator()
        {
            // An empty source throws InvalidOperationException here.
            var first = new List<TSource> {m_Source.First()};
            var firstValue = m_Selector(first[0]);

            foreach (var element in m_Source.Skip(1))
            {
                var elementValue = m_Selector(element);
                var comparison = m_Comparer.Compare(elementValue, firstValue);
                // A strictly smaller key replaces all current winners.
                if (comparison < 0)
                {
                    first.Clear();
                    first.Add(element);
                    firstValue = elementValue;
                }
                else if (comparison == 0) // In case of equality, add an element
                {
                    first.Add(element);
                }
            }

            return first.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
