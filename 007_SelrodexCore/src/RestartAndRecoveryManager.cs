/*
 * Registers the process with the Windows Application Restart and Recovery API through
 * Win32PInvoke, and runs OnRecovery subscribers when Windows invokes the recovery callback.
 * Connect and Disconnect do nothing when IsAvailable is false. Otherwise they handle restart first
 * and recovery second, throwing InvalidOperationException at the first call that does not return
 * S_OK. Windows expects a recovery callback to report progress within the ping interval, which is
 * what RecoveryStillInProgress does for long-running handlers.
 */
using System;
using NLog;

namespace Selrodex.Core
{
    public static class RestartAndRecoveryManager
    {
        static readonly ILogger m_Logger;

        /// <summary>
        /// The callback delegate is held in a static field so it stays reachable, and is not
        /// collected, while native code holds a pointer to it.
        /// </summary>
        static RestartAndRecoveryManager()
        {
            InternalCallback = InternalRecoveryHandler;
            m_Logger = LogManager.GetCurrentClassLogger();
        }

        #region Properties

        /// <summary>
        /// A major version above 5 means Windows Vista or later, where these APIs exist.
        /// </summary>
        public static bool IsAvailable => Environment.OSVersion.Version.Major > 5;
        #endregion

        #region Events

        /// <summary>
        /// Static event: subscribers stay attached for the life of the process and receive a null
        /// sender.
        /// </summary>
        public static event EventHandler<EventArgs> OnRecovery = null;
        #endregion

        #region Methods

        public static void Connect()
        {
            if ( IsAvailable )
            {
                ConnectToRestart();
            }
        }

        public static void Disconnect()
        {
            if ( IsAvailable )
            {
                DisconnectFromRestart();
            }
        }

        public static void RecoveryStillInProgress()
        {
            if ( IsAvailable )
            {
                // Tells Windows that recovery is still running; canceled comes back true when the
                // user has canceled the recovery.
                Win32PInvoke.ApplicationRecoveryInProgress( out bool canceled );
                if ( canceled )
                {
                    // Recovery was canceled
                    m_Logger.Error( "Recovery has been canceled by user." );
                    // Exit code 2 ends the process when recovery is canceled.
                    Environment.Exit( 2 );
                }
            }
        }

        private static int RecoveryProcedure()
        {
            m_Logger.Error( "Recovery is started" );
            try
            {
                OnRecovery?.Invoke( null, EventArgs.Empty );

                // done
                Win32PInvoke.ApplicationRecoveryFinished( true );
                m_Logger.Error( "Recovery is completed with success" );
            }
            catch ( Exception ex )
            {
                Win32PInvoke.ApplicationRecoveryFinished( false );
                m_Logger.LogException( "Recovery is completed with error", ex);
            }

            return 0;
        }

        #endregion

        #region Internal

        /// <summary>
        /// Callback handler for <see cref="Win32PInvoke.RegisterApplicationRecoveryCallback"/>
        /// </summary>
        private static readonly Win32PInvoke.InternalRecoveryCallback InternalCallback;

        private static void ConnectToRestart()
        {
            // Windows relaunches the application with the "/restart" argument; no restriction
            // flags are passed.
            var hr = Win32PInvoke.RegisterApplicationRestart( "/restart", Win32PInvoke.RestartRestrictions.None );
            if ( hr != Win32PInvoke.HResult.S_OK )
            {
                throw new InvalidOperationException( "RegisterApplicationRestart was not successful. Error = " + hr );
            }

            //Register for Recovery - give the application 5 seconds to respond to the recovery callback before it <em><b>will</b></em> terminate.
            hr = Win32PInvoke.RegisterApplicationRecoveryCallback( InternalCallback, IntPtr.Zero, 5000, 0 );
            // Recovery is registered only after restart registration succeeded, because that
            // failure throws first.
            if ( hr != Win32PInvoke.HResult.S_OK )
            {
                throw new InvalidOperationException( "RegisterApplicationRecoveryCallback was not successful. Error = " + hr );
            }
        }

        private static void DisconnectFromRestart()
        {
            var hr = Win32PInvoke.UnregisterApplicationRestart();
            if ( hr != Win32PInvoke.HResult.S_OK )
            {
                throw new InvalidOperationException( "UnregisterApplicationRestart was not successful. Error = " + hr );
            }

            // Recovery unregistration is never reached if restart unregistration fails.
            hr = Win32PInvoke.UnregisterApplicationRecoveryCallback();
            if ( hr != Win32PInvoke.HResult.S_OK )
            {
                throw new InvalidOperationException( "UnregisterApplicationRecoveryCallback was not successful. Error = " + hr );
            }
        }

        /// <summary>
        ///  callback method that is called when the application needs to be recovered (such as crashing, hanging etc)
        /// </summary>
        private static uint InternalRecoveryHandler( IntPtr _parameter )
        {
            // Note: we have 5 seconds to get something done before the application gets terminated, so we should report what we're doing.
            m_Logger.Error( "Recovery is started" );
            try
            {
                // Handlers run synchronously inside the callback. If one throws, the remaining
                // handlers are skipped and recovery is reported to Windows as unsuccessful.
                OnRecovery?.Invoke( null, EventArgs.Empty );

                // done
                Win32PInvoke.ApplicationRecoveryFinished( true );
                m_Logger.Error( "Recovery is completed with success" );
            }
            catch ( Exception ex )
            {
                // Completion is reported on both paths, with false marking failure.
                Win32PInvoke.ApplicationRecoveryFinished( false );
                m_Logger.LogException( "Recovery is completed with error", ex);
            }

            return 0;
        }
        #endregion
    }
}
