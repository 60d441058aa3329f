// Stand-in for the plate-recognition kernel's decision blockers and aggregators (see Frames.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using Recar2.Algorithms;
using Recar2.ProcessUnit;

namespace Recar2.ProcessUnit
{
    /// <summary>Says whether a decision is to be blocked, and why.</summary>
    public interface IDecisionBlocker
    {
        bool ShouldBlock(Decision decision, out string reason);
    }

    /// <summary>Keeps the decisions made on a channel.</summary>
    public interface IDecisionAggregator
    {
        void AddDecision(object videoChannel, Decision decision, TimeSpan keepTimeout, int frozenCounter);
    }
}

namespace Recar2.Algorithms
{
    /// <summary>The decisions of each channel kept for their keep timeout, and the known plates algorithm.</summary>
    public sealed class DecisionHelper : IDecisionAggregator
    {
        private readonly Dictionary<object, List<(Decision Decision, DateTime Until)>> _decisions = new Dictionary<object, List<(Decision, DateTime)>>();

        public DecisionHelper(KnownPlatesAlgorithm knownPlatesAlgorithm)
        {
            KnownPlatesAlgorithm = knownPlatesAlgorithm;
        }

        public KnownPlatesAlgorithm KnownPlatesAlgorithm { get; }

        public void AddDecision(object videoChannel, Decision decision, TimeSpan keepTimeout, int frozenCounter)
        {
            lock (_decisions)
            {
                if (!_decisions.TryGetValue(videoChannel, out var list))
                    _decisions[videoChannel] = list = new List<(Decision, DateTime)>();
                list.Add((decision, DateTime.Now + keepTimeout));
            }
        }

        /// <summary>The decisions of the channel whose keep timeout has not passed, oldest first.</summary>
        public IReadOnlyList<Decision> GetKeptDecisions(object videoChannel)
        {
            lock (_decisions)
            {
                if (!_decisions.TryGetValue(videoChannel, out var list))
                    return new Decision[0];
                list.RemoveAll(d => d.Until < DateTime.Now);
                return list.Select(d => d.Decision).ToArray();
            }
        }

        public void Reset()
        {
            lock (_decisions)
                _decisions.Clear();
        }
    }
}

namespace Recar2.DecisionBlocker
{
    public sealed class CompositeDecisionBlocker : IDecisionBlocker
    {
        private readonly IDecisionBlocker[] _blockers;

        public CompositeDecisionBlocker(IDecisionBlocker[] blockers)
        {
            _blockers = blockers;
        }

        public bool ShouldBlock(Decision decision, out string reason)
        {
            foreach (var blocker in _blockers)
                if (blocker.ShouldBlock(decision, out reason))
                    return true;
            reason = null;
            return false;
        }
    }

    public sealed class CompositeDecisionAggregator : IDecisionAggregator
    {
        private readonly IDecisionAggregator[] _aggregators;

        public CompositeDecisionAggregator(IDecisionAggregator[] aggregators)
        {
            _aggregators = aggregators;
        }

        public void AddDecision(object videoChannel, Decision decision, TimeSpan keepTimeout, int frozenCounter)
        {
            foreach (var aggregator in _aggregators)
                aggregator.AddDecision(videoChannel, decision, keepTimeout, frozenCounter);
        }
    }

    /// <summary>Blocks a plate decided on the channel within the keep timeout (the same one, or a similar one).</summary>
    public sealed class DuplicateDecisionBlocker : IDecisionBlocker
    {
        private readonly ProcessUnitConfiguration _configuration;
        private readonly DecisionHelper _helper;
        private readonly object _videoChannel;

        public DuplicateDecisionBlocker(ProcessUnitConfiguration configuration, DecisionHelper helper, object videoChannel)
        {
            _configuration = configuration;
            _helper = helper;
            _videoChannel = videoChannel;
        }

        public bool ShouldBlock(Decision decision, out string reason)
        {
            reason = null;
            var mode = _configuration.Parameters.BlockByPrevDecisionMode;
            if (mode == BlockByPrevDecisionMode.None || decision.Plate.IsUndefined)
                return false;
            foreach (var kept in _helper.GetKeptDecisions(_videoChannel))
            {
                var same = kept.Plate.Number == decision.Plate.Number;
                if (same || (mode == BlockByPrevDecisionMode.SimilarPlate && _helper.KnownPlatesAlgorithm != null
                                                                              && _helper.KnownPlatesAlgorithm.IsSimilarity(kept.Plate, decision.Plate)))
                {
                    reason = $"repeats {kept.Plate.Number}";
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>Blocks a plate decided FrozenCounter times in a row on the channel: the picture has stopped.</summary>
    public sealed class FrozenDecisionBlocker : IDecisionBlocker
    {
        private readonly ProcessUnitConfiguration _configuration;
        private readonly DecisionHelper _helper;
        private readonly object _videoChannel;

        public FrozenDecisionBlocker(ProcessUnitConfiguration configuration, DecisionHelper helper, object videoChannel)
        {
            _configuration = configuration;
            _helper = helper;
            _videoChannel = videoChannel;
        }

        public bool ShouldBlock(Decision decision, out string reason)
        {
            reason = null;
            var counter = _configuration.Parameters.FrozenCounter;
            if (counter <= 0 || decision.Plate.IsUndefined)
                return false;
            var kept = _helper.GetKeptDecisions(_videoChannel);
            if (kept.Count < counter || kept.Skip(kept.Count - counter).Any(d => d.Plate.Number != decision.Plate.Number))
                return false;
            reason = "frozen picture";
            return true;
        }
    }

    /// <summary>Blocks plates moving in a blocked direction.</summary>
    public sealed class DirectionalDecisionBlocker : IDecisionBlocker
    {
        private readonly ProcessUnitConfiguration _configuration;

        public DirectionalDecisionBlocker(ProcessUnitConfiguration configuration)
        {
            _configuration = configuration;
        }

        public bool ShouldBlock(Decision decision, out string reason)
        {
            var parameters = _configuration.Parameters;
            var blocked = decision.Direction == MoveDirection.Up ? parameters.BlockUp
                : decision.Direction == MoveDirection.Down ? parameters.BlockDown
                : parameters.BlockUndefined;
            reason = blocked ? $"direction {decision.Direction}" : null;
            return blocked;
        }
    }
}
