using System.Collections.Generic;

namespace QUALETRO.Types
{
    /// <summary>
    /// Generic interface shared by all modules with multiple inputs.
    /// </summary>
    public interface IInModules : IModule
    {
        /// <summary>
        /// Collection of modules whose outputs are this module inputs.
        /// </summary>
        List<IModule> Ins { get; set; }
    }
}
