using System;

namespace Gate.Common
{
	/// <summary>
	/// Serializable makes the serializer copy the private fields rather than the getter-only
	/// properties, so renaming a field changes the wire format.
	/// </summary>
	[Serializable]
	[GardalorSerializable]
	public class CameraInfo
	{
		/// <summary>
		/// IP-адрес сервера видеонаблюдения
		/// </summary>
		private readonly string _serverAddress;
		/// <summary>
		/// Порт, который прослушивает сервер видеонаблюдения
		/// </summary>
		private readonly int _serverPort;
		/// <summary>
		/// Индекс камеры, список камер которая отображается в клиенте Macroscop
		/// </summary>
		private readonly int _cameraIndex;

		/// <summary>
		/// Values are stored as given, with no checks: a null address or a negative port or index
		/// passes through.
		/// </summary>
		public CameraInfo(string serverAddress, int serverPort, int cameraIndex)
		{
			_serverAddress = serverAddress;
			_serverPort = serverPort;
			_cameraIndex = cameraIndex;
		}

		public string ServerAddress
		{
			get { return _serverAddress; }
		}

		public int ServerPort
		{
			get { return _serverPort; }
		}

		public int CameraIndex
		{
			get { return _cameraIndex; }
		}
	}
}
