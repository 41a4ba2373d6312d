using System;

namespace Selrodex.Core
{
    /// <summary>
    /// Argument checks that throw the matching argument exception.
    /// </summary>
    public static class ExceptionUtilities
    {
        /// <exception cref="ArgumentNullException">_argument is null.</exception>
        public static void CheckArgumentNotNull(object _argument, string _parameterName)
        {
            if (_argument == null)
            {
                throw new ArgumentNullException(_parameterName);
            }
        }

        /// <exception cref="ArgumentException">_argument is not a T.</exception>
        public static void CheckArgumentIs<T>(object _argument, string _parameterName)
        {
            if (!(_argument is T))
            {
                throw new ArgumentException(string.Format("The argument is not a {0}.", typeof(T).Name), _parameterName);
            }
        }
    }
}
