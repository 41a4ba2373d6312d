using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Autofac;
using Milabex.Devices;
using Milabex.Devices.DeviceMessages;
using Milabex.Devices.Windows;
using Selrodex.SIMS.DependencyInjection;
using Selrodex.SIMS.DeviceManager;
using Selrodex.SIMS.DeviceManager.Modules;
using Selrodex.SIMS.Devices.Joystick;
using Selrodex.SIMS.Devices.Joystick.Modules;

namespace SimsHost
{
    /// <summary>
    /// Does a SIMS host's part for the device manager (009) and joystick (002) modules: builds the
    /// container, loads every IApplicationService, prints device sessions and joystick connections
    /// and input as they happen, and unloads them when stopped (Ctrl+C).
    /// </summary>
    public static class Program
    {
        public static void Main(string[] _args)
        {
            using (var container = BuildContainer())
            {
                var services = Load(container, _args.Length > 0 ? _args[0] : "127.0.0.1");
                Watch(services);

                var stopped = new ManualResetEvent(false);
                Console.CancelKeyPress += (_sender, _e) =>
                {
                    _e.Cancel = true;
                    stopped.Set();
                };
                stopped.WaitOne();
                Unload(services);
            }
        }

        /// <summary>
        /// Both modules, and the session initiator that no module registers.
        /// </summary>
        public static IContainer BuildContainer()
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule<DeviceManagerModule>();
            builder.RegisterModule<JoystickModule>();
            builder.RegisterType<UdpSessionInitiator>().As<ISessionInitiator>().SingleInstance();
            return builder.Build();
        }

        /// <summary>
        /// A service that takes an address is loaded with it, and only with it.
        /// </summary>
        public static List<IApplicationService> Load(IContainer _container, string _address)
        {
            var services = _container.Resolve<IEnumerable<IApplicationService>>().ToList();
            foreach (var service in services)
            {
                var manualIP = service as IApplicationServiceManualIP;
                if (manualIP != null)
                {
                    manualIP.Load(_address);
                }
                else
                {
                    service.Load();
                }
                Console.WriteLine("Loaded {0}", service.GetType().Name);
            }
            return services;
        }

        /// <summary>
        /// Prints device sessions and joystick connections, and joystick input when it changes.
        /// </summary>
        public static void Watch(IEnumerable<IApplicationService> _services)
        {
            foreach (var deviceManager in _services.OfType<DeviceManagerService>())
            {
                deviceManager.MessageBroker.Subscribe(DeviceMessageType.DeviceConnected, (_sessionId, _message) =>
                    Console.WriteLine("Device session {0}: {1} connected", _sessionId, ((DeviceConnectedMessage)_message).DeviceSpecification?.DeviceName));
                deviceManager.DeviceManager.DeviceSessionLost += (_sender, _e) =>
                    Console.WriteLine("Device session {0} lost", _e.SessionId);
            }
            foreach (var joystick in _services.OfType<JoystickService>())
            {
                string last = null;
                joystick.OnJoystickConnection += (_sender, _e) =>
                    Console.WriteLine("Joystick {0}", _e.Connected ? "connected" : "disconnected");
                joystick.OnJoystickInputState += (_sender, _e) =>
                {
                    var state = _e.JoystickState;
                    string text = string.Format("Joystick {0} '{1}': X={2} Y={3} Z={4} Rx={5} Ry={6} Rz={7} buttons={8} triggers={9}/{10}",
                        state.Type, state.Name, state.X, state.Y, state.Z, state.RotationX, state.RotationY, state.RotationZ,
                        state.Gamepad.Buttons, state.Gamepad.LeftTrigger, state.Gamepad.RightTrigger);
                    if (Interlocked.Exchange(ref last, text) != text)
                    {
                        Console.WriteLine(text);
                    }
                };
            }
        }

        public static void Unload(IEnumerable<IApplicationService> _services)
        {
            foreach (var service in _services)
            {
                service.Unload();
                Console.WriteLine("Unloaded {0}", service.GetType().Name);
            }
        }
    }
}
