/*
 * Turns the ESC/POS byte stream from one connection into text. ReadResponse pulls bytes through a
 * PosStreamReader and keeps plain bytes in a 10 KiB buffer. It turns line-break commands into
 * newline bytes and skips or hands other commands to StreamPredicates tables. It then decodes the
 * buffer with the configured code page. The stream reader is created on first use and dropped
 * after a read error, so the next call reconnects.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using PosTerminalPlugin.Settings;

namespace PosTerminalPlugin
{
	internal class PosReader : IDisposable
	{
		private readonly ErrorLogger _logger;
		private readonly PosConnection _connection;

		private readonly byte[] _buffer = new byte[10 * 1024];
		private int _bufferLength = 0;

		private PosStreamReader _reader;
		private int _codePage;

		public PosReader(PosTerminalChannelSettings settings,
			ErrorLogger logger)
		{
			_logger = logger;
			_connection = new PosConnection(settings);
			_codePage = settings.CodePage;
		}

		public void Dispose()
		{
			_connection.Dispose();
		}

		public TextLines ReadResponse(CancellationToken token)
		{
			if (_reader == null)
			{
				_reader =
					new PosStreamReader(_connection.Connect());
			}

			// Each call starts with an empty buffer; bytes from earlier calls are not carried
			// over.
			_bufferLength = 0;

			// Zero
			int previousByte = 0x00;

			var lineBreakPending = false;
			var receiptEnd = false;

			while (!token.IsCancellationRequested && _bufferLength < _buffer.Length)
			{
				try
				{
					if (!_reader.TryAdvance())
					{
						break;
					}

					var currentByte = _reader.CurrentByte;

					// Two-byte command code with the previous byte high and the current byte low,
					// so 0x1B followed by 0x40 gives 0x1B40; the first byte of a call pairs with
					// 0x00.
					var command = (previousByte << 8) + currentByte;
					previousByte = currentByte;

					if (StreamPredicates.BlockSizes.Contains(currentByte << 8))
					{
						continue;
					}

					if (StreamPredicates.LineBreakCommands.Contains(command))
					{
						// With no room left for the newline, stop here and let the decoded text
						// get the newline appended instead.
						if (!AppendLineBreak())
						{
							lineBreakPending = true;
							break;
						}
					}

					bool hasHandler;
					bool hasWidth;
					{
						hasHandler = StreamPredicates.CommandHandlers.ContainsKey(command);
						hasWidth = StreamPredicates.CodeWidths.ContainsKey(command);

						if (!hasHandler && !hasWidth)
						{
							// Neither a handler nor a fixed width is known for the code, so the
							// byte is kept as text.
							_buffer[_bufferLength] = currentByte;
							_bufferLength++;
							continue;
						}
					}

					_reader.BeginLog($"Got an ESC/POS command {command:X4}:");

					// Stays true once any command in this response marks a receipt end.
					receiptEnd = receiptEnd || StreamPredicates.IsReceiptEnd(command);

					// Process the command(s)
					bool completed;

					if (hasWidth)
					{
						var width = StreamPredicates.CodeWidths[command];
						completed = StreamPredicates.SkipRecords(_reader,
							width);
					}
					else
					{
						completed = StreamPredicates.CommandHandlers[command]
							.Invoke(_reader);
					}

					var endMessage = completed ? "End of command" : "Unable to reach end of command";
					var log = _reader.EndLog(endMessage);

					_logger.LogDebug(log);

					if (!completed)
					{
						break;
					}
				}
				catch (Exception ex)
				{
					_logger.LogError(ex,
						$"Error while getting data from POS");
					// Dropping the reader makes the next ReadResponse call Connect, which closes
					// the old client first.
					_reader = null;
					break;
				}
			}

			var text = Decode(_buffer, _bufferLength);

			if (lineBreakPending)
			{
				text += "\n";
			}

			return new TextLines(text, receiptEnd);
		}

		private bool AppendLineBreak()
		{
			var lineBreak = GetEncoding().GetBytes("\n");

			if (_bufferLength + lineBreak.Length >= _buffer.Length)
			{
				return false;
			}

			Array.Copy(lineBreak, 0, _buffer, _bufferLength, lineBreak.Length);
			_bufferLength += lineBreak.Length;

			return true;
		}

		private string Decode(byte[] bytes, int count)
		{
			var encoding = GetEncoding();

			try
			{
				return encoding.GetString(bytes, 0, count);
			}
			catch (Exception ex)
			{
				ErrorLogger.LogWarning(ex,
					$"Error while decoding, using encoding: {encoding.EncodingName}. UTF-8 will be used by default");
				// Later calls use UTF-8 as well, not just this one.
				_codePage = Encoding.UTF8.CodePage;
				return Encoding.UTF8.GetString(bytes, 0, count);
			}
		}

		private Encoding GetEncoding()
		{
			try
			{
				return Encoding.GetEncoding(_codePage);
			}
			catch (Exception ex)
			{
				ErrorLogger.LogWarning(ex,
					$"Error while getting encoding. Make sure the server supports the selected encoding. CodePage: {_codePage}");
				_codePage = Encoding.UTF8.CodePage;
				return Encoding.UTF8;
			}
		}
	}
}
