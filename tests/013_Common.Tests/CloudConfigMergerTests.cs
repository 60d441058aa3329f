using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.CloudIntegration.Common;
using Gardalor.CloudIntegration.DataTransferObjects;
using Gardalor.Config;
using Xunit;

public class CloudConfigMergerTests
{
    [Fact]
    public void ConfigsMergeInIdOrderAndTheFirstCopyOfAServerWins()
    {
        var first = CloudConnectionServiceTests.Config("first", "a");
        var second = CloudConnectionServiceTests.Config("second", "b");
        first.Id = new Guid("00000000-0000-0000-0000-000000000001");
        second.Id = new Guid("00000000-0000-0000-0000-000000000002");
        var shared = new SecServer { Id = Guid.NewGuid(), Name = "shared in second" };
        second.AddServer(shared);
        first.AddServer(new SecServer { Id = shared.Id, Name = "shared in first" });
        first.Plans.Add(new Plan { Id = Guid.NewGuid(), Name = "default" });
        second.Plans.Add(new Plan { Id = Guid.NewGuid(), Name = "default" });
        second.Plans.Add(new Plan { Id = Guid.NewGuid(), Name = "floor", Parent = second.Plans[0].Id });
        first.Plans.Add(new Plan { Id = Guid.NewGuid(), Name = "floor", Parent = first.Plans[0].Id });
        var input = new List<Tuple<ServerUrls, CommonConfig>>
        {
            Tuple.Create(new ServerUrls("http://127.0.0.1:2"), second),
            Tuple.Create(new ServerUrls("http://127.0.0.1:1"), first)
        };

        CommonConfig merged = new CloudConfigMerger(new ServerUrlRegistry()).MergeCloudConfigs(input, "cloud user");

        Assert.Equal(first.Id, merged.Id);
        Assert.Equal("shared in first", merged.GetServer(shared.Id).Name);
        Assert.Equal(new[] { "a", "b" }, merged.ChannelsConfig.SecChannels.Select(c => c.Name));
        Assert.Equal(new[] { "default", "floor", "floor 1" }, merged.Plans.Select(p => p.Name));
        Assert.Equal("cloud user", merged.Users.First().Name);
        Assert.Equal("admin", first.Users.First().Name);
    }

    [Fact]
    public void PeerCamerasLoseABehaviourModuleTheCloudCamerasAlreadyRun()
    {
        var behaviour = Guid.Parse("74C3C7B3-21CC-440D-9AE4-8A041EADC240");
        var audio = Guid.Parse("BB3B38A2-22D4-41B1-A577-32F2CF109F2B");
        var peer = CloudConnectionServiceTests.Config("peer", "peer camera");
        var cloud = CloudConnectionServiceTests.Config("cloud", "cloud camera");
        peer.ChannelsConfig.SecChannels.Single().AttachedAnalysts.AddRange(new[] { behaviour, audio });
        cloud.ChannelsConfig.SecChannels.Single().AttachedAnalysts.Add(behaviour);
        peer.CloudSettings.PeerToPeerSettings.PeerToPeerUser = new User { Name = "peer user" };
        var information = new CloudUserConnectionInformation
        {
            ServerUrl = "http://127.0.0.1:1",
            MainServerConnectionInformation = new MainServerConnectionInformation
            {
                SystemServerInformation = new SystemServerInformation { ServerGuid = peer.Servers[0].Id }
            }
        };

        ConfigReceiveResult result = new CloudConfigMerger(new ServerUrlRegistry()).MergePeerWithCloudConfig(peer, cloud, information);

        Assert.Equal(CloudConfigReceivingWarnings.UnusualBehaviourModuleOverlapping, result.Warnings);
        var peerCamera = result.CommonConfig.ChannelsConfig.SecChannels.First(c => c.Name == "peer camera");
        Assert.Empty(peerCamera.AttachedAnalysts);
        Assert.Equal("Cloud", result.CommonConfig.ChannelsConfig.RootSecObject.childObjects.Single().Name);
        Assert.Contains(result.CommonConfig.Users, u => u.Name == "peer user");
    }
}
