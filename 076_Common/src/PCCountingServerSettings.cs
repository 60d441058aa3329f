/*
 * Turns serialized legacy analyst settings back into an object through
 * SettingsSerializer.DeserializeByLegacyBer, with a composite binder that resolves serialized type
 * names. AnalysisTypeBinder always comes first in the binder list. A caller-supplied binder, when
 * one is given, is appended after it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Gardalor.Analysis;
using Gardalor.Analysis.TrackerNS;

public class LegacyAnalystSettingsAttribute : AnalystSettingsCompatibilityAttribute
{
    public override object Deserialize(byte[] serializedAnalystSettings, SerializationBinder binder = null)
    {
        var serializationBinders = new List<SerializationBinder> {new AnalysisTypeBinder()};

        if (binder != null)
            serializationBinders.Add(binder);

        var amalgamatedBinder = new CompositeSerializationBinder(serializationBinders);
        
        return SettingsSerializer.DeserializeByLegacyBer(serializedAnalystSettings, amalgamatedBinder);
    }
}

internal class AnalysisTypeBinder : SerializationBinder
{
    public override Type BindToType(string assemblyName, string typeName)
    {
        if (IsTypeNamed(typeName, "AlertType"))
            return typeof(AlertType);

        if (IsTypeNamed(typeName, "Direction"))
            return typeof(Direction);

        // Returning null means this binder maps no type for any name other than the two above.
        return null;
    }

    /// <summary>
    /// Matches the bare name, a namespace-qualified name such as X.AlertType, or a nested-type name
    /// such as Outer+AlertType; ordinal suffix checks keep MyAlertType from matching.
    /// </summary>
    private static bool IsTypeNamed(string typeName, string name)
    {
        return typeName == name
            || typeName.EndsWith("." + name, StringComparison.Ordinal)
            || typeName.EndsWith("+" + name, StringComparison.Ordinal);
    }
}
