/*
 * Registers DeviceManagerService with Autofac as one shared instance under every interface it
 * implements.
 */
using Autofac;

namespace Selrodex.SIMS.DeviceManager.Modules
{
	public class DeviceManagerModule : Module
	{
		protected override void Load(ContainerBuilder builder)
		{
			builder.RegisterType<DeviceManagerService>().AsImplementedInterfaces().SingleInstance();
			base.Load(builder);
		}
	}
}
