/*
 * Protobuf-serializable orientation holding yaw, pitch and roll plus quaternion components QX to
 * QW; wire field numbers follow constructor order rather than declaration order.
 */
using ProtoBuf;

namespace Milabex.Devices.Common
{
  [ProtoContract]
  public struct DeviceOrientation
  {
    public DeviceOrientation(double _yaw, double _pitch, double _roll, double _qX, double _qY, double _qZ, double _qW)
    {
      Yaw = _yaw;
      Pitch = _pitch;
      Roll = _roll;
      QX = _qX;
      QY = _qY;
      QZ = _qZ;
      QW = _qW;
    }

    [ProtoMember(2)]
    public double Pitch;

    [ProtoMember(1)]
    public double Yaw;

    [ProtoMember(3)]
    public double Roll;

    [ProtoMember(4)]
    public double QX;

    [ProtoMember(5)]
    public double QY;

    [ProtoMember(6)]
    public double QZ;

    [ProtoMember(7)]
    public double QW;    

    /// <summary>
    /// Only the three angles appear in the text form; the quaternion is left out.
    /// </summary>
    public override string ToString()
    {
      return string.Format("'{0},{1},{2}'", Yaw, Pitch, Roll);
    }
  }
}
