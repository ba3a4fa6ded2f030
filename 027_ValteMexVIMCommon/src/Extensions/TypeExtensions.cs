/*
 * Small reflection and dictionary helpers: a nullable-type test, and lookups that fall back to a
 * default when a key is missing.
 */
using System;
using System.Collections.Generic;

namespace ValteMex.VIM.Common.Extensions
{
    public static class TypeExtensions
    {
        public static Boolean IsGenericNullable(this Type extensible)
        {
            try
            {
                // typeof(int?) gives true, while typeof(int) or typeof(List<int>) gives false. Any
                // exception, including one from a null receiver, is caught and also gives false.
                return extensible.IsGenericType && (extensible.GetGenericTypeDefinition() == typeof(Nullable<>));
            }
            catch { return false; }
        }

        public static V GetValueOrDefault<K,V>(this IDictionary<K, V> dic, K key, V defaultVal)
        {
            V value;
            bool done = dic.TryGetValue(key, out value);
            if (!done) { return defaultVal; }
            return value;
        }

        public static V GetValueOrDefault<K, V>(this IDictionary<K, V> dic, K key)
        {
            V value;
            bool done = dic.TryGetValue(key, out value);
            // A missing key and a stored default such as 0 both return default(V), so the caller
            // cannot tell them apart.
            if (!done) { return default(V); }
            return value;
        }

    }

}
