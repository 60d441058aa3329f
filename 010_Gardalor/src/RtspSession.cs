/*
 * Serves one RTSP client over an IMessageChannel. Each Handle method parses the request text,
 * checks that its CSeq continues the previous one, builds a response object and sends its
 * serialized text. Describe, Setup and Play resolve the source through the packet builder. Setup
 * records track and interleaved-channel bindings under one random session id, and Play reports
 * RTP-Info per bound track and then blocks, streaming encoder segments into the frame sink until
 * Dispose sets the flag. Teardown and the end of streaming both finish by throwing, so the
 * caller's request loop ends through exceptions. MessageChannelBase gives channels a Disposed
 * event that fires once.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Gardalor;
using Gardalor.ClientServer.Rtsp.Utils;

/// <summary>
/// The handlers share the CSeq counter, the session id, the bound source and the client track list,
/// so results depend on the order in which requests arrive.
/// </summary>
internal class RtspSession : System.IDisposable
{
    private readonly Gardalor.IBytesMemoryManager _memoryManager;
    private readonly IPacketBuilder _packetBuilder;
    private readonly IMessageChannel _channel;
    private readonly int _readTimeout;
    private readonly IFrameSink _frameSink;
    /// <summary>
    /// Null until the first accepted request; after that, each request must carry exactly this
    /// value plus one.
    /// </summary>
    private System.Nullable<int> _lastCSeq;
    /// <summary>
    /// Assigned by the first Setup, reused by later Setups and compared against the Session of a
    /// Play request.
    /// </summary>
    private System.Nullable<int> _sessionId;
    /// <summary>
    /// Bound by the first Setup. Setup compares it by reference, so a later Setup fails unless the
    /// builder returns the very same IFrame instance.
    /// </summary>
    private IFrame _source;
    /// <summary>
    /// Volatile so that a Dispose call from another thread is seen by the streaming loop in
    /// ReceiveFrames.
    /// </summary>
    private volatile bool _disposed;
    /// <summary>
    /// Holds at most one entry per track id, because Setup replaces any earlier entry for the same
    /// track.
    /// </summary>
    private readonly System.Collections.Generic.List<ClientSession> _clientSessions = new System.Collections.Generic.List<ClientSession>();
    public RtspSession(Gardalor.IBytesMemoryManager memoryManager, IPacketBuilder packetBuilder, IMessageChannel channel, int readTimeout, IFrameSink frameSink)
    {
        _memoryManager = memoryManager;
        _packetBuilder = packetBuilder;
        _channel = channel;
        _readTimeout = readTimeout;
        _frameSink = frameSink;
    }
    public void Dispose()
    {
        // Only raises the flag; a running Play stops once the current batch of segments has been
        // written and the loop checks the flag again.
        _disposed = true;
    }
    public void HandleOptions(string message)
    {
        OptionsRequest request = OptionsRequest.Parse(message);
        if (request == null)
        {
            throw new Gardalor.ClientServer.Rtsp.Utils.RtspException("Can't parse Options command");
        }
        // ValidateCSeq advances _lastCSeq only when it returns true, so a rejected request leaves
        // the expected next CSeq unchanged.
        if (!ValidateCSeq(request, ref _lastCSeq))
        {
            throw new Gardalor.ClientServer.Rtsp.Utils.RtspException("Can't parse Options command: Incorrect CSeq");
        }
        string response = request.CreateResponse().Serialize();
        Logger.Debug("Options response: " + response);
        _channel.SendMessage(response);
    }
    public void HandleDescribe(string message)
    {
        DescribeRequest request = DescribeRequest.Parse(message);
        if (request == null)
        {
            throw new Gardalor.ClientServer.Rtsp.Utils.RtspException("Can't parse Describe command.");
        }
        if (!ValidateCSeq(request, ref _lastCSeq))
        {
            throw new Gardalor.ClientServer.Rtsp.Utils.RtspException("Can't parse Describe command: Incorrect CSeq.");
        }
        IFrame source = _packetBuilder.CreatePacket(request.Url, _memoryManager);
        if (source == null)
        {
            throw new Gardalor.ClientServer.Rtsp.Utils.RtspException("Can't parse Describe command: Source not found.");
        }
        string response = request.CreateResponse(request.Url, source).Serialize();
        Logger.Debug("Describe response: " + response);
        _channel.SendMessage(response);
    }
    public void HandleSetup(string message)
    {
        RtspSession.SetupContext context = new RtspSession.SetupContext();
        context.Request = SetupRequest.Parse(message);
        if (context.Request == null)
        {
            throw new Gardalor.ClientServer.Rtsp.Utils.RtspException("Can't parse Setup command.");
        }
        if (!ValidateCSeq(context.Request, ref _lastCSeq))
        {
            throw new Gardalor.ClientServer.Rtsp.Utils.RtspException("Can't parse Setup command: Incorrect CSeq.");
        }
        IFrame source = _packetBuilder.CreatePacket(context.Request.SourceUrl, _memoryManager);
        if (source == null)
        {
            throw new Gardalor.ClientServer.Rtsp.Utils.RtspException("Can't parse Setup command: Source not found.");
        }
        // Picks the first track of the source whose TrackId equals the one named in the Setup
        // request.
        IFrameSegment track = System.Linq.Enumerable.FirstOrDefault<IFrameSegment>(source.Tracks, new System.Func<IFrameSegment, bool>(context.MatchesTrackId));
        if (track == null)
        {
            throw new Gardalor.ClientServer.Rtsp.Utils.RtspException("Can't parse Setup command: Track not found.");
        }
        // All tracks in a session must come from one source; switching sources through Setup is
        // rejected.
        if (_source != null && (object)_source != (object)source)
        {
            throw new Gardalor.ClientServer.Rtsp.Utils.RtspException("Can't parse Setup command: Incorrect source.");
        }
        _source = source;
        ClientSession clientSession, existing;
        string response;
        if (!_sessionId.HasValue)
        {
            using (System.Security.Cryptography.RandomNumberGenerator random = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                // Four random bytes become an int, and the mask clears the sign bit so the id is
                // never negative: bytes that read as -1 (0xFFFFFFFF) give 2147483647.
                byte[] bytes = new byte[4];
                random.GetBytes(bytes);
                _sessionId = new System.Nullable<int>(System.BitConverter.ToInt32(bytes, 0) & int.MaxValue);
            }
        }
        clientSession = new ClientSession(track, context.Request.InterleavedFrom, context.Request.InterleavedTo);
        // A repeated Setup for the same track replaces the old binding, so that Play lists each
        // track only once.
        existing = _clientSessions.Find(new System.Predicate<ClientSession>(context.MatchesClientTrack));
        if (existing != null)
        {
            _clientSessions.Remove(existing);
        }
        _clientSessions.Add(clientSession);
        // The reply echoes the interleaved channel pair taken from the request.
        response = context.Request.CreateResponse(_sessionId.Value, context.Request.InterleavedFrom, context.Request.InterleavedTo).Serialize();
        Logger.Debug("Setup response: " + response);
        _channel.SendMessage(response);
    }
    public void HandleTeardown(string message)
    {
        TeardownRequest request = TeardownRequest.Parse(message);
        if (request == null)
        {
            throw new Gardalor.ClientServer.Rtsp.Utils.RtspException("Can't parse Teardown command");
        }
        if (!ValidateCSeq(request, ref _lastCSeq))
        {
            throw new Gardalor.ClientServer.Rtsp.Utils.RtspException("Can't parse Teardown command: Incorrect CSeq.");
        }
        string response = request.CreateResponse().Serialize();
        Logger.Debug("Teardown response: " + response);
        _channel.SendMessage(response);
        // The OK reply is sent first; the exception then tells the caller to end the session.
        throw new Gardalor.ClientServer.Rtsp.Utils.RtspTeardownException();
    }
    public void HandlePlay(string message)
    {
        PlayRequest request = PlayRequest.Parse(message);
        if (request == null)
        {
            throw new Gardalor.ClientServer.Rtsp.Utils.RtspException("Can't parse Play command");
        }
        if (!ValidateCSeq(request, ref _lastCSeq))
        {
            throw new Gardalor.ClientServer.Rtsp.Utils.RtspException("Can't parse Play command: Incorrect CSeq.");
        }
        IFrame source = _packetBuilder.CreatePacket(request.Url, _memoryManager);
        if (source == null)
        {
            throw new Gardalor.ClientServer.Rtsp.Utils.RtspException("Can't parse Play command: Source not found.");
        }
        // Play is only valid after a Setup has created the session id, and the id must match.
        if (!_sessionId.HasValue || _sessionId.Value != request.Session)
        {
            throw new Gardalor.ClientServer.Rtsp.Utils.RtspException("Can't parse Play command: Incorrect Session.");
        }
        // Unlike Setup, Play rebinds _source to whatever the url resolves to now.
        if (_source == null || (object)_source != (object)source)
        {
            _source = source;
        }
        // Tracks are listed in the order their Setups were accepted.
        System.Collections.Generic.List<IFrameSegment> tracks = System.Linq.Enumerable.ToList<IFrameSegment>(System.Linq.Enumerable.Select<ClientSession, IFrameSegment>(_clientSessions, new System.Func<ClientSession, IFrameSegment>((ClientSession configured) =>
{
    return configured.Track;
}
)));
        // The encoder is disposed when ReceiveFrames leaves, and ReceiveFrames only ever leaves by
        // throwing.
        using (IFrameEncoder encoder = _packetBuilder.BuildFrame(_source, new System.Collections.ObjectModel.ReadOnlyCollection<ClientSession>(_clientSessions), _memoryManager))
        {
            System.Collections.Generic.List<PlayResponse.RtpInfo> rtpInfos = new System.Collections.Generic.List<PlayResponse.RtpInfo>();
            string response;
            foreach (IFrameSegment track in tracks)
            {
                // The starting rtptime and seq of each track are read before any frames flow, so
                // the RTP-Info values match the first packets sent.
                uint timestamp = encoder.ReadFrameLength(track);
                ushort sequenceNumber = encoder.ReadFrameFlags(track);
                PlayResponse.RtpInfo rtpInfo = new PlayResponse.RtpInfo(track, timestamp, sequenceNumber);
                rtpInfos.Add(rtpInfo);
            }
            response = request.CreateResponse(rtpInfos).Serialize();
            Logger.Debug("Play response: " + response);
            _channel.SendMessage(response);
            // Blocks the calling thread for the rest of the session.
            ReceiveFrames(encoder);
        }
    }
    private void ReceiveFrames(IFrameEncoder encoder)
    {
        Logger.Debug("Start frames receiving");
        int lastTick = System.Environment.TickCount;
        // The flag is checked only between batches, so stopping can wait for one GetFrameSegments
        // call with its _readTimeout.
        while (!_disposed)
        {
            using (Gardalor.ReferencedEnumerable<Gardalor.IReferencedBytes> segments = encoder.GetFrameSegments(_readTimeout))
            {
                foreach (Gardalor.IReferencedBytes segment in segments)
                {
                    _frameSink.Write(segment);
                }
                // lastTick is passed by reference so that IsElapsed can compare it against the
                // 1000 ms interval and move it forward.
                if (ThrottleHelper.IsElapsed(ref lastTick, 1000d))
                {
                    DrainSink();
                }
            }
        }
        // Reached only after Dispose, so a finished stream always reports itself as an exception.
        throw new Gardalor.ClientServer.Rtsp.Utils.RtspDisposedException("Disposed when Play");
    }
    private void DrainSink()
    {
        // Whatever TakePending returns is disposed straight away without being read, which empties
        // the sink's backlog.
        if (_frameSink.GetPendingCount() > 0)
        {
            using (_frameSink.TakePending(_memoryManager))
            {

            }
        }
    }
    private bool ValidateCSeq(RtspRequest request, ref System.Nullable<int> lastCSeq)
    {
        // The first request accepts any CSeq. With a last value of 4, a CSeq of 5 passes, while 4
        // or 6 fails.
        if (lastCSeq.HasValue && request.CSeq != lastCSeq.Value + 1)
        {
            return false;
        }
        lastCSeq = new System.Nullable<int>(request.CSeq);
        return true;
    }
    /// <summary>
    /// Carries the parsed Setup request so that the two predicates below can match on its TrackId.
    /// </summary>
    private sealed class SetupContext
    {
        public SetupRequest Request;
        public SetupContext()
        {
        }
        internal bool MatchesTrackId(IFrameSegment track)
        {
            return track.TrackId == Request.TrackId;
        }
        internal bool MatchesClientTrack(ClientSession clientSession)
        {
            return clientSession.Track.TrackId == Request.TrackId;
        }
    }
}
internal class OkResponse : CSeqResponse
{
    public OkResponse(int cseq) : base(cseq)
    {
    }
    public override string Serialize()
    {
        // A bare 200 reply that carries only the CSeq.
        return string.Format("RTSP/1.0 200 OK{0}CSeq: {1}{0}{0}", RtspConstants.NewLine, CSeq);
    }
}
internal class DescribeResponse : CSeqResponse
{
    private readonly string _contentBase;
    private readonly IFrame _source;
    public DescribeResponse(string contentBase, int cseq, IFrame source) : base(cseq)
    {
        _contentBase = contentBase;
        _source = source;
    }
    public override string Serialize()
    {
        // The SDP body is the concatenated ToSdp text of every track, in track order.
        string body = System.Linq.Enumerable.Aggregate<IFrameSegment, string>(_source.Tracks, string.Empty, new System.Func<string, IFrameSegment, string>((string current, IFrameSegment track) =>
{
    return string.Concat(current, track.ToSdp());
}
));
        string startTime, range;
        System.Nullable<System.DateTime> start = _source.StartTime;
        // With a start time, the range becomes "clock=<stamp>-"; without one, it is "npt=0-",
        // meaning playback from zero.
        startTime = start.HasValue ? start.GetValueOrDefault().ToString("yyyyMMddTHHmmssZ") : null;
        range = startTime != null ? string.Format("clock={0}-", startTime) : "npt=0-";
        // The range line goes first and is ended with Environment.NewLine, while the headers are
        // separated by RtspConstants.NewLine.
        body = string.Format("a=range:{0}{1}{2}", range, System.Environment.NewLine, body);
        // Content-Length is taken from body.Length, the number of characters in the string that is
        // sent.
        return string.Format("RTSP/1.0 200 OK{0}CSeq: {1}{0}Content-Base: {2}{0}Content-Type: {3}{0}Content-Length: {4}{0}{0}{5}", new object[]{RtspConstants.NewLine, CSeq, _contentBase, "application/sdp", body.Length, body});
    }
}
internal class TunnelledHttpResponse : RtspResponse
{
    public override string Serialize()
    {
        // A plain HTTP 200 reply with no CSeq, announcing the RTSP-over-HTTP tunnelled content
        // type.
        return string.Format("HTTP/1.0 200 OK{0}Content-Type: {1}{0}{0}", RtspConstants.NewLine, "application/x-rtsp-tunnelled");
    }
    public TunnelledHttpResponse()
    {
    }
}
internal abstract class CSeqResponse : RtspResponse
{
    /// <summary>
    /// Echoed into every response so the client can pair replies with its requests.
    /// </summary>
    public readonly int CSeq;
    protected CSeqResponse(int cseq)
    {
        CSeq = cseq;
    }
}
internal class OptionsResponse : CSeqResponse
{
    public OptionsResponse(int cseq) : base(cseq)
    {
    }
    public override string Serialize()
    {
        // The Public header lists the five methods that RtspSession has handlers for.
        return string.Format("RTSP/1.0 200 OK{0}CSeq: {1}{0}Public: OPTIONS, DESCRIBE, SETUP, PLAY, TEARDOWN{0}{0}", RtspConstants.NewLine, CSeq);
    }
}
internal class PlayResponse : CSeqResponse
{
    private readonly string _url;
    private readonly int _session;
    private readonly System.Collections.Generic.IEnumerable<PlayResponse.RtpInfo> _rtpInfos;
    public PlayResponse(string url, int cseq, int session, System.Collections.Generic.IEnumerable<PlayResponse.RtpInfo> rtpInfos) : base(cseq)
    {
        _session = session;
        _rtpInfos = rtpInfos;
        _url = url;
    }
    public override string Serialize()
    {
        // An empty list still yields a blank line where the RTP-Info header would go.
        string rtpInfo = System.Linq.Enumerable.Aggregate<PlayResponse.RtpInfo, string>(_rtpInfos, string.Empty, new System.Func<string, PlayResponse.RtpInfo, string>(AppendRtpInfo));
        return string.Format("RTSP/1.0 200 OK{0}CSeq: {1}{0}Session: {2}{0}{3}{0}{0}", new object[]{RtspConstants.NewLine, CSeq, _session, rtpInfo});
    }
    private string AppendRtpInfo(string current, PlayResponse.RtpInfo info)
    {
        // The first entry gets no separator and each later one is prefixed " ,". Two tracks give
        // "RTP-Info: url=u/1;seq=a;rtptime=b ,RTP-Info: url=u/2;seq=c;rtptime=d".
        return current + (current == string.Empty ? "" : " ,") + string.Format("RTP-Info: url={0};seq={1};rtptime={2}", _url + "/" + info.Track.TrackId, info.SequenceNumber, info.Timestamp);
    }
    internal class RtpInfo
    {
        /// <summary>
        /// Supplies the TrackId that is appended to the url in the RTP-Info entry.
        /// </summary>
        public readonly IFrameSegment Track;
        public uint Timestamp;
        public ushort SequenceNumber;
        public RtpInfo(IFrameSegment track, uint timestamp, ushort sequenceNumber)
        {
            Track = track;
            Timestamp = timestamp;
            SequenceNumber = sequenceNumber;
        }
    }
}
internal abstract class RtspResponse
{
    public abstract string Serialize();
    protected RtspResponse()
    {
    }
}
internal class SetupResponse : CSeqResponse
{
    private readonly byte _interleavedFrom;
    private readonly byte _interleavedTo;
    private readonly int _session;
    public SetupResponse(int cseq, int session, byte interleavedFrom, byte interleavedTo) : base(cseq)
    {
        _session = session;
        _interleavedFrom = interleavedFrom;
        _interleavedTo = interleavedTo;
    }
    public override string Serialize()
    {
        // Confirms TCP interleaving on the channel pair from the request, together with the
        // session id.
        return string.Format("RTSP/1.0 200 OK{0}CSeq: {1}{0}Transport: RTP/AVP/TCP;interleaved={2}-{3}{0}Session: {4}{0}{0}", new object[]{RtspConstants.NewLine, CSeq, _interleavedFrom, _interleavedTo, _session});
    }
}
internal abstract partial class MessageChannelBase : System.IDisposable, IMessageChannel
{
    /// <summary>
    /// Shared with derived channels so they can allocate buffers for their reads and writes.
    /// </summary>
    protected readonly Gardalor.IBytesMemoryManager memoryManager;
    private volatile bool _disposed;
    public abstract string ReceiveMessage();
    public abstract void SendMessage(string text);
    public event System.Action<IMessageChannel> Disposed;
    protected MessageChannelBase(Gardalor.IBytesMemoryManager memoryManager)
    {
        this.memoryManager = memoryManager;
    }
    /// <summary>
    /// The handler is copied and the event cleared before it runs, so it fires at most once, even
    /// if a handler calls Dispose again. If the handler throws, the error is logged and _disposed
    /// stays false.
    /// </summary>
    public void Dispose()
    {
        try
        {
            if (_disposed)
            {
                return;
            }
            System.Action<IMessageChannel> handler = Disposed;
            Disposed = null;
            if (handler != null)
            {
                handler.Invoke(this);
            }
            _disposed = true;
        }
        catch (System.Exception exception)
        {
            Logger.Error(exception, "TextMessager->Dispose");
        }
    }
    /// <summary>
    /// Lets derived channels refuse sends and receives after Dispose by throwing
    /// RtspDisposedException.
    /// </summary>
    protected void ThrowIfDisposed()
    {
        if (_disposed)
        {
            throw new Gardalor.ClientServer.Rtsp.Utils.RtspDisposedException("TextMessager already Disposed.");
        }
    }
}
