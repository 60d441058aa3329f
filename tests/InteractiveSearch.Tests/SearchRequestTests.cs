using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using Gardalor;
using Gardalor.Analysis;
using Gardalor.Archiving;
using Gardalor.Archiving.InteractiveSearch;
using Gardalor.ClientServer;
using Gardalor.Config;
using InteractiveSearch.Common;
using InteractiveSearch.Common.Indexes;
using Server.Tests;
using Xunit;

namespace InteractiveSearch.Tests
{
    [Collection("SearchDatabase")]
    public class SearchRequestTests
    {
        private static readonly Guid Gate = new Guid("11111111-2222-3333-4444-555555555555");
        private static readonly Guid Yard = new Guid("66666666-2222-3333-4444-555555555555");
        private static readonly DateTime Start = new DateTime(2024, 5, 1, 10, 0, 0, DateTimeKind.Utc);

        [Fact]
        public void SearchRequestStreamsTheChannelsObjectsFromTheDatabaseUntilItHasEnough()
        {
            PostgresConnectionFactory db = SearchDatabase.Create();
            var box = new Rect(0.2, 0.2, 0.1, 0.2);
            Guid first = SearchDatabase.AddVehicle(db, Gate, Start.AddSeconds(1), box, SearchDatabase.Embedding(1));
            SearchDatabase.AddVehicle(db, Yard, Start.AddSeconds(2), box, SearchDatabase.Embedding(1));
            Guid second = SearchDatabase.AddVehicle(db, Gate, Start.AddSeconds(3), box, SearchDatabase.Embedding(1));
            SearchDatabase.AddVehicle(db, Gate, Start.AddSeconds(4), box, SearchDatabase.Embedding(1));
            SearchDatabase.AddVehicle(db, Gate, Start.AddHours(2), box, SearchDatabase.Embedding(1));

            using (var server = new SearchServer())
            {
                List<object> answers = server.Send(Request(3, Gate, Start, Start.AddHours(1)));
                List<FramePartMessage> messages = answers.Cast<FramePartMessage>().ToList();
                List<FramePartLink> found = messages.Where(m => m.Link != null).Select(m => m.Link).ToList();

                Assert.Equal(3, found.Count);
                Assert.Equal(new[] { first, second }, found.Take(2).Select(l => l.id));
                Assert.All(found, l => Assert.Equal(Gate, l.srcid));
                Assert.Equal(box, found[0].position);
                Assert.True(messages.Last().IsFinished);
                Assert.Equal(Start.AddSeconds(4), messages.Last().Time);

                Exception refused = Assert.ThrowsAny<Exception>(() => server.Send(Request(3, Guid.NewGuid(), Start, Start.AddHours(1))));
                Assert.Contains("no channel", refused.Message);
            }
        }

        [Fact]
        public void SearchWithAVehiclePatternFindsOnlyTheLikeVehiclesPageAfterPage()
        {
            PostgresConnectionFactory db = SearchDatabase.Create();
            var box = new Rect(0.2, 0.2, 0.1, 0.2);
            for (int i = 0; i < 6; i++)
            {
                SearchDatabase.AddVehicle(db, Gate, Start.AddSeconds(i), box, SearchDatabase.Embedding(100));
            }
            Guid like = SearchDatabase.AddVehicle(db, Gate, Start.AddSeconds(10), box, SearchDatabase.Embedding(3));
            var searchParams = Request(2, Gate, Start, Start.AddHours(1)).SearchParams;
            searchParams.IndexatorParams = new IndexatorSearchParams { TypeOfObjects = { PossibleClasses.Object } };
            searchParams.IndexatorParams.PatternIndexes.Add(new McIndex(new VehicleIndex(SearchDatabase.Embedding(1), new ObjectColor(1, 0, 0), 1, false)).Serialize());

            using (var server = new SearchServer())
            {
                List<FramePartLink> found = server.Send(new InteractiveSearchRequest(null, SearchServer.Admin, searchParams, ArchiveTypes.Main))
                    .Cast<FramePartMessage>().Where(m => m.Link != null).Select(m => m.Link).ToList();

                Assert.Equal(new[] { like }, found.Select(l => l.id));
            }
        }

        private static InteractiveSearchRequest Request(int objectsNum, Guid channel, DateTime from, DateTime to)
        {
            var searchParams = new InteractiveSearchParams { objectsNum = objectsNum, fromTime = from, FramePartType = FramePartType.Motion };
            searchParams.ChannelParams.Add(new InteractiveSearchChannelParams { Channel = channel, FromTime = from, ToTime = to });
            return new InteractiveSearchRequest(null, SearchServer.Admin, searchParams, ArchiveTypes.Main);
        }
    }

    /// <summary>
    /// The server as its Main starts it with the interactive search (052) and the disk archive (003)
    /// among its parts and this test assembly's licence reader; its archive config names the search
    /// database's server. The config has the user admin and the channels Gate and Yard.
    /// </summary>
    internal sealed class SearchServer : IDisposable
    {
        public static readonly AuthInfo Admin = AuthInfo.CreateFromStrings("admin", "pw");

        private readonly TestServer _server;

        public SearchServer()
        {
            var config = new CommonConfig { SuperUser = "system", SuperPass = "secret" };
            config.Users.Add(new User { Name = "admin", PassHash = MD5Helper.MD5HashWithCheckEmpty("pw"), Group = new UserGroup() });
            config.ChannelsConfig.RootSecObject.channels.Add(new SecChannel { Id = new Guid("11111111-2222-3333-4444-555555555555"), Name = "Gate" });
            config.ChannelsConfig.RootSecObject.channels.Add(new SecChannel { Id = new Guid("66666666-2222-3333-4444-555555555555"), Name = "Yard" });
            _server = new TestServer(new[] { typeof(ServerSearchArchive).Assembly, typeof(ServerArchive).Assembly, typeof(SearchServer).Assembly }, config);
            var archiveConfig = new ArchiveConfig(ServerArchive.ArchiveConfigPath, Guid.NewGuid());
            archiveConfig.PostgreSqlConfig = new ArchiveConfig.ArchivePostgreSqlConfig { Ip = "127.0.0.1", Port = 5432, User = SearchDatabase.User, Password = SearchDatabase.Password };
            Gardalor.Util.XmlConfigFile.Write(archiveConfig, ServerArchive.ArchiveConfigPath);
            _server.Start();
        }

        public List<object> Send(Request request)
        {
            request.ServerUrls = new ServerUrls(_server.Url);
            var answers = new List<object>();
            using (var connection = new ArchiveConnection(request))
            {
                object answer;
                while ((answer = connection.ReceiveObject()) != null)
                {
                    answers.Add(answer);
                }
            }
            return answers;
        }

        public void Dispose()
        {
            _server.Dispose();
        }
    }

}
