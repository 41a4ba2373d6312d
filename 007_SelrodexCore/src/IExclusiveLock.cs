using System;
using System.Threading;

namespace Selrodex.Core
{
    /// <summary>
    /// Defines a read write lock built on the Thread.ExclusiveLock.
    /// </summary>
    public interface IExclusiveLock
    {
        //
        // Summary:
        //     Acquires the ExclusiveLock.
        //
        // Exceptions:
        //   System.Threading.ApplicationException:
        //     If the lock couldn't be acquired (will throw exception upon timeout).
        void AcquireLock();
        //
        // Summary:
        //     Acquires the ExclusiveLock.
        //
        // Parameters:
        //   millisecondsTimeout:
        //     The time-out value in milliseconds. The default value is -1.
        //
        // Exceptions:
        //   System.Threading.ApplicationException:
        //     If the lock couldn't be acquired (will throw exception upon timeout).
        void AcquireLock(int millisecondsTimeout);
        //
        // Summary:
        //     Acquires the ExclusiveLock.
        //
        // Parameters:
        //   timeout:
        //     The timeout in System.TimeSpan.
        //
        // Exceptions:
        //   System.Threading.ApplicationException:
        //     If the lock couldn't be acquired (will throw exception upon timeout).
        void AcquireLock(TimeSpan timeout);
        //
        // Summary:
        //     Attempts to acquire the ExclusiveLock.
        //
        // Parameters:
        //   millisecondsTimeout:
        //     The time-out value in milliseconds. The default value is -1.
        //
        // Returns:
        //     Returns true if the lock is taken, returns false if it is not.
        bool TryAcquireLock(int millisecondsTimeout);
        //
        // Summary:
        //     TAttempts to acquire the ExclusiveLock.
        //
        // Parameters:
        //   Timeout:
        //     The timeout in System.TimeSpan.
        //
        // Returns:
        //     Returns true if the lock is taken, returns false if it is not.
        bool TryAcquireLock(TimeSpan timeout);
        //
        // Summary:
        //     Releases the ExclusiveLock.
        void ReleaseLock();
    }
}
