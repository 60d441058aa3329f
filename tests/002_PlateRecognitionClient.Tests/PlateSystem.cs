using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoVPRSPlugin;
using Gardalor;
using Gardalor.RealTimeFrameProviding;
using Moq;
using PlateRecognition.Client.CarDatabase;
using PlateRecognition.Client.Common;
using PlateRecognition.Commands;
using PlateRecognition.Common;
using PlateRecognition.Settings;
using PlateRecognition.Tests;

namespace PlateRecognition.Client.Tests
{
    /// <summary>
    /// What the client's plate screens see of a system: one server with an entry camera (both engines'
    /// analysts) and an exit camera (the second engine's), the plug-in's server side as the car
    /// commands expect it (a car database in memory), an archive in memory and the user's rights.
    /// Each instance is a system of its own, so the client's shared database caches don't mix.
    /// </summary>
    internal class PlateSystem
    {
        public readonly Guid Entry = Guid.NewGuid();
        public readonly Guid Exit = Guid.NewGuid();
        public readonly Guid Server = Guid.NewGuid();
        public readonly List<CarGroup> Groups = new List<CarGroup>();
        public readonly List<CarRecord> Records = new List<CarRecord>();
        public readonly List<object> Commands = new List<object>();
        public readonly InMemoryArchive Archive = new InMemoryArchive();
        public readonly Mock<IPluginClientRights> Rights = new Mock<IPluginClientRights>();
        public readonly Mock<IPluginInteractionController> Interaction = new Mock<IPluginInteractionController>();
        public readonly GeneralSettings General = GeneralSettings.GetDefaultSettings();
        public Func<object, object> Failure = command => null;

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
                .Returns(() => new PluginSettings { generalSettings = General, channelSpecificSettings = ChannelSettings.GetDefaultSettings() });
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
                .Returns((Guid plugin, List<Guid> ids, object command) => ids.ToDictionary(id => id, id => Answer(command)));
            ToolSet = toolSet.Object;
        }

        private delegate bool TryConvert(Guid id, out string channelName);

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

        public CarGroup AddGroup(string name)
        {
            var group = new CarGroup(Guid.NewGuid(), name, 0x00FF00);
            Groups.Add(group);
            return group;
        }

        public CarRecord AddCar(string plate, string lastName, params CarGroup[] groups)
        {
            var car = new CarRecord { LicensePlateNumber = plate, CarOwnerSecondName = lastName, Groups = groups.ToList() };
            Records.Add(car);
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

        private object Answer(object command)
        {
            Commands.Add(command);
            object failure = Failure(command);
            if (failure != null)
            {
                return failure;
            }

            switch (command)
            {
                case GetGroupsCommand _: return new GetGroupsCommandResult(Groups.ToArray());
                case GetRecordsComand _: return new GetRecordsComandResult(Records.ToArray());
                case AddGroupCommand add: Groups.Add(add.CarGroup); break;
                case UpdateGroupCommand update: Groups.RemoveAll(g => g.Id == update.Group.Id); Groups.Add(update.Group); break;
                case RemoveGroupCommand remove: Groups.RemoveAll(g => g.Id == remove.CarGroup.Id); break;
                case AddRecordCommand add: Records.Add(add.CarRecord); break;
                case UpdateRecordCommand update: Records.RemoveAll(r => r.Id == update.CarRecord.Id); Records.Add(update.CarRecord); break;
                case RemoveRecordCommand remove: Records.RemoveAll(r => r.Id == remove.CarRecord.Id); break;
            }

            return new CarCommandResult();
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
