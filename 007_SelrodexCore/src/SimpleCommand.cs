using System;
using System.Windows.Input;

namespace Selrodex.Core
{
    /// <summary>
    /// Command base, Only use when the command will be invoke.
    /// </summary>
    public class SimpleCommand<T> : ICommand
    {
        // SimpleCommands have 2 properties:
        //     1. A function (m_ExecuteAction) that returns void
        //     2. A boolean function (m_CanExecuteAction) that returns bool
        readonly Action<T> m_ExecuteAction;
        /// <summary>
        /// Misspelled field name kept as is; it holds the predicate given to the constructor, never
        /// null after construction.
        /// </summary>
        readonly Predicate<T> m_CanExcuteAction;

        // Constructor, fill the properties.
        public SimpleCommand(Action<T> _executeAction) : this(_executeAction, x => true)
        { }

        // Constructor, fill the properties.
        public SimpleCommand(Action<T> _executeAction, Predicate<T> _canExecuteAction)
        {
            // Both delegates are required; passing null fails here rather than at the first
            // Execute or CanExecute.
            m_ExecuteAction = _executeAction ?? throw new ArgumentNullException(nameof(_executeAction));
            m_CanExcuteAction = _canExecuteAction ?? throw new ArgumentNullException(nameof(_canExecuteAction));
        }

        /// <summary>
        /// Forces the command to raise the CanExecuteChanged event which will update the status of the command.
        /// This would normally get wired up via CommandManager.RequerySuggested
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            // Raised only when this method is called; the command never hooks
            // CommandManager.RequerySuggested itself.
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// This is the CanExecute function that will call whatever function was passed into the constructor.
        /// If you want your command to always to be enabled, just pass in a function that always returns true
        /// </summary>
        public bool CanExecute(object _parameter)
        {
            // A null parameter becomes default(T), so for a value type T the predicate sees zero
            // or false instead of the cast throwing on unboxing null.
            return m_CanExcuteAction((T)(_parameter ?? default(T)));
        }

        // CanExecute of a SimpleViewModelCommand has changed
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// This is the Execute function that will call whatever function was passed into the constructor.
        /// </summary>
        public void Execute(object _parameter) => m_ExecuteAction((T)(_parameter ?? default(T)));
    }

  
    /// <summary>
    /// Command base, Only use when the command will be invoke.
    /// </summary>
    public class SimpleCommand : ICommand
    {
        // SimpleViewModelCommands have 2 properties:
        //     1. A function (executeAction) that returns void
        //     2. A boolean function (canExecuteAction) that returns bool
        readonly Action m_ExecuteAction;
        /// <summary>
        /// Parameterless predicate; the command parameter is ignored by both CanExecute and
        /// Execute.
        /// </summary>
        readonly Func<bool> m_CanExcuteAction;

        // Constructor, fill the properties.
        public SimpleCommand(Action _executeAction) : this(_executeAction, () => true)
        {
        }

        // Constructor, fill the properties.
        public SimpleCommand(Action _executeAction, Func<bool> _canExecuteAction)
        {
            // Both delegates are required; null fails at construction.
            m_ExecuteAction = _executeAction ?? throw new ArgumentNullException(nameof(_executeAction));
            m_CanExcuteAction = _canExecuteAction ?? throw new ArgumentNullException(nameof(_canExecuteAction));
        }

        /// <summary>
        /// Forces the command to raise the CanExecuteChanged event which will update the status of the command.
        /// This would normally get wired up via CommandManager.RequerySuggested
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            // Raised only on demand; bound controls re-query CanExecute when this is called.
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// This is the CanExecute function that will call whatever function was passed into the constructor.
        /// If you want your command to always to be enabled, just pass in a function that always returns true
        /// </summary>
        public bool CanExecute(object _parameter) => m_CanExcuteAction();

        // CanExecute of a SimpleViewModelCommand has changed
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// This is the Execute function that will call whatever function was passed into the constructor.
        /// </summary>
        public void Execute(object _parameter) => m_ExecuteAction();
    }
}
