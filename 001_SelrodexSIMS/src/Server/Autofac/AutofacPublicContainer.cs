/*
 * Exposes an Autofac component context through the IPublicContainer interface so callers can look
 * up services by name. The ConnectToObject overloads check for a named registration first and
 * return null when none exists. The OrThrow variants resolve directly and leave the missing case
 * to Autofac's resolve exception.
 */
using System;

using Autofac;

using Selrodex.Core;

namespace Selrodex.SIMS.Server.Autofac
{
    public class AutofacPublicContainer : IPublicContainer
    {
        private readonly IComponentContext m_ComponentContext;
        public AutofacPublicContainer(IComponentContext context)
        {
            m_ComponentContext = context.Resolve<IComponentContext>();
        }

        public Token RegisterObject(string _objectName, string _objectRef, Type _interfaceType, object _object)
        {
            throw new NotImplementedException();
        }

        public T ConnectToObject<T>(string _objectName) where T : class
        {
            // The key check matches a registration made as Named<T>(name); the same name
            // registered under a different service type counts as absent and gives null.
            if(m_ComponentContext.IsRegisteredWithKey<T>(_objectName))
                return m_ComponentContext.ResolveNamed<T>(_objectName);
            else
                return null;
        }

        public T ConnectToObject<T>(string _objectName, string _objectRef) where T : class
        {
            // Lookup uses only the object name, exactly as the single-argument overload does.
            if (m_ComponentContext.IsRegisteredWithKey<T>(_objectName))
                return m_ComponentContext.ResolveNamed<T>(_objectName);
            else
                return null;
        }

        public T ConnectToObject<T>(Func<string, string, bool> _predicate = null) where T : class
        {
            throw new NotImplementedException();
        }

        public T ConnectToObjectOrThrow<T>(string _objectName) where T : class
        {
            // An unknown name makes Autofac throw here instead of returning null.
            return m_ComponentContext.ResolveNamed<T>(_objectName);
        }

        public T ConnectToObjectOrThrow<T>(string _objectName, string _objectRef) where T : class
        {
            return m_ComponentContext.ResolveNamed<T>(_objectName);
        }

        public T ConnectToObjectOrThrow<T>(Func<string, string, bool> _predicate = null) where T : class
        {
            throw new NotImplementedException();
        }

        public RequestedObjectInfo<T> ConnectToObject<T>(string _objectName, string _objectRef, ReleaseObjectEventHandler _releaseObject) where T : class
        {
            throw new NotImplementedException();
        }
        public void DisconnectFromObject(Token _token)
        {
            throw new NotImplementedException();
        }
        public void UnregisterObject(Token _token)
        {
            throw new NotImplementedException();
        }
    }
}
