/*
 * Connects the plans editor view model to the PlansEditor control once two things have happened:
 * the control has loaded and a view model sits in DataContext. Whichever of the two events arrives
 * second triggers Initialize. Initialize subscribes the editor's save and apply handlers and hands
 * every service, plus the user found from the server credentials, to PlansEditor.Initialize. It
 * then calls the view model's finish callback. Later DataContext changes move the subscriptions to
 * the new view model without setting up the editor again.
 */
using System.Windows;
using System.Windows.Controls;
using Gardalor;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.RealTimeFrameProviding;
using GUISDK;

namespace Configurator.TabPlans
{    
    internal partial class PlansEditorWrapper : UserControl
    {
        /// <summary>
        /// Holds the last non-null DataContext so its save handler can be detached when the context
        /// changes.
        /// </summary>
        private PlansEditorVm _viewModel;
        private bool _loaded;
        /// <summary>
        /// Set once in Initialize and never reset, so PlansEditor.Initialize runs at most once per
        /// wrapper.
        /// </summary>
        private bool _initialized;

        public PlansEditorWrapper()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
            Loaded += OnLoaded;
        }


        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            _loaded = true;

            if (_initialized == false && _viewModel != null)
            {
                Initialize();
            }
        }
        
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (_viewModel != null)
            {
                // Detaches the editor's save handler from the previous view model before
                // switching.
                _viewModel.NeedSavePlan -= PlansEditor.SavePlan;
            }

            // On a null context _viewModel keeps pointing at the old view model, which no longer
            // has the save handler.
            if (DataContext == null) return;

            // A direct cast, so a DataContext of any other type throws InvalidCastException.
            _viewModel = (PlansEditorVm) DataContext;

            if (_loaded && _initialized == false)
            {
                Initialize();
            }
            else if (_initialized)
            {
                _viewModel.NeedSavePlan += PlansEditor.SavePlan;
                // Removing the handler before adding it keeps ConfigApplying from holding it twice
                // when the same view model returns.
                _viewModel.ConfigApplying -= PlansEditor.NotifyConfigApplying;
                _viewModel.ConfigApplying += PlansEditor.NotifyConfigApplying;
            }
        }

        private void Initialize()
        {
            _viewModel.NeedSavePlan += PlansEditor.SavePlan;
            _viewModel.ConfigApplying += PlansEditor.NotifyConfigApplying;

            var configuratorServerInfo = _viewModel.ConfiguratorServerInfo;
            var commonConfig = _viewModel.CommonConfig;
           
            // Set before the editor setup below, so later DataContext changes take the resubscribe
            // branch instead.
            _initialized = true;

            // Looks up the configured user matching the server credentials' auth info; the result
            // goes straight to the editor.
            var user = commonConfig.FindUserByAuthInfo(_viewModel.ConfiguratorServerInfo.Credentials.AuthInfo);
            var decodedVideoProviderCreator = _viewModel.DecodedVideoProviderCreator;
            var channelsConfigReader = _viewModel.ChannelsConfigReader;
            var rtChannelsProvider = _viewModel.RtChannelsProvider;
            var pluginClient = _viewModel.PluginClientToolSet;
            var userInteractiveService = _viewModel.UserInteractiveService;
            var timeZoneSettingsProvider = _viewModel.TimeZoneSettingsProvider;

            PlansEditor.Initialize(configuratorServerInfo, commonConfig, user, 
                decodedVideoProviderCreator, channelsConfigReader, 
                rtChannelsProvider, pluginClient, userInteractiveService, 
                timeZoneSettingsProvider);
           
            if (_viewModel.FinishLoading != null) _viewModel.FinishLoading();
        }
    }
}
