using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Selrodex.Core
{
    /// <summary>
    ///     An extensions class that contains utilities related to lambda expressions
    /// </summary>
    public static class ExpressionExtensions
    {
        /// <summary>
        ///     Allows to get the path of a property in an expression.
        /// </summary>
        /// <param name="_expression">A lambda expression allowing to access the path</param>
        /// <typeparam name="T">The type of the object the path starts from</typeparam>
        /// <returns>An enumerable of the property names used to access the last property in the expression</returns>
        public static IEnumerable<string> GetPropertiesNames<T>(this Expression<System.Func<T, object>> _expression)
        {
            return NameOf(_expression);
        }

        private static IEnumerable<string> NameOf(Expression _expression)
        {
            switch (_expression)
            {
                // Recurses on the body, so the lambda parameter name is never part of the result.
                case LambdaExpression l:
                    return NameOf(l.Body);
                case UnaryExpression u:
                    // The cast throws InvalidCastException when the conversion wraps something
                    // other than a member access, e.g. a method call.
                    return NameOf((MemberExpression) u.Operand);
                case NewExpression n:
                    // An anonymous object selector such as x => new { x.A, x.B } yields one name
                    // per member, here A and B.
                    return n.Members.Select(x => x.Name);
                case MemberExpression m:
                    // Only the last member is returned, e.g. x => x.A.B yields B alone, not a full
                    // path.
                    return new[] {m.Member.Name};
                default:
                    return new string[0];
            }
        }
    }
}
