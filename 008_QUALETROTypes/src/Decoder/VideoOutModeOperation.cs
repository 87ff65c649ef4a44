namespace QUALETRO.Types.Decoder
{
    /// <summary>
    /// UseExplicitVideoParameters is 0, so it is the default.
    /// </summary>
    public enum VideoOutModeOperation
    {
        /// <summary>
        /// Use the specified explicit video parameters when creating the output.
        /// </summary>
        UseExplicitVideoParameters,

        /// <summary>
        /// Use the parameters of the attached monitor's preferred mode when creating the output. 
        /// </summary>
        UseAttachedMonitorPreferredMode,

        /// <summary>
        /// Match the video parameters of each source when creating the output. 
        /// </summary>
        MatchVideoSourceParameters
    }
}
