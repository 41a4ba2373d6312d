/*
 * Implements IDispatcher over one WPF Dispatcher supplied at construction, forwarding properties,
 * invoke overloads and event subscriptions straight to it. Two members add behavior. WaitForResult
 * queues a delegate and blocks until it finishes or a timeout passes. DoEvents pumps queued work
 * down to Background priority. It does this by pushing a nested frame that a Background-priority
 * callback then closes.
 */
using System;
using System.Threading;
using System.Windows.Threading;

namespace Selrodex.Core
{
  public class DispatcherWrapper : IDispatcher
  {
    /// <summary>
    /// This is the target of every forwarded call and every event subscription.
    /// </summary>
    private readonly Dispatcher m_Dispatcher;

    public DispatcherWrapper(Dispatcher _dispatcher) => m_Dispatcher = _dispatcher;

    public DispatcherHooks Hooks => m_Dispatcher.Hooks;

    public bool HasShutdownFinished => m_Dispatcher.HasShutdownFinished;

    public bool HasShutdownStarted => m_Dispatcher.HasShutdownStarted;

    public Thread Thread => m_Dispatcher.Thread;

    /// <summary>
    /// Runs synchronously on the dispatcher thread and blocks the caller until the callback
    /// finishes.
    /// </summary>
    public void Invoke(Action _callback) => m_Dispatcher.Invoke(_callback);

    public DispatcherOperation BeginInvoke(DispatcherPriority _priority, Delegate _method, object _arg)
    {
      // BeginInvoke queues the work and returns at once with a handle to the pending operation.
      return m_Dispatcher.BeginInvoke(_priority, _method, _arg);
    }

    public DispatcherOperation BeginInvoke(Delegate _method, DispatcherPriority _priority, params object[] _args)
    {
      return m_Dispatcher.BeginInvoke(_method, _priority, _args);
    }

    public DispatcherOperation BeginInvoke(Delegate _method, params object[] _args) => m_Dispatcher.BeginInvoke(_method, _args);

    public DispatcherOperation BeginInvoke(DispatcherPriority _priority, Delegate _method, object _arg, params object[] _args)
    {
      return m_Dispatcher.BeginInvoke(_priority, _method, _arg, _args);
    }

    public DispatcherOperation BeginInvoke(DispatcherPriority _priority, Delegate _method)
    {
      return m_Dispatcher.BeginInvoke(_priority, _method);
    }

    /// <summary>
    /// Shutdown is queued at the given priority. InvokeShutdown below shuts down synchronously.
    /// </summary>
    public void BeginInvokeShutdown(DispatcherPriority _priority) => m_Dispatcher.BeginInvokeShutdown(_priority);

    /// <summary>
    /// True only on the dispatcher's own thread. VerifyAccess throws instead of returning false.
    /// </summary>
    public bool CheckAccess() => m_Dispatcher.CheckAccess();

    /// <summary>
    /// Dispatcher processing stays suspended until the returned object is disposed.
    /// </summary>
    public DispatcherProcessingDisabled DisableProcessing() => m_Dispatcher.DisableProcessing();

    public object Invoke(DispatcherPriority _priority, TimeSpan _timeout, Delegate _method)
    {
      return m_Dispatcher.Invoke(_priority, _timeout, _method);
    }

    public object Invoke(Delegate _method, TimeSpan _timeout, DispatcherPriority _priority, params object[] _args)
    {
      return m_Dispatcher.Invoke(_method, _timeout, _priority, _args);
    }

    public object Invoke(Delegate _method, TimeSpan _timeout, params object[] _args)
    {
      return m_Dispatcher.Invoke(_method, _timeout, _args);
    }

    public object Invoke(Delegate _method, DispatcherPriority _priority, params object[] _args)
    {
      return m_Dispatcher.Invoke(_method, _priority, _args);
    }

    public object Invoke(Delegate _method, params object[] _args) => m_Dispatcher.Invoke(_method, _args);

    public object Invoke(DispatcherPriority _priority, TimeSpan _timeout, Delegate _method, object _arg, params object[] _args)
    {
      return m_Dispatcher.Invoke(_priority, _timeout, _method, _arg, _args);
    }

    public object Invoke(DispatcherPriority _priority, TimeSpan _timeout, Delegate _method, object _arg)
    {
      return m_Dispatcher.Invoke(_priority, _timeout, _method, _arg);
    }

    public object Invoke(DispatcherPriority _priority, Delegate _method, object _arg) => m_Dispatcher.Invoke(_priority, _method, _arg);

    public object Invoke(DispatcherPriority _priority, Delegate _method) => m_Dispatcher.Invoke(_priority, _method);

    public void Invoke(Action _callback, DispatcherPriority _priority) => m_Dispatcher.Invoke(_callback, _priority);

    public void Invoke(Action _callback, DispatcherPriority _priority, CancellationToken _cancellationToken)
    {
      m_Dispatcher.Invoke(_callback, _priority, _cancellationToken);
    }

    public void Invoke(Action _callback, DispatcherPriority _priority, CancellationToken _cancellationToken, TimeSpan _timeout)
    {
      m_Dispatcher.Invoke(_callback, _priority, _cancellationToken, _timeout);
    }

