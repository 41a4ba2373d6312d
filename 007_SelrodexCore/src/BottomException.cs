using System;

namespace Selrodex.Core
{
    /// <summary>
    /// This exception must be heritage when an exception has to stop all the application when it is triggered
    /// </summary>
    public class BottomException : Exception
    {
        public BottomException()
        {
        }

        public BottomException(string _message) : base(_message)
        {
        }

        public BottomException(string _message, Exception _innerException) : base(_message, _innerException)
        {
        }

        protected BottomException(
          System.Runtime.Serialization.SerializationInfo _info,
          System.Runtime.Serialization.StreamingContext _context) : base(_info, _context)
        {
        }
    }
}
