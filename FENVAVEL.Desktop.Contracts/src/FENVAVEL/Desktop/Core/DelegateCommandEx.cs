using System;
using Prism.Commands;

namespace FENVAVEL.Desktop.Core
{
    /// <summary>
    /// A delegate command that raises Executed after its action ran, so a view can react (e.g. close) to it.
    /// </summary>
    public class DelegateCommandEx : DelegateCommandBase
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public DelegateCommandEx() : this(() => { }) { }

        public DelegateCommandEx(Action execute) : this(execute, () => true) { }

        public DelegateCommandEx(Action execute, Func<bool> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event Action Executed;

        protected override void Execute(object parameter)
        {
            _execute();
            Executed?.Invoke();
        }

        protected override bool CanExecute(object parameter) => _canExecute();
    }
}
