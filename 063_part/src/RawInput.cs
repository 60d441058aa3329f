/*
 * Declares raw HID input data: a device info block with version numbers and two 32-bit counts, a
 * shared static logger slot, and a registration record of usage page, usage, flags and target
 * window.
 */
using System;
using InputControllers.Dahua;

struct DeviceInfoBlock
{
    public UInt16 MajorVersion;
    public UInt16 MinorVersion;
    private readonly UInt16 VersionNumber;
    public UInt16 BuildNumber;
    public UInt32 LowDataCount;
    public UInt32 HighDataCount;
}

static class RawHidLogger
{
    public static Gardalor.IMcLogger Logger;
}

struct RawInputDeviceRegistration
{
    internal RawInput.HidUsagePage UsagePage;
    internal RawInput.HidUsage Usage;
    internal RawInput.RawInputDeviceFlags Flags;
    internal IntPtr WindowTarget;
}
