using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AutoVPRSPlugin;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using Moq;
using PlateRecognition.Client.CarDatabase;
using PlateRecognition.Client.Common;
using PlateRecognition.Commands;
using PlateRecognition.Common;
using PlateRecognition.Settings;
using PlateRecognition.Tests;
using Server.Tests;

namespace PlateRecognition.Client.Tests
{
    /// <summary>
    /// What the client's plate screens see of a system: one server with an entry camera (both engines'
    /// analysts) and an exit camera (the second engine's), an archive in memory and the user's rights.
    /// The server is the program's own, started (on first use) with the plate plug-in in its plug-ins
    /// folder, this system's general settings and the entry camera's settings, its data folder's Firebird
    /// account (where the car databases are kept without a dedicated server), and the test licence:
    /// the car commands go through it to the channels' analysts. Each instance is a system of its own,
    /// so the client's shared database caches don't mix.
    /// </summary>
    internal class PlateSystem : IDisposable
    {
        private static readonly AuthInfo SystemAccount = AuthInfo.CreateFromStrings("system", "secret");
        public readonly Guid Entry = Guid.NewGuid();
        public readonly Guid Exit = Guid.NewGuid();
        public readonly Guid Server = Guid.NewGuid();
        public readonly InMemoryArchive Archive = new InMemoryArchive();
        public readonly Mock<IPluginClientRights> Rights = new Mock<IPluginClientRights>();
        public readonly Mock<IPluginInteractionController> Interaction = new Mock<IPluginInteractionController>();
        public readonly GeneralSettings General = GeneralSettings.GetDefaultSettings();
        public readonly ChannelSettings EntrySettings = ChannelSettings.GetDefaultSettings();
        private TestServer _server;
        private string _dataFolder;
        private PluginClientToolSet _serverToolSet;

        public PlateSystem()
        {
            PlateRecognitionCommon.Logger = new McLogManager(null);
            LocalizationManager.LocManager = Localization.LocalizationManager.Instance;
            Rights.Setup(r => r.CanUseDatabase).Returns(true);
            Rights.Setup(r => r.CanAccessEditingAnalystPluginsInClient).Returns(true);
            var channels = new[] { Channel(Entry, "Entry", CarUtils.AnalystVitId, CarUtils.AnalystAutoMarshalId), Channel(Exit, "Exit", CarUtils.AnalystAutoMarshalId) };
            var root = new Mock<ISecObjectDescription>();
            root.Setup(r => r.GetAllChildrenChannelDescriptions()).Returns(channels.ToList());
            Root = root.Object;
            var config = new Mock<IPluginsConfigReader>();
            config.Setup(c => c.RootSecObjectDescription).Returns(Root);
            config.Setup(c => c.GetChannels()).Returns(channels);
            config.Setup(c => c.FindChannel(It.IsAny<Guid>())).Returns((Guid id) => channels.FirstOrDefault(c => c.Id == id));
            config.Setup(c => c.GetFullPluginSettingsForChannel(It.IsAny<Guid>(), It.IsAny<Guid>()))
                .Returns((Guid plugin, Guid channel) => new PluginSettings
                    { generalSettings = General, channelSpecificSettings = channel == Entry ? EntrySettings : ChannelSettings.GetDefaultSettings() });
            config.Setup(c => c.FindGeneralPluginSettings(It.IsAny<Guid>())).Returns(() => General);
            config.Setup(c => c.GetServerIdByChannel(It.IsAny<Guid>())).Returns(Server);
            config.Setup(c => c.GetServerName(Server)).Returns("Server");
            config.Setup(c => c.GetSystemIdByServer(Server)).Returns(Server);
            config.Setup(c => c.GetSystemName(Server)).Returns("System");
            var names = new Mock<IToStringConverter>();
            string name;
            names.Setup(n => n.TryConvertToChannelName(It.IsAny<Guid>(), out name))
                .Returns(new TryConvert((Guid id, out string channelName) => (channelName = channels.FirstOrDefault(c => c.Id == id)?.Name) != null));
            var toolSet = new Mock<IPluginClientToolSet>();
            toolSet.Setup(t => t.ConfigReader).Returns(config.Object);
            toolSet.Setup(t => t.ArchiveEventsReader).Returns(Archive);
            toolSet.Setup(t => t.PluginClientRights).Returns(() => Rights.Object);
            toolSet.Setup(t => t.InteractionController).Returns(Interaction.Object);
            toolSet.Setup(t => t.ToStringConverter).Returns(names.Object);
            toolSet.Setup(t => t.SendChannelsCommand(It.IsAny<Guid>(), It.IsAny<List<Guid>>(), It.IsAny<object>()))
                .Returns((Guid plugin, List<Guid> ids, object command) => Send(plugin, ids, command));
            ToolSet = toolSet.Object;
        }

