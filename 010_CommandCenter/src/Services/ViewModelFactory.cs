using System;
using System.Collections.Generic;
using CommandCenter.ViewModels;
using Microsoft.Extensions.DependencyInjection;
using QUALETRO.Types;

namespace CommandCenter.Services
{
    /// <summary>
    /// One view model per input/output module of the circuit (capture, output, analog audio,
    /// headphone), made with the module as constructor argument and kept until the pipeline is
    /// regenerated, so every card and panel of a module share it.
    /// </summary>
    public class ViewModelFactory : IViewModelFactory
    {
        private readonly IServiceProvider serviceProvider;
        private readonly Dictionary<Guid, IBaseViewModel> viewModels = new();

        public ViewModelFactory(IServiceProvider serviceProvider)
        {
            this.serviceProvider = serviceProvider;
        }

        public IBaseViewModel GetViewModel(IModule module)
        {
            if (module == null)
            {
                return null;
            }
            if (!viewModels.TryGetValue(module.ModuleID, out var viewModel))
            {
                var viewModelType = BaseViewModel.GetViewModelTypeBaseOnModule(module);
                if (viewModelType == null)
                {
                    return null;
                }
                viewModel = (IBaseViewModel)ActivatorUtilities.CreateInstance(serviceProvider, viewModelType, module);
                viewModels[module.ModuleID] = viewModel;
            }
            return viewModel;
        }

        public void RegenerateViewModels()
        {
            foreach (var viewModel in viewModels.Values)
            {
                viewModel.Dispose();
            }
            viewModels.Clear();
        }
    }
}
