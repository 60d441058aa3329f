using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using Gardalor.Analysis;
using Gardalor.Archiving;
using Gardalor.Archiving.InteractiveSearch;
using InteractiveSearch.Common;
using InteractiveSearch.Common.Indexes;
using Npgsql;
using Xunit;

namespace InteractiveSearch.Tests
{
    [Collection("SearchDatabase")]
    public class SearchRulesTests
    {
        private static readonly Guid Gate = Guid.NewGuid();
        private static readonly DateTime Start = new DateTime(2024, 5, 1, 10, 0, 0, DateTimeKind.Utc);

        [Fact]
        public void QueryKeepsTheSubclassesTheAreaAndTheArchivesStart()
        {
            PostgresConnectionFactory db = SearchDatabase.Create();
            Guid left = SearchDatabase.AddVehicle(db, Gate, Start.AddSeconds(1), new Rect(0.1, 0.1, 0.1, 0.1), SearchDatabase.Embedding(1), 2);
            Guid right = SearchDatabase.AddVehicle(db, Gate, Start.AddSeconds(2), new Rect(0.7, 0.7, 0.1, 0.1), SearchDatabase.Embedding(1), 3);
            Guid late = SearchDatabase.AddVehicle(db, Gate, Start.AddSeconds(3), new Rect(0.7, 0.7, 0.1, 0.1), SearchDatabase.Embedding(1), 2);

            Assert.Equal(new[] { left, right, late }, Search(db, p => { }));
            Assert.Equal(new[] { right, late }, Search(db, p => p.place = new Rect(0.5, 0.5, 0.5, 0.5)));
            Assert.Equal(new[] { left, late }, Search(db, p => p.IndexatorParams = new IndexatorSearchParams { TypeOfObjects = { PossibleClasses.Object }, SubClasses = { 2 } }));
            Assert.Empty(Search(db, p => p.IndexatorParams = new IndexatorSearchParams { TypeOfObjects = { PossibleClasses.Person } }));
            Assert.Equal(new[] { late }, Search(db, p => { }, Start.AddSeconds(3)));
        }

        [Fact]
        public void InitializerKeepsTheRowsOfAnExistingDatabaseAndFailsOnAWrongPassword()
        {
            PostgresConnectionFactory db = SearchDatabase.Create();
            Guid kept = SearchDatabase.AddVehicle(db, Gate, Start.AddSeconds(1), new Rect(0.1, 0.1, 0.1, 0.1), SearchDatabase.Embedding(1));

            Assert.True(new PostgresDbInitializer(db).Initialize());
            Assert.Equal(new[] { kept }, Search(db, p => { }));
            var wrong = new PostgresConnectionFactory(DatabaseConfig.Create("127.0.0.1", 5432, SearchDatabase.User, "wrong"));
            Assert.False(new PostgresDbInitializer(wrong).Initialize());
        }

        [Fact]
        public void McIndexKeepsItsClassAndVehicleIndexAndMatchesPatternsByAllOrOne()
        {
            var red = new ObjectColor(1, 0, 0);
            var index = new McIndex(new VehicleIndex(SearchDatabase.Embedding(1), red, 4, false));
            var read = (McIndex)new IndexingService().DeserializeIndex(index.Serialize());
            var vehicle = (VehicleIndex)read.ObjectIndex;
            Assert.Equal(PossibleClasses.Object, read.GetObjectClass());
            Assert.Equal(4, read.GetObjectSubClass());
            Assert.Equal(SearchDatabase.Embedding(1), vehicle.Embedding);
            Assert.Equal(1f, vehicle.Color.R);

            var v1 = new byte[8];
            BitConverter.GetBytes((int)McIndexVersion.V1Index).CopyTo(v1, 4);
            Assert.Equal((PossibleClasses)(-1), ((McIndex)new IndexingService().DeserializeIndex(v1)).GetObjectClass());
            Assert.Null(new IndexingService().DeserializeIndex(new byte[0]));

            var like = new McIndex(new VehicleIndex(SearchDatabase.Embedding(2), red, 4, false));
            var unlike = new McIndex(new VehicleIndex(SearchDatabase.Embedding(500), red, 4, false));
            var both = new IndexatorSearchParams { DeserializedPatternIndexes = { like, unlike } };
            float distance;
            Assert.Equal(1, read.CountPatternMatches(both, out distance));
            Assert.True(read.CountPatternMatches(both, out distance) < both.GetSimilarCountToAcceptForIndexator());
            both.SearchCondition = SearchPatternCondition.OR;
            Assert.Equal(both.GetSimilarCountToAcceptForIndexator(), read.CountPatternMatches(both, out distance));
            Assert.Equal(-1, read.CountPatternMatches(new IndexatorSearchParams { FormatId = Guid.NewGuid() }, out distance));
        }

