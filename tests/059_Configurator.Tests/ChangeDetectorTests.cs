using System;
using System.Collections.Generic;
using System.Linq;
using Configurator;
using Configurator.Common;
using Configurator.DispatchingService;
using Configurator.MainMenu.SettingsChange;
using Configurator.TabCameras.TabAnalyze;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Xunit;

/// <summary>The editor's watch over the edited config, against a config storage on 127.0.0.1.</summary>
public class ChangeDetectorTests
{
    private class NoAnalysts : IAnalystMapProvider
    {
        public List<IPluginDefinition> GetAllPluginDefinitions() => new List<IPluginDefinition>();

        public Dictionary<Guid, IPluginDefinition> GetIdPluginDefinitionDictionary() => new Dictionary<Guid, IPluginDefinition>();
    }

    [Fact]
    public void ChangesAreToldAsTheyComeAndGoAndAConfigStoredElsewhereIsNoticed()
    {
        var received = new CommonConfig { RevId = Guid.NewGuid() };
        var stored = received.RevId;
        int storageAsked = 0;
        using (var storage = LoopbackHttpServer.ForRequests(request =>
        {
            storageAsked++;
            return new object[] { new CommonConfigInfo(stored, received.TimeStamp) };
        }))
        {
            var edited = received.GetDeepCopy();
            var detector = new SettingsChangeDetectorStarter(edited,
                new AdvancedConfigProvider(new ServerUrls(storage.Url), AuthInfo.CreateFromStrings("root", "hash")), new NoAnalysts());
            var added = new List<ModificationInfo>();
            var removed = new List<ModificationInfo>();
            var stages = new List<string>();
            int changedElsewhere = 0;
            detector.ModificationAdded += added.Add;
            detector.ModificationRemoved += removed.Add;
            detector.ConfigStageChanged += (stage, isChanged) => stages.Add(stage + " " + isChanged);
            detector.ConfigChangedRemotely += () => changedElsewhere++;
            detector.StartDetectorAsync(received).Wait();
            // Stops its 3 s timer, which would check too, at moments of its own: the test checks by hand.
            detector.Dispose();

            detector.Check();
            Assert.Empty(added);
            Assert.Equal(0, changedElsewhere);

            edited.AddServer(new SecServer { Id = Guid.NewGuid(), Name = "second" });
            stored = Guid.NewGuid();
            detector.Check();
            Assert.Equal(new[] { "second" }, added.Select(change => change.SourceName));
            Assert.Equal(1, changedElsewhere);

            edited.Servers.Clear();
            detector.StopCheckingForActualConfig();
            int askedBefore = storageAsked;
            detector.Check();

            Assert.Equal(added, removed);
            Assert.Equal(new[] { ConfigStages.Servers + " True", ConfigStages.Servers + " False" }, stages);
            Assert.Equal(askedBefore, storageAsked);
        }
    }
}
