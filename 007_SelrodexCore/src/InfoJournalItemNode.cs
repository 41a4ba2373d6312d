/*
 * Maps category names to UniqueOrMultipleValues<InfoJournalInfoElement> lists for one journal item
 * identified by ItemKey, backed by a private Dictionary. Each call that changes the node through
 * the indexer, Add, Clear or either Remove raises NodeChanged with the ItemKey. Each stored
 * category has OnCategoriesValuesChanged attached to its ValuesChanged, so changes inside a
 * category are also reported as NodeChanged. Most IDictionary members are implemented explicitly
 * and forward to the dictionary, so they are reachable only through the interface. The XML
 * constructor and GetObjectData read and write the same Name and Categories layout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using NLog;

namespace Selrodex.Core
{
    /// <summary>
    /// A node containing head, body and tail categories with lists of values.
    /// </summary>
    public class InfoJournalItemNode : 
        IDictionary<string, UniqueOrMultipleValues<InfoJournalInfoElement>>, 
        IXmlSerialization
    {
        /// <summary>
        /// Used only to log categories skipped while loading from XML.
        /// </summary>
        private static readonly Logger m_Logger = LogManager.GetCurrentClassLogger();
        private Dictionary<string, UniqueOrMultipleValues<InfoJournalInfoElement>> m_InternalNode = new Dictionary<string, UniqueOrMultipleValues<InfoJournalInfoElement> >();

        /// <summary>
        /// A node built this way starts with no categories.
        /// </summary>
        public InfoJournalItemNode(string _NodeItemKey)
        {
            ItemKey = _NodeItemKey;
        }

        public InfoJournalItemNode(XmlElement _objectData, XmlSerializationContext _context)
        {
            // ItemKey comes from the Name child, with string.Empty passed as the fallback value.
            ItemKey = XmlSerialization.GetInnerTextAsValue(_objectData["Name"], string.Empty);

            XmlElement categoriesElement = _objectData["Categories"];
            if (categoriesElement != null)
            {
                // Each category is loaded inside its own try block. A bad category, or one whose
                // Name repeats an earlier one and makes Add throw, is logged and skipped while the
                // rest still load.
                foreach (XmlElement categoryElement in categoriesElement.ChildNodes)
                {
                    try
                    {
                        UniqueOrMultipleValues<InfoJournalInfoElement> valuesItem =
                                       XmlSerialization.DeserializeObjectFromXml<UniqueOrMultipleValues<InfoJournalInfoElement>>(categoryElement, _context);
                        valuesItem.ValuesChanged += OnCategoriesValuesChanged;
                        // The key is the category's own Name, not the element name, so a category
                        // that was stored under a different key before saving comes back under its
                        // Name.
                        m_InternalNode.Add(valuesItem.Name, valuesItem);
                    }
                    catch (Exception ex)
                    {
                        string errMsg;
                        XmlElement nameElement = categoryElement["Name"];
                        if (nameElement != null)
                        {
                            string name = XmlSerialization.GetInnerTextAsValue(nameElement, string.Empty);
                            errMsg = $"Error while deserializing {nameof(InfoJournalItemNode)}. Skipping one category ({name}) of one item ({ItemKey}).";
                        }
                        else
                        {
                            errMsg = $"Error while deserializing {nameof(InfoJournalItemNode)}. Skipping one category of one item ({ItemKey}).";
                        }
                        UtilitiesExtension.LogException(m_Logger, errMsg, ex);
                    }
                }
            }
        }

        /// <summary>
        /// The specific key of this item. The item is a node contains categories of values list.
        /// </summary>
        public string ItemKey { get; private set; }

        /// <summary>
        /// Gets or sets the values of a category for this item.
        /// </summary>
        public UniqueOrMultipleValues<InfoJournalInfoElement> this[string _categoryValuesKey]
        {
            set
            {
                // The setter reads the existing entry first; a key that is not present is added.
                UniqueOrMultipleValues<InfoJournalInfoElement> existing;
                bool exists = m_InternalNode.TryGetValue(_categoryValuesKey, out existing);
                // Storing the same instance again does nothing and raises no event. Only a new key
                // or a different value swaps the handler subscription and raises NodeChanged.
                if (!exists || existing != value)
                {
                    // For an absent key TryGetValue leaves existing null, so there is nothing to
                    // detach.
                    if (existing != null)
                    {
                        existing.ValuesChanged -= OnCategoriesValuesChanged;
                    }

                    // A null value is stored as an entry but gets no handler.
                    if (value != null)
                    {
                        value.ValuesChanged += OnCategoriesValuesChanged;
                    }

                    m_InternalNode[_categoryValuesKey] = value;
                    NodeChanged.SafeRaiseEvent(this, new ItemChangedEventArgs<string>(ItemKey));
                }
            }
            get
            {
                // Unlike Dictionary, a missing key yields null instead of throwing.
                if (m_InternalNode.ContainsKey(_categoryValuesKey))
                {
                    return m_InternalNode[_categoryValuesKey];
                }
                return null;
            }
        }

        #region IDictionary<string, UniqueOrMultipleValues<InfoJournalInfoElement>> Members

        /// <summary>
        /// Get the dictionary of categories of values for this item
        /// </summary>
        ICollection<string> IDictionary<string, UniqueOrMultipleValues<InfoJournalInfoElement>>.Keys
        {
            get { return m_InternalNode.Keys; }
        }

        ICollection<UniqueOrMultipleValues<InfoJournalInfoElement>> IDictionary<string, UniqueOrMultipleValues<InfoJournalInfoElement>>.Values
        {
            get { return m_InternalNode.Values; }
        }


        /// <summary>
        /// Adds a new caregory of values to the item
        /// </summary>
        /// <param name="_key">The category key</param>
        /// <param name="_value">The category values</param>
        public void Add(string _key, UniqueOrMultipleValues<InfoJournalInfoElement> _value)
        {
            // A null _value throws NullReferenceException here, and a duplicate key makes
            // Dictionary.Add throw ArgumentException; in both cases NodeChanged is not raised.
            _value.ValuesChanged += OnCategoriesValuesChanged;
            m_InternalNode.Add(_key, _value);
            NodeChanged.SafeRaiseEvent(this, new ItemChangedEventArgs<string>(ItemKey));
        }

        void ICollection<KeyValuePair<string, UniqueOrMultipleValues<InfoJournalInfoElement>>>.Add(KeyValuePair<string, UniqueOrMultipleValues<InfoJournalInfoElement>> _item)
        {
            Add(_item.Key, _item.Value);
        }

        /// <summary>
        /// Clear the values entries of all categories of the item
        /// </summary>
        public void Clear()
        {
            // Categories stay in the node with their keys; only their values are cleared. The node
            // raises one NodeChanged of its own after the loop, on top of anything the categories
            // report through ValuesChanged.
            foreach (var valueCategory in m_InternalNode.Values)
            {
                valueCategory.Clear();
            }

            NodeChanged.SafeRaiseEvent(this, new ItemChangedEventArgs<string>(ItemKey));
        }

        bool ICollection<KeyValuePair<string, UniqueOrMultipleValues<InfoJournalInfoElement>>>.Contains(KeyValuePair<string, UniqueOrMultipleValues<InfoJournalInfoElement>> _item)
        {
            // Matches both key and value through the dictionary's own pair lookup.
            return m_InternalNode.Contains(_item);
        }

        bool IDictionary<string, UniqueOrMultipleValues<InfoJournalInfoElement>>.ContainsKey(string _key)
        {
            return m_InternalNode.ContainsKey(_key);
        }

        /// <summary>
        ///  Count of categories
        /// </summary>
        int ICollection<KeyValuePair<string, UniqueOrMultipleValues<InfoJournalInfoElement>>>.Count
        {
            get { return m_InternalNode.Count; }
        }

        bool ICollection<KeyValuePair<string, UniqueOrMultipleValues<InfoJournalInfoElement>>>.IsReadOnly
        {
            // Forwards to the dictionary, which reports false.
            get { return ((ICollection<KeyValuePair<string, UniqueOrMultipleValues<InfoJournalInfoElement>>>)m_InternalNode).IsReadOnly; }
        }

        void ICollection<KeyValuePair<string, UniqueOrMultipleValues<InfoJournalInfoElement>>>.CopyTo(
                               KeyValuePair<string, UniqueOrMultipleValues<InfoJournalInfoElement>>[] _array, int _startArrayIndex)
        {
            // Copies in the dictionary's enumeration order without checking space first, so an
            // array that is too short throws IndexOutOfRangeException after filling what fits.
            int arrayIndex = _startArrayIndex;
            foreach (KeyValuePair<string, UniqueOrMultipleValues<InfoJournalInfoElement>> pair in m_InternalNode)
            {
                _array[arrayIndex] = pair;
                arrayIndex++;
            }
        }

        IEnumerator<KeyValuePair<string, UniqueOrMultipleValues<InfoJournalInfoElement>>> IEnumerable<KeyValuePair<string, UniqueOrMultipleValues<InfoJournalInfoElement>>>.GetEnumerator()
        {
            return ((IEnumerable<KeyValuePair<string, UniqueOrMultipleValues<InfoJournalInfoElement>>>)m_InternalNode).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable)m_InternalNode).GetEnumerator();
        }

        bool IDictionary<string, UniqueOrMultipleValues<InfoJournalInfoElement>>.Remove(string _key)
        {
            // A missing key returns false without an event. Otherwise the handler is detached
            // before removal, so the removed category no longer reaches this node.
            if (m_InternalNode.ContainsKey(_key))
            {
                m_InternalNode[_key].ValuesChanged -= OnCategoriesValuesChanged;
                m_InternalNode.Remove(_key);
                NodeChanged.SafeRaiseEvent(this, new ItemChangedEventArgs<string>(ItemKey));
                return true;
            }
            return false;
        }

        bool ICollection<KeyValuePair<string, UniqueOrMultipleValues<InfoJournalInfoElement>>>.Remove(KeyValuePair<string, UniqueOrMultipleValues<InfoJournalInfoElement>> _item)
        {
            // The stored category is detached after removal so it stops raising NodeChanged here.
            UniqueOrMultipleValues<InfoJournalInfoElement> removed;
            // The instance is captured before removal because it can no longer be looked up
            // afterwards. Removing the pair succeeds only when both key and value match.
            m_InternalNode.TryGetValue(_item.Key, out removed);
            bool result = ((ICollection<KeyValuePair<string, UniqueOrMultipleValues<InfoJournalInfoElement>>>)m_InternalNode).Remove(_item);
            if (result)
            {
                if (removed != null)
                {
                    removed.ValuesChanged -= OnCategoriesValuesChanged;
                }
                NodeChanged.SafeRaiseEvent(this, new ItemChangedEventArgs<string>(ItemKey));
            }
            return result;
        }

        bool IDictionary<string, UniqueOrMultipleValues<InfoJournalInfoElement>>.TryGetValue(string _key, out UniqueOrMultipleValues<InfoJournalInfoElement> _value)
        {
            return m_InternalNode.TryGetValue(_key, out _value);
        }
        #endregion

        /// <summary>
        /// Raised when a category or one of its values changes.
        /// </summary>
        public event EventHandler<ItemChangedEventArgs<string>> NodeChanged;

        #region IXmlSerialization Members

        public void GetObjectData(XmlElement _objectData, XmlSerializationContext _context)
        {
            XmlDocument myDocument = _objectData.OwnerDocument;

            // The layout written here (Name, then Categories with one Category element per entry)
            // is what the XML constructor reads back.
            _objectData.AppendChild(myDocument.CreateElement("Name", _objectData.NamespaceURI)).InnerText = XmlSerialization.GetValueAsString(ItemKey);

            XmlElement categoriesElement = myDocument.CreateElement("Categories", _objectData.NamespaceURI);

            foreach (var catItem in m_InternalNode)
            {
                XmlElement categoryElement = myDocument.CreateElement("Category", _objectData.NamespaceURI);
                // Only catItem.Value is written; the dictionary key itself is not stored.
                XmlSerialization.SerializeObjectAsXml(catItem.Value, categoryElement, _context);
                categoriesElement.AppendChild(categoryElement);
            }

            _objectData.AppendChild(categoriesElement);
        }

        #endregion

        /// <summary>
        /// A value changed within one of the categories; head, body or tail.
        /// </summary>
        private void OnCategoriesValuesChanged(object sender, EventArgs e)
        {
            // Sender and arguments are ignored, so listeners learn only that something under
            // ItemKey changed, not which category changed.
            NodeChanged.SafeRaiseEvent(this, new ItemChangedEventArgs<string>(ItemKey));
        }
    }
}
