/*
 * Lists the two dual-stick drive choices that the joystick service stores.
 */
namespace Selrodex.SIMS.Devices.Joystick
{
    public enum DualStickDriveAlgorithms
    {
        Power_and_Rotation,

        Direct_Motor_Drive
    }
}
