using System;
using System.Threading.Tasks;
using GUISDK.Helpers;

namespace GUISDK.GuiEngine
{
    /// <summary>
    /// A view model shown in a window with OK and Cancel. OK goes through only when the view model
    /// allows it and processes it successfully; then SuccesfullyOk is raised. Cancel likewise.
    /// </summary>
    public abstract class ViewModelWithOkCancelOptions : BaseViewModel, IDisposable
    {
        protected ViewModelWithOkCancelOptions(string title, string okErrorText)
        {
            Title = title;
            OkErrorText = okErrorText;
        }

        protected ViewModelWithOkCancelOptions(string title) : this(title, string.Empty)
        {
        }

        /// <summary>Raised when the view model itself finished with OK and its window should close.</summary>
        public event Action CloseRequested;

        public event Action SuccesfullyOk;

        public event Action SuccesfullyCancel;

        public string Title
        {
            get { return NotifyPropertyGet(() => Title); }
            set { NotifyPropertySet(() => Title, value); }
        }

        /// <summary>The text shown when OK can't go through.</summary>
        public string OkErrorText { get; }

        /// <summary>
        /// True once OK went through; read after the dialog closed.
        /// </summary>
        public bool IsOkPressed { get; private set; }

        protected virtual bool CanProcessOk(object parameter)
        {
            return true;
        }

        protected virtual bool CanProcessCancel(object parameter)
        {
            return true;
        }

        protected virtual Task<bool> TryProcessOkAsync()
        {
            return Task.FromResult(true);
        }

        protected virtual bool TryProcessCancel()
        {
            return true;
        }

        /// <summary>What the OK button does; true when the window may close.</summary>
        public async Task<bool> ProcessOkAsync()
        {
            if (!CanProcessOk(null) || !await TryProcessOkAsync())
            {
                return false;
            }
            IsOkPressed = true;
            SuccesfullyOk?.Invoke();
            return true;
        }

        /// <summary>OK from the view model itself (not the window's button): goes through as OK does, then asks to close.</summary>
        protected async void OnOk(object parameter)
        {
            if (await ProcessOkAsync())
            {
                CloseRequested?.Invoke();
            }
        }

        /// <summary>Releases what the view model holds once its window is closed.</summary>
        /// <summary>Tells the window that whether Cancel may run has changed (its buttons ask again).</summary>
        protected void NotifyCanCancelChanged()
        {
            System.Windows.Input.CommandManager.InvalidateRequerySuggested();
        }

        public virtual void Dispose()
        {
        }

        /// <summary>What the Cancel button does; true when the window may close.</summary>
        public bool ProcessCancel()
        {
            if (!CanProcessCancel(null) || !TryProcessCancel())
            {
                return false;
            }
            SuccesfullyCancel?.Invoke();
            return true;
        }
    }
}
