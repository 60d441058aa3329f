namespace Configurator.Diagnostic.LogVisualizer.View
{
    public partial class LogVisualizerView
    {
        public LogVisualizerView()
        {
            InitializeComponent();
        }
    }
}
