using System.Collections.Generic;
using System.IO;
using Gardalor.InputControllers;

/// <summary>
/// A joystick or gamepad that sends HID reports of the simple joystick form: X, Y and Z (0 to 255,
/// 128 at rest), the hat switch (0 up, then clockwise to 7 up-left; any other value centred) and
/// sixteen buttons, one bit each. Each change raises the controller's events.
/// </summary>
public class NativeJoystickController : StreamInputController
{
    private const int ReportLength = 6;
    private readonly Dictionary<InputControllerAxis, double> _axes = new Dictionary<InputControllerAxis, double>();
    private PointOfView _pointOfView = PointOfView.Centered;
    private int _buttons;

    public NativeJoystickController(string name, Stream reports)
        : base(name, reports)
    {
    }

    protected internal override void Process(ByteSegment report)
    {
        if (report.Count < ReportLength)
        {
            return;
        }
        var axes = new Dictionary<InputControllerAxis, double>
        {
            [InputControllerAxis.X] = Deflection(report[ProtocolConstants.Index0]),
            [InputControllerAxis.Y] = Deflection(report[ProtocolConstants.Index1]),
            [InputControllerAxis.Z] = Deflection(report[ProtocolConstants.Index2]),
        };
        if (!SameAxes(axes))
        {
            foreach (KeyValuePair<InputControllerAxis, double> axis in axes)
            {
                _axes[axis.Key] = axis.Value;
            }
            RaiseAxisStateChanged(axes);
        }

        int hat = report[ProtocolConstants.Index3] & 0x0F;
        PointOfView pointOfView = hat < 8 ? (PointOfView)(hat + 1) : PointOfView.Centered;
        if (pointOfView != _pointOfView)
        {
            _pointOfView = pointOfView;
            RaisePointOfViewChanged(pointOfView);
        }

        int buttons = report[ProtocolConstants.Index4] | report[ProtocolConstants.Index5] << 8;
        for (int button = 0; button < 16; button++)
        {
            int bit = 1 << button;
            if ((buttons & bit) != 0 && (_buttons & bit) == 0)
            {
                RaiseButtonPressed(button);
            }
            else if ((buttons & bit) == 0 && (_buttons & bit) != 0)
            {
                RaiseButtonReleased(button);
            }
        }
        _buttons = buttons;
    }

    private static double Deflection(byte value)
    {
        return value >= 128 ? (value - 128) / 127.0 : (value - 128) / 128.0;
    }

    private bool SameAxes(Dictionary<InputControllerAxis, double> axes)
    {
        foreach (KeyValuePair<InputControllerAxis, double> axis in axes)
        {
            double previous;
            if (!_axes.TryGetValue(axis.Key, out previous) || previous != axis.Value)
            {
                return false;
            }
        }
        return true;
    }
}
