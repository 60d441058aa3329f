using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Configurator.Diagnostic.LogVisualizer.ViewModel;
using Gardalor.GUI;
using GUISDK.Helpers;

namespace Configurator.Diagnostic.ConnectionStatus
{
    /// <summary>
    /// What the connection test found: the state of the connection and each check made (ping,
    /// every port of the device, the device's answer).
    /// </summary>
    internal class ConnectionStatusViewModel : BaseViewModel
    {
        public ConnectionStatusViewModel()
        {
            OpenJournalCommand = new RelayCommand(sender => OpenJournalButtonClick?.Invoke());
            State = ConnectionState.NotStarted;
        }

        /// <summary>Raised when the user asks to see the test's log.</summary>
        public event Action OpenJournalButtonClick;

        public ICommand OpenJournalCommand { get; }

        public ObservableCollection<CurrentActionViewModel> Actions { get; } = new ObservableCollection<CurrentActionViewModel>();

        public ConnectionState State
        {
            get => NotifyPropertyGet(() => State);
            set
            {
                NotifyPropertySet(() => State, value);
                StateText = Localization.Strings.Configurator.ConnectionStatus.ResourceManager.GetString(value.ToString()) ?? value.ToString();
            }
        }

        public string StateText
        {
            get => NotifyPropertyGet(() => StateText);
            private set => NotifyPropertySet(() => StateText, value);
        }

        /// <summary>Whether the frame statistics are shown besides the checks.</summary>
        public bool IsStatisticVisible
        {
            get => NotifyPropertyGet(() => IsStatisticVisible);
            set => NotifyPropertySet(() => IsStatisticVisible, value);
        }
    }
}
