namespace QUALETRO.Types
{
    /// <summary>
    /// Defines encoding profiles that determine what coding features are enabled in the supplied stream.
    /// </summary>
    public enum VideoEncodingProfile
    {
        /// <summary>
        /// Profile designed for low latency non-broadcast uses such as video conferencing and communications.
        /// </summary>
        Baseline,

        /// <summary>
        /// Profile exclusively for SDI Broadcast and internet multimedia applications such as streaming devices, ipads, notebooks and smartphones.
        /// </summary>
        Main,

        /// <summary>
        /// Profile used for SDI Broadcast and PC based non-broadcast internet streaming applications.
        /// </summary>
        High,

        /// <summary>
        /// Members have implicit values, so inserting one renumbers all later profiles.
        /// </summary>
        High10,

        /// <summary>
        /// Profile discouraged for all internet applications including video streaming as well as editing and post production SDI broadcast.
        /// </summary>
        High422,

        /// <summary>
        /// Profile discouraged for all internet applications including video streaming as well as editing and post production SDI broadcast.
        /// </summary>
        High444,

        /// <summary>
        /// Profile for editing and post production SDI broadcast
        /// Special profile for very low bitrates only 
        /// </summary>
        Cavlc444Intra,
        HEVCOpenGop,
    }
}
