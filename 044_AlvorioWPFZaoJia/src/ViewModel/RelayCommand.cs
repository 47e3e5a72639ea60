// Own code written for the build: the command 044's TreeFilterControlViewModel makes from a lambda.
using System;
using System.Windows.Input;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    /// <summary>A command that runs the given action with the command parameter; it can always execute.</summary>
    public class RelayCommand : ICommand
    {
        private readonly Action<object> execute;

        public RelayCommand(Action<object> execute)
        {
            this.execute = execute;
        }

        /// <summary>Never raised: the command can always execute.</summary>
        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            execute(parameter);
        }
    }
}
