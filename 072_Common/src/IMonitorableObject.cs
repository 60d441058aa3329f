/*
 * Same shape as an external object, but it can also produce a MonitoringObject for settings.
 */
using ExternalSystems.Common.Events;

public interface IMonitorableObject
{
    string Name { get; }

    string Id { get; }

    string ParentId { get; }

    MonitoringObject ToMonitoringObject();
}
