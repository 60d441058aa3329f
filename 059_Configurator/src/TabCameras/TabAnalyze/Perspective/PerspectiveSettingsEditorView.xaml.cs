namespace Configurator.TabCameras.TabAnalyze.Perspective
{
    public partial class PerspectiveSettingsEditorView
    {
        public PerspectiveSettingsEditorView()
        {
            InitializeComponent();
        }
    }
}
