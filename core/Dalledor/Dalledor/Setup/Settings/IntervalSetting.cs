using System;
using Dalledor.Storage;
using Dalledor.Verify;

namespace Dalledor.Setup.Settings
{
    /// <summary>A setting within [Minimum, Maximum]: a value outside is refused, a stored one outside reads as the default.</summary>
    public class IntervalSetting<T> : RestrictedSetting<T>, IIntervalSetting<T> where T : IComparable<T>
    {
        public IntervalSetting(IntervalSettingMetadata<T> metadata)
            : base(metadata)
        {
            Minimum = metadata.MinimumValue;
            Maximum = metadata.MaximumValue;
            Step = metadata.Step;
            Unit = metadata.FormatString;
        }

        public IntervalSetting(ISettingValueStorage<T> storage, string name, string displayName, string description, bool isVisible,
            string unit, T minimum, T maximum, T step, T defaultValue, bool checkRange)
            : base(storage, name, displayName, description, isVisible, defaultValue)
        {
            Minimum = minimum;
            Maximum = maximum;
            Step = step;
            Unit = unit;
            CheckRange = checkRange;
        }

        public T Minimum { get; }

        public T Maximum { get; }

        public T Step { get; }

        public string Unit { get; }

        public bool CheckRange { get; } = true;

        protected override void Validate(T value)
        {
            if (CheckRange)
                Argument.IsInRange(Minimum, value, Maximum, nameof(value));
        }

        public override void LoadFromConfig(IObjectStorageReader reader)
        {
            Argument.IsNotNull(reader, nameof(reader));
            var value = reader.TryReadParameter(Name, Default);
            Value = value.CompareTo(Minimum) < 0 || value.CompareTo(Maximum) > 0 ? Default : value;
        }
    }
}
