/*
 * Copies each object held in a PublicContainer into an Autofac ContainerBuilder by reading the
 * container's private fields through reflection and registering each instance under its recorded
 * interface type. It then registers the container itself as IPublicContainer. Any other
 * IPublicContainer implementation fails the cast, so nothing is registered for it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using Autofac;

using Selrodex.Core;

namespace Selrodex.SIMS.DependencyInjection.Extensions
{
    public static class ContainerBuilderExtensions
    {
        public static void InjectPublicContainer(this ContainerBuilder _containerBuilder, IPublicContainer _publicContainer)
        {
            PublicContainer publicContainer = _publicContainer as PublicContainer;

            if(publicContainer != null)
            {
                // First we need to find the "value" dictionary
                FieldInfo valueFieldInfo = publicContainer.GetType().GetField("m_Objects"
                                                                             , BindingFlags.NonPublic | BindingFlags.Instance);
                object values = valueFieldInfo.GetValue(publicContainer);

                // Now, iterate over all members and register each object as its interface
                foreach (var val in (System.Collections.IEnumerable)values)
                {
                    // Each entry's private value field holds a record carrying the object and its
                    // interface, read through their auto-property backing fields.
                    object value = val.GetType().GetField("value", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(val);
                    FieldInfo objectFieldInfo = value.GetType().GetField("<Object>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance);
                    FieldInfo interfaceFieldInfo = value.GetType().GetField("<Interface>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance);

                    // Registering As the stored interface makes the instance resolvable by that
                    // interface type.
                    _containerBuilder.RegisterInstance(objectFieldInfo.GetValue(value)).As((Type)interfaceFieldInfo.GetValue(value));
                }

                // Only reached for a PublicContainer, so callers can also resolve the original
                // container through Autofac.
                _containerBuilder.RegisterInstance(_publicContainer).As<IPublicContainer>();
            }
        }
    }
}
