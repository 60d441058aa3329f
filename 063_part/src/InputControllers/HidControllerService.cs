using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

/// <summary>
/// Finds the HID devices of one usage (joysticks, gamepads) among the raw HID devices: a device
/// whose report descriptor begins with the generic desktop page and that usage. Its reports are read
/// from the device file (on Linux /dev/hidrawN, described in /sys/class/hidraw/hidrawN); Windows' raw
/// input is not had here.
/// </summary>
public abstract class HidControllerService : InputControllerServiceBase
{
    private readonly RawInput.HidUsage _usage;

    protected HidControllerService(RawInput.HidUsage usage)
    {
        _usage = usage;
    }

    public string DevicesFolder { get; set; } = "/dev";

    public string DescriptionsFolder { get; set; } = "/sys/class/hidraw";

    public override List<InputControllerBase> FindControllers()
    {
        var controllers = new List<InputControllerBase>();
        if (!Directory.Exists(DescriptionsFolder))
        {
            PluginLog.Logger?.LogInfo("No raw HID devices on this machine (" + DescriptionsFolder + ")");
            return controllers;
        }
        foreach (string description in Directory.GetDirectories(DescriptionsFolder).OrderBy(d => d, StringComparer.Ordinal))
        {
            string name = Path.GetFileName(description);
            string descriptor = Path.Combine(description, "device", "report_descriptor");
            if (!File.Exists(descriptor) || !IsOfUsage(File.ReadAllBytes(descriptor)))
            {
                continue;
            }
            try
            {
                controllers.Add(new NativeJoystickController(name, File.Open(Path.Combine(DevicesFolder, name), FileMode.Open, FileAccess.Read, FileShare.ReadWrite)));
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                PluginLog.Logger?.LogException(ex, "The input device " + name + " can't be opened");
            }
        }
        return controllers;
    }

    /// <summary>The descriptor begins with "Usage Page (Generic Desktop)" (05 01) and "Usage (x)" (09 x).</summary>
    private bool IsOfUsage(byte[] descriptor)
    {
        return descriptor.Length >= 4 && descriptor[0] == 0x05 && descriptor[1] == (byte)RawInput.HidUsagePage.Generic
               && descriptor[2] == 0x09 && descriptor[3] == (byte)_usage;
    }
}
