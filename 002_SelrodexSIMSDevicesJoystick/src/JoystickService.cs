/*
 * Checks once a second for a DirectInput gamepad, falling back to a joystick-class device, and
 * keeps the last one found. When the found device changes or disappears, it rebuilds or clears the
 * device, raises the connection event and restarts or stops a background loop. That loop raises an
 * input-state event on each pass until its own token is cancelled. The timer thread and the loop
 * share the device field and the current token source. Each state combines DirectInput axes with
 * buttons from the first XInput controller when one is connected, or else from the DirectInput
 * buttons and hat.
 */
using System;
using System.Timers;
using System.Threading.Tasks;
using System.Threading;
using SharpDX.DirectInput;
using SharpDX.XInput;
using Selrodex.SIMS.DependencyInjection;
using Timer = System.Timers.Timer;

namespace Selrodex.SIMS.Devices.Joystick
{
    /// <summary>
    /// Joystick Service
    /// </summary>
    public class JoystickService : BaseApplicationService
    {
        /// <summary>
        /// Evenet triggered when Joystick Connection Status Changes
        /// </summary>
        public event EventHandler<JoystickConnectionEventArgs> OnJoystickConnection;

        /// <summary>
        /// Event triggered when Joystick Input is available
        /// </summary>
        public event EventHandler<JoystickInputStateEventArgs> OnJoystickInputState;

        /// <summary>
        /// Created in Start; used both to list devices and to build the Joystick object.
        /// </summary>
        private DirectInput m_DirectInput;
        /// <summary>
        /// Null means no device; IsConnected depends only on this field, and the input loop reads
        /// it on every pass.
        /// </summary>
        private SharpDX.DirectInput.Joystick m_Joystick;
        /// <summary>
        /// Instance GUID of the device in use, or Guid.Empty when there is none; it is compared
        /// with each scan result to detect a change.
        /// </summary>
        private Guid m_CurrentJoystick;
        /// <summary>
        /// Result of the latest scan only; it is reset to Guid.Empty at the start of every tick.
        /// </summary>
        private Guid m_JoystickGuid;
        /// <summary>
        /// Fires every 1000 ms and repeats because AutoReset is set in Start.
        /// </summary>
        private Timer m_PollTimer;


        /// <summary>
        /// Replaced by each PollJoystickInput call that starts a loop; cancelling it ends only the
        /// loop started with that source.
        /// </summary>
        private CancellationTokenSource m_JoystickCancellationTokenSource;
     
        private bool m_IsDualStick;
        private SingleStickDriveAlgorithms m_SelectedSingleStickAlgorithm = SingleStickDriveAlgorithms.Default;
        private  DualStickDriveAlgorithms m_SelectedDualStickAlgorithm = DualStickDriveAlgorithms.Power_and_Rotation;
        private JoystickChannels m_SelectedRightStickXAxis = JoystickChannels.X;
        /// <summary>
        /// Has no initializer, so it starts at JoystickChannels.X, the same as the X-axis setting.
        /// </summary>
        private JoystickChannels m_SelectedRightStickYAxis;

        /// <summary>
        /// A flag indicating if the stick is a Dual Stick
        /// </summary>
        public bool IsDualStick { 
            get => m_IsDualStick; 
            // The setters here and below only store the value; a change raises no event and does
            // not restart polling.
            set
            {
                if (m_IsDualStick != value)
                {
                    m_IsDualStick = value;
                   
                }
            }
        }

        /// <summary>
        /// Selected Single Stick Algorithm
        /// </summary>
        public SingleStickDriveAlgorithms SelectedSingleStickAlgorithm
        {
            get => m_SelectedSingleStickAlgorithm;
            set
            {
                if (m_SelectedSingleStickAlgorithm != value)
                {
                    m_SelectedSingleStickAlgorithm = value;
                }
            }
        }
        /// <summary>
        /// Selected Dual Stick Algorithm
        /// </summary>
        public DualStickDriveAlgorithms SelectedDualStickAlgorithm
        {
            get => m_SelectedDualStickAlgorithm;
            set
            {
                if (m_SelectedDualStickAlgorithm != value)
                {
                    m_SelectedDualStickAlgorithm = value;
                }
            }
        }

