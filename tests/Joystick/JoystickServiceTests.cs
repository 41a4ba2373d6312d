/*
 * Drives JoystickService through a state file named by the SHARPDX_JOYSTICK_STATE environment
 * variable. Each test writes or deletes the file, then reads the service's connection and input
 * events from blocking queues that the event handlers fill. The constructor makes a fresh file
 * name and service for every test, and Dispose unloads the service and deletes the file. The
 * Joystick collection keeps these tests from running in parallel, since the environment variable
 * is shared by the whole process.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using Selrodex.SIMS.Devices.Joystick;
using SharpDX.XInput;
using Xunit;

namespace Tests.Joystick
{
    /// <summary>
    /// JoystickService over the SharpDX stand-in, whose device is the state file each test writes.
    /// </summary>
    [Collection("Joystick")]
    public class JoystickServiceTests : IDisposable
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(5);
        private readonly string m_file = Path.Combine(Path.GetTempPath(), "joystick-" + Guid.NewGuid().ToString("N") + ".state");
        private readonly JoystickService m_service;
        /// <summary>
        /// The service raises events on its own thread. These blocking queues let the test thread
        /// wait for them with a timeout.
        /// </summary>
        private readonly BlockingCollection<bool> m_connections = new BlockingCollection<bool>();
        private readonly BlockingCollection<JoystickState> m_inputs = new BlockingCollection<JoystickState>();

        public JoystickServiceTests()
        {
            // The variable is set before JoystickService is created, so the service can only see
            // this test's file.
            Environment.SetEnvironmentVariable("SHARPDX_JOYSTICK_STATE", m_file);
            m_service = new JoystickService();
            m_service.OnJoystickConnection += (_s, _e) => m_connections.Add(_e.Connected);
            m_service.OnJoystickInputState += (_s, _e) => m_inputs.Add(_e.JoystickState);
        }

        public void Dispose()
        {
            m_service.Unload();
            File.Delete(m_file);
        }

        /// <summary>
        /// Takes queued states and discards those that fail the match, until one matches or 5
        /// seconds pass. Each take waits at most 100 ms, so the deadline is checked even when
        /// nothing arrives. States left over from an earlier file content are skipped this way.
        /// </summary>
        private JoystickState NextInput(Func<JoystickState, bool> _match)
        {
            var deadline = DateTime.UtcNow + Timeout;
            JoystickState state;
            while (DateTime.UtcNow < deadline)
            {
                if (m_inputs.TryTake(out state, TimeSpan.FromMilliseconds(100)) && _match(state))
                {
                    return state;
                }
            }
            throw new TimeoutException("no matching input");
        }

        [Fact]
        public void AJoystickAppearingAndDisappearingIsAnnounced()
        {
            bool connected;
            // Writing the file makes a joystick appear, and deleting it makes it disappear. Each
            // change must produce one connection event with the matching flag.
            File.WriteAllLines(m_file, new[] { "device=Joystick", "name=Stick" });
            Assert.True(m_connections.TryTake(out connected, Timeout) && connected);
            File.Delete(m_file);
            Assert.True(m_connections.TryTake(out connected, Timeout) && !connected);
            Assert.False(m_service.IsConnected);
        }

        [Fact]
        public void InputUsesTheDirectInputButtonMapOrTheXInputController()
        {
            // The assertions below expect the Buttons and POV lines to come through the
            // DirectInput button map as A, Back and DPadRight.
            File.WriteAllLines(m_file, new[] { "device=Gamepad", "name=Pad", "X=100", "Y=200", "Z=300", "RotationX=400", "RotationY=500", "RotationZ=600", "Buttons=1 8", "POV=9000" });
            var state = NextInput(_s => _s.Type == JoystickType.Direct);
            Assert.Equal("Pad", state.Name);
            Assert.Equal(new[] { 100, 200, 300, 400, 500, 600 }, new[] { state.X, state.Y, state.Z, state.RotationX, state.RotationY, state.RotationZ });
            Assert.Equal(GamepadButtonFlags.A | GamepadButtonFlags.Back | GamepadButtonFlags.DPadRight, state.Gamepad.Buttons);

            // Adding an XInput line switches the state to JoystickType.X. The XInput buttons and
            // trigger then replace the mapped ones, while axes such as X still come from the file.
            File.WriteAllLines(m_file, new[] { "device=Gamepad", "name=Pad", "X=100", "Buttons=1 8", "POV=9000", "XInput=B Y", "LeftTrigger=10" });
            state = NextInput(_s => _s.Type == JoystickType.X);
            Assert.Equal(GamepadButtonFlags.B | GamepadButtonFlags.Y, state.Gamepad.Buttons);
            Assert.Equal(10, state.Gamepad.LeftTrigger);
            Assert.Equal(100, state.X);
            Assert.Equal(JoystickType.X, m_service.GetJoystickState().Type);
        }

        [Fact]
        public void UnloadEndsTheInputEvents()
        {
            File.WriteAllLines(m_file, new[] { "device=Gamepad" });
            NextInput(_s => _s.Type == JoystickType.Direct);
            m_service.Unload();
            // After Unload, a short pause lets in-flight events land and the queue is drained. A
            // further 300 ms with no new input shows polling has stopped.
            Thread.Sleep(100);
            while (m_inputs.TryTake(out _))
            {
            }
            Thread.Sleep(300);
            Assert.Equal(0, m_inputs.Count);
        }
    }
}
