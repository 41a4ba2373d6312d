/*
 * Two-axis joystick position, written by protobuf-net with X in field 1 and Y in field 2.
 */
using ProtoBuf;

namespace Milabex.Devices.Common
{
    [ProtoContract]
    public struct DeviceJoystickPosition
    {
        public DeviceJoystickPosition(double _x, double _y)
        {
            X = _x;
            Y = _y;
        }

        [ProtoMember(1)]
        public double X;

        [ProtoMember(2)]
        public double Y;

        public override string ToString()
        {
            // Formats as a quoted pair, e.g. '0.5,-1'.
            return $"'{X},{Y}'";
        }
    }
}
