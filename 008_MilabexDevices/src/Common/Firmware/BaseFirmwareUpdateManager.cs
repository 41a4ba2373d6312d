/*
 * Empty implementation of IFirmwareUpdateManager with only a parameterless constructor.
 */
namespace Milabex.Devices.Common.Firmware
{
	public class BaseFirmwareUpdateManager: IFirmwareUpdateManager
	{
		public BaseFirmwareUpdateManager ()
		{
		}
	}
}
