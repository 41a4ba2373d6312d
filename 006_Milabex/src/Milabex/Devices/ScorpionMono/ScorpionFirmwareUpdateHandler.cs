/*
 * Checks a firmware package against the supplied hash and, only if it matches, extracts it into a
 * Firmware folder under the application base directory.
 */
using Milabex.Devices.Common;
using Milabex.Devices.Common.Firmware;
using System;
using System.Collections.Generic;

namespace Milabex.Devices.ScorpionMono
{
	public class ScorpionFirmwareUpdateHandler : BaseFirmwareUpdateHandler
	{

		#region Definitions
		public const string FIRMWARE_EXTRACTION_FOLDER = "Firmware";
		#endregion

		#region Methodss
		/// <summary>
		/// Perform the firmware upgrade
		/// </summary>
		/// <param name="_firmwarePackage"></param>
		/// <param name="_firmwareVersions"></param>
		/// <param name="_hashCode"></param>
		/// <returns></returns>
		public override FirmwareUpdateResult UpdateFirmware(byte[] _firmwarePackage, IEnumerable<DeviceFirmwareVersion> _firmwareVersions, byte[] _hashCode)
		{
			// On a hash mismatch nothing is extracted, and the caller gets Success false with a
			// message.
			if (!ValidatePackageHash(_firmwarePackage, _hashCode))
			{
				Console.WriteLine("Failed to validate update package");
				return new FirmwareUpdateResult
				{
					Success = false,
					ErrorMessage = "Unable to validate package hash"
				};
			}
			string firmwareFolder = string.Format("{0}/{1}", AppDomain.CurrentDomain.BaseDirectory, FIRMWARE_EXTRACTION_FOLDER);
			// Success is reported once extraction returns; an exception thrown from it reaches the
			// caller uncaught.
			ExtractFirmwarePackage(_firmwarePackage, _hashCode, _firmwareVersions, firmwareFolder);
			
			return new FirmwareUpdateResult
			{
				Success = true
			};
		}
		#endregion
	}
}
