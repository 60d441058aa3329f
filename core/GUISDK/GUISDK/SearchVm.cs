using System;
using System.Windows.Threading;
using GUISDK.Helpers;

namespace GUISDK
{
    /// <summary>
    /// The model of a search box: the typed text, announced a moment after the user stops typing,
    /// and the list of found items the user picks from.
    /// </summary>
    public class SearchVm : BaseViewModel
    {
        private static readonly TimeSpan TypingPause = TimeSpan.FromMilliseconds(300);
        private DispatcherTimer _timer;

        /// <summary>Raised once the text has stayed unchanged for a moment.</summary>
        public event EventHandler TextChangedDelayed;

        /// <summary>Raised when the user picks a found item.</summary>
        public event Action<BaseViewModel> SearchItemSelected;

        /// <summary>The hint shown while the box is empty.</summary>
        public string DefaultText
        {
            get { return NotifyPropertyGet(() => DefaultText); }
            set { NotifyPropertySet(() => DefaultText, value); }
        }

        public string Text
        {
            get { return NotifyPropertyGet(() => Text) ?? string.Empty; }
            set
            {
                NotifyPropertySet(() => Text, value);
                RestartTimer();
            }
        }

        /// <summary>The found items.</summary>
        public ObservableRangeCollection<BaseViewModel> SearchListContent { get; } = new ObservableRangeCollection<BaseViewModel>();

        /// <summary>The found item the user picked.</summary>
        public BaseViewModel SelectedItem
        {
            get { return NotifyPropertyGet(() => SelectedItem); }
            set
            {
                NotifyPropertySet(() => SelectedItem, value);
                if (value != null)
                {
                    SearchItemSelected?.Invoke(value);
                }
            }
        }

        /// <summary>Empties the box and the list.</summary>
        public void Clear()
        {
            _timer?.Stop();
            NotifyPropertySet(() => Text, string.Empty);
            SearchListContent.Clear();
        }

        /// <summary>Closes the list of found items, keeping the text.</summary>
        public void CloseSearch()
        {
            SearchListContent.Clear();
            NotifyPropertySet(() => SelectedItem, null);
        }

        private void RestartTimer()
        {
            if (_timer == null)
            {
                _timer = new DispatcherTimer { Interval = TypingPause };
                _timer.Tick += (sender, args) =>
                {
                    _timer.Stop();
                    TextChangedDelayed?.Invoke(this, EventArgs.Empty);
                };
            }
            _timer.Stop();
            _timer.Start();
        }
    }
}
