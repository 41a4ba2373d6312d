using System.Configuration;
using System.Xml;

namespace Selrodex.Core
{
    // Each element here is mapped to an XML item in
    // the XML config file. 
    public class LocalConfigStorageItemElement : ConfigurationElement
    {
        #region Public Properties

        public string Name { get; private set; }

        public object Value { get; private set; }

        public bool IsSerializable { get; private set; }
        #endregion

        /// <summary>
        /// Rejects any attribute not listed, so an extra attribute makes the whole configuration
        /// section fail to load. IsSerializable defaults to false when the attribute is absent.
        /// </summary>
        protected override void DeserializeElement(XmlReader _reader, bool _s)
        {
            XmlDocument xmlDocument = new XmlDocument();
            IsSerializable = false;

            XmlElement element = xmlDocument.ReadNode(_reader) as XmlElement;

            if (element != null)
            {
                // Read all the attributes
                XmlAttributeCollection attributes = element.Attributes;
                for (int i = 0; i < attributes.Count; i++)
                {
                    XmlAttribute attribute = attributes[i];

                    switch (attribute.Name)
                    {
                        case "name":
                            Name = attribute.Value;
                            break;

                        case "isSerializable":
                            IsSerializable = XmlConvert.ToBoolean(attribute.Value);
                            break;

                        // Still accepted so files that contain it keep loading.
                        case "TypeAssemblyQualifiedName":
                            // Not required anymore so just ignore the attribute.
                            break;

                        default:
                            throw new XmlException("Unrecognized attribute: " + attribute.Name);
                    }
                }

                // value is serialized within the Xml value tag itself
                Value = XmlSerialization.Deserialize(element);
            }
        }
    }
}
