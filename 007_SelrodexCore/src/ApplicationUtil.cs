using NLog;
using System;
using System.Windows;

namespace Selrodex.Core
{
    public static class ApplicationUtil
    {
        /// <summary>
        /// Flags accumulate for the life of the process and are never cleared.
        /// </summary>
        private static ShutDownCause m_ShutdownCause;

        /// <summary>
        /// Define the cause of the Shut down of the Application. Each time the method is called, the value is appended to already known causes.
        /// </summary>
        /// <param name="_cause"> The cause to append</param>
        public static void SetShutDownCause(ShutDownCause _cause)
        {
            m_ShutdownCause |= _cause;
        }

        /// <summary>
        /// Check if the specified shut down cause has been registered.
        /// </summary>
        /// <param name="_cause">  The cause of the Shutdown to check</param>
        /// <returns> true if the provided shut down cause is part of the reason. If mutliple reason were previously specified only one of them needs to match, not all of them. </returns>
        public static bool IsShutDownCause(ShutDownCause _cause)
        {
            // True only when every flag in the argument is set; for example, with A|B recorded,
            // asking for A|C returns false.
            return (m_ShutdownCause & _cause) == _cause;
        }

        /// <summary>
        /// Raised when the application is shutting down.
        /// </summary>
        public static event EventHandler<ApplicationShuttingDownEventArgs> ShuttingDown;

        /// <summary>
        /// Shuts down the application without adding a shutdown cause.
        /// </summary>
        public static void Shutdown()
        {
            var args = new ApplicationShuttingDownEventArgs(m_ShutdownCause);
            // Handlers run before the dispatcher is asked to shut down, so they see the causes
            // collected so far.
            UtilitiesExtension.SafeRaiseEvent(ShuttingDown, new object(), args);

            // Invoke blocks until the UI thread runs the shutdown; without a current Application
            // nothing is shut down.
            Application.Current?.Dispatcher.Invoke(() =>
            {
                Application.Current?.Shutdown();
            });
        }

        /// <summary>
        /// Shuts down the application with a specified Shut down cause.
        /// </summary>
        /// <param name="_cause"></param>
        public static void Shutdown(ShutDownCause _cause)
        {
            // The cause is recorded first so the event args carry it.
            SetShutDownCause(_cause);
            Shutdown();
        }
    }

    public class ApplicationShuttingDownEventArgs : EventArgs
    {
        public ApplicationShuttingDownEventArgs(ShutDownCause _cause)
        {
            ShutdownCause = _cause;
        }

        public ShutDownCause ShutdownCause { get; }
    }
}
