using System;
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics;
using NLog;

namespace Selrodex.Core
{
    /// <summary>
    /// Groups named event notifications into batches owned by one thread. All state is guarded by
    /// locking this instance, so outside code that locks the same object takes part in the same
    /// lock.
    /// </summary>
    public class UpdateController
    {
        public UpdateController()
        {
            m_EventDelegates = new Dictionary<string, Delegate>();
            m_PendingEvents = new Dictionary<string, IEventRaiser>();
            m_PendingEventArguments = new Dictionary<string, EventArgs>();

            m_UpdatingThread = null;
            m_UpdatingCount = 0;
        }

        /// <summary>
        /// This flag is true when we are in a BeingUpdate/EndUpdate batch
        /// </summary>
        public bool IsBatchUpdateActive
        {
            get
            {
                lock (this)
                {
                    // Both checks are needed, because InternalEndUpdate clears the thread and the
                    // count together, and a nested Begin only raises the count.
                    return m_UpdatingThread != null && m_UpdatingCount > 0;
                }
            }
        }

        /// <summary>
        /// The thread that owns the batch update, if any.
        /// This is NULL if there is no batch update in progress.
        /// </summary>
        public Thread UpdatingThread
        {
            get
            {
                lock (this)
                {
                    return m_UpdatingThread;
                }
            }
        }

        /// <summary>
        /// Specify a delegate function which must be executed when _eventName is raised.
        /// </summary>
        /// <typeparam name="TSender">The Sender type</typeparam>
        /// <typeparam name="TArguments">The Arguments type</typeparam>
        /// <param name="_eventName">Executes this delegate when this event is raised</param>
        /// <param name="_delegate">The delegate</param>
        public virtual void SubscribeToEvent<TSender, TArguments>(string _eventName, UpdatedEventHandler<TSender, TArguments> _delegate)
            where TArguments : EventArgs, new()
        {
            lock (this)
            {
                if (_delegate == null)
                {
                    throw new ArgumentNullException("_delegate");
                }

                Delegate eventDelegates = null;
                m_EventDelegates.TryGetValue(_eventName, out eventDelegates);
                // Delegate.Combine accepts a null first argument, so the first subscriber to a
                // name becomes the whole list.
                m_EventDelegates[_eventName] = Delegate.Combine(eventDelegates, _delegate);

            }
        }

        /// <summary>
        /// Remove the delegate function.
        /// </summary>
        /// <typeparam name="TSender">The Sender type</typeparam>
        /// <typeparam name="TArguments">The Arguments type</typeparam>
        /// <param name="_eventName"></param>
        /// <param name="_delegate"></param>
        public virtual void UnsubscribeFromEvent<TSender, TArguments>(string _eventName, UpdatedEventHandler<TSender, TArguments> _delegate)
            where TArguments : EventArgs, new()
        {
            lock (this)
            {
                if (_delegate == null)
                {
                    throw new ArgumentNullException("_delegate");
                }

                Delegate eventDelegates = null;
                m_EventDelegates.TryGetValue(_eventName, out eventDelegates);
                // Removing a delegate that was never subscribed, or removing from an unknown name,
                // leaves the list unchanged, and in the unknown case the value stays null.
                eventDelegates = Delegate.Remove(eventDelegates, _delegate);
                m_EventDelegates[_eventName] = eventDelegates;
                // An empty list is removed from the map so that GetAllEventHandlers only reports
                // names that still have subscribers.
                if (eventDelegates == null)
                {
                    m_EventDelegates.Remove(_eventName);
                }
            }
        }

        /// <summary>
        /// Remove all delegate function subscribed to the event _eventName.
        /// </summary>
        /// <param name="_eventName"></param>
        public virtual void UnsubscribeAllFromEvent(string _eventName)
        {
            lock (this)
            {
                m_EventDelegates.Remove(_eventName);
            }
        }

