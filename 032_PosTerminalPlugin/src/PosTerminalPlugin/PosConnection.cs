/*
 * Owns one TCP connection to the configured POS host and port and hands out its stream; each
 * Connect closes any earlier client first, and Dispose closes the current one.
 */
using System;
using System.Net.Sockets;
using System.Threading.Tasks;
using PosTerminalPlugin.Settings;

namespace PosTerminalPlugin
{
	internal class PosConnection : IDisposable
	{
		private readonly string _host;
		private readonly int _port;
		private TcpClient _client;

		public PosConnection(PosTerminalChannelSettings settings)
		{
			_host = settings.Address;
			_port = settings.Port;
		}

		public void Dispose()
		{
			Close();
		}

		public static async Task<bool> TestConnectionAsync(string host, int port)
		{
			using (var client = new TcpClient())
			{
				await client.ConnectAsync(host, port);
				return client.Connected == true;
			}
		}

		public NetworkStream Connect()
		{
			if (_client != null)
			{
				Close();
			}

			_client = new TcpClient();

			var keepAlive = GetKeepAliveValues();

			// Set before Connect so keep-alive covers the connection from the start.
			_client.Client.IOControl(IOControlCode.KeepAliveValues, keepAlive, null);

			_client.ReceiveTimeout = 15000;
			_client.SendTimeout = 15000;

			_client.Connect(_host, _port);

			return _client.GetStream();
		}

		private static byte[] GetKeepAliveValues()
		{
			// Laid out as the socket tcp_keepalive structure: flag 1 turns it on, 5000 ms of idle
			// time passes before the first probe, then 500 ms between probes, each as a 4-byte
			// uint in machine byte order.
			var values = new byte[3 * 4]; // 3 * sizeof(uint)

			Array.Copy(BitConverter.GetBytes((uint) 1), 0, values, 0, 4);
			Array.Copy(BitConverter.GetBytes((uint) 5000), 0, values, 4, 4);
			Array.Copy(BitConverter.GetBytes((uint) 500), 0, values, 8, 4);

			return values;
		}

		private void Close()
		{
			_client?.Close();
			_client = null;
		}
	}
}
