/*
 * Reflection helpers that find and read public properties by type or name. Lookups go through
 * FilterOutHiddenProperties, so when a derived class hides a base property of the same name, only
 * one of the two is considered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace AutomationManager.Workflow.Utilities
{
    internal static class TypeExtensions
    {
        private static IEnumerable<PropertyInfo> FilterOutHiddenProperties(IEnumerable<PropertyInfo> properties)
        {
            IEnumerable<IGrouping<string, PropertyInfo>> duplicatedProperties = properties.GroupBy((PropertyInfo p) => p.Name).Where(g => g.Count() > 1);
            IEnumerable<PropertyInfo> propertiesToRemove = Enumerable.Empty<PropertyInfo>();
            foreach (IGrouping<string, PropertyInfo> grouping in duplicatedProperties)
            {
                // Keeps the property with the more specific type: for InArgument and
                // InArgument<string> both named X, InArgument is assignable from
                // InArgument<string>, so the latter wins.
                PropertyInfo accesibleProperty = grouping.Aggregate((PropertyInfo prop1, PropertyInfo prop2) => prop1.PropertyType.IsAssignableFrom(prop2.PropertyType) ? prop2 : prop1);
                propertiesToRemove = propertiesToRemove.Concat(grouping.Where(p => p != accesibleProperty));
            }

            return properties.Except(propertiesToRemove);
        }

        public static IEnumerable<PropertyInfo> GetPropertiesOfType(this Type type, Type propertyType)
        {
            // Matches any property whose type is assignable to propertyType, including
            // InArgument<T> when InArgument is asked for.
            return FilterOutHiddenProperties(type.GetProperties()).Where(p => propertyType.IsAssignableFrom(p.PropertyType));
        }

        public static IEnumerable<PropertyInfo> GetPropertiesOfType<T>(this Type type)
        {
            return type.GetPropertiesOfType(typeof(T));
        }

        public static bool HasProperty(this Type type, string propertyName)
        {
            return type.GetProperties().Any(p => p.Name == propertyName);
        }

        public static PropertyInfo GetAccesibleProperty(this Type type, string propertyName)
        {
            // typeof(object) admits every property; First throws InvalidOperationException when
            // the name is not found.
            return type.GetPropertiesOfType(typeof(object)).First(p => p.Name == propertyName);
        }

        public static T GetPropertyValueOrDefault<T>(this Type type, object obj, string propertyName)
        {
            // The lookup uses obj's runtime type, and a missing property gives default(T) instead
            // of throwing.
            if (!obj.GetType().HasProperty(propertyName))
            {
                return default(T);
            }

            object propertyValue = obj.GetType().GetAccesibleProperty(propertyName).GetValue(obj, null);

            // For string, any value is converted with ToString. Other types are cast directly,
            // which throws on a mismatched type or on null for a value type.
            if (typeof(T) == typeof(string) && propertyValue != null)
            {
                return (T)(object)propertyValue.ToString();
            }

            return (T)(propertyValue);
        }

        public static T GetPropertyValue<T>(this Type type, object obj, string propertyName)
        {
            // Unlike GetPropertyValueOrDefault, a missing property throws here.
            return (T)obj.GetType().GetAccesibleProperty(propertyName).GetValue(obj, null);
        }
    }
}
