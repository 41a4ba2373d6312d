// Stand-in for SharpDX.XInput (Controller, UserIndex, State, Gamepad, GamepadButtonFlags): an
// XInput controller in slot One while the state file (StandInState.cs) has an "XInput" line.
using System;
using SharpDX.DirectInput;

namespace SharpDX.XInput
{
    public enum UserIndex
    {
        One = 0
    }

    [Flags]
    public enum GamepadButtonFlags : short
    {
        None = 0,
        DPadUp = 1,
        DPadDown = 2,
        DPadLeft = 4,
        DPadRight = 8,
        Start = 16,
        Back = 32,
        LeftThumb = 64,
        RightThumb = 128,
        LeftShoulder = 256,
        RightShoulder = 512,
        A = 4096,
        B = 8192,
        X = 16384,
        Y = -32768
    }

    /// <summary>
    /// Unlike SharpDX's Gamepad, this has no thumbstick axes: only buttons and triggers.
    /// </summary>
    public struct Gamepad
    {
        public GamepadButtonFlags Buttons;
        public byte LeftTrigger;
        public byte RightTrigger;
    }

    public struct State
    {
        public Gamepad Gamepad;
    }

    public class Controller
    {
        private readonly UserIndex m_UserIndex;

        public Controller(UserIndex _userIndex)
        {
            m_UserIndex = _userIndex;
        }

        public bool IsConnected
        {
            // Only slot One can connect, and only while the state file has an XInput line.
            get { return m_UserIndex == UserIndex.One && StandInState.Read().ContainsKey("XInput"); }
        }

        public State GetState()
        {
            var values = StandInState.Read();
            if (!IsConnected)
            {
                throw new InvalidOperationException("Controller not connected");
            }
            var gamepad = new Gamepad
            {
                LeftTrigger = (byte)StandInState.Number(values, "LeftTrigger", 0),
                RightTrigger = (byte)StandInState.Number(values, "RightTrigger", 0),
            };
            foreach (var button in StandInState.Text(values, "XInput", "").Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                gamepad.Buttons |= (GamepadButtonFlags)Enum.Parse(typeof(GamepadButtonFlags), button, true);
            }
            return new State { Gamepad = gamepad };
        }
    }
}
