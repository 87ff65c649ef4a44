namespace CommandCenter.Data
{
    /// <summary>
    /// Kind of an interface change reported by libNetInterfaceMonitor (same values as its C enum).
    /// </summary>
    public enum OperationType
    {
        ADD = 0,
        DELETE = 1,
        BONDINGCHANGE = 2,
    }
}
