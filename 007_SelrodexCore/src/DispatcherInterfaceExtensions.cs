/*
 * SafeInvoke waits for the callback and SafeBeginInvoke queues it and returns. If the caller is
 * already on the dispatcher's thread, both run the callback inline before returning.
 */
namespace Selrodex.Core
{
    public static class DispatcherInterfaceExtensions
    {
        public static void SafeInvoke( this IDispatcher _dispatcher, System.Action _callback )
        {
            if( _dispatcher.CheckAccess() )
            {
                _callback();
            }
            else
            {
                _dispatcher.Invoke( _callback );
            }
        }

        public static void SafeBeginInvoke( this IDispatcher _dispatcher, System.Action _callback )
        {
            if( _dispatcher.CheckAccess() )
            {
                _callback();
            }
            else
            {
                _dispatcher.BeginInvoke( _callback );
            }
        }
    }
}
