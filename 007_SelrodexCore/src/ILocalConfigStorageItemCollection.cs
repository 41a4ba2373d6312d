using System.Collections.Generic;

namespace Selrodex.Core
{
    /// <summary>
    /// Exposes an interface definition to manipulate the serialization of items store in the local configuration storage.
    /// </summary>
    public interface ILocalConfigStorageItemCollection : IDictionary<string, object>
    {
        /// <summary>
        /// Gets a value indicating that a stored object is serializable or not.
        /// </summary>
        bool IsSerializable(string _key);

        /// <summary>
        /// Set the serializablity status of an object.
        /// </summary>
        void SetNotSerializable(string _key);
    }
}
