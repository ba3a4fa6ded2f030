using System.Windows.Markup;

namespace ValteMex.Discovery
{
    /// <summary>Base of ExpressionWrapper&lt;T&gt;, so that the value serializer handles wrappers of any result type.</summary>
    public abstract class ExpressionWrapper
    {
        public abstract bool CanConvertToString(IValueSerializerContext context);

        public abstract string ConvertToString(IValueSerializerContext context);
    }
}
