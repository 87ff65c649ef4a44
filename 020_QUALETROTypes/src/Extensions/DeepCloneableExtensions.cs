namespace QUALETRO.Types.Extensions
{
    /// <summary>
    /// Implementing DeepClone across inheritance hierarchies using IDeepCloneable 
    /// ends up needing a lot of casting at the end of each implementation the inherited
    /// DeepClone method. This class provides a more concise way to clone an inferred type
    /// </summary>
    public static class DeepCloneableExtensions
    {
        /// <summary>
        /// Clone the given 'IDeepCloneable' object as an inferred new object type. E.g.
        /// <see cref="IDeepCloneable.DeepClone"/> returns an 'object' definition, this method
        /// returns an inferred object type.
        /// </summary>
        /// <typeparam name="T">The inferred type to clone</typeparam>
        /// <param name="obj">The instance to clone</param>
        /// <returns>A member-wise copy of the obj typed to T</returns>
        public static T DeepCloneInferred<T>(this T obj) where T : class, IDeepCloneable
        {
            // A null obj gives null. The "as" cast also gives null, not an exception, when
            // DeepClone returns an object that is not a T.
            return obj?.DeepClone() as T;
        }
    }
}
