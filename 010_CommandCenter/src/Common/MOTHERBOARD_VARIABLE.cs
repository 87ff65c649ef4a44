namespace CommandCenter
{
    /// <summary>
    /// Process-wide board state shared by the board classes, the service wrappers and the pages.
    /// </summary>
    public static class MOTHERBOARD_VARIABLE
    {
    }
}
