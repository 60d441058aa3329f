namespace Dalledor.Setup.Settings
{
    /// <summary>An on/off setting.</summary>
    public sealed class BooleanSetting : RestrictedSetting<bool>
    {
        public BooleanSetting(RestrictedSettingMetadata<bool> metadata)
            : base(metadata)
        {
        }

        public BooleanSetting(ISettingValueStorage<bool> storage, string name, string displayName, string description, bool isVisible,
            string unit, bool defaultValue)
            : base(storage, name, displayName, description, isVisible, defaultValue)
        {
        }
    }
}
