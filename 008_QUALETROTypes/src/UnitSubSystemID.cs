namespace QUALETRO.Types
{
    /// <summary>
    /// Device IDs used by the system to establish low level communication with devices.
    /// </summary>
    public enum UnitSubSystemID
    {
        /// <summary>
        /// Subdevice type is unsupported.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Monarch Edge Encoder 10 Bit.
        /// </summary>
        MonarchEdgeEncoder10Bit = 0x600102B,

        /// <summary>
        /// Monarch Edge Encoder 8 Bit.
        /// </summary>
        MonarchEdgeEncoder8Bit = 0x601102B,

        /// <summary>
        /// Monarch Edge Decoder.
        /// </summary>
        MonarchEdgeDecoder = 0x602102B,

        /// <summary>
        /// Monarch Edge Encoder Decoder.
        /// </summary>
        MonarchEdgeEncoderDecoder = 0x603102B,
        MonarchEdgeEncoder10BitTwoTwo = 0x600102C,
        MonarchEdgeEncoder10BitThreeOne = 0x600102D,
        MonarchEdgeEncoder10BitThreeOneGenlockIn = 0x600102E,
        MonarchEdgeEncoder10BitTwoTwoGenlockIn = 0x600102F,
    }
}
