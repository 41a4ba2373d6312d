/*
 * Calibration pair of pulses per revolution and wheel diameter, written by protobuf-net as fields
 * 1 and 2 and copied by value.
 */
using ProtoBuf;

namespace Milabex.Devices.Common
{
    [ProtoContract]
    public struct DeviceCalibrationSettings
    {
        public DeviceCalibrationSettings(double _pulsesPerRevolution, double _wheelDiameter)
        {
            PulsesPerRevolution = _pulsesPerRevolution;
            WheelDiameter = _wheelDiameter;
        }

        [ProtoMember(1)]
        public double PulsesPerRevolution;

        [ProtoMember(2)]
        public double WheelDiameter;

        public override string ToString()
        {
            // The text holds PulsesPerRevolution alone, e.g. '500'.
            return $"'{PulsesPerRevolution}'";
        }
    }
}
