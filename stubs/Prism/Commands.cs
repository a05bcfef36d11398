// Stand-in for Prism's commands (DelegateCommand, DelegateCommand<T>): only the members this hub calls.
using System;
using System.Windows.Input;

namespace Prism.Commands
{
    public abstract class DelegateCommandBase : ICommand
    {
        /// <summary>
        /// Nothing here raises this event, unlike Prism's RaiseCanExecuteChanged, so bound controls
        /// never ask CanExecute again.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        bool ICommand.CanExecute(object parameter) => CanExecuteParameter(parameter);

        void ICommand.Execute(object parameter) => ExecuteParameter(parameter);

        protected abstract bool CanExecuteParameter(object parameter);

        protected abstract void ExecuteParameter(object parameter);
    }

    public class DelegateCommand : DelegateCommandBase
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public DelegateCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public bool CanExecute() => _canExecute?.Invoke() ?? true;

        public void Execute() => _execute();

        protected override bool CanExecuteParameter(object parameter) => CanExecute();

        protected override void ExecuteParameter(object parameter) => Execute();
    }

    public class DelegateCommand<T> : DelegateCommandBase
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public DelegateCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public bool CanExecute(T parameter) => _canExecute?.Invoke(parameter) ?? true;

        public void Execute(T parameter) => _execute(parameter);

        protected override bool CanExecuteParameter(object parameter) => CanExecute(Convert(parameter));

        protected override void ExecuteParameter(object parameter) => Execute(Convert(parameter));

        /// <summary>
        /// A parameter that is not a T becomes default(T) in this stub, where Prism's generic
        /// command casts it and throws.
        /// </summary>
        private static T Convert(object parameter) => parameter is T value ? value : default(T);
    }
}
