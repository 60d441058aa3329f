using System.Collections.Generic;
using System.Threading.Tasks;
using Gardalor.ClientServer;

/// <summary>Tells what the client's servers support, from their ServerInfoEx.</summary>
public interface FrameDecoderKey
{
    Task<List<ServerInfoEx>> GetServerInfosOutputAsync();
}
