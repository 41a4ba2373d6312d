using System;
using System.Threading;

namespace Selrodex.Core
{
    /// <summary>
    /// Defines a read write lock built on the ReaderLock.
    /// </summary>
    public interface IReaderLock
    {
        //
        // Summary:
        //     Acquires the ReaderLock.
        //
        // Exceptions:
        //   System.Threading.ApplicationException:
        //     If the lock couldn't be acquired (will throw exception upon timeout).
        void AcquireReaderLock();
        //
        // Summary:
        //     Acquires the ReaderLock.
        //
        // Parameters:
        //   millisecondsTimeout:
        //     The time-out value in milliseconds. The default value is -1.
        //
        // Exceptions:
        //   System.Threading.ApplicationException:
        //     If the lock couldn't be acquired (will throw exception upon timeout).
        void AcquireReaderLock(int millisecondsTimeout);
        //
        // Summary:
        //     Acquires the ReaderLock.
        //
        // Parameters:
        //   timeout:
        //     The timeout in System.TimeSpan.
        //
        // Exceptions:
        //   System.Threading.ApplicationException:
        //     If the lock couldn't be acquired (will throw exception upon timeout).
        void AcquireReaderLock(TimeSpan timeout);
        //
        // Summary:
        //     Attempts to acquire the ReaderLock.
        //
        // Parameters:
        //   millisecondsTimeout:
        //     The time-out value in milliseconds. The default value is -1.
        //
        // Returns:
        //     Returns true if the lock is taken, returns false if it is not.
        bool TryAcquireReaderLock(int millisecondsTimeout);
        //
        // Summary:
        //     TAttempts to acquire the ReaderLock.
        //
        // Parameters:
        //   Timeout:
        //     The timeout in System.TimeSpan.
        //
        // Returns:
        //     Returns true if the lock is taken, returns false if it is not.
        bool TryAcquireReaderLock(TimeSpan timeout);
        //
        // Summary:
        //     Releases the ReaderLock.
        void ReleaseReaderLock();
    }
}
