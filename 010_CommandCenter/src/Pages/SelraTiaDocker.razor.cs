/*
 * Renders a settings panel that switches a Docker-hosted SelraTia container on or off and edits
 * its core address. All the work goes through the injected view model, and progress is shown in an
 * ApplyModal. OnInitializedAsync subscribes to view-model property changes and to three Docker
 * service events, and each of these re-renders the page on the component's dispatcher. Dispose
 * removes the same four subscriptions before it disposes the view model. The enable switch and the
 * Apply button both end in CreateSelraTiaContainer or DeleteSelraTiaContainer. Each of those opens
 * the modal, awaits the view model, and then either shows the Error text with the modal footer or
 * closes the modal after one second.
 */
using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Localization;
using Microsoft.Extensions.Localization;
using System;
using System.Threading.Tasks;

namespace CommandCenter.Pages
{
    /// <summary>
    /// Requires an authenticated user. The page answers at /edge/techexdocker and also under one
    /// leading path segment, which binds to ProxyPath; for example, /abc/edge/techexdocker sets
    /// ProxyPath to "abc".
    /// </summary>
    [Authorize]
    [Route("/edge/techexdocker")]
    [Route("/{proxyPath}/edge/techexdocker")]
    public class SelraTiaDocker : ComponentBase, IDisposable
    {
        /// <summary>
        /// Null or empty when the page is reached through the plain route.
        /// OnContainerOrImageChanged reads it to build the redirect target.
        /// </summary>
        [Parameter] public string ProxyPath { get; set; }
        [Inject]
        private NavigationManager navManager { get; set; }
        [Inject]
        private IDockerService dockerService { get; set; }
        [Inject]
        private ISelraTiaViewModel selraTiaViewModel { get; set; }

        [Inject]
        private LocalizationService SharedLocalizer { get; set; }

        [Inject]
        private IStringLocalizer<Pages.Docker> localizer { get; set; }

        /// <summary>
        /// Set by the component reference capture in BuildRenderTree after the modal has rendered.
        /// The create and delete helpers call Open on it, so they need the first render to have
        /// finished.
        /// </summary>
        private Shared.ApplyModal applyModal { get; set; }

        private bool SelraTiaEnabled => selraTiaViewModel.EnableSelraTia;
        /// <summary>
        /// Passed to ApplyModal as its Error parameter on every render. A new message reaches the
        /// modal only after a re-render, which is why the failure paths call StateHasChanged before
        /// ShowFooter.
        /// </summary>
        private string Error = string.Empty;

        /// <summary>
        /// The setter swaps in a modified deep clone instead of mutating in place, so every change
        /// goes through the Information setter. DeepClone must return a SelraTiaInformation, or copy
        /// is null.
        /// </summary>
        private string TxCoreAddress
        {
            get => selraTiaViewModel.Information.TxCoreAddress;
            set
            {
                var copy = selraTiaViewModel.Information.DeepClone() as Data.SelraTiaInformation;
                copy.TxCoreAddress = value;
                selraTiaViewModel.Information = copy;
            }
        }

        /// <summary>
        /// Each sequence number marks one source position so the renderer can match nodes between
        /// renders. A new node needs a number that is not already used in this method.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            string applyText = SharedLocalizer.GetLocalizedHtmlString("Apply");

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-md-6 px-4");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "align-items-center mt-3");

            // Title with the enable switch
            builder.OpenElement(4, "h2");
            builder.OpenElement(5, "span");
            builder.AddAttribute(6, "class", "align-middle pt-2 d-inline-block");
            builder.AddContent(7, localizer["EnableDockerService"].Value);
            builder.CloseElement();
            builder.OpenElement(8, "span");
            builder.AddAttribute(9, "class", "form-check-inline form-switch align-middle");
            builder.OpenElement(10, "input");
            builder.AddAttribute(11, "type", "checkbox");
            builder.AddAttribute(12, "name", "EnableSelratia");
            builder.AddAttribute(13, "class", "clickable form-check-input");
            builder.AddAttribute(14, "id", "EnableSelratia");
            // onchange delivers the new checked state, which ButtonToggled parses into a bool.
            builder.AddAttribute(15, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, ButtonToggled));
            builder.AddAttribute(16, "checked", selraTiaViewModel.EnableSelraTia);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(17, "\r\n        ");
            builder.AddMarkupContent(18, "<div style=\"line-height:70%;\"><br></div>\r\n        ");

