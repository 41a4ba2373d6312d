/*
 * Derives a hexadecimal machine identifier from two WMI lookups: the first baseboard serial
 * number, and the volume serial number of the drive holding the calling assembly. The character
 * codes of the serial are summed, the volume serial is parsed as hex, and the two numbers are
 * added. Current runs both queries on every access, and MatchCurrent compares a given string with
 * a fresh result.
 */
using System;
using System.IO;
using System.Management;
using System.Reflection;

namespace Selrodex.Core
{
    /// <summary>
    /// Generate a unique ID to the computer. 
    /// </summary>
    public static class HostId
    {
        /// <summary>
        /// Gets the ID of the computer.
        /// </summary>
        public static string Current 
        {
            get
            {
                string MotherboardSerialNumber = string.Empty;
                ManagementClass management = new ManagementClass("Win32_BaseBoard");
                ManagementObjectCollection managementCollection = management.GetInstances();

                foreach (ManagementObject board in managementCollection)
                {
                    if (MotherboardSerialNumber == "")
                    {
                        MotherboardSerialNumber = board.Properties["SerialNumber"].Value.ToString();
                        break;
                    }
                }

                long l_motherboardValue = 0;

                char[] chars = MotherboardSerialNumber.ToCharArray();

                foreach (char c in chars)
                {
                    // Character codes are summed, so a serial of "AB" contributes 65 + 66 = 131,
                    // and an empty serial contributes 0.
                    l_motherboardValue += Convert.ToInt64(c);
                }

                char[] trimChars = new char[] { '/', '\\', ':' };
                // A path root such as C:\ is trimmed to the bare letter C, so the WMI key below
                // can add its own colon.
                string driveLetter = Path.GetPathRoot(Assembly.GetCallingAssembly().Location).TrimEnd(trimChars);

                ManagementObject managementObject = new ManagementObject(@"win32_logicaldisk.deviceid=""" + driveLetter + @":""");
                managementObject.Get();
                string DriveId = managementObject["VolumeSerialNumber"].ToString();
                long l_driveValue = Convert.ToInt64(DriveId, 16);

                // With a volume serial of 1A2B (6699) and the 131 above, the sum 6830 is returned
                // as 1AAE.
                long HostID = l_driveValue + l_motherboardValue;

                return HostID.ToString("X", System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Per host ID identification.
        /// </summary>
        /// <param name="_hostId">The host ID to match with the current host.</param>
        /// <returns>True if the host ID matches with the machine.</returns>
        private static bool MatchCurrent(string _hostId)
        {
            string hostId = HostId.Current;
            return _hostId == hostId;
        }

    }
}
