/*
 * Copies a HashSet, deep-cloning each item through IDeepCloneable when T implements it and
 * otherwise copying references. The check uses the static type T, not each item's runtime type,
 * and null items stay null.
 */
using System.Collections.Generic;
using QUALETRO.Types;

namespace Utilities.Internal.Shared
{
    internal static class HashSetExtensions
    {
        public static HashSet<T> DeepClone<T>(this HashSet<T> hashSet)
        {
            if (typeof(IDeepCloneable).IsAssignableFrom(typeof(T)))
            {
                HashSet<T> clonedHashSet = new HashSet<T>();
                foreach (T item in hashSet)
                {
                    var cloneable = (IDeepCloneable) (object) item;
                    clonedHashSet.Add((T) cloneable?.DeepClone());
                }

                return clonedHashSet;
            }
            else
                return new HashSet<T>(hashSet);
        }
    }
}
