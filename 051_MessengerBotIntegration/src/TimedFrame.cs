using System;
using System.Drawing;

/// <summary>
/// Предоставляет свойства Bitmap <see cref="Image"/> и дату изображения <see cref="Timestamp"/>
/// на текущий момент времени.
/// </summary>
internal class TimedFrame : IDisposable
{
	public readonly Bitmap Image;
	public readonly DateTime Timestamp;

	private bool _disposed;

	public TimedFrame(Bitmap bitmap, DateTime timeStamp)
	{
		Image = bitmap;
		Timestamp = timeStamp;
	}

	public void Dispose()
	{
		// A second Dispose does nothing, so the bitmap is disposed once.
		if (_disposed)
			return;

		_disposed = true;
		Image.Dispose();
	}
}
