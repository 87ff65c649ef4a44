using CommandCenter.Data;
using CommandCenter.Resources;
using System.Collections.Generic;

namespace CommandCenter.ViewModels
{
    /// <summary>
    /// Describes the view-model whiich shows the module connecitons on the main tree area.
    /// </summary>
    public interface IConnectionTreeViewModel
    {
        /// <summary>
        /// Gets the root module list for the tree view
        /// </summary>
        /// <value>The root module list.</value>
        List<TreeNode<QUALETRO.Types.IModule>> RootModuleList { get; }
    }
}
