namespace QUALETRO.Types
{
    /// <summary>
    /// Unique network interface IDs.
    /// </summary>
    public enum NetworkInterfaceId
    {
        /// <summary>
        /// Unknown is 0, the default. NetworkInterfaceAny, added after Invalid, lets a stream use
        /// any interface.
        /// </summary>
        Unknown = 0,

        Lan1 = 1,

        Lan2 = 2,

        Local = 3,

        Invalid = 4,

        NetworkInterfaceAny = 5
    }
}
