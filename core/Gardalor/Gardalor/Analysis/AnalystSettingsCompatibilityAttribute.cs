using System;
using System.Runtime.Serialization;

namespace Gardalor.Analysis
{
    /// <summary>
    /// Put on an analyst class whose stored settings may come from an older version: whoever reads the
    /// analyst's settings from the config deserializes them through it (see
    /// <see cref="SettingsSerializer.DeserializeAnalystSettings"/>), so old types are mapped and upgraded.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public abstract class AnalystSettingsCompatibilityAttribute : Attribute
    {
        public abstract object Deserialize(byte[] data, SerializationBinder binder = null);
    }
}
