/*
 * Serves as a base journal element whose Clone copies the instance by serializing it to a
 * temporary XML document and deserializing it as its runtime type; the base class writes and reads
 * no data of its own.
 */
using System;
using System.Xml;

namespace Selrodex.Core
{
    public class InfoJournalInfoElement : IXmlSerialization, ICloneable 
    {
        public InfoJournalInfoElement()
        {

        }

        public InfoJournalInfoElement(XmlElement _objectData, XmlSerializationContext _context)
        {
             
        }

        #region ICloneable Members

        public object Clone()
        {
            XmlDocument doc = new XmlDocument();

            doc.LoadXml("<?xml version='1.0' encoding='UTF-8'?><Clone/>");

            XmlSerialization.SerializeObjectAsXml(this, doc.DocumentElement, null);

            XmlSerializationContext _context = new XmlSerializationContext();
            // Deserializing with this.GetType() lets a derived type come back as itself rather
            // than as the base.
            return XmlSerialization.DeserializeObjectFromXml(this.GetType(), doc.DocumentElement, _context);
        }

        #endregion

        #region IXmlSerialization Members

        public virtual void GetObjectData(XmlElement _objectData, XmlSerializationContext _context)
        {
             
        }

        #endregion
    }
}
