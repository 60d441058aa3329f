/*
 * Builds a checkable tree of the channels that have the given analyst attached. For analysts in
 * the zone list, it adds one child node under each channel for every zone found in that channel's
 * plugin settings. Each check change in the tree rebuilds CheckedChannels and CheckedZones and
 * then raises CheckedStateChanged. SetChannelsAsChecked and SetZonesAsChecked push a stored
 * selection back into the tree that the constructor built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.Analysis;
using Gardalor.Config;
using GUISDK;

namespace Configurator.TabVideoAnalytics
{
	class ChannelsAndZonesTreeSelector
	{
		/// <summary>
		/// Analyst ids whose channels get per-zone child nodes; IsTreeUsedZones tests _analystId
		/// against this list.
		/// </summary>
		readonly List<Guid> _analyticsWithZones = new[]
			{
				new Guid("C1E048A3-362B-4902-B588-51EA50A4B497"),
			}.ToList();

		readonly ExtendedTree _channelsTree;
		readonly CheckableChannelTreeBuilder _channelsTreeBuilder;

		readonly IPluginClientToolSet _pluginClientToolSet;

		readonly Guid _analystId;

		public ChannelsAndZonesTreeSelector(ExtendedTree channelsTree, Guid analystId, IPluginClientToolSet pluginClientToolSet)
		{
			_analystId = analystId;
			_channelsTree = channelsTree;
			_pluginClientToolSet = pluginClientToolSet;

			var rootSecObjectDescription = _pluginClientToolSet.ConfigReader.RootSecObjectDescription;

			_channelsTreeBuilder = new CheckableChannelTreeBuilder();
			InitializeChannelTree(rootSecObjectDescription);

			// The handler below is attached only after both lists exist, because FillLists clears
			// them.
			CheckedChannels = new List<Guid>();
			CheckedZones = new List<Guid>();

			_channelsTreeBuilder.CheckedStateChanged += FillLists;
		}

		public event Action CheckedStateChanged;

		public List<Guid> CheckedChannels { get; }
		public List<Guid> CheckedZones { get; }

		public bool IsTreeUsedZones => _analyticsWithZones.Contains(_analystId);

		public void SetZonesAsChecked(List<Guid> checkedZones)
		{
			var tree = _channelsTreeBuilder.TopVisibleNode;
			// Walks the nodes from the parent of the top visible node; if either one is null,
			// nothing is marked.
			tree?.Parent?.PerformActionOnNodes(node =>
				{
					var checkableChannelTreeViewModel = node as CheckableChannelTreeViewModel;
					var checkableChannelTreeViewModelDescription = checkableChannelTreeViewModel?.Description as OneZoneChannelContentDescription;
					if (checkableChannelTreeViewModelDescription != null && checkedZones.Contains(checkableChannelTreeViewModelDescription.ZoneId))
					{
						checkableChannelTreeViewModel.SetIsChecked();
					}
				});
			if (tree == null)
			{
				return;
			}

			// The tree model is verified only when a top node exists.
			tree.VerifyTreeModel();
		}

		public void SetChannelsAsChecked(List<Guid> channels)
		{
			var tree = _channelsTreeBuilder.TopVisibleNode;
			// Zone nodes also match here, because their description Id holds the channel id.
			tree?.Parent?.PerformActionOnNodes(node =>
				{
					var checkableChannelTreeViewModel = node as CheckableChannelTreeViewModel;
					var description = checkableChannelTreeViewModel?.Description;
					if (description != null && channels.Contains(description.Id))
					{
						checkableChannelTreeViewModel.SetIsChecked();
					}
				});
			if (tree == null)
			{
				return;
			}
			tree.VerifyTreeModel();
		}

		/// <summary>
		/// Rebuilds both lists from scratch on every check change. In zone mode, zones A and B
		/// checked on channel C give CheckedZones [A, B] and CheckedChannels [C], since the channel
		/// ids are deduplicated. Otherwise the channels come from checked Channel nodes, and
		/// CheckedZones stays empty because CreateChannelNodes adds no zone nodes.
		/// </summary>
		void FillLists(CheckableChannelTreeViewModel node)
		{
			CheckedChannels.Clear();
			CheckedZones.Clear();

			var checkedOneZoneChannelContentDescriptions = GetCheckedZones();
			var uniqueIds = checkedOneZoneChannelContentDescriptions.Select(zone => zone.ZoneId).Distinct();

			IEnumerable<Guid> channelIds =
				IsTreeUsedZones ? checkedOneZoneChannelContentDescriptions.Select(zone => zone.Id).Distinct() : GetCheckedChannelIds();

			CheckedZones.AddRange(uniqueIds);
			CheckedChannels.AddRange(channelIds);

			CheckedStateChanged?.Invoke();
		}

		List<OneZoneChannelContentDescription> GetCheckedZones()
		{
			var checkedChannels = _channelsTreeBuilder.GetCheckedChannels(new List<TreeItemType> {TreeItemType.CameraOneZone});
			// The cast holds because every CameraOneZone node is created in CreateChannelNodes
			// with a OneZoneChannelContentDescription.
			return checkedChannels.Select(t => t.Description).Cast<OneZoneChannelContentDescription>().ToList();
		}

		List<Guid> GetCheckedChannelIds()
		{
			var checkedChannels = _channelsTreeBuilder.GetCheckedChannels(new List<TreeItemType>{TreeItemType.Channel});
			return checkedChannels.Select(t => t.Description.Id).ToList();
		}

		void InitializeChannelTree(ISecObjectDescription rootSecObjectDescription)
		{
			// Only channels that list this analyst among their attached analysts go into the
			// tree's channel set.
			var analystUsedChannels = rootSecObjectDescription.GetAllChildrenChannelDescriptions()
				.Where(channelDescription => channelDescription.AttachedAnalysts.Contains(_analystId))
				.Select(channelDescription => channelDescription.Id).ToList();

			_channelsTreeBuilder.BuildChannelsTree(_channelsTree, rootSecObjectDescription, analystUsedChannels, false);

			_channelsTreeBuilder.BuildContentForChannelNode(CreateChannelNodes);

			// The tree starts with nothing checked.
			_channelsTreeBuilder.SetCheckedChannelsByGuid(new List<Guid>());
			_channelsTreeBuilder.ExpandAllTree(true);
		}

		IEnumerable<CheckableChannelTreeViewModel> CreateChannelNodes(CheckableChannelTreeViewModel channelsTreeNodeChannel)
		{
			var nodes = new List<CheckableChannelTreeViewModel>();

			var channelId = channelsTreeNodeChannel.Description.Id;

			var dictionaryAnalystsWithViewUnion = AnalyticModulesRegistry.GetInstance().ModulesById;
			AnalyticModule analystWithView;
			dictionaryAnalystsWithViewUnion.TryGetValue(_analystId, out analystWithView);
			// Creates an instance of the client type registered for this analyst; its GetZones
			// reads the zone list from the channel-specific settings.
			var videoAnalystClient = (IVideoAnalystClient)Activator.CreateInstance(analystWithView.ClientType);

			var pluginSettings = _pluginClientToolSet.ConfigReader.GetFullPluginSettingsForChannel(_analystId, channelId);

			// A channel without channel-specific settings gets no child nodes, whatever the
			// analyst.
			if (pluginSettings.channelSpecificSettings == null)
			{
				return nodes;
			}

			if (!IsTreeUsedZones)
			{
				return nodes;
			}

			var zones = videoAnalystClient.GetZones(pluginSettings.channelSpecificSettings);
			foreach (var zone in zones)
			{
				var oneZoneChannelContentDescription = new OneZoneChannelContentDescription(zone.Name, channelId, zone.Id);
				// Each zone node is named after its zone and carries both the channel id and the
				// zone id.
				var t = new CheckableChannelTreeViewModel(TreeItemType.CameraOneZone, oneZoneChannelContentDescription, false) {Name = oneZoneChannelContentDescription.Name};
				nodes.Add(t);
			}
			return nodes;
		}
	}

	/// <summary>
	/// Description of a single zone node. Id holds the owning channel's id and ZoneId holds the
	/// zone's own id, so code that reads Id treats the node as its channel.
	/// </summary>
	public class OneZoneChannelContentDescription : ISecObjectOrChanelDescription, IChannelContentDescription
	{
		public string Name { get; private set; }

		public Guid Id { get; private set; }

		public Guid ZoneId { get; private set; }

		public OneZoneChannelContentDescription(string name, Guid channelId, Guid zoneId)
		{
			Name = name;
			Id = channelId;
			ZoneId = zoneId;
		}
	}
}
