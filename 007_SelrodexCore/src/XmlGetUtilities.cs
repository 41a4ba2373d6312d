using System;
using System.Linq;
using System.Xml;

namespace Selrodex.Core
{
    /// <summary>
    ///     Provides utility methods when dealing with XML node that need to be deserialized.
    /// </summary>
    public static class XmlGetUtilities
    {
        #region Methods
        
        /// <summary>
        ///     Gets the XML node's inner text or an empty string if there is none.
        /// </summary>
        /// <param name="_element">
        ///     The element.
        /// </param>
        public static string GetValue(this XmlElement _element)
        {
            // A null element and an element without text both yield an empty string, never null.
            return _element?.InnerText ?? string.Empty;
        }

        /// <summary>
        ///     Gets the XML node's inner text.
        /// </summary>
        /// <param name="_element">
        ///     The element.
        /// </param>
        /// <param name="_elementName">
        ///     The name of the inner element.
        /// </param>
        public static string GetValue(this XmlElement _element, string _elementName)
        {
            // If the inner element is missing, the indexer returns null and the extension call
            // still returns an empty string; a null parent, however, yields null.
            return _element?[_elementName].GetValue();
        }

        /// <summary>
        ///     Gets the XML node's inner text or a default value if there is none.
        /// </summary>
        /// <param name="_element">
        ///     The element.
        /// </param>
        /// <param name="_elementName">
        ///     The name of the inner element.
        /// </param>
        /// <param name="_defaultValue">
        ///     The default value.
        /// </param>
        public static string GetValue(this XmlElement _element, string _elementName, string _defaultValue)
        {
            // Unlike the overload without a default, an existing but empty inner element returns
            // an empty string, not the default; the default is used only when the element or the
            // parent is missing.
            var s = _element?[_elementName]?.InnerText;

            return s ?? _defaultValue;
        }

        /// <summary>
        ///     Gets the XML node attribute's value as a specific type or default if the XML format was invalid.
        /// </summary>
        /// <typeparam name="T">
        ///     The type to convert.
        /// </typeparam>
        /// <param name="_element">
        ///     The element.
        /// </param>
        /// <param name="_elementName">
        ///     The name of the inner element.
        /// </param>
        /// <param name="_defaultValue">
        ///     The default value.
        /// </param>
        public static T GetValueAs<T>(this XmlElement _element, string _elementName, T _defaultValue)
        {
            // A missing inner element or null parent passes null on, leaving the fallback to
            // GetInnerTextAsValue with the supplied default.
            return XmlSerialization.GetInnerTextAsValue(_element?[_elementName], _defaultValue);
        }

        /// <summary>
        ///     Gets the XML node attribute's value as a specific type or default if the XML format was invalid.
        /// </summary>
        /// <typeparam name="T">
        ///     The type to convert.
        /// </typeparam>
        /// <param name="_element">
        ///     The element.
        /// </param>
        /// <param name="_defaultValue">
        ///     The default value.
        /// </param>
        public static T GetValueAs<T>(this XmlElement _element, T _defaultValue)
        {
            return XmlSerialization.GetInnerTextAsValue(_element, _defaultValue);
        }

        /// <summary>
        ///     Gets the XML node attribute's value as a specific type.
        /// </summary>
        /// <typeparam name="T">
        ///     The type to convert.
        /// </typeparam>
        /// <param name="_element">
        ///     The element.
        /// </param>
        public static T GetValueAs<T>(this XmlElement _element)
        {
            // Uses default(T) as the fallback, so for value types an unparsable or missing value
            // is indistinguishable from a real zero or false.
            return _element.GetValueAs(default(T));
        }

        /// <summary>
        ///     Gets the elements' XML node attribute values as a specific type.
        /// </summary>
        /// <typeparam name="T">
        ///     The type to convert.
        /// </typeparam>
        /// <param name="_element">
        ///     The element.
        /// </param>
        public static T[] GetValuesAs<T>(this XmlElement _element)
        {
            // Only child elements are considered; text, comment and other node types are skipped,
            // and each child that cannot be converted becomes default(T) at its position.
            return _element.ChildNodes.OfType<XmlElement>().Select(x => x.GetValueAs<T>(default(T))).ToArray();
        }

        /// <summary>
        ///     Gets the children XML node attribute values as a specific type.
        /// </summary>
        /// <typeparam name="T">
        ///     The type to convert.
        /// </typeparam>
        /// <param name="_element">
        ///     The parent element whose children values to get.
        /// </param>
        /// <param name="_elementName">
        ///     The name of the parent element.
        /// </param>
        public static T[] GetValuesAs<T>(this XmlElement _element, string _elementName)
        {
            // A missing named child produces an empty array rather than null; the parent itself
            // must not be null because the indexer is applied directly.
            return _element[_elementName]?.GetValuesAs<T>() ?? new T[0];
        }
        
