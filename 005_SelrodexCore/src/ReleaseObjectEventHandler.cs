/*
 * Called with a connection's token when its object is unregistered.
 */
namespace Selrodex.Core
{
   public delegate void ReleaseObjectEventHandler(Token _token);
}
