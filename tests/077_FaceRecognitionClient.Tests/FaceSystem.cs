using System;
using System.Collections.Generic;
using System.Linq;
using FaceRecognition.Client.Common;
using FaceRecognition.Commands;
using FaceRecognition.Common;
using FaceRecognition.Settings;
using Gardalor;
using Moq;

namespace FaceRecognition.Client.Tests
{
    /// <summary>
    /// What the client's face screens see of a system: one server with a camera of the complete
    /// analyst and one of the light analyst (and, when asked, one of the visitor statistics analyst),
    /// the face module's commands answered from a database in memory (as the server's face module
    /// would), and the user's rights.
    /// </summary>
    internal class FaceSystem
    {
        public readonly Guid Complete = Guid.NewGuid();
        public readonly Guid Light = Guid.NewGuid();
        public readonly Guid Lobby = Guid.NewGuid();
        public readonly Guid Server = Guid.NewGuid();
        public readonly List<FaceGroup> Groups = new List<FaceGroup>();
        public readonly Dictionary<Guid, FaceRecord> Records = new Dictionary<Guid, FaceRecord>();
        public readonly Dictionary<Guid, FacePatterns> Patterns = new Dictionary<Guid, FacePatterns>();
        public readonly List<object> Commands = new List<object>();
        public readonly Mock<IPluginClientRights> Rights = new Mock<IPluginClientRights>();
        public Func<object, object> Failure = command => null;

        public FaceSystem(bool withVisitorStatistics = false)
        {
            Rights.Setup(r => r.CanUseDatabase).Returns(true);
            Rights.Setup(r => r.CanAccessEditingAnalystPluginsInClient).Returns(true);
            var channels = new[] { Channel(Complete, "Entrance", ClientFaceUtils.CompleteAnalystId), Channel(Light, "Hall", ClientFaceUtils.LightAnalystId) }
                .Concat(withVisitorStatistics ? new[] { Channel(Lobby, "Lobby", ClientFaceUtils.VisitorStatisticsId) } : new IChannelDescription[0]).ToArray();
            var root = new Mock<ISecObjectDescription>();
            root.Setup(r => r.GetAllChildrenChannelDescriptions()).Returns(channels.ToList());
            Root = root.Object;
            var config = new Mock<IPluginsConfigReader>();
            config.Setup(c => c.RootSecObjectDescription).Returns(Root);
            config.Setup(c => c.GetChannels()).Returns(channels);
            config.Setup(c => c.GetFullPluginSettingsForChannel(It.IsAny<Guid>(), It.IsAny<Guid>()))
                .Returns(() => new PluginSettings { generalSettings = new GeneralSettings(), channelSpecificSettings = CompleteFaceChannelSettings.GetDefaultSettings() });
            config.Setup(c => c.GetServerIdByChannel(It.IsAny<Guid>())).Returns(Server);
            var toolSet = new Mock<IPluginClientToolSet>();
            toolSet.Setup(t => t.ConfigReader).Returns(config.Object);
            toolSet.Setup(t => t.PluginClientRights).Returns(() => Rights.Object);
            toolSet.Setup(t => t.SendChannelsCommand(It.IsAny<Guid>(), It.IsAny<List<Guid>>(), It.IsAny<object>()))
                .Returns((Guid plugin, List<Guid> ids, object command) => ids.ToDictionary(id => id, id => Answer(command)));
            ToolSet = toolSet.Object;
        }

        public ISecObjectDescription Root { get; }

        public IPluginClientToolSet ToolSet { get; }

        public FaceGroup AddGroup(string name)
        {
            var group = new FaceGroup(Guid.NewGuid(), "", name, unchecked((int)0xFF00FF00), false, "");
            Groups.Add(group);
            return group;
        }

        public FaceRecord AddPerson(string lastName, string firstName, params FaceGroup[] groups)
        {
            var record = new FaceRecord { Id = Guid.NewGuid(), LastName = lastName, FirstName = firstName, Groups = groups.ToList() };
            Records.Add(record.Id, record);
            Patterns.Add(record.Id, new FacePatterns { Array = { new FacePattern { BinaryIndex = new FaceCompressedIndex(new byte[] { 1, 2 }, 1) } } });
            return record;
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
                case GetPersonsCommand _: return new GetPersonsCommandResult(Records.ToDictionary(r => r.Key, r => r.Value));
                case GetFaceStatusCommand _:
                    return new GetFaceStatusCommandResult(Patterns.ToDictionary(p => p.Key, p => p.Value.Array.Select(f => f.BinaryIndex != null).ToList()));
                case GetFacePatternsCommand get:
                    return new GetFacePatternsCommandResult(get.PersonPersonIds.Where(Patterns.ContainsKey).ToDictionary(id => id, id => Patterns[id]));
                case NeedUpdateIndicesCommand _: return new NeedUpdateIndicesCommandResult(false, Records.Count, 0);
                case AddGroupsCommand add: Groups.AddRange(add.Groups); break;
                case UpdateGroupsCommand update: Groups.RemoveAll(g => update.Groups.Contains(g)); Groups.AddRange(update.Groups); break;
                case RemoveGroupsCommand remove: Groups.RemoveAll(g => remove.Groups.Contains(g.Id)); break;
                case AddPersonCommand add: Records[add.Person.Id] = add.Person; Patterns[add.Person.Id] = add.FacePatterns; return new PersonsCommandResult();
                case UpdatePersonCommand update: Records[update.Person.Id] = update.Person; Patterns[update.Person.Id] = update.FacePatterns; return new PersonsCommandResult();
                case RemovePersonsCommand remove: remove.PersonIds.ForEach(id => Records.Remove(id)); break;
            }

            return new FaceCommandResult();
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
