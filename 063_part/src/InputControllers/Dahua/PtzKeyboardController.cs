using System.Collections.Generic;
using System.IO;
using Gardalor.InputControllers;

namespace InputControllers.Dahua
{
    /// <summary>
    /// A PTZ keyboard sending the seven-byte camera commands of the common serial PTZ protocol: sync
    /// byte FF, camera address, two command bytes, pan and tilt speeds (0 to 3F) and a checksum (the
    /// sum of bytes 1 to 5). Pan, tilt and zoom commands move the axes (a stop sets them to rest);
    /// "call preset n" presses and releases button n. A frame whose checksum is wrong is dropped.
    /// </summary>
    public class PtzKeyboardController : StreamInputController
    {
        private const byte Sync = 0xFF;
        private const byte CallPreset = 0x07;
        private readonly List<byte> _received = new List<byte>();
        private Dictionary<InputControllerAxis, double> _axes = Axes(0, 0, 0);

        public PtzKeyboardController(string name, Stream commands)
            : base(name, commands)
        {
        }

        protected internal override void Process(ByteSegment data)
        {
            for (int i = 0; i < data.Count; i++)
            {
                _received.Add(data[i]);
            }
            while (true)
            {
                int start = _received.IndexOf(Sync);
                if (start < 0)
                {
                    _received.Clear();
                    return;
                }
                _received.RemoveRange(0, start);
                if (_received.Count < ProtocolConstants.LoggerInternalBufferSize)
                {
                    return;
                }
                var frame = new ByteSegment(_received.GetRange(0, ProtocolConstants.LoggerInternalBufferSize).ToArray());
                int sum = 0;
                for (int i = ProtocolConstants.Index1; i <= ProtocolConstants.Index5; i++)
                {
                    sum += frame[i];
                }
                if ((sum & ProtocolConstants.Mask8) != frame[ProtocolConstants.Index6])
                {
                    // Not a frame: look for the next sync byte after this one.
                    _received.RemoveAt(0);
                    continue;
                }
                _received.RemoveRange(0, ProtocolConstants.LoggerInternalBufferSize);
                Execute(frame);
            }
        }

        private void Execute(ByteSegment frame)
        {
            byte command = frame[ProtocolConstants.Index3];
            if (command == CallPreset)
            {
                RaiseButtonPressed(frame[ProtocolConstants.Index5]);
                RaiseButtonReleased(frame[ProtocolConstants.Index5]);
                return;
            }
            double pan = (frame[ProtocolConstants.Index4] & ProtocolConstants.Mask6) / (double)ProtocolConstants.Mask6;
            double tilt = (frame[ProtocolConstants.Index5] & ProtocolConstants.Mask6) / (double)ProtocolConstants.Mask6;
            Dictionary<InputControllerAxis, double> axes = Axes(
                (command & 0x02) != 0 ? pan : (command & 0x04) != 0 ? -pan : 0,
                (command & 0x08) != 0 ? tilt : (command & 0x10) != 0 ? -tilt : 0,
                (command & 0x20) != 0 ? 1 : (command & 0x40) != 0 ? -1 : 0);
            if (axes[InputControllerAxis.X] != _axes[InputControllerAxis.X] || axes[InputControllerAxis.Y] != _axes[InputControllerAxis.Y]
                || axes[InputControllerAxis.Z] != _axes[InputControllerAxis.Z])
            {
                _axes = axes;
                RaiseAxisStateChanged(axes);
            }
        }

        private static Dictionary<InputControllerAxis, double> Axes(double x, double y, double z)
        {
            return new Dictionary<InputControllerAxis, double> { [InputControllerAxis.X] = x, [InputControllerAxis.Y] = y, [InputControllerAxis.Z] = z };
        }
    }
}
