using System;
using System.Linq.Expressions;

namespace System.Linq.Dynamic
{
    /// <summary>The lambda parser under the name the expression wrapper calls; System.Linq.Dynamic.Core does the parsing.</summary>
    internal static class DynamicExpression
    {
        public static LambdaExpression ParseLambda(ParameterExpression[] parameters, Type resultType, string expression, params object[] values)
        {
            return System.Linq.Dynamic.Core.DynamicExpressionParser.ParseLambda(parameters, resultType, expression, values);
        }
    }
}
