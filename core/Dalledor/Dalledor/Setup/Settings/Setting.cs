using Dalledor.Storage;
using Dalledor.Verify;

namespace Dalledor.Setup.Settings
{
    /// <summary>
    /// A setting over its value storage (by default its own field). It is saved as a parameter
    /// named after it.
    /// </summary>
    public class Setting<T> : ISetting<T>
    {
        private readonly ISettingValueStorage<T> _storage;

        public Setting(SettingMetadata<T> metadata)
            : this(new FieldStorage(), metadata.Name, metadata.DisplayNameSource?.ToString() ?? metadata.Name, null, true, metadata.DefaultValue)
        {
        }

        public Setting(ISettingValueStorage<T> storage, string name, string displayName, string description, bool isVisible, T defaultValue)
        {
            Argument.IsNotNull(storage, nameof(storage));
            Argument.IsNeitherNullNorEmpty(name, nameof(name));
            _storage = storage;
            Name = name;
            DisplayName = displayName ?? name;
            Description = description;
            IsVisible = isVisible;
            Default = defaultValue;
            if (storage is FieldStorage)
                storage.Value = defaultValue;
        }

        public string Name { get; }

        public string DisplayName { get; }

        public string Description { get; }

        public bool IsVisible { get; }

        public T Default { get; }

        public T Value
        {
            get => _storage.Value;
            set
            {
                Validate(value);
                _storage.Value = value;
            }
        }

        /// <summary>Throws when the value is not allowed.</summary>
        protected virtual void Validate(T value)
        {
        }

        public object GetValue() => Value;

        public void SetValue(object value) => Value = (T)value;

        public void SetDefault() => Value = Default;

        public virtual void SaveToConfig(IObjectStorageWriter writer)
        {
            Argument.IsNotNull(writer, nameof(writer));
            writer.WriteParameter(Name, Value);
        }

        /// <summary>Reads the stored value; an absent or unreadable one gives the default.</summary>
        public virtual void LoadFromConfig(IObjectStorageReader reader)
        {
            Argument.IsNotNull(reader, nameof(reader));
            Value = reader.TryReadParameter(Name, Default);
        }

        public override string ToString() => $"{Name} = {Value}";

        private sealed class FieldStorage : ISettingValueStorage<T>
        {
            public T Value { get; set; }
        }
    }
}
