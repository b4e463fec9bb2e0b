using System;
using System.Windows.Input;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// An ICommand that runs an action.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        #region Fields
        private Action action;
        #endregion

        /// <summary>
        /// Never raised, since CanExecute always returns true.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        public DelegateCommand(Action execute)
        {
            action = execute;
        }

        #region Methods
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // A null action passed to the constructor fails only here, with a
            // NullReferenceException.
            action();
        }
        #endregion
    }
}