        /// <summary>
        /// Selected Right Stick 'X' Axis
        /// </summary>
        public JoystickChannels SelectedRightStickXAxis
        {
            get => m_SelectedRightStickXAxis;
            set
            {
                if (m_SelectedRightStickXAxis != value)
                {
                    m_SelectedRightStickXAxis = value;
                   
                }
            }
        }        /// <summary>
        /// Selected Right Stick 'Y' Axis
        /// </summary>
        public JoystickChannels SelectedRightStickYAxis
        {
            get => m_SelectedRightStickYAxis;
            set
            {
                if (m_SelectedRightStickYAxis != value)
                {
                    m_SelectedRightStickYAxis = value;
                }
            }
        }


        /// <summary>
        /// Constructor
        /// </summary>
        public JoystickService() : base()
        {
            // The timer runs as soon as the service is built; the first device check comes about
            // one second later, when the interval first elapses.
            this.Start();
        }

        /// <summary>
        /// Unload method
        /// </summary>
        public override void Unload()
        {
            // Stops the timer, detaches the handler and ends the reading loop before the base unload
            // so no device check or input event runs once the service is unloaded.
            m_PollTimer.Enabled = false;
            m_PollTimer.Elapsed -= CheckJoystickConnectionStatus;
            m_JoystickCancellationTokenSource.Cancel();
            base.Unload();
        }

        /// <summary>
        /// Start DirectInput
        /// </summary>
        public void Start()
        {
            // Created already cancelled, so the Cancel calls in the connection check and in Unload
            // have an object to act on before any loop has started; cancelling it again does
            // nothing.
            m_JoystickCancellationTokenSource = new CancellationTokenSource();
            m_JoystickCancellationTokenSource.Cancel();
            m_DirectInput = new DirectInput();
            m_PollTimer = new Timer(1000);
            m_PollTimer.Elapsed += CheckJoystickConnectionStatus;
            m_PollTimer.AutoReset = true;
            m_PollTimer.Enabled = true;
        }


        /// <summary>
        /// Runs on each timer tick: it scans gamepads first, then joysticks, and acts only when the
        /// found GUID differs from the one in use.
        /// </summary>
        private void CheckJoystickConnectionStatus(object _sender, EventArgs _e)
        {
            m_JoystickGuid = Guid.Empty;

            // Every match overwrites the last, so with two gamepads the one listed last is used.
            foreach (var deviceInstance in m_DirectInput.GetDevices(SharpDX.DirectInput.DeviceType.Gamepad, DeviceEnumerationFlags.AllDevices))
            {
                m_JoystickGuid = deviceInstance.InstanceGuid;
                   
            }


            // Joystick-class devices are considered only when no gamepad was found on this tick.
            if (m_JoystickGuid == Guid.Empty)
            {
                foreach (var deviceInstance in m_DirectInput.GetDevices(SharpDX.DirectInput.DeviceType.Joystick, DeviceEnumerationFlags.AllDevices))
                {
                    m_JoystickGuid = deviceInstance.InstanceGuid;
                }
            }

            if (m_JoystickGuid != Guid.Empty)
            {
                // If the same GUID was found on the last tick, nothing happens and the running
                // loop continues.
                if (m_CurrentJoystick == Guid.Empty || m_CurrentJoystick != m_JoystickGuid)
                {
                    m_CurrentJoystick = m_JoystickGuid;
                    // The device is set before the event, so handlers see IsConnected as true.
                    m_Joystick = new SharpDX.DirectInput.Joystick(m_DirectInput, m_JoystickGuid);

                    OnJoystickConnection?.Invoke(this,new JoystickConnectionEventArgs(this.IsConnected));
                    // Ends the old loop before PollJoystickInput installs a new source; without
                    // this, two loops would raise input events side by side.
                    m_JoystickCancellationTokenSource.Cancel();
                    this.PollJoystickInput();
                   

                }
            } else
            {
                // A disconnection is reported once, on the first tick that finds nothing after a
                // device was in use.
                if (m_CurrentJoystick != Guid.Empty)
                {
                    m_CurrentJoystick = Guid.Empty;
                    // Cleared before the event, so handlers see IsConnected as false and
                    // GetJoystickState returns Default.
                    m_Joystick = null;
                    OnJoystickConnection?.Invoke(this, new JoystickConnectionEventArgs(this.IsConnected));
                    m_JoystickCancellationTokenSource.Cancel();
                }
            
            }
        }

