using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.RealTimeFrameProviding;

/// <summary>
/// Reads an episode file of EpisodeUploadQueue frame by frame.
/// </summary>
internal class EpisodeFramesReader : IArchiveFrameEnumerator
{
    private readonly BinaryReader _reader;
    private readonly CancellationToken _cancellationToken;

    public EpisodeFramesReader(Stream episode, CancellationToken cancellationToken)
    {
        _reader = new BinaryReader(episode);
        _cancellationToken = cancellationToken;
    }

    public RawFrameWrapper CurrentFrame { get; private set; }

    public Task<bool> MoveNextAsync()
    {
        _cancellationToken.ThrowIfCancellationRequested();
        if (_reader.BaseStream.Position >= _reader.BaseStream.Length)
        {
            return Task.FromResult(false);
        }
        int length = _reader.ReadInt32();
        CurrentFrame = FrameMessageCodec.Deserialize(_reader.ReadBytes(length)).Item2;
        return Task.FromResult(true);
    }

    public void Dispose()
    {
        _reader.Dispose();
    }
}
