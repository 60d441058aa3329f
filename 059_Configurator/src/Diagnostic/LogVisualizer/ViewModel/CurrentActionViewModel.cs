/*
 * Holds the display state of a single action: its name, tip, advice text and status flags. An
 * action starts as processing and stays so until IsSuccess is assigned; that assignment ends
 * processing and shows the advice only when the result is a failure. Every property setter raises
 * PropertyChanged only when the stored value actually changes, and the constructor fills the name
 * and tip through those setters.
 */
namespace Configurator.Diagnostic.LogVisualizer.ViewModel
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    using JetBrains.Annotations;

    /// <summary>
    /// ViewModel для отображения события лога видеосервера
    /// </summary>
    internal class CurrentActionViewModel : INotifyPropertyChanged
    {
        private string _actionName;

        private string _actionTip;

        private string _advice;

        private bool _isSuccess;

        /// <summary>
        /// Starts true so a newly created action appears as in progress until IsSuccess is set.
        /// </summary>
        private bool _isProccessing = true;

        private bool _isAdviceVisible;

        public event PropertyChangedEventHandler PropertyChanged;

        public string ActionName
        {
            get => _actionName;
            set
            {
                if (value == _actionName)
                {
                    return;
                }

                _actionName = value;
                OnPropertyChanged(nameof(ActionName));
            }
        }

        public string ActionTip
        {
            get => _actionTip;
            set
            {
                if (value == _actionTip)
                {
                    return;
                }

                _actionTip = value;
                OnPropertyChanged(nameof(ActionTip));
            }
        }

        public string Advice
        {
            get => _advice;
            set
            {
                if (value == _advice)
                {
                    return;
                }

                _advice = value;
                OnPropertyChanged(nameof(Advice));
            }
        }


        public bool IsSuccess
        {
            get => _isSuccess;
            set
            {
                // These two assignments run before the equality check, so any assignment to
                // IsSuccess ends processing. Example: on a new instance _isSuccess is already
                // false, so IsSuccess = false raises no IsSuccess notification, yet IsProccessing
                // still becomes false and IsAdviceVisible becomes true.
                IsProccessing = false;
                // Advice is visible only on failure: true gives false, false gives true.
                IsAdviceVisible = !value;

                if (value == _isSuccess)
                {
                    return;
                }

                _isSuccess = value;
                OnPropertyChanged(nameof(IsSuccess));
            }
        }

        public bool IsProccessing
        {
            get => _isProccessing;
            set
            {
                if (value == _isProccessing)
                {
                    return;
                }

                _isProccessing = value;
                OnPropertyChanged(nameof(IsProccessing));
            }
        }

        public bool IsAdviceVisible
        {
            get => _isAdviceVisible;
            set
            {
                if (value == _isAdviceVisible)
                {
                    return;
                }

                _isAdviceVisible = value;
                OnPropertyChanged(nameof(IsAdviceVisible));
            }
        }

        public CurrentActionViewModel(string actionName, string actionTip = "")
        {
            // Going through the setters here raises PropertyChanged, but nothing can be subscribed
            // yet, so only the fields change.
            ActionName = actionName;
            ActionTip = actionTip;
        }

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null-conditional call keeps setters from throwing when nothing is subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
