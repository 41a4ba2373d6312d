/*
 * Returns one axis value from a JoystickState, chosen by a JoystickChannels value, so callers can
 * pick an axis by setting.
 */
namespace Selrodex.SIMS.Devices.Joystick
{
    public class JoystickUtils 
    {
        public static int GetJoystickChannel (JoystickState _joystickState, JoystickChannels _stickAxis)
        {
            switch (_stickAxis)
            {
                case JoystickChannels.X:
                    return _joystickState.X;
                case JoystickChannels.Y:
                    return _joystickState.Y;
                case JoystickChannels.Z:
                    return _joystickState.Z;
                case JoystickChannels.RotationX:
                    return _joystickState.RotationX;
                case JoystickChannels.RotationY:
                    return _joystickState.RotationY;
                case JoystickChannels.RotationZ:
                    return _joystickState.RotationZ;
            }

            // This is reached only for a value outside the six named channels. It returns 0, not
            // the centre value 32767 that Default uses.
            return 0;

        }
    }
}
