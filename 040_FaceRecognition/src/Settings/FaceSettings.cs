/*
 * Groups the per-channel and general face recognition settings, and adds a TCP reachability check
 * for the Firebird address and port held in the general settings.
 */
using Gardalor;
using System;
using System.Threading.Tasks;

namespace FaceRecognition.Settings
{
    [Serializable]
    [GardalorSerializable]
    public class FaceSettings
    {
        public FaceSettings()
        {
            ChannelSettings = new ChannelSettings();
            GeneralSettings = new GeneralSettings();
        }

        public IFaceRecognitionChannelSettings ChannelSettings { set; get; }
        public GeneralSettings GeneralSettings { set; get; }
    }

    public static class GeneralSettingsExtention
    {
        /// <summary>
        /// Trims the address, opens a TCP connection with 500 ms send and receive timeouts, and
        /// returns whether the client connected. Any exception thrown while connecting is logged
        /// and turns into false. A null IpAddress throws before the try block, so that case is not
        /// caught.
        /// </summary>
        public static async Task<bool> CheckFirebirdConnection(this GeneralSettings settings)
        {
            var host = settings.IpAddress.Trim();
            var port = settings.Port;
            const int connectionTimeoutMs = 500;
            try
            {
                using (var client = new System.Net.Sockets.TcpClient { SendTimeout = connectionTimeoutMs, ReceiveTimeout = connectionTimeoutMs })
                {
                    await client.ConnectAsync(host, port);
                    return client.Connected;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex, $"On a remote server {host}:{port} Unavailable port of DBMS Firebird");
            }
            return false;
        }
    }
}
