using System;
using System.Threading;
 
namespace Selrodex.Core
{
    /// <summary>
    /// Defines a read write lock built on the WriterLock.
    /// </summary>
    public interface IWriterLock
    {
        //
        // Summary:
        //     Acquires the WriterLock.
        //
        // Exceptions:
        //   System.Threading.ApplicationException:
        //     If the lock couldn't be acquired (will throw exception upon timeout).
        void AcquireWriterLock();
        //
        // Summary:
        //     Acquires the WriterLock.
        //
        // Parameters:
        //   millisecondsTimeout:
        //     The time-out value in milliseconds. The default value is -1.
        //
        // Exceptions:
        //   System.Threading.ApplicationException:
        //     If the lock couldn't be acquired (will throw exception upon timeout).
        void AcquireWriterLock(int millisecondsTimeout);
        //
        // Summary:
        //     Acquires the WriterLock.
        //
        // Parameters:
        //   timeout:
        //     The timeout in System.TimeSpan.
        //
        // Exceptions:
        //   System.Threading.ApplicationException:
        //     If the lock couldn't be acquired (will throw exception upon timeout).
        void AcquireWriterLock(TimeSpan timeout);
        //
        // Summary:
        //     Attempts to acquire the WriterLock.
        //
        // Parameters:
        //   millisecondsTimeout:
        //     The time-out value in milliseconds. The default value is -1.
        //
        // Returns:
        //     Returns true if the lock is taken, returns false if it is not.
        bool TryAcquireWriterLock(int millisecondsTimeout);
        //
        // Summary:
        //     Attempts to acquire the WriterLock.
        //
        // Parameters:
        //   Timeout:
        //     The timeout in System.TimeSpan.
        //
        // Returns:
        //     Returns true if the lock is taken, returns false if it is not.
        bool TryAcquireWriterLock(TimeSpan timeout);
        //
        // Summary:
        //     Releases the WriterLock.
        void ReleaseWriterLock();
    }
}
