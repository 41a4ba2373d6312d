/*
 * Holds either one value or a list of values of T, chosen once by the multiple flag in a
 * constructor, and guards the stored value or list with one private lock. Reads through Value and
 * the indexer return clones, while setters, Add and Insert store the given reference itself. Each
 * change that stores or removes data raises ValuesChanged after the lock is released, so handlers
 * never run while it is held. List members on a single-value instance, and Value on a multiple
 * instance, throw InvalidOperationException; Clear works in both modes, and enumeration always
 * throws. The XML constructor reads the same Name, Multiple, Values and Value elements that
 * GetObjectData writes.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using NLog;


namespace Selrodex.Core
{
    /// <summary>
    /// General helper class for every definition.
    /// A definition variable is either multiple or unique.
    /// </summary>
    public class UniqueOrMultipleValues<T> : IList<T>, IXmlSerialization
        where T : class, IXmlSerialization, ICloneable
    {
        #region Members

        private static readonly ILogger m_Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Null unless the instance is multiple: both constructors create it only in that mode, so
        /// every list member checks IsMultiple before touching it.
        /// </summary>
        private List<T> m_InternalList;
        /// <summary>
        /// Used only when the instance is not multiple; null means no value, and Clear puts it back
        /// to null.
        /// </summary>
        private T m_UniqueValue;
        /// <summary>
        /// A private readonly object rather than this, so only this class's code can take this
        /// monitor.
        /// </summary>
        private readonly object m_Lock;

        #endregion

        #region ctor

        /// <summary>
        /// Create an instance of this.
        /// </summary>
        public UniqueOrMultipleValues(string _name, bool _isMultiple)
        {
            m_InternalList = null;
            m_UniqueValue = null;
            m_Lock = new object();

            Name = _name;
            IsMultiple = _isMultiple;

            // A single-value instance keeps the list null and never creates it later, because
            // IsMultiple has a private setter set only here.
            if (_isMultiple)
            {
                m_InternalList = new List<T>();
            }
        }

        /// <summary>
        /// Create an instance of this from xml.
        /// </summary>
        /// <param name="_objectData">An xml element.</param>
        /// <param name="_context">An unpacking context.</param>
        public UniqueOrMultipleValues(XmlElement _objectData, XmlSerializationContext _context)
        {
            m_InternalList = null;
            m_UniqueValue = null;
            m_Lock = new object();

            // Extract the name
            Name = _objectData["Name"].GetInnerTextAsValue(string.Empty);
            // This flag decides whether the Values list or the single Value element is read below.
            IsMultiple = _objectData["Multiple"].GetInnerTextAsValue(false);

            if (IsMultiple)
            {
                m_InternalList = new List<T>();

                var valuesElement = _objectData["Values"];
                // A missing Values element leaves an empty list rather than a null one.
                if (valuesElement != null)
                {
                    var children = valuesElement.ChildNodes;
                    // The foreach casts every child node to XmlElement, so a child that is not an
                    // element, such as a comment, throws InvalidCastException.
                    foreach (XmlElement child in children)
                    {
                        // The deserialized object is cast to T, so an element holding another type
                        // throws InvalidCastException and stops construction.
                        var unpackedValue = (T)XmlSerialization.Deserialize(child, _context);

                        m_InternalList.Add(unpackedValue);
                    }
                }
            }
            else
            {
                var valueElement = _objectData["Value"];
                // A missing Value element leaves m_UniqueValue null, the same state Clear
                // produces.
                if (valueElement != null)
                {
                    var unpackedValue = (T)XmlSerialization.Deserialize(valueElement, _context);
                    m_UniqueValue = unpackedValue;
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the name of the property.
        /// </summary>
        public string Name { get; private set; }
        /// <summary>
        /// Gets a value to know if this is multiple.
        /// </summary>
        public bool IsMultiple { get; private set; }
        /// <summary>
        /// Gets or sets the unique value.
        /// </summary>
        public T Value
        {
            get
            {
                // Checked outside the lock because IsMultiple cannot change after construction.
                if (IsMultiple)
                {
                    throw new InvalidOperationException("Trying to access (read) a multiple value" +
                                                        " as if it was an unique value.");
                }

                lock (m_Lock)
                {
                    // A clone is returned so changes made by the caller do not reach the stored
                    // value; a null value stays null, and the as cast gives null if Clone returns
                    // something that is not a T.
                    return m_UniqueValue?.Clone() as T;
                }
            }

            set
            {
                if (IsMultiple)
                {
                    throw new InvalidOperationException("Trying to access (write) a multiple value" +
                                                        " as if it was an unique value."); 
                }

                lock (m_Lock)
                {
                    // The reference is stored without cloning, so a caller that keeps it can still
                    // change the stored object, and no event reports that change.
                    m_UniqueValue = value;
                }

                // Raise the event without locking
                ValuesChanged.SafeRaiseEvent(this, new EventArgs());
            }
        }

        #endregion

        #region IList implementations

        /// <summary>
        /// IList Indexer access.
        /// </summary>
        /// <param name="_index">An index in the array.</param>
        /// <returns>An object in the list.</returns>
        public T this[int _index]
        {
            get
            {
                if (!IsMultiple)
                {
                    throw new InvalidOperationException("Trying to access (read) a unique value with" +
                                                        " and index."); 
                }

                lock (m_Lock)
                {
                    // The list throws ArgumentOutOfRangeException for an index outside 0 to Count
                    // - 1 before any clone is made; a stored null is returned as null.
                    return m_InternalList[_index]?.Clone() as T;
                }
            }

            set
            {
                if (!IsMultiple)
                {
                    throw new InvalidOperationException("Trying to access (write) a unique value with" +
                                                        " and index."); 
                }

                lock (m_Lock)
                {
                    // An out-of-range index throws here, so the exception escapes and no event is
                    // raised.
                    m_InternalList[_index] = value;
                }

                // Raise the event without locking
                ValuesChanged.SafeRaiseEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// IList method
        /// </summary>
        /// <param name="_item">An object.</param>
        /// <returns>The index of the object.</returns>
        int IList<T>.IndexOf(T _item)
        {
            if (!IsMultiple)
            {
                throw new InvalidOperationException("Trying to access (IndexOf) a unique value as if" +
                                                    " it was a multiple value."); 
            }

            lock (m_Lock)
            {
                // List.IndexOf uses the default equality of T against the stored references, so a
                // clone read through the indexer is found only if T overrides Equals.
                return m_InternalList.IndexOf(_item);
            }
        }

        /// <summary>
        /// IList method
        /// </summary>
        /// <param name="_index">An index</param>
        /// <param name="_item">An object</param>
        void IList<T>.Insert(int _index, T _item)
        {
            if (!IsMultiple)
            {
                throw new InvalidOperationException("Trying to access (Insert) in a unique value as if" +
                                                    " it was a multiple value."); 
            }

            lock (m_Lock)
            {
                // An index equal to Count appends; a larger one throws and raises no event.
                m_InternalList.Insert(_index, _item);
            }

            // Raise the event without locking
            ValuesChanged.SafeRaiseEvent(this, new EventArgs());
        }

        /// <summary>
        /// IList method
        /// </summary>
        /// <param name="_index">An index</param>
        void IList<T>.RemoveAt(int _index)
        {
            if (!IsMultiple)
            {
                throw new InvalidOperationException("Trying to access (RemoveAt) in a unique value as if" +
                                                    " it was a multiple value."); 
            }

            lock (m_Lock)
            {
                m_InternalList.RemoveAt(_index);
            }

            // Raise the event without locking
            ValuesChanged.SafeRaiseEvent(this, new EventArgs());
        }

        #endregion

        #region ICollection<T> members

        /// <summary>
        /// ICollection method
        /// </summary>
        public int Count
        {
            get
            {
                if (!IsMultiple)
                {
                    throw new InvalidOperationException("Trying to access (Count) in a unique value as if" +
                                                        " it was a multiple value.");
                }

                lock (m_Lock)
                {
                    return m_InternalList.Count;
                }
            }
        }

        /// <summary>
        /// ICollection method
        /// </summary>
        bool ICollection<T>.IsReadOnly
        {
            get
            {
                if (!IsMultiple)
                {
                    throw new InvalidOperationException("Trying to access (IsReadOnly) in a unique value as if" +
                                                        " it was a multiple value.");
                }

                lock (m_Lock)
                {
                    // Always false for a List<T>, so callers see the collection as writable.
                    return ((ICollection<T>)m_InternalList).IsReadOnly;
                }
            }
        }

        /// <summary>
        /// ICollection method
        /// </summary>
        /// <param name="_infoElement"></param>
        public void Add(T _infoElement)
        {
            // Raises ValuesChanged after every add, including when a null or duplicate item is
            // added.
            if (IsMultiple)
            {
                lock (m_Lock)
                {
                    m_InternalList.Add(_infoElement); 
                }

                // Raise the event without locking
                ValuesChanged.SafeRaiseEvent(this, new EventArgs());
            }
            else
            {
                throw new InvalidOperationException("Trying to access (Add) to an unique value as if" +
                                                    " it was a multiple value.");
            }
        }

        /// <summary>
        /// ICollection method
        /// </summary>
        public void Clear()
        {
            if (IsMultiple)
            {
                var clearWasCalled = false;
                lock (m_Lock)
                {
                    // An empty list is left alone and raises no event, so clearing twice raises it
                    // once.
                    if (m_InternalList.Count != 0)
                    {
                        m_InternalList.Clear();
                        clearWasCalled = true;
                    }
                }
                // Raise the event without locking
                if (clearWasCalled)
                {
                    ValuesChanged.SafeRaiseEvent(this, new EventArgs());
                }
            }
            else
            {
                // Unlike the other list members, Clear does not throw in single mode; it empties
                // the unique value instead.
                var clearWasCalled = false;
                lock (m_Lock)
                {
                    if (m_UniqueValue != null)
                    {
                        m_UniqueValue = null;
                        clearWasCalled = true;
                    }
                }

                // Raise the event without locking
                if (clearWasCalled)
                {
                    ValuesChanged.SafeRaiseEvent(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// ICollection method
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        bool ICollection<T>.Contains(T item)
        {
            if (!IsMultiple)
            {
                throw new InvalidOperationException("Trying to access (Contains) in a unique value as if" +
                                                    " it was a multiple value."); 
            }

            lock (m_Lock)
            {
                // Same equality rule as IndexOf: stored references are compared, so clones match
                // only through an overridden Equals.
                return m_InternalList.Contains(item);
            }
        }

        /// <summary>
        /// ICollection method
        /// </summary>
        /// <param name="_array"></param>
        /// <param name="_startArrayIndex"></param>
        void ICollection<T>.CopyTo(T[] _array, int _startArrayIndex)
        {
            if (!IsMultiple)
            {
                throw new InvalidOperationException("Trying to access (CopyTo) in a unique value as if" +
                                                    " it was a multiple value."); 
            }

            lock (m_Lock)
            {
                // Copies the stored references, not clones as the indexer does; an array too short
                // for Count items from this start throws partway, after filling the earlier slots.
                var i = _startArrayIndex;
                foreach (var item in m_InternalList)
                {
                    _array[i] = item;
                    ++i;
                }
            }
        }

        /// <summary>
        /// ICollection method
        /// </summary>
        /// <param name="_item"></param>
        /// <returns></returns>
        bool ICollection<T>.Remove(T _item)
        {
            if (!IsMultiple)
            {
                throw new InvalidOperationException("Trying to access (Remove) in a unique value as if" +
                                                    " it was a multiple value."); 
            }

            var wasRemoved = false;
            lock (m_Lock)
            {
                // List.Remove removes only the first matching item, so duplicates after it stay in
                // the list.
                wasRemoved = m_InternalList.Remove(_item);
            }

            // Raise the event without locking
            if (wasRemoved)
            {
                ValuesChanged.SafeRaiseEvent(this, new EventArgs());
            }

            // False when no item matched, in which case no event was raised.
            return wasRemoved;
        }

        /// <summary>
        /// IEnumerable method of ICollection
        /// </summary>
        /// <returns>An enumerator</returns>
        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            // Because both enumerators throw, foreach and LINQ over this instance fail; items are
            // read through Count and the indexer, each taking the lock separately, so another
            // thread can change the list between those calls.
            throw new InvalidOperationException("The use of this method is forbidden because it is" +
                                                " not thread safe.");
        }

        /// <summary>
        /// IEnumerable method of IEnumerable
        /// </summary>
        /// <returns>An enumerator</returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            throw new InvalidOperationException("The use of this method is forbidden because it is" +
                                                " not thread safe.");
        }

        #endregion

        #region Events
        /// <summary>
        /// Event raised when every values change.
        /// </summary>
        public event EventHandler<EventArgs> ValuesChanged;
        #endregion

        #region IXmlSerialization members
        /// <summary>
        /// Packs this into an xml element.
        /// </summary>
        /// <param name="_objectData">The xml element to use.</param>
        /// <param name="_context">The serialization context"/></param>
        public void GetObjectData(XmlElement _objectData, XmlSerializationContext _context)
        {
            // The lock is held for the whole write so the list cannot change while its items are
            // being serialized.
            lock (m_Lock)
            {
                var serializer = new SmartSerializer { Element = _objectData };

                serializer.SerializeValue(nameof(Name), Name);
                // Written under the same element names the XML constructor reads, so a packed
                // instance unpacks in the same mode.
                serializer.SerializeValue("Multiple", IsMultiple);

                if (IsMultiple)
                {
                    // The stored references themselves are serialized, not clones.
                    serializer.SerializeObjects("Values", m_InternalList);
                }
                else
                {
                    serializer.SerializeObject("Value", m_UniqueValue);
                }               
            }
        }
        #endregion
    }
}
