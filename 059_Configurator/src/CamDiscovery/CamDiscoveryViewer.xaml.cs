using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Configurator.CamDiscovery.DiscoveryProcessing;
using Gardalor.Config;

namespace Configurator.CamDiscovery
{
    /// <summary>
    /// The cameras search window: finds the ONVIF cameras of the network, lists those the channels tree
    /// doesn't hold yet and makes channels of the ones the user picks.
    /// </summary>
    public partial class CamDiscoveryViewer
    {
        private static readonly TimeSpan SearchTime = TimeSpan.FromSeconds(3);

        private readonly CreateChannelsDelegate _createChannels;
        private readonly ChannelsConfig _channelsConfig;
        private readonly Window _window;

        public CamDiscoveryViewer(CreateChannelsDelegate createChannels, ChannelsConfig channelsConfig, Window window)
        {
            _createChannels = createChannels;
            _channelsConfig = channelsConfig;
            _window = window;
            InitializeComponent();
            Loaded += (sender, args) => OnSearchClick(sender, args);
        }

        private async void OnSearchClick(object sender, RoutedEventArgs e)
        {
            SearchButton.IsEnabled = false;
            StatusText.Text = Localization.Strings.Configurator.CamDiscovery.Searching;
            try
            {
                List<DiscoveredDevice> devices = await new OnvifDiscoverer(OnvifDiscoverer.MulticastEndPoint).DiscoverAsync(SearchTime);
                DevicesList.ItemsSource = DiscoveredDevice.SelectNew(devices, _channelsConfig);
                StatusText.Text = string.Empty;
            }
            catch (Exception ex)
            {
                LoggerFactory.LogException(ex, "Cameras search failed");
                StatusText.Text = Localization.Strings.Configurator.CamDiscovery.SearchFailed;
            }
            finally
            {
                SearchButton.IsEnabled = true;
            }
        }

        private void OnAddClick(object sender, RoutedEventArgs e)
        {
            List<DiscoveredDevice> selected = DevicesList.SelectedItems.Cast<DiscoveredDevice>().ToList();
            if (selected.Count == 0)
            {
                return;
            }

            _createChannels(selected.Select(device => device.CreateChannel()).ToList());
            _window?.Close();
        }
    }
}
