namespace QUALETRO.Types
{
    /// <summary>
    /// Generic interface shared by all modules with single output.
    /// </summary>
    public interface IOutModule : IModule
    {
        /// <summary>
        /// Module whose input is this module output.
        /// </summary>
        IModule Out { get; set; }
   }
}