            // Core address
            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "row");
            builder.OpenElement(21, "div");
            builder.AddAttribute(22, "class", "col-xl-4");
            builder.OpenElement(23, "label");
            builder.AddAttribute(24, "for", "Address");
            builder.AddContent(25, localizer["TXCoreAddress"].Value);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(26, "\r\n            ");
            builder.OpenElement(27, "div");
            builder.AddAttribute(28, "class", "col-xl-4");
            builder.OpenElement(29, "input");
            builder.AddAttribute(30, "type", "text");
            builder.AddAttribute(31, "class", "form-control");
            builder.AddAttribute(32, "id", "address");
            builder.AddAttribute(33, "placeholder", localizer["TXCoreAddress"].Value);
            // The address stays locked until EnableSelraTia is true. For an empty address, that
            // happens only in ButtonToggled.
            builder.AddAttribute(34, "disabled", !selraTiaViewModel.EnableSelraTia);
            builder.AddAttribute(35, "value", BindConverter.FormatValue(TxCoreAddress));
            // oninput fires on every keystroke, so each character typed runs the TxCoreAddress
            // setter and replaces Information with a fresh clone.
            builder.AddAttribute(36, "oninput", EventCallback.Factory.CreateBinder(this, (string value) => TxCoreAddress = value, TxCoreAddress));
            // Tells the renderer that the binder above updates value, so the text edited in the
            // browser stays in step during diffing.
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(37, "\r\n        ");
            builder.AddMarkupContent(38, "<div style=\"line-height:70%;\"><br></div>\r\n        ");

            // Apply button
            builder.OpenElement(39, "div");
            builder.AddAttribute(40, "class", "row");
            builder.AddMarkupContent(41, "<div class=\"col-xl-4\">\r\n                &nbsp;\r\n            </div>\r\n            ");
            builder.OpenElement(42, "div");
            builder.AddAttribute(43, "class", "col-xl-4");
            builder.OpenElement(44, "div");
            builder.AddAttribute(45, "align", "right");
            builder.OpenElement(46, "button");
            builder.AddAttribute(47, "id", "ApplyButton");
            builder.AddAttribute(48, "class", "btn");
            // For example, enabled with InvalidProperties 0 and IsDirty true gives a clickable
            // button. Any nonzero validation flag, or a clean (not dirty) model, disables it.
            builder.AddAttribute(49, "disabled", !selraTiaViewModel.EnableSelraTia || selraTiaViewModel.InvalidProperties != 0 || !selraTiaViewModel.IsDirty);
            builder.AddAttribute(50, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ApplyDockerSettings));
            builder.AddContent(51, applyText);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(52, "\r\n\r\n        ");

            // Until this capture runs after the first render, applyModal is null.
            builder.OpenComponent<Shared.ApplyModal>(53);
            builder.AddAttribute(54, "Error", Error);
            builder.AddComponentReferenceCapture(55, value => applyModal = (Shared.ApplyModal)value);
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// These four subscriptions must match the four removals in Dispose. A subscription without
        /// a matching removal would leave this component attached to the injected services after it
        /// is disposed.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            selraTiaViewModel.PropertyChanged += OnPropertyChangedHandler;
            dockerService.ImageChanged += OnContainerOrImageChanged;
            dockerService.ContainersChanged += OnContainerOrImageChanged;
            dockerService.DockerDoneLoading += OnContainerOrImageChanged;

            await base.OnInitializedAsync();
        }

        /// <summary>
        /// Shared by image, container and load events. If Docker is not running, forceLoad does a
        /// full reload to /edge (under ProxyPath when given) instead of client-side navigation.
        /// </summary>
        private async void OnContainerOrImageChanged()
        {
            if (!dockerService.IsDockerRunning)
            {
                // For example, ProxyPath "abc" gives "/abc/edge", and a null or empty ProxyPath
                // gives "/edge".
                navManager.NavigateTo(string.IsNullOrEmpty(ProxyPath) ? "/edge" : "/" + ProxyPath + "/edge", true);
            }
            // Service events can arrive outside the renderer's dispatcher, so InvokeAsync moves
            // StateHasChanged onto it. The re-render also runs when a redirect was just requested.
            await InvokeAsync(() => { StateHasChanged(); });
        }

        /// <summary>
        /// Event handler for selraTia view model property changes.
        /// </summary>
        private async void OnPropertyChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any property change re-renders the whole page, for the same dispatcher reason as the
            // Docker event handler.
            await InvokeAsync(() => { StateHasChanged(); });
        }

        /// <summary>
        /// The handlers are removed first, and only then is the view model disposed and the
        /// reference dropped.
        /// </summary>
        public void Dispose()
        {
            dockerService.ImageChanged -= OnContainerOrImageChanged;
            dockerService.ContainersChanged -= OnContainerOrImageChanged;
            dockerService.DockerDoneLoading -= OnContainerOrImageChanged;
            selraTiaViewModel.PropertyChanged -= OnPropertyChangedHandler;
            selraTiaViewModel.Dispose();
            selraTiaViewModel = null;
        }

        /// <summary>
        /// Cleans up and applies new settings, calls to create a docker container for selratia with assigned settings.
        /// </summary>
        /// <remarks>Assume checkedValue contains the new updated value to be applied.</remarks>
        private void ButtonToggled(ChangeEventArgs checkedValue)
        {
            // bool.Parse accepts the "True" and "False" that a bool Value prints. Value must be
            // non-null for this line to succeed.
            bool isEnabled = bool.Parse(checkedValue.Value.ToString());
            // Clearing here means the modal opened by the calls below starts without a message
            // left from an earlier attempt.
            Error = string.Empty;
            if (isEnabled)
            {
                // With an address, only the container is created and EnableSelraTia is not set here.
                // Without one, only the flag is set so the address field unlocks, and creation
                // waits for Apply.
                if (!string.IsNullOrEmpty(TxCoreAddress))
                {
                    CreateSelraTiaContainer();
                    return;
                }

                selraTiaViewModel.EnableSelraTia = true;
            }
            else
            {
                // Switching off always goes through deletion. EnableSelraTia becomes false only if
                // that deletion succeeds.
                DeleteSelraTiaContainer();
            }
        }

        /// <summary>
        /// Apply uses the same creation path as switching on with an address already filled in.
        /// </summary>
        private void ApplyDockerSettings()
        {
            CreateSelraTiaContainer();
        }

        private async void SelraTiaImages()
        {
            Error = string.Empty;
            await applyModal.Open();
            bool isSuccessful;
            isSuccessful = await selraTiaViewModel.DeleteSelraTiaImages();
            if (!isSuccessful)
            {
                Error = "Failed to delete image";
                applyModal.ShowFooter();
            }
            else
            {
                await Task.Delay(1000);
                await applyModal.Close();
            }
        }

        private async void CreateSelraTiaContainer()
        {
            // A running container with no pending edits has nothing to apply, so no modal opens.
            // For example, switching on with a saved address while the container already runs
            // shows nothing.
            if (selraTiaViewModel.IsSelraTiaContainerRunning() && !selraTiaViewModel.IsDirty)
            {
                return;
            }

            // The modal stays open for the whole view-model call and is only closed or given a
            // footer afterwards.
            await applyModal.Open();
            bool isSuccessful;
            isSuccessful = await selraTiaViewModel.CreateSelraTiaContainer();
            if (!isSuccessful)
            {
                Error = "Failed to create container";
                // The re-render comes first so the modal receives the new Error before its footer
                // is shown.
                await InvokeAsync(StateHasChanged);
                applyModal.ShowFooter();
            }
            else
            {
                // On success the modal stays visible for one more second and then closes.
                await Task.Delay(1000);
                await applyModal.Close();
            }
        }

        private async void DeleteSelraTiaContainer()
        {
            Error = string.Empty;
            await applyModal.Open();
            bool isSuccessful;
            isSuccessful = await selraTiaViewModel.DeleteSelraTiaContainers();
            if (!isSuccessful)
            {
                Error = "Failed to stop SelraTia services";
                await InvokeAsync(StateHasChanged);
                applyModal.ShowFooter();
            }
            else
            {
                await Task.Delay(1000);
                await applyModal.Close();
                // The flag is cleared only after success, so a failed stop leaves EnableSelraTia
                // true and the switch shown as on.
                selraTiaViewModel.EnableSelraTia = false;
            }
        }

        /// <summary>
        /// Helper utility for determining if (and which) bootstrap class to apply to html element.
        /// </summary>
        private string CheckIfInvalid(InvalidPropertyForSelraTia propertyToCheck)
        {
            string returnValue = string.Empty;
            if ((selraTiaViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                returnValue = "is-invalid";
            }
            return returnValue;
        }

        /// <summary>
        /// Helper utility for determining if (and which) tool tip to render on submit.
        /// </summary>
        private string ToolTipIfInvalid(InvalidPropertyForSelraTia propertyToCheck, params object[] parameters)
        {
            string toolTip = string.Empty;
            if ((selraTiaViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                toolTip = localizer[propertyToCheck.ToString().Replace("2", ""), parameters];
            }
            return toolTip;
        }
    }
}
