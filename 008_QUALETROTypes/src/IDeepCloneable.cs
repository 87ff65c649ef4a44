namespace QUALETRO.Types
{
    /// <summary>
    /// Interface for objects that can produce a deep copy of themselves.
    /// </summary>
    public interface IDeepCloneable
    {
        /// <summary>
        /// Returns an independent copy, so changes to it never reach the source object.
        /// </summary>
        object DeepClone();
    }
}
