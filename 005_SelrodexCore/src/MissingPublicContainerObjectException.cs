/*
 * Raised by the ConnectToObjectOrThrow methods when no matching object exists in this container or
 * any parent.
 */
using System;

namespace Selrodex.Core
{
   public class MissingPublicContainerObjectException : Exception
   {
      public MissingPublicContainerObjectException()
      {
      }


      public MissingPublicContainerObjectException(String _message)
         : base(_message)
      {
      }


      public MissingPublicContainerObjectException(String _message, Exception _inner)
         : base(_message, _inner)
      {
      }
   }
}
