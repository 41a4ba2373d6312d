/*
 * Helpers for building, encoding and navigating XmlDocument trees. Documents are created with a
 * declaration and an optional root, and can be converted to and from Base64 of their UTF-8 text.
 * Element helpers add, find, insert and remove children, and new elements go into the parent's
 * namespace. Collection item names come from GetSubItemName, which strips a trailing 's' and, for
 * elements named SubItems, borrows the name of the nearest ancestor with another name.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace Selrodex.Core
{
    public static class XmlUtilities
    {
        public static XmlDocument CreateDocument(String _rootElementName)
        {
            var doc = new XmlDocument();
            // The declaration is added first so it precedes the root; a null or empty name yields
            // a document holding only the declaration.
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            if (!String.IsNullOrEmpty(_rootElementName))
            {
                doc.AppendChild(doc.CreateElement(_rootElementName));
            }
            return doc;
        }
        public static XmlDocument CreateDocumentFromBase64String(String _input)
        {
            var doc = new XmlDocument();
            // Input must be Base64 of UTF-8 XML text; Convert throws FormatException on bad
            // Base64, and LoadXml throws on malformed XML.
            var xmlAsString = Encoding.UTF8.GetString(Convert.FromBase64String(_input));
            doc.LoadXml(xmlAsString);
            return doc;
        }
        public static String ToBase64String(this XmlDocument _doc)
        {
            using (var stringWriter = new StringWriter())
            {
                var xmlWriterSettings = new XmlWriterSettings()
                {
                    Indent = false,
                    OmitXmlDeclaration = true,
                    CloseOutput = true
                };

                // The writer must be disposed before stringWriter is read so its buffered output
                // gets written; StringWriter.ToString still returns the text after CloseOutput has
                // closed it.
                using (XmlWriter writer = System.Xml.XmlWriter.Create(stringWriter, xmlWriterSettings))
                {
                    _doc.WriteTo(writer);
                }

                var bytes = Encoding.UTF8.GetBytes(stringWriter.ToString());
                return Convert.ToBase64String(bytes);
            }
        }
        public static Boolean Contains(this XmlElement _element, XmlElement _child) => _element.ChildNodes.Cast<XmlNode>().Contains(_child);
        /// <summary>
        /// XmlNodeList returns null for an out-of-range index, and InsertBefore with null appends,
        /// so with two children an index of 2 adds the element at the end.
        /// </summary>
        public static void Insert(this XmlElement _element, Int32 _index, XmlElement _newElement) => _element.InsertBefore(_newElement, _element.ChildNodes[_index]);
        public static void RemoveElement(this XmlElement _element, String _elementName)
        {
            // Only the first child element with that name is removed.
            var subElement = _element[_elementName];
            if (subElement != null)
            {
                _element.RemoveChild(subElement);
            }
        }
        /// <summary>
        /// Drops element namespaces by keeping only local names. Attributes keep only their local
        /// names, and namespace declarations are left out.
        /// </summary>
        public static XElement RemoveAllNamespaces(XElement _element) => new XElement(
                _element.Name.LocalName,
                _element.Nodes().Select(node => node is XElement e ? RemoveAllNamespaces(e) : node),
                _element.HasAttributes ? _element.Attributes().Where(attribute => !attribute.IsNamespaceDeclaration).Select(attribute => new XAttribute(attribute.Name.LocalName, attribute.Value)) : null
            );
        public static XmlElement AppendElement(this XmlElement _element, String _name) => (XmlElement)_element.AppendChild(_element.OwnerDocument.CreateElement(_name, _element.NamespaceURI));
        public static XmlElement AddItem(this XmlElement _element) => _element.AppendElement(GetSubItemName(_element));
        public static XmlElement GetOrCreate(this XmlElement _element, String _name) => _element[_name] ?? (XmlElement)_element.AppendChild(_element.OwnerDocument.CreateElement(_name, _element.NamespaceURI));
        /// <summary>
        /// Counts all child nodes, including text and comments, and yields -1 when the item is not
        /// a direct child.
        /// </summary>
        public static Int32 IndexOf(this XmlElement _element, XmlElement _item) => _element.ChildNodes.Cast<XmlNode>().ToList().IndexOf(_item);
        /// <summary>
        /// Follows the names as a path, e.g. ("A", "B") returns the element's A child's B child. A
        /// missing step or an empty name yields null, and an empty name list returns the element
        /// itself.
        /// </summary>
        public static XmlElement TryGetChildElement(this XmlElement _element, params String[] _names)
        {
            XmlElement parent = _element;
            for (int i = 0, end = _names.Length; (i < end) && (parent != null); ++i)
            {
                var name = _names[i];
                if (!String.IsNullOrEmpty(name))
                {
                    parent = parent[_names[i]];
                }
                else
                {
                    parent = null;
                }
            }
            return parent;
        }
        /// <summary>
        /// Strips one trailing 's', compared case-insensitively: "Items" gives "Item", "ITEMS"
        /// gives "ITEM" and "Data" stays "Data". _name must be non-empty.
        /// </summary>
        public static String GetSubItemName(String _name) => IsPlural(_name) ? _name.Substring(0, _name.Length - 1) : _name;
        public static Boolean IsPlural(String _stringToValidate) => _stringToValidate.Substring(_stringToValidate.Length - 1, 1).ToLower(CultureInfo.InvariantCulture) == "s";
        private static String GetSubItemName(XmlElement _element)
        {
            String name = String.Empty;
            // Nested SubItems levels are skipped, so the innermost element in
            // <Nodes><SubItems><SubItems/> gets the item name "Node".
            if (_element.Name == "SubItems")
            {
                var parentNode = _element.ParentNode;
                while ((parentNode != null) && (parentNode.Name == "SubItems"))
                {
                    parentNode = parentNode.ParentNode;
                }
                if (parentNode != null)
                {
                    name = parentNode.Name;
                }
            }
            else
            {
                name = _element.Name;
            }
            return GetSubItemName(name);
        }
    }
}
