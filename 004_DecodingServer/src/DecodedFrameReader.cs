using System;
using Gardalor.Decoders.DecodingServer.ClientSide.DecodingClient.DecodedFramesReading;
using Gardalor.Decoders.DecodingServer.Common.Serializing;
using Gardalor.Decoders.DecodingServer.Common.SharedMemory;
using Gardalor.DecodingProviding;
using Gardalor.DecodingSystem;

/// <summary>Reading decoded frames from shared memory.
/// </summary>
internal class DecodedFrameReader
{
	/// <summary>Deserialization.
	/// </summary>
	private readonly DecodedFrameSerializer _serializer;

	/// <summary>Shared memory with decoded frames.
	/// </summary>
	private readonly SharedMemoryReader _framesReader;

	/// <summary>Constructor.
	/// </summary>
	/// <param name="readerId">Unique identifier of the reader.</param>
	/// <param name="memorySize">Size of the shared memory block.</param>
	/// <param name="chunkSize">Size of a single piece of memory.</param>
	/// <param name="buffersFactory">Factory of shared memory buffers.</param>
	/// <exception cref="System.ArgumentException">The value of the "readerId" parameter is equal to <see cref="System.Guid.Empty"/>.</exception>
	/// <exception cref="System.ArgumentNullException">The "buffersFactory" parameter equals null.</exception>
	public DecodedFrameReader(System.Guid readerId, int memorySize, int chunkSize, ISharedMemoryFactory buffersFactory)
	{
		// An empty Guid would give every reader the same buffer name, "DecodedFrames_" followed by
		// zeros.
		if (readerId == System.Guid.Empty)
		{
			throw new System.ArgumentException("readerId");
		}
		if (buffersFactory == null)
		{
			throw new System.ArgumentNullException("buffersFactory");
		}

		_serializer = new DecodedFrameSerializer();
		_framesReader = buffersFactory.CreateReader(
			string.Format("{0}{1:N}", "DecodedFrames_", readerId), SharedMemoryFileMode.OpenExisting, memorySize, chunkSize);
	}

	/// <summary>Release the shared memory.
	/// </summary>
	public void Close()
	{
		_framesReader.Dispose();
	}

	/// <summary>Attempt to fetch a decoded frame.
	/// </summary>
	/// <param name="result">Read frame.</param>
	/// <returns>True on successful result, otherwise false.</returns>
	/// <exception cref="DecodedFrameReaderException">Error accessing shared memory.</exception>
	/// <exception cref="DecodedFrameSerializerException">Error deserializing decoded frame.</exception>
	public bool TryReadFrame(out FrameReadResult result)
	{
		try
		{
			SharedMemoryBlock block;
			// A false return only means nothing is waiting to be read. The result is set to
			// NoFrames and it is not an error.
			if (_framesReader.TryRead(out block))
			{
				// The block is disposed once the frame is read. The frame is deserialized inside
				// that scope, before the block is released.
				using (block)
				{
					result = ReadFrame(block);
				}
				return true;
			}

			result = new FrameReadResult(DecodedFrameStatus.NoFrames, null);
		}
		catch (SharedMemoryAccessException ex)
		{
			throw new DecodedFrameReaderException(
				"The file is destroyed by the decoding server.Most likely the decoding server is restarted.", ex);
		}

		return false;
	}

	/// <summary>Read the decoded frame.
	/// </summary>
	private FrameReadResult ReadFrame(SharedMemoryBlock block)
	{
		DecodedFrameStatus status;
		using (SharedMemoryStream stream = block.OpenStream())
		{
			// A block shorter than the 4-byte status header is treated as no frame rather than as
			// an error.
			if (stream.Length < 4)
			{
				return new FrameReadResult(DecodedFrameStatus.NoFrames, null);
			}

			// The first four bytes hold the status as a 32-bit integer in the machine's native
			// byte order.
			status = (DecodedFrameStatus)System.Runtime.InteropServices.Marshal.ReadInt32(stream.Pointer);
		}
		if (status == DecodedFrameStatus.Frame)
		{
			// The frame payload starts right after the 4-byte status header.
			using (SharedMemoryBlock frameBlock = block.Slice(4))
			{
				try
				{
					DecodedFrame frame = _serializer.DeserializeFrame(frameBlock);

					return new FrameReadResult(status, frame);
				}
				catch (DecodedFrameSerializerException ex)
				{
					throw new DecodedFrameSerializerException("Frame Reseserialization Error", ex);
				}
			}
		}

		// Statuses other than Frame carry no payload, so the frame is null.
		return new FrameReadResult(status, null);
	}
}
