/*
 * Decides for each event record whether it passes the channel's device-name filter. When filtering
 * is off every record passes. Otherwise a record passes only if its Name equals a list entry,
 * ignoring case, so an empty list rejects every record.
 */
using System;
using Lanviza.Settings.ChannelSpecificSettings;

public class LanvizaEventFilter
{
    /// <summary>
    /// Only the reference is stored, so later changes to the same settings object apply on the next
    /// call.
    /// </summary>
    private readonly LanvizaEventReceivingSettings _settings;

    public LanvizaEventFilter(LanvizaEventReceivingSettings settings)
    {
        _settings = settings;
    }

    public bool PassesFilter(LanvizaEventRecord eventRecord)
    {
        if (!_settings.IsFilteringByObjects) return true;

        var deviceName = eventRecord.Name;

        foreach (var deviceNameFilter in _settings.DeviceNames)
        {
            var isMatch = string.Equals(deviceNameFilter, deviceName, StringComparison.OrdinalIgnoreCase);
            if (isMatch)
            {
                return true;
            }
        }

        return false;
    }
}
