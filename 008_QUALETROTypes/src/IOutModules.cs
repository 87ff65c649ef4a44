using System.Collections.Generic;

namespace QUALETRO.Types
{
    /// <summary>
    /// Generic interface shared by all modules with multiple outputs.
    /// </summary>
    public interface IOutModules : IModule
    {
        /// <summary>
        /// Collection of modules whose inputs are this module outputs.
        /// </summary>
        List<IModule> Outs { get; set; }
    }
}
