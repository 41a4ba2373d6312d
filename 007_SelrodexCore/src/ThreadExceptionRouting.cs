using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Selrodex.Core
{
    /// <summary>
    /// Singleton class used to route exceptions coming from another thread,
    /// but would need to be catch in its UI thread.
    /// </summary>
    public class ThreadExceptionRouting
    {
        #region Events

        /// <summary>
        /// Event used by classes to register a callback for the thread exception event.
        /// </summary>
        public static event ThreadExceptionRoutingEventHandler ThreadException
        {
            // Unlike a normal event, handlers are not combined: a second add throws until the
            // first one is removed.
            add
            {
                if (value == null)
                {
                    throw new ArgumentNullException("_handler");
                }
                if (m_ThreadExceptionHandler != null)
                {
                    throw new InvalidOperationException("Only one handler can be registered.");
                }
                m_ThreadExceptionHandler = value;
            }

            remove
            {
                if (value == null)
                {
                    throw new ArgumentNullException("_handler");
                }
                // Removing a handler other than the registered one throws, but removing any
                // handler while none is registered is silently ignored.
                if (value == m_ThreadExceptionHandler)
                {
                    m_ThreadExceptionHandler = null;
                }
                else if (m_ThreadExceptionHandler != null)
                {
                    throw new ArgumentException("Invalid handler specified.");
                }
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Notify the handler that an exception from another thread has been raised.
        /// </summary>
        /// <param name="_exception">An exception.</param>
        /// <param name="_fullStackFrame">A full stack frame.</param>
        public static void OnThreadException(Exception _exception, List<StackFrame> _fullStackFrame)
        {
            // With no handler registered, the exception is dropped. The handler runs on the
            // calling thread, and any switch to the UI thread is its job.
            ThreadExceptionRoutingEventHandler handler = m_ThreadExceptionHandler;
            if (handler != null)
            {
                handler(_exception, _fullStackFrame);
            }
        }

        #endregion

        #region Private ctor

        /// <summary>
        /// private ctor
        /// </summary>
        private ThreadExceptionRouting()
        {
        }

        #endregion

        #region Private member data

        private static ThreadExceptionRoutingEventHandler m_ThreadExceptionHandler;

        #endregion
    }
}
