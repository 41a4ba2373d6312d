using System.Xml;
using System.Text;
 
namespace Selrodex.Core
{
    /// <summary>
    /// Defines how an object is serialized as a string.
    /// </summary>
    /// <remarks>Overrides the default XmlComponentSerialization mechanism.</remarks>
    public interface IXmlValueSerialization
    {
        /// <summary>
        /// Gets the value serialized data.
        /// </summary>
        /// <param name="_objectData">Xml data that will contain the object serialized data.</param>
        void GetValueData(XmlValueData<StringBuilder> _objectData);
    }
}
