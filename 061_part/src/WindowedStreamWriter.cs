using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Gardalor;
using Gardalor.Util;


/// <summary>
/// Sends each write with BeginWrite and blocks the caller only after _maxPending writes are
/// pending. With the default of 5, the fifth pending write resets _writeCompleted, and the caller
/// then waits until one completes or the timeout passes.
/// </summary>
internal class WindowedStreamWriter : StreamWriterBase,
	ILoggable
{
	private static readonly IMcLogger Logger =
		LogManager.GetLogger("WindowedStreamWriter");

	private readonly Stream _stream;

	/// <summary>
	/// Таймаут записи в поток
	/// </summary>
	private readonly int _writeTimeout = 15000;

	/// <summary>
	/// Событие перехода в сигнальное состояние окончания записи EndWrite
	/// </summary>
	private readonly ManualResetEvent _writeCompleted = new ManualResetEvent(true);

	/// <summary>
	/// Коллекция для отслеживания завершения асинхронной операции BeginWrite-EndWrite.
	/// (Выдерживается объем не более _maxPending элементов)
	/// </summary>
	private readonly List<PendingWrite> _pendingWrites =
		new List<PendingWrite>();

	/// <summary>
	/// Индикатор состояния.Подключения клиента прерваны
	/// </summary>
	private volatile bool _isBroken;

	/// <summary>
	/// Максимальное число незавершенных операций записи.
	/// При достижении этого числа в момент записи сбрасывается событие _writeCompleted.
	/// </summary>
	private readonly int _maxPending;

	/// <summary>
	/// Объем данных в ожидании подтверждения окончания записи.
	/// Счетчик для отслеживания вызова на запись, которые еще не прошли через EndWrite
	/// </summary>
	private volatile int _pendingCount;

	/// <summary>
	/// A writeTimeout of zero or less keeps the 15000 ms default. maxPending is taken as given, so
	/// a value of 1 or less resets the event on every write.
	/// </summary>
	public WindowedStreamWriter(Stream stream, int maxPending = 5, int writeTimeout = 0)
	{
		_stream = stream;
		_maxPending = maxPending;
		if (writeTimeout > 0)
		{
			_writeTimeout = writeTimeout;
		}
	}

	private void OnWriteComplete(IAsyncResult result)
	{
		try
		{
			// The payload's consumer is released under the same lock that guards the list, so
			// Flush never sees an entry whose buffer is already released.
			lock (_pendingWrites)
			{
				var pendingWrite = (PendingWrite) result.AsyncState;
				pendingWrite.Payload?.DelConsumers(1);
				_pendingWrites.Remove(pendingWrite);
			}

			try
			{
				// EndWrite runs outside the lock, so a slow or throwing stream does not block new
				// writers. Any failure marks the writer broken instead of propagating.
				_stream.EndWrite(result);
			}
			catch (System.Net.HttpListenerException)
			{
				_isBroken = true;
			}
			catch (NullReferenceException)
			{
				// Под нагрузкой или при проблемах перед закрытием потока
				_isBroken = true;
			}
			catch (IOException)
			{
				_isBroken = true;
			}
			catch (Exception ex)
			{
				_isBroken = true;
				ErrorReporter.ReportError(this, ex,
					"WriteComplete Error transmitting frames.Perhaps the connection occurred.");
			}

			// The count is decremented only for callbacks that carry state. Every Set follows a
			// decrement, which lets a blocked writer continue.
			if (result.AsyncState != null)
			{
				lock (_pendingWrites)
				{
					_pendingCount--;
					_writeCompleted.Set();
				}
			}
		}
		catch (Exception ex)
		{
			ErrorReporter.ReportError(this, ex,
				"WriteComplete Error transmitting frames.Perhaps the connection occurred.");
		}
	}

	/// <inheritdoc />
	public override bool Write(ReusableArray<byte> data)
	{
		// The pooled buffer is written in place and never copied. Its consumer is released in
		// OnWriteComplete, so the caller must not reuse it before then.
		var pendingWrite = new PendingWrite(Guid.NewGuid(), (WriteBuffer) data);
		bool copyBuffer = false;
		return Write(data.Data, data.Offset, data.Length, copyBuffer, pendingWrite);
	}

	/// <inheritdoc />
	public override bool Write(byte[] buffer, int offset, int count, bool copyBuffer = false)
	{
		var pendingWrite = new PendingWrite(Guid.NewGuid());
		return Write(buffer, offset, count, copyBuffer, pendingWrite);
	}

	private bool Write(byte[] buffer, int offset, int count, bool copyBuffer, PendingWrite pendingWrite)
	{
		try
		{
			lock (_pendingWrites)
			{
				// The count is incremented before BeginWrite. If BeginWrite throws, the catch
				// blocks undo both this increment and the list entry.
				_pendingCount++;
				if (_pendingCount >= _maxPending)
				{
					_writeCompleted.Reset();
				}


				_pendingWrites.Add(pendingWrite);
				RecordUsage(count);
				if (copyBuffer)
				{
					byte[] copy = new byte[count];
					Buffer.BlockCopy(buffer, offset, copy, 0, count);
					// The copy lets the caller reuse its buffer at once while the asynchronous
					// write is still reading from the copy.
					_stream.BeginWrite(copy, 0, count, OnWriteComplete, pendingWrite);
				}
				else
				{
					_stream.BeginWrite(buffer, offset, count, OnWriteComplete, pendingWrite);
				}
			}
		}
		catch (System.Net.HttpListenerException)
		{
			lock (_pendingWrites)
			{
				_isBroken = true;
				_pendingWrites.Remove(pendingWrite);
				_pendingCount--;
			}
		}
		catch (NullReferenceException)
		{
			// Под нагрузкой или при проблемах перед закрытием потока
			lock (_pendingWrites)
			{
				_isBroken = true;
				_pendingWrites.Remove(pendingWrite);
				_pendingCount--;
			}
		}
		catch (Exception ex)
		{
			lock (_pendingWrites)
			{
				_isBroken = true;
				_pendingWrites.Remove(pendingWrite);
				_pendingCount--;
			}

			ErrorReporter.ReportError(this, ex,
				"Write Error transmitting frames.Perhaps the connection occurred.");
		}

		// Returns false if the writer is broken, or if no pending write completed within
		// _writeTimeout. A false result here does not cancel the write that was queued.
		return !_isBroken && _writeCompleted.WaitOne(_writeTimeout);
	}

	/// <summary>
	/// Ожидание завершения операций записи.
	/// </summary>
	/// <param name="timeout">Таймаут ожидания завершения всех операций записи в мили секундах</param>
	private void WaitForPendingWrites(double timeout)
	{
		// The loop stops after the deadline or after 12000 polls of 10 ms, about 120 s, whichever
		// comes first. After that, the list is cleared even if writes are still outstanding.
		DateTime deadline = DateTime.UtcNow.AddMilliseconds(timeout);
		int pending, iterations = 0;
		do
		{
			lock (_pendingWrites)
			{
				pending = _pendingWrites.Count;
			}

			if (pending > 0)
			{
				ThreadUtils.SleepSmart(10);
				iterations++;
			}
		} while (pending > 0 && DateTime.UtcNow < deadline && iterations < 12000);

		lock (_pendingWrites)
		{
			_pendingWrites.Clear();
		}
	}

	public override void Flush() => WaitForPendingWrites(_writeTimeout);

	/// <inheritdoc />
	public IMcLogger Log => Logger;

	/// <inheritdoc />
	public string GetFormattedLogStr(string info) => info;

	private class PendingWrite
	{
		/// <summary>
		/// Идентификатор объекта асинхронного вызова BeginWrite для EndWrite
		/// </summary>
		private readonly Guid _id;

		/// <summary>
		/// Объект, пулирующий массивы для асинхронной очереди Begin-End Write
		/// </summary>
		private readonly WriteBuffer _payload;

		public Guid Id => _id;
		public WriteBuffer Payload => _payload;

		public PendingWrite(Guid id)
			: this(id, null)
		{
		}

		public PendingWrite(Guid id, WriteBuffer payload)
		{
			_id = id;
			_payload = payload;
		}
	}
}
