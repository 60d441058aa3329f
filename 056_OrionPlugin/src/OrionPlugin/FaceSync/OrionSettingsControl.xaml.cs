using System.Windows.Controls;
using Gardalor;
using Gardalor.ExternalSystemSync;
using OrionPlugin.FaceSync.Settings;

namespace OrionPlugin.FaceSync
{
    /// <summary>
    /// The Orion Pro settings panel of the face synchronization: the module's address and port and the
    /// operator's login, as OrionSettings JSON.
    /// </summary>
    internal partial class OrionSettingsControl : UserControl, IExternalSystemSettingsControl
    {
        private readonly IJsonConverter _jsonConverter;

        public OrionSettingsControl(IJsonConverter jsonConverter)
        {
            _jsonConverter = jsonConverter;
            InitializeComponent();
            DataContext = new OrionSettings();
        }

        public void SetInitialSettings(string settingsJsonString)
        {
            var settings = _jsonConverter.DeserializeObj<OrionSettings>(settingsJsonString) ?? new OrionSettings();
            PasswordBox.Password = settings.Password;
            DataContext = settings;
        }

        public string GetSettingsJsonString()
        {
            var settings = (OrionSettings)DataContext;
            settings.Password = PasswordBox.Password;
            return _jsonConverter.SerializeObj(settings);
        }
    }
}
