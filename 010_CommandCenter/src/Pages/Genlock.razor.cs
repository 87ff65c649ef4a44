/*
 * Edge genlock page: a switch enables genlock, and a select, disabled while genlock is off, picks
 * the black-burst resolution. Both controls bind two-way straight to the injected genlock view
 * model, whose PropertyChanged events re-render the page through the renderer's dispatcher.
 * Dispose detaches that handler, disposes the view model and clears the reference.
 */
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;
using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace CommandCenter.Pages
{
    [Route("/edge/genlock")]
    [Route("/{proxyPath}/edge/genlock")]
    [Authorize]
    public class Genlock : MainBaseView, IDisposable
    {
        [Inject] IGenlockViewModel genlockViewModel { get; set; }
        [Inject] Services.IDeviceService deviceService { get; set; }
        [Inject] Services.ISettingsObserver settingsObserver { get; set; }
        [Inject] IStringLocalizer<Genlock> localizer { get; set; }


        [Parameter]
        public string ProxyPath { get; set; }

        /// <summary>
        /// Casts between the view model's BlackBurstResolution enum and int so the select can bind
        /// to it; the option values "0" and "1" map to whichever enum members have those underlying
        /// values.
        /// </summary>
        private int GenlockIndex
        {
            get
            {
                return (int)genlockViewModel.GenlockSource;
            }
            set
            {
                genlockViewModel.GenlockSource = (QUALETRO.Types.BlackBurstResolution)value;
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "col-md-8  px-4");
            __builder.OpenElement(2, "h2");
            __builder.AddAttribute(3, "class", "mt-3 mb-4");
            __builder.OpenElement(4, "span");
            __builder.AddAttribute(5, "class", "align-middle pt-2 d-inline-block");
            __builder.AddContent(6, (string)localizer["Title"]);
            __builder.CloseElement();
            __builder.AddMarkupContent(7, "\r\n        ");
            __builder.OpenElement(8, "span");
            __builder.AddAttribute(9, "class", "form-check-inline form-switch align-middle");
            __builder.OpenElement(10, "input");
            __builder.AddAttribute(11, "type", "checkbox");
            __builder.AddAttribute(12, "name", "IsEnabled");
            __builder.AddAttribute(13, "class", "clickable form-check-input");
            __builder.AddAttribute(14, "id", "IsEnabled");
            __builder.AddAttribute(15, "checked", BindConverter.FormatValue(genlockViewModel.IsGenlockEnabled));
            // The binder writes the new checkbox state into the view model, and
            // SetUpdatesAttributeName lets Blazor keep "checked" in line with the browser's own
            // state after the user toggles it.
            __builder.AddAttribute(16, "onchange", EventCallback.Factory.CreateBinder(this, (bool value) => genlockViewModel.IsGenlockEnabled = value, genlockViewModel.IsGenlockEnabled));
            __builder.SetUpdatesAttributeName("checked");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(17, "\r\n    ");
            __builder.OpenElement(18, "div");
            __builder.AddAttribute(19, "class", "col-2");
            __builder.OpenElement(20, "p");
            __builder.AddContent(21, (string)localizer["GenlockRes"]);
            __builder.CloseElement();
            __builder.AddMarkupContent(22, "\r\n        ");
            __builder.OpenElement(23, "select");
            __builder.AddAttribute(24, "class", "form-select");
            __builder.AddAttribute(25, "name", "BlackburstResolution");
            __builder.AddAttribute(26, "id", "listbox");
            // Re-evaluated on each render, so turning genlock off disables the resolution list on
            // the re-render the change triggers.
            __builder.AddAttribute(27, "disabled", !genlockViewModel.IsGenlockEnabled);
            __builder.AddAttribute(28, "value", BindConverter.FormatValue(GenlockIndex));
            // The binder parses the chosen option's value string into an int and assigns it
            // through GenlockIndex, which converts it back to the enum.
            __builder.AddAttribute(29, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => GenlockIndex = value, GenlockIndex));
            __builder.SetUpdatesAttributeName("value");
            __builder.OpenElement(30, "option");
            __builder.AddAttribute(31, "value", "0");
            __builder.AddContent(32, "NTSC");
            __builder.CloseElement();
            __builder.AddMarkupContent(33, "\r\n            ");
            __builder.OpenElement(34, "option");
            __builder.AddAttribute(35, "value", "1");
            __builder.AddContent(36, "PAL");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }

        public override BaseViewModel GetBaseViewModel() => genlockViewModel as BaseViewModel;

        protected override async Task OnInitializedAsync()
        {
            // Subscribed before the base call so changes raised while the base initializes still
            // re-render the page.
            genlockViewModel.PropertyChanged += OnPropertyChangedHandler;
            await base.OnInitializedAsync();
        }

        async void OnPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // The view model may raise PropertyChanged off the renderer's thread, so
            // StateHasChanged is dispatched through InvokeAsync.
            await InvokeAsync(() => StateHasChanged());
        }

        public void Dispose()
        {
            // Detaches before disposing so no change event reaches this page from a view model
            // being torn down.
            genlockViewModel.PropertyChanged -= OnPropertyChangedHandler;
            genlockViewModel.Dispose();
            genlockViewModel = null;
        }
    }
}