    public TResult Invoke<TResult>(Func<TResult> _callback)
    {
      return m_Dispatcher.Invoke(_callback);
    }

    public object Invoke(DispatcherPriority _priority, Delegate _method, object _arg, params object[] _args)
    {
      return m_Dispatcher.Invoke(_priority, _method, _arg, _args);
    }

    public TResult Invoke<TResult>(Func<TResult> _callback, DispatcherPriority _priority)
    {
      return m_Dispatcher.Invoke(_callback, _priority);
    }

    public TResult Invoke<TResult>(Func<TResult> _callback, DispatcherPriority _priority, CancellationToken _cancellationToken, TimeSpan _timeout)
    {
      return m_Dispatcher.Invoke(_callback, _priority, _cancellationToken, _timeout);
    }

    public TResult Invoke<TResult>(Func<TResult> _callback, DispatcherPriority _priority, CancellationToken _cancellationToken)
    {
      return m_Dispatcher.Invoke(_callback, _priority, _cancellationToken);
    }

    public DispatcherOperation InvokeAsync(Action _callback)
    {
      // InvokeAsync returns an awaitable operation rather than blocking the caller.
      return m_Dispatcher.InvokeAsync(_callback);
    }

    public DispatcherOperation InvokeAsync(Action _callback, DispatcherPriority _priority, CancellationToken _cancellationToken)
    {
      return m_Dispatcher.InvokeAsync(_callback, _priority, _cancellationToken);
    }

    public DispatcherOperation<TResult> InvokeAsync<TResult>(Func<TResult> _callback)
    {
      return m_Dispatcher.InvokeAsync(_callback);
    }

    public DispatcherOperation<TResult> InvokeAsync<TResult>(Func<TResult> _callback, DispatcherPriority _priority)
    {
      return m_Dispatcher.InvokeAsync(_callback, _priority);
    }

    public DispatcherOperation<TResult> InvokeAsync<TResult>(Func<TResult> _callback, DispatcherPriority _priority, CancellationToken _cancellationToken)
    {
      return m_Dispatcher.InvokeAsync(_callback, _priority, _cancellationToken);
    }

    public DispatcherOperation InvokeAsync(Action _callback, DispatcherPriority _priority)
    {
      return m_Dispatcher.InvokeAsync(_callback, _priority);
    }

    public void InvokeShutdown() => m_Dispatcher.InvokeShutdown();

    public void VerifyAccess() => m_Dispatcher.VerifyAccess();

    public bool WaitForResult(TimeSpan _timeout, Delegate _method, params object[] _args)
    {
      // The delegate is queued at the default Normal priority. It must return a bool, because its
      // result is cast below.
      var asynchOp = m_Dispatcher.BeginInvoke(_method, _args);

      // TimeSpan.Zero means wait without limit, not "don't wait". For example, a 2-second timeout
      // on a 5-second delegate returns false, and the wait does not cancel the queued delegate.
      if (_timeout != TimeSpan.Zero)
      {
        if (asynchOp.Wait(_timeout) != DispatcherOperationStatus.Completed)
        {
          return false;
        }
      }
      else
      {
        asynchOp.Wait();
      }

      // A timed wait that ends before the operation completes yields false above, so Result is
      // only read once the operation has finished.
      return (bool)asynchOp.Result;
    }

    public void DoEvents()
    {
      // A nested frame runs the dispatcher loop until its Continue flag becomes false.
      var frame = new DispatcherFrame();
      // Background sits below input and render priorities. Work queued above it therefore runs
      // before ExitFrame ends the frame.
      m_Dispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(ExitFrame), frame);
      // Blocks here, processing messages, until ExitFrame clears Continue.
      Dispatcher.PushFrame(frame);
    }

    public event DispatcherUnhandledExceptionEventHandler UnhandledException
    {
      add
      {
        // Handlers attach to the wrapped dispatcher itself, so they receive it, not this wrapper,
        // as the sender.
        m_Dispatcher.UnhandledException += value;
      }

      remove
      {
        m_Dispatcher.UnhandledException -= value;
      }
    }

    public event EventHandler ShutdownFinished
    {
      add
      {
        m_Dispatcher.ShutdownFinished += value;
      }

      remove
      {
        m_Dispatcher.ShutdownFinished -= value;
      }
    }

    public event EventHandler ShutdownStarted
    {
      add
      {
        m_Dispatcher.ShutdownStarted += value;
      }

      remove
      {
        m_Dispatcher.ShutdownStarted -= value;
      }
    }

    public event DispatcherUnhandledExceptionFilterEventHandler UnhandledExceptionFilter
    {
      add
      {
        // The filter event is raised before UnhandledException and can stop that event from being
        // raised.
        m_Dispatcher.UnhandledExceptionFilter += value;
      }

      remove
      {
        m_Dispatcher.UnhandledExceptionFilter -= value;
      }
    }

    /// <summary>
    /// Clearing Continue makes PushFrame return. The null return only satisfies the
    /// DispatcherOperationCallback signature.
    /// </summary>
    private static object ExitFrame(object _frame)
    {
      ((DispatcherFrame)_frame).Continue = false;

      return null;
    }
  }
}
