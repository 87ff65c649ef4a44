namespace CommandCenter.Data
{
    /// <summary>
    /// Sort order of the status table; the values are the option values of its dropdown.
    /// </summary>
    public enum StatusSort
    {
        None = 0,
        PortIndex = 1,
        Protocol = 2,
        StreamTime = 3,
        FriendlyName = 4,
        BasePort = 5,
    }

    /// <summary>
    /// Filter of the status table; the values are the option values of its dropdown.
    /// </summary>
    public enum StatusFilter
    {
        ALL = 0,
        Active = 1,
        RTSP = 2,
        MPEG2TS = 3,
        SRT = 4,
        RTP = 5,
        RTMP = 6,
    }
}
