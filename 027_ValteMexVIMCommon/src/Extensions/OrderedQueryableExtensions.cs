/*
 * Adds OrderBy, OrderByDescending, ThenBy and ThenByDescending overloads that take the sort key as
 * a property name string chosen at run time. Each public overload only selects a Queryable method
 * name and passes it to ApplyOrder. ApplyOrder builds a lambda expression from a dotted property
 * path and calls the matching generic Queryable method by reflection. Because the result stays an
 * expression tree, the sort reaches the query provider like a normal LINQ OrderBy would.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace ValteMex.VIM.Common.Extensions
{
    public static class OrderedQueryableExtensions
    {
        public static IOrderedQueryable<T> OrderBy<T>(this IQueryable<T> source, string property, bool ascending)
        {
            // ascending = false routes to the descending variant; the single-argument overload
            // below passes true.
            if (!ascending)
                return OrderByDescending<T>(source, property);
            else
                return ApplyOrder<T>(source, property, "OrderBy");
        }
        public static IOrderedQueryable<T> OrderBy<T>(this IQueryable<T> source, string property)
        {
            return OrderBy<T>(source, property, true);
        }
        public static IOrderedQueryable<T> OrderByDescending<T>(this IQueryable<T> source, string property)
        {
            
            return ApplyOrder<T>(source, property, "OrderByDescending");

        }

        /// <summary>
        /// Takes an IOrderedQueryable, so it can only follow an earlier OrderBy or ThenBy.
        /// </summary>
        public static IOrderedQueryable<T> ThenBy<T>(this IOrderedQueryable<T> source, string property, bool ascending)
        {
            if (!ascending)
                return ThenByDescending<T>(source, property);
            else
                return ApplyOrder<T>(source, property, "ThenBy");
        }
        public static IOrderedQueryable<T> ThenBy<T>(this IOrderedQueryable<T> source, string property)
        {
            return ThenBy<T>(source, property, true);
        }
        public static IOrderedQueryable<T> ThenByDescending<T>(this IOrderedQueryable<T> source, string property)
        {
            return ApplyOrder<T>(source, property, "ThenByDescending");
        }

        static IOrderedQueryable<T> ApplyOrder<T>(IQueryable<T> source, string property, string methodName)
        {
            // A dotted path is walked one segment at a time: "A.B" on T gives x => x.A.B, and type
            // ends as the type of B. GetProperty is case-sensitive and returns null for an unknown
            // name, which makes Expression.Property throw.
            string[] props = property.Split('.');
            Type type = typeof(T);
            ParameterExpression arg = Expression.Parameter(type, "x");
            Expression expr = arg;
            foreach (string prop in props)
            {
                // use reflection (not ComponentModel) to mirror LINQ
                PropertyInfo pi = type.GetProperty(prop);
                expr = Expression.Property(expr, pi);
                type = pi.PropertyType;
            }
            // The key type is the last property's type, so the Queryable method can be closed over
            // (T, TKey).
            Type delegateType = typeof(Func<,>).MakeGenericType(typeof(T), type);
            LambdaExpression lambda = Expression.Lambda(delegateType, expr, arg);

            // The two-parameter filter picks the overload taking (source, keySelector) and skips
            // the one that also takes an IComparer; Single throws if no overload or more than one
            // matches.
            object result = typeof(Queryable).GetMethods().Single(
                    method => method.Name == methodName
                            && method.IsGenericMethodDefinition
                            && method.GetGenericArguments().Length == 2
                            && method.GetParameters().Length == 2)
                    .MakeGenericMethod(typeof(T), type)
                    .Invoke(null, new object[] { source, lambda });
            return (IOrderedQueryable<T>)result;
        }
    }

}
