/*
 * Turns PosListener's text stream into events: each non-empty line is raised at once as a row
 * event and also buffered. When a receipt closes, the buffered lines are joined with newlines, the
 * amount is parsed and a finished-receipt event is raised. A starting substring closes the
 * previous receipt before its own line is added. The line buffer is shared by the listener
 * callback and the timer thread and is guarded by _lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Gardalor.RealTimeFrameProviding;
using PosTerminalPlugin;
using PosTerminalPlugin.EventsReceiving.Events;
using PosTerminalPlugin.Settings;

/// <summary>
/// Groups terminal lines into receipts; a receipt ends at an ending substring, the printer's paper
/// cut, 10000 lines, or a silence longer than ReceiptEndingTimeoutSeconds.
/// </summary>
class ReceiptMonitor : IDisposable
{
    const int _maxReceiptLinesCount = 10000;

    readonly Timer _timer = new Timer();
    readonly PosListener _posTerminalInteraction;
    readonly List<string> _receiptLines = new List<string>();
    readonly object _lock = new object();
    readonly PosTerminalChannelSettings _settings;

    DateTime _receiptStartTime;

    public ReceiptMonitor(PosTerminalChannelSettings settings)
    {
        _settings = settings;

        var logger = new ErrorLogger(settings);
        _posTerminalInteraction = PosListener.Start(settings, logger);
        _posTerminalInteraction.MessageReceived += PosTerminalInteraction_OnMessageReceived;

        // A value of 5 seconds gives 5000 ms. With AutoReset off, the timer fires once per quiet
        // period.
        var msTimeout = (int)TimeSpan.FromSeconds(_settings.ReceiptEndingTimeoutSeconds).TotalMilliseconds;
        _timer.Interval = msTimeout;
        _timer.AutoReset = false;
        _timer.Elapsed += timer_Elapsed;
    }

    public event Action<RawEvent> ReceiptEventReceived;

    public void Dispose()
    {
        _timer.Elapsed -= timer_Elapsed;
        _timer.Close();
        _posTerminalInteraction.MessageReceived -= PosTerminalInteraction_OnMessageReceived;
        _posTerminalInteraction.Dispose();
    }

    void PosTerminalInteraction_OnMessageReceived(TextLines args)
    {
        // Stopping first keeps the timeout from closing the receipt while this message is handled.
        // The Start at the end restarts the full interval.
        _timer.Stop();

        foreach (var text in args.SplitLines())
        {
            if (string.IsNullOrEmpty(text))
                continue;
            lock (_lock)
            {
                if (_settings.ReceiptStartingSubstrings.Any(text.Contains))
                    ResetReceiptText();

                if (_receiptLines.Count == 0)
                    _receiptStartTime = DateTime.UtcNow;
                _receiptLines.Add(text);
                ReceiptEventReceived?.Invoke(new PosTerminalReceiptRowEvent(text));

                var finished = _settings.ReceiptEndingSubstrings.Any(text.Contains);
                if (finished || _receiptLines.Count == _maxReceiptLinesCount)
                    ResetReceiptText();
            }
        }

        // The paper cut ends the receipt after the last line printed before it.
        if (args.IsReceiptEnd)
            ResetReceiptText();

        _timer.Start();
    }

    void ResetReceiptText()
    {
        string receiptText;
        lock (_lock)
        {
            // An empty buffer returns early, so a timeout, ending substring or paper cut with no
            // lines buffered raises no empty receipt.
            if (_receiptLines.Count == 0)
                return;
            receiptText = string.Join("\n", _receiptLines);
            _receiptLines.Clear();
        }

        var receiptAmount = ReceiptAmountParser.ParseAmount(_settings.ReceiptAmountSubstrings, receiptText);
        var finishedReceiptEvent = new PosTerminalFinishedReceiptEvent(_receiptStartTime, receiptText, receiptAmount);
        ReceiptEventReceived?.Invoke(finishedReceiptEvent);
    }

    void timer_Elapsed(object sender, ElapsedEventArgs e)
    {
        ResetReceiptText();
    }
}
