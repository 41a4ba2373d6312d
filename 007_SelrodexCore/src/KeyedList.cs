using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Selrodex.Core
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Gives a way to access data via an ID
    /// </summary>
    /// <typeparam name="K">Key type</typeparam>
    /// <typeparam name="T">List content type</typeparam>
    public class KeyedList<K, T> : IKeyedList<K, T>, IList<T>
    {
        #region property
        /// <summary>
        /// Gets the first element with a specific key from the internal list.
        /// </summary>
        /// <value>
        /// The T.
        /// </value>
        public T this[K _key] => m_InternalList.First(s => ((IComparable<K>)m_GetKey(s)).CompareTo(_key) == 0);

        /// <summary>
        /// Gets a value indicating whether [contains key].
        /// </summary>
        /// <param name="_key">The _key.</param>
        /// <returns>
        ///   <c>true</c> if [contains key] [the specified _key]; otherwise, <c>false</c>.
        /// </returns>
        public bool Contains(K _key)
        {
            // Keys are compared through IComparable<K>; a key type that does not implement it
            // makes this cast throw, as does a null key from the selector.
            return (m_InternalList.Where(s => ((IComparable<K>)m_GetKey(s)).CompareTo(_key) == 0).Count()) != 0;
        }
        #endregion

        #region constructors
        // Instantiate a <see cref="Selrodex.Core.KeyedList{K, T}"/> with an internal list
        public KeyedList(IList<T> _sourceCollection, Func<T, K> _getKey)
        {
            // The given list is wrapped, not copied, so changes through either side are visible to
            // both.
            m_InternalList = _sourceCollection;
            // The key selector is not checked for null; a null selector fails only on the first
            // key lookup.
            m_GetKey = _getKey;
        }

        // Instantiate a <see cref="Selrodex.Core.KeyedList{K, T}"/> and create an empty list
        public KeyedList(Func<T, K> _getKey)
        {
            m_InternalList = new List<T>();
            m_GetKey = _getKey;
        }
        #endregion

        #region IList interface
        public int IndexOf(T _item) => m_InternalList.IndexOf(_item);

        public void Insert(int _index, T _item) => m_InternalList.Insert(_index, _item);

        public void RemoveAt(int _index) => m_InternalList.RemoveAt(_index);

        public T this[int _index]
        {
            get => m_InternalList[_index];
            set => m_InternalList[_index] = value;
        }

        public void Add(T _item) => m_InternalList.Add(_item);

        public void Clear() => m_InternalList.Clear();

        public bool Contains(T _item) => m_InternalList.Contains(_item);

        public void CopyTo(T[] _array, int _arrayIndex) => m_InternalList.CopyTo(_array, _arrayIndex);

        public int Count => m_InternalList.Count;

        public bool IsReadOnly => m_InternalList.IsReadOnly;

        public bool Remove(T _item) => m_InternalList.Remove(_item);

        public IEnumerator<T> GetEnumerator()
        {
            // Enumerates the wrapped list directly, so modifying it during enumeration throws from
            // that list's enumerator.
            foreach (T currentSample in m_InternalList)
            {
                yield return currentSample;
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        #endregion

        #region private member
        private IList<T> m_InternalList;
        private Func<T, K> m_GetKey;
        #endregion
    }
}
