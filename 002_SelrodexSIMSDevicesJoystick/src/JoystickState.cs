using System;
using SharpDX.XInput;

namespace Selrodex.SIMS.Devices.Joystick
{
    /// <summary>
    /// Joystick State, that closely mimics that of a Gamepad but to accomodate different controllers
    /// (generic ones versus ones from Microsoft).
    /// </summary>
    public struct JoystickState
    {
        /// <summary>
        /// Joystick Type
        /// </summary>
        public JoystickType Type;
        /// <summary>
        /// Joystick Name
        /// </summary>
        public string Name;

        //
        // Summary:
        //     X axis position of the main joystick or emitted by the joystick's driver.
        public int X;
        //
        // Summary:
        //     Y axis position of the main joystick or emitted by the joystick's driver.
        public int Y;
        //
        // Summary:
        //     Z axis position of the main joystick or emitted by the joystick's driver.
        public int Z;

        //
        // Summary:
        //     Rotation (Xr) around the X axis emitted by the joystick's driver (or Rotation
        //     emitted by Consumer Control Devices).
        public int RotationX;
        //
        // Summary:
        //     Rotation (Yr) around the Y axis emitted by the joystick's driver.
        public int RotationY;
        //
        // Summary:
        //     Rotation (Zr) around the Z axis emitted by the joystick's driver.
        public int RotationZ;

        //
        // Summary:
        //     Gamepad (emulated by XInput library)
        public Gamepad Gamepad;


        /// <summary>
        /// This is the middle of the 0 to 65535 axis range, so the default state reads as a stick
        /// at rest.
        /// </summary>
        private const int CENTER = 32767;

        /// <summary>
        /// Default
        /// </summary>
        public static JoystickState Default
        {
            get
            {
                // Every axis is centred; the type is None and the name is null.
                return new JoystickState { X = CENTER, Y = CENTER, Z = CENTER, RotationX = CENTER, RotationY = CENTER, RotationZ = CENTER };
            }
        }

        /// <summary>
        /// Equal Operator Override
        /// </summary>
        /// <param name="_obj">Object of comparision</param>
        /// <returns>True, if objects are both JoystickState and values are the same.</returns>
        public override bool Equals(object _obj)
        {
            // Two states are equal when their X and Y match, whatever their other axes, buttons,
            // type or name.
            if (!(_obj is JoystickState))
            {
                return false;
            }

            JoystickState gps = (JoystickState)_obj;
            if ((gps.X == this.X) &&
                (gps.Y == this.Y))
            {
                return true;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // The hash depends on X and Y alone, so two states that are equal here share a hash.
            unchecked
            {
                return (X * 397) ^ Y;
            }
        }
    }
}
