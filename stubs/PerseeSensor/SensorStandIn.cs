// Stands in for the Persee 3D people-counting sensor, a network device that can't be had here. It
// speaks the device's text protocol: messages "!type#field#field#..." over TCP. It checks the
// password hash (dropping the connection when it is wrong), echoes the counting settings it is sent, pings every second, reports people that
// cross its line (Cross), and streams tracks and a depth map (base64 of zlib text) when asked.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace PerseeSensor
{
    public sealed class SensorStandIn : IDisposable
    {
        private const int MapWidth = 16;
        private const int MapHeight = 12;

        private readonly TcpListener _listener;
        private readonly string _passwordHash;
        private readonly short _mountHeight;
        private readonly object _sendLock = new object();
        private readonly List<NetworkStream> _clients = new List<NetworkStream>();
        private volatile bool _stopped;

        public SensorStandIn(IPAddress address, int port, string password, short mountHeight)
        {
            _passwordHash = string.IsNullOrEmpty(password) ? string.Empty : Md5Hex(password);
            _mountHeight = mountHeight;
            _listener = new TcpListener(address, port);
            _listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            _listener.Start();
            new Thread(AcceptClients) { IsBackground = true }.Start();
        }

        /// <summary>
        /// What the sensor was told last and what it did, one line each, for whoever watches it.
        /// </summary>
        public event Action<string> Log;

        /// <summary>
        /// People crossed the line: goneIn in the arrow's direction, goneOut against it.
        /// </summary>
        public void Cross(int goneIn, int goneOut)
        {
            Broadcast($"!c#{goneIn}#{goneOut}#");
        }

        public void Dispose()
        {
            _stopped = true;
            _listener.Stop();
            lock (_sendLock)
            {
                _clients.ForEach(c => c.Dispose());
            }
        }

        private void AcceptClients()
        {
            while (!_stopped)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }

                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            var session = new Session();
            var pinger = new Timer(_ => Send(stream, session, "!p#"), null, 1000, 1000);
            var buffer = new byte[65536];
            try
            {
                int count;
                while (!_stopped && (count = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    foreach (string message in Encoding.UTF8.GetString(buffer, 0, count).Split('!').Where(m => m.Length > 0))
                    {
                        Handle(stream, session, message);
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
                // A refused login closed the stream.
            }
            finally
            {
                pinger.Dispose();
                lock (_sendLock)
                {
                    _clients.Remove(stream);
                }

                client.Close();
            }
        }

        private void Handle(NetworkStream stream, Session session, string message)
        {
            string[] tokens = message.Split('#');
            Log?.Invoke("received " + message);
            if (tokens[0] == "a")
            {
                bool accepted = tokens.Length > 1 && string.Equals(tokens[1], _passwordHash, StringComparison.OrdinalIgnoreCase);
                session.LoggedIn = accepted;
                Send(stream, session, accepted ? "!a#+#" : "!a#-#", true);
                if (!accepted)
                {
                    // A refused login ends the connection.
                    stream.Close();
                    return;
                }

                lock (_sendLock)
                {
                    _clients.Add(stream);
                }

                return;
            }

            if (!session.LoggedIn)
            {
                return;
            }

            switch (tokens[0])
            {
                case "s":
                    // Zone: width;height;cells, or empty for the sensor's own zone.
                    Send(stream, session, $"!s#{tokens[1]}#{tokens[2]}#{tokens[3]}#{(tokens.Length > 4 ? tokens[4] : "")}#");
                    break;
                case "ev":
                    session.VisualsEnabled = tokens[1] == "+";
                    if (session.VisualsEnabled)
                    {
                        // One person walking down across the line, and its outline.
                        Send(stream, session, "!v#1#7;3;0.5;0.2;0.5;0.4;0.5;0.6#1#4;0.45;0.55;0.55;0.55;0.55;0.65;0.45;0.65#");
                    }

                    break;
                case "h":
                    Send(stream, session, $"!h#{_mountHeight}#");
                    break;
                case "ed":
                    if (tokens[1] == "+")
                    {
                        Send(stream, session, $"!dm#{MapWidth};{MapHeight}#{Convert.ToBase64String(ZlibCompress(DepthMapText()))}#");
                    }

                    break;
            }
        }

        /// <summary>
        /// Distances from the sensor in mm: the floor at mount height, one person of 1.8 m in the middle.
        /// </summary>
        private string DepthMapText()
        {
            var values = new List<string>();
            for (int y = 0; y < MapHeight; y++)
            {
                for (int x = 0; x < MapWidth; x++)
                {
                    bool person = Math.Abs(x - MapWidth / 2) < 2 && Math.Abs(y - MapHeight / 2) < 2;
                    values.Add((person ? _mountHeight - 1800 : _mountHeight).ToString(CultureInfo.InvariantCulture));
                }
            }

            return string.Join(" ", values);
        }

        private void Broadcast(string message)
        {
            lock (_sendLock)
            {
                foreach (NetworkStream stream in _clients.ToList())
                {
                    Write(stream, message);
                }
            }
        }

        private void Send(NetworkStream stream, Session session, string message, bool beforeLogin = false)
        {
            if (!beforeLogin && !session.LoggedIn)
            {
                return;
            }

            lock (_sendLock)
            {
                Write(stream, message);
            }
        }

        private void Write(NetworkStream stream, string message)
        {
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(message);
                stream.Write(bytes, 0, bytes.Length);
                Log?.Invoke("sent " + message);
            }
            catch (Exception)
            {
            }
        }

        private static byte[] ZlibCompress(string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            using (var output = new MemoryStream())
            {
                output.WriteByte(0x78);
                output.WriteByte(0x9C);
                using (var deflate = new DeflateStream(output, CompressionMode.Compress, true))
                {
                    deflate.Write(data, 0, data.Length);
                }

                uint a = 1, b = 0;
                foreach (byte value in data)
                {
                    a = (a + value) % 65521;
                    b = (b + a) % 65521;
                }

                uint adler = (b << 16) | a;
                output.Write(new[] { (byte)(adler >> 24), (byte)(adler >> 16), (byte)(adler >> 8), (byte)adler }, 0, 4);
                return output.ToArray();
            }
        }

        private static string Md5Hex(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("X2")));
            }
        }

        private sealed class Session
        {
            public bool LoggedIn;
            public bool VisualsEnabled;
        }
    }
}
