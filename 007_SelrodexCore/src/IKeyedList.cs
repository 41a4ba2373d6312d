using System.Collections.Generic;
 
namespace Selrodex.Core
{
    /// <summary>
    /// Defines a structure that links a list and a key.
    /// </summary>
    /// <remarks>Avoiding redondance and performance problem of finding a indexed key in a huge list.</remarks>
    public interface IKeyedList<K, T> : IList<T>
    {
        /// <summary>
        /// Gets a generic of type T at the specified key.
        /// </summary>
        /// <param name="_key">Key of type K to the generic of type T.</param>
        /// <returns>Generic of type T element.</returns>
        T this[K _key] { get; }

        /// <summary>
        /// Checks whether or not a key is already in the keyed list.
        /// </summary>
        /// <param name="_key">Key of type K to the generic of type T.</param>
        /// <returns>True if the key is present in the keyed list.</returns>
        bool Contains(K _key);
    }
}
