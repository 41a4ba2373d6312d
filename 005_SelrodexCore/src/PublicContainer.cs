/*
 * Registry that stores objects under a key of name, ref and interface type, and can defer to a
 * parent container. Each registration gets a token for later unregistration, kept in a second map
 * from token to key. Lookups that miss here, and unregister or disconnect calls with unknown
 * tokens, are forwarded to the parent and fail only at the root. Tracked connections record a
 * release callback on the object, so unregistering can notify the holders. Register, unregister,
 * connect and disconnect all lock m_Objects.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Security;
using System.Text;

namespace Selrodex.Core
{
   /// <summary> Container for the objects within the app.</summary>
   public sealed class PublicContainer : MarshalByRefObject, IPublicContainer, IDisposable
   {
      /// <summary>
      /// Main store, also used as the lock object by every method that reads or changes either map.
      /// </summary>
      readonly Dictionary<ObjectItemKey, ObjectItem> m_Objects = new Dictionary<ObjectItemKey, ObjectItem>();
      /// <summary>
      /// Reverse index so UnregisterObject can find the key from the token alone; entries are added
      /// and removed together with m_Objects.
      /// </summary>
      readonly Dictionary<Token, ObjectItemKey> m_ObjectsByToken = new Dictionary<Token, ObjectItemKey>();
      /// <summary>
      /// Null for a root container; otherwise it receives the lookups and token operations this
      /// container can't satisfy.
      /// </summary>
      readonly IPublicContainer m_ParentPublicContainer;


      public PublicContainer()
         : this(null)
      {
      }


      public PublicContainer(IPublicContainer _parentPublicContainer)
      {
         m_ParentPublicContainer = _parentPublicContainer;
      }


      /// <summary>
      /// Check the leaks. Throws if some objects are still registered.
      /// </summary>
      public void Dispose()
      {
         // Only this container's entries are checked, not the parent's. The message lists each
         // leaked object's name and, if it still has connections, the first connection's release
         // handler target, or its method when the target is null.
         if (m_Objects.Count > 0)
         {
            var objectString = new StringBuilder();
            objectString.Append("Object still registered:\r\n");
            foreach (var kv in m_Objects)
            {
               var mainItem = kv.Value;
               objectString.Append(mainItem.Name);
               if (mainItem.Connection.Count > 0)
               {
                  objectString.Append(" Warning connection still active from :");
                  var item = mainItem.Connection[0];
                  objectString.Append(item.ReleaseObject?.Target?.ToString() ?? item.ReleaseObject?.Method.ToString());
               }

               objectString.Append("\r\n");
            }

            throw new PublicContainerException(objectString.ToString());
         }
      }


      public Token RegisterObject(
         String _objectName,
         String _objectRef,
         Type _interfaceType,
         Object _object)
      {
         if (_objectName == null) throw new ArgumentNullException(nameof(_objectName));
         if (_objectRef == null) throw new ArgumentNullException(nameof(_objectRef));
         if (_interfaceType == null) throw new ArgumentNullException(nameof(_interfaceType));
         if (_object == null) throw new ArgumentNullException(nameof(_object));

         // The key stores the interface's full name, so registration must name an interface; a
         // concrete type is rejected before any lookup.
         if (!_interfaceType.IsInterface)
         {
            throw new PublicContainerException("_interfaceType needs to be an interface");
         }

         lock (m_Objects)
         {
            ObjectItemKey key = new ObjectItemKey(
               _objectName,
               _objectRef,
               _interfaceType);
            ObjectItem value;
            // The duplicate check comes before the type check, so a second registration with the
            // same name, ref and interface throws "already exists" whatever the object is.
            if (!m_Objects.TryGetValue(key, out value))
            {
               // This assignability check is what lets the keyed ConnectToObject cast value.Object
               // to T without testing again.
               if (!_interfaceType.IsAssignableFrom(_object.GetType()))
               {
                  String msg = String.Format(
                     "The object ( {0}) is not an {1}",
                     _object.GetType(),
                     _interfaceType);
                  LogManager.GetCurrentClassLogger().Error(msg);
                  throw new PublicContainerException(msg);
               }
               value = new ObjectItem(_object, _objectName, _interfaceType, _objectRef, Token.Create());
               m_Objects.Add(key, value);
               m_ObjectsByToken.Add(value.Token, key);
               return value.Token;
            }
            else
            {
               throw new PublicContainerException(String.Format(
                  "Object({0}, {1}, {2} already exists.",
                  _objectName,
                  _objectRef,
                  _interfaceType));
            }
         }
      }


      public void UnregisterObject(Token _token)
      {
         if (!_token) throw new ArgumentNullException(nameof(_token));

         lock (m_Objects)
         {
            try
            {
               ObjectItemKey key;
               ObjectItem value;
               // Both lookups must succeed. A token that isn't found here is passed up to the
               // parent, and only the root throws "Object not found".
               if (m_ObjectsByToken.TryGetValue(_token, out key) && m_Objects.TryGetValue(key, out value))
               {
                  // The loop runs over a copy, so a release handler that calls
                  // DisconnectFromObject can remove from this same list without breaking it; the
                  // lock is reentrant on the same thread. Handler exceptions are swallowed, so
                  // every holder is notified and the object is still removed.
                  foreach (var connection in value.Connection.ToArray())
                  {
                     try
                     {
                        connection.ReleaseObject(connection.Token);
                     }
                     catch (Exception)
                     {
                     }
                  }

                  m_Objects.Remove(key);
                  m_ObjectsByToken.Remove(_token);
               }
               else
               {
                  if (m_ParentPublicContainer != null)
                  {
                     m_ParentPublicContainer.UnregisterObject(_token);
                  }
                  else
                  {
                     throw new PublicContainerException("Object not found");
                  }
               }
            }
            catch (SystemException e)
            {
               throw e;
            }
         }
      }


      public T ConnectToObject<T>(String _objectName)
         where T : class
      {
         // Uses an empty ref, so it only finds objects that were registered with ref String.Empty.
         return ConnectToObject<T>(
            _objectName,
            String.Empty);
      }


      public T ConnectToObject<T>(
         String _objectName,
         String _objectRef)
         where T : class
      {
         if (_objectName == null) throw new ArgumentNullException(nameof(_objectName));
         if (_objectRef == null) throw new ArgumentNullException(nameof(_objectRef));

         if (!typeof(T).IsInterface)
         {
            throw new PublicContainerException("T needs to be an interface");
         }

         T result = null;
         lock (m_Objects)
         {
            // The key uses typeof(T), so T must be exactly the interface the object was registered
            // under. A base or derived interface gives a different key and misses.
            ObjectItemKey key = new ObjectItemKey(
               _objectName,
               _objectRef,
               typeof(T));
            ObjectItem value;
            if (m_Objects.TryGetValue(key, out value))
            {
               result = (T)value.Object;
            }
            else
            {
               if (m_ParentPublicContainer != null)
               {
                  // A miss recurses up the parent chain; the root returns null instead of
                  // throwing.
                  result = m_ParentPublicContainer.ConnectToObject<T>(
                     _objectName,
                     _objectRef);
               }
               else
               {
                  result = null;
               }
            }
         }
         return result;
      }


      /// <summary>
      /// Unlike the keyed lookups, this scans every local entry and tests the stored object with
      /// "is T". An object registered under another interface also matches if it implements T.
      /// </summary>
      public T ConnectToObject<T>(Func<string, string, bool> _predicate = null)
         where T : class
      {
         if (!typeof(T).IsInterface)
         {
            throw new PublicContainerException("T needs to be an interface");
         }

         lock (m_Objects)
         {
            foreach (var item in m_Objects)
            {
               if (item.Value.Object is T result)
               {
                  // With a null predicate the ?. expression is null, and null != false is true, so
                  // the first object of type T in dictionary order wins. With (n, r) => n ==
                  // "Log", an entry named "Log" matches, while one named "Db" gives false and is
                  // skipped.
                  if (_predicate?.Invoke(item.Key.Name, item.Key.Ref) != false)
                  {
                     return result;
                  }
               }
            }
         }

         return m_ParentPublicContainer != null ? m_ParentPublicContainer.ConnectToObject<T>(_predicate) : null;
      }


      /// <summary>
      /// Tracked variant: besides the object, it records a connection with its own token and
      /// release callback, so UnregisterObject can notify the caller. A connection that is still
      /// open shows up in Dispose's leak message.
      /// </summary>
      public RequestedObjectInfo<T> ConnectToObject<T>(
         String _objectName,
         String _objectRef,
         ReleaseObjectEventHandler _event)
         where T : class
      {
         if (_objectName == null) throw new ArgumentNullException(nameof(_objectName));
         if (_objectRef == null) throw new ArgumentNullException(nameof(_objectRef));

         if (!typeof(T).IsInterface)
         {
            throw new PublicContainerException($"{typeof(T).Name} needs to be an interface");
         }

         lock (m_Objects)
         {
            ObjectItemKey key = new ObjectItemKey(
               _objectName,
               _objectRef,
               typeof(T));
            ObjectItem value;
            if (m_Objects.TryGetValue(key, out value))
            {
               if (!typeof(T).IsInstanceOfType(value.Object))
               {
                  throw new PublicContainerException(
                     "The requested object is not an instance of T");
               }

               // Each call creates a new token, so connecting twice to the same object gives two
               // independent connections.
               var connectionItem = new ConnectionItem()
               {
                  Token = Token.Create()
               };
               connectionItem.ReleaseObject += _event;

               RequestedObjectInfo<T> result = new RequestedObjectInfo<T>(
                  (T)value.Object,
                  connectionItem.Token);

               value.Connection.Add(connectionItem);
               return result;
            }
            else
            {
               // When the parent holds the object, the connection is recorded there, so the
               // returned token belongs to the parent.
               return m_ParentPublicContainer != null ? m_ParentPublicContainer.ConnectToObject<T>(
                  _objectName,
                  _objectRef,
                  _event) :
                  null;
            }
         }
      }


      public T ConnectToObjectOrThrow<T>(String _objectName)
         where T : class
      {
         // Builds on the nullable lookup, so a miss anywhere in the parent chain becomes
         // MissingPublicContainerObjectException.
         T result = ConnectToObject<T>(_objectName);
         if (result == null)
            throw new MissingPublicContainerObjectException((
               "Missing an object named " + _objectName +
               " of type " + typeof(T).FullName + " in the IPublicContainer."));
         return result;
      }


      public T ConnectToObjectOrThrow<T>(
         String _objectName,
         String _objectRef)
         where T : class
      {
         T result = ConnectToObject<T>(
            _objectName,
            _objectRef);

         if (result == null)
            throw new MissingPublicContainerObjectException((
               "Missing an object named " + _objectName +
               " with the reference " + _objectRef +
               " of type " + typeof(T).FullName + " in the IPublicContainer."));

         return result;
      }


      public T ConnectToObjectOrThrow<T>(Func<string, string, bool> _predicate = null)
         where T : class
      {
         T result = ConnectToObject<T>(_predicate);
         if (result == null)
            throw new MissingPublicContainerObjectException((
               "Missing an object of type " + typeof(T).FullName + " in the IPublicContainer."));

         return result;
      }


      /// <summary>
      /// Linear scan over every registered object's connection list. The first connection with this
      /// token is removed, and the method returns.
      /// </summary>
      public void DisconnectFromObject(Token _token)
      {
         if (!_token) throw new ArgumentNullException(nameof(_token));

         lock (m_Objects)
         {
            foreach (var item in m_Objects)
            {
               var value = item.Value;
               for (int i = value.Connection.Count,
                    n = 0; n < i; n++)
               {
                  var connectionItem = value.Connection[n];
                  if (connectionItem.Token == _token)
                  {
                     value.Connection.RemoveAt(n);
                     return;
                  }
               }
            }

            // If the token isn't found here, it goes to the parent. The throw below runs only at
            // the root, after the lock is released.
            if (m_ParentPublicContainer != null)
            {
               m_ParentPublicContainer.DisconnectFromObject(_token);
               return;
            }
         }

         throw new PublicContainerException("No connection found");
      }


      /// <summary>
      /// Dictionary key for registrations. Equality is the default struct comparison of its fields.
      /// The hash is computed once, combining ref with the interface name first and then that
      /// result with the name.
      /// </summary>
      struct ObjectItemKey
      {
         [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
         readonly String m_Name;


         [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
         readonly String m_Ref;


         [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
         readonly String m_InterfaceFullName;

         readonly Int32 m_HashCode;


         public ObjectItemKey(String _name, String _ref, Type _interface)
         {
            m_Name = _name;
            m_Ref = _ref;
            m_InterfaceFullName = _interface.FullName;
            m_HashCode = Utilities.CombineHashCodes(
               Name.GetHashCode(), Utilities.CombineHashCodes(
                  Ref.GetHashCode(),
                  InterfaceFullName.GetHashCode()));
         }


         public String Name => m_Name;
         public String Ref => m_Ref;
         public String InterfaceFullName => m_InterfaceFullName;


         public override Int32 GetHashCode()
         {
            return m_HashCode;
         }


         public override String ToString()
         {
            // For example, name "Db" with ref "main" gives "Db(main)", and an empty ref gives just
            // "Db".
            return !String.IsNullOrEmpty(Ref) ? (Name + "(" + Ref + ")") : (Name ?? "");
         }
      }

      /// <summary>
      /// A registered entry: the object, its registration data and token, plus the connections made
      /// through the release-callback ConnectToObject.
      /// </summary>
      [Serializable]
      class ObjectItem
      {
         public List<ConnectionItem> Connection { get; } = new List<ConnectionItem>();


         public ObjectItem(Object _object, String _name, Type _interface, String _ref, Token _token)
         {
            Object = _object;
            Name = _name;
            Interface = _interface;
            Ref = _ref;
            Token = _token;
         }


         public Object Object { get; }
         public String Name { get; }
         public Type Interface { get; }
         public String Ref { get; }
         public Token Token { get; }


         public override String ToString()
         {
            return Interface.Name ?? "";
         }
      }


      /// <summary>
      /// One tracked connection: the callback UnregisterObject invokes, and the token that
      /// DisconnectFromObject and that callback receive.
      /// </summary>
      [Serializable]
      class ConnectionItem
      {
         public ReleaseObjectEventHandler ReleaseObject { get; set; }
         public Token Token { get; set; }
      }
   }
}
