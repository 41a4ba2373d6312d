/*
 * Declares a contract for funnelling calls onto one owning thread, with members whose names and
 * types match the WPF System.Windows.Threading.Dispatcher. Callers reach that thread either
 * synchronously through the Invoke overloads, which wait and return the callback's result, or by
 * queueing through BeginInvoke and InvokeAsync, which return a DispatcherOperation handle. The
 * shutdown members and events let owners drive and observe the thread's teardown.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Security;
using System.Threading;
using System.Windows.Threading;
using NLog;

namespace Selrodex.Core
{
    /// <summary>
    /// Defines a component to protect various kind of device from multithread access.
    /// </summary>
    /// <remarks>The dispatcher will forward all the call to the right thread.</remarks>
    public interface IDispatcher
    {
        DispatcherHooks Hooks { get; }
        bool HasShutdownFinished { get; }
        bool HasShutdownStarted { get; }
        Thread Thread { get; }
        /// <summary>
        /// The BeginInvoke overloads return a DispatcherOperation rather than the delegate's value,
        /// so a caller that needs the result must wait on or inspect that operation.
        /// </summary>
        DispatcherOperation BeginInvoke(DispatcherPriority _priority, Delegate _method, object _arg);
        DispatcherOperation BeginInvoke(Delegate _method, DispatcherPriority _priority, params object[] _args);
        DispatcherOperation BeginInvoke(Delegate _method, params object[] _args);
        DispatcherOperation BeginInvoke(DispatcherPriority _priority, Delegate _method, object _arg, params object[] _args);
        DispatcherOperation BeginInvoke(DispatcherPriority _priority, Delegate _method);
        void BeginInvokeShutdown(DispatcherPriority _priority);
        bool CheckAccess();
        DispatcherProcessingDisabled DisableProcessing();
        /// <summary>
        /// Invoke overloads taking a Delegate return object, so callers must cast the result to the
        /// delegate's return type; the TimeSpan overloads bound how long the call waits.
        /// </summary>
        object Invoke(DispatcherPriority _priority, TimeSpan _timeout, Delegate _method);
        object Invoke(Delegate _method, TimeSpan _timeout, DispatcherPriority _priority, params object[] _args);
        object Invoke(Delegate _method, TimeSpan _timeout, params object[] _args);
        object Invoke(Delegate _method, DispatcherPriority _priority, params object[] _args);
        object Invoke(Delegate _method, params object[] _args);
        object Invoke(DispatcherPriority _priority, TimeSpan _timeout, Delegate _method, object _arg, params object[] _args);
        object Invoke(DispatcherPriority _priority, TimeSpan _timeout, Delegate _method, object _arg);
        object Invoke(DispatcherPriority _priority, Delegate _method, object _arg);
        object Invoke(DispatcherPriority _priority, Delegate _method);

        /// <summary>
        /// Defines a sub registration where there is no target thread to be aware about it.
        /// </summary>
        void Invoke(Action _callback);

        /// <summary>
        /// Defines a sub registration with a target priority.
        /// </summary>
        void Invoke(Action _callback, DispatcherPriority _priority);
        /// <summary>
        /// The CancellationToken overloads let a caller abandon a callback that has not run yet.
        /// </summary>
        void Invoke(Action _callback, DispatcherPriority _priority, CancellationToken _cancellationToken);
        void Invoke(Action _callback, DispatcherPriority _priority, CancellationToken _cancellationToken, TimeSpan _timeout);
        /// <summary>
        /// The generic Func overloads return TResult directly, avoiding the object cast needed by
        /// the Delegate overloads.
        /// </summary>
        TResult Invoke<TResult>(Func<TResult> _callback);
        object Invoke(DispatcherPriority _priority, Delegate _method, object _arg, params object[] _args);
        TResult Invoke<TResult>(Func<TResult> _callback, DispatcherPriority _priority);
        TResult Invoke<TResult>(Func<TResult> _callback, DispatcherPriority _priority, CancellationToken _cancellationToken, TimeSpan _timeout);
        TResult Invoke<TResult>(Func<TResult> _callback, DispatcherPriority _priority, CancellationToken _cancellationToken);
        /// <summary>
        /// InvokeAsync returns DispatcherOperation, or DispatcherOperation&lt;TResult&gt; for Func
        /// callbacks, whose result can be awaited instead of blocking the calling thread.
        /// </summary>
        DispatcherOperation InvokeAsync(Action _callback);
        DispatcherOperation InvokeAsync(Action _callback, DispatcherPriority _priority, CancellationToken _cancellationToken);
        DispatcherOperation<TResult> InvokeAsync<TResult>(Func<TResult> _callback);
        DispatcherOperation<TResult> InvokeAsync<TResult>(Func<TResult> _callback, DispatcherPriority _priority);
        DispatcherOperation<TResult> InvokeAsync<TResult>(Func<TResult> _callback, DispatcherPriority _priority, CancellationToken _cancellationToken);
        DispatcherOperation InvokeAsync(Action _callback, DispatcherPriority _priority);
        void InvokeShutdown();
        /// <summary>
        /// VerifyAccess returns nothing, unlike CheckAccess, so it can report a wrong-thread call
        /// only by throwing.
        /// </summary>
        void VerifyAccess();
        /// <summary>
        /// Returns only a bool, so any value the delegate produces is not passed back through this
        /// member.
        /// </summary>
        bool WaitForResult(TimeSpan _timeout, Delegate _method, params object[] _args);

        void DoEvents();

        /// <summary>
        /// These events use the WPF handler types; the filter event lets subscribers decide whether
        /// an exception raised on the owning thread reaches UnhandledException.
        /// </summary>
        event DispatcherUnhandledExceptionEventHandler UnhandledException;
        event EventHandler ShutdownFinished;
        event EventHandler ShutdownStarted;
        event DispatcherUnhandledExceptionFilterEventHandler UnhandledExceptionFilter;
    }
}
