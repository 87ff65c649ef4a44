namespace QUALETRO.Types
{
    /// <summary>
    /// Layout presets enumeration.
    /// </summary>
    public enum ProcessorLayout
    {
        /// <summary>
        /// Values are not consecutive: QuadView is 3 and Unknown is minus one.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// Preset layout single view.
        /// </summary>
        SingleView = 0,

        /// <summary>
        /// Preset layout quad view. With this preset, XMSL_CreateLayout will automatically create four workspaces of equal size assigned to the four quadrants of the output. The StackPriority value of these four views will be the same. 
        /// </summary>
        QuadView = 3,
    }
}
