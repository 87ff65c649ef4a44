namespace TallaBex.Internal
{
    /// <summary>
    /// Source names given to the results this library makes itself.
    /// </summary>
    internal static class ResultSource
    {
        public const string Reboot = "Reboot";
    }
}
