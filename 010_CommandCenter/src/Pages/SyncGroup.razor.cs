/*
 * Renders a Blazor settings page for a time sync group, building its markup by hand in
 * BuildRenderTree. Every shown value is read from the injected ITimeSyncViewModel, and user edits
 * are written straight back to its properties through event callbacks. The page re-renders when
 * the view model raises PropertyChanged or the login service raises UserPermissionsUpdated. Both
 * subscriptions are made in OnInitializedAsync and removed in Dispose, which also disposes the
 * view model. Each edit control is enabled or disabled from the enable switch, the master or slave
 * role, the connection state and the user's CanDoBasicEdit privilege.
 */
namespace CommandCenter.Pages
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;
    using CommandCenter.Services;
    using CommandCenter.ViewModels;
    using Microsoft.AspNetCore.Authorization;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using Microsoft.Extensions.Localization;
    using TallaBex;

    /// <summary>
    /// Only authenticated users can reach the page; either route template renders the same
    /// component.
    /// </summary>
    [Authorize]
    [Route("/edge/SyncGroup")]
    [Route("/{proxyPath}/edge/SyncGroup")]
    public class SyncGroup : ComponentBase, IDisposable
    {
        /// <summary>
        /// Raw CSS that hides the spin buttons of number inputs. It is emitted as markup next to
        /// the group number field, so it applies to every number input on the page.
        /// </summary>
        private const string NumberInputStyle =
            "<style type=\"text/css\">\r\n" +
            "            input[type=number]::-webkit-inner-spin-button, \r\n" +
            "            input[type=number]::-webkit-outer-spin-button \r\n" +
            "            { \r\n" +
            "                -webkit-appearance: none;\r\n" +
            "                -moz-appearance: none;\r\n" +
            "                appearance: none;\r\n" +
            "                margin: 0; \r\n" +
            "            }\r\n" +
            "        </style>";

        /// <summary>
        /// Filled from the {proxyPath} segment of the second route and null under the first route;
        /// it is not read anywhere in the shown code.
        /// </summary>
        [Parameter]
        public string? ProxyPath { get; set; } = null;

        /// <summary>Gets or sets the injected <see cref="ILoginService"/>.</summary>
        [Inject]
        private ILoginService loginService { get; set; } = null!;

        /// <summary>Gets or sets the injected <see cref="ITimeSyncViewModel"/>.</summary>
        [Inject]
        private ITimeSyncViewModel timeSyncViewModel { get; set; } = null!;

        /// <summary>Gets or sets the injected <see cref="IStringLocalizer{SyncGroup}"/>.</summary>
        [Inject]
        private IStringLocalizer<SyncGroup> localizer { get; set; } = null!;
        
        /// <summary>Gets or sets the injected <see cref="LocalizationService"/>.</summary>
        [Inject]
        private LocalizationService SharedLocalizer { get; set; } = null!;

        /// <summary>
        /// Shows the stored group name as a bare number for the number input.
        /// </summary>
        private string GroupName
        {
            // The pattern is a character class, so it strips every 'S', 'G', ',' and '*' anywhere
            // in the string rather than a fixed prefix: "SG12*" becomes "12" and "SG7" becomes
            // "7".
            get  { return Regex.Replace(timeSyncViewModel.GroupName, "[SG,*]", string.Empty); }
        }

        /// <summary>
        /// Renders the page.
        /// </summary>
        /// <param name="builder">The render tree builder.</param>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The Master IP field is the only field checked for errors. The list goes to both
            // CheckIfInvalid and ToolTipIfInvalid, so the CSS class and the tooltip always agree.
            var masterIpProperties = new List<InvalidPropertyForTimeSync> { InvalidPropertyForTimeSync.MasterIpAddress_InvalidIpv4Address };

            // Sequence numbers are hard-coded constants that the Blazor diff uses to match
            // elements between renders. A new element needs its own unused number, and existing
            // numbers must not be reused.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-md-8 px-4 mt-3");

            // Title with the enable switch
            builder.OpenElement(2, "h2");
            builder.OpenElement(3, "span");
            builder.AddAttribute(4, "class", "align-middle pt-2 d-inline-block");
            builder.AddContent(5, localizer["Title"].Value);
            builder.CloseElement();
            builder.AddMarkupContent(6, "\r\n        ");
            builder.OpenElement(7, "span");
            builder.AddAttribute(8, "class", "form-check-inline form-switch align-middle");
            builder.OpenElement(9, "input");
            builder.AddAttribute(10, "type", "checkbox");
            builder.AddAttribute(11, "name", "IsEnabled");
            builder.AddAttribute(12, "class", "clickable form-check-input");
            builder.AddAttribute(13, "id", "IsEnabled");
            builder.AddAttribute(14, "checked", BindConverter.FormatValue(timeSyncViewModel.IsEnabled));
            // Two-way binding: the checkbox value goes straight into IsEnabled, and that change
            // then enables or disables most other controls on the next render.
            builder.AddAttribute(15, "onchange", EventCallback.Factory.CreateBinder(
                this,
                (bool value) => { timeSyncViewModel.IsEnabled = value; },
                timeSyncViewModel.IsEnabled));
            // Tells the renderer that this event updates "checked", so it does not push a value
            // back that the browser already shows.
            builder.SetUpdatesAttributeName("checked");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(16, "\r\n    ");

            // Group number
            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "row");
            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "col-2");
            // The label cell gets a disabled attribute for non-master devices, but the text stays
            // visible; only the input below is truly disabled.
            builder.AddAttribute(21, "disabled", !timeSyncViewModel.IsMaster);
            builder.AddContent(22, localizer["GroupName"].Value);
            builder.AddMarkupContent(23, ":\r\n        ");
            builder.CloseElement();
            builder.AddMarkupContent(24, "\r\n        ");
            builder.OpenElement(25, "div");
            builder.AddAttribute(26, "class", "col-1");
            builder.OpenElement(27, "input");
            builder.AddAttribute(28, "type", "number");
            builder.AddAttribute(29, "id", "GroupName");
            builder.AddAttribute(30, "value", GroupName);
            // The group number can be edited only when sync is enabled, the user can do basic
            // edits, and the device is the master or a connected slave.
            builder.AddAttribute(31, "disabled",
                !timeSyncViewModel.IsEnabled
                || (!timeSyncViewModel.IsMaster && !timeSyncViewModel.IsConnected)
                || !((UserPrivileges)loginService.UserPriviledges).CanDoBasicEdit);
            builder.AddAttribute(32, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, (ChangeEventArgs e) =>
            {
                // Rebuilds the stored form from the typed number: "12" becomes "SG12*" on a master
                // and "SG12" on a slave. The GroupName getter turns it back into "12".
                timeSyncViewModel.GroupName = "SG" + e.Value!.ToString() + (timeSyncViewModel.IsMaster ? "*" : "");
            }));
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(33, "\r\n        ");
            builder.AddMarkupContent(34, NumberInputStyle);
            builder.CloseElement();
            builder.AddMarkupContent(35, "\r\n        ");
            builder.OpenElement(36, "div");
            builder.AddAttribute(37, "class", "col-2");
            builder.AddAttribute(38, "disabled", !timeSyncViewModel.IsMaster);
            builder.OpenElement(39, "font");
            builder.AddAttribute(40, "size", "1");
            builder.OpenElement(41, "i");
            builder.AddContent(42, localizer["GroupNameNote"].Value);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(43, "\r\n    <hr>\r\n    ");

            // Master role
            builder.OpenElement(44, "div");
            builder.AddAttribute(45, "class", "form-check");
            builder.OpenElement(46, "input");
            builder.AddAttribute(47, "class", "form-check-input text-start");
            builder.AddAttribute(48, "type", "radio");
            builder.AddAttribute(49, "name", "IsMaster");
            builder.AddAttribute(50, "id", "IsMaster");
            builder.AddAttribute(51, "checked", timeSyncViewModel.IsMaster);
            builder.AddAttribute(52, "disabled",
                !timeSyncViewModel.IsEnabled || !((UserPrivileges)loginService.UserPriviledges).CanDoBasicEdit);
            // The handler flips IsMaster instead of setting true. It relies on the browser raising
            // change only when this radio becomes selected; the radios have different names, so
            // their checked state comes only from IsMaster on re-render.
            builder.AddAttribute(53, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () =>
            {
                timeSyncViewModel.IsMaster = !timeSyncViewModel.IsMaster;
            }));
            builder.CloseElement();
            builder.AddMarkupContent(54, "\r\n        ");
            builder.OpenElement(55, "label");
            builder.AddAttribute(56, "class", "form-check-label text-start");
            builder.AddAttribute(57, "for", "IsMaster");
            builder.AddContent(58, localizer["MasterDevice"].Value);
            builder.CloseElement();
            builder.AddMarkupContent(59, "\r\n        ");
            builder.OpenElement(60, "div");
            builder.AddAttribute(61, "class", "col-4");
            builder.AddAttribute(62, "disabled", !timeSyncViewModel.IsMaster);
            builder.AddContent(63, localizer["NumberOfSlaves"].Value);
            builder.AddContent(64, ": ");
            // Shown even when the device is a slave; the surrounding div only carries a disabled
            // attribute.
            builder.AddContent(65, timeSyncViewModel.NoOfSlavesConnected);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(66, "\r\n    <br>\r\n    ");

            // Slave role with the master address
            builder.OpenElement(67, "div");
            builder.AddAttribute(68, "class", "form-check");
            builder.OpenElement(69, "input");
            builder.AddAttribute(70, "class", "form-check-input text-start");
            builder.AddAttribute(71, "type", "radio");
            builder.AddAttribute(72, "name", "IsSlave");
            builder.AddAttribute(73, "id", "IsSlave");
            builder.AddAttribute(74, "checked", !timeSyncViewModel.IsMaster);
            builder.AddAttribute(75, "disabled",
                !timeSyncViewModel.IsEnabled || !((UserPrivileges)loginService.UserPriviledges).CanDoBasicEdit);
            // Mirror of the master radio: selecting this one flips IsMaster from true to false.
            builder.AddAttribute(76, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () =>
            {
                timeSyncViewModel.IsMaster = !timeSyncViewModel.IsMaster;
            }));
            builder.CloseElement();
            builder.AddMarkupContent(77, "\r\n        ");
            builder.OpenElement(78, "label");
            builder.AddAttribute(79, "class", "form-check-label text-start");
            builder.AddAttribute(80, "for", "IsSlave");
            builder.AddContent(81, localizer["SlaveDevice"].Value);
            builder.CloseElement();
            builder.AddMarkupContent(82, "\r\n        ");
            builder.OpenElement(83, "div");
            builder.AddAttribute(84, "class", "row align-items-left");
            builder.OpenElement(85, "div");
            builder.AddAttribute(86, "class", "col-2");
            builder.AddContent(87, localizer["MasterIPAddress"].Value);
            builder.AddMarkupContent(88, ":\r\n            ");
            builder.CloseElement();
            builder.AddMarkupContent(89, "\r\n            ");
            builder.OpenElement(90, "div");
            builder.AddAttribute(91, "class", "col-2");
            builder.OpenElement(92, "input");
            // The class becomes "form-control" followed by either "is-invalid" or nothing, so the
            // Bootstrap error styling appears only when CheckIfInvalid finds a flagged property.
            builder.AddAttribute(93, "class", "form-control\r\n                " + CheckIfInvalid(masterIpProperties));
            builder.AddAttribute(94, "title", ToolTipIfInvalid(masterIpProperties));
            builder.AddAttribute(95, "id", "MasterIPAddress");
            // The master address can be edited only on an enabled slave by a user with basic edit
            // rights. A master has no master to point at.
            builder.AddAttribute(96, "disabled",
                timeSyncViewModel.IsMaster
                || !timeSyncViewModel.IsEnabled
                || !((UserPrivileges)loginService.UserPriviledges).CanDoBasicEdit);
            builder.AddAttribute(97, "value", BindConverter.FormatValue(timeSyncViewModel.MasterIpAddress));
            // Uses oninput, so MasterIpAddress is updated on every keystroke, not only when the
            // field loses focus.
            builder.AddAttribute(98, "oninput", EventCallback.Factory.CreateBinder(
                this,
                (string value) => { timeSyncViewModel.MasterIpAddress = value; },
                timeSyncViewModel.MasterIpAddress));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(99, "\r\n    <hr>\r\n    <br>");

            // Status
            string status = SharedLocalizer.GetLocalizedHtmlString("Status");
            builder.AddContent(100, status);
            builder.AddMarkupContent(101, ":\r\n");
            // A master reports Running or Stopped from the enable switch. A slave reports its
            // connection state and the time of its last sync.
            if (timeSyncViewModel.IsMaster)
            {
                builder.AddContent(102, (timeSyncViewModel.IsEnabled ? localizer["Running"] : localizer["Stopped"]).Value);
            }
            else
            {
                builder.AddContent(103, (timeSyncViewModel.IsConnected ? localizer["Connected"] : localizer["NotConnected"]).Value);
                builder.AddMarkupContent(104, "<br>\r\n        <br>\r\n        ");
                builder.OpenElement(105, "p");
                builder.AddContent(106, localizer["LastSync"].Value);
                builder.AddContent(107, ": ");
                builder.AddContent(108, LastSync);
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        /// <summary>
        /// Subscribes to change notifications when the component is initialized.
        /// </summary>
        /// <returns>A <see cref="Task"/> representing the asynchronous operation.</returns>
        protected override async Task OnInitializedAsync()
        {
            // These handlers hold a reference to this component, so Dispose must remove them.
            // Otherwise the view model and login service would keep calling a page that is gone.
            timeSyncViewModel.PropertyChanged += OnPropertyChangedHandler;
            loginService.UserPermissionsUpdated += CredentialsChanged;
            await base.OnInitializedAsync();
        }

        private async void OnPropertyChangedHandler(object? sender, PropertyChangedEventArgs e)
        {
            // Property changes may be raised off the renderer's thread, and StateHasChanged must
            // run on the component's dispatcher; InvokeAsync moves the call there. The handler is
            // async void because event handlers must return void.
            await InvokeAsync(() =>
            {    
                StateHasChanged();
            });
        }
        /// <summary>
        /// Re-renders when permissions change, so the CanDoBasicEdit checks that enable or disable
        /// the inputs are evaluated again.
        /// </summary>
        private async void CredentialsChanged()
        {
            await InvokeAsync(() =>
            {
                StateHasChanged();
            });
        }

        /// <summary>
        /// Removes the event subscriptions and disposes the view model.
        /// </summary>
        public void Dispose()
        {
            // The handlers are removed before the view model is disposed, so no PropertyChanged
            // can reach this component during or after disposal. The component disposes the view
            // model itself.
            timeSyncViewModel.PropertyChanged -= OnPropertyChangedHandler;
            loginService.UserPermissionsUpdated -= CredentialsChanged;
            timeSyncViewModel.Dispose();
            timeSyncViewModel = null!;
        }

        private string LastSync
        {
            get
            {
                // System.DateTime.MinValue marks a follower that has never synced.
                if (timeSyncViewModel.LastSyncTime == System.DateTime.MinValue)
                {
                    return localizer["NotAvailable"].ToString();
                }

                // Formatted with the default DateTime.ToString, so the text follows the current
                // culture.
                return timeSyncViewModel.LastSyncTime.ToString()!;
            }
        }

        /// <summary>
        /// Returns "is-invalid" as soon as one property in the list has all its bits set in
        /// InvalidProperties, and an empty string otherwise. The Master IP flag is ignored while
        /// the device is master: with that flag set, a slave gets "is-invalid" and a master gets
        /// "".
        /// </summary>
        private string CheckIfInvalid(List<InvalidPropertyForTimeSync> propertyToCheckList)
        {
            var invalidClass = string.Empty;

            foreach (var property in propertyToCheckList)
            {
                // The bitwise test treats InvalidProperties as a flags value. A property counts
                // only if every bit of it is set, not just some of them.
                if ((timeSyncViewModel.InvalidProperties & property) == property &&
                    (property != InvalidPropertyForTimeSync.MasterIpAddress_InvalidIpv4Address || ! timeSyncViewModel.IsMaster))
                {
                    {
                        invalidClass = "is-invalid";
                        break;
                    }
                }
            }
            return invalidClass;
        }
        /// <summary>
        /// Uses the same test as CheckIfInvalid but returns the localized message whose resource
        /// key is the enum member's name. The first match wins; when nothing matches, the title
        /// attribute is an empty string.
        /// </summary>
        private string ToolTipIfInvalid(List<InvalidPropertyForTimeSync> propertyToCheckList)
        {
            var invalidProperty = string.Empty;

            foreach (var property in propertyToCheckList)
            {
                if ((timeSyncViewModel.InvalidProperties & property) == property &&
                    (property != InvalidPropertyForTimeSync.MasterIpAddress_InvalidIpv4Address || ! timeSyncViewModel.IsMaster))
                {
                    invalidProperty = localizer[property.ToString()].ToString();
                    break;
                }
            }
            return invalidProperty;
        }
    }
}
