namespace Dalledor.Setup.Settings
{
    public sealed class DoubleSetting : IntervalSetting<double>
    {
        public DoubleSetting(IntervalSettingMetadata<double> metadata)
            : base(metadata)
        {
        }

        public DoubleSetting(ISettingValueStorage<double> storage, string name, string displayName, string description, bool isVisible,
            string unit, double minimum, double maximum, double step, double defaultValue, bool checkRange)
            : base(storage, name, displayName, description, isVisible, unit, minimum, maximum, step, defaultValue, checkRange)
        {
        }
    }
}
