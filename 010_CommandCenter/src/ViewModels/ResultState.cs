namespace CommandCenter.ViewModels
{
    /// <summary>
    /// Shared value of the invalid/warning flag enums: no flag set.
    /// </summary>
    public static class ResultState
    {
        public const int OkProperties = 0;
    }
}
