using System;
using Dalledor.Storage;
using Dalledor.Verify;

namespace Dalledor.AppServices
{
    /// <summary>
    /// Parameters kept under a section and a name of a stored configuration: they start as the
    /// defaults, are replaced as a whole, and are loaded and saved by their serializer.
    /// </summary>
    public class SerializableConfiguration<T> : IParametersProvider<T> where T : class
    {
        private T _parameters;

        public SerializableConfiguration(string section, string name, IParametersSerializer<T> serializer, T defaults)
        {
            Argument.IsNeitherNullNorEmpty(section, nameof(section));
            Argument.IsNeitherNullNorEmpty(name, nameof(name));
            Argument.IsNotNull(serializer, nameof(serializer));
            Argument.IsNotNull(defaults, nameof(defaults));
            Section = section;
            Name = name;
            Serializer = serializer;
            Defaults = defaults;
            _parameters = defaults;
        }

        public event EventHandler ParametersChanged;

        public string Section { get; }

        public string Name { get; }

        public IParametersSerializer<T> Serializer { get; }

        public T Defaults { get; }

        public T Parameters
        {
            get => _parameters;
            set
            {
                Argument.IsNotNull(value, nameof(value));
                if (!ReferenceEquals(_parameters, value))
                {
                    _parameters = value;
                    ParametersChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public void SetDefaults()
        {
            Parameters = Defaults;
        }

        /// <summary>Reads the parameters from the child object Section/Name; without it the defaults stay.</summary>
        public void Load(IObjectStorageReader reader)
        {
            Argument.IsNotNull(reader, nameof(reader));
            var storage = reader.TryGetChildStorage(Section)?.TryGetChildStorage(Name);
            Parameters = storage == null ? Defaults : Serializer.Load(storage);
        }

        public void Save(IObjectStorageWriter writer)
        {
            Argument.IsNotNull(writer, nameof(writer));
            var section = writer.BeginChildObject(Section);
            var storage = section.BeginChildObject(Name);
            Serializer.Save(Parameters, storage);
            section.EndChildObject(storage);
            writer.EndChildObject(section);
        }
    }
}
