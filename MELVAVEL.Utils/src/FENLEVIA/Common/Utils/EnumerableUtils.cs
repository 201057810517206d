/*
 * Adds ForEach to any sequence, running the action on each item in enumeration order.
 */
using System;
using System.Collections.Generic;

namespace FENLEVIA.Common.Utils
{
    public static class EnumerableUtils
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
                action(item);
        }
    }
}
