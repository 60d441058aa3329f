using Dalledor.Localization;

namespace Dalledor.Setup.Settings
{
    /// <summary>What describes a setting: its name, display name and default.</summary>
    public class SettingMetadata<T>
    {
        public string Name { get; set; }

        public LocalizedString DisplayNameSource { get; set; }

        public string FormatString { get; set; }

        public T DefaultValue { get; set; }
    }
}
