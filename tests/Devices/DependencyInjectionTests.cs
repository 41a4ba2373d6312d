/*
 * Builds an Autofac container from a public container and DeviceManagerModule, as a host would. It
 * checks that one service answers to both interfaces and that named lookups resolve through
 * AutofacPublicContainer. Loading the service must start the shared initiator. The test joins the
 * controller-ports collection, so it never runs beside another test that opens those ports.
 */
using System;
using Autofac;
using Milabex.Devices;
using Milabex.Devices.Common;
using Milabex.Devices.Windows;
using Selrodex.Core;
using Selrodex.SIMS.DependencyInjection;
using Selrodex.SIMS.DependencyInjection.Extensions;
using Selrodex.SIMS.DeviceManager.Modules;
using Selrodex.SIMS.Server.Autofac;
using Xunit;

namespace Tests.Devices
{
    [Collection(ControllerPorts.Name)]
    public class DependencyInjectionTests
    {
        [Fact]
        public void AHostBuildsTheDeviceManagerFromThePublicContainerAndModule()
        {
            var initiator = new UdpSessionInitiator();
            var publicContainer = new PublicContainer();
            // The token is kept so the object can be unregistered before disposal.
            var token = publicContainer.RegisterObject("Sessions", "", typeof(ISessionInitiator), initiator);
            var builder = new ContainerBuilder();
            builder.InjectPublicContainer(publicContainer);
            builder.RegisterModule<DeviceManagerModule>();
            // The named registration is what ConnectToObject finds under "Sessions".
            builder.RegisterInstance(initiator).Named<ISessionInitiator>("Sessions");

            using (var container = builder.Build())
            {
                var service = container.Resolve<IApplicationService>();
                var named = new AutofacPublicContainer(container);

                // One instance serves both IApplicationService and IDeviceManagerService.
                Assert.Same(service, container.Resolve<IDeviceManagerService>());
                Assert.Same(publicContainer, container.Resolve<IPublicContainer>());
                Assert.Same(initiator, named.ConnectToObject<ISessionInitiator>("Sessions"));
                // An unknown name gives null instead of throwing.
                Assert.Null(named.ConnectToObject<ISessionInitiator>("Other"));
                service.Load();
                try
                {
                    // Load has already started the initiator, so starting it again throws with
                    // this message.
                    Assert.Equal("SessionInitiator already running", Assert.Throws<Exception>(() => initiator.Start()).Message);
                }
                finally
                {
                    service.Unload();
                    // The container disposes the public container, which refuses while objects are registered
                    publicContainer.UnregisterObject(token);
                }
            }
        }
    }
}
