/// <summary>A service key of the server's module (ClientServerModule maps it to ChannelHandler).</summary>
public interface ChannelKey
{
}

/// <summary>A service key of the server's module (ClientServerModule maps it to ChannelHandler).</summary>
public interface ChannelControllerKey
{
}

/// <summary>What ClientServerModule maps ChannelKey and ChannelControllerKey to.</summary>
public class ChannelHandler : ChannelKey, ChannelControllerKey
{
}
