using System.Windows.Controls;
using Gardalor;
using Gardalor.ExternalSystemSync;
using ParsecPlugin.FaceSync.Settings;

namespace ParsecPlugin.FaceSync
{
    /// <summary>
    /// The Parsec settings panel of the face synchronization: the server's address and port and the
    /// operator's domain and login, as ParsecSettings JSON.
    /// </summary>
    internal partial class ParsecSettingsControl : UserControl, IExternalSystemSettingsControl
    {
        private readonly IJsonConverter _jsonConverter;

        public ParsecSettingsControl(IJsonConverter jsonConverter)
        {
            _jsonConverter = jsonConverter;
            InitializeComponent();
            DataContext = new ParsecSettings();
        }

        public void SetInitialSettings(string settingsJsonString)
        {
            var settings = _jsonConverter.DeserializeObj<ParsecSettings>(settingsJsonString) ?? new ParsecSettings();
            PasswordBox.Password = settings.Password;
            DataContext = settings;
        }

        public string GetSettingsJsonString()
        {
            var settings = (ParsecSettings)DataContext;
            settings.Password = PasswordBox.Password;
            return _jsonConverter.SerializeObj(settings);
        }
    }
}
