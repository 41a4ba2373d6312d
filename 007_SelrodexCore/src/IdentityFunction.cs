using System;

namespace Selrodex.Core
{
    /// <summary>
    /// This class is used to provide a simple identity function.
    /// </summary>
    public class IdentityFunction<TElement>
    {
        /// <summary>
        /// The singleton instance of identity function.
        /// </summary>
        public static Func<TElement, TElement> Instance
        {
            get
            {
                // Use a lambda (rather than a method, an anonymous method block, or even a static field!)
                return (TElement x) => x;
            }
        }
    }
}
