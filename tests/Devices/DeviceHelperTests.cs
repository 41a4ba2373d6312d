/*
 * Checks device naming, the mapping of parameter data types to CLR types, and the firmware
 * versions reported when the version file is missing.
 */
using System;
using System.Linq;
using Milabex.Core;
using Milabex.Devices;
using Milabex.Devices.Common.DeviceSpecificationMarkup;
using Milabex.Devices.Common.Firmware;
using ZENRITIX.Devices;
using Xunit;

namespace Tests.Devices
{
    public class DeviceHelperTests
    {
        [Fact]
        public void DeviceNamesComeFromTheDescriptionElseTheNumber()
        {
            Assert.Equal("MFLi 3000", DeviceNameProvider.GetDeviceName(DeviceType.MFLi3000));
            // An undefined enum value has no description, so its number is used as the name.
            Assert.Equal("42", DeviceNameProvider.GetDeviceName((DeviceType) 42));
        }

        [Fact]
        public void ParameterDataTypesMapToClrTypes()
        {
            var parameter = new DeviceParameter();
            var custom = new DeviceParameterCustomType(parameter);

            // Each enum value is written into the parameter in turn before the lookup.
            var types = Enum.GetValues(typeof(DeviceParameterType)).Cast<DeviceParameterType>().Select(_t =>
            {
                parameter.DataType = _t;
                return custom.GetParameterType(parameter);
            });

            // The five declared values map in order to bool, byte, int, double and string.
            Assert.Equal(new[] { typeof(bool), typeof(byte), typeof(int), typeof(double), typeof(string) }, types.ToArray());
            parameter.DataType = (DeviceParameterType) 7;
            // A value outside the enum throws Exception.
            Assert.Throws<Exception>(() => custom.GetParameterType(parameter));
        }

        [Fact]
        public void AMissingVersionFileGivesTheDefaultVersions()
        {
            var versions = FirmwareVersionHelper.ReadFirmwareVersionsFromInfoFile("no-such-folder/Version.info").ToList();

            // A missing file yields these three firmware ids, each with version "0".
            Assert.Equal(new[] { "Scorpion.MonoHost", "SerialBootloader", "DSPIC_Payload" }, versions.Select(_v => _v.FirmwareId));
            Assert.All(versions, _v => Assert.Equal("0", _v.VersionNumber));
        }
    }
}
