using System;
using System.Security;

namespace Selrodex.Core
{
    /// <summary>
    /// Defines a xml serialization kind for a generic object.
    /// </summary>
    public enum XmlSerializationKind
    {
        /// <summary>
        /// The serilization type is unknown to this component.
        /// </summary>
        Unknown,
        /// <summary>
        /// The object will be serialized as a readbable string.
        /// </summary>
        ReadableString,
        /// <summary>
        /// The object will be serialized with the inner framework.
        /// </summary>
        XmlSerializable,
        /// <summary>
        /// The object will be serialized with base 64.
        /// </summary>
        Binary64
    }

    /// <summary>
    /// Defines a component that carries informations about the serialization of a generic object.
    /// </summary>
    public struct XmlSerializationInfo
    {
        /// <summary>
        /// SerializationKind will tell what is the object serialization type.
        /// </summary>
        public XmlSerializationKind SerializationKind;
        /// <summary>
        /// IsNull will tell if the object is null or not.
        /// </summary>
        public bool IsNull;
        /// <summary>
        /// RootType will tell what is the object root object.
        /// </summary>
        public Type RootType;
    }
}
