/*
 * Scan speed values, each equal to encoder CPR times the gearbox reduction.
 */
namespace ZENRITIX.UTLite.Devices
{
    public enum ScorpionScanSpeed
    {
        Slow = 40, // 10 CPR*4to1reductor
        Medium = 85, // 20 CPR*4.25to1reductor
        Fast = 200 // 20 CPR*10to1reductor
    }
}
