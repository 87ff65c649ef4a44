namespace QUALETRO.Types
{
    /// <summary>
    /// Used to specify modules endpoint connection (input or output).
    /// </summary>
    public enum ModuleEndpoint
    {
        /// <summary>
        /// Side of a module to test in CanConnect.
        /// </summary>
        In,

        Out
    }
}
