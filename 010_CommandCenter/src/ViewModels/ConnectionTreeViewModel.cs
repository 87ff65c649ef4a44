/*
 * Builds, once in the constructor, a forest of module trees from the pipeline. For each pipeline
 * module it asks the pipeline service for that module's upstream root modules and adds each root
 * only once by ModuleID. It then expands each root depth-first into its downstream modules. A
 * module reachable from several roots appears under each of them.
 */
using CommandCenter.Data;
using CommandCenter.Services;
using QUALETRO.Types;
using System.Collections.Generic;

namespace CommandCenter.ViewModels
{
    public class ConnectionTreeViewModel : IConnectionTreeViewModel
    {
        private readonly IPipelineService pipelineService;
        private List<TreeNode<IModule>> rootModuleList = new List<TreeNode<IModule>>();
        public List<TreeNode<IModule>> RootModuleList => rootModuleList;
        public ConnectionTreeViewModel(IPipelineService pipelineService)
        {
            this.pipelineService = pipelineService;

            foreach (var pipeline in this.pipelineService.Pipeline.Modules)
            {
                var upstreamModules = new List<IModule>();

                this.pipelineService.GetUpstreamRootModules(pipeline, upstreamModules);

                foreach (var upstream in upstreamModules)
                {
                    // Many modules share the same root, so the ModuleID check keeps each root to a
                    // single tree.
                    if (!rootModuleList.Exists(m => m.Value.ModuleID == upstream.ModuleID))
                    {
                        var treeNode = new TreeNode<IModule>(upstream);
                        rootModuleList.Add(treeNode);
                        ExtractDownstreamModuleAndAddChild(treeNode);
                    }
                }
            }
        }

        /// <summary>
        /// Recursive: each downstream module is added as a child and then expanded in turn. A null
        /// node stops the descent.
        /// </summary>
        private void ExtractDownstreamModuleAndAddChild(TreeNode<IModule> upstreamModule)
        {
            if (upstreamModule == null)
            {
                return;
            }

            var downStreamModulesList = new List<IModule>();
            pipelineService.GetDownstreamModules(upstreamModule.Value, downStreamModulesList);

            foreach (var downstream in downStreamModulesList)
            {
                var downstreamModule = upstreamModule.AddChild(downstream);
                ExtractDownstreamModuleAndAddChild(downstreamModule);
            }
        }
    }
}
