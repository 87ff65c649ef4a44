namespace QUALETRO.Types
{
    /// <summary>
    /// Identify user action in the SoftwareInterfaceActive event payload.
    /// </summary>
    public enum UserAction
    {
        // Custom actions
        Stop,
        /// <summary>
        /// Stop comes first, so it is 0 and the default value.
        /// </summary>
        Start,
        Passthrough,
        Talkback,
        RecordExecute,
        KeepFile,
        Enable,
    }
}
