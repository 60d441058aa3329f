/*
 * Shows a checkable tree of channels whose servers can use multicast, and keeps each channel's
 * multicast flag in the shared configuration in step with the check boxes. When the data context
 * becomes a SelectedMultiServerInfoVm, the control builds the tree from the channel root, limited
 * to the channels GetChannelIdsWithMulticastSupported returns. It pre-checks bound channels that
 * already have multicast on, then writes later check changes straight back to the channel objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Gardalor.Config;
using Gardalor.PlatformDependent;
using GUISDK;

namespace Configurator.TabServers.MultiServerInfo
{
	/// <summary>
	///     Interaction logic for SelectedMultiServerInfo.xaml
	/// </summary>
	public partial class SelectedMultiServerInfo : UserControl
	{
		private CommonConfig _commonConfig;

		public SelectedMultiServerInfo()
		{
			InitializeComponent();
			DataContextChanged += OnDataContextChanged;
		}

		public CommonConfig CommonConfig
		{
			get { return _commonConfig; }
		}

		private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs args)
		{
            // Any other data context, including null, leaves the tree and the stored config as
            // they were.
            SelectedMultiServerInfoVm multiServerInfoVm = (args.NewValue as SelectedMultiServerInfoVm);
			if (multiServerInfoVm == null)
				return;

			_commonConfig = multiServerInfoVm.CommonConfig;
            CheckableChannelTreeBuilder multicastChannelsTreeBuilder = new CheckableChannelTreeBuilder();
			SecObject channels = _commonConfig.ChannelsConfig.RootSecObject;
			List<Guid> multicastEnabledChannels = _commonConfig.ChannelsBindings.Keys.Where(chId => _commonConfig.ChannelsConfig.GetChannel(chId).MulticastEnabled).ToList();
			ICollection<Guid> multicastSupportedChannels = GetChannelIdsWithMulticastSupported();
			multicastChannelsTreeBuilder.BuildChannelsTree(MulticastChannelTree, channels, multicastSupportedChannels, true);
			multicastChannelsTreeBuilder.SetCheckedChannelsByGuid(multicastEnabledChannels);
			// Because the handler is attached after the initial checks, setting the starting state
			// does not write into the configuration.
			multicastChannelsTreeBuilder.CheckedStateChanged += MulticastChannelsTreeBuilderOnCheckedStateChanged;
		}

        private void MulticastChannelsTreeBuilderOnCheckedStateChanged(CheckableChannelTreeViewModel checkableChannelTreeViewModel)
        {
            // Root and non-channel items carry no channel id to update, so only channel items
            // change the config.
            if (checkableChannelTreeViewModel.IsRoot || checkableChannelTreeViewModel.TreeItemType != TreeItemType.Channel)
                return;

            bool? isChecked = checkableChannelTreeViewModel.IsChecked;
            // A null check state has no on or off value to store, so the flag keeps its current
            // value.
            if (!isChecked.HasValue)
                return;

            Guid multicastEnabledChannelId = checkableChannelTreeViewModel.Description.Id;
            _commonConfig.ChannelsConfig.GetChannel(multicastEnabledChannelId).MulticastEnabled = isChecked.Value;
        }

        private ICollection<Guid> GetChannelIdsWithMulticastSupported()
		{
			var multicastSupportedChannels = new List<Guid>();
			foreach (SecChannel channel in _commonConfig.ChannelsConfig.SecChannels)
			{
				SecServer server = _commonConfig.GetServerByChannel(channel.Id);
				// A channel is left out when no server is found for it, or when its server's
				// platform lists multicast as a disabled feature.
				if ((server == null) || PlatformDisabledFeatureChecker.IsFeatureDisabled(PlatformInfo.PlatformDisabledFeatures.NoMulticast, server))
					continue;

				multicastSupportedChannels.Add(channel.Id);
			}

			return multicastSupportedChannels;
		}
	}
}
