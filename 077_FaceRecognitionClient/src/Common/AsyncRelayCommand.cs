using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace FaceRecognition.Client.Common
{
    /// <summary>A command that runs an asynchronous action; a failure goes to the error handler, not to the caller.</summary>
    internal class AsyncRelayCommand : ICommand
    {
        private readonly Func<Task> _execute;
        private readonly Action<Exception> _onError;

        public AsyncRelayCommand(Func<Task> execute, Action<Exception> onError)
        {
            _execute = execute;
            _onError = onError;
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

        public async void Execute(object parameter)
        {
            try
            {
                await _execute();
            }
            catch (Exception e)
            {
                _onError(e);
            }
        }
    }
}
