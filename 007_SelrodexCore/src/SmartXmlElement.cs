using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Selrodex.Core
{
    /// <summary>
    /// Implements a collection for easy xml manipulation of xmlElements showing multiple elements with the same name.
    /// </summary>
    [DebuggerDisplay("{DebuggerOutputString,nq}")]
    public class SmartXmlElement : IList<SmartXmlElement>
    {
        #region constants
        /// <summary>
        /// Element name used for nested lists inside an array element; the item helpers below
        /// refuse to mix it with other child names.
        /// </summary>
        public const string ArrayTwoDimName = "SubItems";
        #endregion

        #region internal members
        private XmlElement m_InternalElement;
        #endregion

        #region constructor
        /// <summary>
        /// Intializes a new instance of the <see cref="SmartXmlElement"/> class.
        /// </summary>
        /// <param name="_internalElement">The internal element.</param>
        public SmartXmlElement(XmlElement _internalElement)
        {
            // A null element is rejected here; the XmlNode overload also throws on cast when given
            // a non-element node such as text or a comment.
            m_InternalElement = _internalElement ?? throw new ArgumentNullException(nameof(_internalElement));
        }

        public SmartXmlElement(XmlNode _internalNode) : this((XmlElement)_internalNode)
        {
            // nothing here
        }
        #endregion

        #region IList interface

        /// <summary>
        /// Determines the index of a specific item in the <see cref="T:System.Collections.Generic.IList`1" />.
        /// </summary>
        /// <param name="_item">The object to locate in the <see cref="T:System.Collections.Generic.IList`1" />.</param>
        /// <returns>
        /// The index of <paramref name="_item" /> if found in the list; otherwise, -1.
        /// </returns>
        public int IndexOf(SmartXmlElement _item) => m_InternalElement.ChildNodes.Cast<XmlNode>().ToList()
            .IndexOf(_item.InternalXmlElement);

        /// <summary>
        /// Inserts an item to the <see cref="T:System.Collections.Generic.IList`1" /> at the specified index.
        /// </summary>
        /// <param name="_index">The zero-based index at which <paramref name="_item" /> should be inserted.</param>
        /// <param name="_item">The object to insert into the <see cref="T:System.Collections.Generic.IList`1" />.</param>
        public void Insert(int _index, SmartXmlElement _item) =>
            m_InternalElement.InsertBefore(_item.InternalXmlElement, m_InternalElement.ChildNodes[_index]);

        /// <summary>
        /// Removes the <see cref="T:System.Collections.Generic.IList`1" /> item at the specified index.
        /// </summary>
        /// <param name="_index">The zero-based index of the item to remove.</param>
        public void RemoveAt(int _index) => m_InternalElement.RemoveChild(m_InternalElement.ChildNodes[_index]);

        /// <summary>
        /// Gets the <see cref="SmartXmlElement"/> at the specified _index.
        /// </summary>
        public SmartXmlElement this[int _index]
        {
            get
            {
                // Checked here, unlike Insert and RemoveAt, which depend on the XmlNode calls to
                // fail on a bad index.
                if (_index < 0 || _index >= m_InternalElement.ChildNodes.Count)
                {
                    throw new ArgumentOutOfRangeException(nameof(_index), "_index is invalid");
                }
                // A new wrapper is made on each access, so two reads of the same index give
                // different SmartXmlElement objects over one node.
                return new SmartXmlElement(m_InternalElement.ChildNodes[_index]);
            }
            set
            {
                if (_index < 0 || _index >= m_InternalElement.ChildNodes.Count)
                {
                    throw new ArgumentOutOfRangeException(nameof(_index), "_index is invalid");
                }

                m_InternalElement.ReplaceChild(value.InternalXmlElement, m_InternalElement.ChildNodes[_index]);
            }
        }

        /// <summary>
        /// Adds an item to the <see cref="T:System.Collections.Generic.ICollection`1" />.
        /// </summary>
        /// <param name="_item">The object to add to the <see cref="T:System.Collections.Generic.ICollection`1" />.</param>
        public void Add(SmartXmlElement _item)
        {
            // Create a new element with the correct name
            SmartXmlElement newElement = AppendElement(_item.InternalXmlElement.Name);

            // Replace it with the proper element
            m_InternalElement.ReplaceChild(_item.InternalXmlElement, newElement.InternalXmlElement);
        }

        /// <summary>
        /// Removes all items from the <see cref="T:System.Collections.Generic.ICollection`1" />.
        /// </summary>
        public void Clear() => m_InternalElement.RemoveAll();

        /// <summary>
        /// Determines whether the <see cref="T:System.Collections.Generic.ICollection`1" /> contains a specific value.
        /// </summary>
        /// <param name="_item">The object to locate in the <see cref="T:System.Collections.Generic.ICollection`1" />.</param>
        /// <returns>
        /// true if <paramref name="_item" /> is found in the <see cref="T:System.Collections.Generic.ICollection`1" />; otherwise, false.
        /// </returns>
        public bool Contains(SmartXmlElement _item) => XmlUtilities.Contains(m_InternalElement, _item.InternalXmlElement);

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="_array">The array.</param>
        /// <param name="_arrayIndex">Index of the array.</param>
        public void CopyTo(SmartXmlElement[] _array, int _arrayIndex) => m_InternalElement.ChildNodes.Cast<XmlNode>()
            .Select(_node => new SmartXmlElement(_node))
            .ToList()
            .CopyTo(_array, _arrayIndex);

        /// <summary>
        /// Gets a value indicating whether this instance is read only.
        /// Always false
        /// </summary>
        /// <value><c>true</c> if this instance is read only; otherwise, <c>false</c>.</value>
        public bool IsReadOnly => false;

        /// <summary>
        /// Removes the first occurrence of a specific object from the <see cref="T:System.Collections.Generic.ICollection`1" />.
        /// </summary>
        /// <param name="_item">The object to remove from the <see cref="T:System.Collections.Generic.ICollection`1" />.</param>
        /// <returns>
        /// true if <paramref name="_item" /> was successfully removed from the <see cref="T:System.Collections.Generic.ICollection`1" />; otherwise, false. This method also returns false if <paramref name="_item" /> is not found in the original <see cref="T:System.Collections.Generic.ICollection`1" />.
        /// </returns>
        public bool Remove(SmartXmlElement _item)
        {
            // Reuses the reference match from IndexOf, so an equal-looking but different node is
            // not found and false is returned.
            int index = IndexOf(_item);
            if (index < 0 || index >= m_InternalElement.ChildNodes.Count)
            {
                return false;
            }
            m_InternalElement.RemoveChild(m_InternalElement.ChildNodes[index]);
            return true;
        }

        /// <summary>Returns an enumerator that iterates through the collection.</summary>
        /// <returns>A <see cref="T:System.Collections.Generic.IEnumerator`1" /> that can be used to iterate through the collection.</returns>
        public IEnumerator<SmartXmlElement> GetEnumerator()
        {
            // Casts every child to XmlElement, so enumeration throws if the element has text or
            // comment children.
            foreach (XmlElement currentElement in m_InternalElement)
            {
                yield return new SmartXmlElement(currentElement);
            }
        }

        /// <summary>Returns an enumerator that iterates through a collection.</summary>
        /// <returns>An <see cref="T:System.Collections.IEnumerator" /> object that can be used to iterate through the collection.</returns>
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        #endregion

        #region properties

        /// <summary>
        /// Gets the internal XML element.
        /// </summary>
        /// <value>
        /// The internal XML element.
        /// </value>
        public XmlElement InternalXmlElement => m_InternalElement;

        /// <summary>
        /// Counts all child nodes, not only elements.
        /// </summary>
        public int Count => m_InternalElement.ChildNodes.Count;
        #endregion properties
        
        #region public methods

        /// <summary>
        /// Adds the element to the m_InternalElement. The new created element
        /// takes the same name as the _name in parameter
        /// </summary>
        /// <param name="_name">Name of the element to create</param>
        public SmartXmlElement AppendElement(string _name) =>
            new SmartXmlElement(m_InternalElement.AppendChild(m_InternalElement.OwnerDocument.CreateElement(_name,
                m_InternalElement.NamespaceURI)));

        /// <summary>
        /// Removes the given element name
        /// </summary>
        /// <param name="_name">Element name to remove</param>
        public void RemoveElement(string _name) => XmlUtilities.RemoveElement(m_InternalElement, _name);
        #endregion

        #region value access methods

        /// <summary>
        /// Returns the text contained within the _nodeName item. Returns string.empty by default.
        /// </summary>
        public string GetValue(string _nodeName) => XmlGetUtilities.GetValue(m_InternalElement, _nodeName);

        /// <summary>
        /// Returns the text contained within the _nodeName item not found returns _defaultValue
        /// </summary>
        public string GetValue(string _nodeName, string _defaultValue) => XmlGetUtilities.GetValue(m_InternalElement, _nodeName, _defaultValue);

        /// <summary>
        /// Text of this element itself rather than of a named child.
        /// </summary>
        public string GetValue() => XmlGetUtilities.GetValue(m_InternalElement);

        /// <summary>
        /// Sets the value.
        /// </summary>
        /// <param name="_nodeName">Name of the _node.</param>
        /// <param name="_newValue">The _new value.</param>
        public void SetValue(string _nodeName, string _newValue) => XmlSetUtilities.SetValue(m_InternalElement, _nodeName, _newValue);

        /// <summary>
        /// Sets the value.
        /// </summary>
        /// <param name="_newValue">The _new value.</param>
        public void SetValue(string _newValue) => XmlSetUtilities.SetValue(m_InternalElement, _newValue);

        /// <summary>
        /// Gets the value as an object.
        /// </summary>
        /// <param name="_nodeName">Name of the _node.</param>
        /// <returns></returns>
        public object GetValueAsObject(string _nodeName) => XmlGetUtilities.GetObject(m_InternalElement, _nodeName);

        /// <summary>
        /// Sets the value from object.
        /// </summary>
        /// <param name="_nodeName">Name of the _node.</param>
        /// <param name="_value">The _value.</param>
        public void SetValueFromObject(string _nodeName, object _value) => XmlSetUtilities.SetObject(m_InternalElement, _nodeName, _value,
            null,
            true);

        /// <summary>
        /// Gets the value as a given type. Default return value is _defaultValue.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public T GetValueAs<T>(string _nodeName, T _defaultValue) => XmlGetUtilities.GetValueAs<T>(m_InternalElement, _nodeName, _defaultValue);

        public T GetValueAs<T>(T _defaultValue) => XmlGetUtilities.GetValueAs<T>(m_InternalElement, _defaultValue);

        public void SetValueAs<T>(string _nodeName, T _value) => XmlSetUtilities.SetValueAs<T>(m_InternalElement, _nodeName, _value);

        public void SetValueAs<T>(T _value) => XmlSetUtilities.SetValueAs<T>(m_InternalElement, _value);

        /// <summary>
        /// Gets the attribute.
        /// </summary>
        /// <param name="_attributeName">Name of the _attribute.</param>
        /// <returns></returns>
        public string GetAttribute(string _attributeName) => XmlSerialization.GetXmlAttributeValue(m_InternalElement, _attributeName, null);

        /// <summary>
        /// Sets the attribute.
        /// </summary>
        /// <param name="_attributeName">Name of the _attribute.</param>
        /// <param name="_value">The _value.</param>
        public void SetAttribute(string _attributeName, string _value) => XmlSerialization.SetXmlAttributeValue(m_InternalElement, _attributeName,
            null, _value);

        #endregion

        #region item manipulation

        /// <summary>
        /// Adds a child element <subItem> and returns it
        /// </summary>
        public SmartXmlElement AddItem() => new SmartXmlElement(XmlUtilities.AddItem(m_InternalElement));

        /// <summary>
        /// Removes an item at the specified index. (<subItem>)
        /// </summary>
        /// <param name="_index">The index.</param>
        public void RemoveItem(int _index) => RemoveAt(_index);

        /// <summary>
        /// Adds the a <subitems> element
        /// </summary>
        public SmartXmlElement AddSubList()
        {
            // Only checks the first child, so the list is assumed to be all SubItems or none; an
            // empty element always passes.
            if (m_InternalElement.FirstChild != null &&
                m_InternalElement.FirstChild.Name != ArrayTwoDimName)
            {
                throw new InvalidOperationException("The child name doesn't follow the name convention for an array");
            }
            return AddElement(ArrayTwoDimName);
        }

        /// <summary>
        /// Removes the sub list at the specified index.<subItems>
        /// </summary>
        /// <param name="_index">The index.</param>
        public void RemoveSubList(int _index)
        {
            if (m_InternalElement.FirstChild != null && m_InternalElement.FirstChild.Name != ArrayTwoDimName)
            {
                throw new InvalidOperationException("The child name doesn't follow the name convention for an array");
            }

            RemoveAt(_index);
        }

        /// <summary>
        /// Inserts the item at the specified index.<subItem>
        /// </summary>
        /// <param name="_index">The index.</param>
        public void InsertItem(int _index) => InsertElement(GetSubItemName(), _index);

        /// <summary>
        /// Inserts the sub list at the specified index.<subItems>
        /// </summary>
        /// <param name="_index">The index.</param>
        public void InsertSubList(int _index)
        {
            if (m_InternalElement.FirstChild != null && m_InternalElement.FirstChild.Name != ArrayTwoDimName)
            {
                throw new InvalidOperationException("The child name doesn't follow the name convention for an array");
            }
            InsertElement(ArrayTwoDimName, _index);
        }
        #endregion item manipulation

        #region search

        /// <summary>
        /// Finds a node based a hierarchy of node names Ex.: Grandparent, Parent, Child
        /// </summary>
        /// <param name="_elementNames">Element names.</param>
        /// <returns></returns>
        public SmartXmlElement TryGetChildNode(params string[] _elementNames)
        {
            // Walks one name per level; an empty or null name, or a missing level, ends the search
            // with null.
            SmartXmlElement findElement = this;
            int i = 0;

            while (i < _elementNames.Length && findElement != null)
            {
                string currentName = _elementNames[i];

                if (!string.IsNullOrEmpty(currentName))
                {
                    // Uses the string indexer, so a name may itself contain backslash-separated
                    // path parts.
                    findElement = findElement[_elementNames[i]];
                    i++;
                }

                else
                {
                    findElement = null;
                }
            }
            return findElement;
        }

        /// <summary>
        /// Finds the children elements attribute names matching the attribute value.
        /// </summary>
        /// <param name="_name">Name of the _name.</param>
        /// <param name="_value">The _value.</param>
        /// <returns></returns>
        public IList<SmartXmlElement> FindChildrenByAttribute(string _name, string _value)
        {
            IList<SmartXmlElement> out_Elements = new List<SmartXmlElement>();
            foreach (SmartXmlElement child in this)
            {
                // Despite the method name, compares the text of the child element named _name with
                // _value, not an XML attribute.
                if (_value == child.GetValue(_name))
                {
                    out_Elements.Add(child);
                }
            }
            return out_Elements;
        }

        /// <summary>
        /// Gets the <see cref="SmartXmlElement"/> with the specified _name.
        /// </summary>
        public SmartXmlElement this[string _name]
        {
            get
            {
                // A backslash path such as "A\B\C" is resolved one level at a time; empty parts
                // are dropped, so "A\\B" behaves like "A\B".
                if (_name.Contains("\\"))
                {
                    string[] splitedStrings = _name.Split(new string[] { "\\"}, StringSplitOptions.RemoveEmptyEntries);
                    // A path that reduces to a single part, such as "A\", returns null rather than
                    // looking up "A".
                    if (splitedStrings.Length > 1 &&
                        m_InternalElement[splitedStrings[0]] != null)
                    {
                        return this[splitedStrings[0]][string.Join("\\", splitedStrings, 1, splitedStrings.Length - 1)];
                    }
                    return null;
                }
                // XmlElement's string indexer returns the first child element with that name, or
                // null.
                XmlElement subElement = m_InternalElement[_name];
                return subElement != null ? new SmartXmlElement(subElement) : null;
            }
        }
        #endregion search

        #region utilities

        /// <summary>
        /// Gets the name of the sub item.
        /// </summary>
        /// <returns></returns>
        string GetSubItemName()
        {
            // For SubItems elements the name comes from the nearest ancestor that is not SubItems,
            // so nested lists share the outer list's item name.
            string subItemName = string.Empty;

            // Check if this instance is a SubItems
            if (m_InternalElement.Name == ArrayTwoDimName)
            {
                // Search for the parent name that is not a SubItems
                XmlNode currentNode = m_InternalElement.ParentNode;
                // Climbs out of any number of nested SubItems levels.
                while (currentNode != null && currentNode.Name == ArrayTwoDimName)
                {
                    currentNode = currentNode.ParentNode;
                }

                // if the parent name is not null, it is the new name
                if (currentNode != null)
                {
                    subItemName = currentNode.Name;
                }
            }
            // if it's not, it's a SubItem
            else
            {
                subItemName = m_InternalElement.Name;
            }
             
            // if the name is found simply return it
            return XmlUtilities.GetSubItemName(subItemName);
        }

        /// <summary>
        /// Adds the element.
        /// </summary>
        SmartXmlElement AddElement(string _name) =>
            new SmartXmlElement(m_InternalElement.AppendChild(m_InternalElement.OwnerDocument.CreateElement(_name,
                m_InternalElement.NamespaceURI)));

        /// <summary>
        /// Inserts the element.
        /// </summary>
        void InsertElement(string _name, int _index)
        {
            // Zero is allowed; only negative indexes are rejected.
            if (_index < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(_index), "_index needs to be greater than 0");
            }

            // Within range, the new element goes before the node currently at _index.
            if (_index < m_InternalElement.ChildNodes.Count)
            {
                m_InternalElement.InsertBefore(
                    m_InternalElement.OwnerDocument.CreateElement(_name, m_InternalElement.NamespaceURI),
                    m_InternalElement.ChildNodes[_index]);
            }
            else
            {
                // if the index is greater, we simply append at the end until we found the good spot.
                int index = m_InternalElement.ChildNodes.Count;
                // Indexing one past the end yields null, so the first loop pass always appends.
                XmlNode currentNode = m_InternalElement.ChildNodes[index];
                // Pads with new elements up to _index; for example Count 2 and _index 4 appends
                // three elements so the last one sits at index 4.
                do
                {
                    if (currentNode == null)
                    {
                        m_InternalElement.AppendChild(
                                        m_InternalElement.OwnerDocument.CreateElement(_name,
                                                                                      m_InternalElement.NamespaceURI));
                        index++;
                    }

                } while (index <= _index);
            }
        }
        #endregion utilities

        #region debugger helpers
        /// <summary>
        /// Reparsed through XElement only to get indented output in the debugger.
        /// </summary>
        string DebuggerOutputString => XElement.Parse(InternalXmlElement.OuterXml).ToString();
        #endregion
    }
}
