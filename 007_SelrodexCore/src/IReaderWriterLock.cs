namespace Selrodex.Core
{
    /// <summary>
    /// Defines a lock with a shared reader mode and an exclusive writer mode.
    /// </summary>
    public interface IReaderWriterLock : IReaderLock, IWriterLock
    {
        /// <summary>
        /// Gets a value to know if a read mode lock is held.
        /// </summary>
        bool IsReadLockHeld { get; }

        /// <summary>
        /// Gets a value to know if a write mode lock is held.
        /// </summary>
        bool IsWriteLockHeld { get; }
    }
}
