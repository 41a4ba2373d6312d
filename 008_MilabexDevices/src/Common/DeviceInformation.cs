/*
 * Five instrument description strings, written by protobuf-net as fields 1 to 5 in the same order
 * the constructor takes them. A default instance of the struct leaves every string null.
 */
using ProtoBuf;

namespace Milabex.Devices.Common
{
    [ProtoContract]
    public struct DeviceInformation
    {
        public DeviceInformation(string _instrumentModel, string _instrumentPackageVersion, string _instrumentPackageType, string _instrumentFirmwareVersion, string _instrumentSerialNumber)
        {
            InstrumentModel = _instrumentModel;
            InstrumentPackageVersion = _instrumentPackageVersion;
            InstrumentPackageType = _instrumentPackageType;
            InstrumentFirmwareVersion = _instrumentFirmwareVersion;
            InstrumentSerialNumber = _instrumentSerialNumber;
        }

        [ProtoMember(1)]
        public string InstrumentModel;

        [ProtoMember(2)]
        public string InstrumentPackageVersion;

        [ProtoMember(3)]
        public string InstrumentPackageType;

        [ProtoMember(4)]
        public string InstrumentFirmwareVersion;

        [ProtoMember(5)]
        public string InstrumentSerialNumber;

        public override string ToString()
        {
            // Joins all five strings with commas inside single quotes; a null string adds nothing,
            // so it shows as an empty gap, e.g. 'M1,,,2.0,S9'.
            return $"'{InstrumentModel},{InstrumentPackageVersion},{InstrumentPackageType},{InstrumentFirmwareVersion},{InstrumentSerialNumber}'";
        }
    }
}
