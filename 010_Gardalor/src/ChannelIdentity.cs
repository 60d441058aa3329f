/// <summary>A channel as the RTSP server's channel codes name it.</summary>
public class ChannelIdentity
{
}
