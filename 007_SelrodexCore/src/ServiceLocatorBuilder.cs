/*
 * Collects lazy factories keyed by interface type and passes them to a ServiceLocator.
 */
using System;
using System.Collections.Generic;

namespace Selrodex.Core
{
    /// <summary>
    ///     Builder Class for a service Locator
    /// </summary>
    public class ServiceLocatorBuilder : IServiceLocatorBuilder
    {
        private readonly Dictionary<Type, Lazy<object>> m_Services = new Dictionary<Type, Lazy<object>>();

        public IServiceLocatorBuilder AddService<TInterface>(Func<TInterface> _creator)
            where TInterface : class
        {
            // A later registration for the same type replaces the earlier one. The factory runs
            // only on the first lookup.
            m_Services[typeof(TInterface)] = new Lazy<object>(_creator);

            return this;
        }

        public ServiceLocator Build()
        {
            // The locator gets this same dictionary rather than a copy, so later AddService calls
            // remain visible to it.
            return new ServiceLocator(m_Services);
        }
    }
}
