namespace Milabex.Devices.Common.Firmware
{
    /// <summary>
    /// Marks a firmware update manager; BaseFirmwareUpdateManager implements it and no member is called.
    /// </summary>
    public interface IFirmwareUpdateManager
    {
    }
}
