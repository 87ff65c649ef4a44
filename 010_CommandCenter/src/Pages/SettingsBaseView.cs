using System;
using System.ComponentModel;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;

namespace CommandCenter.Pages
{
    /// <summary>
    /// The side panel of the selected card: edits the view model the page passes as BaseViewModel,
    /// and re-renders when it changes.
    /// </summary>
    public abstract class SettingsBaseView<T> : ComponentBase, IDisposable where T : BaseViewModel
    {
        private BaseViewModel subscribedViewModel;

        [Parameter]
        public BaseViewModel BaseViewModel { get; set; }

        protected T DerivedViewModel => BaseViewModel as T;

        protected override void OnParametersSet()
        {
            if (subscribedViewModel != BaseViewModel)
            {
                Unsubscribe();
                subscribedViewModel = BaseViewModel;
                if (subscribedViewModel != null)
                {
                    subscribedViewModel.PropertyChanged += ViewModelChanged;
                }
            }
            base.OnParametersSet();
        }

        public virtual void Dispose()
        {
            Unsubscribe();
        }

        private void Unsubscribe()
        {
            if (subscribedViewModel != null)
            {
                subscribedViewModel.PropertyChanged -= ViewModelChanged;
                subscribedViewModel = null;
            }
        }

        private async void ViewModelChanged(object sender, PropertyChangedEventArgs e)
        {
            await InvokeAsync(StateHasChanged);
        }
    }
}
