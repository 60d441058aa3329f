namespace Dalledor.Setup.Settings
{
    public sealed class FloatSetting : IntervalSetting<float>
    {
        public FloatSetting(IntervalSettingMetadata<float> metadata)
            : base(metadata)
        {
        }

        public FloatSetting(ISettingValueStorage<float> storage, string name, string displayName, string description, bool isVisible,
            string unit, float minimum, float maximum, float step, float defaultValue, bool checkRange)
            : base(storage, name, displayName, description, isVisible, unit, minimum, maximum, step, defaultValue, checkRange)
        {
        }
    }
}
