using System;
using System.Text;
using Gardalor.RealTimeFrameProviding;

namespace Configurator.Diagnostic.LogVisualizer.Model
{
    /// <summary>
    /// The text of a connection test's log: one line per device event, newest last.
    /// </summary>
    internal class AdvancedLogVisualizerModel
    {
        private readonly StringBuilder _records = new StringBuilder();

        /// <summary>Raised with the whole log text after every change.</summary>
        public event Action<string> LogRecordChanged;

        public void LogRawEvent(RawEvent rawEvent, string comment)
        {
            string eventName = rawEvent == null ? string.Empty : rawEvent.GetType().Name;
            DateTime time = rawEvent?.EventTime.ToLocalTime() ?? DateTime.Now;
            _records.AppendLine($"{time:HH:mm:ss}  {eventName}  {comment ?? rawEvent?.Comment}".TrimEnd());
            LogRecordChanged?.Invoke(_records.ToString());
        }

        public void Clear()
        {
            _records.Clear();
            LogRecordChanged?.Invoke(string.Empty);
        }
    }
}
