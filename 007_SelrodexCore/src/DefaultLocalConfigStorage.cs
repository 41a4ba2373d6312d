/*
 * Keeps two in-memory collections, named items and form startup positions, and persists them as
 * one XML file in the user's isolated storage. The constructor loads that file first and then
 * merges in the localConfigStorage section of the application configuration. Config-file values
 * flagged as not serializable override saved ones and are never written back. Items are keyed as
 * module.item: on disk each module becomes a Module element holding Item elements, and reading
 * joins the two names back together with a dot. Writing happens through ForceSerialize and Reset.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.IO.IsolatedStorage;
using System.Xml;

using NLog;

namespace Selrodex.Core
{
    /// <summary>
    /// Standard implementation of ILocalConfigStorage that bases its operations on a XML file.
    /// </summary>
    public class DefaultLocalConfigStorage : ILocalConfigStorage
    {
        #region Constants
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
        #endregion

        #region Properties
        
        /// <summary>
        /// Dictionary of form startup positions.
        /// </summary>
        public FormStartupPositionCollection FormStartupPositions { get; } = new FormStartupPositionCollection();

        /// <summary>
        /// Dictionary of arbitrary items.
        /// </summary>
        public LocalConfigStorageItemCollection Items { get; } = new LocalConfigStorageItemCollection();

        #endregion

        #region ILocalConfigStorage implementation

        /// <summary>
        /// The explicit interface members return the same concrete collections, so interface users
        /// and class users see the same instances.
        /// </summary>
        System.Collections.Generic.IDictionary<string, FormStartupPosition> ILocalConfigStorage.FormStartupPositions => FormStartupPositions;

        ILocalConfigStorageItemCollection ILocalConfigStorage.Items => Items;

        #endregion

        #region Public functions
        
        /// <summary>
        /// Writes the content of the local config to the disk.
        /// </summary>
        public void ForceSerialize() => WriteConfigToStorage();

        /// <summary>
        /// Returns the IsolatedStorageFile instance for this application.
        /// </summary>
        /// <returns>The isolated storage file instance for this application.</returns>
        public IsolatedStorageFile GetApplicationStore() => IsolatedStorageFile.GetUserStoreForDomain();

        /// <summary>
        /// Get a value from the config storage.
        /// Returns T given a key is present in the storage, returns _defaultValue if not.
        /// </summary>            
        /// <param name="_key">The key used to store the object.</param>
        /// <param name="_defaultValue">The default value returned in case the key wasn't found.</param>            
        /// <exception cref="InvalidCastException">The value retrieved wasn't null but neither of type T.</exception>
        public T GetOrDefault<T>( string _key, T _defaultValue = default )
        {
            // A stored value of another type throws InvalidCastException, and a stored null cast
            // to a value-type T also throws; _defaultValue is used only when the key is absent.
            object val;
            if( Items.TryGetValue( _key, out val ) )
                return (T) val;
            else
                return _defaultValue;
        }

        /// <summary>
        /// Clears config from the storage.
        /// </summary>
        /// <param name="_forceSave"><c>True</c> to force a serialization of the config after having cleared it, defaults to <c>True</c>.</param>
        public void Reset( bool _forceSave = true )
        {
            // Memory is cleared and the file deleted before anything is rewritten, so a reset
            // never keeps old saved items.
            FormStartupPositions.Clear();
            Items.Clear();
            using( IsolatedStorageFile store = GetApplicationStore() )
            {
                if( store.FileExists( m_IsolatedStorageFileName ) )
                {
                    store.DeleteFile( m_IsolatedStorageFileName );
                }
            }

            if( _forceSave )
            {
                // With both collections empty, this writes a file with empty Modules and
                // FormStartupPositions nodes, and reading it back adds nothing.
                WriteConfigToStorage();
                ReadConfigFromStorage();
            }

            // Runs whether or not the file was rewritten, and restores the configuration-file
            // entries that the clear removed.
            ReadConfigFromConfigurationFile();
        }

        #endregion

        #region Initialization
        public DefaultLocalConfigStorage( string _isolatedStorageFileName )
        {
            m_IsolatedStorageFileName = _isolatedStorageFileName;
            // The order matters: the saved file is read first, so configuration entries can then
            // fill gaps or replace saved values.
            ReadConfigFromStorage();
            ReadConfigFromConfigurationFile();
        }
        #endregion

        #region Private functions

        /// <summary>
        /// Loads the saved file into the collections, adding to whatever they already hold.
        /// </summary>
        private void ReadConfigFromStorage()
        {
            Logger.Info( "Reading LocalConfigStorage" );
            using( IsolatedStorageFile store = GetApplicationStore() )
            {
                if( store.FileExists( m_IsolatedStorageFileName ) )
                {
                    using( IsolatedStorageFileStream stream = store.OpenFile( m_IsolatedStorageFileName, FileMode.Open ) )
                    {
                        using( StreamReader streamReader = new StreamReader( stream ) )
                        {
                            XmlDocument document = new XmlDocument();
                            try
                            {
                                // Any failure from here on, such as malformed XML, a missing name
                                // attribute or a non-element child such as a comment, is logged
                                // and stops the load; entries added before the failure stay in
                                // place.
                                document.Load( streamReader );
                                XmlElement configurationNode = document[ "LocalConfigStorage" ];

                                if( configurationNode != null )
                                {
                                    XmlElement modulesNode = configurationNode[ "Modules" ];

                                    if( modulesNode != null )
                                    {
                                        foreach( XmlElement moduleNode in modulesNode )
                                        {
                                            string moduleName = moduleNode.Attributes[ "name" ].Value;
                                            foreach( XmlElement itemNode in moduleNode.ChildNodes )
                                            {
                                                string itemName = itemNode.Attributes[ "name" ].Value;
                                                object value = XmlSerialization.Deserialize( itemNode );
                                                // The key is rebuilt as module.item: a Module named
                                                // A holding an Item named B becomes the key A.B.
                                                Items.Add( moduleName + "." + itemName, value );
                                            }
                                        }
                                    }
                                    else
                                    {
                                        Logger.Info( "The local config file doesn't contain the Modules node." );
                                    }

                                    XmlElement startupPositionsNode = configurationNode[ "FormStartupPositions" ];
                                    if( startupPositionsNode != null )
                                    {
                                        foreach( XmlElement formNode in startupPositionsNode.ChildNodes )
                                        {
                                            string formName = formNode.Attributes[ "name" ].Value;
                                            // Form positions are deserialized with an explicit
                                            // type, whereas items are deserialized without a type
                                            // argument.
                                            FormStartupPositions.Add(
                                                formName,
                                                (FormStartupPosition)
                                                XmlSerialization.DeserializeObjectFromXml(
                                                    typeof (FormStartupPosition),
                                                    formNode,
                                                    new XmlSerializationContext() ) );
                                        }
                                    }
                                    else
                                    {
                                        Logger.Info( "The local config file doesn't contain the FormStartupPositions node." );
                                    }
                                }
                                else
                                {
                                    Logger.Info( "The local config file doesn't contain the LocalConfigStorage root element." );
                                }
                            }
                            catch( Exception _lastException )
                            {
                                Logger.LogException( "Error reading local config file", _lastException );
                            }
                        }
                    }
                }
                else
                {
                    Logger.Info( "Cannot find any saved information." );
                }
            }
        }

        private void ReadConfigFromConfigurationFile()
        {
            // A missing section, or a section of another type, leaves the items unchanged.
            var configuration = ConfigurationManager.GetSection( "localConfigStorage" ) as LocalConfigStorageConfiguration;

            if( configuration != null )
            {
                foreach( LocalConfigStorageItemElement item in configuration.Items )
                {
                    // Every config-file entry lands in the Configuration module; an entry named
                    // IsDesktop becomes Configuration.IsDesktop.
                    var itemName = "Configuration." + item.Name;
                    // We either only import config that are not present in the local config, or overwright and mark as not serializable
                    // i.e. everything that comes from the config file so that the config file is evaluated again.
                    if( item.IsSerializable )
                    {
                        // Serializable entries only fill gaps: a value already loaded from the
                        // saved file wins. Because it stays serializable, the value is written
                        // back on the next save.
                        if( !Items.ContainsKey( itemName ) )
                        {
                            Items.Add( itemName, item.Value );
                        }
                    }
                    else
                    {
                        // Any value loaded from the saved file is discarded here. The flag set
                        // below is what WriteConfigToStorage checks to leave this key out of the
                        // file.
                        if( Items.ContainsKey( itemName ) )
                        {
                            Items.Remove( itemName );
                        }

                        Items.Add( itemName, item.Value );
                        Items.SetNotSerializable( itemName );
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole document from memory and overwrites the file; any failure is logged
        /// and swallowed, so ForceSerialize returns normally either way.
        /// </summary>
        private void WriteConfigToStorage()
        {
            try
            {
                Logger.Info( "Writing LocalConfigStorage to disk" );

                XmlDocument document = new XmlDocument();
                document.LoadXml( "<?xml version='1.0' encoding='UTF-8'?>" +
                                  " <LocalConfigStorage> </LocalConfigStorage>" );
                XmlElement modulesNode = document.CreateElement( "Modules" );
                document.DocumentElement.AppendChild( modulesNode );

                // Caches each Module element by name, so items that share a module are grouped
                // under one element, in the order their modules are first seen.
                Dictionary<String, XmlElement> _modulesNode = new Dictionary<string, XmlElement>();

                // Holds the collection's own monitor while iterating; this excludes only other
                // code that also locks on this collection.
                lock( Items )
                {
                    foreach( var pair in Items )
                    {
                        if( !Items.IsSerializable( pair.Key ) )
                        {
                            continue;
                        }

                        XmlElement moduleNode;
                        // SplitName's Key names the Module element, and its Value becomes the
                        // Item's name attribute.
                        var splittedName = LocalConfigStorageUtilities.SplitName( pair.Key );
                        if( !_modulesNode.ContainsKey( splittedName.Key ) )
                        {
                            moduleNode = document.CreateElement( "Module" );
                            moduleNode.SetAttribute( "name", splittedName.Key );
                            modulesNode.AppendChild( moduleNode );
                            _modulesNode[ splittedName.Key ] = moduleNode;
                        }
                        else
                        {
                            moduleNode = _modulesNode[ splittedName.Key ];
                        }
                        XmlElement itemNode = document.CreateElement( "Item" );
                        itemNode.SetAttribute( "name", splittedName.Value );
                        moduleNode.AppendChild( itemNode );
                        XmlSerialization.Serialize( pair.Value, itemNode, new XmlSerializationContext() );
                    }
                }
                XmlElement startupPositionsNode = document.CreateElement( "FormStartupPositions" );
                document.DocumentElement.AppendChild( startupPositionsNode );


                lock( FormStartupPositions )
                {
                    foreach( var pairFsp in FormStartupPositions )
                    {
                        XmlElement forlStartupPositionNode = document.CreateElement( "FormStartupPosition" );
                        forlStartupPositionNode.SetAttribute( "name", pairFsp.Key );
                        startupPositionsNode.AppendChild( forlStartupPositionNode );
                        XmlSerialization.SerializeObjectAsXml( pairFsp.Value, forlStartupPositionNode, new XmlSerializationContext() ); 
                    }
                }

                // The file is opened only after the document is fully built, so a serialization
                // error leaves the previous file as it was. FileMode.Create truncates an existing
                // file, and FileShare.None blocks other opens while the file is written.
                using( IsolatedStorageFile store = GetApplicationStore() )
                {
                    using( IsolatedStorageFileStream stream = store.OpenFile( m_IsolatedStorageFileName, FileMode.Create, FileAccess.Write, FileShare.None ) )
                    {
                        XmlWriterSettings settings = new XmlWriterSettings { Indent = true, IndentChars = "  " };
                        using( XmlWriter streamWriter = XmlWriter.Create( stream, settings ) )
                        {
                            document.Save( streamWriter );
                        }
                    }
                }
            }
            catch( Exception _lastException )
            {
                Logger.LogException( "Error writing local config", _lastException );
            }
        }
        #endregion

        #region Member data

        /// <summary>
        /// Name of the file inside the isolated store; it is fixed at construction.
        /// </summary>
        private readonly string m_IsolatedStorageFileName;
        #endregion
    }
}
