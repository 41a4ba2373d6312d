using System;
using System.Threading;
using System.Threading.Tasks;
using Selrodex.Core;

namespace Selrodex.Core
{
    /// <summary>
    ///     Dispatches an action with a guarantee that no other action will be dispatched in the
    ///     specified period after.
    /// </summary>
    public class ThrottledDispatcher : IDisposable
    {
        /// <summary>
        ///     The duration of the throttling period.
        /// </summary>
        private readonly TimeSpan m_TimeSpan;

        /// <summary>
        ///     The time at which the dispatched action was last executed.
        /// </summary>
        private DateTime m_LastRaiseEventTime = DateTime.UtcNow.AddYears(-1);

        /// <summary>
        ///     A value used to synchronize access to critical regions.
        /// </summary>
        private readonly object m_Lock = new object();

        /// <summary>
        ///     A monotonically increasing value used to generate tickets.
        /// </summary>
        private long m_CurrentTicket;

        /// <summary>
        ///     A value whether a throttling timer as been started.
        /// </summary>
        /// <remarks>
        ///     This boolean is used to set a timer only once in a throttling period.
        ///     It indicates that the callback for the timer will set it back to false.
        /// </remarks>
        private bool m_TimerStarted;

        /// <summary>
        ///     A <see cref="TimeSpan" /> representing an infinite timeout.
        /// </summary>
        private readonly TimeSpan m_DisablePeriod = TimeSpan.FromMilliseconds(-1);

        /// <summary>
        ///     The source of a <see cref="Task" /> completed when throttled.
        /// </summary>
        private TaskCompletionSource<bool> m_Source = new TaskCompletionSource<bool>();

        /// <summary>
        ///     The action to dispatch.
        /// </summary>
        /// <remarks>This member is set each time <see cref="Dispatch" /> is called.</remarks>
        private Action m_Action = null;

        /// <summary>
        ///     A throttling timer.
        /// </summary>
        /// <remarks>After being set, it should dispatch <see cref="m_Action" />.</remarks>
        private Timer m_Timer = null;

        /// <summary>
        ///     Instantiates a <see cref="ThrottledDispatcher" /> for the specified duration.
        /// </summary>
        /// <param name="_timeSpan">The duration of the throttling period.</param>
        public ThrottledDispatcher(TimeSpan _timeSpan)
        {
            m_TimeSpan = _timeSpan;
            m_Timer = new Timer(OnTimerTick);
        }

        /// <summary>
        ///     Dispatches an action with a guarantee that no other action will be dispatched in the
        ///     specified duration after.
        /// </summary>
        /// <param name="_action">The action to dispatch.</param>
        /// <returns>
        ///     A <see cref="Task" /> completed with a value of <see langword="false" /> when any of
        ///     the following condition are met:
        ///     - Another call to <see cref="Dispatch" /> is made after this one.
        ///     - The <see cref="ThrottledDispatcher" /> is disposed.
        ///     A <see cref="Task" /> completed with a value of <see langword="true" /> otherwise.
        /// </returns>
        public async Task<bool> Dispatch(Action _action)
        {
            // Taken before switching threads so that call order, not task scheduling order,
            // decides which dispatch wins.
            var ticket = Interlocked.Increment(ref m_CurrentTicket);

            // Move the whole method to another context to execute it atomically while not
            // blocking the calling context.
            return await Task.Run(() =>
            {
                // Created outside the lock and returned below; the outer await unwraps this inner
                // task.
                var source = new TaskCompletionSource<bool>();
                lock (m_Lock)
                {
                    // Returns immediately with a value of false if another call to Dispatch interleaved
                    // the execution of this method.
                    if (ticket != m_CurrentTicket)
                        return Task.FromResult(false);

                    m_Action = _action;

                    // Cancels any previous task to prevent tasks for old calls to Dispatch landing
                    // in the same throttling period as this one.
                    m_Source?.TrySetResult(false);
                    // Only the newest dispatch can complete with true; earlier ones were completed
                    // with false just above.
                    m_Source = source;

                    // While a timer is pending, later calls only swap the action, so it runs once
                    // with the newest action.
                    if (!m_TimerStarted)
                    {
                        m_TimerStarted = true;

                        // Set the timer duration to the remaining of the throttling period, or to a tick if
                        // the period as already elapsed.
                        var timerDuration = m_TimeSpan - (DateTime.UtcNow - m_LastRaiseEventTime);
                        if (timerDuration.TotalMilliseconds <= 0)
                            timerDuration = TimeSpan.FromTicks(1);

                        // The infinite period makes it fire once; each dispatch cycle rearms it.
                        m_Timer.Change(timerDuration, m_DisablePeriod);
                    }
                }

                return source.Task;
            });
        }

        /// <summary>
        ///     Called when the timer elapses.
        /// </summary>
        /// <remarks>
        ///     Called by another (unknown) thread context, mustn't mess up with any global or
        ///     local state without locking.
        /// </remarks>
        /// <param name="_state"></param>
        private void OnTimerTick(object _state)
        {
            // Sharing the lock with Dispatch keeps the action and task from being swapped mid-run.
            lock (m_Lock)
            {
                // Record the tick time, run the action and allow a new timer to be started.
                m_LastRaiseEventTime = DateTime.UtcNow;

                // An exception from the action faults the task; a later timer can still be started.
                try
                {
                    m_Action();
                    m_Source?.TrySetResult(true);
                }
                catch (Exception exception)
                {
                    m_Source?.TrySetException(exception);
                }
                finally
                {
                    m_TimerStarted = false;
                }
            }
        }

        /// <summary>
        ///     Completes the <c>Task</c> returned for the current dispatch call with
        ///     a value of <see langword="false" />.
        /// </summary>
        public void Dispose()
        {
            lock (m_Lock)
            {
                // Force the execution of Dispatch to stop at the first branch.
                Interlocked.Increment(ref m_CurrentTicket);
                // A timer tick already running finishes its action before this point.
                m_Source.TrySetResult(false);
            }

            // Stop any running timer.
            m_Timer?.Dispose();
        }
    }
}
