/*
 * Runs an action on each item of a sequence in enumeration order; an exception from the action
 * stops the remaining items.
 */
using System.Collections.Generic;

namespace Utilities.Internal.Shared
{
    internal static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> enumerable, System.Action<T> action)
        {
            foreach (var item in enumerable)
                action(item);
        }
    }
}
