/*
 * Wraps a lambda over DiscoveredEndpoint so it can be written to text and read back through the
 * attached type converter and value serializer. ConvertToString puts the expression's text inside
 * square brackets. MakeExpressionWrapper reverses this: a regex splits the bracketed text into a
 * parameter name and a body, and System.Linq.Dynamic parses the body into a lambda returning T.
 */
namespace ValteMex.Discovery
{
    using System;
    using System.ComponentModel;
    using System.Linq.Expressions;
    using System.Text.RegularExpressions;
    using System.Windows.Markup;

    using ValteMex.Orion.Discovery.Contract;

    [TypeConverter(typeof(ExpressionWrapperTypeConverter))]
    [ValueSerializer(typeof(ExpressionWrapperValueSerializer))]
    public class ExpressionWrapper<T> : ExpressionWrapper
    {
        public ExpressionWrapper()
        {
        }

        public ExpressionWrapper(Expression<Func<DiscoveredEndpoint, T>> e)
        {
            this.Expression = e;
        }

        /// <summary>
        /// Lets a lambda expression be assigned directly wherever an ExpressionWrapper&lt;T&gt; is
        /// expected.
        /// </summary>
        public static implicit operator ExpressionWrapper<T>(Expression<Func<DiscoveredEndpoint, T>> e)
        {
            return new ExpressionWrapper<T>(e);
        }

        public Expression<Func<DiscoveredEndpoint, T>> Expression { get; set; }

        public override bool CanConvertToString(IValueSerializerContext context)
        {
            return true;
        }

        public override string ConvertToString(IValueSerializerContext context)
        {
            // The output has the form "[x => body]", the bracketed shape that
            // MakeExpressionWrapper's regex looks for.
            return "[" + this.Expression.ToString() + "]";
        }

        internal static ExpressionWrapper<T> MakeExpressionWrapper(string expressionText)
        {
            try
            {
                Regex xRegex = new Regex(
                    @"\[\(?(?<arg>\w*)\)?\s*=>\s*(?<expr>.*)\]",
                    RegexOptions.IgnoreCase | RegexOptions.Compiled);

                var match = xRegex.Match(expressionText);
                if (match.Groups.Count != 3)
                {
                    throw new Exception(string.Format("Error recognizing Lambda expression {0}", expressionText));
                }

                // The parameter takes the name captured before "=>", so the body can refer to the
                // endpoint by that name. The pattern allows optional parentheses around the name.
                var parameter = System.Linq.Expressions.Expression.Parameter(typeof(DiscoveredEndpoint), match.Groups["arg"].Value);

                var lambda = System.Linq.Dynamic.DynamicExpression.ParseLambda(
                    new[] { parameter },
                    typeof(T),
                    match.Groups["expr"].Value);

                return new ExpressionWrapper<T>((Expression<Func<DiscoveredEndpoint, T>>)lambda);
            }
            catch (Exception)
            {
                // Any failure, including a parse error in the body or a cast mismatch, is returned
                // as null instead of an exception, so callers must test for null.
                return null;
            }
        }
    }
}
