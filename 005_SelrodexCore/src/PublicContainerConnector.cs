/*
 * Turns a declared list of connections into live references. Assigning a container resolves each
 * connection's object and passes it to the setter and callbacks. Each update compares every
 * connection's new object with the one from the previous update and acts only on those that
 * changed, in four passes: detach events on old objects, setters, attach events on new objects,
 * then change callbacks. Replacing a container first runs a pass with null, so everything is
 * detached from the old one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selrodex.Core
{
   public sealed class PublicContainerConnector : IDisposable
   {
      IPublicContainer m_PublicContainer;
      /// <summary>
      /// Lazy, so the builder callback first runs on the first container assignment rather than in
      /// the constructor.
      /// </summary>
      readonly Lazy<IConnection[]> m_Connections;

      /// <summary>
      /// The two arrays are swapped after every update: m_OldComponents holds the previous results,
      /// and m_ComponentCache is reused as the output buffer.
      /// </summary>
      IConnected[] m_OldComponents;
      IConnected[] m_ComponentCache;

      Boolean m_IsPublicContainerSet = false;


      public PublicContainerConnector(Func<IConnectionListBuilder, IConnectionListBuilder> _builder)
      {
         m_Connections = new Lazy<IConnection[]>(()
            => CreateConnections(_builder).ToArray());
      }


      public IPublicContainer PublicContainer
      {
         get { return m_PublicContainer; }
         set
         {
            // Compared by reference; assigning the same container again does nothing and raises no
            // event.
            if (value == m_PublicContainer)
               return;

            // Before the first assignment nothing is connected, so the null pass is skipped. After
            // that, every change first clears all connections against null, then connects to the
            // new container.
            if (m_IsPublicContainerSet)
            {
               UpdateConnections(null);
            }
            else
            {
               m_IsPublicContainerSet = true;
            }

            //-- Set new.
            m_PublicContainer = value;
            UpdateConnections(m_PublicContainer);
            OnPublicContainerChanged(EventArgs.Empty);
         }
      }
      
      public void Dispose()
      {
         // Setting null detaches everything and raises PublicContainerChanged; if no container was
         // ever set, nothing happens.
         PublicContainer = null;
      }


      public event EventHandler PublicContainerChanged;


      void OnPublicContainerChanged(EventArgs _eventArgs)
      {
         PublicContainerChanged.SafeRaiseEvent(this, _eventArgs);
      }


      void UpdateConnections(IPublicContainer _publicContainer)
      {
         var connections = m_Connections.Value;
         var length = connections.Length;

         if (m_OldComponents == null)
         {
            m_OldComponents = new IConnected[length];
         }

         if (m_ComponentCache == null)
         {
            m_ComponentCache = new IConnected[length];
         }

         var components = m_ComponentCache;
         for (var i = 0; i < length; i++)
         {
            // On the first pass m_OldComponents holds only nulls, so every resolved object counts
            // as a change. A null container yields null for every connection, even required ones,
            // because of the ?. calls.
            components[i] = connections[i].Connect(_publicContainer, m_OldComponents[i]);
         }

         var connecteds = components
            .Where((x, i) =>
            {
               return x.IsDifferent();
            })
            .ToArray();         

         // Each pass covers all changed connections before the next begins, so every detach
         // happens before any setter, and each change callback sees all setters already applied.
         foreach (var connected in connecteds)
         {
            connected.DisconnectEvents();
         }

         foreach (var connected in connecteds)
         {
            connected.Set();
         }

         foreach (var connected in connecteds)
         {
            connected.ConnectEvents();
         }

         foreach (var connected in connecteds)
         {
            connected.DoChanged();
         }

         // Swap, not copy: this pass's results become the old values, and the previous old array
         // is overwritten by the next update.
         m_ComponentCache = m_OldComponents;
         m_OldComponents = components;
      }


      /// <summary>
      /// The callback must return a builder from this class, either the one passed in or one
      /// chained from it, or the cast throws. Build yields the connections in Add order.
      /// </summary>
      IEnumerable<IConnection> CreateConnections(Func<IConnectionListBuilder, IConnectionListBuilder> _builder)
      {
         return ((IInternalConnectionListBuilder)_builder(new ConnectionListBuilder())).Build();
      }

      
      /// <summary>
      /// Configures one Connection&lt;T&gt;. Add hands back to the list builder, so a chain like
      /// Add&lt;A&gt;(...).AsRequired().Add&lt;B&gt;(...) keeps adding to the same list.
      /// </summary>
      class ConnectionBuilder<T> : IConnectionBuilder<T>, IInternalConnectionListBuilder where T : class
      {
         readonly ConnectionListBuilder m_Parent;
         readonly Connection<T> m_Connection = new Connection<T>();


         public ConnectionBuilder(ConnectionListBuilder _parent)
         {
            m_Parent = _parent;
         }


         public IConnection Build(Action<T> _setter)
         {
            m_Connection.Setter = _setter;
            return m_Connection;
         }


         public IConnectionBuilder<T> WithName(string _name)
         {
            m_Connection.Name = _name;
            return this;
         }


         public IConnectionBuilder<T> WithChanged(Action _update)
         {
            m_Connection.Update += _update;
            return this;
         }


         public IConnectionBuilder<T> AsRequired()
         {
            m_Connection.IsRequired = true;
            return this;
         }


         public IConnectionBuilder<T> WithEvent(Action<T> _connect, Action<T> _disconnect)
         {
            // Repeated calls combine the delegates, so several attach and detach pairs can be
            // stacked on top of the initial pair of nulls.
            m_Connection.Events = (m_Connection.Events.Item1 + _connect, m_Connection.Events.Item2 + _disconnect);
            return this;
         }


         public IConnectionBuilder<T1> Add<T1>(Action<T1> _setter) where T1 : class
         {
            return m_Parent.Add(_setter);
         }


         public IEnumerable<IConnection> Build()
         {
            return m_Parent.Build();
         }
      }


      class ConnectionListBuilder : IConnectionListBuilder, IInternalConnectionListBuilder
      {
         readonly List<Func<IConnection>> m_Builds = new List<Func<IConnection>>();


         /// <summary>
         /// Deferred Select: each enumeration calls the stored functions again, and the ToArray in
         /// the Lazy enumerates it once.
         /// </summary>
         public IEnumerable<IConnection> Build()
         {
            return m_Builds.Select(x => x());
         }


         public IConnectionBuilder<T> Add<T>(Action<T> _setter) where T : class
         {
            var builder = new ConnectionBuilder<T>(this);
            m_Builds.Add(() => builder.Build(_setter));
            return builder;
         }
      }


      class Connection<T> : IConnection where T : class
      {
         public String Name { get; set; }
         public Boolean IsRequired { get; set; } = false;
         public (Action<T> Item1, Action<T> Item2) Events { get; set; }
         public Action<T> Setter { get; set; }
         public Action Update { get; set; }


         public IConnected Connect(IPublicContainer _publicContainer, IConnected _old)
         {
            return ConnectedFactory.Create(this, ((Connected)_old)?.Component, ConnectToObject(_publicContainer));
         }


         /// <summary>
         /// A named connection looks up that name with an empty ref; an unnamed one takes the first
         /// object of type T. For a required connection, the missing-object exception becomes an
         /// InvalidOperationException naming the connection.
         /// </summary>
         T ConnectToObject(IPublicContainer _publicContainer)
         {
            if (IsRequired)
            {
               try
               {
                  return Name != null ?
                     _publicContainer?.ConnectToObjectOrThrow<T>(Name) :
                     _publicContainer?.ConnectToObjectOrThrow<T>();
               }
               catch (MissingPublicContainerObjectException _error)
               {
                  throw new InvalidOperationException(
                     "Connection to object " + (Name ?? "of type " + typeof(T).Name) + " is required", 
                     _error);
               }
            }

            return Name != null ? _publicContainer?.ConnectToObject<T>(Name) :
               _publicContainer?.ConnectToObject<T>();
         }


         static class ConnectedFactory
         {
            public static Connected Create(Connection<T> _connection, T _oldComponent, T _component)
            {
               return new Connected(_connection, _oldComponent, _component);
            }           
         }


         class Connected : IConnected
         {
            public Connected(Connection<T> _connection, T _oldComponent, T _component)
            {
               OldComponent = _oldComponent;
               Connection = _connection;
               Component = _component;
            }
            
            public Connection<T> Connection { get; }
            public T OldComponent { get; }
            public T Component { get; }

           
            public virtual void ConnectEvents()
            {
               if (Component != null)
               {
                  Connection.Events.Item1?.Invoke(Component);
               }
            }


            public virtual void DisconnectEvents()
            {
               if (OldComponent != null)
               {
                  Connection.Events.Item2?.Invoke(OldComponent);
               }
            }


            public void Set()
            {
               Connection.Setter?.Invoke(Component);
            }


            public void DoChanged()
            {
               Connection.Update?.Invoke();
            }


            public Boolean IsDifferent()
            {
               return OldComponent != Component;
            }
         }
      }


      interface IConnected
      {
         Boolean IsDifferent();
         void ConnectEvents();
         void DisconnectEvents();
         void Set();
         void DoChanged();
      }


      interface IConnection
      {
         IConnected Connect(IPublicContainer _publicContainer, IConnected _old);
      }


      interface IInternalConnectionListBuilder
      {
         IEnumerable<IConnection> Build();
      }
   }
}
