/*
 * Exposes log text from an internally created AdvancedLogVisualizerModel to bindable UI. The model
 * reports new text through its LogRecordChanged event, which the constructor subscribes to; the
 * handler stores it in LogRecords, whose setter raises PropertyChanged. LogRawEvent and Clear only
 * forward to the model, so their effect on LogRecords comes back through that event. Dispose
 * detaches the handler.
 */
namespace Configurator.Diagnostic.LogVisualizer.ViewModel
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    using JetBrains.Annotations;

    using Configurator.Diagnostic.LogVisualizer.Model;

    using Gardalor.RealTimeFrameProviding;

    internal class AdvancedLogVisualizerViewModel : IDisposable, INotifyPropertyChanged
    {
        private string _logRecords;

        private bool _isVisible;

        /// <summary>
        /// Owned by this instance; its LogRecordChanged event feeds LogRecords through
        /// OnLogRecordsChanged.
        /// </summary>
        private readonly AdvancedLogVisualizerModel _advancedLogVisualizerModel;

        public event PropertyChangedEventHandler PropertyChanged;

        public string LogRecords
        {
            get => _logRecords;
            set
            {
                // String equality compares contents, so assigning identical text raises no
                // PropertyChanged.
                if (value == _logRecords)
                {
                    return;
                }

                _logRecords = value;
                OnPropertyChanged(nameof(LogRecords));
            }
        }

        public bool IsVisible
        {
            get => _isVisible;
            set
            {
                if (value == _isVisible)
                {
                    return;
                }

                _isVisible = value;
                OnPropertyChanged(nameof(IsVisible));
            }
        }

        public AdvancedLogVisualizerViewModel()
        {
            _advancedLogVisualizerModel = new AdvancedLogVisualizerModel();

            // Must be paired with the removal in Dispose.
            _advancedLogVisualizerModel.LogRecordChanged += OnLogRecordsChanged;
        }

        private void OnLogRecordsChanged(string logRecords)
        {
            // Assigning through the property rather than the field is what raises PropertyChanged
            // for bindings.
            LogRecords = logRecords;
        }

        public void LogRawEvent(RawEvent rawEvent, string comment)
        {
            _advancedLogVisualizerModel.LogRawEvent(rawEvent, comment);
        }

        public void Clear()
        {
            _advancedLogVisualizerModel.Clear();
        }

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void Dispose()
        {
            // Only the event handler is detached; the model itself is not otherwise released here.
            _advancedLogVisualizerModel.LogRecordChanged -= OnLogRecordsChanged;
        }
    }
}
