/*
 * Lists LED colours numbered 0 to 7; Amber shares Yellow's 6.
 */
namespace Milabex.Devices
{        
    public enum LEDColour
    {
        Off = 0,
        Blue = 1,
        Green = 2,
        Cyan = 3,
        Red = 4,
        Magenta = 5,
        Yellow = 6,
        White = 7,
        Amber = Yellow
    }
}
