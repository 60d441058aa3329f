namespace Dalledor.Setup.Settings
{
    public class RestrictedSetting<T> : Setting<T>, IRestrictedSetting<T>
    {
        public RestrictedSetting(RestrictedSettingMetadata<T> metadata)
            : base(metadata)
        {
        }

        public RestrictedSetting(ISettingValueStorage<T> storage, string name, string displayName, string description, bool isVisible, T defaultValue)
            : base(storage, name, displayName, description, isVisible, defaultValue)
        {
        }
    }
}