        /// <summary>
        /// Begin a batch update. Once called, events raised through
        /// RaiseEvent(String, TSender, TArguments) calls will be queued
        /// until all pending BeginUpdate() calls are balanced with a 
        /// corresponding EndUpdate() call.
        ///
        /// The mechanism will block until it can start updating the state.
        /// </summary>
        public virtual void BeginUpdate()
        {
            // This spins instead of waiting on the monitor. The lock is released on each pass so
            // the owning thread can reach EndUpdate. Sleep(0) only gives up the rest of the time
            // slice.
            for (Boolean stateInitialized = false; !stateInitialized; )
            {
                lock (this)
                {
                    // A thread that owns a paused batch must call Resume first. Otherwise
                    // InternalBeginUpdate would stack a non-pause level on top of the pause.
                    if (m_Paused && Thread.CurrentThread == m_UpdatingThread)
                        throw new InvalidOperationException("Cannot begin a batched update. The mechanism has been paused by the current thread.");

                    stateInitialized = InternalBeginUpdate(false);
                }

                if (!stateInitialized)
                {
                    Thread.Sleep(0);
                }
            }
        }

        /// <summary>
        /// Retrieve the arguments to be raised with the event _eventName.
        /// If the batch update is not owned by the current thread or has no arguments
        /// the function returns ArgumentsState.Uninitialized and _arguments is a new instance of TArguments.
        /// </summary>
        /// <typeparam name="TArguments"></typeparam>
        /// <param name="_eventName"></param>
        /// <param name="_arguments"></param>
        /// <returns></returns>
        public virtual ArgumentsState GetEventArguments<TArguments>(string _eventName, out TArguments _arguments)
            where TArguments : EventArgs, new()
        {
            lock (this)
            {
                EventArgs arg = null;
                ArgumentsState state;

                // A thread that does not own the batch gets a fresh, unstored instance. Anything
                // it sets on that instance is never delivered with the batch.
                if (Thread.CurrentThread != m_UpdatingThread)
                {
                    state = ArgumentsState.Uninitialized;
                    arg = new TArguments();
                }
                else if (!m_PendingEventArguments.TryGetValue(_eventName, out arg))
                {
                    state = ArgumentsState.Uninitialized;
                    arg = new TArguments();
                    // The new instance is stored before it is returned, so the caller can fill it
                    // in place. Later calls for the same name in this batch return Initialized and
                    // the same object.
                    m_PendingEventArguments.Add(_eventName, arg);
                }
                else
                {
                    state = ArgumentsState.Initialized;
                }

                _arguments = arg as TArguments;
                return state;
            }
        }

        public virtual void SetEventArguments<TArguments>(string _eventName, TArguments _arguments)
            where TArguments : EventArgs, new()
        {
            lock (this)
            {
                // This stores the arguments whether or not the calling thread owns the batch. The
                // store is cleared when the next batch begins and when a batch ends normally.
                m_PendingEventArguments[_eventName] = _arguments;
            }
        }

