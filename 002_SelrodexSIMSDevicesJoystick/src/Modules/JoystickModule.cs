using Autofac;

namespace Selrodex.SIMS.Devices.Joystick.Modules
{
    /// <summary>
    /// Autofac Module responsible for Registering the Joystick Service
    /// </summary>
    public class JoystickModule : Module
    {
        /// <summary>
        /// Load Method
        /// </summary>
        /// <param name="builder">Container Builder</param>
        protected override void Load(ContainerBuilder builder)
        {
            //Register the Joystick Service
            builder.RegisterType<JoystickService>().AsImplementedInterfaces().SingleInstance();

            // The service is built once per container, and because its constructor starts polling,
            // that happens when it is first resolved.
            base.Load(builder);
        }
    }
}