        [Fact]
        public void DrawnVehiclesMatchByTheirColoursToleranceButSubclassFiveNever()
        {
            var green = new ObjectColor(50f / 255, 140f / 255, 84f / 255);
            var drawn = new VehicleIndex(null, green, 1, true);
            float distance;
            Assert.True(drawn.Compare(new VehicleIndex(SearchDatabase.Embedding(1), new ObjectColor(50f / 255, 165f / 255, 84f / 255), 1, false), out distance));
            Assert.Equal(25f, distance, 3);
            Assert.False(new VehicleIndex(null, new ObjectColor(0, 0, 0), 1, true).Compare(new VehicleIndex(null, new ObjectColor(0, 25f / 255, 0), 1, false), out distance));
            Assert.False(drawn.Compare(new VehicleIndex(null, green, 5, false), out distance));
            Assert.Null(VehicleIndex.Deserialize(new byte[4]));
        }

        [Fact]
        public void FrameLinksGroupByChannelAndTimeAndOverlappedSecondaryBoxesAreDropped()
        {
            Guid other = Guid.NewGuid();
            FramePartLink a = Link(Gate, Start, new Rect(0, 0, 10, 10));
            FramePartLink b = Link(other, Start, new Rect(100, 100, 10, 10));
            FramePartLink c = Link(Gate, Start.AddSeconds(1), new Rect(2, 2, 6, 6));

            List<List<FramePartLink>> bySource = FrameLinkGrouping.GroupBySourceId(new List<FramePartLink> { a, b, c });
            Assert.Equal(new[] { 2, 1 }, bySource.Select(g => g.Count));
            Assert.Equal(new[] { 2, 1 }, FrameLinkGrouping.GroupByTimestamp(new List<FramePartLink> { a, b, c }).Select(g => g.Count));
            FrameLinkGrouping.AssignProperty(bySource, new List<Guid> { Gate, other }, (link, id) => link.GroupId = id);
            Assert.Equal(Gate, c.GroupId);
            Assert.Throws<ArgumentException>(() => FrameLinkGrouping.AssignProperty(bySource, new List<Guid> { Gate }, (link, id) => link.GroupId = id));

            List<FramePartLink> kept = FrameLinkGrouping.SelectNonOverlapping(new List<FramePartLink> { a, b }, new List<FramePartLink> { c }, 0.5);
            Assert.Equal(new[] { a, b }, kept.OrderBy(l => l.position.X));
            Assert.Equal(new Point(5, 0), FrameLinkGrouping.GetTopCenter(a.position));
        }

        private static FramePartLink Link(Guid source, DateTime time, Rect box)
        {
            return new FramePartLink(source, Guid.NewGuid(), time, null, box, null, FramePartLinkType.MotionObject);
        }

        private static List<Guid> Search(PostgresConnectionFactory db, Action<InteractiveSearchParams> configure, DateTime minArcTime = default(DateTime))
        {
            var searchParams = new InteractiveSearchParams { objectsNum = 10, fromTime = Start };
            searchParams.ChannelParams.Add(new InteractiveSearchChannelParams { Channel = Gate, FromTime = Start, ToTime = Start.AddHours(1) });
            configure(searchParams);
            List<FramePartLink> links;
            InteractiveSearchQuery.SearchFrameParts(db, new List<Guid> { Gate }, searchParams, minArcTime == default(DateTime) ? DateTime.MinValue : minArcTime, out links);
            return links.Select(l => l.id).ToList();
        }
    }
}
