/*
 * Starts a connection for type T whose setter receives the resolved object.
 */
using System;

namespace Selrodex.Core
{
   public interface IConnectionListBuilder
   {
      IConnectionBuilder<T> Add<T>(Action<T> _setter) where T : class;
   }
}
