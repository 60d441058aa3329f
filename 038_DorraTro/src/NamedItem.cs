/*
 * Holds a name, an id and a zone id for an external object. Read-only properties serve the
 * interface, and the paired Get/Set methods are the only way to change the fields. The zone id is
 * reported as ParentId, so the object hangs under its zone.
 */
using ExternalSystems.Common;
using System.Diagnostics;

[DebuggerDisplay("{Name} {Id}")]
public class NamedItem : IExternalObject
{
    public string Name => _name;

    public string Id => _id;

    public string ParentId => _zoneId;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string _name;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string _id;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string _zoneId;

    public string GetName()
    {
        return _name;
    }

    public void SetName(string value)
    {
        _name = value;
    }

    public string GetId()
    {
        return _id;
    }

    public void SetId(string value)
    {
        _id = value;
    }

    public string GetZoneId()
    {
        return _zoneId;
    }

    public void SetZoneId(string value)
    {
        _zoneId = value;
    }
}
