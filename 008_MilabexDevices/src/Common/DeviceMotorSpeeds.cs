/*
 * Protobuf-serializable pair of left and right motor speeds; ToString gives a quoted pair, such as
 * '1,2' for whole-number speeds.
 */
using ProtoBuf;

namespace Milabex.Devices.Common
{
  [ProtoContract]
  public struct DeviceMotorSpeeds
  {
    public DeviceMotorSpeeds(double _leftMotor, double _rightMotor)
    {
      LeftMotor = _leftMotor;
      RightMotor = _rightMotor;
    }

    [ProtoMember(1)]
    public double LeftMotor;

    [ProtoMember(2)]
    public double RightMotor;

    public override string ToString()
    {
      return string.Format("'{0},{1}'", LeftMotor, RightMotor);
    }
  }
}
