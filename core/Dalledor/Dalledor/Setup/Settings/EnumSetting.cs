namespace Dalledor.Setup.Settings
{
    /// <summary>A setting that takes one value of an enumeration.</summary>
    public sealed class EnumSetting<T> : RestrictedSetting<T>
    {
        public EnumSetting(RestrictedSettingMetadata<T> metadata)
            : base(metadata)
        {
        }

        public EnumSetting(ISettingValueStorage<T> storage, string name, string displayName, string description, bool isVisible, T defaultValue)
            : base(storage, name, displayName, description, isVisible, defaultValue)
        {
        }
    }
}