        private delegate bool TryConvert(Guid id, out string channelName);

        /// <summary>
        /// SYSDBA's password of the database server the general settings name by default, the Firebird
        /// server on 127.0.0.1:3050 (started by .ci/run; the password from /etc/firebird/3.0/SYSDBA.password).
        /// </summary>
        public static string DatabaseServerPassword =>
            File.ReadAllLines("/etc/firebird/3.0/SYSDBA.password").Single(line => line.StartsWith("ISC_PASSWORD=")).Split('"')[1];

        public ISecObjectDescription Root { get; }

        public IPluginClientToolSet ToolSet { get; }

        public ParkingZoneSettings AddZone(string name)
        {
            var zone = new ParkingZoneSettings(name);
            zone.InChannels.Add(Entry);
            zone.OutChannels.Add(Exit);
            General.ParkingZones.Add(zone);
            return zone;
        }

        /// <summary>The server's data folder (the server starts).</summary>
        public string DataFolder => StartedServer().DataFolder;

        /// <summary>Stops the server and starts it again on its data folder.</summary>
        public void RestartServer()
        {
            _dataFolder = DataFolder;
            Dispose();
            _server = null;
            StartedServer();
        }

        /// <summary>The entry camera's database on the server, as the first engine's analyst gives it.</summary>
        public List<CarGroup> Groups => Ask<GetGroupsCommandResult>(new GetGroupsCommand()).Groups.ToList();

        public List<CarRecord> Records => Ask<GetRecordsComandResult>(new GetRecordsComand()).Records.ToList();

        public CarGroup AddGroup(string name)
        {
            var group = new CarGroup(Guid.NewGuid(), name, 0x00FF00);
            Ask<CarCommandResult>(new AddGroupCommand(group));
            return group;
        }

        public CarRecord AddCar(string plate, string lastName, params CarGroup[] groups)
        {
            var car = new CarRecord { LicensePlateNumber = plate, CarOwnerSecondName = lastName, Groups = groups.ToList() };
            Ask<CarCommandResult>(new AddRecordCommand(car));
            return car;
        }

        public void AddPlateEvent(Guid channel, string plate, DateTime timeUtc, int direction = 0)
        {
            Archive.Add(channel, new PlateRecognizedEvent { PlateText = plate, Direction = direction }, timeUtc);
        }

        /// <summary>
        /// The client's car context for the entry camera's database, its cache loaded from the server
        /// (the database window's presenter is left out: it is a screen).
        /// </summary>
        public async Task<ICarContext> ContextAsync()
        {
            var provider = new CarDatabaseRemoteProvider(ToolSet, CarUtils.AnalystVitId, Entry);
            var cache = new PlateDatabaseClientCache(provider.PlateDatabaseDescription);
            await cache.InitializeAsync(provider);
            return new Context(ToolSet, cache);
        }

        /// <summary>The analyst's answer on the server to a settings dialog's request (what ISettingsHost.GetAdditionalInfoFromServer asks).</summary>
        public object AskServer(Guid pluginId, object request)
        {
            return ArchiveConnection.ExecuteRequest(new AdditionalPluginInfoRequest(new ServerUrls(StartedServer().Url), SystemAccount, pluginId, request));
        }

        public void Dispose()
        {
            if (_server != null)
            {
                _server.Dispose();
                AuthInfo.SetCurrent(null);
            }
        }

        private T Ask<T>(object command)
        {
            return (T)Send(CarUtils.AnalystVitId, new List<Guid> { Entry }, command)[Entry];
        }