        /// <summary>
        ///  If not currently within a BeingUpdate/EndUpdate pair, this event will be raised immediately
        ///  and this method will not return until all recipents have processed the event.
        ///  
        ///  If within a BeingUpdate/EndUpdate pair of block, this event raising will be deferred until the
        ///  last EndUpdate() 
        /// </summary>
        /// <typeparam name="TSender">The sender event type</typeparam>
        /// <typeparam name="TArguments">The event argument type</typeparam>
        /// <param name="_eventName">Name of the event</param>
        /// <param name="_sender">The object that is raising the event</param>
        /// <param name="_arguments">Event argument</param>
        public virtual void RaiseEvent<TSender, TArguments>(string _eventName, TSender _sender, TArguments _arguments)
            where TArguments : EventArgs, new()
        {
            // Monitor.Enter is used instead of lock because the non-batched branch releases the
            // monitor before the finally block runs.
            Monitor.Enter(this);
            bool monitorIsLocked = true;
            try
            {
                if (m_UpdatingThread == Thread.CurrentThread)
                {
                    // When the owner thread is paused, AddPendingEvent drops the event. Otherwise
                    // only the first raise of each name in a batch is kept.
                    AddPendingEvent(_eventName, CreateEventRaiser(_sender, _arguments));
                }
                else
                {
                    // Exit monitor here because ImmediateRaiseEvent must lock the monitor to get the event handlers.
                    // We do this to let the other thread updating the status to be free sooner.
                    Monitor.Exit(this);
                    // This flag must be cleared together with the Exit so that the finally block
                    // does not exit a monitor this thread no longer holds.
                    monitorIsLocked = false;
                    
                    ImmediateRaiseEvent(_eventName, _sender, _arguments);
                }
            }
            finally
            {
                // Ensure that the monitor is exited if an exception occured while it was still held.
                if (monitorIsLocked)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Immediately raise event _eventName with sender _sender and argument _arguments.
        /// </summary>
        /// <typeparam name="TSender">The sender event type</typeparam>
        /// <typeparam name="TArguments">The event argument type</typeparam>
        /// <param name="_eventName">The event name.</param>
        /// <param name="_sender">The sender object</param>
        /// <param name="_arguments">The event argument</param>
        public virtual void ImmediateRaiseEvent<TSender, TArguments>(string _eventName, TSender _sender, TArguments _arguments) 
            where TArguments : EventArgs, new()
        {
            Monitor.Enter(this);
            bool monitorIsLocked = true;
            try
            {
                // The callee and the event arguments cannot change. Otherwise we will be modifying their previous value and this
                // can cause mistake and other threading issues.
                // The list of event handlers is immutable.
                IEventRaiser eventRaiser = CreateEventRaiser(_sender, _arguments);
                // The handler snapshot is taken under the lock. Subscriptions that change after
                // the lock is released do not affect this raise.
                IList<Delegate> eventHandlers = GetEventHandlers(_eventName);

                // Release the mechanism lock before calling event handlers.
                // This avoids dead-lock situations if an event handler tries to
                // access the batch update mechanism in its current state
                //
                // This is also more efficient because the other locked threads waiting to Update will be free sooner.
                Monitor.Exit(this);
                monitorIsLocked = false;

                // Handlers run with the lock released. A handler may therefore call BeginUpdate or
                // RaiseEvent without deadlocking on this thread.
                eventRaiser.RaiseEvent(eventHandlers);
            }
            finally
            {
                // Ensure that the monitor is exited if an exception occured while it was still held.
                if (monitorIsLocked)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// End a batch update. When every BeginUpdate() call has been balanced,
        /// returns an object that raises the queued events; otherwise returns null.
        /// </summary>
        public virtual PendingEventsRaiser EndUpdate()
        {
            lock (this)
            {
                if (m_Paused && Thread.CurrentThread == m_UpdatingThread)
                    throw new InvalidOperationException("Cannot end a batched update. The mechanism has been paused by the current thread.");

                // The caller must call RaiseEvents on the returned object, after the lock is
                // released, for queued events to reach their handlers.
                return InternalEndUpdate(false);
            }
        }

        /// <summary>
        /// Pause the batched update mechanism.
        /// While paused, new status changes won't be queued. The mechanism must be closed via a Resume() function
        /// called by the paused thread.
        /// 
        /// The mechanism will block until it can start updating the state.
        /// </summary>
        public virtual void Pause()
        {
            for (Boolean stateInitialized = false; !stateInitialized; )
            {
                lock (this)
                {
                    // Pause can nest only inside another Pause on the same thread. Pausing on top
                    // of a normal batch would change how that batch ends.
                    if (!m_Paused && Thread.CurrentThread == m_UpdatingThread)
                        throw new InvalidOperationException("Cannot pause the batched update mechanism. A batched update is in progress.");

                    // Passing true makes the new batch paused, so AddPendingEvent ignores every
                    // event raised until the matching Resume.
                    stateInitialized = InternalBeginUpdate(true);
                }

                if (!stateInitialized)
                {
                    Thread.Sleep(0);
                }
            }
        }

        /// <summary>
        /// Resume the paused batched update mechanism.
        /// Events raised while the mechanism was paused are not raised.
        /// </summary>
        public virtual void Resume()
        {
            lock (this)
            {
                if (!m_Paused && Thread.CurrentThread == m_UpdatingThread)
                    throw new InvalidOperationException("Cannot resume the batched update mechanism. A batched update is in progress.");

                // The result is ignored because a paused batch always ends with null.
                InternalEndUpdate(true);
            }
        }

        /// <summary>
        /// BeingUpdate's locked implementation.
        /// </summary>
        /// <returns>True if succeded. False otherwise</returns>
        protected virtual Boolean InternalBeginUpdate(Boolean _requestPause)
        {
            // This runs only while the caller holds the lock. A fresh batch clears anything left
            // from a batch that was abandoned or paused.
            if (m_UpdatingThread == null)
            {
                ClearPendingEvents();
                m_UpdatingThread = Thread.CurrentThread;
                m_UpdatingCount = 1;
                m_Paused = _requestPause;
                return true;
            }
            else if (Thread.CurrentThread == m_UpdatingThread)
            {
                ++m_UpdatingCount;

                // Nested calls must keep the mode the batch started in. For example, Pause then
                // BeginUpdate on the owner thread is rejected before this point.
                Debug.Assert(m_Paused == _requestPause);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Try to end an update and raise events if necessary.
        /// If the current thread doesn't own the batch update, it throws instead of returning.
        /// </summary>
        /// <param name="_requestResume">Call this funciton as a resume call.</param>
        protected virtual PendingEventsRaiser InternalEndUpdate(Boolean _requestResume)
        {
            // IsBatchUpdateActive takes the lock again. This works because C# monitors are
            // re-entrant for the thread that already holds them.
            if (IsBatchUpdateActive)
            {
                if (Thread.CurrentThread == m_UpdatingThread)
                {
                    --m_UpdatingCount;
                    if (m_UpdatingCount <= 0)
                    {
                        // The thread is cleared before events are built, so handlers that later
                        // run from the returned raiser are outside the batch and raise
                        // immediately.
                        m_UpdatingCount = 0;
                        m_UpdatingThread = null;

                        if (m_Paused)
                        {
                            // Do not raise the pending events.
                            m_Paused = false;
                            return null;
                        }
                        else
                        {
                            // Resume is expected only when the batch is paused. Resume after
                            // BeginUpdate is rejected earlier by the guard in Resume.
                            Debug.Assert(!_requestResume);

                            // Build an object which will raise the pending events.
                            // This object hold the event handlers before clearing pending events.
                            PendingEventsRaiser pendingEventsRaiser = new PendingEventsRaiser(GetAllEventHandlers(),
                                                                                              GetPendingEvents());
                            ClearPendingEvents();
                            return pendingEventsRaiser;
                        }
                    }
                    else // m_UpdatingCount > 0
                    {
                        return null;
                    }
                }
                else
                {
                    if (_requestResume)
                    {
                        // Thread.Name may be null, in which case the message shows empty quotes.
                        throw new ArgumentException(string.Format("The thread '{0}' cannot resume the batch update mechanism.", Thread.CurrentThread.Name));
                    }
                    else
                    {
                        throw new ArgumentException(string.Format("The thread '{0}' cannot end the current batch update.", Thread.CurrentThread.Name));
                    }
                }
            }
            else
            {
                if (_requestResume)
                    throw new InvalidOperationException("The batched update mechanism is not paused.");
                else
                    throw new InvalidOperationException("There is no batch update in progress.");
            }
        }

        /// <summary>
        /// Gather all the event handlers for each subscribed events.
        /// </summary>
        protected virtual IDictionary<string, IList<Delegate>> GetAllEventHandlers()
        {
            Dictionary<string, IList<Delegate>> eventHandlers = new Dictionary<string, IList<Delegate>>();
            foreach (string eventName in m_EventDelegates.Keys)
            {
                eventHandlers.Add(eventName, GetEventHandlers(eventName));
            }

            return eventHandlers;
        }

        /// <summary>
        /// Retrieves a list of event handlers for the event name.
        /// If the event doesn't exist, returns a zero length list.
        /// </summary>
        /// <param name="_eventName"></param>
        /// <returns></returns>
        protected virtual IList<Delegate> GetEventHandlers(string _eventName)
        {
            Delegate eventDelegate = null;
            m_EventDelegates.TryGetValue(_eventName, out eventDelegate);
            // This returns the shared static empty array when the name has no subscribers.
            return Utilities.GetSafeInvocationList(eventDelegate);
        }

        /// <summary>
        /// The pending events
        /// </summary>
        /// <returns></returns>
        protected virtual IDictionary<string, IEventRaiser> GetPendingEvents()
        {
            // A copy is returned so that the ClearPendingEvents call after it does not empty the
            // dictionary handed to PendingEventsRaiser.
            return new Dictionary<string, IEventRaiser>(m_PendingEvents);
        }

        protected virtual void AddPendingEvent(string _eventName, IEventRaiser _eventRaiser)
        {
            // First-wins: a second raise of the same name in one batch is dropped, together with
            // its sender and arguments.
            if (!m_Paused && !m_PendingEvents.ContainsKey(_eventName))
            {
                m_PendingEvents.Add(_eventName, _eventRaiser);
            }
        }

        protected virtual void ClearPendingEvents()
        {
            m_PendingEvents.Clear();
            m_PendingEventArguments.Clear();
        }

        protected virtual IEventRaiser CreateEventRaiser<TSender, TArguments>(TSender _sender, TArguments _arguments) 
            where TArguments : EventArgs, new()
        {
            return new EventRaiser<TSender, TArguments>(_sender, _arguments);
        }

        protected virtual PendingEventsRaiser CreatePendingEventsRaiser()
        {
            return new PendingEventsRaiser(GetAllEventHandlers(), GetPendingEvents());
        }

        private Dictionary<string, Delegate>                m_EventDelegates;
        private Dictionary<string, IEventRaiser>            m_PendingEvents;
        private Dictionary<string, EventArgs>               m_PendingEventArguments;
        private Boolean                                     m_Paused;
        private int                                         m_UpdatingCount;
        private Thread                                      m_UpdatingThread;


        /// <summary>
        /// Holds the object needed to raise the event with the arguments.
        /// </summary>
        public interface IEventRaiser
        {
            void RaiseEvent(IList<Delegate> _handlers);
        }

        /// <summary>
        /// Raises an event with a typed sender and arguments to a list of handlers.
        /// </summary>
        protected class EventRaiser<TSender, TArguments> : IEventRaiser
             where TArguments : EventArgs
        {   
            /// <summary>
            /// The fields are assigned before the null checks, but a thrown exception discards the
            /// whole instance anyway.
            /// </summary>
            public EventRaiser(TSender _sender, TArguments _arguments)
            {
                m_Sender = _sender;
                m_Arguments = _arguments;

                if (_sender == null)
                    throw new ArgumentNullException("_sender");

                if (_arguments == null)
                    throw new ArgumentNullException("_arguments");
            }

            public virtual void RaiseEvent(IList<Delegate> _handlers)
            {
                foreach (Delegate dlgate in _handlers)
                {
                    try
                    {
                        // The cast throws InvalidCastException if the name was subscribed with
                        // different TSender or TArguments. That exception is logged and the loop
                        // moves on to the next handler.
                        UpdatedEventHandler<TSender, TArguments> handler = (UpdatedEventHandler<TSender, TArguments>)dlgate;
                        handler(m_Sender, m_Arguments);
                    }
                    catch (ThreadInterruptedException)
                    {
                        // Thread interrupt and abort are let through so the catch-all below cannot
                        // swallow a request to stop the thread.
                        throw;
                    }
                    catch (ThreadAbortException)
                    {
                        throw;
                    }
                    catch (System.Exception ex)
                    {
                        // Don't re-throw. We want other delegate to get notified of 
                        // status change even if one delegate fails. Else, the
                        // whole application could crash on an simple exception that could
                        // be totally independant from other components.
                        // Log the exception instead.
                        UtilitiesExtension.LogException(LogManager.GetCurrentClassLogger(), "An invocation error occured.", ex);
                    }
                }
            }

            private TSender m_Sender;
            private TArguments m_Arguments;
        }

        /// <summary>
        /// Raises the events queued by a finished batch using the handlers captured when the batch
        /// ended. It is meant to be called after the controller lock is released.
        /// </summary>
        public class PendingEventsRaiser
        {
            public PendingEventsRaiser(IDictionary<string, IList<Delegate>> _eventHandlers, IDictionary<string, IEventRaiser> _pendingEvents)
            {
                if (_eventHandlers == null)
                    throw new ArgumentNullException("_eventHandlers");

                if (_pendingEvents == null)
                    throw new ArgumentNullException("_pendingEvents");

                m_EventHandlers = _eventHandlers;
                m_PendingEvents = _pendingEvents;
            }

            public virtual void RaiseEvents()
            {
                if (m_EventHandlers.Count > 0 && m_PendingEvents.Count > 0)
                {
                    // Dictionary enumeration order is not guaranteed, so queued events may not be
                    // delivered in the order they were raised.
                    foreach (KeyValuePair<string, IEventRaiser> pendingEvent in m_PendingEvents)
                    {
                        IList<Delegate> eventHandlers = null;
                        // A pending event whose name had no subscribers when the batch ended is
                        // skipped without any notice.
                        if (m_EventHandlers.TryGetValue(pendingEvent.Key, out eventHandlers))
                        {
                            Debug.Assert(eventHandlers != null);
                            pendingEvent.Value.RaiseEvent(eventHandlers);
                        }
                    }
                }
            }

            private IDictionary<string, IList<Delegate>> m_EventHandlers;
            private IDictionary<string, IEventRaiser> m_PendingEvents;
        }
    }

}