        /// <summary>
        /// Starts an input loop when a device is set; otherwise it cancels whatever source the
        /// field holds.
        /// </summary>
        public void PollJoystickInput()
        {
            if (this.IsConnected)
            {
                // The loop captures this local source, so it keeps checking its own token even
                // after a later call replaces the field.
                var tokenSource = new CancellationTokenSource();
                m_JoystickCancellationTokenSource = tokenSource;
                // With an async lambda, StartNew returns as soon as the first await is reached
                // while the loop carries on in the background. The token only stops a task that
                // has not started yet; a running loop ends through the while check.
                Task.Factory.StartNew(async () =>
                {
                    while (!tokenSource.IsCancellationRequested)
                    {
                        // Handlers run on the loop's background thread and receive a fresh state
                        // on every pass.
                        OnJoystickInputState?.Invoke(this,new JoystickInputStateEventArgs(this.GetJoystickState()));
                        // This yields between passes; the real gap depends on the system timer
                        // resolution and can be well over one millisecond.
                        await Task.Delay(1);
                    }

                }, tokenSource.Token);
            } else
            {
                m_JoystickCancellationTokenSource.Cancel();
            }
        }


        /// <summary>
        /// Reads the DirectInput axes and builds the buttons from XInput or from DirectInput.
        /// Without a device, or on any failure, it returns Default.
        /// </summary>
        public JoystickState GetJoystickState()
        {
            if (m_Joystick != null)
            {
                try
                {
                    // The device is acquired again on every read before its state is fetched.
                    m_Joystick.Acquire();
                    var state = m_Joystick.GetCurrentState();
                    var info = m_Joystick.Information;
                    // The first XInput controller is checked on every call, whichever DirectInput
                    // device is in use; the axes always come from DirectInput.
                    var controller = new Controller(UserIndex.One);
                    Gamepad gamepad = new Gamepad();
                    JoystickType type;

                    if (controller.IsConnected)
                    {
                        type = JoystickType.X;
                        gamepad = controller.GetState().Gamepad;
                    } else
                    {
                        type = JoystickType.Direct;
                        // When no XInput controller is connected, the buttons and hat are
                        // translated by PopulateButtonStatus.
                        gamepad = PopulateButtonStatus(state);
                    }

                    var joyInputState = new JoystickState
                    {
                        Type = type,
                        Name = info.InstanceName,
                        X = state.X,
                        Y = state.Y,
                        Z = state.Z,
                        RotationX = state.RotationX,
                        RotationY = state.RotationY,
                        RotationZ = state.RotationZ,
                        Gamepad = gamepad,
                    };

                    return joyInputState;
                    
                }
                catch(Exception _e)
                {
                    // Any exception while acquiring or reading gives Default: every axis at 32767,
                    // Type None and a null name.
                    return JoystickState.Default;
                }
            }

            return JoystickState.Default;
        }

