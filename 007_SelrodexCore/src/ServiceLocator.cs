/*
 * Resolves services by requested type from a map of lazy factories. Each instance is created on
 * its first lookup, and instances that were created and are disposable are disposed with the
 * locator.
 */
using System;
using System.Collections.Generic;

namespace Selrodex.Core
{
    /// <summary>
    ///     An Immutable Service Locator
    /// </summary>
    public sealed class ServiceLocator : IServiceLocator, IDisposable
    {
        public ServiceLocator() : this(new Dictionary<Type, Lazy<object>>())
        {
        }

        private readonly Dictionary<Type, Lazy<object>> m_Services = new Dictionary<Type, Lazy<object>>();

        public ServiceLocator(Dictionary<Type, Lazy<object>> _services)
        {
            // A null map becomes an empty one, so every lookup on it then throws
            // KeyNotFoundException.
            this.m_Services = _services ?? new Dictionary<Type, Lazy<object>>();
        }

        public TInterface GetService<TInterface>() where TInterface : class
        {
            // An unregistered type throws KeyNotFoundException from the indexer.
            return (TInterface) this.m_Services[typeof(TInterface)].Value;
        }

        public void Dispose()
        {
            foreach (var elem in this.m_Services)
            {
                // IsValueCreated is checked first, so disposing never creates a service that was
                // never requested.
                if (elem.Value.IsValueCreated && elem.Value.Value is IDisposable d)
                {
                    d.Dispose();
                }
            }
        }
    }
}
