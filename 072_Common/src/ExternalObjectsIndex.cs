/*
 * Holds two lookup tables that group monitorable objects and plain external objects by type. Both
 * start null until a caller assigns them.
 */
using System.Collections.Generic;
using ExternalSystems.Common;

public class ExternalObjectsIndex
{
    public Dictionary<ExternalSystemObjectTypes, List<IMonitorableObject>> MonitorableObjectsByType;
    public Dictionary<ExternalSystemObjectTypes, List<IExternalObject>> ExternalObjectsByType;
}