        /// <summary>
        /// Populates the Buttons on the Emulated GAMEPAD State.
        /// Maps 12 Buttons on the joystick to the 15 Buttons on the Xbox Controller.
        /// </summary>
        /// <param name="_state">Joystick State</param>
        /// <returns>Gamepad State</returns>
        private Gamepad PopulateButtonStatus(SharpDX.DirectInput.JoystickState _state)
        {
            // Starts with no buttons pressed and both triggers at 0; each pressed input ORs in its
            // flag.
            Gamepad gamepad = new Gamepad();
            //X Button Mapping
            if (_state.Buttons[0])
            {
                // Index 0 maps to X and index 1 to A, so the order is X, A, B, Y.
                gamepad.Buttons |= GamepadButtonFlags.X;
            }
            //A Button Mapping
            if (_state.Buttons[1])
            {
                gamepad.Buttons |= GamepadButtonFlags.A;
            }
            //B Button Mapping
            if (_state.Buttons[2])
            {
                gamepad.Buttons |= GamepadButtonFlags.B;
            }
            //Y Button Mapping
            if (_state.Buttons[3])
            {
                gamepad.Buttons |= GamepadButtonFlags.Y;
            }
            //Left Bumper Mapping
            if (_state.Buttons[4])
            {
                gamepad.Buttons |= GamepadButtonFlags.LeftShoulder;
            }
            //Right Bumper Mapping
            if (_state.Buttons[5])
            {
                gamepad.Buttons |= GamepadButtonFlags.RightShoulder;
            }
            //Left Trigger Mapping
            if (_state.Buttons[6])
            {
                // Buttons 6 and 7 act as digital triggers: the value is either full 255 or stays
                // 0.
                gamepad.LeftTrigger = 255;
            }
            //Right Trigger Mapping
            if (_state.Buttons[7])
            {
                gamepad.RightTrigger = 255;
            }
            //Select Button Mapping
            if (_state.Buttons[8])
            {
                gamepad.Buttons |= GamepadButtonFlags.Back;
            }
            //Start Button Mapping
            if (_state.Buttons[9])
            {
                gamepad.Buttons |= GamepadButtonFlags.Start;
            }
            //Left Stick Button Mapping
            if (_state.Buttons[10])
            {
                gamepad.Buttons |= GamepadButtonFlags.LeftThumb;
            }
            //Right Stick Button Mapping
            if (_state.Buttons[11])
            {
                gamepad.Buttons |= GamepadButtonFlags.RightThumb;
            }
            ///
            /// Map D-pad Buttons on the joystick "Point of Viewer Controllers" to the XInput Description.
            /// 

            //Up Button
            if (_state.PointOfViewControllers[0] == 0)
            {
                // Hat values are hundredths of a degree clockwise from up: 0 is up, 9000 right,
                // 18000 down and 27000 left. Only these exact values and the 4500-step diagonals
                // below set flags, so a centred hat or any other angle sets none.
                gamepad.Buttons |= GamepadButtonFlags.DPadUp;
            }
            //Down Button
            if (_state.PointOfViewControllers[0] == 18000)
            {
                gamepad.Buttons |= GamepadButtonFlags.DPadDown;
            }
            //Left Button
            if (_state.PointOfViewControllers[0] == 27000)
            {
                gamepad.Buttons |= GamepadButtonFlags.DPadLeft;
            }
            //Right Button
            if (_state.PointOfViewControllers[0] == 9000)
            {
                gamepad.Buttons |= GamepadButtonFlags.DPadRight;
            }

            //Up Right Diagional Button
            if (_state.PointOfViewControllers[0] == 4500)
            {
                // A diagonal sets both neighbouring flags; for example, 4500 gives DPadUp and
                // DPadRight.
                gamepad.Buttons |= GamepadButtonFlags.DPadUp | GamepadButtonFlags.DPadRight;
            }
            //Up Left Diagional Button
            if (_state.PointOfViewControllers[0] == 31500)
            {
                gamepad.Buttons |= GamepadButtonFlags.DPadUp | GamepadButtonFlags.DPadLeft;
            }
            //Down Right Diagional Button
            if (_state.PointOfViewControllers[0] == 13500)
            {
                gamepad.Buttons |= GamepadButtonFlags.DPadDown | GamepadButtonFlags.DPadRight;
            }
            //Down Left Diagional Button
            if (_state.PointOfViewControllers[0] == 22500)
            {
                gamepad.Buttons |= GamepadButtonFlags.DPadDown | GamepadButtonFlags.DPadLeft;
            }

            return gamepad;
        }

        /// <summary>
        /// Flag indicates is a joystick is connected
        /// </summary>
        public bool IsConnected { get => m_Joystick != null; }
    }
}
