/*
 * Runs a long-running background task that pulls decoded responses from a PosReader, stitches
 * partial text together until full lines arrive, and raises MessageReceived on that worker thread.
 * Dispose only requests cancellation; once the loop exits, the worker's continuation disposes the
 * token source and the reader.
 */
using System;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using PosTerminalPlugin.Settings;

namespace PosTerminalPlugin
{
	internal class PosListener : IDisposable
	{
		public event Action<TextLines> MessageReceived;

		private readonly CancellationTokenSource _cancellation;
		private readonly PosReader _reader;
		private readonly ErrorLogger _logger;

		private Task _worker;

		private readonly StringBuilder _pending = new StringBuilder();

		private PosListener(PosTerminalChannelSettings settings, ErrorLogger logger)
		{
			_logger = logger;
			_reader = new PosReader(settings, logger);
			_cancellation = new CancellationTokenSource();
		}

		public static PosListener Start(PosTerminalChannelSettings settings,
			ErrorLogger logger)
		{
			var listener = new PosListener(settings, logger);
			listener.StartWorker();
			return listener;
		}

		public void Dispose()
		{
			_cancellation.Cancel();
		}

		private void StartWorker()
		{
			_worker =
				new Task(Run, TaskCreationOptions.LongRunning);
			// The continuation is attached before Start so cleanup runs after Run returns, however
			// it ends.
			_worker.ContinueWith(OnWorkerCompleted);
			_worker.Start();
		}

		private void ReadLoop(CancellationToken token)
		{
			while (!token.IsCancellationRequested)
			{
				try
				{
					var response = _reader.ReadResponse(token);

					if (!response.TryGetCompleteLines(out var completeLines))
					{
						// No complete line yet, so the whole text waits for the next response.
						_pending.Append(response.Text);
						continue;
					}

					_pending.Append(completeLines);

					var message = new TextLines(_pending.ToString(),
						response.IsReceiptEnd);

					MessageReceived?.Invoke(message);

					_pending.Clear();

					// completeLines is taken as a prefix of the text: with 10 characters of text
					// and 6 of complete lines, the last 4 start the next message.
					var remainder = response.Text.Substring(completeLines.Length,
						response.Text.Length - completeLines.Length);
					_pending.Append(remainder);
				}
				catch (Exception ex)
				{
					_logger.LogError(ex, "Error while processing POS message");
					// Pause before retrying so a failing connection is not retried in a tight
					// loop.
					Thread.Sleep(5000);
				}
			}
		}

		private void Run()
		{
			ReadLoop(_cancellation.Token);
		}

		private void OnWorkerCompleted(Task task)
		{
			_cancellation.Dispose();
			_reader.Dispose();
		}
	}
}
