using System;
using System.Management;
using NLog;

namespace Selrodex.Core
{
    /// <summary>
    /// Raises USBDriveInserted and USBDriveRemoved from WMI instance creation and deletion events
    /// for Win32_USBControllerdevice. WMI polls every 3 seconds.
    /// </summary>
    public class USBController : IDisposable
    {
        /// <summary> 
        /// Event raised when a USB is inserted
        /// </summary>
        public virtual event EventHandler USBDriveInserted;
        
        /// <summary> 
        /// Event raised when a USB is removed
        /// </summary>
        public virtual event EventHandler USBDriveRemoved;

        /// <summary>
        /// Constructor, starts to listen for Usb controller activity.
        /// </summary>
        public USBController()
        {
            // A failure in either watcher is logged and does not stop the constructor, so the
            // object can exist with a watcher that is not running.
            AddInsertUSBHandler();
            AddRemoveUSBHandler();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        //
        //  <S = SParameter ; B = BOperator ; O = Operator>
        //  <S> ::= "TargetInstance" <B> ("ISA" | "ISNOTEA") <BQ><Class><BQ> Where Class is a class like Win32_IDEControllerDevice
        //  <B> ::= "" | "NOT"
        //
        private ManagementEventWatcher m_EventInsertWatcher = null;
        private ManagementEventWatcher m_EventRemoveWatcher = null;

        private Boolean m_EventInsertWatcherStopped = false;
        private Boolean m_EventRemoveWatcherStopped = false;

        protected virtual void Dispose(Boolean _disposing)
        {
            if (_disposing)
            {
                //Release interest in the event watchers
                m_EventInsertWatcher.Stopped -= EventInsertWatcher_Stopped;
                // Handlers are detached before Stop so that a late event or the Stopped callback
                // cannot reach this object during teardown.
                m_EventInsertWatcher.EventArrived -= USBInserted;
                if (m_EventInsertWatcher.Scope != null && m_EventInsertWatcher.Scope.IsConnected)
                {
                    // The Stopped handler sets this flag, so a watcher that WMI already stopped is
                    // not stopped a second time.
                    if (!m_EventInsertWatcherStopped)
                    {
                        m_EventInsertWatcher.Stop();
                    }
                }

                m_EventInsertWatcher.Dispose();
                GC.SuppressFinalize(this.m_EventInsertWatcher);

                // Do the same for the remove watcher
                m_EventRemoveWatcher.Stopped -= EventRemoveWatcher_Stopped;
                m_EventRemoveWatcher.EventArrived -= USBRemoved;
                if (m_EventRemoveWatcher.Scope != null && m_EventRemoveWatcher.Scope.IsConnected)
                {
                    if (!m_EventRemoveWatcherStopped)
                    {
                        m_EventRemoveWatcher.Stop();
                    }
                }

                m_EventRemoveWatcher.Dispose();
                GC.SuppressFinalize(this.m_EventRemoveWatcher);
            }
        }

        // Watch for Usb insertion event
        private void AddInsertUSBHandler()
        {
            try
            {
                m_EventInsertWatcher = new ManagementEventWatcher(new ManagementScope("root\\CIMV2")
                    {
                        Options = { EnablePrivileges = true }
                    },
                    new WqlEventQuery
                    {
                        EventClassName = "__InstanceCreationEvent",
                        WithinInterval = new TimeSpan(0, 0, 3),
                        Condition = "TargetInstance ISA 'Win32_USBControllerdevice'"
                    });

                m_EventInsertWatcher.EventArrived += USBInserted;
                m_EventInsertWatcher.Stopped += EventInsertWatcher_Stopped;

                m_EventInsertWatcher.Start();
            }
            catch(Exception e)
            {
                // If the failure came from the constructor, the field is still null or holds the
                // previous watcher. Dispose then dereferences whatever the field holds.
                m_Log.Error(e);
                if (m_EventInsertWatcher != null)
                {
                    m_EventInsertWatcher.Stop();
                }
            }
        }

        // Watch for USB remove event
        private void AddRemoveUSBHandler()
        {
            try
            {
                m_EventRemoveWatcher = new ManagementEventWatcher(new ManagementScope("root\\CIMV2")
                    {
                        Options = { EnablePrivileges = true }
                    },
                    new WqlEventQuery
                    {
                        EventClassName = "__InstanceDeletionEvent",
                        WithinInterval = new TimeSpan(0, 0, 3),
                        Condition = "TargetInstance ISA 'Win32_USBControllerdevice'"
                    });

                m_EventRemoveWatcher.EventArrived += USBRemoved;
                m_EventRemoveWatcher.Stopped += EventRemoveWatcher_Stopped;

                m_EventRemoveWatcher.Start();
            }
            catch (Exception e)
            {
                m_Log.Error(e);
                if (m_EventRemoveWatcher != null)
                {
                    m_EventRemoveWatcher.Stop();
                }
            }
        }

        /// <summary>
        /// When a USB is inserted we raise the pending event if there is any.
        /// </summary>
        /// <param name="_sender">Object raising the event</param>
        /// <param name="_e">Event argument</param>
        private void USBInserted(object _sender, EventArgs _e)
        {
            //Raise the event to the outside world
            USBDriveInserted.SafeRaiseEvent(this, EventArgs.Empty);
        }

        /// <summary>
        /// When a USB is removed we raise the pending event if there is any.
        /// </summary>
        /// <param name="_sender">Object raising the event</param>
        /// <param name="_e">Event argument</param>
        private void USBRemoved(object _sender, EventArgs _e)
        {
            //Raise the event to the outside world
            this.USBDriveRemoved.SafeRaiseEvent(this, EventArgs.Empty);
        }

        private void EventInsertWatcher_Stopped(object _sender, StoppedEventArgs _e)
        {
            m_Log.Warn("EventInsertWatcher has been stopped!");
            m_EventInsertWatcherStopped = true;
        }

        private void EventRemoveWatcher_Stopped(object _sender, StoppedEventArgs _e)
        {
            m_Log.Warn("EventRemoveWatcher has been stopped!");
            m_EventRemoveWatcherStopped = true;
        }

        private static readonly NLog.ILogger m_Log = NLog.LogManager.GetCurrentClassLogger();
    }
}
