namespace QUALETRO.Types.Decoder
{
    /// <summary>
    /// Provides the port index of an item.
    /// </summary>
    public interface IGetPortIndex
    {
        /// <summary>
        /// Index of the port the item is bound to.
        /// </summary>
        int PortIndex { get; }
    }
}
