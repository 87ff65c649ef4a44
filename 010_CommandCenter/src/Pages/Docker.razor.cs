/*
 * Renders a page at /edge/docker, optionally under a proxy path prefix, where an authorized user
 * switches a container-backed service on or off and edits its contact name, URL and secret key.
 * Every field reads and writes through an injected view model; each setter stores a deep-cloned
 * copy of the view model's Information object instead of changing it in place. The page re-renders
 * when the view model raises PropertyChanged, when the Docker service reports image, container or
 * loading changes, and when the device name changes. The switch and the Apply button create or
 * delete the container through the view model while an ApplyModal shows progress and, on failure,
 * an error message and footer. Dispose unhooks the handlers and disposes the view model.
 */
using CommandCenter.Data;
using CommandCenter.Services;
using CommandCenter.ViewModels;
using CommandCenter.Shared;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Linq;
using System;
using Microsoft.Extensions.Localization;
using System.ComponentModel;
using System.Threading.Tasks;

namespace CommandCenter.Pages
{
    [Authorize]
    [Route("/edge/docker")]
    [Route("/{proxyPath}/edge/docker")]
    public class Docker: ComponentBase, IDisposable
    {
        /// <summary>
        /// Filled from the {proxyPath} segment of the second route; on the plain route it stays
        /// empty, which the redirect in OnContainerOrImageChanged checks.
        /// </summary>
        [Parameter]
        public string ProxyPath { get; set; }

        [Inject]
        private INetInsightCredsService credsWatchdog { get; set; }
        [Inject]
        private NavigationManager navManager { get; set; }
        [Inject]
        private ISettingsObserver settingsObserver { get; set; }
        [Inject]
        private IDockerService dockerService{ get; set; }
        [Inject]
        private INetinsightViewModel netinsightViewModel { get; set; }
        [Inject]
        private LocalizationService SharedLocalizer { get; set; }
        [Inject]
        private IStringLocalizer<Docker> localizer { get; set; }

        /// <summary>
        /// Set by the reference capture during rendering, so it stays null until the first render
        /// has run; the create, delete and image handlers open and close it.
        /// </summary>
        private ApplyModal applyModal{ get; set; }

        private bool NetinsightEnabled
        {
            get
            {
                return netinsightViewModel.EnableNetinsight;
            }
        }

        /// <summary>
        /// The setter assigns a fresh clone back through the view model's Information setter rather
        /// than editing the current object, so the view model's setter runs for every keystroke;
        /// the same pattern holds for NimbraEdgeURL and SecretKey below.
        /// </summary>
        private string ContactName
        {
            get
            {
                return netinsightViewModel.Information.NetinsightContactName;
            }
            set
            {
                var copy = netinsightViewModel.Information.DeepClone() as NetinsightInformation;
                copy.NetinsightContactName = value;
                netinsightViewModel.Information = copy;
            }
        }
        private string NimbraEdgeURL
        {
            get
            {
                return netinsightViewModel.Information.NetinsightNimbraEdgeURL;
            }
            set
            {
                var copy = netinsightViewModel.Information.DeepClone() as NetinsightInformation;
                copy.NetinsightNimbraEdgeURL = value;
                netinsightViewModel.Information = copy;
            }
        }
        private string SecretKey
        {
            get
            {
                return netinsightViewModel.Information.NetinsightSecretKey;
            }
            set
            {
                var copy = netinsightViewModel.Information.DeepClone() as NetinsightInformation;
                copy.NetinsightSecretKey = value;
                netinsightViewModel.Information = copy;
            }
        }

        /// <summary>
        /// Passed to ApplyModal on every render; cleared at the start of a toggle or delete and set
        /// to a fixed message when a view model call reports failure.
        /// </summary>
        private string Error = string.Empty;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-md-6 px-4");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "align-items-center mt-3");

            // Header with enable switch
            builder.OpenElement(4, "h2");
            builder.OpenElement(5, "span");
            builder.AddAttribute(6, "class", "align-middle pt-2 d-inline-block");
            builder.AddContent(7, (string)localizer["EnableDockerService"]);
            builder.CloseElement();
            builder.OpenElement(8, "span");
            builder.AddAttribute(9, "class", "form-check-inline form-switch align-middle");
            builder.OpenElement(10, "input");
            builder.AddAttribute(11, "type", "checkbox");
            builder.AddAttribute(12, "name", "EnableNetinsight");
            builder.AddAttribute(13, "class", "clickable form-check-input");
            builder.AddAttribute(14, "id", "EnableNetinsight");
            // The checkbox state comes from the view model's enable flag; a change goes to
            // ButtonToggled, which parses the new value.
            builder.AddAttribute(15, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, ButtonToggled));
            builder.AddAttribute(16, "checked", netinsightViewModel.EnableNetinsight);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(17, "\r\n        ");
            builder.AddMarkupContent(18, "<div style=\"line-height:70%;\"><br></div>\r\n        ");

