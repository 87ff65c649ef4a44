using System.ComponentModel;
using System.Threading.Tasks;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;
using QUALETRO.Types;

namespace CommandCenter.Pages
{
    /// <summary>
    /// A card of a pipeline page (capture, processor, encoder, streamer, recorder, output...).
    /// A click selects it through the callback the page cascades, and the page then shows the
    /// settings panel for GetBaseViewModel(); the close button raises OnCloseAction with "OnClose".
    /// </summary>
    public abstract class MainBaseView : ComponentBase
    {
        private bool isSelected;

        /// <summary>
        /// The module of cards that get their module under this name (capture, audio, output).
        /// </summary>
        [Parameter]
        public IModule Module { get; set; }

        /// <summary>
        /// The parent's handler, called with property name "OnClose" when this card is closed.
        /// </summary>
        [Parameter]
        public PropertyChangedEventHandler OnCloseAction { get; set; }

        [CascadingParameter]
        public EventCallback<MainBaseView> SelectBtn_clicked { get; set; }

        /// <summary>
        /// Set by a close; a click that closed the card does not select it on its way up.
        /// </summary>
        protected bool IsClosing { get; set; }

        /// <summary>
        /// Set when a button of the card adds a module; that click does not select the card.
        /// </summary>
        protected bool isCreatingNewComponent;

        /// <summary>
        /// Class of the card's frame: marks the selected card.
        /// </summary>
        protected string ExtraCss => isSelected ? "component-selected" : string.Empty;

        public virtual BaseViewModel GetBaseViewModel()
        {
            return null;
        }

        /// <summary>
        /// Called by the page when another card is selected.
        /// </summary>
        public void Unselect()
        {
            isSelected = false;
            InvokeAsync(StateHasChanged);
        }

        protected void ComponentSelected()
        {
            if (IsClosing || isCreatingNewComponent)
            {
                isCreatingNewComponent = false;
                return;
            }

            isSelected = true;
            _ = SelectBtn_clicked.InvokeAsync(this);
        }

        protected virtual void OnClose()
        {
            IsClosing = true;
            isSelected = false;
            OnCloseAction?.Invoke(this, new PropertyChangedEventArgs("OnClose"));
        }
    }
}
