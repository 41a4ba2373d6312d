 
namespace Selrodex.Core
{
    /// <summary>
    /// Defines the validity of a xml object data.
    /// </summary>
    public enum XmlObjectState
    {
        /// <summary>
        /// The object is valid.
        /// </summary>
        IsValid,
        /// <summary>
        /// The object data references a Null value.
        /// </summary>
        ObjectDataIsNull,
        /// <summary>
        /// The inner text of the xml element is empty.
        /// </summary>
        InnerTextIsEmpty,
        /// <summary>
        /// The object is a null xml attribute.
        /// </summary>
        XmlNil,
    }
}
