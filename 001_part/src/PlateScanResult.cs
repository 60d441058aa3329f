/*
 * Holds the group and record lists given to the constructor and exposes those same list instances,
 * not copies.
 */
using System.Collections.Generic;
using PlateRecognition.Common;

internal class PlateScanResult
{
    private readonly List<CarGroup> _groups;

    private readonly List<CarRecord> _records;

    public List<CarGroup> Groups => _groups;

    public List<CarRecord> Records => _records;

    /// <summary>
    /// No null check or copy is made, so later changes to either list show through the properties.
    /// </summary>
    public PlateScanResult(List<CarGroup> groups, List<CarRecord> records)
    {
        _groups = groups;
        _records = records;
    }
}
