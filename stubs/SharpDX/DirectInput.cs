// Stand-in for SharpDX.DirectInput (DirectInput, DeviceInstance, DeviceType,
// DeviceEnumerationFlags, Joystick, JoystickState): reports the device of the state file
// (StandInState.cs).
using System;
using System.Collections.Generic;

namespace SharpDX.DirectInput
{
    /// <summary>
    /// Reads the state file on every call instead of real hardware, so a change to that file shows
    /// at the next query.
    /// </summary>
    public enum DeviceType
    {
        Joystick = 20,
        Gamepad = 21
    }

    [Flags]
    public enum DeviceEnumerationFlags
    {
        AllDevices = 0
    }

    public class DeviceInstance
    {
        public Guid InstanceGuid { get; internal set; }

        public string InstanceName { get; internal set; }

        internal DeviceType Type { get; set; }
    }

    public class DirectInput
    {
        /// <summary>
        /// The attached devices of the given type.
        /// </summary>
        public IList<DeviceInstance> GetDevices(DeviceType _deviceType, DeviceEnumerationFlags _flags)
        {
            var devices = new List<DeviceInstance>();
            // Lists at most one device, the one the state file names, and ignores _flags.
            var device = StandInState.Device(StandInState.Read());
            if (device != null && device.Type == _deviceType)
            {
                devices.Add(device);
            }
            return devices;
        }
    }

    public class JoystickState
    {
        public int X, Y, Z, RotationX, RotationY, RotationZ;

        public bool[] Buttons = new bool[128];

        public int[] PointOfViewControllers = { -1, -1, -1, -1 };
    }

    public class Joystick
    {
        private readonly Guid m_InstanceGuid;
        private bool m_Acquired;

        public Joystick(DirectInput _directInput, Guid _instanceGuid)
        {
            m_InstanceGuid = _instanceGuid;
        }

        /// <summary>
        /// Fails, as DirectInput does, once the device is no longer attached.
        /// </summary>
        public void Acquire()
        {
            Attached(StandInState.Read());
            m_Acquired = true;
        }

        public DeviceInstance Information
        {
            get { return Attached(StandInState.Read()); }
        }

        public JoystickState GetCurrentState()
        {
            var values = StandInState.Read();
            Attached(values);
            if (!m_Acquired)
            {
                throw new InvalidOperationException("Device not acquired");
            }
            var state = new JoystickState
            {
                X = StandInState.Number(values, "X", 0),
                Y = StandInState.Number(values, "Y", 0),
                Z = StandInState.Number(values, "Z", 0),
                RotationX = StandInState.Number(values, "RotationX", 0),
                RotationY = StandInState.Number(values, "RotationY", 0),
                RotationZ = StandInState.Number(values, "RotationZ", 0),
            };
            state.PointOfViewControllers[0] = StandInState.Number(values, "POV", -1);
            foreach (var index in StandInState.Text(values, "Buttons", "").Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                state.Buttons[int.Parse(index)] = true;
            }
            return state;
        }

        private DeviceInstance Attached(Dictionary<string, string> _values)
        {
            var device = StandInState.Device(_values);
            if (device == null || device.InstanceGuid != m_InstanceGuid)
            {
                // Thrown as InvalidOperationException here, where SharpDX reports a lost or
                // unacquired device as SharpDXException.
                throw new InvalidOperationException("Input lost");
            }
            return device;
        }
    }
}
