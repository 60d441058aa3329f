// Stands in for a POS terminal's receipt printer, whose print stream a network tap gives out on a
// TCP port (the device can't be had here). It listens on 127.0.0.1, and sends what is printed to
// every terminal link connected: each receipt as the printer gets it in ESC/POS, initialize, a bold
// first line, the text in the chosen code page with a line feed after each line, and a feed-and-cut.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace PosPrinter
{
    public sealed class PrinterStandIn : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly Encoding _encoding;
        private readonly List<TcpClient> _links = new List<TcpClient>();

        public PrinterStandIn(int port, int codePage)
        {
            _encoding = Encoding.GetEncoding(codePage);
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        /// <summary>The terminal links connected now.</summary>
        public int LinkCount
        {
            get { lock (_links) { return _links.Count; } }
        }

        public event Action<string> Log;

        /// <summary>Prints the receipt's lines and cuts the paper.</summary>
        public void PrintReceipt(IList<string> lines)
        {
            var stream = new MemoryStream();
            stream.Write(new byte[] { 0x1B, 0x40 }, 0, 2);
            for (int i = 0; i < lines.Count; i++)
            {
                // The first line in bold (ESC E 1 ... ESC E 0).
                if (i == 0)
                    stream.Write(new byte[] { 0x1B, 0x45, 1 }, 0, 3);
                byte[] text = _encoding.GetBytes(lines[i]);
                stream.Write(text, 0, text.Length);
                if (i == 0)
                    stream.Write(new byte[] { 0x1B, 0x45, 0 }, 0, 3);
                stream.WriteByte(0x0A);
            }
            stream.Write(new byte[] { 0x1D, 0x56, 66, 0 }, 0, 4);
            Send(stream.ToArray());
        }

        /// <summary>Sends bytes as they are to every link.</summary>
        public void Send(byte[] data)
        {
            lock (_links)
            {
                foreach (TcpClient link in _links.ToArray())
                {
                    try
                    {
                        link.GetStream().Write(data, 0, data.Length);
                    }
                    catch (IOException)
                    {
                        _links.Remove(link);
                        link.Close();
                    }
                }
                Log?.Invoke($"{data.Length} bytes sent to {_links.Count} link(s)");
            }
        }

        public void Dispose()
        {
            _listener.Stop();
            lock (_links)
            {
                _links.ForEach(link => link.Close());
                _links.Clear();
            }
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient link = _listener.AcceptTcpClient();
                    lock (_links)
                    {
                        // The terminal reconnects after a silence: the links it left are closed.
                        _links.ForEach(old => old.Close());
                        _links.Clear();
                        _links.Add(link);
                    }
                    Log?.Invoke("terminal link from " + link.Client.RemoteEndPoint);
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }
    }
}
