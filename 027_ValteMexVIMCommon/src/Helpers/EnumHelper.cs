/*
 * Converts integers and strings into values of a generic enum type, reads an attribute off an enum
 * member, and lists an enum's values. Each method first checks at run time that the type argument
 * is an enum, because the struct constraint alone admits any value type, and throws
 * ArgumentException otherwise. The overloads that take a default return it on undefined or
 * unparsable input; the others throw.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ValteMex.VIM.Common.Helpers
{
    public static class EnumHelper
    {
        public static TEnum GetEnumValue<TEnum>(int value) where TEnum : struct
        {
            Type ofT = typeof(TEnum);
            if (!ofT.IsEnum)
            {
                throw new ArgumentException(string.Format("Type {0} is not enum.", ofT.Name));
            }
            // IsDefined needs an exact member value, so for flags members 1 and 2 the combination
            // 3 is not defined; for an enum whose underlying type is not int, IsDefined itself
            // throws ArgumentException.
            if (Enum.IsDefined(ofT, value))
            {
                return (TEnum) Enum.ToObject(ofT, value);
            }
            // Callers that catch by type must catch IndexOutOfRangeException here, not
            // ArgumentException.
            throw new IndexOutOfRangeException(string.Format("Value '{0}' is not defined in '{1}' enum.", value, ofT.Name));
        }

        public static TEnum GetEnumValue<TEnum>(int value, TEnum defaultValue) where TEnum : struct
        {
            Type ofT = typeof(TEnum);
            if (!ofT.IsEnum)
            {
                throw new ArgumentException(string.Format("Type {0} is not enum.", ofT.Name));
            }
            if (Enum.IsDefined(ofT, value))
            {
                return (TEnum) Enum.ToObject(ofT, value);
            }
            return defaultValue;
        }

        public static TEnum GetEnumValue<TEnum>(string value) where TEnum : struct
        {
            Type ofT = typeof(TEnum);
            if (!ofT.IsEnum)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Type {0} is not enum.", ofT.Name));
            }
            // Parse ignores case and also accepts numeric text and comma-separated names; "99"
            // parses to (TEnum)99 even if no member has that value. Null throws
            // ArgumentNullException, and an unknown name throws ArgumentException.
            return (TEnum) Enum.Parse(ofT, value, true);
        }

        public static TEnum GetEnumValue<TEnum>(string value, TEnum defaultValue) where TEnum : struct
        {
            Type ofT = typeof(TEnum);
            if (!ofT.IsEnum)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Type {0} is not enum.", ofT.Name));
            }
            try
            {
                // Any failure of the strict parse, including null or empty input, returns the
                // default.
                return GetEnumValue<TEnum>(value);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static TAttribute GetAttribute<TEnum, TAttribute>(TEnum enumValue) 
            where TEnum : struct
            where TAttribute : Attribute
        {
            Type ofT = typeof(TEnum);
            if (!ofT.IsEnum)
            {
                throw new ArgumentException(string.Format("Type {0} is not enum.", ofT.Name));
            }
            // The member is found by its ToString name, so an undefined number or a flags
            // combination such as "A, B" finds no member and throws.
            var memInfo = ofT.GetMember(enumValue.ToString());
            if (memInfo == null || memInfo.Length == 0)
            {
                throw new Exception(string.Format("Can't find member for value '{0}' in enum '{1}'.", enumValue.ToString(), ofT.Name));
            }
            // Inherited attributes are not searched, and only the first match is returned.
            var customAttributes = memInfo[0].GetCustomAttributes(typeof (TAttribute), false);
            if (customAttributes == null || customAttributes.Length == 0 || !(customAttributes[0] is TAttribute))
            {
                throw new Exception(string.Format("Can't find attribute of type '{0}' for value '{1}' of enum '{2}'.",
                                                  typeof(TAttribute).Name, enumValue.ToString(), ofT.Name));
            }
            return (TAttribute) customAttributes[0];
        }

        public static IEnumerable<TEnum> GetEnumValues<TEnum>()
            where TEnum : struct
        {
            var enumType = typeof (TEnum);
            if (!enumType.IsEnum)
            {
                throw new ArgumentException(string.Format("Type {0} is not enum.", enumType.Name));
            }
            // The method is an iterator, so the enum check runs only when enumeration starts, not
            // when it is called.
            foreach (var value in Enum.GetValues(enumType))
            {
                yield return (TEnum) value;
            }
        }
    }
}
