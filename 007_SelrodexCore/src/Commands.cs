/*
 * ICommand implementations for WPF binding. The async commands wrap a task-returning delegate, so
 * code can await ExecuteAsync directly. The ICommand.Execute path starts the task and hands it to
 * SafeFireAndForgetAsync together with the configured exception handler and context flag. The
 * static Command class is a factory for these commands and for the SimpleCommand variants.
 * CanExecute is true when no predicate was given, and CanExecuteChanged fires only when
 * RaiseCanExecuteChanged is called.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Selrodex.Core
{
    /// <summary>
    /// This is an extension to the standard WPF ICommand interface that allows to
    /// await command execution.
    /// </summary>
    public class AsyncCommand : ICommand
    {
        private readonly Func<Task> m_Execute;
        private readonly Func<bool> m_CanExecute;
        /// <summary>
        /// Used only on the ICommand.Execute path; callers of ExecuteAsync get the task back and
        /// see its exceptions when they await it.
        /// </summary>
        private readonly Action<Exception> m_OnException;
        private readonly bool m_ContinueOnCapturedContext;

        public AsyncCommand( Func<Task> _execute, Func<bool> _canExecute = null, Action<Exception> _onException = null, bool _continueOnCapturedContext = true )
        {
            m_Execute = _execute;
            m_CanExecute = _canExecute;
            m_OnException = _onException;
            m_ContinueOnCapturedContext = _continueOnCapturedContext;
        }

        #region ICommand
        public bool CanExecute() => m_CanExecute?.Invoke() ?? true;

        /// <summary>
        /// Returns the delegate's task as is; CanExecute is not checked here.
        /// </summary>
        public Task ExecuteAsync() => m_Execute();

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke( this, EventArgs.Empty );
        }

        public event EventHandler CanExecuteChanged;

        // Explicit ICommand implementations.
        bool ICommand.CanExecute( object _parameter ) => CanExecute();

        /// <summary>
        /// WPF does not await this, so the task is started and left running; the parameter is
        /// ignored.
        /// </summary>
        void ICommand.Execute( object _parameter ) => ExecuteAsync().SafeFireAndForgetAsync( m_OnException, m_ContinueOnCapturedContext );

        #endregion
    }


    /// <summary>
    /// This is an extension to the standard WPF ICommand interface that allows to
    /// await command execution.
    /// </summary>
    public class AsyncCommand<T> : ICommand
    {
        private readonly Func<T, Task> m_Execute;
        private readonly Func<T, bool> m_CanExecute;
        private readonly Action<Exception> m_OnException;
        private readonly bool m_ContinueOnCapturedContext;

        public AsyncCommand( Func<T, Task> _execute, Func<T, bool> _canExecute = null, Action<Exception> _onException = null, bool _continueOnCapturedContext = true )
        {
            m_Execute = _execute;
            m_CanExecute = _canExecute;
            m_OnException = _onException;
            m_ContinueOnCapturedContext = _continueOnCapturedContext;
        }

        #region ICommand

        public bool CanExecute( T _parameter ) => m_CanExecute?.Invoke( _parameter ) ?? true;

        public Task ExecuteAsync( T _parameter )
        {
            return m_Execute( _parameter );
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke( this, EventArgs.Empty );
        }

        public event EventHandler CanExecuteChanged;

        // Explicit ICommand implementations.
        bool ICommand.CanExecute( object _parameter ) => CanExecute( (T)_parameter );

        /// <summary>
        /// The object parameter is cast to T, so a parameter of another type throws before the
        /// delegate runs, as does null when T is a value type.
        /// </summary>
        void ICommand.Execute( object _parameter ) => ExecuteAsync( (T)_parameter ).SafeFireAndForgetAsync( m_OnException, m_ContinueOnCapturedContext );

        #endregion
    }

    /// <summary>
    /// The async factories share defaults: no predicate, which means always executable, no
    /// exception handler, and continuation on the captured context.
    /// </summary>
    public static class Command
    {
        public static SimpleCommand CreateFrom( Action _execute ) => new SimpleCommand( _execute );
        public static SimpleCommand CreateFrom( Action _execute, Func<bool> _canExecute ) => new SimpleCommand( _execute, _canExecute );
        public static SimpleCommand<T> CreateFrom<T>( Action<T> _execute ) => new SimpleCommand<T>( _execute );
        public static SimpleCommand<T> CreateFrom<T>( Action<T> _execute, Predicate<T> _canExecute ) => new SimpleCommand<T>( _execute, _canExecute );
        public static AsyncCommand CreateFromTask( Func<Task> _execute, Func<bool> _canExecute = null, Action<Exception> _onException = null, bool _continueOnCapturedContext = true ) => new AsyncCommand( _execute, _canExecute, _onException, _continueOnCapturedContext );
        public static AsyncCommand<T> CreateFromTask<T>( Func<T, Task> _execute, Func<T, bool> _canExecute = null, Action<Exception> _onException = null, bool _continueOnCapturedContext = true ) => new AsyncCommand<T>( _execute, _canExecute, _onException, _continueOnCapturedContext );
    }
}
