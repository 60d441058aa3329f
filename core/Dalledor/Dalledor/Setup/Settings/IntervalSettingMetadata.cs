namespace Dalledor.Setup.Settings
{
    public class IntervalSettingMetadata<T> : RestrictedSettingMetadata<T>
    {
        public T MinimumValue { get; set; }

        public T MaximumValue { get; set; }

        public T Step { get; set; }
    }
}
