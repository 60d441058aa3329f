using System.Net.Sockets;

namespace Gardalor.Util
{
    /// <summary>Whether something answers on a TCP port.</summary>
    public static class PortChecker
    {
        /// <summary>Connects to the port over IPv4; throws SocketException when nothing answers within 3 seconds.</summary>
        public static void CheckIP4PortAvailability(string hostName, int port)
        {
            using (var client = new TcpClient(AddressFamily.InterNetwork))
            {
                if (!client.ConnectAsync(hostName, port).Wait(3000))
                {
                    throw new SocketException((int)SocketError.TimedOut);
                }
            }
        }
    }
}
