/*
 * Configuration section whose "items" element holds "item" entries, each parsed as a
 * LocalConfigStorageItemElement.
 */
using System.Configuration;

namespace Selrodex.Core
{
    internal class LocalConfigStorageConfiguration : ConfigurationSection
    {
        #region Public Properties

        [ConfigurationProperty("items")]
        [ConfigurationCollection(typeof(LocalConfigStorageItemElement), AddItemName = "item")]
        public LocalConfigStorageItemsCollection Items
        {
            get { return (LocalConfigStorageItemsCollection)base["items"]; }
        }

        #endregion
    }
}
