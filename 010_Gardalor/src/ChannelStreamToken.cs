/*
 * Converts a channel and one of its stream kinds to and from a text token of the form "<channel
 * guid>_<stream name>". ToString builds the token with StreamTypeToName, and Parse reverses it
 * through NameToStreamType. The four name constants are therefore the only stream parts accepted,
 * and both directions must change together.
 */
using System;
using Gardalor;
using Gardalor.Config;
using Gardalor.ClientServer.Onvif.ServiceReferences.Receiver;
using Gardalor.ClientServer.Onvif.ServiceReferences.Schema;
using Gardalor.IpDevices;
using IPAddress = Gardalor.ClientServer.Onvif.ServiceReferences.Schema.IPAddress;

internal class ChannelStreamToken
{
    /// <summary>
    /// These exact lower-case strings form the token's second part. The switch in NameToStreamType
    /// is case-sensitive, so "Main" is rejected.
    /// </summary>
    private const string MainStreamName = "main";
    private const string AltStreamName = "alt";
    private const string SecondAltStreamName = "secondalt";
    private const string ThirdAltStreamName = "thirdalt";
    private readonly Guid _channelId;
    private readonly StreamTypes _streamType;

    public ChannelStreamToken(Guid channelId, StreamTypes streamType)
    {
        this._channelId = channelId;
        this._streamType = streamType;
    }

    public Guid ChannelId => this._channelId;

    public StreamTypes StreamType => this._streamType;

    /// <summary>
    /// Splitting on '_' drops empty pieces, so "&lt;guid&gt;__alt" and "_&lt;guid&gt;_alt" still
    /// parse, but any third non-empty piece throws. Guid's default text uses hyphens, not
    /// underscores, so ToString output always splits into exactly two. A null token throws from
    /// Split rather than ArgumentException.
    /// </summary>
    public static ChannelStreamToken Parse(string token)
    {
        string[] parts = token.Split(new char[1] { '_' }, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length != 2)
            throw new ArgumentException("Unexpected token format - " + token);
        string channelIdPart = parts[0];
        string streamTypePart = parts[1];
        Guid channelId;
        if (!Guid.TryParse(channelIdPart, out channelId))
            throw new ArgumentException("Unexpected token channelId format - " + token);
        StreamTypes streamType = NameToStreamType(streamTypePart);
        return new ChannelStreamToken(channelId, streamType);
    }

    /// <summary>
    /// OnvifProfileGenerator also calls this to build configuration names. Any StreamTypes value
    /// other than the four listed throws, and so does ToString for such a token.
    /// </summary>
    public static string StreamTypeToName(StreamTypes streamType)
    {
        switch (streamType)
        {
            case StreamTypes.main: return MainStreamName;
            case StreamTypes.alt: return AltStreamName;
            case StreamTypes.secondalt: return SecondAltStreamName;
            case StreamTypes.thirdalt: return ThirdAltStreamName;
            default: throw new ArgumentException(string.Format("Unexpected stream type format - {0}", streamType));
        }
    }

    public override string ToString()
    {
        string streamTypeName = StreamTypeToName(this.StreamType);
        return string.Format("{0}_{1}", this.ChannelId, streamTypeName);
    }

    private static StreamTypes NameToStreamType(string name)
    {
        switch (name)
        {
            case MainStreamName: return StreamTypes.main;
            case AltStreamName: return StreamTypes.alt;
            case SecondAltStreamName: return StreamTypes.secondalt;
            case ThirdAltStreamName: return StreamTypes.thirdalt;
            default: throw new ArgumentException("Unexpected token stream type format - " + name);
        }
    }
}
