// Stand-in for MvvmCross (working replacement): commands.
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace MvvmCross.Core.ViewModels
{
    public interface IMvxCommand : ICommand
    {
        void RaiseCanExecuteChanged();
        void Execute();
        bool CanExecute();
    }

    public interface IMvxCommand<T> : ICommand
    {
        void RaiseCanExecuteChanged();
        void Execute(T parameter);
        bool CanExecute(T parameter);
    }

    public abstract class MvxCommandBase
    {
        public event EventHandler CanExecuteChanged;

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A null parameter, or one of another type, reaches a typed command as the type's default.
        /// </summary>
        protected static T Cast<T>(object parameter)
        {
            return parameter is T ? (T)parameter : default(T);
        }
    }

    public class MvxCommand : MvxCommandBase, IMvxCommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public MvxCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public bool CanExecute()
        {
            return _canExecute == null || _canExecute();
        }

        public bool CanExecute(object parameter)
        {
            return CanExecute();
        }

        public void Execute()
        {
            if (CanExecute())
                _execute();
        }

        public void Execute(object parameter)
        {
            Execute();
        }
    }

    public class MvxCommand<T> : MvxCommandBase, IMvxCommand<T>, IMvxCommand
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public MvxCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public bool CanExecute(T parameter)
        {
            return _canExecute == null || _canExecute(parameter);
        }

        public bool CanExecute(object parameter)
        {
            return CanExecute(Cast<T>(parameter));
        }

        public bool CanExecute()
        {
            return CanExecute(default(T));
        }

        public void Execute(T parameter)
        {
            if (CanExecute(parameter))
                _execute(parameter);
        }

        public void Execute(object parameter)
        {
            Execute(Cast<T>(parameter));
        }

        public void Execute()
        {
            Execute(default(T));
        }
    }

    public class MvxAsyncCommand : MvxCommandBase, IMvxCommand
    {
        private readonly Func<Task> _execute;
        private readonly Func<bool> _canExecute;

        public MvxAsyncCommand(Func<Task> execute, Func<bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        /// <summary>
        /// No count of running executions is kept, so a second Execute starts while the first task
        /// is still running. MvvmCross's async command, by default, reports CanExecute as false
        /// until the running task ends.
        /// </summary>
        public bool CanExecute()
        {
            return _canExecute == null || _canExecute();
        }

        public bool CanExecute(object parameter)
        {
            return CanExecute();
        }

        public Task ExecuteAsync()
        {
            return CanExecute() ? _execute() : Task.CompletedTask;
        }

        public async void Execute()
        {
            await ExecuteAsync();
        }

        public void Execute(object parameter)
        {
            Execute();
        }
    }

    public class MvxAsyncCommand<T> : MvxCommandBase, IMvxCommand<T>, IMvxCommand
    {
        private readonly Func<T, Task> _execute;
        private readonly Func<T, bool> _canExecute;

        public MvxAsyncCommand(Func<T, Task> execute, Func<T, bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        /// <summary>
        /// As in the untyped async command, CanExecute here never turns false while an execution is
        /// still running.
        /// </summary>
        public bool CanExecute(T parameter)
        {
            return _canExecute == null || _canExecute(parameter);
        }

        public bool CanExecute(object parameter)
        {
            return CanExecute(Cast<T>(parameter));
        }

        public bool CanExecute()
        {
            return CanExecute(default(T));
        }

        public Task ExecuteAsync(T parameter)
        {
            return CanExecute(parameter) ? _execute(parameter) : Task.CompletedTask;
        }

        public async void Execute(T parameter)
        {
            await ExecuteAsync(parameter);
        }

        public void Execute(object parameter)
        {
            Execute(Cast<T>(parameter));
        }

        public void Execute()
        {
            Execute(default(T));
        }
    }
}
