/*
 * Holds a boolean flag and raises IsWorldChangingChanged with the new value only when an
 * assignment changes it.
 */
using System;

namespace Selrodex.Core
{
    public class SimpleIsWorldChangingProvider : IIsWorldChangingProvider
    {
        public event EventHandler<NewValueEventArgs<bool>> IsWorldChangingChanged;

        private bool m_IsWorldChanging;
        public bool IsWorldChanging
        {
            get => m_IsWorldChanging;
            set
            {
                // Assigning the current value again raises no event.
                if (value != m_IsWorldChanging)
                {
                    m_IsWorldChanging = value;
                    OnIsWorldChangingChanged(new NewValueEventArgs<bool>(value));
                }
            }
        }

        /// <summary>
        /// Virtual, so subclasses can override how the event is raised. The null-conditional call
        /// skips raising when nothing is subscribed.
        /// </summary>
        protected virtual void OnIsWorldChangingChanged(NewValueEventArgs<bool> _eventArgs)
        {
            IsWorldChangingChanged?.Invoke(this, _eventArgs);
        }
    }
}
