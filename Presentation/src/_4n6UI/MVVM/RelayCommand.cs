using System;
using System.Windows.Input;

namespace _4n6UI.MVVM
{
    /// <summary>
    /// Command whose CommandParameter is handed to the action as T. CanExecuteChanged follows
    /// CommandManager.RequerySuggested, so CommandManager.InvalidateRequerySuggested refreshes bound
    /// buttons.
    /// </summary>
    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> execute;

        public RelayCommand(Action<T> execute)
        {
            this.execute = execute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            execute((T)parameter);
        }
    }

    /// <summary>
    /// Command that runs an action and ignores its parameter.
    /// </summary>
    public class RelayCommand : RelayCommand<object>
    {
        public RelayCommand(Action execute)
            : base(parameter => execute())
        {
        }
    }
}
