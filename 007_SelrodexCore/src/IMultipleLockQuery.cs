using System.Threading;
using System.Collections.Generic;
 
namespace Selrodex.Core
{
    /// <summary>
    /// Defines the kind of locking that should be done for multiple locks for which order is important.
    /// </summary>
    public enum MultipleLockType : byte
    {
        /// <summary>
        /// Defines a Monitor.Lock.
        /// </summary>
        MonitorLock,
        /// <summary>
        /// Defines a ExclusiveLock.
        /// </summary>
        ExclusiveLock,
        /// <summary>
        /// Defines a ReaderLock.
        /// </summary>
        ReaderLock,
        /// <summary>
        /// Defines a WriterLock.
        /// </summary>
        WriterLock,
    }

    /// <summary>
    /// Defines a component that will return objects that should be locked according to a query.
    /// </summary>
    public interface IMultipleLockObjectQuery
    {
        /// <summary>
        /// Creates a container of objects that are to be locked.
        /// </summary>
        ICollection<object> GetObjects();
    }
}
