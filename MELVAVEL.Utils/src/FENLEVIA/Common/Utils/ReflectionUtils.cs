/*
 * Reflection helpers that read a property through a compiled getter, cached per PropertyInfo, and
 * that write generic type names the way C# does.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace FENLEVIA.Common.Utils
{
    public static class ReflectionUtils
    {
        /// <summary>
        /// Shared by all threads; under a race GetOrAdd may compile a getter twice, but only one is
        /// kept.
        /// </summary>
        private static readonly ConcurrentDictionary<PropertyInfo, Func<object, object>> _getters = new ConcurrentDictionary<PropertyInfo, Func<object, object>>();

        /// <summary>
        /// Reads the property through a compiled getter, built once per property.
        /// </summary>
        public static object GetValueOptimized(this PropertyInfo property, object target)
        {
            var getter = _getters.GetOrAdd(property, p =>
            {
                var instance = Expression.Parameter(typeof(object));
                // The target is cast to the declaring type, the property is read, and the result
                // is boxed to object; a target of another type throws InvalidCastException.
                var body = Expression.Convert(Expression.Property(Expression.Convert(instance, p.DeclaringType), p), typeof(object));
                return Expression.Lambda<Func<object, object>>(body, instance).Compile();
            });
            return getter(target);
        }

        /// <summary>
        /// The type's name as it is written in C#, such as List&lt;String&gt;.
        /// </summary>
        public static string ToCleanGenericString(this Type type)
        {
            if (!type.IsGenericType) return type.Name;
            // For Dictionary`2 the name is cut at the backtick, then each argument recurses,
            // giving Dictionary<String, List<Int32>>.
            var name = type.Name.Substring(0, type.Name.IndexOf('`'));
            return "{0}<{1}>".FormatArgs(name, type.GetGenericArguments().Select(argument => argument.ToCleanGenericString()).Join(", "));
        }
    }
}
