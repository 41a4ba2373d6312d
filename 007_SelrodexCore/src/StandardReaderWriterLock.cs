using System;
using System.Threading;

namespace Selrodex.Core
{
    /// <summary>
    /// Reader and writer lock simple inherited module.
    /// </summary>
    public class StandardReaderWriterLock : IReaderWriterLock
    {
        /// <summary>
        /// Construct a standard reader and writer lock.
        /// </summary>
        public StandardReaderWriterLock()
        {
            // SupportsRecursion lets a thread re-enter a read or write lock it already holds, and
            // each acquisition needs its own matching release. A thread that holds only the reader
            // lock still throws LockRecursionException if it asks for the writer lock.
            m_Lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        }

        #region Public properties

        /// <summary>
        /// Gets a value to know if a read mode lock is held.
        /// </summary>
        public virtual bool IsReadLockHeld
        {
            get
            {
                return m_Lock.IsReadLockHeld;
            }
        }

        /// <summary>
        /// Gets a value to know if a write mode lock is held.
        /// </summary>
        public virtual bool IsWriteLockHeld
        {
            get
            {
                return m_Lock.IsWriteLockHeld;
            }
        }

        #endregion

        #region Public methods
        /// <summary>
        /// Acquires the reader-lock without timeout (could cause deadlock).
        /// </summary>
        public virtual void AcquireReaderLock()
        {
            m_Lock.EnterReadLock();
        }

        /// <summary>
        /// Acquires the reader-lock with timeout.
        /// </summary>
        /// <param name="_millisecondsTimeout">The milliseconds timeout.</param>
        /// <exception cref="System.TimeoutException">Timeout expired</exception>
        public virtual void AcquireReaderLock(int _millisecondsTimeout)
        {
            // Timeout.Infinite (-1) waits forever and 0 tries once without blocking; any other
            // negative value makes the slim lock throw ArgumentOutOfRangeException. On timeout
            // nothing is held, so the caller must not release.
            if (!m_Lock.TryEnterReadLock(_millisecondsTimeout))
            {
                throw new TimeoutException("Timeout expired");
            }
        }

        /// <summary>
        /// Acquires the reader-lock with timeout.
        /// </summary>
        /// <param name="_timeout">The time to wait until confirm the acquisition of the lock.</param>
        /// <exception cref="System.TimeoutException">Timeout expired</exception>
        public virtual void AcquireReaderLock(TimeSpan _timeout)
        {
            // The TimeSpan must be -1 ms or between 0 and int.MaxValue ms, otherwise
            // ArgumentOutOfRangeException is thrown.
            if (!m_Lock.TryEnterReadLock(_timeout))
            {
                throw new TimeoutException("Timeout expired");
            }
        }

        /// <summary>
        /// Tries to acquire the reader-lock with timeout.
        /// </summary>
        /// <param name="_millisecondsTimeout">The number of millisecond to wait and try to get the reader-lock.</param>
        /// <returns>A value to know if the acquisition of the reader-lock succeded.</returns>
        public virtual bool TryAcquireReaderLock(int _millisecondsTimeout)
        {
            // Returns false on timeout instead of throwing; release only after a true result.
            return m_Lock.TryEnterReadLock(_millisecondsTimeout);
        }

        /// <summary>
        /// Tries to acquire the reader-lock with timeout.
        /// </summary>
        /// <param name="_timeout">The time to wait until confirm the acquisition of the lock.</param>
        /// <returns>A value to know if the acquisition of the reader-lock succeded.</returns>
        public virtual bool TryAcquireReaderLock(TimeSpan _timeout)
        {
            return m_Lock.TryEnterReadLock(_timeout);
        }

        /// <summary>
        /// Releases the reader-lock.
        /// </summary>
        public virtual void ReleaseReaderLock()
        {
            // Must run on the thread that acquired the lock; ExitReadLock throws
            // SynchronizationLockException if that thread holds no read lock.
            m_Lock.ExitReadLock();
        }

        /// <summary>
        /// Acquires the writer-lock without timeout (could cause deadlock).
        /// </summary>
        public void AcquireWriterLock()
        {
            // Blocks with no limit until all readers and any other writer have released.
            m_Lock.EnterWriteLock();
        }

        /// <summary>
        /// Acquires the writer-lock with timeout.
        /// </summary>
        /// <param name="_millisecondsTimeout">The milliseconds timeout.</param>
        /// <exception cref="System.TimeoutException">Timeout expired</exception>
        public void AcquireWriterLock(int _millisecondsTimeout)
        {
            if (!m_Lock.TryEnterWriteLock(_millisecondsTimeout))
            {
                throw new TimeoutException("Timeout expired");
            }
        }

        /// <summary>
        /// Acquires the writer-lock with timeout.
        /// </summary>
        /// <param name="_timeout">The time to wait until confirm the acquisition of the lock.</param>
        /// <exception cref="System.TimeoutException">Timeout expired</exception>
        public void AcquireWriterLock(TimeSpan _timeout)
        {
            if (!m_Lock.TryEnterWriteLock(_timeout))
            {
                throw new TimeoutException("Timeout expired");
            }
        }

        /// <summary>
        /// Tries to acquire the writer-lock with timeout.
        /// </summary>
        /// <param name="_millisecondsTimeout">The number of millisecond to wait and try to get the writer-lock.</param>
        /// <returns>A value to know if the acquisition of the writer-lock succeded.</returns>
        public bool TryAcquireWriterLock(int _millisecondsTimeout)
        {
            return m_Lock.TryEnterWriteLock(_millisecondsTimeout);
        }

        /// <summary>
        /// Tries to acquire the writer-lock with timeout.
        /// </summary>
        /// <param name="_timeout">The time to wait until confirm the acquisition of the lock.</param>
        /// <returns>A value to know if the acquisition of the writer-lock succeded.</returns>
        public bool TryAcquireWriterLock(TimeSpan _timeout)
        {
            return m_Lock.TryEnterWriteLock(_timeout);
        }

        /// <summary>
        /// Releases the writer-lock.
        /// </summary>
        public void ReleaseWriterLock()
        {
            // The same thread rule as the reader release applies: this throws
            // SynchronizationLockException if the calling thread holds no write lock.
            m_Lock.ExitWriteLock();
        }

        #endregion

        #region Private member data

        private ReaderWriterLockSlim m_Lock;

        #endregion
    }
}
