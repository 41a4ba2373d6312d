using System;
using System.Collections.Generic;

namespace Selrodex.Core
{
    /// <summary>
    /// Defines an specialized interface for storing informations relative to the local PC.
    /// </summary>
    public interface ILocalConfigStorage
    {
        /// <summary>
        /// Every Gui form inheriting from the GuiForm class use this mapping to remember their startup position.
        /// </summary>
        IDictionary<string, FormStartupPosition> FormStartupPositions { get; }

        /// <summary>
        /// Gets the ILocalConfigStorageItemCollection
        /// </summary>
        ILocalConfigStorageItemCollection Items { get; }

        /// <summary>
        /// Reset the settings to its original state.
        /// </summary>
        /// <param name="_writeToFileImmediatly">indicates whether or not to write to file immediatly or not.</param>
        void Reset(bool _writeToFileImmediatly = true);

        /// <summary>
        /// Gets a default value if the key is not found inside the Settings.
        /// </summary>
        /// <typeparam name="T">Type of the object to fetch inside the Settings.</typeparam>
        /// <param name="_key">Key identifier inside the Settings.</param>
        /// <param name="_defaultValue">Value be returned is the key is not valid.</param>
        T GetOrDefault<T>(string _key, T _defaultValue = default(T));

        /// <summary>
        /// This Method Sets the serializablity of the whole object regardless of attributes. 
        /// </summary>
        void ForceSerialize();
    }
}