        /// <summary>
        ///     Gets the value as object.
        /// </summary>
        /// <param name="_element">The element to reconstruct.</param>
        /// <returns>
        ///     The object.
        /// </returns>
        public static object GetObject(this XmlElement _element) => XmlSerialization.Deserialize(_element);

        /// <summary> 
        ///     Gets the specified element as an object where the namespaces
        ///     require to be registered in
        /// </summary>
        /// <param name="_element"> The element to describilize </param>
        /// <param name="_context"> The serialization context, containing namespace mapping and a few other settings </param>
        public static object GetObject(this XmlElement _element, XmlSerializationContext _context)
            => XmlSerialization.Deserialize(_element, _context);
        
        /// <summary>
        ///     Gets the inner's node value as object.
        /// </summary>
        /// <param name="_element">The element.</param>
        /// <param name="_elementName">The name of the inner element.</param>
        /// <returns>
        ///     An object of the specified type.
        /// </returns>
        public static object GetObject(this XmlElement _element, string _elementName)
            => _element[_elementName]?.GetObject();

        /// <summary>
        /// Returns null when the named child is missing instead of passing null to the
        /// deserializer.
        /// </summary>
        public static object GetObject(this XmlElement _element, string _elementName, XmlSerializationContext _context)
            => _element[_elementName]?.GetObject(_context);


        /// <summary> 
        ///     Gets the specified element as an object where the namespaces
        ///     require to be registered in
        /// </summary>
        /// <typeparam name="T"> The object type </typeparam>
        /// <param name="_element"> The element to describilize </param>
        /// <param name="_context"> The serialization context, containing namespace mapping and a few other settings </param>
        public static T GetObject<T>(this XmlElement _element, XmlSerializationContext _context)
            => XmlSerialization.DeserializeObjectFromXml<T>(_element, _context);

        /// <summary>
        ///     Gets the specified element as an object where the namespaces
        ///     require to be registered in
        /// </summary>
        /// <typeparam name="T">The object type</typeparam>
        /// <param name="_element">The element to describilize</param>
        /// <param name="_elementName">Name of the element.</param>
        /// <param name="_context">The serialization context, containing namespace mapping and a few other settings</param>
        public static T GetObject<T>(this XmlElement _element, string _elementName, XmlSerializationContext _context)
            => _element[_elementName] is { } elem ? elem.GetObject<T>(_context) : default;

        /// <summary>
        ///     Gets the value as an object.
        /// </summary>
        /// <typeparam name="T">
        ///     The type to cast the object into.
        /// </typeparam>
        /// <param name="_element">
        ///     The element.
        /// </param>
        public static T GetObject<T>(this XmlElement _element) => _element.GetObject<T>((XmlSerializationContext)null);

        /// <summary>
        ///     Gets the inner node's value as an object.
        /// </summary>
        /// <typeparam name="T">
        ///     The type to cast the object into.
        /// </typeparam>
        /// <param name="_element">
        ///     The element.
        /// </param>
        /// <param name="_elementName">
        ///     The name of the inner element.
        /// </param>
        public static T GetObject<T>(this XmlElement _element, string _elementName) => _element[_elementName] is { } elem ? elem.GetObject<T>() : default;

        /// <summary>
        ///  Gets the object.
        /// </summary>
        /// <param name="_element">The element.</param>
        /// <param name="_objectType">Type of the object.</param>
        /// <param name="_context">The context.</param>
        /// <returns></returns>
        public static object GetObject(this XmlElement _element, Type _objectType, XmlSerializationContext _context)
            => XmlSerialization.DeserializeObjectFromXml(_objectType, _element, _context);

        /// <summary>
        ///     Gets the object with the specified object type.
        /// </summary>
        /// <param name="_element">The element.</param>
        /// <param name="_objectType">Type of the object.</param>
        /// <param name="_elementName">The XML element name.</param>
        /// <param name="_context">The context.</param>
        /// <returns>
        ///     An object die to the <paramref name="_objectType"/> type.
        /// </returns>
        public static object GetObject(this XmlElement _element, Type _objectType, string _elementName, XmlSerializationContext _context)
            => _element[_elementName] is { } elem ? elem.GetObject(_objectType, _context) : null;

        /// <summary>
        ///     Gets the object with the specified object type.
        /// </summary>
        /// <param name="_element">The element.</param>
        /// <param name="_objectType">Type of the object.</param>
        public static object GetObject(this XmlElement _element, Type _objectType)
            => _element.GetObject(_objectType, (XmlSerializationContext)null);
        
        /// <summary>
        ///     Recursively get all children objects.
        /// </summary>
        /// <param name="_element"> The element to describilize </param>
        /// <returns> An array of deserialized objects. </returns>
        public static object[] GetObjects(this XmlElement _element)
            => _element.GetObjects((XmlSerializationContext)null);

        /// <summary>
        ///     Recursively get all children objects.
        /// </summary>
        /// <param name="_element"> The element to describilize </param>
        /// <param name="_context"> The serialization context, containing namespace mapping and a few other settings </param>
        /// <returns> An array of deserialized objects. </returns>
        public static object[] GetObjects(this XmlElement _element, XmlSerializationContext _context)
            => _element.ChildNodes.OfType<XmlElement>().Select(x => x.GetObject(_context)).ToArray();
        
