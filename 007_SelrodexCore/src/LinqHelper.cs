/*
 * Pulls the PropertyInfo named in a lambda such as () => this.Name.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace Selrodex.Core
{
    public static class LinqHelper
    {
        /// <summary>
        /// A UnaryExpression body is unwrapped to its operand, as in () =&gt; this.Count passed as
        /// Func&lt;object&gt;, where the int is converted. Any other non-member body throws
        /// ArgumentException, and a field access passes the checks but fails the final cast.
        /// </summary>
        public static PropertyInfo GetPropertyFromExpression<T>(Expression<Func<T>> _getPropertyLambda)
        {

            // this gets the property from something like =>() => this.PropertyName
            MemberExpression member = null;
            if (_getPropertyLambda.Body is UnaryExpression)
            {
                var body = (UnaryExpression)_getPropertyLambda.Body;
                if (body.Operand is MemberExpression)
                    member = (MemberExpression)body.Operand;
                else throw new ArgumentException();
            }
            else if (_getPropertyLambda.Body is MemberExpression)
            {
                member = (MemberExpression)_getPropertyLambda.Body;
            }
            else
            {
                throw new ArgumentException();
            }

            return (PropertyInfo)member.Member;
        }
    }
}
