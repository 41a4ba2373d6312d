/*
 * Tracks named progress as a tree: each node holds its own total and current counts plus child
 * nodes, and the recursive counters sum these over the whole subtree. When a child is added, the
 * parent subscribes to the child's Canceled and Updated events. Updates therefore bubble up the
 * chain, and a parent becomes Canceled once every child is. Cancel works the other way, pushing
 * Canceling down to every descendant. Each node's child list doubles as the lock for every read
 * and change of that list.
 */
using System;
using System.Collections.Generic;
using NLog;
using NLog.Config;
using NLog.Targets;
using NLog.Targets.Wrappers;

namespace Selrodex.Core
{
    public class ProgressInfo
    {
        #region Constructors

        /// <summary>
        /// The name must be non-null and non-empty, the same rule the Name setter enforces. A new
        /// node starts InProgress with zero counts and no children.
        /// </summary>
        public ProgressInfo( string name )
        {
            if ( name == null )
            {
                throw new ArgumentNullException(nameof(name));
            }

            if ( name.Length == 0 )
            {
                throw new ArgumentException(nameof(name));
            }

            m_Name = name;
        }

        #endregion

        #region Members

        private string m_Name = null;
        private int m_TotalCount = 0;
        private int m_CurrentCount = 0;
        /// <summary>
        /// Also the lock object for all access to the child list and the recursive counters; it is
        /// only assigned here, so the lock stays the same object for the node's lifetime.
        /// </summary>
        private List<ProgressInfo> m_SubProgress = new List<ProgressInfo>();

        private ProgressState m_State = ProgressState.InProgress;

        #endregion

        #region Events

        /// <summary>
        /// Private backing fields behind the public event accessors at the end of the class; the
        /// Raise methods read them directly to get the invocation lists.
        /// </summary>
        private event OnProgressEvent m_Canceling;

        private event OnProgressEvent m_Canceled;

        private event OnProgressEvent m_Updated;

        private event OnProgressEvent m_Done;

        #endregion

        #region Methods

        /// <summary>
        /// Turns a possibly null multicast delegate into its invocation list, giving an empty array
        /// when no handler is attached, so callers need no null check.
        /// </summary>
        private Delegate[] GetSafeInvocationList( Delegate handlers )
        {
            if ( handlers == null )
            {
                return new Delegate[ 0 ];
            }

            return handlers.GetInvocationList();
        }

        private void ProcessInvocationList( IList<Delegate> invocationList )
        {
            // Each handler is called separately with this node as sender. An exception in one is
            // logged and the remaining handlers still run, while thread interruption and abort are
            // rethrown so they still propagate.
            foreach ( OnProgressEvent evtDelegate in invocationList )
            {
                try
                {
                    evtDelegate( this );
                }
                catch ( System.Threading.ThreadInterruptedException )
                {
                    throw;
                }
                catch ( System.Threading.ThreadAbortException )
                {
                    throw;
                }
                catch ( Exception ex )
                {
                    LogManager.GetCurrentClassLogger().LogException(ex);
                }
            }
        }

        private void RaiseCanceling()
        {
            // The state is set before handlers run, so handlers that read State see Canceling.
            m_State = ProgressState.Canceling;
            ProcessInvocationList( GetSafeInvocationList( m_Canceling ) );
        }

        private void RaiseCanceled()
        {
            m_State =  ProgressState.Canceled;
            ProcessInvocationList( GetSafeInvocationList( m_Canceled ) );
        }

        private void RaiseUpdated()
        {
            ProcessInvocationList( GetSafeInvocationList( m_Updated ) );
        }

        private void RaiseDone()
        {
            ProcessInvocationList( GetSafeInvocationList( m_Done ) );
        }


        /// <summary>
        /// Subscribed to each child's Updated event, so a child's update is raised again here and
        /// continues up to this node's own parent.
        /// </summary>
        private void OnUpdated( ProgressInfo sender )
        {
            RaiseUpdated();
        }

        /// <summary>
        /// Subscribed to each child's Canceled event. Example: with children A and B, A canceling
        /// leaves allCanceled false, and nothing is raised unless this node is already Canceled.
        /// When B then cancels, both are Canceled, this node becomes Canceled and raises its own
        /// Canceled, which reaches its parent in turn.
        /// </summary>
        private void OnCanceled( ProgressInfo sender )
        {
            bool raiseCanceled = false;
            lock ( m_SubProgress )
            {
                bool allCanceled = true;
                foreach ( ProgressInfo progressInfo in m_SubProgress )
                {
                    if ( progressInfo.State != ProgressState.Canceled )
                    {
                        allCanceled = false;
                    }
                }

                // If all are canceled, then we can raise the parent as canceled.
                if ( allCanceled )
                {
                    m_State = ProgressState.Canceled;
                }

                if ( m_State == ProgressState.Canceled )
                {
                    raiseCanceled = true;
                }
            }

            // Raised after the lock is released, so handlers run without holding this node's child
            // list.
            if ( raiseCanceled )
            {
                RaiseCanceled();
            }
        }

