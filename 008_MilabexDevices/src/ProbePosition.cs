/*
 * Two probe positions; Raised and Start alias Up, Lowered and End alias Down.
 */
namespace Milabex.Devices
{
    public enum ProbePosition
    {
        Up,
        Down,
        Raised = Up,
        Start = Up,
        Lowered = Down,
        End = Down
    }
}
