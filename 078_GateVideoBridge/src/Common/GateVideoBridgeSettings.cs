using System;
using System.Collections.Generic;
using System.IO;
using Gate.Common;
using Newtonsoft.Json;

namespace Gate.VideoBridge.Common
{
    /// <summary>
    /// The bridge's settings, kept in a JSON file beside the program (GateVideoBridgeSettings.json):
    /// the server it connects to and its user, the index under which the Observer names each channel,
    /// and where the video windows were (each live channel's window, and the one archive window).
    /// Every change is saved at once.
    /// </summary>
    public class GateVideoBridgeSettings
    {
        private static GateVideoBridgeSettings _instance;
        private readonly object _sync = new object();

        public static string FilePath { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GateVideoBridgeSettings.json");

        /// <summary>The settings of the file (read once; defaults when there is no file).</summary>
        public static GateVideoBridgeSettings Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = File.Exists(FilePath)
                        ? JsonConvert.DeserializeObject<GateVideoBridgeSettings>(File.ReadAllText(FilePath))
                        : new GateVideoBridgeSettings();
                }
                return _instance;
            }
        }

        /// <summary>Forgets the settings read, so the next use reads the file again.</summary>
        public static void Reload()
        {
            _instance = null;
        }

        [JsonProperty] private string _serverIp = "127.0.0.1";
        [JsonProperty] private int _serverPort = 8080;
        [JsonProperty] private string _userName = string.Empty;
        [JsonProperty] private string _userPassword = string.Empty;
        [JsonProperty] private Dictionary<Guid, int> _cameraIndexes = new Dictionary<Guid, int>();
        [JsonProperty] private Dictionary<Guid, WindowGeometry> _windowGeometries = new Dictionary<Guid, WindowGeometry>();
        [JsonProperty] private WindowGeometry _archiveWindowGeometry;

        [JsonIgnore]
        public string ServerIp
        {
            get { return _serverIp; }
            set { _serverIp = value; Save(); }
        }

        [JsonIgnore]
        public int ServerPort
        {
            get { return _serverPort; }
            set { _serverPort = value; Save(); }
        }

        [JsonIgnore]
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; Save(); }
        }

        [JsonIgnore]
        public string UserPassword
        {
            get { return _userPassword; }
            set { _userPassword = value; Save(); }
        }

        /// <summary>Each channel's index in the Observer's list of cameras, by channel id.</summary>
        [JsonIgnore]
        public Dictionary<Guid, int> CameraIndexes
        {
            get { lock (_sync) return new Dictionary<Guid, int>(_cameraIndexes); }
        }

        [JsonIgnore]
        public WindowGeometry ArchiveWindowGeometry
        {
            get { return _archiveWindowGeometry; }
            set { _archiveWindowGeometry = value; Save(); }
        }

        /// <summary>
        /// Gives each channel that has no index yet the next free one (from 1), in the order given.
        /// </summary>
        public void AddCameraIndexes(IEnumerable<Guid> channelIds)
        {
            lock (_sync)
            {
                foreach (Guid channelId in channelIds)
                {
                    if (!_cameraIndexes.ContainsKey(channelId))
                    {
                        int next = 1;
                        foreach (int index in _cameraIndexes.Values)
                            next = Math.Max(next, index + 1);
                        _cameraIndexes[channelId] = next;
                    }
                }
            }
            Save();
        }

        public void SetWindowGeometry(Guid channelId, WindowGeometry geometry)
        {
            lock (_sync) _windowGeometries[channelId] = geometry;
            Save();
        }

        public bool TryGetWindowGeometry(Guid channelId, out WindowGeometry geometry)
        {
            lock (_sync) return _windowGeometries.TryGetValue(channelId, out geometry);
        }

        private void Save()
        {
            lock (_sync)
            {
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(this, Formatting.Indented));
            }
        }
    }
}
