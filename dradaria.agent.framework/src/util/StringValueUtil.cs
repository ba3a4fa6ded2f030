using System;
using System.Reflection;

namespace dradaria.agent.framework.util
{
    /// <summary>
    /// The text an enum member is shown with.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class StringValueAttribute : Attribute
    {
        public StringValueAttribute(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }
    }

    public static class StringValueUtil
    {
        /// <summary>
        /// The member's StringValue, else its name (or number when it is no member).
        /// </summary>
        public static string GetEnumStringValue(Enum value, IAgentLog logger)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            StringValueAttribute[] attributes = field == null ? new StringValueAttribute[0]
                : (StringValueAttribute[])field.GetCustomAttributes(typeof(StringValueAttribute), false);
            return attributes.Length > 0 ? attributes[0].Value : value.ToString();
        }
    }
}
