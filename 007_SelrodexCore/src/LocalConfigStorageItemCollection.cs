/*
 * Dictionary of configuration values keyed by names such as "Module1.SomeName", with every public
 * member synchronized on the instance. Add and the indexer setter accept only keys that pass
 * LocalConfigStorageUtilities.IsValidKey and values whose type XmlSerialization supports. The
 * setter also refuses keys marked through SetNotSerializable, while SetValue skips all these
 * checks. Clear(module) removes every key whose SplitName key part equals the module.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Selrodex.Core
{
    public class LocalConfigStorageItemCollection : ILocalConfigStorageItemCollection, IDictionary<string, object>
    {
        #region Member Data

        /// <summary>
        /// Holds the values themselves, read and written only under the instance lock.
        /// </summary>
        private readonly Dictionary<string, object> m_Items = new Dictionary<string, object>();
        /// <summary>
        /// Keys that the indexer setter refuses. Add and SetValue ignore it, and the same key can
        /// be listed more than once.
        /// </summary>
        private readonly List<string> m_NotSerializedItems = new List<string>();

        #endregion

        #region Public Methods and Operators

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Clear(string _module)
        {
            // Keys are copied first because removing from a Dictionary while enumerating its keys
            // throws.
            List<string> toRemove = new List<string>(m_Items.Keys);
            foreach(string s in toRemove)
            {
                if(LocalConfigStorageUtilities.SplitName(s).Key == _module)
                {
                    m_Items.Remove(s);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SetValue(string _key, object _value)
        {
            // Sets or overwrites the value with no key, type or serializability check.
            m_Items[_key] = _value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool IsSerializable(string _key)
        {
            return !m_NotSerializedItems.Contains(_key);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SetNotSerializable(string _key)
        {
            m_NotSerializedItems.Add(_key);
        }

        #endregion

        #region IDictionary<string,object> Members

        /// <summary>
        /// Unlike the indexer, throws on an existing key and does not check the not-serialized
        /// list. The key format is checked before the value type.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Add(string _key, object _value)
        {
            if (!LocalConfigStorageUtilities.IsValidKey(_key))
            {
                throw new System.ArgumentException("key need format like Module1.SomeName");
            }

            if (!XmlSerialization.IsTypeSupported(_value.GetType()))
            {
                throw new System.ArgumentException("Object need to serializable", "value");
            }

            m_Items.Add(_key, _value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool ContainsKey(string _key)
        {
            return m_Items.ContainsKey(_key);
        }

        /// <summary>
        /// Returns the dictionary's live key view; the lock covers only fetching it, not
        /// enumerating it later.
        /// </summary>
        public System.Collections.Generic.ICollection<string> Keys
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return m_Items.Keys; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool Remove(string _key)
        {
            return m_Items.Remove(_key);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool TryGetValue(string _key, out object _value)
        {
            return m_Items.TryGetValue(_key, out _value);
        }

        public System.Collections.Generic.ICollection<object> Values
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return m_Items.Values; }
        }

        public object this[string _key]
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return m_Items[_key]; }
            // Checks serializability, then key format, then value type; the first failing check
            // throws ArgumentException, and an existing key is overwritten.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (!IsSerializable(_key))
                {
                    throw new System.ArgumentException("key is not Serializable");
                }

                if (!LocalConfigStorageUtilities.IsValidKey(_key))
                {
                    throw new System.ArgumentException("key need format like Module1.SomeName");
                }

                if (!XmlSerialization.IsTypeSupported(value.GetType()))
                {
                    throw new System.ArgumentException("Object need to serializable", "value");
                }

                m_Items[_key] = value;
            }
        }

        #endregion

        #region ICollection<KeyValuePair<string,object>> Members

        /// <summary>
        /// Goes through the indexer, so it applies the same checks and overwrites an existing key
        /// instead of throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Add(System.Collections.Generic.KeyValuePair<string, object> _item)
        {
            this[_item.Key] = _item.Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Clear()
        {
            m_Items.Clear();
        }

        /// <summary>
        /// Matches on both key and value, using the value's default equality.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool Contains(System.Collections.Generic.KeyValuePair<string, object> _item)
        {
            return ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, object>>)m_Items).Contains(_item);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void CopyTo(System.Collections.Generic.KeyValuePair<string, object>[] _array, int _arrayIndex)
        {
            ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, object>>)m_Items).CopyTo(_array, _arrayIndex);
        }

        public int Count
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return m_Items.Count; }
        }

        public bool IsReadOnly
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, object>>)m_Items).IsReadOnly; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool Remove(System.Collections.Generic.KeyValuePair<string, object> _item)
        {
            return ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, object>>)m_Items).Remove(_item);
        }

        #endregion

        #region IEnumerable<KeyValuePair<string,object>> Members

        /// <summary>
        /// The lock covers creating the enumerator only, not the iteration that follows.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, object>> GetEnumerator()
        {
            return ((System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, object>>)m_Items).GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        [MethodImpl(MethodImplOptions.Synchronized)]
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((System.Collections.IEnumerable)m_Items).GetEnumerator();
        }

        #endregion

    }

}
