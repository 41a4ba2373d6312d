/*
 * Lists LED display modes: solid, blinking, flashing, panic and strobe.
 */
namespace Milabex.Devices
{    
    public enum LEDMode
    {
        Solid = 0,
        BlinkFast = 1,
        BlinkSlow = 2,
        FlashFast = 3,
        FlashSlow = 4,
        Panic = 5,
        Strobe = 6
    }
}
