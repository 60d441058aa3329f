using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Gardalor;
using Xunit;

namespace CommonTools.Tests
{
    public class ReplicationTests
    {
        private static readonly DateTime Start = new DateTime(2026, 1, 1);

        private class Connection : IQueueConnection
        {
            public bool IsOpen { get; set; } = true;
            public int Opens;
            public bool TryReceive() => IsOpen;
            public void Open() { Opens++; IsOpen = true; }
            public void Dispose() { IsOpen = false; }
        }

        private class Record : ITimedItem
        {
            public Record(Guid id, int minute) { Track = new RecordKey(id); Timestamp = Start.AddMinutes(minute); }
            public IRecordKey Track { get; }
            public DateTime Timestamp { get; }
        }

        /// <summary>One repository of one database: records by key; a failing read closes the connection once.</summary>
        private class Store : ITrackerSession
        {
            public readonly Dictionary<IRecordKey, ITimedItem> Records = new Dictionary<IRecordKey, ITimedItem>();
            public Connection Connection;
            public int FailuresLeft;
            public bool Broken;

            public DateTime GetLastUpdateTime()
            {
                if (Broken) throw new InvalidOperationException("broken");
                if (FailuresLeft-- > 0) { Connection.IsOpen = false; throw new IOException("dropped"); }
                return Records.Count == 0 ? DateTime.MinValue : Records.Values.Max(r => r.Timestamp);
            }
            public int GetFramesWithoutUpdate() => Records.Count;
            public IEnumerable<IRecordKey> GetTrajectories() => Records.Keys.ToList();
            public void AddNodes(IEnumerable<ITimedItem> nodes) { foreach (var n in nodes) Records.Add(n.Track, n); }
            public void AddDetections(IEnumerable<ITimedItem> detections) { foreach (var d in detections) Records[d.Track] = d; }
            public void AddTrajectories(IEnumerable<IRecordKey> trajectories) { foreach (var key in trajectories) Records.Remove(key); }
            public int GetNodeIndexAt(DateTime time) => Records.Values.Count(r => r.Timestamp >= time);
            public IEnumerable<ITimedItem> GetNodesInRange(DateTime time, int offset, int count) =>
                Records.Values.Where(r => r.Timestamp >= time).OrderBy(r => r.Timestamp).Skip(offset).Take(count).ToList();
        }

        private class Service : ITrackingService
        {
            public readonly List<TrackingItem> Items = new List<TrackingItem>();
            public readonly Dictionary<(string, IQueueConnection), Store> Stores = new Dictionary<(string, IQueueConnection), Store>();
            public IEnumerable<TrackingItem> GetItems() => Items;
            public ITrackerSession OpenTrackingSession(string name, IQueueConnection connection) => Stores[(name, connection)];
        }

        private readonly Connection _remote = new Connection();
        private readonly Connection _local = new Connection();
        private readonly Service _service = new Service();
        private readonly IMcLogger _logger = new McLogManager(Path.Combine(Path.GetTempPath(), "replication-tests.log")).GetLogger("Replication");

        private (Store remote, Store local) Repository(string name, int order)
        {
            _service.Items.Add(new TrackingItem(name, order));
            var remote = new Store { Connection = _remote };
            var local = new Store { Connection = _local };
            _service.Stores[(name, _remote)] = remote;
            _service.Stores[(name, _local)] = local;
            return (remote, local);
        }

        [Fact]
        public void ReplicateAllMakesTheLocalRepositoryEqualToTheRemoteOne()
        {
            var (remote, local) = Repository("events", 0);
            Guid kept = Guid.NewGuid(), gone = Guid.NewGuid();
            foreach (var record in new[] { new Record(kept, 1), new Record(Guid.NewGuid(), 20), new Record(Guid.NewGuid(), 30) })
                remote.Records.Add(record.Track, record);
            local.Records.Add(new RecordKey(kept), new Record(kept, 1));
            local.Records.Add(new RecordKey(gone), new Record(gone, 2));

            using (var runner = new ReplicationRunner(_service, _remote, _local, _logger))
            {
                Assert.True(runner.ReplicateAll(CancellationToken.None));
            }

            Assert.Equal(remote.Records.Keys.OrderBy(k => k.GetHashCode()), local.Records.Keys.OrderBy(k => k.GetHashCode()));
            Assert.False(_remote.IsOpen);
        }

        [Fact]
        public void ADroppedConnectionIsReopenedAndTheReadRepeated()
        {
            var (remote, local) = Repository("events", 0);
            var record = new Record(Guid.NewGuid(), 5);
            remote.Records.Add(record.Track, record);
            remote.FailuresLeft = 1;

            Assert.True(new ReplicationRunner(_service, _remote, _local, _logger).ReplicateAll(CancellationToken.None));

            Assert.Equal(1, _remote.Opens);
            Assert.Single(local.Records);
        }

        [Fact]
        public void TheFirstFailingRepositoryStopsTheRun()
        {
            var (brokenRemote, _) = Repository("first", 0);
            var (remote, local) = Repository("second", 1);
            brokenRemote.Broken = true;
            var record = new Record(Guid.NewGuid(), 5);
            remote.Records.Add(record.Track, record);

            Assert.False(new ReplicationRunner(_service, _remote, _local, _logger).ReplicateAll(CancellationToken.None));

            Assert.Empty(local.Records);
        }
    }
}
