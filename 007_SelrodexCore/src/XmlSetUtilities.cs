/*
 * Extension methods that write values and objects into XmlElement children. Name-taking overloads
 * first find or create the named child through GetOrCreate, then delegate to the element overload.
 * Collection methods clear the target and append one child per item, named by the singular form of
 * the target's name and placed in its namespace. Object writes go to XmlSerialization.Serialize,
 * either with the caller's context or wrapped in a new child context that carries the root-type
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Selrodex.Core
{
    public static class XmlSetUtilities
    {
        public static void SetValue(this XmlElement _element, String _value) => _element.InnerText = _value;
        /// <summary>
        /// Reuses the first existing child with that name, so repeated calls overwrite it rather
        /// than add elements.
        /// </summary>
        public static void SetValue(this XmlElement _element, String _elementName, String _value) => _element.GetOrCreate(_elementName).SetValue(_value);
        public static void SetValueAs<T>(this XmlElement _element, T _value) => _element.InnerText = XmlSerialization.GetValueAsString(_value);
        public static void SetValueAs<T>(this XmlElement _element, String _elementName, T _value) => _element.GetOrCreate(_elementName).SetValueAs<T>(_value);
        public static void SetValuesAs<T>(this XmlElement _element, IEnumerable<T> _values)
        {
            // RemoveAll drops attributes as well as child nodes, so afterwards the element holds
            // only the new items; for an element named "Values" each item becomes <Value>.
            _element.RemoveAll();
            var subItemName = XmlUtilities.GetSubItemName(_element.Name);
            var document = _element.OwnerDocument;
            var namespaceURI = _element.NamespaceURI;
            foreach (var value in _values)
            {
                var item = document.CreateElement(subItemName, namespaceURI);
                item.SetValueAs(value);
                _element.AppendChild(item);
            }
        }
        public static void SetValuesAs<T>(this XmlElement _element, String _elementName, IEnumerable<T> _values) => _element.GetOrCreate(_elementName).SetValuesAs<T>(_values);

        /// <summary>
        /// Wraps the caller's context in a child context, so the root-type flag and any objects
        /// stored on it during this call stay out of the caller's context; a null context gives a
        /// child with no parent.
        /// </summary>
        public static void SetObject(this XmlElement _element, Object _obj, XmlSerializationContext _context, Boolean _isRootTypeSerialized) => XmlSerialization.Serialize(_obj, _element, new XmlSerializationContext(_context) { IsRootTypeSerialized = _isRootTypeSerialized });
        public static void SetObject(this XmlElement _element, Object _obj, XmlSerializationContext _context) => XmlSerialization.Serialize(_obj, _element, _context);
        /// <summary>
        /// Passes a null context straight through, unlike the element-name overload below, which
        /// always wraps a fresh child context with the flag set to true.
        /// </summary>
        public static void SetObject(this XmlElement _element, Object _obj) => _element.SetObject(_obj, null);
        public static void SetObject(this XmlElement _element, String _elementName, Object _obj, XmlSerializationContext _context, Boolean _isRootTypeSerialized) => _element.GetOrCreate(_elementName).SetObject(_obj, _context, _isRootTypeSerialized);
        public static void SetObject(this XmlElement _element, String _elementName, Object _obj, XmlSerializationContext _context) => _element.GetOrCreate(_elementName).SetObject(_obj, _context);
        public static void SetObject(this XmlElement _element, String _elementName, Object _obj) => _element.SetObject(_elementName, _obj, null, true);

        public static void SetObjects<T>(this XmlElement _element, IEnumerable<T> _objs, XmlSerializationContext _context, Boolean _isRootTypeSerialized)
        {
            _element.RemoveAll();
            var subItemName = XmlUtilities.GetSubItemName(_element.Name);
            var document = _element.OwnerDocument;
            var namespaceURI = _element.NamespaceURI;
            // One child context is shared by every item in the loop, rather than one per item.
            var localContext = new XmlSerializationContext(_context) { IsRootTypeSerialized = _isRootTypeSerialized };
            foreach (var value in _objs)
            {
                var item = document.CreateElement(subItemName, namespaceURI);
                XmlSerialization.Serialize(value, item, localContext);
                _element.AppendChild(item);
            }
        }
        /// <summary>
        /// Without an explicit flag, collections are written with IsRootTypeSerialized set to true.
        /// </summary>
        public static void SetObjects<T>(this XmlElement _element, IEnumerable<T> _objs, XmlSerializationContext _context) => _element.SetObjects(_objs, _context, true);
        public static void SetObjects<T>(this XmlElement _element, IEnumerable<T> _objs) => _element.SetObjects(_objs, null);
        public static void SetObjects<T>(this XmlElement _element, String _elementName, IEnumerable<T> _objs, XmlSerializationContext _context, Boolean _isRootTypeSerialized) => _element.GetOrCreate(_elementName).SetObjects(_objs, _context, _isRootTypeSerialized);
        public static void SetObjects<T>(this XmlElement _element, String _elementName, IEnumerable<T> _objs, XmlSerializationContext _context) => _element.SetObjects(_elementName, _objs, _context, true);
        public static void SetObjects<T>(this XmlElement _element, String _elementName, IEnumerable<T> _objs) => _element.SetObjects(_elementName, _objs, null);
    }
}
