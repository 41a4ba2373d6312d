/*
 * Static front over one DefaultLocalConfigStorage, created with the file name
 * "LocalConfigStorage.xml" when the class is first used; its members pass calls through to it. The
 * static constructor hooks the Windows Forms exit event, and the WPF one only if a WPF Application
 * exists at that moment. On exit the storage is serialized unless DisableSerializationOnShutdown
 * was called. Synchronized static methods lock on the type, so Reset, GetOrDefault and
 * ForceSerialize never run at the same time.
 */
using System;
using System.IO.IsolatedStorage;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using NLog;

namespace Selrodex.Core
{
    public static class LocalConfigStorage
    {
        #region Constants and Fields
        private const string IsolatedStorageFileName = "LocalConfigStorage.xml";
        /// <summary>
        /// Read only by OnApplicationExit; it is false by default and after
        /// EnableSerializationOnShutdown.
        /// </summary>
        private static bool m_DisableSerializationOnSutdown;
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
        private static readonly DefaultLocalConfigStorage s_DefaultLocalConfigStorage;

        #endregion

        #region Public Properties

        public static DefaultLocalConfigStorage Instance
        {
            get { return s_DefaultLocalConfigStorage; }
        }

        public static FormStartupPositionCollection FormStartupPositions
        {
            get { return Instance.FormStartupPositions; }
        }

        public static LocalConfigStorageItemCollection Items
        {
            get { return Instance.Items; }
        }
        #endregion

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void Reset(bool _writeToFileImmediatly = true)
        {
            Instance.Reset(_writeToFileImmediatly);
        }

        #region Isolated Storage

        #region Public Methods and Operators
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IsolatedStorageFile GetApplicationStore()
        {
            return Instance.GetApplicationStore();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static T GetOrDefault<T>(string _id, T _defaultValue)
        {
            return Instance.GetOrDefault(_id, _defaultValue);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void ForceSerialize()
        {
            Instance.ForceSerialize();
        }

        public static void DisableSerializationOnShutdown()
        {
            m_DisableSerializationOnSutdown = true;
            Logger.Info("Serialization On Shutdown Disable [" + m_DisableSerializationOnSutdown + "].");
        }

        public static void EnableSerializationOnShutdown()
        {
            m_DisableSerializationOnSutdown = false;
            Logger.Info("Serialization On Shutdown Disable [" + m_DisableSerializationOnSutdown + "].");
        }
        #endregion

        #region Methods and Operators
        static LocalConfigStorage()
        {
            s_DefaultLocalConfigStorage = new DefaultLocalConfigStorage(IsolatedStorageFileName);
            Application.ApplicationExit += Application_ApplicationExit;
            // Current is null when the class is first touched outside a running WPF application,
            // and then only the Windows Forms exit event is hooked.
            if(System.Windows.Application.Current != null)
            {
                System.Windows.Application.Current.Exit += Current_Exit;
            }
            m_DisableSerializationOnSutdown = false;
        }
        #endregion
        #endregion

        #region Methods
        private static void Current_Exit(object _sender, System.Windows.ExitEventArgs _eventArgs)
        {
            OnApplicationExit();
        }

        private static void Application_ApplicationExit(object _sender, EventArgs _eventArgs)
        {
            OnApplicationExit();
        }

        /// <summary>
        /// Shared by both exit handlers. ForceSerialize goes through the synchronized wrapper, so
        /// it waits for any running Reset or GetOrDefault.
        /// </summary>
        private static void OnApplicationExit()
        {
            if (m_DisableSerializationOnSutdown)
            {
                Logger.Info("Don't serialize on shutdown.");
                return;
            }
            ForceSerialize();
        }
        #endregion
    }
}
