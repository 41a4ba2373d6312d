/*
 * Configuration collection that builds LocalConfigStorageItemElement entries and keys each by its
 * Name.
 */
using System.Configuration;

namespace Selrodex.Core
{
    // Custom collection that holds the custom config elements
    [ConfigurationCollection(typeof(LocalConfigStorageItemElement))]
    internal class LocalConfigStorageItemsCollection : ConfigurationElementCollection
    {
        #region Methods

        protected override ConfigurationElement CreateNewElement()
        {
            return new LocalConfigStorageItemElement();
        }

        /// <summary>
        /// An element read without a name attribute has a null Name and so a null key.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement _element)
        {
            return ((LocalConfigStorageItemElement)_element).Name;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Positional access by index into the collection.
        /// </summary>
        public LocalConfigStorageItemElement this[int _index]
        {
            get { return (LocalConfigStorageItemElement)BaseGet(_index); }
        }
        #endregion
    }
}
