/*
 * Code-behind that starts the embedded GisEditor once its data context becomes a GisEditorVm. It
 * then links the view model's save event to the editor's SaveGisConfig and calls the view model's
 * finish-loading callback.
 */
using System.Windows;
using System.Windows.Controls;
using Gardalor;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;

namespace Configurator.TabGis
{
    /// <summary>
    /// Interaction logic for GisEditorWrapper.xaml
    /// </summary>
    public partial class GisEditorWrapper : UserControl
    {
        public GisEditorWrapper()
        {
            InitializeComponent();

            DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Null or any other data context type is ignored, so clearing the context leaves the
            // editor as it is.
            if (!(e.NewValue is GisEditorVm gisEditorVm))
                return;

            Initialize(gisEditorVm);
        }

        private void Initialize(GisEditorVm gisEditorVm)
        {
            var commonConfig = gisEditorVm.CommonConfig;
            var rtChannelsProvider = gisEditorVm.RtChannelsProvider;
            var timeZoneSettingsProvider = gisEditorVm.TimeZoneSettingsProvider;

            GisEditor.Initialize(commonConfig, rtChannelsProvider, timeZoneSettingsProvider);
            // Each new GisEditorVm data context re-initializes the editor and adds one more
            // subscription to that view model.
            gisEditorVm.GisConfigSaved += GisEditor.SaveGisConfig;
            // Called only after the editor is built and the save handler is attached.
            gisEditorVm.FinishLoading?.Invoke();
        }
    }
}
