namespace QUALETRO.Types
{
    /// <summary>
    /// Generic interface shared by all modules with a single input.
    /// </summary>
    public interface IInModule : IModule
    {
        /// <summary>
        /// Module whose output is this module input.
        /// </summary>
        IModule In { get; set; }
    }
}
