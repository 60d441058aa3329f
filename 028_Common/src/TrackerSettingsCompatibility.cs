using System;
using System.Runtime.Serialization;
using Gardalor.Analysis;

public class TrackerSettingsCompatibility : AnalystSettingsCompatibilityAttribute
{
    /// <summary>
    /// The binder passed in by the caller is ignored; old types are always resolved with
    /// OldTypesBinder.
    /// </summary>
    public override object Deserialize(byte[] serializedSettings, SerializationBinder binder = null)
    {
        var serializationBinder = new OldTypesBinder();
        var convertedInstance = SettingsSerializer.DeserializeByLegacyBer(serializedSettings, serializationBinder);

        // Only old ChannelSettings are converted; any other deserialized object is returned
        // unchanged.
        if(convertedInstance is Gardalor.Analysis.TrackerNS.ChannelSettings settings)
            return Tracking.Common.TrackingChannelSettings.ConvertFromOldSettings(settings);

        return convertedInstance;
    }
}

internal class OldTypesBinder : SerializationBinder
{
    /// <summary>
    /// Matches type names by substring, so any name containing AlertType or Direction maps to the
    /// old enums. Returning null leaves the default type resolution in place.
    /// </summary>
    public override Type BindToType(string assemblyName, string typeName)
    {
        if(typeName.Contains("AlertType")) return typeof(Gardalor.Analysis.TrackerNS.AlertType);

        if(typeName.Contains("Direction")) return typeof(Gardalor.Analysis.TrackerNS.Direction);

        return null;
    }
}
