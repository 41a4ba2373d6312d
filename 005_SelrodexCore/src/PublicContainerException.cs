using System;

namespace Selrodex.Core
{
   /// <summary>
   /// Raised for container misuse: non-interface types, duplicates, wrong object types, unknown
   /// tokens or connections, and objects left registered at Dispose.
   /// </summary>
   public class PublicContainerException : ApplicationException
   {
      public PublicContainerException()
      {
      }


      public PublicContainerException(String _message)
         : base(_message)
      {
      }


      public PublicContainerException(String _message, Exception _inner)
         : base(_message, _inner)
      {
      }
   }
}
