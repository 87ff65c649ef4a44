namespace CommandCenter.Data
{
    /// <summary>
    /// Where the device time comes from when the time page applies.
    /// </summary>
    public enum DateTimeSource
    {
        Current,
        System,
        Specific,
        NTP,
        DisableNTP,
    }
}
