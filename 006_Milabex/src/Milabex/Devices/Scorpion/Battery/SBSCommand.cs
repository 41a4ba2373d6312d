/*
 * Each value is the one-byte Smart Battery Data command code sent over SMBus to read or set that
 * battery register. Codes 0x00 to 0x1C carry word-sized data and 0x20 to 0x22 carry strings.
 * Several names match SBSBatteryState properties.
 */
namespace Milabex.Devices.Scorpion.Battery
{
    /// <summary>
    /// https://en.wikipedia.org/wiki/Smart_battery#Communications
    /// https://en.wikipedia.org/wiki/System_Management_Bus
    /// In-depth description of commands http://sbs-forum.org/specs/sbdat110.pdf
    /// </summary>
    public enum SBSCommand
    {
        // Mode and temperature
        ManufacturerAccess = 0x00,

        RemainingCapacityAlarm = 0x01,

        RemainingTimeAlarm = 0x02,

        BatteryMode = 0x03,

        AtRate = 0x04,

        AtRateTimeToFault = 0x05,

        AtRateTimeToEmpty = 0x06,

        AtRateOK = 0x07,

        Temperature = 0x08,

        Voltage = 0x09,

        Current = 0x0A,

        AverageCurrent = 0x0B,

        MaxError = 0x0C,

        RelativeStateOfCharge = 0x0D,

        AbsoluteStateOfCharge = 0x0E,

        RemainingCapacity = 0x0F,

        FullChargeCapacity = 0x10,

        RunTimeToEmpty = 0x11,

        AverageTimeToEmpty = 0x12,

        AverageTimeToFull = 0x13,

        ChargingCurrent = 0x14,

        ChargingVoltage = 0x15,

        BatteryStatus = 0x16,

        CycleCount = 0x17,

        DesignCapacity = 0x18,

        DesignVoltage = 0x19,

        SpecificationInfo = 0x1A,

        ManufactureDate = 0x1B,

        SerialNumber = 0x1C,

        // String
        ManufacturerName = 0x20,

        /// <summary>
        /// The string commands start at 0x20, so this enum defines no codes between 0x1C and 0x20.
        /// </summary>
        DeviceName = 0x21,

        DeviceChemistry = 0x22
    }
}
