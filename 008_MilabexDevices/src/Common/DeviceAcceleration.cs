/*
 * Three-axis acceleration value that protobuf-net writes as X, Y and Z in fields 1 to 3; being a
 * struct, it is copied on every assignment.
 */
using ProtoBuf;

namespace Milabex.Devices.Common
{
    [ProtoContract]
    public struct DeviceAcceleration
    {
        public DeviceAcceleration(double _x, double _y, double _z)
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

        /// <summary>
        /// Joins the three values with commas inside single quotes, e.g. '1.5,0,-2'.
        /// </summary>
        public override string ToString()
        {
            return $"'{X},{Y},{Z}'";
        }
    }
}
