/*
 * Numbers device commands by range. Session control is below 100, parameters and calibration start
 * at 100, A-scan is at 200 and MFL at 300. Cart probe control uses 400 and the 500s, stop is 599,
 * then come calibration readout, information and firmware update.
 */
namespace Milabex.Devices
{
    public enum DeviceCommandType
    {
        // Global Commands
        RequestHeartbeat = 1,
        InitialiseDevice = 2,
        ResetDevice = 3,
        ShutdownDevice = 4,
        DeviceAttached = 5,                
        SetDeviceParameter = 100,
        SetDeviceParameters = 101,
        SetDeviceCalibration = 102,
        BeginAScanAcquisition = 200,
        EndAScanAcquisition = 201,
        PauseAScanAcquisition = 202,
        ResumeAScanAcquisition = 203,

        BeginMFLScanAquisition = 300,
        EndMFLScanAquisition = 301,

        // Cart Probe
        RequestControlGroupState = 400,
        SetDeviceOrientationAbsolute = 500,
        SetDeviceOrientationRelative = 501,
        SetDevicePositionAbsolute = 502,
        SetDevicePositionRelative = 503,
        ResetLocation = 504,
        SetMotorSpeeds = 505,
        SetJoystickPosition = 506,
        SetDeviceProbePosition = 507,
        ResetEncoders = 508,
        SetLedState = 509,

        // Immediate Commands
        StopDevice = 599,

        // Calibration Commands
        GetDeviceCalibration = 600,

        GetDeviceInformation = 700,
        UpdateFirmware = 800,

        // Names used by the robot's device
        Initialise = InitialiseDevice,
        Shutdown = ShutdownDevice,
        SetJoystickDrive = SetJoystickPosition,
        ResetDevicePosition = ResetEncoders
    }
}
