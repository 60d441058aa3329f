namespace Dalledor.Setup.Settings
{
    public sealed class IntegerSetting : IntervalSetting<int>
    {
        public IntegerSetting(IntervalSettingMetadata<int> metadata)
            : base(metadata)
        {
        }

        public IntegerSetting(ISettingValueStorage<int> storage, string name, string displayName, string description, bool isVisible,
            string unit, int minimum, int maximum, int step, int defaultValue, bool checkRange)
            : base(storage, name, displayName, description, isVisible, unit, minimum, maximum, step, defaultValue, checkRange)
        {
        }
    }
}
