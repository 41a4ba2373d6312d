using System;
using System.Threading.Tasks;

namespace Selrodex.Core
{
    /// <summary>
    ///     Extensions allowing to run a task without awaiting it while still observing its exceptions.
    /// </summary>
    public static class SafeFireAndForgetExtensions
    {
        /// <summary>
        ///     Awaits the task and forwards any exception to the given handler.
        /// </summary>
        /// <param name="_task">The task to run</param>
        /// <param name="_onException">The handler receiving the exception, if any</param>
        /// <param name="_continueOnCapturedContext">Whether the continuation runs on the captured context</param>
        public static async void SafeFireAndForgetAsync(this Task _task, Action<Exception> _onException,
            bool _continueOnCapturedContext)
        {
            try
            {
                // async void returns nothing to await; this method is the only place the task's
                // exception is observed.
                await _task.ConfigureAwait(_continueOnCapturedContext);
            }
            catch (Exception exception) when (_onException != null)
            {
                // The filter means exceptions with no handler are rethrown out of async void, onto
                // the captured context or the thread pool.
                _onException?.Invoke(exception);
            }
        }
    }
}
