using System;
namespace Selrodex.Core
{
    /// <summary>
    /// Defines an essential information about a working acquisition system.
    /// </summary>
    public interface IProductInformation
    {
        /// <summary>
        /// A unique ID for every manufactured product.
        /// </summary>
        string ID { get; }

        /// <summary>
        /// Name carries no documented rule here; only ID is described as unique for every
        /// manufactured product.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Version of the product.
        /// </summary>
        SelrodexVersion Version { get; }
    }
}
