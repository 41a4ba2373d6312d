using System.Xml;
 
namespace Selrodex.Core
{
    /// <summary>
    /// Defines how an object define how it will be serialized by xml framework.
    /// </summary>
    /// <remarks>Avoid type serialization incorrect registration,
    /// These interfaces are overriding the default XmlComponentSerialization mechanism.</remarks>
    public interface IXmlSerialization
    {
        /// <summary>
        /// Gets the object serialized data.
        /// </summary>
        /// <param name="_objectData">Xml element that will contain the object serialized data.</param>
        /// <param name="_context">Context of serialization.</param>
        void GetObjectData(XmlElement _objectData, XmlSerializationContext _context);
    }
}
