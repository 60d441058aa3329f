/*
 * Deserializes stored analyst settings in the legacy format, mapping types named AlertType or
 * Direction to the old tracker enums. A result of the old ChannelSettings type is converted to
 * TrackingChannelSettings, and any other object is returned as is. A new OldTypesBinder is always
 * used for this, whatever binder the caller passes.
 */
using System;
using System.Runtime.Serialization;
using Gardalor.Analysis;

public class TrackerSettingsCompatibility : AnalystSettingsCompatibilityAttribute
{
    public override object Deserialize(byte[] serializedSettings, SerializationBinder binder = null)
    {
        var serializationBinder = new OldTypesBinder();
        var convertedInstance = SettingsSerializer.DeserializeByLegacyBer(serializedSettings, serializationBinder);

        if(convertedInstance is Gardalor.Analysis.TrackerNS.ChannelSettings settings)
            return Tracking.Common.TrackingChannelSettings.ConvertFromOldSettings(settings);

        return convertedInstance;
    }
}

internal class OldTypesBinder : SerializationBinder
{
    /// <summary>
    /// Maps a type named AlertType or Direction, in any namespace, to the old enums. Returning null
    /// leaves the default type resolution in place.
    /// </summary>
    public override Type BindToType(string assemblyName, string typeName)
    {
        if(IsTypeNamed(typeName, "AlertType")) return typeof(Gardalor.Analysis.TrackerNS.AlertType);

        if(IsTypeNamed(typeName, "Direction")) return typeof(Gardalor.Analysis.TrackerNS.Direction);

        return null;
    }

    private static bool IsTypeNamed(string typeName, string name)
    {
        // Matches the bare name, a namespace-qualified name or a nested type name. For example,
        // "X.Y+AlertType" matches, while "MyAlertType" does not.
        return typeName == name || typeName.EndsWith("." + name, StringComparison.Ordinal) || typeName.EndsWith("+" + name, StringComparison.Ordinal);
    }
}
