/*
 * Fluent options for one connection: lookup name, attach and detach callbacks, a change callback,
 * and whether a missing object is an error.
 */
using System;

namespace Selrodex.Core
{
   public interface IConnectionBuilder<T> : IConnectionListBuilder
   {
      IConnectionBuilder<T> WithName(String _name);
      IConnectionBuilder<T> WithEvent(Action<T> _connect, Action<T> _disconnect);
      IConnectionBuilder<T> WithChanged(Action _changed);
      IConnectionBuilder<T> AsRequired();
   }
}
