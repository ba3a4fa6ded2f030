using System;
using System.Linq.Expressions;

namespace AutomationManager.Common
{
    /// <summary>
    /// An automation object (a step type) that cannot be read; TypeName names it.
    /// </summary>
    public class AutomationObjectNotSupportedException : Exception
    {
        public AutomationObjectNotSupportedException(string message, Exception innerException, string typeName)
            : base(message + " (" + typeName + ")", innerException)
        {
            TypeName = typeName;
        }

        public string TypeName { get; private set; }
    }
}

namespace AutomationManager.Common.Helpers
{
    public static class ReflectionHelper
    {
        /// <summary>
        /// The name of the property that the expression reads (x => x.Name).
        /// </summary>
        public static string GetPropertyName<T>(Expression<Func<T, object>> expression)
        {
            Expression body = expression.Body;
            if (body is UnaryExpression)
                body = ((UnaryExpression)body).Operand;
            return ((MemberExpression)body).Member.Name;
        }

        public static T GetPropertyValue<T>(object obj, string propertyName)
        {
            return (T)obj.GetType().GetProperty(propertyName).GetValue(obj, null);
        }
    }
}
