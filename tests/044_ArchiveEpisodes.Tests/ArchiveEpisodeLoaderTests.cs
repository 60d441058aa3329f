using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.GUI.ArchiveEpisodes;
using Newtonsoft.Json;
using Xunit;

public class ArchiveEpisodeLoaderTests
{
    private class User : IUserAuthentication
    {
        public CurrentUserInfo CurrentUser { get; set; }

        public CurrentUserInfo GetCurrentUser()
        {
            return CurrentUser;
        }
    }

    private class ConfigReader : ICommonConfigReader
    {
        public CommonConfig Config;

        public event Action ConfigOnServerChanged;

        public CommonConfig GetCommonConfig()
        {
            return Config;
        }
    }

    private static ArchiveEpisodeLoader CreateLoader(LoopbackHttpServer server)
    {
        var config = new CommonConfig();
        config.AddServer(new SecServer { Id = Guid.NewGuid(), Ip = "127.0.0.1", Port = server.Port });
        var user = new User { CurrentUser = new CurrentUserInfo(AuthInfo.CreateFromStrings("operator", "secret"), "127.0.0.1", server.Port, NetworkProtocol.Http) };
        return new ArchiveEpisodeLoader(new ConfigReader { Config = config }, user);
    }

    [Fact]
    public void SearchGetDeleteAndStorageStatusGoToTheServersEpisodeEndpoints()
    {
        var camera = Guid.NewGuid();
        var episodes = new List<ArchiveEpisode>
        {
            new ArchiveEpisode { Id = 1, CameraId = camera, Comment = "door" },
            new ArchiveEpisode { Id = 2, CameraId = Guid.NewGuid(), Comment = "gate" }
        };
        var authorizations = new List<string>();
        using (var server = new LoopbackHttpServer((request, body) =>
        {
            authorizations.Add(request.Headers["Authorization"]);
            string path = request.HttpMethod + " " + request.Url.AbsolutePath;
            if (path == "POST /episodes/search")
            {
                var filter = JsonConvert.DeserializeObject<ArchiveEpisodeLoadParameters>(body);
                return Tuple.Create(200, JsonConvert.SerializeObject(episodes.Where(e => filter.CameraIds.Contains(e.CameraId))));
            }
            if (path == "GET /episodes/1")
            {
                return Tuple.Create(200, JsonConvert.SerializeObject(episodes[0]));
            }
            if (path == "DELETE /episodes")
            {
                var ids = JsonConvert.DeserializeObject<DeleteEpisodesRequestDto>(body).Ids;
                episodes.RemoveAll(e => ids.Contains(e.Id));
                return Tuple.Create(200, string.Empty);
            }
            if (path == "GET /episodes-storage-status")
            {
                return Tuple.Create(200, "{\"TotalSpaceForArchiveMb\":500,\"FreeSpaceForArchiveMb\":20,\"IsLowFreeStorageSpace\":true}");
            }
            return Tuple.Create(404, string.Empty);
        }))
        {
            var loader = CreateLoader(server);
            var filterByCamera = new ArchiveEpisodeLoadParameters { CameraIds = new List<Guid> { camera } };

            var found = loader.GetArchiveEpisodesFromServerAsync(filterByCamera).Result;
            var episode = loader.GetArchiveEpisodeFromServerAsync(1).Result;
            loader.DeleteArchiveEpisodesFromServerAsync(new ArchiveEpisodesDeletedParameters { Ids = new List<long> { 1 } }).Wait();
            var afterDelete = loader.GetArchiveEpisodesFromServerAsync(filterByCamera).Result;
            var status = loader.GetStorageStatusFromServerAsync().Result;

            Assert.Equal(new long[] { 1 }, found.Select(e => e.Id));
            Assert.Equal("door", episode.Comment);
            Assert.Empty(afterDelete);
            Assert.Equal(500, status.TotalSpaceForArchiveMb);
            Assert.True(status.IsLowFreeStorageSpace);
            Assert.All(authorizations, a => Assert.Equal("Basic " + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("operator:secret")), a));
        }
    }

    [Fact]
    public void AFailingServerGivesTheDefaultResults()
    {
        using (var server = new LoopbackHttpServer((request, body) => Tuple.Create(500, "failure")))
        {
            var loader = CreateLoader(server);

            Assert.Empty(loader.GetArchiveEpisodesFromServerAsync(new ArchiveEpisodeLoadParameters()).Result);
            Assert.Equal(0, loader.GetArchiveEpisodeFromServerAsync(7).Result.Id);
            Assert.Equal(0, loader.GetStorageStatusFromServerAsync().Result.TotalSpaceForArchiveMb);
        }
    }
}
