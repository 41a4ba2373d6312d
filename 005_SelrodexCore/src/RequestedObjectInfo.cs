/*
 * Pairs a connected object with the token to pass to DisconnectFromObject later.
 */
namespace Selrodex.Core
{
   public class RequestedObjectInfo<T> where T : class
   {
      public RequestedObjectInfo(T _instance, Token _connectionToken)
      {
         Instance = _instance;
         ConnectionToken = _connectionToken;
      }


      public T Instance { get; }
      public Token ConnectionToken { get; }
   }
}
