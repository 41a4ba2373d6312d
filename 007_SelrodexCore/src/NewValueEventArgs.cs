/*
 * Event data carrying one read-only value of type T, set at construction.
 */
using System;

namespace Selrodex.Core
{
   public class NewValueEventArgs<T> : EventArgs
    {
        public NewValueEventArgs(T _newValue) => NewValue = _newValue;

        public T NewValue { get; }
    }
}
