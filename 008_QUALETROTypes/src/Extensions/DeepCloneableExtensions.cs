/*
 * Clones any IDeepCloneable, casting back to its type; null stays null.
 */
namespace QUALETRO.Types.Extensions
{
    public static class DeepCloneableExtensions
    {
        public static T DeepCloneInferred<T>(this T obj)
            where T : class, IDeepCloneable => obj?.DeepClone() as T;
    }
}
