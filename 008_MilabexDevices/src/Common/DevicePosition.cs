/*
 * Protobuf-serializable X, Y, Z position; ToString gives a quoted triple, for example '1,2,3' for
 * whole-number coordinates.
 */
using ProtoBuf;

namespace Milabex.Devices.Common
{
  [ProtoContract]
  public struct DevicePosition
  {
    public DevicePosition(double _x, double _y, double _z)
    {
      X = _x;
      Y = _y;
      Z = _z;
    }

    [ProtoMember(1)]
    public double X;

    [ProtoMember(2)]
    public double Y;

    [ProtoMember(3)]
    public double Z;

    public override string ToString()
    {
      return string.Format("'{0},{1},{2}'", X, Y, Z);
    }
  }
}
