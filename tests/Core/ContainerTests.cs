/*
 * Checks the object container types of Selrodex.Core: a child PublicContainer finding objects
 * registered on its parent and calling release handlers on unregister, rejection of bad
 * registrations and of disposing with live ones, a PublicContainerConnector rebinding a field when
 * its container is swapped, a service locator that builds lazily, and a RegistrationManager that
 * holds registrations back while initializing. Each fact builds its own objects, so the facts
 * share no state.
 */
using System;
using System.Collections.Generic;
using Selrodex.Core;
using Xunit;

namespace Tests.Core
{
    /// <summary>
    /// Registrations are made under this interface type; Greeter implements it, so registering
    /// under the class itself can be shown to fail.
    /// </summary>
    public interface IGreeter { string Name { get; } }

    public class Greeter : IGreeter { public string Name { get; set; } }

    /// <summary>Public object container, its connector, the service locator and the registration list.</summary>
    public class ContainerTests
    {
        [Fact]
        public void ContainerFindsObjectsThroughTheParentAndNotifiesOnRelease()
        {
            var root = new PublicContainer();
            var child = new PublicContainer(root);
            var greeter = new Greeter { Name = "a" };
            // The returned token is what later unregisters the object; the empty second argument
            // is used throughout.
            var token = root.RegisterObject("greeter", "", typeof(IGreeter), greeter);

            // Starting from an invalid token lets the final comparison prove the release handler
            // actually ran and received the connection token.
            Token released = Token.CreateInvalid();
            var info = child.ConnectToObject<IGreeter>("greeter", "", _t => released = _t);
            Assert.Same(greeter, info.Instance);
            Assert.Same(greeter, child.ConnectToObjectOrThrow<IGreeter>("greeter"));
            // An unknown name gives null from ConnectToObject but
            // MissingPublicContainerObjectException from the OrThrow form.
            Assert.Null(child.ConnectToObject<IGreeter>("other"));
            Assert.Throws<MissingPublicContainerObjectException>(() => child.ConnectToObjectOrThrow<IGreeter>("other"));

            // Unregistering through the child removes the object held by root and calls each
            // connection's release handler with its connection token.
            child.UnregisterObject(token);
            Assert.Equal(info.ConnectionToken, released);
            Assert.Null(root.ConnectToObject<IGreeter>("greeter"));
            // A second unregister with the same token throws PublicContainerException.
            Assert.Throws<PublicContainerException>(() => root.UnregisterObject(token));
        }

        [Fact]
        public void ReleaseHandlerMayDisconnectWhileTheObjectIsUnregistered()
        {
            var container = new PublicContainer();
            var token = container.RegisterObject("greeter", "", typeof(IGreeter), new Greeter());
            RequestedObjectInfo<IGreeter> first = null, second = null;
            // Each release handler disconnects its own connection while UnregisterObject is still
            // notifying, which must not throw; first and second are assigned before either handler
            // can run, because handlers run only on unregister.
            first = container.ConnectToObject<IGreeter>("greeter", "", _t => container.DisconnectFromObject(first.ConnectionToken));
            second = container.ConnectToObject<IGreeter>("greeter", "", _t => container.DisconnectFromObject(second.ConnectionToken));

            container.UnregisterObject(token);

            Assert.Null(container.ConnectToObject<IGreeter>("greeter"));
            // Dispose does not throw here because nothing is left registered, unlike the leak case
            // below.
            container.Dispose();
        }

        [Fact]
        public void ContainerRejectsWrongRegistrationsAndReportsLeaks()
        {
            var container = new PublicContainer();
            // The type must be an interface (Greeter is rejected) and the instance must implement
            // it (IDisposable is rejected).
            Assert.Throws<PublicContainerException>(() => container.RegisterObject("x", "", typeof(Greeter), new Greeter()));
            Assert.Throws<PublicContainerException>(() => container.RegisterObject("x", "", typeof(IDisposable), new Greeter()));
            container.RegisterObject("x", "", typeof(IGreeter), new Greeter());
            // The same name and type registered twice throws.
            Assert.Throws<PublicContainerException>(() => container.RegisterObject("x", "", typeof(IGreeter), new Greeter()));
            // Disposing while "x" is still registered throws, which is how leaks are reported.
            Assert.Throws<PublicContainerException>(() => container.Dispose());
        }

        [Fact]
        public void ConnectorRewiresWhenTheContainerChanges()
        {
            IGreeter field = null;
            var events = new List<string>();
            // Add sets the field on connect and clears it on disconnect; WithEvent gives connect
            // and disconnect callbacks and WithChanged runs after each.
            var connector = new PublicContainerConnector(_b => _b.Add<IGreeter>(_g => field = _g).WithName("greeter")
                .WithEvent(_g => events.Add("+" + _g.Name), _g => events.Add("-" + _g.Name)).WithChanged(() => events.Add("changed")));
            var first = new PublicContainer();
            first.RegisterObject("greeter", "", typeof(IGreeter), new Greeter { Name = "a" });
            var second = new PublicContainer();
            second.RegisterObject("greeter", "", typeof(IGreeter), new Greeter { Name = "b" });

            connector.PublicContainer = first;
            Assert.Equal("a", field.Name);
            connector.PublicContainer = second;
            Assert.Equal("b", field.Name);
            connector.Dispose();
            Assert.Null(field);
            // Switching containers disconnects "a" before connecting "b", and Dispose disconnects
            // "b", with "changed" after every step.
            Assert.Equal(new[] { "+a", "changed", "-a", "changed", "+b", "changed", "-b", "changed" }, events);

            var required = new PublicContainerConnector(_b => _b.Add<IGreeter>(_g => { }).WithName("missing").AsRequired());
            // A required entry whose name the container lacks throws when the container is
            // assigned.
            Assert.Throws<InvalidOperationException>(() => required.PublicContainer = first);
        }

        [Fact]
        public void ServiceLocatorCreatesEachServiceOnceOnDemand()
        {
            int created = 0;
            // The factory counts its calls, so the test can see when and how often it runs.
            var locator = new ServiceLocatorBuilder().AddService<IGreeter>(() => { created++; return new Greeter(); }).Build();
            Assert.Equal(0, created);
            Assert.Same(locator.GetService<IGreeter>(), locator.GetService<IGreeter>());
            // The factory has not run at Build, and two GetService calls give one instance from
            // one factory call.
            Assert.Equal(1, created);
            // A service type that was never added throws KeyNotFoundException.
            Assert.Throws<KeyNotFoundException>(() => locator.GetService<IDisposable>());
        }

        [Fact]
        public void RegistrationManagerBatchesRegistrationsWhileInitializing()
        {
            var manager = new RegistrationManager<string>();
            var a = manager.Register("a");
            // While initializing, Register queues items: b and c are held back, c is then
            // unregistered, and only a is visible.
            manager.IsInitializing = true;
            var b = manager.Register("b");
            var c = manager.Register("c");
            manager.Unregister(c);
            Assert.Single(manager.RegisteredItems);
            // Turning initializing off publishes what is queued, here b, so a and b are registered
            // and c never appears.
            manager.IsInitializing = false;
            Assert.Equal(2, manager.RegisteredItems.Length);
            Assert.True(manager.RegisteredItemFinder.ContainsKey(b));

            manager.Unregister(a);
            Assert.Single(manager.RegisteredItems);
            Assert.False(manager.RegisteredItemFinder.ContainsKey(a));
            // An invalid token throws ArgumentException.
            Assert.Throws<ArgumentException>(() => manager.Unregister(Token.CreateInvalid()));
        }
    }
}
