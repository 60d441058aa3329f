/*
 * Reads a NetworkStream one byte at a time through a 1024-byte buffer. It can record the raw bytes
 * of a command as Base64 between BeginLog and EndLog, including bytes that span a buffer refill.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace PosTerminalPlugin
{
	internal class PosStreamReader
	{
		private readonly NetworkStream _stream;

		private readonly byte[] _buffer = new byte[1024];

		private int _length;
		private int _position;
		private int _logStart;
		private bool _logging;

		private readonly StringBuilder _log = new StringBuilder();

		public PosStreamReader(NetworkStream stream)
		{
			_stream = stream;
		}

		public byte CurrentByte => _position < _length
			? _buffer[_position]
			: (byte) 0;

		public void BeginLog(string message)
		{
			if (_logging)
			{
				_log.Clear();
			}

			_logging = true;
			// Recording starts after the current byte, so only the bytes that follow the command
			// code are logged.
			_logStart = _position + 1;
			_log.AppendLine(message);
		}

		public string EndLog(string message)
		{
			if (!_logging)
			{
				return string.Empty;
			}

			_logging = false;

			var count = _position + 1 - _logStart;

			var data = ToBase64(_buffer, _logStart, count);
			_log.AppendLine(data);
			_log.AppendLine(message);

			var result = _log.ToString();
			_log.Clear();

			return result;
		}

		public bool TryReadByte(out byte value)
		{
			if (TryAdvance())
			{
				value = CurrentByte;
				return true;
			}

			value = 0;
			return false;
		}

		public bool TryAdvance()
		{
			if (_length != 0 && _position + 1 < _length)
			{
				_position++;
				return true;
			}

			// Refill only when nothing was read yet or the last read filled the buffer; a short
			// read that is used up ends the response instead. After a 300-byte read, the call
			// following byte 299 returns false and resets _length, so the next call reads again.
			if (_length == 0 || _length == _buffer.Length)
			{
				FillBuffer();
				return _length != 0;
			}

			_length = 0;
			return false;
		}

		private void FillBuffer()
		{
			if (!_stream.CanRead)
			{
				throw new IOException("Can't read data from POS");
			}

			if (_logging)
			{
				// Flush the logged tail of the old buffer before it is overwritten; recording then
				// continues from index 0.
				var data = ToBase64(_buffer, _logStart,
					_length - _logStart);
				_log.Append(data);
				_logStart = 0;
			}

			_length
				= _stream.Read(_buffer, 0, _buffer.Length);
			_position = 0;
		}

		private static string ToBase64(byte[] bytes, int offset, int count)
		{
			return Convert.ToBase64String(bytes, offset, count);
		}
	}
}
