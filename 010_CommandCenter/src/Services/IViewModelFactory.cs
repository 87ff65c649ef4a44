/*
 * Maps an IModule to its view model and offers a parameterless call that rebuilds the view models.
 */
using CommandCenter.ViewModels;
using QUALETRO.Types;

namespace CommandCenter.Services
{
    public interface IViewModelFactory
    {
        public IBaseViewModel GetViewModel(IModule module);
        public void RegenerateViewModels();
    }
}
