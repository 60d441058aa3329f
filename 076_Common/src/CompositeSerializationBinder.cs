using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

/// <summary>Asks each binder in turn; the first type found is taken, and none found leaves the type as stored.</summary>
internal class CompositeSerializationBinder : SerializationBinder
{
    private readonly List<SerializationBinder> _binders;

    public CompositeSerializationBinder(List<SerializationBinder> binders)
    {
        _binders = binders;
    }

    public override Type BindToType(string assemblyName, string typeName)
    {
        foreach (SerializationBinder binder in _binders)
        {
            Type type = binder.BindToType(assemblyName, typeName);
            if (type != null)
            {
                return type;
            }
        }
        return null;
    }
}