            // Device name
            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "row");
            builder.OpenElement(21, "div");
            builder.AddAttribute(22, "class", "col-xl-4");
            builder.OpenElement(23, "label");
            builder.AddAttribute(24, "for", "DeviceName");
            builder.AddContent(25, (string)localizer["DeviceName"]);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(26, "\r\n            ");
            builder.OpenElement(27, "div");
            builder.AddAttribute(28, "class", "col-xl-4");
            builder.OpenElement(29, "input");
            builder.AddAttribute(30, "class", "form-control");
            builder.AddAttribute(31, "type", "text");
            builder.AddAttribute(32, "name", "DeviceName");
            builder.AddAttribute(33, "disabled", "disabled");
            // Read-only display of the settings observer's friendly name; OnFriendlyNameChanged
            // re-renders when it changes.
            builder.AddAttribute(34, "value", settingsObserver.FriendlyName);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(35, "\r\n        ");

            // Serial number
            builder.OpenElement(36, "div");
            builder.AddAttribute(37, "class", "row");
            builder.OpenElement(38, "div");
            builder.AddAttribute(39, "class", "col-xl-4");
            builder.OpenElement(40, "label");
            builder.AddAttribute(41, "for", "DeviceName");
            builder.AddContent(42, (string)localizer["DeviceSerialNumber"]);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(43, "\r\n            ");
            builder.OpenElement(44, "div");
            builder.AddAttribute(45, "class", "col-xl-4");
            builder.OpenElement(46, "input");
            builder.AddAttribute(47, "class", "form-control");
            builder.AddAttribute(48, "type", "text");
            builder.AddAttribute(49, "name", "SerialNumber");
            builder.AddAttribute(50, "disabled", "disabled");
            builder.AddAttribute(51, "value", netinsightViewModel.Information.NetinsightDeviceSerialNumber);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(52, "\r\n        ");

            // Contact name
            builder.OpenElement(53, "div");
            builder.AddAttribute(54, "class", "row");
            builder.OpenElement(55, "div");
            builder.AddAttribute(56, "class", "col-xl-4");
            builder.OpenElement(57, "label");
            builder.AddAttribute(58, "for", "Contact");
            builder.AddContent(59, (string)localizer["Contact"]);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(60, "\r\n            ");
            builder.OpenElement(61, "div");
            builder.AddAttribute(62, "class", "col-xl-4");
            builder.OpenElement(63, "input");
            builder.AddAttribute(64, "type", "text");
            builder.AddAttribute(65, "class", "form-control");
            builder.AddAttribute(66, "id", "contactName");
            // The editable fields stay disabled until the view model's enable flag is on.
            builder.AddAttribute(67, "disabled", !netinsightViewModel.EnableNetinsight);
            builder.AddAttribute(68, "placeholder", (string)localizer["ContactName"]);
            builder.AddAttribute(69, "value", BindConverter.FormatValue(ContactName));
            // The binder writes each keystroke through the ContactName setter, and
            // SetUpdatesAttributeName tells the renderer that this event changes the element's
            // value attribute so its tracked value stays in step with the browser.
            builder.AddAttribute(70, "oninput", EventCallback.Factory.CreateBinder(this, (string value) => { ContactName = value; }, ContactName));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(71, "\r\n        ");

            // Edge URL
            builder.OpenElement(72, "div");
            builder.AddAttribute(73, "class", "row");
            builder.OpenElement(74, "div");
            builder.AddAttribute(75, "class", "col-xl-4");
            builder.OpenElement(76, "label");
            builder.AddAttribute(77, "for", "NimbraEdgeURL");
            builder.AddContent(78, (string)localizer["URL"]);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(79, "\r\n            ");
            builder.OpenElement(80, "div");
            builder.AddAttribute(81, "class", "col-xl-4");
            builder.OpenElement(82, "input");
            builder.AddAttribute(83, "type", "text");
            // Adds the "is-invalid" class and a localized tooltip only while the view model's
            // invalid flags include a missing URL.
            builder.AddAttribute(84, "class", "form-control " + CheckIfInvalid(InvalidPropertyForNetinsight.Netinsight_InvalidMissingNimbraEdgeURL));
            builder.AddAttribute(85, "id", "NimbraEdgeURL");
            builder.AddAttribute(86, "disabled", !netinsightViewModel.EnableNetinsight);
            builder.AddAttribute(87, "placeholder", (string)localizer["URL"]);
            builder.AddAttribute(88, "title", ToolTipIfInvalid(InvalidPropertyForNetinsight.Netinsight_InvalidMissingNimbraEdgeURL));
            builder.AddAttribute(89, "value", BindConverter.FormatValue(NimbraEdgeURL));
            builder.AddAttribute(90, "oninput", EventCallback.Factory.CreateBinder(this, (string value) => { NimbraEdgeURL = value; }, NimbraEdgeURL));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(91, "\r\n        ");

            // Secret key
            builder.OpenElement(92, "div");
            builder.AddAttribute(93, "class", "row");
            builder.OpenElement(94, "div");
            builder.AddAttribute(95, "class", "col-xl-4");
            builder.OpenElement(96, "label");
            builder.AddAttribute(97, "for", "SecretKey");
            builder.AddContent(98, (string)localizer["SecretKey"]);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(99, "\r\n            ");
            builder.OpenElement(100, "div");
            builder.AddAttribute(101, "class", "col-xl-4");
            builder.OpenElement(102, "input");
            builder.AddAttribute(103, "type", "password");
            // Same pattern for the secret key, whose input type is password so the text is masked.
            builder.AddAttribute(104, "class", "form-control " + CheckIfInvalid(InvalidPropertyForNetinsight.Netinsight_InvalidMissingSecretKey));
            builder.AddAttribute(105, "id", "secretKey");
            builder.AddAttribute(106, "disabled", !netinsightViewModel.EnableNetinsight);
            builder.AddAttribute(107, "placeholder", (string)localizer["SecretKey"]);
            builder.AddAttribute(108, "title", ToolTipIfInvalid(InvalidPropertyForNetinsight.Netinsight_InvalidMissingSecretKey));
            builder.AddAttribute(109, "value", BindConverter.FormatValue(SecretKey));
            builder.AddAttribute(110, "oninput", EventCallback.Factory.CreateBinder(this, (string value) => { SecretKey = value; }, SecretKey));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(111, "\r\n        ");
            builder.AddMarkupContent(112, "<div style=\"line-height:70%;\"><br></div>\r\n        ");

            // Apply button
            builder.OpenElement(113, "div");
            builder.AddAttribute(114, "class", "row");
            builder.AddMarkupContent(115, "<div class=\"col-xl-4\">\r\n                &nbsp;\r\n            </div>\r\n            ");
            builder.OpenElement(116, "div");
            builder.AddAttribute(117, "class", "col-xl-4");
            builder.OpenElement(118, "div");
            builder.AddAttribute(119, "align", "right");
            builder.OpenElement(120, "button");
            builder.AddAttribute(121, "id", "ApplyButton");
            builder.AddAttribute(122, "class", "btn");
            // Apply is enabled only when the service is switched on, the view model has unsaved
            // changes and no invalid flag is set; a nonzero InvalidProperties blocks it even with
            // changes.
            builder.AddAttribute(123, "disabled", !netinsightViewModel.EnableNetinsight || !netinsightViewModel.IsDirty || netinsightViewModel.InvalidProperties != 0);
            builder.AddAttribute(124, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ApplyDockerSettings));
            builder.AddContent(125, (string)SharedLocalizer.GetLocalizedHtmlString("Apply"));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(126, "\r\n\r\n        ");

            // Status
            builder.OpenElement(127, "h3");
            builder.OpenElement(128, "span");
            builder.AddAttribute(129, "class", "align-middle pt-2 d-inline-block");
            builder.AddContent(130, (string)SharedLocalizer.GetLocalizedHtmlString("Status"));
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(131, "\r\n\r\n        ");

            builder.OpenElement(132, "div");
            // One entry per available tag: a spinner while the view model reports status still
            // loading, otherwise the status text it returns for that tag.
            foreach (string tag in netinsightViewModel.NetinsightAvailableTags)
            {
                netinsightViewModel.GetNetinsightTagInformation(tag, out ImageDescription image, out string status);

                if (!netinsightViewModel.IsStatusDoneLoading)
                {
                    // Sequence numbers 133 to 135 repeat for each tag because they mark positions
                    // in this code, not items.
                    builder.AddMarkupContent(133, "<div class=\"spinner-border\" role=\"status\"></div>");
                }
                else
                {
                    builder.OpenElement(134, "p");
                    builder.AddContent(135, status);
                    builder.CloseElement();
                }
            }
            builder.CloseElement();

            builder.AddMarkupContent(136, "\r\n        ");

            builder.OpenComponent<ApplyModal>(137);
            builder.AddAttribute(138, "Error", Error);
            // The capture stores the rendered modal instance in applyModal, which the async
            // handlers use after the first render.
            builder.AddComponentReferenceCapture(139, value => applyModal = (ApplyModal)value);
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
        }

        protected override async Task OnInitializedAsync()
        {
            // All three Docker service events share one handler, which recomputes the switch state
            // and checks whether Docker is still running.
            netinsightViewModel.PropertyChanged += OnPropertyChangedHandler;
            dockerService.ImageChanged += OnContainerOrImageChanged;
            dockerService.ContainersChanged += OnContainerOrImageChanged;
            dockerService.DockerDoneLoading += OnContainerOrImageChanged;
            settingsObserver.FriendlyNameChanged += OnFriendlyNameChanged;
            await base.OnInitializedAsync();
        }

        private async void OnContainerOrImageChanged()
        {
            // The switch shows on when the container is running or the user turned it on here;
            // ManuallyEnabled keeps it on after a toggle that created no container, for example
            // when the key or URL was empty.
            netinsightViewModel.EnableNetinsight = netinsightViewModel.IsNetinsightContainerRunning() || ManuallyEnabled;

            if (!dockerService.IsDockerRunning)
            {
                // With an empty ProxyPath the target is "/edge"; with ProxyPath "abc" it is
                // "/abc/edge". The true argument forces a full page load.
                navManager.NavigateTo(string.IsNullOrEmpty(ProxyPath) ? "/edge" : "/" + ProxyPath + "/edge", true);
            }

            // Service events can arrive off the renderer's dispatcher, so the re-render goes
            // through InvokeAsync, as in the two handlers below.
            await InvokeAsync(() => { StateHasChanged(); });
        }

        /// <summary>
        /// Records whether the user switched the service on in this page; set and cleared only by
        /// ButtonToggled.
        /// </summary>
        private bool ManuallyEnabled = false;
        
        private async void OnFriendlyNameChanged()
        {
            await InvokeAsync(() => { StateHasChanged(); });
        }
        private async void OnPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            await InvokeAsync(() => { StateHasChanged(); });
        }

        /// <summary>
        /// Unhooks every handler added in OnInitializedAsync, then disposes the view model and
        /// clears the field.
        /// </summary>
        public void Dispose()
        {
            dockerService.ImageChanged -= OnContainerOrImageChanged;
            dockerService.ContainersChanged -= OnContainerOrImageChanged;
            dockerService.DockerDoneLoading -= OnContainerOrImageChanged;
            netinsightViewModel.PropertyChanged -= OnPropertyChangedHandler;
            settingsObserver.FriendlyNameChanged -= OnFriendlyNameChanged;
            netinsightViewModel.Dispose();
            netinsightViewModel = null;
        }

        private void ButtonToggled(ChangeEventArgs checkedValue)
        {
            // A checkbox change carries a bool, whose text "True" or "False" parses back to the
            // same value.
            bool toggledValue = bool.Parse(checkedValue.Value.ToString());
            Error = string.Empty;
            // CreateNetinsightContainer and DeleteNetinsightContainer are async void, so this
            // method resumes, and clears the flag below, as soon as they reach their first await.
            credsWatchdog.IsDockerApplyRunning = true;
            if (toggledValue)
            {
                ManuallyEnabled = true;
                // A container is created only when both the secret key and URL are filled in,
                // using the first available tag or null when there is none; otherwise only the
                // enable flag is set so the fields unlock for editing.
                if (!string.IsNullOrEmpty(SecretKey) && !string.IsNullOrEmpty(NimbraEdgeURL))
                {
                    CreateNetinsightContainer(netinsightViewModel.NetinsightAvailableTags.FirstOrDefault());
                }
                else
                {
                    netinsightViewModel.EnableNetinsight = true;
                }
            }
            else
            {
                ManuallyEnabled = false;
                // Switching off always clears ManuallyEnabled before the delete, so the next
                // Docker event computes the switch state from whether a container is running.
                DeleteNetinsightContainer();
            }

            credsWatchdog.IsDockerApplyRunning = false;
        }

        /// <summary>
        /// Creates the container with the first available tag; the same early returns in
        /// CreateNetinsightContainer apply, so nothing happens while status is loading or when a
        /// running container has no unsaved changes.
        /// </summary>
        private void ApplyDockerSettings()
        {
            credsWatchdog.IsDockerApplyRunning = true;
            CreateNetinsightContainer(netinsightViewModel.NetinsightAvailableTags.FirstOrDefault());
            credsWatchdog.IsDockerApplyRunning = false;
        }

        /// <summary>
        /// Matches images on the first repo tag only: image name "app" and tag "1.0" match an image
        /// whose first tag is "app:1.0". Returns an empty string when no image matches.
        /// </summary>
        private string GetNetinsightImageID(string imageName, string tag)
        {
            string imageNameWitTag = imageName + ":" + tag;

            string imageID = dockerService.ImagesList.Where(i => i.RepoTags.FirstOrDefault() == imageNameWitTag).FirstOrDefault()?.ID;
            imageID ??= string.Empty;
            
            return imageID;
        }
        #region Docker UI functions
        /// <summary>
        /// Clears the error, opens the modal and asks the view model to delete the images for the
        /// tag; failure sets a message and shows the footer, success closes the modal.
        /// </summary>
        private async void NetinsightImages(string tag)
        {
            Error = string.Empty;
            await applyModal.Open();
            bool success;
            success = await netinsightViewModel.DeleteNetinsightImages(tag);

            if (!success)
            {
                Error = "Failed to delete image";
                applyModal.ShowFooter();
            }
            else
            {
                // The one-second pause keeps the progress modal visible before it closes.
                await Task.Delay(1000);
                await applyModal.Close();
            }
        }      

        private async void CreateNetinsightContainer(string tag)
        {
            // No modal opens while Docker status is still loading, or when the container already
            // runs with no unsaved changes to apply.
            if (!dockerService.IsStatusDoneLoading)
            {
                return;
            }
            else if(netinsightViewModel.IsNetinsightContainerRunning() && !netinsightViewModel.IsDirty)
            {
                return;
            }

            await applyModal.Open();

            var success = await netinsightViewModel.CreateNetinsightContainer(tag);

            if (!success)
            {
                Error = "Failed to create container";
                // Re-rendering first passes the new Error to the modal as a parameter before its
                // footer is shown.
                await InvokeAsync(StateHasChanged);
                applyModal.ShowFooter();
            }
            else
            {
                await Task.Delay(1000);
                await applyModal.Close();
            }
        }

        private async void DeleteNetinsightContainer()
        {
            // Deletion waits only on the status check; unlike creation, it runs whether or not a
            // container is running.
            if (!dockerService.IsStatusDoneLoading)
            {
                return;
            }

            Error = string.Empty;
            await applyModal.Open();
            var success = await netinsightViewModel.DeleteNetinsightContainers();

            if (!success)
            {
                Error = "Failed to stop Netinsight services";
                await InvokeAsync(StateHasChanged);
                applyModal.ShowFooter();
            }
            else
            {
                await Task.Delay(1000);
                await applyModal.Close();
            }
        }

        /// <summary>
        /// Compares only each image's first repo tag with "name:tag"; an image with null RepoTags
        /// is skipped by the null-conditional.
        /// </summary>
        private bool CheckIfImageIsInstalled(string imageName, string tag)
        {
            foreach (ImageDescription image in dockerService.ImagesList)
            {
                if (image.RepoTags?.FirstOrDefault() == imageName + ":" + tag)
                    return true;
            }
            return false;
        }

        private bool CheckIfContainerIsRunning(string containerName)
        {
            foreach (ContainerDescription container in dockerService.ContainerList)
            {
                // Docker reports container names with a leading slash, so "web" matches "/web";
                // only the first name of each container is checked.
                if (container.Names?.FirstOrDefault() == "/" + containerName)
                    return true;
            }
            return false;
        }

        #endregion Docker UI functions

        #region LOGIN INFORMATION
        /// <summary>
        /// The bitwise test is true only when every bit of propertyToCheck is set in
        /// InvalidProperties; a zero value passes for any InvalidProperties.
        /// </summary>
        private string CheckIfInvalid(InvalidPropertyForNetinsight propertyToCheck)
        {
            string result = string.Empty;

            if ((netinsightViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
                result = "is-invalid";

            return result;
        }

        

        private string ToolTipIfInvalid(InvalidPropertyForNetinsight propertyToCheck, params object[] parameters)
        {
            string result = string.Empty;

            if ((netinsightViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
                result = (string)localizer[propertyToCheck.ToString().Replace("2", ""), parameters];

            return result;
        }

        #endregion LOGIN INFORMATION
    }

}
