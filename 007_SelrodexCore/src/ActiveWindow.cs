using NLog;
using System;
using System.Collections.Concurrent;

namespace Selrodex.Core
{
    public static class ActiveWindow
    {
        /// <summary>
        /// Stores windows as plain objects; the most recently activated one is on top.
        /// </summary>
        private static readonly ConcurrentStack<object> m_Windows = new ConcurrentStack<object>();
        private static readonly ILogger m_Logger = LogManager.GetCurrentClassLogger();

        /// <summary> A reference to the current active window </summary>
        public static object Current => m_Windows.TryPeek(out var windowObj) ? windowObj : null;

        /// <summary>
        /// Push the provided active window on the top of the stack.
        /// </summary>
        /// <param name="_obj"></param>
        public static void ActivateWindow(object _obj)
        {
            // Null is rejected so Current can use null to mean no active window.
            if (_obj == null)
            {
                throw new ArgumentNullException(nameof(_obj));
            }

            m_Windows.Push(_obj);
            m_Logger.Info("Activated window: " + _obj.ToString());
        }

        /// <summary>
        /// Pop the provided active window on the top of the stack.
        /// </summary>
        /// <param name="_obj"></param>
        public static void DeactivateWindow(object _obj)
        {
            if (_obj == null)
            {
                throw new ArgumentNullException(nameof(_obj));
            }

            // Pops the top entry even when it is not the given window, so a mismatched call still
            // removes a window and only logs it.
            if (m_Windows.TryPop(out var popped))
            {
                // Compares by reference, not by Equals.
                if (popped != _obj)
                {
                    m_Logger.Info($"Tried to deactivate a window that was not on top. On top: {popped.ToString()}, tried to deactivate: {_obj.ToString()}");
                }
                else
                {
                    m_Logger.Info("Deactivated window: " + _obj.ToString());
                }
            }
            else
            {
                // An empty stack is logged rather than thrown, so unbalanced deactivation is
                // tolerated.
                m_Logger.Info($"Failed to deactivate the window because there is no active window. {_obj.ToString()}");
            }
        }
    }
}
