/*
 * Lays out every page of the device web UI as a hand-built Blazor layout: a top bar with the model
 * name, a second bar with an editable device name, the side menu and page body, a floating
 * Cancel/Apply bar, and three modal components whose instances are captured for later use.
 * OnInitializedAsync subscribes to settings-observer and login events and works out the proxy path
 * prefix; Dispose removes those subscriptions. When settings change, the event handlers re-render,
 * reload working settings, or open the external-settings modal. The Apply button runs a flow that
 * may first confirm network changes, then sends settings and user-permission changes to the device
 * service and gathers any failure text into Error for the apply modals.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CommandCenter.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace CommandCenter.Shared
{
    public class MainLayout : LayoutComponentBase, IDisposable
    {
#pragma warning disable CA1822 // Mark members as static
        public const bool IS_DEBUG = false;
#pragma warning restore CA1822 // Mark members as static
        /// <summary>
        /// Holds failure text from the Apply flow, or an empty string; it is passed to both apply
        /// modals as their Error parameter each time the layout renders.
        /// </summary>
        private string Error = "";
        private ApplyModal applyModal { get; set; }
        private ApplyModalNetwork applyModalNetwork { get; set; }
        private ExternalSettingsModal externalSettingsModal { get; set; }
        private string MessageString = "Reboot";
        private string ProxyPath = "";
        /// <summary>
        /// Keeps "/edge" unless OnInitializedAsync finds "edge" in the current path; the Cancel
        /// link uses it as its target.
        /// </summary>
        private string ProxySubpath = "/edge";
        [Inject] NavigationManager NavManager { get; set; }
        [Inject] private IViewModelFactory viewModelFactory { get; set; }
        [Inject] private LocalizationService sharedLocalizer { get; set; }

        [Inject] private IDeviceService deviceService { get; set; }
        [Inject] private ILoginService loginService { get; set; }
        [Inject] private IPipelineService pipelineService { get; set; }
        [Inject] private ISettingsObserver settingsObserver { get; set; }
        [Inject] private NavigationManager navigator { get; set; }
        /// <summary>
        /// True unless privileges are loaded, the settings are dirty, the user may do basic edits
        /// and no setting is invalid. For example, a dirty but invalid setting makes this true, so
        /// the Apply bar is hidden.
        /// </summary>
        private bool disableApply => !(loginService.UserPriviledges is not null
                                    && settingsObserver.IsDirty
                                    && loginService.UserPriviledges.CanDoBasicEdit
                                    && !settingsObserver.HasInvalidSettings);

        /// <summary>
        /// Maps the device subsystem ID to the model suffix shown after the product name: both
        /// encoder variants give "E4", and any other ID gives an empty string, so only the product
        /// name shows.
        /// </summary>
        private string flavor
        {
            get
            {
                switch ((global::QUALETRO.Types.UnitSubSystemID)deviceService.SubSystemID)
                {
                    case global::QUALETRO.Types.UnitSubSystemID.MonarchEdgeEncoder10Bit:
                    case global::QUALETRO.Types.UnitSubSystemID.MonarchEdgeEncoder8Bit:
                        return "E4";

                    case global::QUALETRO.Types.UnitSubSystemID.MonarchEdgeDecoder:
                        return "D4";

                    case global::QUALETRO.Types.UnitSubSystemID.MonarchEdgeEncoderDecoder:
                        return "S1";

                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Sequence numbers are fixed literals that Blazor's diff uses to match each source
        /// position between renders; they only increase, and gaps such as 6 to 16 are allowed.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Friendly-name validation flags, checked in this order against the observer's
            // invalid-property mask to style the name box and pick its tooltip.
            var friendlyNameChecks = new List<InvalidPropertyForFriendlyName>
            {
                InvalidPropertyForFriendlyName.FriendlyName_Empty,
                InvalidPropertyForFriendlyName.FriendlyName_InvalidChar
            };

            // Top bar with the device model and the application title
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid topBar justify-content-center text-white");
            builder.OpenElement(2, "header");
            builder.AddAttribute(3, "class", "d-flex flex-wrap justify-content-between py-1 fs-5");
            builder.OpenElement(4, "div");
            builder.AddContent(5, "Matrox Monarch EDGE ");
            builder.AddContent(6, flavor);
            builder.CloseElement();
            builder.OpenElement(16, "div");
            builder.AddContent(17, (string)sharedLocalizer.GetLocalizedHtmlString("CommandCenter"));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(18, "\r\n\r\n");

            // Second bar with the editable device name
            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "container-fluid secondTopBar");
            builder.OpenElement(21, "header");
            builder.AddAttribute(22, "class", "d-flex flex-wrap justify-content-center");
            builder.OpenElement(23, "input");
            // CheckIfInvalid appends "is-invalid" to this class list when any listed flag is set,
            // and appends nothing otherwise.
            builder.AddAttribute(24, "class", "text-center fs-5 mtxGrey-bg border-0 editFriendlyName\r\n                      " + CheckIfInvalid(friendlyNameChecks));
            builder.AddAttribute(25, "title", ToolTipIfInvalid(friendlyNameChecks));
            builder.AddAttribute(26, "id", "FriendlyNameBox");
            builder.AddAttribute(27, "type", "text");
            builder.AddAttribute(28, "value", BindConverter.FormatValue(settingsObserver.FriendlyName, culture: null));
            // Two-way binding: the value comes from FriendlyName, and every input event writes the
            // typed text straight back to the observer, which can mark the settings dirty.
            builder.AddAttribute(29, "oninput", EventCallback.Factory.CreateBinder(this, value => settingsObserver.FriendlyName = value, settingsObserver.FriendlyName, culture: null));
            // Tells the renderer that the oninput binder updates the value attribute, so the text
            // in the browser is tracked rather than reset by the next render.
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            // The pen icon calls the page-level script function EditDeviceName through a plain
            // HTML onclick, not a Blazor event handler.
            builder.AddMarkupContent(30, "\r\n        <img id=\"editPen\" class=\"buttonPointer px-2\" src=\"edge/img/iconsEdit.svg\" onclick=\"EditDeviceName()\">");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(31, "\r\n\r\n\r\n");

            // Main content
            builder.OpenElement(32, "div");
            builder.AddAttribute(33, "class", "container-fluid");
            // On AdvancedStatusPage the layout renders only Body, with no side menu and no
            // Cancel/Apply bar; the test is a substring match on the full URI, query included.
            if (!navigator.Uri.Contains("AdvancedStatusPage"))
            {
                builder.OpenElement(34, "div");
                builder.AddAttribute(35, "class", "row");
                builder.OpenElement(36, "div");
                builder.AddAttribute(37, "class", "sidePanel mediaFullHeightPanel col-xxl-1 col-lg-2 gx-2 pt-2 ");
                builder.OpenComponent<NavMenu>(38);
                builder.CloseComponent();
                builder.CloseElement();
                builder.AddMarkupContent(39, "\r\n\r\n            \r\n            ");
                builder.AddContent(40, Body);
                if (!disableApply)
                {
                    builder.OpenElement(41, "div");
                    builder.AddAttribute(42, "class", "m-auto fixed-bottom-right w-25");
                    builder.OpenElement(43, "nav");
                    builder.AddAttribute(44, "class", "nav nav-pills flex-row-reverse");

                    builder.OpenElement(45, "a");
                    builder.AddAttribute(46, "class", " nav-link");
                    builder.AddAttribute(47, "id", "CancelButton");
                    builder.AddAttribute(48, "href", ProxySubpath);
                    // Clicking Cancel copies the reference settings over the working settings,
                    // dropping the user's edits, and the link then navigates to the proxy subpath.
                    builder.AddAttribute(49, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => settingsObserver.CopyReferenceSettingsToWorkingSettings()));
                    builder.AddContent(50, (string)sharedLocalizer.GetLocalizedHtmlString("Cancel"));
                    builder.CloseElement();
                    builder.AddMarkupContent(51, "\r\n                    ");

                    builder.OpenElement(52, "button");
                    builder.AddAttribute(53, "id", "ApplyButton");
                    builder.AddAttribute(54, "class", "btn ");
                    // The Blazor click handler runs the whole apply flow; the data-toggle and
                    // data-target attributes also name both modal ids.
                    builder.AddAttribute(55, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ApplySettingsAsync));
                    builder.AddAttribute(56, "data-toggle", "modal");
                    builder.AddAttribute(57, "data-target", "#ApplyModal,#ApplyModalNetwork");
                    builder.AddContent(58, (string)sharedLocalizer.GetLocalizedHtmlString("Apply"));
                    builder.CloseElement();

                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            else
            {
                builder.AddContent(59, Body);
            }
            builder.CloseElement();
            builder.AddMarkupContent(60, "\r\n\r\n");

            // Modals
            builder.OpenComponent<ApplyModal>(61);
            builder.AddAttribute(62, "Error", Error);
            // Reference captures fill in after the first render; the Apply handler that uses these
            // modals assumes that render has happened.
            builder.AddComponentReferenceCapture(63, value => applyModal = (ApplyModal)value);
            builder.CloseComponent();
            builder.AddMarkupContent(64, "\r\n");

            builder.OpenComponent<ApplyModalNetwork>(65);
            builder.AddAttribute(66, "Error", Error);
            builder.AddAttribute(67, "MessageString", MessageString);
            builder.AddComponentReferenceCapture(68, value => applyModalNetwork = (ApplyModalNetwork)value);
            builder.CloseComponent();
            builder.AddMarkupContent(69, "\r\n");

            builder.OpenComponent<ExternalSettingsModal>(70);
            builder.AddComponentReferenceCapture(71, value => externalSettingsModal = (ExternalSettingsModal)value);
            builder.CloseComponent();
        }

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            // Permission updates reuse OnSettingsDirty because the only need is a re-render, as
            // disableApply depends on the user's privileges.
            settingsObserver.OnSettingsDirty += OnSettingsDirty;
            settingsObserver.OnChange += OnReferenceSettingsChanged;
            loginService.UserPermissionsUpdated += OnSettingsDirty;
            ProxyPath = navigator.BaseUri;

            //Hack: If it is a proxy the Uri will show ip_address/edge
            // navigator.Uri is the full URI with the query strings appended on the end
            var x = new Uri(navigator.Uri).GetComponents(UriComponents.PathAndQuery, UriFormat.Unescaped);

            // x will look like /edge or /edge?query=value
            var proxyString = "edge";
            if (x.Contains(proxyString))
            {
                // Keeps the path up to and including the first "edge". For example,
                // "/proxy/edge?a=1" has "edge" at index 7, and 7 + 4 = 11 gives "/proxy/edge".
                ProxySubpath = x.Substring(0, x.IndexOf(proxyString) + proxyString.Length);
            }
        }

        /// <summary>
        /// Is async void because it is an event handler; InvokeAsync moves the re-render onto the
        /// renderer's context, the disposed check skips rendering after Dispose, and exceptions are
        /// only written to the console.
        /// </summary>
        private async void OnSettingsDirty()
        {
            await InvokeAsync(() =>
            {
                try
                {
                    if (disposed)
                    {
                        return;
                    }
                    StateHasChanged();
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.ToString());
                }
            }
            );
        }

        /// <summary>
        /// Runs when the reference settings change. If the user has unsaved edits and the path does
        /// not end with AdvancedStatusPage, it opens the external-settings modal; otherwise it
        /// overwrites the working settings and re-renders. The EndsWith test fails when a query
        /// follows the page name.
        /// </summary>
        private async void OnReferenceSettingsChanged(global::QUALETRO.Types.Settings settings)
        {
            var x = new Uri(NavManager.Uri).GetComponents(UriComponents.PathAndQuery, UriFormat.Unescaped);
            if (settingsObserver.IsDirty && !x.EndsWith("AdvancedStatusPage"))
            {
                // The modal reference is null until the first render has captured it, so an early
                // change opens nothing.
                if (externalSettingsModal != null)
                {
                    await externalSettingsModal.Open();
                }
            }
            else
            {
                settingsObserver.CopyReferenceSettingsToWorkingSettings();
                await InvokeAsync(() =>
                {
                    StateHasChanged();
                }
                );
            }
        }

        /// <summary>
        /// Set by Dispose and read by OnSettingsDirty so that callbacks already queued do not
        /// re-render a disposed component.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Sets the flag before unsubscribing the three handlers that OnInitializedAsync added.
        /// </summary>
        public void Dispose()
        {
            disposed = true;
            settingsObserver.OnSettingsDirty -= OnSettingsDirty;
            settingsObserver.OnChange -= OnReferenceSettingsChanged;
            loginService.UserPermissionsUpdated -= OnSettingsDirty;
        }

        private async Task ApplySettingsAsync()
        {
            // True means the generic apply modal opens at the start. After a confirmed network
            // change it becomes false, and the apply modal then opens only once a failure is seen.
            var showApplyModal = true;

            try
            {
                if (settingsObserver.IsNetworkDirty)
                {
                    await applyModalNetwork.Open();
                    // Polls every 500 ms until the network dialog reports it is done; there is no
                    // timeout.
                    while (!applyModalNetwork.DialogDone)
                    {
                        await Task.Delay(500);
                    }
                    await applyModalNetwork.Close();
                    // A false answer cancels the whole apply without sending anything to the
                    // device.
                    if (applyModalNetwork.Answer == false)
                    {
                        return;
                    }
                    showApplyModal = false;
                }
                Error = string.Empty;

                if (showApplyModal)
                {
                    await applyModal.Open();
                }

                // Must run before ExtraData is read on the next lines, so the data sent matches
                // the current settings.
                pipelineService.GenerateExtraData();
                var settings = settingsObserver.Settings;
                var extraData = settingsObserver.ExtraData;
                var result = await deviceService.SetSettingsAsync(settings, extraData, default);
                if (!result.IsSuccess && !showApplyModal)
                {
                    await applyModal.Open();
                }
                // User-permission changes are sent separately, after the settings, and only when
                // some are pending.
                if (settingsObserver.UserModificationsToApply != null)
                {
                    var tuple = await deviceService.SetUserPermissions(settingsObserver.UserModificationsToApply, default);
                    if (!tuple.Item1.IsSuccess)
                    {
                        if (result.IsSuccess && !showApplyModal)
                        {
                            await applyModal.Open();
                        }
                        // Wraps the permission failure with the earlier results, which relies on
                        // the settings result being an AggregateResult; otherwise Results throws,
                        // and the catch below handles it.
                        result = new global::QUALETRO.Types.AggregateResult(tuple.Item1, (result as global::QUALETRO.Types.AggregateResult).Results);
                    }
                    else
                    {
                        settingsObserver.NotifyUserApplySuccess();
                    }
                }

                // On failure, the text of each failing item is appended to Error and the modal
                // footer is shown so the user can dismiss it; on success the modal stays open one
                // second and then closes.
                if (!result.IsSuccess)
                {
                    var agResult = result as global::QUALETRO.Types.AggregateResult;
                    foreach (var resultItem in agResult.Results)
                    {
                        if (!resultItem.IsSuccess)
                        {
                            Error += resultItem.ToString();
                        }
                    }
                    applyModal.ShowFooter();
                }
                else
                {
                    await Task.Delay(1000);
                    await applyModal.Close();
                }
            }
            catch (Exception e)
            {
                Error = e.ToString();
                applyModal.ShowFooter();
            }
        }

        /// <summary>
        /// Returns "is-invalid" if any flag is fully set in the InvalidProperties bitmask, else an
        /// empty string. For example, a mask holding FriendlyName_InvalidChar matches the second
        /// entry.
        /// </summary>
        private string CheckIfInvalid(List<InvalidPropertyForFriendlyName> propertyToCheckList)
        {
            string invalidCssClass = string.Empty;

            foreach (var p in propertyToCheckList)
            {
                if ((settingsObserver.InvalidProperties & p) == p)
                {
                    invalidCssClass = "is-invalid";
                    break;
                }
            }
            return invalidCssClass;
        }
        /// <summary>
        /// Uses the name of the first matching flag as the localization key, so with the list order
        /// used above, an empty name takes priority over an invalid character; it returns an empty
        /// string when nothing matches.
        /// </summary>
        private string ToolTipIfInvalid(List<InvalidPropertyForFriendlyName> propertyToCheckList)
        {
            string tooltip = string.Empty;

            foreach (var p in propertyToCheckList)
            {
                if ((settingsObserver.InvalidProperties & p) == p)
                {
                    tooltip = sharedLocalizer.GetLocalizedHtmlString(p.ToString());
                    break;
                }
            }
            return tooltip;
        }
    }
}