        private Dictionary<Guid, object> Send(Guid plugin, List<Guid> channels, object command)
        {
            StartedServer();
            return _serverToolSet.SendChannelsCommand(plugin, channels, command);
        }

        private TestServer StartedServer()
        {
            if (_server != null)
            {
                return _server;
            }

            _server = new TestServer(new[] { typeof(MulticastServer).Assembly, typeof(PlateSystem).Assembly }, dataFolder: _dataFolder);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "049_PlateRecognition.dll"), Path.Combine(_server.Settings.PluginsFolder, "049_PlateRecognition.dll"), true);
            FaceDatabaseSetup.WriteFirebirdAccount(_server.DataFolder);
            var server = new SecServer { Id = Guid.NewGuid(), Ip = "127.0.0.1", Port = _server.Settings.Port };
            var config = new CommonConfig { SuperUser = "system", SuperPass = "secret", Servers = { server } };
            var entry = new SecChannel { Id = Entry, Name = "Entry", AttachedAnalysts = { CarUtils.AnalystVitId, CarUtils.AnalystAutoMarshalId } };
            entry.AnalystsSettings[CarUtils.AnalystVitId] = Serialized(EntrySettings);
            config.ChannelsConfig.RootSecObject.channels.Add(entry);
            config.ChannelsConfig.RootSecObject.channels.Add(new SecChannel { Id = Exit, Name = "Exit", AttachedAnalysts = { CarUtils.AnalystAutoMarshalId } });
            foreach (Guid channel in new[] { Entry, Exit })
            {
                config.ChannelsBindings[channel] = new ChannelBindings { ServerId = server.Id };
            }
            config.GeneralPluginsSettings[CarUtils.AnalystVitId] = config.GeneralPluginsSettings[CarUtils.AnalystAutoMarshalId] = Serialized(General);
            _server.StoreConfig(config);
            _server.Start();

            var channels = new Channels();
            foreach (Guid channel in new[] { Entry, Exit })
            {
                var clientChannel = new RealTimeCameraChannel(channel, null) { ServerUrls = new ServerUrls(_server.Url) };
                clientChannel.CommandProcessor = new ServerCommandProcessor(clientChannel);
                channels.Running[channel] = clientChannel;
            }
            _serverToolSet = new PluginClientToolSet(null, null, null, channels, null);
            AuthInfo.SetCurrent(SystemAccount);
            return _server;
        }

        private static byte[] Serialized(object settings)
        {
            using (var stream = new MemoryStream())
            {
                SettingsSerializer.SerializeWithBerFormattingLegacy(stream, settings);
                return stream.ToArray();
            }
        }

        private class Channels : IRtChannelsProvider
        {
            public readonly Dictionary<Guid, RealTimeCameraChannel> Running = new Dictionary<Guid, RealTimeCameraChannel>();

            public RealTimeCameraChannel GetRealTimeCameraChannel(Guid channelId)
            {
                RealTimeCameraChannel channel;
                return Running.TryGetValue(channelId, out channel) ? channel : null;
            }

            public IEnumerable<RealTimeCameraChannel> GetAllRealTimeCameraChannels()
            {
                return Running.Values;
            }
        }

        private class Context : ICarContext, ICarDatabasePresenter
        {
            public Context(IPluginClientToolSet toolSet, PlateDatabaseClientCache cache)
            {
                PluginToolSet = toolSet;
                ClientCache = cache;
            }

            public event Action CarDatabaseModified;

            public event Action CarDatabaseClosed;

            public IPluginClientToolSet PluginToolSet { get; }

            public PlateDatabaseClientCache ClientCache { get; }

            public ICarDatabasePresenter DatabasePresenter => this;

            public void ShowDatabase()
            {
            }

            public void AddNewRecord(string plateNumber)
            {
            }

            public void UpdateRecord(string plateNumber)
            {
            }
        }

        private static IChannelDescription Channel(Guid id, string name, params Guid[] analysts)
        {
            var channel = new Mock<IChannelDescription>();
            channel.Setup(c => c.Id).Returns(id);
            channel.Setup(c => c.Name).Returns(name);
            channel.Setup(c => c.AttachedAnalysts).Returns(analysts.ToList());
            return channel.Object;
        }
    }
}