        /// <summary>
        /// Sets Canceling and cancels every child depth-first while holding the lock, then raises
        /// Canceling here last, so descendants are notified before ancestors. Reading SubProgress
        /// re-enters the same lock, which the lock statement allows on the same thread. Cancel
        /// never sets Canceled itself; that comes from the State setter or from OnCanceled.
        /// </summary>
        public void Cancel()
        {
            lock ( m_SubProgress )
            {
                m_State = ProgressState.Canceling;
                foreach ( ProgressInfo progressInfo in SubProgress )
                {
                    progressInfo.Cancel();
                }
            }

            RaiseCanceling();
        }

        /// <summary>
        /// Hooks this node to the child's events before storing it, then raises Updated outside the
        /// lock. Adding the same child twice stores it twice and subscribes twice, so its events
        /// reach this node twice and it counts twice in the recursive totals.
        /// </summary>
        public void AddSubProgress( ProgressInfo progressToAdd )
        {
            lock ( m_SubProgress )
            {
                progressToAdd.Canceled += OnCanceled;
                progressToAdd.Updated  += OnUpdated;

                m_SubProgress.Add( progressToAdd );
            }
            RaiseUpdated();
        }

        /// <summary>
        /// Unhooks and removes one occurrence of the child. A node that was never added is ignored
        /// by both steps, but Updated is still raised.
        /// </summary>
        public void RemoveSubProgress( ProgressInfo progressToRemove )
        {
            lock (m_SubProgress)
            {
                progressToRemove.Canceled -= OnCanceled;
                progressToRemove.Updated -= OnUpdated;

                m_SubProgress.Remove(progressToRemove);
            }
            RaiseUpdated();
        }

        /// <summary>
        /// Sets this node first, raising any matching event, then recurses into a snapshot of the
        /// children, so the whole subtree ends in the same state.
        /// </summary>
        public void SetStateRecursive( ProgressState newState )
        {
            State = newState;
            foreach ( ProgressInfo progressInfo in SubProgress )
            {
                progressInfo.SetStateRecursive( newState );
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the list of sub progress associated to this instance (readonly).
        /// </summary>
        public List<ProgressInfo> SubProgress
        {
            get
            {
                lock ( m_SubProgress )
                {
                    // Returns a copy taken under the lock, so callers can iterate or change it
                    // without touching the node's own list.
                    return new List<ProgressInfo>( m_SubProgress );
                }
            }
        }

        /// <summary>
        /// Gets the total count of element to process.
        /// </summary>
        public int TotalCount
        {
            get { return m_TotalCount; }
            // Setting either count raises no event; only Name changes and child additions or
            // removals raise Updated.
            set
            {
                m_TotalCount = value;
            }
        }

        /// <summary>
        /// Gets the number of element that have been already processed.
        /// </summary>
        public int CurrentCount
        {
            get { return m_CurrentCount; }
            set
            {
                m_CurrentCount = value;
            }
        }

        /// <summary>
        /// Gets the total count of element to processed recursively from this Progress and its subProgress
        /// </summary>
        public int RecursiveTotalCount
        {
            // Sums totals over the subtree, locking each node's list while descending. Example:
            // TotalCount 10 with two childless children of 5 and 3 gives 18.
            get
            {
                lock ( m_SubProgress )
                {
                    int total = 0;
                    foreach ( ProgressInfo progress in m_SubProgress )
                    {
                        total += progress.RecursiveTotalCount;
                    }

                    return m_TotalCount + total;
                }
            }
        }

        /// <summary>
        /// Gets the number of process that have been already processed, recursively from this Progress and its SubProgress.
        /// </summary>
        public int RecursiveCurrentCount
        {
            get
            {
                lock ( m_SubProgress )
                {
                    int total = 0;
                    foreach ( ProgressInfo progress in m_SubProgress )
                    {
                        total += progress.RecursiveCurrentCount;
                    }

                    return m_CurrentCount + total;
                }
            }
        }

        /// <summary>
        /// Gets the name of this process. 
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            set
            {
                if ( value == null )
                {
                    throw new ArgumentNullException(nameof(value));
                }

                if ( value.Length == 0 )
                {
                    throw new ArgumentException(nameof(value));
                }

                m_Name = value;

                RaiseUpdated();
            }
        }

        /// <summary>
        ///  Gets the state in which the Progress is.
        /// </summary>
        public ProgressState State
        {
            get { return m_State; }
            set
            {
                m_State = value;

                // Values without a case here, including InProgress, are stored without raising any
                // event.
                switch ( value )
                {
                    case ProgressState.Done:
                        RaiseDone();
                        break;
                    case ProgressState.Canceling:
                        RaiseCanceling();
                        break;
                    case ProgressState.Canceled:
                        RaiseCanceled();
                        break;
                }
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Public accessors forward to the private fields, so the Raise methods can read the
        /// combined delegate.
        /// </summary>
        public event OnProgressEvent Canceling
        {
            add { m_Canceling += value; }
            remove { m_Canceling -= value; }
        }

        public event OnProgressEvent Canceled
        {
            add { m_Canceled += value; }
            remove { m_Canceled -= value; }
        }

        public event OnProgressEvent Updated
        {
            add { m_Updated += value; }
            remove { m_Updated -= value; }
        }

        public event OnProgressEvent Done
        {
            add { m_Done += value; }
            remove { m_Done -= value; }
        }

        #endregion
    }
}
