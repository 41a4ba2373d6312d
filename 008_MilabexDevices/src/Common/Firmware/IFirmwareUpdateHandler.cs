using System;
using System.Collections.Generic;

namespace Milabex.Devices.Common.Firmware
{
    public interface IFirmwareUpdateHandler
    {
        /// <summary>
        /// Update Device Firmware
        /// </summary>
        /// <param name="_firmwarePackage">The Firmware Package To Update The Device</param>
        /// <param name="_firmwareVersions">Firmware Versions In The Package To Stamp The Device With</param>
        /// <param name="_hashCode">MD5 HashCode Of The Firmware Package</param>
        FirmwareUpdateResult UpdateFirmware(byte[] _firmwarePackage, IEnumerable<DeviceFirmwareVersion> _firmwareVersions, byte[] _hashCode);
    }
}
