/*
 * Code-behind that connects the tree editor control to its view model. Whenever the DataContext
 * becomes a VideoAnalyticsVm, a tree controller is created and assigned, and then the view model's
 * FinishLoading callback runs.
 */
using System.Windows;
using System.Windows.Controls;
using GUISDK;

namespace Configurator.TabVideoAnalytics
{
    /// <summary>
    /// Interaction logic for VideoAnalytics.xaml
    /// </summary>
    public partial class VideoAnalytics
    {
        private VideoAnalyticsVm _videoAnalyticsVm;

        public VideoAnalytics()
        {
            InitializeComponent();

            DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            // Any other DataContext, including null, is ignored. The previous view model's
            // controller is left as it was.
            _videoAnalyticsVm = args.NewValue as VideoAnalyticsVm;
            if (_videoAnalyticsVm == null)
                return;

            // A new controller is made for each VideoAnalyticsVm assigned.
            var gridChannellEditorController = new VideoAnalyticsTreeController(TreeChannelsEditor, _videoAnalyticsVm.CommonConfig);
            _videoAnalyticsVm.VideoAnalyticsTreeController = gridChannellEditorController;

            // Runs only after the controller is assigned, so the callback can use it.
            _videoAnalyticsVm.FinishLoading?.Invoke();
        }
    }
}