        /// <summary>
        ///     Gets the inner node's inner nodes' values as an object array.
        /// </summary>
        /// <param name="_element">
        ///     The element.
        /// </param>
        /// <param name="_elementName">
        ///     The name of the inner element.
        /// </param>
        public static object[] GetObjects(this XmlElement _element, string _elementName) => _element[_elementName]?.GetObjects() ?? new object[0];

        /// <summary> 
        ///     Gets the specified element as an object where the namespaces
        ///     require to be registered in
        /// </summary>
        /// <param name="_element"> The element to describilize </param>
        /// <param name="_elementName"> The element name. </param>
        /// <param name="_context"> The serialization context, containing namespace mapping and a few other settings </param>
        public static object[] GetObjects(this XmlElement _element, string _elementName, XmlSerializationContext _context)
            => _element[_elementName]?.GetObjects(_context) ?? new object[0];

        /// <summary> 
        ///     Recursively get all children objects.
        /// </summary>
        /// <typeparam name="T"> The object type </typeparam>
        /// <param name="_element"> The element to describilize </param>
        /// <returns> An array of deserialized objects. </returns>
        public static T[] GetObjects<T>(this XmlElement _element)
            => _element.GetObjects<T>((XmlSerializationContext)null);

        /// <summary> 
        ///     Recursively get all children objects.
        /// </summary>
        /// <typeparam name="T"> The object type </typeparam>
        /// <param name="_element"> The element to describilize </param>
        /// <param name="_context"> The serialization context, containing namespace mapping and a few other settings </param>
        /// <returns> An array of deserialized objects. </returns>
        public static T[] GetObjects<T>(this XmlElement _element, XmlSerializationContext _context)
            => _element.ChildNodes.OfType<XmlElement>().Select(x => x.GetObject<T>(_context)).ToArray();
        
        /// <summary> 
        ///     Recursively get all children objects.
        /// </summary>
        /// <param name="_element"> The element to describilize </param>
        /// <param name="_objectType">Type of the object.</param>
        /// <returns> An array of deserialized objects. </returns>
        public static object[] GetObjects(this XmlElement _element, Type _objectType)
            => _element.GetObjects(_objectType, null);

        /// <summary> 
        ///     Recursively get all children objects.
        /// </summary>
        /// <param name="_element"> The element to describilize </param>
        /// <param name="_context"> The serialization context, containing namespace mapping and a few other settings </param>
        /// <returns> An array of deserialized objects. </returns>
        public static object[] GetObjects(this XmlElement _element, Type _objectType, XmlSerializationContext _context)
            => _element.ChildNodes.OfType<XmlElement>().Select(x => x.GetObject(_objectType, _context)).ToArray();

        /// <summary>
        ///     Gets the inner node's inner nodes' value as an object array.
        /// </summary>
        /// <param name="_element">
        ///     The element.
        /// </param>
        /// <param name="_elementName">
        ///     The name of the inner element.
        /// </param>
        /// <param name="_objectType">Type of the object.</param>
        public static object[] GetObjects(this XmlElement _element, string _elementName, Type _objectType)
            => _element[_elementName]?.GetObjects(_objectType) ?? new object[0];

        /// <summary> 
        ///     Gets the specified element as an object where the namespaces
        ///     require to be registered in
        /// </summary>
        /// <param name="_element"> The element to describilize </param>
        /// <param name="_elementName"> The element name. </param>
        /// <param name="_objectType">Type of the object.</param>
        /// <param name="_context"> The serialization context, containing namespace mapping and a few other settings </param>
        public static object[] GetObjects(this XmlElement _element, string _elementName, Type _objectType, XmlSerializationContext _context)
            => _element[_elementName]?.GetObjects(_objectType, _context) ?? new object[0];

        /// <summary>
        ///     Gets the inner node's inner nodes' value as an array.
        /// </summary>
        /// <typeparam name="T">
        ///     The type to cast itered objects.
        /// </typeparam>
        /// <param name="_element">
        ///     The element.
        /// </param>
        /// <param name="_elementName">
        ///     The name of the inner element.
        /// </param>
        public static T[] GetObjects<T>(this XmlElement _element, string _elementName)
            => _element[_elementName]?.GetObjects<T>() ?? new T[0];

        /// <summary> 
        ///     Gets the specified element as an object where the namespaces
        ///     require to be registered in
        /// </summary>
        /// <typeparam name="T"> The object type </typeparam>
        /// <param name="_element"> The element to describilize </param>
        /// <param name="_elementName"> The element name. </param>
        /// <param name="_context"> The serialization context, containing namespace mapping and a few other settings </param>
        public static T[] GetObjects<T>(this XmlElement _element, string _elementName, XmlSerializationContext _context)
            => _element[_elementName]?.GetObjects<T>(_context) ?? new T[0];

        #endregion
    }
}
