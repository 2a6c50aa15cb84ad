// Stand-in for the suite's MiraLor.DelegateCommand (commonDotNet).
using System;
using System.Windows.Input;

namespace MiraLor
{
    /// <summary>
    /// A command that runs an action. Without a can-execute function it can always run; WPF asks
    /// again whenever CommandManager suggests it.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        readonly Action<object> execute;
        readonly Func<object, bool> canExecute;

        public DelegateCommand(Action<object> execute, Func<object, bool> canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add
            {
                CommandManager.RequerySuggested += value;
            }
            remove
            {
                CommandManager.RequerySuggested -= value;
            }
        }

        public bool CanExecute(object parameter)
        {
            return canExecute == null || canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            execute(parameter);
        }
    }
}
