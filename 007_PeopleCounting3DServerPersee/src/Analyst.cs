/*
 * Connects the host's analyst plugin lifecycle to a DeviceDataProcessor. Initialize reads the
 * channel's address and password from configuration, removes any port suffix, disposes any earlier
 * processor, and then starts a new one. Every processor event is passed unchanged to the matching
 * base-class notification. The base class's visuals, depth-map and debug switches are pushed down
 * to the processor as device commands. Initialize must run before those switches arrive, because
 * their handlers use the processor directly. Dispose detaches the handlers and cancels the
 * processor.
 */
using System;
using System.Collections.Generic;
using Gardalor.Analysis;
using PeopleCounting3D.Common;

namespace PeopleCounting3D.Server.Persee
{
    [Gardalor.PluginGUILocalizedName("Plugins.PeopleCounting3D.Pc3DPerseePluginName")]
    [System.Runtime.InteropServices.Guid("19E81851-F745-4F71-AE70-1D4B7BC3900B")]
    internal sealed class Analyst : PeopleCounting3DAnalyst
    {
        /// <summary>
        /// The one live processor. Initialize replaces it, and every switch handler uses it.
        /// </summary>
        private DeviceDataProcessor _dataProcessor;

        public override void Initialize(Guid id, IPluginAnalystToolSet analystToolSet, Gardalor.PluginEnvironment pluginEnv)
        {
            base.Initialize(id, analystToolSet, pluginEnv);

            string channelIp = analystToolSet.ConfigReader.FindChannel(id).IpAndPort;
            var delimiterIndex = channelIp.IndexOf(":", StringComparison.Ordinal);
            if (delimiterIndex >= 0)
            {
                channelIp = channelIp.Substring(0, delimiterIndex);
            }

            var devicePassword = "";
            var channel = analystToolSet.ConfigReader.FindChannel(id);
            if (channel != null)
            {
                devicePassword = channel.Password;
            }

            // Disposing first means a repeated Initialize does not leave two connections raising
            // events into this analyst.
            DisposeDataProcessorIfNeeded();

            CreateDataProcessor(channelIp, devicePassword);
        }

        public override void Dispose()
        {
            DisposeDataProcessorIfNeeded();
        }

        public override Gardalor.PluginSettings SetSettings(Guid channel, ISettingsHost settingsHost, Gardalor.PluginSettings settings)
        {
            // Settings are returned unchanged; this analyst makes no per-channel adjustment.
            return settings;
        }

        protected override void OnEnableVisualsStatusChanged(bool enableVisuals)
        {
            _dataProcessor.ToggleVisualsEnabled(enableVisuals);
        }

        protected override void OnEnableDepthMapStatusChanged(bool enableDepthMap)
        {
            _dataProcessor.ToggleSendDepthMap(enableDepthMap);
        }

        protected override void OnEnableDebugStatusChanged(bool debugStatus)
        {
            IsDebugEnabled = debugStatus;
            // Turning debug off also stops depth-map streaming. Turning it on does not restart
            // streaming; that is left to OnEnableDepthMapStatusChanged.
            if(!debugStatus)
            {
                _dataProcessor.ToggleSendDepthMap(false);
            }
        }

        /// <summary>
        /// All handlers are attached before Start, because Start launches the background loop,
        /// which can raise ConnectionEstablished at once on another thread.
        /// </summary>
        private void CreateDataProcessor(string channelIp, string devicePassword)
        {
            _dataProcessor = new DeviceDataProcessor(channelIp, ChannelSettings, devicePassword);
            _dataProcessor.CountersUpdated += OnDataProcessorCountersUpdated;
            _dataProcessor.VisualsUpdated += OnDataProcessorVisualsUpdated;
            _dataProcessor.SettingsUpdated += OnDataProcessorSettingsUpdated;
            _dataProcessor.ConnectionEstablished += OnDataProcessorConnectionEstablished;
            _dataProcessor.ConnectionLost += OnDataProcessorConnectionLost;
            _dataProcessor.PingDataReceived += OnDataProcessorPingDataReceived;
            _dataProcessor.DepthMapReceived += OnDataProcessorDepthMapRecieved;
            _dataProcessor.HeightRecieved += OnHeightRecieved;
            _dataProcessor.Start();
        }

        private void OnHeightRecieved(short height)
        {
            // Holds the latest height the device reports after a depth-map enable request.
            DeviceHeight = height;
        }

        /// <summary>
        /// Detaches every handler before cancelling. When the cancelled loop stops, it still raises
        /// ConnectionLost, and detaching first keeps that event away from this analyst.
        /// </summary>
        private void DisposeDataProcessorIfNeeded()
        {
            if (_dataProcessor == null)
            {
                return;
            }

            _dataProcessor.CountersUpdated -= OnDataProcessorCountersUpdated;
            _dataProcessor.VisualsUpdated -= OnDataProcessorVisualsUpdated;
            _dataProcessor.SettingsUpdated -= OnDataProcessorSettingsUpdated;
            _dataProcessor.ConnectionEstablished -= OnDataProcessorConnectionEstablished;
            _dataProcessor.ConnectionLost -= OnDataProcessorConnectionLost;
            _dataProcessor.PingDataReceived -= OnDataProcessorPingDataReceived;
            _dataProcessor.DepthMapReceived -= OnDataProcessorDepthMapRecieved;
            _dataProcessor.HeightRecieved -= OnHeightRecieved;
            _dataProcessor.Dispose();
        }

        /// <summary>
        /// Each forwarder runs on the processor's background thread and passes its payload to the
        /// base class unchanged.
        /// </summary>
        private void OnDataProcessorCountersUpdated(CountingResult result)
        {
            OnCountersUpdated(result);
        }

        private void OnDataProcessorVisualsUpdated(IReadOnlyList<Trajectory> trajectories, IReadOnlyList<Contour> contours)
        {
            OnVisualsUpdated(trajectories, contours);
        }

        private void OnDataProcessorSettingsUpdated(ChannelSpecificSettings settings)
        {
            OnSettingsUpdated(settings);
        }

        private void OnDataProcessorConnectionEstablished()
        {
            OnConnectionEstablished();
        }

        private void OnDataProcessorConnectionLost()
        {
            OnConnectionLost();
        }

        private void OnDataProcessorPingDataReceived()
        {
            OnKeepAliveReceived();
        }

        private void OnDataProcessorDepthMapRecieved(DepthMap map)
        {
            OnDepthmapRecieved(map);
        }
    }
}
