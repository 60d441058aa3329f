using Gardalor.DecodingSystem;

/// <summary>Data obtained by reading shared memory.
/// </summary>
internal struct FrameReadResult
{
	/// <summary>Frame status.
	/// </summary>
	private readonly DecodedFrameStatus _status;

	/// <summary>Decoded frame data.
	/// </summary>
	private readonly DecodedFrame _frame;

	/// <summary>Frame status.
	/// </summary>
	public DecodedFrameStatus Status
	{
		get
		{
			return _status;
		}
	}

	/// <summary>Decoded frame data.
	/// </summary>
	public DecodedFrame Frame
	{
		get
		{
			return _frame;
		}
	}

	/// <summary>
	/// The frame is null for every status except DecodedFrameStatus.Frame.
	/// </summary>
	public FrameReadResult(DecodedFrameStatus status, DecodedFrame frame)
	{
		_status = status;
		_frame = frame;
	}
}
