/*
 * Wraps a delegate pair as a WPF ICommand. Execute passes its parameter to the action given at
 * construction, and CanExecute asks the optional predicate. CanExecuteChanged keeps no handlers of
 * its own: it forwards each subscription to CommandManager.RequerySuggested, so WPF re-queries
 * CanExecute whenever the command manager suggests a requery.
 */
using System;
using System.Windows.Input;

namespace Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Command
{
    public class RelayCommand : ICommand
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="pAction"></param>
        public RelayCommand(Action<object> pAction)
            : this(pAction, null)
        { }

        // 実行アクション
        private Action<object> _execute = null;
        // 判定アクション
        private Predicate<object> _canExecute = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="pExecute">実行アクション</param>
        /// <param name="pCanExecute">判定アクション</param>
        public RelayCommand(Action<object> pExecute, Predicate<object> pCanExecute)
        {
            // The action is checked here and the field is set nowhere else, so every instance
            // holds a non-null action.
            if (pExecute == null)
            {
                throw new ArgumentNullException("Action");
            }
            this._execute = pExecute;
            this._canExecute = pCanExecute;
        }

        public bool CanExecute(object parameter)
        {
            // Without a predicate the command always reports that it can execute, whatever the
            // parameter.
            return (_canExecute == null || _canExecute(parameter));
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

        public void Execute(object parameter)
        {
            if (_execute != null)
            {
                _execute(parameter);
            }
        }
    }
}
