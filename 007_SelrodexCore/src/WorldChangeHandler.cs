/*
 * Defers update actions while a provider reports that the world is changing, and runs them once it
 * stops. The IsWorldChanging setter flushes the queue when the state turns false, before raising
 * IsWorldChangingChanged. The queue, the priority list and its sorted copy are all guarded by the
 * queue's lock. Actions are keyed by id, and the sorted order decides which ids run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Selrodex.Core
{
    /// <summary>
    ///     Provides properties and events to handle world changing states, such as probe configuration changing.
    /// </summary>
    public sealed class WorldChangeHandler : IDisposable
    {
        /// <summary>
        /// Keyed by id, so enqueueing again under the same id replaces the pending action and only
        /// the latest one runs.
        /// </summary>
        private readonly Dictionary<string, Action> m_UpdateActionQueue = new Dictionary<string, Action>();

        private IIsWorldChangingProvider m_IsWorldChangingProvider;
        private bool m_IsDisposed;
        private string[] m_SortedOrder = Array.Empty<string>();
        /// <summary>
        /// Can hold duplicate ids; after the first match removes an id from the queue, a later
        /// duplicate finds nothing.
        /// </summary>
        private readonly List<(string id, int priority)> m_Order = new List<(string id, int priority)>();
        
        /// <summary>
        /// Starts true, so actions are queued until a provider reports that the world is not
        /// changing.
        /// </summary>
        private bool m_IsWorldChanging = true;

        #region Properties

        /// <summary>
        /// Provides the world's changing state.
        /// </summary>
        public IIsWorldChangingProvider IsWorldChangingProvider
        {
            get => m_IsWorldChangingProvider;
            set
            {
                // Returning early avoids subscribing the same handler to the same provider twice.
                if (value == m_IsWorldChangingProvider)
                {
                    return;
                }

                if (m_IsWorldChangingProvider != null)
                {
                    m_IsWorldChangingProvider.IsWorldChangingChanged -= IsWorldChangingProvider_IsWorldChangingChanged;
                }

                m_IsWorldChangingProvider = value;

                if (m_IsWorldChangingProvider != null)
                {
                    m_IsWorldChangingProvider.IsWorldChangingChanged += IsWorldChangingProvider_IsWorldChangingChanged;
                }
                
                // Recomputes the state from the new provider; assigning null makes IsWorldChanging
                // true.
                UpdateIsWorldChanging();
            }
        }

        /// <summary>
        /// Gets a value indicating the world is changing.
        /// </summary>
        /// <value>
        ///     Returns <see langword="true"/> when the world is changing, <see langword="false"/>otherwise.
        /// </value>
        public bool IsWorldChanging
        {
            get => m_IsWorldChanging;
            private set
            {
                if (value == m_IsWorldChanging)
                    return;

                m_IsWorldChanging = value;
                
                // The queue is flushed before the event is raised, so handlers see the deferred
                // updates already applied.
                if (!m_IsWorldChanging)
                {
                    ExecuteAndClearUpdateActionQueue();
                }

                OnIsWorldChangingChanged(new NewValueEventArgs<bool>(value));
            }
        }

        #endregion
        
        #region Methods and Events

        /// <summary>
        /// Adds an update action to the queue.
        /// </summary>
        /// <param name="_action">
        ///     An action method to store.
        /// </param>
        /// <param name="_id">
        ///     The caller member name.
        /// </param>
        public void EnqueueUpdateAction(Action _action, [CallerMemberName] string _id = "")
        {
            if (!IsWorldChanging)
            {
                _action();
            }
            else
            {
                lock (m_UpdateActionQueue)
                {
                    // The default id comes from the caller's member name, so repeated calls from
                    // one method collapse into one entry.
                    m_UpdateActionQueue[_id] = _action;
                }
            }
        }
        
        public WorldChangeHandler() { }
        public WorldChangeHandler(params string[] _ids) => AppendToActionOrder(_ids);
        public WorldChangeHandler(params (string id, int priority)[] _ids) => AppendToActionOrder(_ids);
        public WorldChangeHandler(IEnumerable<(string id, int priority)> _ids) => AppendToActionOrder(_ids);
        /// <summary>
        /// Priorities continue from the current count; with two entries present, ["a","b"] get
        /// priorities 2 and 3.
        /// </summary>
        public void AppendToActionOrder(params string[] _ids) => AppendToActionOrder(_ids.Select((x, i) => (x, m_Order.Count + i)).ToArray());
        public void AppendToActionOrder(params (string id, int priority)[] _ids) => AppendToActionOrder((IEnumerable<(string id, int priority)>)_ids);

        public void AppendToActionOrder(IEnumerable<(string id, int priority)> _ids)
        {
            lock (m_UpdateActionQueue)
            {
                m_Order.AddRange(_ids);
                // Re-sorts on every append so that ExecuteAndClearUpdateActionQueue can read a
                // ready-made array.
                m_SortedOrder = GetSortedOrder(m_Order);
            }
        }


        /// <summary>
        ///     Fires after World Changing property has changed.
        /// </summary>
        public event EventHandler<NewValueEventArgs<bool>> IsWorldChangingChanged;

        /// <summary>
        /// Manages unsubscribing from event handlers.
        /// </summary>
        public void Dispose()
        {
            // Unsubscribes from the provider and sets IsWorldChanging to true, which raises the
            // event if it was false.
            IsWorldChangingProvider = null;

            lock (m_UpdateActionQueue)
            {
                m_UpdateActionQueue.Clear();
            }

            m_IsDisposed = true;
        }
        #endregion

        #region Non-Public Methods
        /// <summary>
        /// With no provider the world counts as changing, so queued actions stay pending.
        /// </summary>
        private void UpdateIsWorldChanging() => IsWorldChanging = IsWorldChangingProvider == null || IsWorldChangingProvider.IsWorldChanging;
        
        /// <summary>
        /// Executes and clears the update action queue.
        /// </summary>
        private void ExecuteAndClearUpdateActionQueue()
        {
            Action combinedAction = null;

            lock (m_UpdateActionQueue)
            {
                // Ids are visited in priority order; each found action is removed so that the
                // later loop skips it.
                foreach (var id in m_SortedOrder)
                {
                    if (m_UpdateActionQueue.TryGetValue(id, out var action))
                    {
                        combinedAction += action;
                        m_UpdateActionQueue.Remove(id);
                    }
                }

                // Actions whose ids are not in the order list run after the ordered ones, in
                // dictionary enumeration order.
                foreach (var node in m_UpdateActionQueue)
                {
                    combinedAction += node.Value;
                }

                m_UpdateActionQueue.Clear();
            }

            // Runs after the lock is released, so other threads can enqueue meanwhile; if one
            // action throws, the actions combined after it do not run.
            combinedAction?.Invoke();
        }
     
        /// <summary>
        ///     Emits The IsWorldChangingChanged event.
        /// </summary>
        private void OnIsWorldChangingChanged(NewValueEventArgs<bool> _eventArgs)
            => IsWorldChangingChanged.SafeRaiseEvent(this, _eventArgs);

        private void IsWorldChangingProvider_IsWorldChangingChanged(object _sender, NewValueEventArgs<bool> _eventArgs)
        {
            // Ignores events that arrive after Dispose.
            if (m_IsDisposed)
                return;

            // Re-reads the provider's property instead of using the event arguments.
            UpdateIsWorldChanging();
        }
        /// <summary>
        /// OrderBy is stable, so ids with equal priority keep the order in which they were
        /// appended.
        /// </summary>
        private static string[] GetSortedOrder(IEnumerable<(string id, int priority)> _order) => _order.OrderBy(x => x.priority).Select(x => x.id).ToArray();
        #endregion //Non-Public
    }
}
