/*
 * Round-trips IXmlSerialization objects through XML strings. One method builds a document with a
 * single root element, serializes the object into it and writes it out; the other parses a string
 * and reads an object back from its document element.
 */
using System;
using System.IO;
using System.Xml;

namespace Selrodex.Core
{
    public static class XmlSerializationUtilities
    {
        public static String CreateXmlDocumentFromObject(this IXmlSerialization _sourceObject, String _rootNodeName = null)
        {
            if (String.IsNullOrEmpty(_rootNodeName))
            {
                _rootNodeName = _sourceObject.GetType().Name;
            }
            var doc = XmlUtilities.CreateDocument(_rootNodeName);
            XmlSetUtilities.SetObject(doc[_rootNodeName], _sourceObject, new XmlSerializationContext(), false);
            using (var writer = new StringWriter())
            {
                using (var xmlWriter = XmlWriter.Create(writer, XmlSerialization.GetDefaultSettings()))
                {
                    doc.WriteTo(xmlWriter);
                    // The flush is needed because ToString is read while the XmlWriter is still
                    // open and may hold buffered output.
                    xmlWriter.Flush();
                    return writer.ToString();
                }
            }
        }

        public static T GetObjectFromXmlDocument<T>(String _source)
        {
            var doc = new XmlDocument();
            doc.LoadXml(_source);
            return XmlGetUtilities.GetObject<T>(doc.DocumentElement);
        }
    }
}
