using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;
using DispatcherFrame = System.Windows.Threading.DispatcherFrame;
using DispatcherPriority = System.Windows.Threading.DispatcherPriority;

namespace Selrodex.Core
{
    /// <summary>
    ///     Provides utility methods concerning <see cref="Dispatcher"/>.
    /// </summary>
    public static class DispatcherUtils
    {
        #region Methods

        /// <summary>
        ///     Creates an <see cref="IDispatcher"/> wrapper around the specified Dispatcher.
        /// </summary>
        /// <param name="_dispatcher">
        ///     The Dispatcher to wrap.
        /// </param>
        /// <returns>
        ///     The wrapped Dispatcher.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        ///     <paramref name="_dispatcher"/> is <see langword="null"/>.
        /// </exception>
        public static IDispatcher Wrap(this Dispatcher _dispatcher)
        {
#if DEBUG
            ExceptionUtilities.CheckArgumentNotNull(_dispatcher, nameof(_dispatcher));
#endif

            return new DispatcherWrapper(_dispatcher);
        }

        /// <summary>
        /// Executes the specified delegate asynchronously with the specified arguments on the thread the <see cref="Dispatcher"/> was created on.
        /// </summary>
        /// <param name="_mainForm">The main form.</param>
        /// <param name="_method">
        /// A delegate to a method that takes parameters
        /// of the same number and type that are contained in <paramref name="_args"/>.
        /// </param>
        /// <param name="_args">An array of objects to pass as arguments to the given method.</param>
        /// <returns><see langword="true"/> if the operation could be started, <see langword="false"/> otherwise</returns>
        public static bool DispatcherBeginInvoke(Form _mainForm, Delegate _method, params object[] _args)
        {
            var success = false;

            if (_mainForm != null)
            {
                _mainForm.BeginInvoke(_method, _args);

                success = true;
            }
            else if (Dispatcher.FromThread(System.Threading.Thread.CurrentThread) != null)
            {
                Dispatcher.CurrentDispatcher.BeginInvoke(_method, _args);

                success = true;
            }

            return success;
        }

        /// <summary>
        /// Executes the specified delegate asynchronously with the specified arguments on the thread the <see cref="Dispatcher"/> was created on.
        /// </summary>
        /// <param name="_dispatcher"> 
        /// The Dispatcher with which to execute the specified delegate.
        /// </param>
        /// <param name="_timeout">The time to wait before failing.</param>
        /// <param name="_method">
        /// A delegate to a method that takes parameters
        /// of the same number and type that are contained in <paramref name="_args"/>.
        /// </param>
        /// <param name="_args">An array of objects to pass as arguments to the given method.</param>
        /// <returns>The boolean result returned by the delegate.</returns>
        public static bool DispatcherWaitForResult(Dispatcher _dispatcher, TimeSpan _timeout, Delegate _method, params object[] _args)
        {
#if DEBUG
            ExceptionUtilities.CheckArgumentNotNull(_dispatcher, nameof(_dispatcher));
#endif

            var dispatcherOperation = _dispatcher.BeginInvoke(_method, _args);

            if (_timeout != TimeSpan.Zero)
            {
                dispatcherOperation.Wait(_timeout);
            }
            else
            {
                dispatcherOperation.Wait();
            }

            return dispatcherOperation.Status == DispatcherOperationStatus.Completed && (bool)dispatcherOperation.Result;
        }

        /// <summary>
        /// Executes the specified delegate asynchronously with the specified arguments on the thread the <see cref="Form"/> was created on.
        /// </summary>
        /// <param name="_mainForm"> 
        /// The Form with which to execute the specified delegate.
        /// </param>
        /// <param name="_timeout">The time to wait before failing.</param>
        /// <param name="_method">
        /// A delegate to a method that takes parameters
        /// of the same number and type that are contained in <paramref name="_args"/>.
        /// </param>
        /// <param name="_args">An array of objects to pass as arguments to the given method.</param>
        /// <returns>The boolean result returned by the delegate, <see langword="false"/> if it could not be executed.</returns>
        public static bool DispatcherWaitForResult(Form _mainForm, TimeSpan _timeout, Delegate _method, params object[] _args)
        {
            var success = false;

            if (_mainForm != null)
            {
                var asyncResult = _mainForm.BeginInvoke(_method, _args);

                if (_timeout == TimeSpan.Zero || !_mainForm.InvokeRequired || asyncResult.AsyncWaitHandle.WaitOne(_timeout))
                {
                    success = (bool)_mainForm.EndInvoke(asyncResult);
                }
            }
            else if (Dispatcher.CurrentDispatcher.CheckAccess())
            {
                var dispatcherOperation = Dispatcher.CurrentDispatcher.BeginInvoke(_method, _args);

                if (_timeout != TimeSpan.Zero)
                {
                    dispatcherOperation.Wait(_timeout);
                }
                else
                {
                    dispatcherOperation.Wait();
                }

                success = dispatcherOperation.Status == DispatcherOperationStatus.Completed && (bool)dispatcherOperation.Result;
            }

            return success;
        }
        
        /// <summary>
        ///     Processes all UI messages currently in the message queue.
        /// </summary>
        /// <param name="_dispatcher">
        ///     The Dispatcher to which to power the messaging queue.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        ///     <paramref name="_dispatcher"/> is <see langword="null"/>.
        /// </exception>
        public static void DoEvents(Dispatcher _dispatcher)
        {
#if DEBUG
            ExceptionUtilities.CheckArgumentNotNull(_dispatcher, nameof(_dispatcher));
#endif
            var frame = new DispatcherFrame();

            _dispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(ExitFrame), frame);

            Dispatcher.PushFrame(frame);
        }

        /// <summary>
        ///     Processes all UI messages currently in the message queue.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">
        ///     Something went wrong while retrieving the <see cref="Dispatcher.CurrentDispatcher"/>.
        /// </exception>
        public static void DoEvents() => DoEvents(Dispatcher.CurrentDispatcher);

        private static object ExitFrame(object _frame)
        {
#if DEBUG
            ExceptionUtilities.CheckArgumentIs<DispatcherFrame>(_frame, nameof(_frame));
#endif

            ((DispatcherFrame)_frame).Continue = false;

            return null;
        }

        #endregion
    }
}
