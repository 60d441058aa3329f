using System.Collections.Generic;
using OrionWsdlService;

/// <summary>
/// A section of the Orion Pro module with its device items sorted into zones, readers and exits.
/// </summary>
internal class SectionDevices
{
    public SectionDevices(TSection section, List<TDeviceItem> zones, List<TDeviceItem> readers, List<TDeviceItem> exits)
    {
        Section = section;
        Zones = zones;
        Readers = readers;
        Exits = exits;
    }

    public TSection Section { get; }

    public List<TDeviceItem> Zones { get; }

    public List<TDeviceItem> Readers { get; }

    public List<TDeviceItem> Exits { get; }
}
