/*
 * Binds the cameras tab editor control to a ChannelsConfigEditorVm taken from the data context.
 * Each time a non-null data context arrives, it detaches from the previous model and subscribes
 * the control to the new model's events. It then initializes the control with that model's
 * dependencies and applies any requested camera selection. Archive configuration requests from the
 * control travel the other way, back to the current model.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Configurator.TabCameras
{
    /// <summary>
    /// Interaction logic for ChannelsConfigEditorWrapper.xaml
    /// </summary>
    public partial class ChannelsConfigEditorWrapper : IDisposable
    {
        private ChannelsConfigEditorVm _channelsConfigEditorVm;

        public ChannelsConfigEditorWrapper()
        {
            InitializeComponent();

            DataContextChanged += OnDataContextChanged;

            // Subscribed once for the control's lifetime; the handler reaches whichever model is
            // bound at the time.
            ChannelsConfigEditor.ConfigureArchiveExecuted += ChannelsConfigEditorOnConfigureArchiveExecuted;
        }

        #region Implementation of IDisposable

        /// <summary>
        /// Removes only the handlers this view added to the current model, and needs a model to
        /// have been bound first.
        /// </summary>
        public void Dispose()
        {
            _channelsConfigEditorVm.StageChanged -= ChannelsConfigEditor.StopChannelTesting;
            _channelsConfigEditorVm.NeedAddChannelFromHelp -= ChannelsConfigEditor.AddChannelFromHelp;
            _channelsConfigEditorVm.ConfigApplying -= ChannelsConfigEditor.NotifyConfigApplying;
        }

        #endregion

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A null data context leaves the last model and its subscriptions in place.
            if (DataContext == null)
            {
                return;
            }

            if (_channelsConfigEditorVm != null)
            {
                // Detaching first keeps the replaced model from driving the control.
                Dispose();
            }

            // Any other data context type throws InvalidCastException here.
            _channelsConfigEditorVm = (ChannelsConfigEditorVm) DataContext;
            _channelsConfigEditorVm.NeedAddChannelFromHelp += ChannelsConfigEditor.AddChannelFromHelp;
            _channelsConfigEditorVm.StageChanged += ChannelsConfigEditor.StopChannelTesting;
            _channelsConfigEditorVm.ConfigApplying += ChannelsConfigEditor.NotifyConfigApplying;

            var configuratorServerInfo = _channelsConfigEditorVm.ConfiguratorServerInfo;
            var deviceInfoProvider = _channelsConfigEditorVm.DeviceInfoProvider;
            var commonConfig = _channelsConfigEditorVm.CommonConfig;
            var isFakeConnect = _channelsConfigEditorVm.IsFakeConnect;
            var disabledFeaturesInfo = _channelsConfigEditorVm.DisabledFeaturesInfo;
            var channelsTestingStatusStorage = _channelsConfigEditorVm.ChannelsTestingStatusStorage;
            var channelServerProvider = _channelsConfigEditorVm.ChannelServerProvider;
            var camerasViewModelsFactory = _channelsConfigEditorVm.CamerasViewModelsFactory;
            var windowPresenter = _channelsConfigEditorVm.WindowPresenter;
            var finishLoading = _channelsConfigEditorVm.FinishLoading;
            var startLoading = _channelsConfigEditorVm.StartLoading;

            ChannelsConfigEditor.Initialize(camerasViewModelsFactory, configuratorServerInfo,
                commonConfig, isFakeConnect, disabledFeaturesInfo,
                channelsTestingStatusStorage,
                channelServerProvider, deviceInfoProvider, windowPresenter, finishLoading, startLoading);

            // Stops channel testing on every bind, before any camera is selected.
            ChannelsConfigEditor.StopChannelTesting();

            // Guid.Empty is the value the model's Initialize sets and means no selection.
            if (_channelsConfigEditorVm.InitialCameraId != Guid.Empty)
            {
                ChannelsConfigEditor.ChangeSelection(_channelsConfigEditorVm.InitialCameraId);
            }

            // The model's Initialize already invoked this callback once; it runs again once the
            // control is ready.
            finishLoading?.Invoke();
        }

        private void ChannelsConfigEditorOnConfigureArchiveExecuted(Guid serverId)
        {
            // Null-conditional because the event can fire before any model is bound.
            _channelsConfigEditorVm?.NotifyConfigureArchiveExecuted(serverId);
        }
    }
}
