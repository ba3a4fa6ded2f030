/*
 * ValueSerializer for XAML that delegates to ExpressionWrapper's own string conversion; other
 * values report that they cannot be converted, and converting one of them throws
 * InvalidOperationException.
 */
using System;
using System.Windows.Markup;

namespace ValteMex.Discovery
{
    class ExpressionWrapperValueSerializer : ValueSerializer
    {
        public override bool CanConvertToString(object value, IValueSerializerContext context)
        {
            var expr = value as ExpressionWrapper;
            if (null == expr)
                return false;

            return expr.CanConvertToString(context);
        }
        public override string ConvertToString(object value, IValueSerializerContext context)
        {
            var expr = value as ExpressionWrapper;
            if (null == expr)
                throw new InvalidOperationException("cannot serialize null expression");

            return expr.ConvertToString(context);
        }
    }
}
