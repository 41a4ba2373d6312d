/*
 * Writes values and objects as XML child elements under a current element, caching that element's
 * document and namespace so new elements are created in the same document and namespace. The
 * Element setter refreshes the cache, and GetSubSerializer appends a child and returns a new
 * instance positioned on it. Object writers pass each child to XmlSerialization.Serialize with a
 * context derived from the caller's, and value writers store text from
 * XmlSerialization.GetValueAsString. Collection writers wrap their items in a container named
 * after the property, with item names from XmlUtilities.GetSubItemName. Element must be set before
 * any other call.
 */
using System.Collections.Generic;
using System.Xml;

namespace Selrodex.Core
{
    /// <summary>
    /// Slight modification to the smart xml document to avoid always passing in the 
    /// element and NamespaceURI
    /// </summary>
    public class SmartSerializer
    {
        #region private member
        private XmlElement m_Element;
        private XmlDocument m_Document;
        private string m_NamespaceURI;
        #endregion

        #region property
        /// <summary>
        /// Gets the current element.
        /// </summary>
        /// <value>
        /// The current element.
        /// </value>
        public XmlElement Element
        {
            get
            {
                return m_Element;
            }
            set
            {
                // Refreshes the cache only when the reference changes, so assigning the same
                // element again skips the lookup.
                if (value != m_Element)
                {
                    m_Element = value;
                    UpdateCachedProperties();
                }
            }
        }

        /// <summary>
        /// Gets the sub serializer.
        /// </summary>
        /// <param name="_name">The name.</param>
        /// <returns></returns>
        public SmartSerializer GetSubSerializer(string _name)
        {
            // The initializer sets the fields directly and bypasses the Element setter, so the
            // copied document and namespace are used as they are. The child is appended at once,
            // even if nothing is written to it later.
            return new SmartSerializer
            {
                m_Element = (XmlElement)m_Element.AppendChild(m_Document.CreateElement(_name, m_NamespaceURI)),
                m_Document = m_Document,
                m_NamespaceURI = m_NamespaceURI
            };
        }
        #endregion

        #region serialization methods
        public void SerializeObject(string _propertyName, object _property)
        {
            // Defaults: no parent context, and the root type flag set to true.
            SerializeObject(_propertyName, _property, null);
        }

        public void SerializeObject(string _propertyName, object _property, XmlSerializationContext _context)
        {
            SerializeObject(_propertyName, _property, _context, true);
        }

        public void SerializeObject(string _propertyName, object _property, XmlSerializationContext _context, bool _isRootTypeSerialized)
        {
            XmlElement childElement = m_Document.CreateElement(_propertyName, m_NamespaceURI);
            // Each call builds a fresh context around the caller's, so setting
            // IsRootTypeSerialized here applies to a new object and not to the passed context
            // object.
            XmlSerializationContext subContext = new XmlSerializationContext(_context)
                { IsRootTypeSerialized = _isRootTypeSerialized };
            XmlSerialization.Serialize(_property, childElement, subContext);
            // The child is attached only after Serialize returns, so an exception leaves the
            // current element unchanged.
            m_Element.AppendChild(childElement);
        }

        public void SerializeObjects<T>(string _propertyName, IEnumerable<T> _property)
        {
            SerializeObjects(_propertyName, _property, null);
        }

        public void SerializeObjects<T>(string _propertyName, IEnumerable<T> _property, XmlSerializationContext _context)
        {
            SerializeObjects(_propertyName, _property, _context, true);
        }

        public void SerializeObjects<T>(string _propertyName, IEnumerable<T> _property, XmlSerializationContext _context, bool _isRootTypeSerialized)
        {
            // Every item gets the same sub-item name and shares one context, and an empty sequence
            // still writes an empty container element.
            string subItemName = XmlUtilities.GetSubItemName(_propertyName);
            XmlElement childElement = m_Document.CreateElement(_propertyName, m_NamespaceURI);
            XmlSerializationContext subContext = new XmlSerializationContext(_context)
            {
                IsRootTypeSerialized = _isRootTypeSerialized
            };
            foreach (T currentValue in _property)
            {
                SerializeSubItemObject(childElement, subItemName, currentValue, subContext);
            }
            m_Element.AppendChild(childElement);
        }
        #endregion

        #region value methods
        public void SerializeValue<T>(string _propertyName, T _property)
        {
            XmlElement childElement = m_Document.CreateElement(_propertyName, m_NamespaceURI);
            // A value becomes the element's text, while an object is handed to Serialize to build
            // the child's content.
            childElement.InnerText = XmlSerialization.GetValueAsString(_property);
            m_Element.AppendChild(childElement);
        }

        public void SerializeValues<T>(string _propertyName, IEnumerable<T> _property)
        {
            string subItemName = XmlUtilities.GetSubItemName(_propertyName);
            XmlElement childElement = m_Document.CreateElement(_propertyName, m_NamespaceURI);
            foreach (T currentValue in _property)
            {
                SerializeSubItemValue(childElement, subItemName, currentValue);
            }
            m_Element.AppendChild(childElement);
        }

        private void SerializeSubItemValue<T>(XmlElement _element, string _subItemName, T _subItem)
        {
            XmlElement childElement = m_Document.CreateElement(_subItemName, m_NamespaceURI);
            childElement.InnerText = XmlSerialization.GetValueAsString(_subItem);
            _element.AppendChild(childElement);
        }

        private void SerializeSubItemObject(XmlElement _element, string _subItemName, object _subItem, XmlSerializationContext _context)
        {
            XmlElement childElement = m_Document.CreateElement(_subItemName, m_NamespaceURI);
            XmlSerialization.Serialize(_subItem, childElement, _context);
            _element.AppendChild(childElement);
        }
        #endregion

        #region others
        private void UpdateCachedProperties()
        {
            // Both values come from the new element, so children created afterwards belong to its
            // document; XmlDocument refuses to append nodes that another document created.
            m_Document = m_Element.OwnerDocument;
            m_NamespaceURI = m_Element.NamespaceURI;
        }
        #endregion
    }
}
