/*
 * Carries a firmware update's outcome: a success flag and error text.
 */
namespace Milabex.Devices.Common
{
    public struct FirmwareUpdateResult
    {
        public bool Success;
        public string ErrorMessage;
    }
}
