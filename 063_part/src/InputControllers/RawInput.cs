using System;

/// <summary>
/// The HID usages that tell a device's kind (its report descriptor begins with its usage page and
/// usage) and the flags of a raw input registration.
/// </summary>
public static class RawInput
{
    public enum HidUsagePage : ushort
    {
        Undefined = 0x00,
        Generic = 0x01,
    }

    public enum HidUsage : ushort
    {
        Undefined = 0x00,
        Joystick = 0x04,
        Gamepad = 0x05,
        Keyboard = 0x06,
    }

    [Flags]
    public enum RawInputDeviceFlags : uint
    {
        None = 0,
        InputSink = 0x100,
    }
}
