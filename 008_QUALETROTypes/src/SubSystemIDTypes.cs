namespace QUALETRO.Types
{
    /// <summary>
    /// Subsystem IDs that Pipeline.Validate checks constraints for. Senna is the 8-bit encoder,
    /// which encodes 8-bit 4:2:0 only.
    /// </summary>
    public enum SubSystemIDTypes : uint
    {
        Senna = UnitSubSystemID.MonarchEdgeEncoder8Bit
    }
}
