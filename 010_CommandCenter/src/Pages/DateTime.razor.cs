/*
 * Shows the device's applied time settings and lets an authorized user choose how the device clock
 * should be set and which time zone it should use. The page is reachable at /edge/time directly or
 * under a proxy path segment. Choices go to two places: IDeviceTimeService gets the operation, the
 * time to set and the zone, and the pending TimeSettings under settingsObserver.Settings gets the
 * NTP and zone fields. appliedSettings holds the last applied settings, which are displayed and
 * used to discard pending edits. A device context change replaces those settings and triggers a
 * re-render, and Dispose removes that subscription.
 */
using CommandCenter.Data;
using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using QUALETRO.Types;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Threading.Tasks;
using Radzen.Blazor;
using Microsoft.AspNetCore.Authorization;

namespace CommandCenter.Pages
{
    /// <summary>
    /// Because this class is named DateTime, an unqualified DateTime inside this namespace means
    /// the page itself, so every framework date value below is written as System.DateTime.
    /// </summary>
    [Authorize]
    [Route("/edge/time")]
    [Route("/{proxyPath}/edge/time")]
    public class DateTime : ComponentBase, IDisposable
    {
        #region Injected Services

        /// <summary>
        /// Supplies the NTP server address bound to the text box and the InvalidProperties flags
        /// behind the validation styling and tooltips.
        /// </summary>
        [Inject]
        private CommandCenter.ViewModels.IDateTimeViewModel DerivedViewModel { get; set; }

        /// <summary>
        /// Used only for the applied-settings section, while the same-typed localizer below serves
        /// the editing section.
        /// </summary>
        [Inject]
        private Microsoft.Extensions.Localization.IStringLocalizer<DateTime> dateTimeLocalizer { get; set; }

        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// Only used by ToolTipIfInvalid when isShared is true.
        /// </summary>
        [Inject]
        LocalizationService SharedLocalizer { get; set; }

        /// <summary>
        /// settingsObserver.Settings.TimeSettings is the pending settings object that this page
        /// edits in place or replaces wholesale.
        /// </summary>
        [Inject]
        private ISettingsObserver settingsObserver { get; set; }

        /// <summary>
        /// Receives the chosen operation, the time to set and the zone. Its DateTimeOperation also
        /// drives which time-mode radio is rendered as checked.
        /// </summary>
        [Inject] 
        private IDeviceTimeService timeService { get; set; }

        /// <summary>
        /// Its ContextChanged event is subscribed in OnInitializedAsync and unsubscribed in
        /// Dispose.
        /// </summary>
        [Inject] 
        private IDeviceService deviceService { get; set; }

        [Inject] 
        private Microsoft.Extensions.Localization.IStringLocalizer<DateTime> localizer { get; set; }

        #endregion

        #region Component State

        /// <summary>
        /// Lower bound for SpecifiedTime. System.DateTime comparison looks only at ticks and
        /// ignores Kind, so a local 00:30 on that day is rejected and 01:00 is accepted whatever
        /// its Kind.
        /// </summary>
        private static System.DateTime minValue = new System.DateTime(1970, 1, 1, 1, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Starts as the server's local time when the component is constructed, and is what the
        /// date input shows until the user changes it.
        /// </summary>
        private System.DateTime specifiedTime = System.DateTime.Now;

        /// <summary>
        /// Set to a deep copy at initialization and later replaced directly by the context's
        /// TimeSettings object. It feeds the "current" display and ResetTimeSettingsChanges.
        /// </summary>
        private TimeSettings appliedSettings;

        /// <summary>
        /// Written by SelectedTimeMode, but the radios read their checked state from
        /// timeService.DateTimeOperation, not from this field.
        /// </summary>
        private DateTimeSource selectedOperation;

        /// <summary>
        /// Reset to false at initialization. It controls whether the "current time zone" radio is
        /// checked and whether the zone select is enabled.
        /// </summary>
        private bool setCustomTimezone;

        #endregion // Component State

        #region Properties

        [Parameter]
        public string ProxyPath { get; set; }

        /// <summary>
        /// Set only by the SpecifiedTime setter, and selects which variant of the date input is
        /// rendered.
        /// </summary>
        private bool InvalidDate { get; set; }

        /// <summary>
        /// Ignores a value equal to the current one, so in that case InvalidDate keeps its previous
        /// state. A value at or after minValue is stored, pushed to timeService and switches the
        /// operation to Specific. An earlier value leaves specifiedTime unchanged and raises
        /// InvalidDate, so the input then redisplays the old value marked invalid.
        /// </summary>
        [Parameter]
        public System.DateTime SpecifiedTime
        {
            get => specifiedTime;
            set
            {
                if (specifiedTime != value)
                {
                    if (value >= minValue)
                    {
                        specifiedTime = value;
                        timeService.TimeToSet = specifiedTime;
                        timeService.DateTimeOperation = DateTimeSource.Specific;
                        InvalidDate = false;
                    }
                    else
                    {
                        InvalidDate = true;
                    }
                }
            }
        }

        #endregion

        #region Lifecycle Events

        /// <summary>
        /// appliedSettings is filled before the first render because BuildRenderTree reads it
        /// unguarded. It is a deep copy so that later edits to the pending settings do not change
        /// what is shown as applied or what a reset restores.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            setCustomTimezone = false;
            deviceService.ContextChanged += UpdateInformation;
            appliedSettings = settingsObserver.Settings.TimeSettings.DeepClone() as TimeSettings;
            await base.OnInitializedAsync();
        }

        #endregion

        #region Rendering

        /// <summary>
        /// Builds the markup by hand with fixed sequence numbers. The two date-input branches use
        /// separate ranges (71–80 and 81–88), so switching InvalidDate replaces the element instead
        /// of patching it. The option loop reuses 166–168 on every iteration.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-md-6 px-4");

            // Currently applied settings
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row align-items-center");
            builder.OpenElement(4, "h2");
            builder.AddAttribute(5, "class", "mt-3 pt-2");
            builder.AddContent(6, dateTimeLocalizer["TitleHeaderCurrent"].Value);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(7, "\r\n\r\n    ");

            builder.OpenElement(8, "div");
            builder.AddContent(9, dateTimeLocalizer["DisplayNTP"].Value);
            builder.AddContent(10, " ");
            // Shows the applied NTP flag, not the pending one, so the "current" section does not
            // change until appliedSettings is replaced.
            builder.AddContent(11, appliedSettings.NTPServerEnabled
                ? dateTimeLocalizer["On"].Value
                : dateTimeLocalizer["Off"].Value);
            builder.CloseElement();
            builder.AddMarkupContent(12, "\r\n    ");

            builder.OpenElement(13, "div");
            builder.AddContent(14, dateTimeLocalizer["DisplayNTPServer"].Value);
            builder.AddContent(15, " ");
            builder.AddContent(16, appliedSettings.NTPServerAddress);
            builder.CloseElement();
            builder.AddMarkupContent(17, "\r\n    ");

            builder.OpenElement(18, "div");
            builder.AddContent(19, dateTimeLocalizer["DisplayTimeZone"].Value);
            builder.AddContent(20, " ");
            // Shows the enum name of the applied zone.
            builder.AddContent(21, appliedSettings.TimeZone.ToString());
            builder.CloseElement();
            builder.AddMarkupContent(22, "\r\n\r\n    ");

            // Time mode selection
            builder.OpenElement(23, "div");
            builder.AddAttribute(24, "class", "row align-items-center");
            builder.OpenElement(25, "h2");
            builder.AddAttribute(26, "class", "mt-3 pt-2");
            builder.AddContent(27, localizer["TitleHeaderChange"].Value);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(28, "\r\n\r\n    ");

            builder.OpenElement(29, "div");
            builder.AddAttribute(30, "class", "form-check");
            builder.OpenElement(31, "label");
            builder.AddAttribute(32, "class", "form-check-label");
            builder.OpenElement(33, "input");
            builder.AddAttribute(34, "type", "radio");
            builder.AddAttribute(35, "class", "form-check-input");
            builder.AddAttribute(36, "name", "time");
            builder.AddAttribute(37, "value", DateTimeSource.Current);
            // Each mode radio is checked from timeService.DateTimeOperation, so it also follows
            // changes made elsewhere, such as the SpecifiedTime setter switching to Specific.
            builder.AddAttribute(38, "checked", timeService.DateTimeOperation == DateTimeSource.Current);
            builder.AddAttribute(39, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
                () => { SelectedTimeMode = DateTimeSource.Current; }));
            builder.CloseElement();
            builder.AddContent(40, " ");
            builder.AddContent(41, localizer["Current"].Value);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(42, "\r\n    ");

            builder.OpenElement(43, "div");
            builder.AddAttribute(44, "class", "form-check");
            builder.OpenElement(45, "label");
            builder.AddAttribute(46, "class", "form-check-label");
            builder.OpenElement(47, "input");
            builder.AddAttribute(48, "type", "radio");
            builder.AddAttribute(49, "class", "form-check-input");
            builder.AddAttribute(50, "name", "time");
            builder.AddAttribute(51, "value", DateTimeSource.System);
            builder.AddAttribute(52, "checked", timeService.DateTimeOperation == DateTimeSource.System);
            // Unlike the other radios, this one runs the asynchronous SystemTime, which must first
            // read the browser clock.
            builder.AddAttribute(53, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, new Func<Task>(SystemTime)));
            builder.CloseElement();
            builder.AddContent(54, " ");
            builder.AddContent(55, localizer["System"].Value);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(56, "\r\n    ");

            builder.OpenElement(57, "div");
            builder.AddAttribute(58, "class", "form-check col-xl-6");
            builder.OpenElement(59, "label");
            builder.AddAttribute(60, "class", "form-check-label");
            builder.OpenElement(61, "input");
            builder.AddAttribute(62, "type", "radio");
            builder.AddAttribute(63, "class", "form-check-input");
            builder.AddAttribute(64, "name", "time");
            builder.AddAttribute(65, "value", DateTimeSource.Specific);
            builder.AddAttribute(66, "checked", timeService.DateTimeOperation == DateTimeSource.Specific);
            builder.AddAttribute(67, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
                () => { SelectedTimeMode = DateTimeSource.Specific; }));
            builder.CloseElement();
            builder.AddContent(68, " ");
            builder.AddContent(69, localizer["Following"].Value);
            builder.CloseElement();
            builder.AddMarkupContent(70, "\r\n        <br>");
            // An out-of-range entry renders the same input with the is-invalid class, an inline
            // icon and the DateOutOfRange tooltip.
            if (InvalidDate)
            {
                builder.OpenElement(71, "input");
                builder.AddAttribute(72, "type", "datetime-local");
                builder.AddAttribute(73, "class", "form-control is-invalid");
                builder.AddAttribute(74, "name", "setTime");
                builder.AddAttribute(75, "id", "setTime");
                builder.AddAttribute(76, "disabled", timeService.DateTimeOperation != DateTimeSource.Specific);
                builder.AddAttribute(77, "style", "background-image:url('edge/img/exclamation-circle.svg'); background-repeat:no-repeat; background-position: 0.6% 50%; padding-left:20px; background-size: 18px 18px;");
                builder.AddAttribute(78, "title", localizer["DateOutOfRange"].Value);
                // The value is formatted with seconds in invariant culture, which is the shape a
                // datetime-local input accepts. The binder below parses the browser's string back
                // with the same format.
                builder.AddAttribute(79, "value", BindConverter.FormatValue(SpecifiedTime, "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
                builder.AddAttribute(80, "onchange", EventCallback.Factory.CreateBinder(this,
                    (System.DateTime newTime) => { SpecifiedTime = newTime; },
                    SpecifiedTime, "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(81, "input");
                builder.AddAttribute(82, "type", "datetime-local");
                builder.AddAttribute(83, "class", "form-control");
                builder.AddAttribute(84, "name", "setTime");
                builder.AddAttribute(85, "id", "setTime");
                builder.AddAttribute(86, "disabled", timeService.DateTimeOperation != DateTimeSource.Specific);
                builder.AddAttribute(87, "value", BindConverter.FormatValue(SpecifiedTime, "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
                builder.AddAttribute(88, "onchange", EventCallback.Factory.CreateBinder(this,
                    (System.DateTime newTime) => { SpecifiedTime = newTime; },
                    SpecifiedTime, "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddMarkupContent(89, "\r\n    ");

            builder.OpenElement(90, "div");
            builder.AddAttribute(91, "class", "form-check col-xl-6");
            builder.OpenElement(92, "label");
            builder.AddAttribute(93, "class", "form-check-label");
            builder.OpenElement(94, "input");
            builder.AddAttribute(95, "type", "radio");
            builder.AddAttribute(96, "class", "form-check-input");
            builder.AddAttribute(97, "name", "time");
            builder.AddAttribute(98, "value", DateTimeSource.NTP);
            builder.AddAttribute(99, "checked", timeService.DateTimeOperation == DateTimeSource.NTP);
            builder.AddAttribute(100, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
                () => { SelectedTimeMode = DateTimeSource.NTP; }));
            builder.CloseElement();
            builder.AddContent(101, " ");
            builder.AddContent(102, localizer["Sync"].Value);
            builder.CloseElement();
            builder.AddMarkupContent(103, "\r\n        <br>\r\n        ");

            // These are the two flags that mark the NTP address as invalid. Their order matters to
            // ToolTipIfInvalid, which reports the first one set.
            var ntpUrlChecks = new List<InvalidPropertyForDateTime>
            {
                InvalidPropertyForDateTime.NtpUrl_Empty,
                InvalidPropertyForDateTime.NtpUrl_InvalidChar
            };
            builder.OpenElement(104, "input");
            builder.AddAttribute(105, "type", "text");
            // Adds is-invalid if either flag is set in the view model. The tooltip comes from the
            // shared localizer because isShared is true.
            builder.AddAttribute(106, "class", "form-control " + CheckIfInvalid(ntpUrlChecks));
            builder.AddAttribute(107, "title", ToolTipIfInvalid(ntpUrlChecks, true));
            builder.AddAttribute(108, "id", "ntpaddr");
            builder.AddAttribute(109, "name", "ntpaddr");
            // The address is editable only while NTP mode is selected in the service.
            builder.AddAttribute(110, "disabled", timeService.DateTimeOperation != DateTimeSource.NTP);
            // Bound to the view model rather than to the pending TimeSettings, so typing here does
            // not touch settingsObserver directly.
            builder.AddAttribute(111, "value", BindConverter.FormatValue(DerivedViewModel.NTPServerAddress));
            builder.AddAttribute(112, "onchange", EventCallback.Factory.CreateBinder(this,
                (string address) => { DerivedViewModel.NTPServerAddress = address; },
                DerivedViewModel.NTPServerAddress));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(113, "\r\n    ");

            builder.OpenElement(114, "div");
            builder.AddAttribute(115, "class", "form-check");
            builder.OpenElement(116, "label");
            builder.AddAttribute(117, "class", "form-check-label col-lg-6");
            builder.OpenElement(118, "input");
            builder.AddAttribute(119, "type", "radio");
            builder.AddAttribute(120, "class", "form-check-input");
            builder.AddAttribute(121, "value", DateTimeSource.DisableNTP);
            builder.AddAttribute(122, "name", "time");
            builder.AddAttribute(123, "checked", timeService.DateTimeOperation == DateTimeSource.DisableNTP);
            builder.AddAttribute(124, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
                () => { SelectedTimeMode = DateTimeSource.DisableNTP; }));
            builder.CloseElement();
            builder.AddContent(125, " ");
            builder.AddContent(126, localizer["Disable"].Value);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(127, "\r\n    ");

            // Time zone selection
            builder.OpenElement(128, "h2");
            builder.AddAttribute(129, "class", "mt-4");
            builder.AddContent(130, localizer["Timezone"].Value);
            builder.CloseElement();
            builder.AddMarkupContent(131, "\r\n    ");

            builder.OpenElement(132, "div");
            builder.AddAttribute(133, "class", "form-check");
            builder.OpenElement(134, "label");
            builder.AddAttribute(135, "class", "form-check-label");
            builder.OpenElement(136, "input");
            builder.AddAttribute(137, "type", "radio");
            builder.AddAttribute(138, "class", "form-check-input");
            builder.AddAttribute(139, "name", "timezone");
            builder.AddAttribute(140, "value", "0");
            // Only this zone radio gets a checked attribute. The custom one relies on both sharing
            // the name "timezone", so the browser unchecks one when the other is chosen.
            builder.AddAttribute(141, "checked", !setCustomTimezone);
            // Leaving custom mode puts the service's current zone back into both
            // timeService.TimeZone and the pending settings through SelectedTimezone.
            builder.AddAttribute(142, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () =>
            {
                SetCustomTimezone = false;
                SelectedTimezone = timeService.CurrentTimeZone;
            }));
            builder.CloseElement();
            builder.AddContent(143, " ");
            builder.AddContent(144, localizer["CurrentTZ"].Value);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(145, "\r\n    ");

            builder.OpenElement(146, "div");
            builder.AddAttribute(147, "class", "form-check col-xl-6");
            builder.OpenElement(148, "label");
            builder.AddAttribute(149, "class", "form-check-label");
            builder.OpenElement(150, "input");
            builder.AddAttribute(151, "type", "radio");
            builder.AddAttribute(152, "class", "form-check-input");
            builder.AddAttribute(153, "name", "timezone");
            builder.AddAttribute(154, "value", "1");
            builder.AddAttribute(155, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
                () => { SetCustomTimezone = true; }));
            builder.CloseElement();
            builder.AddContent(156, " ");
            builder.AddContent(157, localizer["FollowingTZ"].Value);
            builder.AddMarkupContent(158, "\r\n            <br>\r\n            ");
            builder.OpenElement(159, "select");
            builder.AddAttribute(160, "class", "form-select");
            builder.AddAttribute(161, "name", "BlackburstResolution");
            builder.AddAttribute(162, "id", "listbox");
            // The select is enabled only in custom mode. Its value is the pending settings' zone,
            // which ResetTimeSettingsChanges can revert to the applied one.
            builder.AddAttribute(163, "disabled", !SetCustomTimezone);
            builder.AddAttribute(164, "value", BindConverter.FormatValue<DeviceTimeZone>(SelectedTimezone));
            builder.AddAttribute(165, "onchange", EventCallback.Factory.CreateBinder<DeviceTimeZone>(this,
                zone => { SelectedTimezone = zone; },
                SelectedTimezone));
            builder.SetUpdatesAttributeName("value");
            // One option for every DeviceTimeZone value, with the value and text both taken from
            // the enum value. The binder converts the chosen value back to DeviceTimeZone.
            foreach (var zone in Enum.GetValues(typeof(DeviceTimeZone)))
            {
                builder.OpenElement(166, "option");
                builder.AddAttribute(167, "value", zone);
                builder.AddContent(168, zone.ToString());
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Only stores the flag and has no side effects. The UI reflects the change on the
        /// re-render that follows the event handler.
        /// </summary>
        private bool SetCustomTimezone
        { 
            get => setCustomTimezone;
            set
            {
                if (setCustomTimezone != value)
                {
                    setCustomTimezone = value;
                }
            }
        }

        /// <summary>
        /// Current, System and Specific first discard pending edits by replacing the pending
        /// TimeSettings with the applied copy. Only after that replacement is the NTP flag cleared,
        /// because writing it before the reset would lose it. System and Specific also push
        /// SpecifiedTime as the time to set. NTP keeps pending edits and enables NTP. Any other
        /// value, DisableNTP included, restores only the applied NTP address and disables NTP.
        /// </summary>
        private DateTimeSource SelectedTimeMode
        {
            get => selectedOperation;
            set
            {
                switch (value)
                {
                    case DateTimeSource.Current:
                        ResetTimeSettingsChanges();
                        selectedOperation = value;
                        timeService.DateTimeOperation = value;
                        break;
                    case DateTimeSource.System:
                        ResetTimeSettingsChanges();
                        selectedOperation = value;
                        timeService.TimeToSet = SpecifiedTime;
                        timeService.DateTimeOperation = value;
                        settingsObserver.Settings.TimeSettings.NTPServerEnabled = false;
                        break;
                    case DateTimeSource.Specific:
                        ResetTimeSettingsChanges();
                        selectedOperation = value;
                        timeService.TimeToSet = SpecifiedTime;
                        timeService.DateTimeOperation = value;
                        settingsObserver.Settings.TimeSettings.NTPServerEnabled = false;
                        break;
                    case DateTimeSource.NTP:
                        selectedOperation = value;
                        timeService.DateTimeOperation = value;
                        settingsObserver.Settings.TimeSettings.NTPServerEnabled = true;
                        break;
                    default:
                        selectedOperation = value;
                        timeService.DateTimeOperation = value;
                        settingsObserver.Settings.TimeSettings.NTPServerAddress = appliedSettings.NTPServerAddress;
                        settingsObserver.Settings.TimeSettings.NTPServerEnabled = false;
                        break;
                }
            }
        }

        /// <summary>
        /// The getter reads the pending settings, while the setter writes both the service and the
        /// pending settings. After a reset the getter returns the applied zone, but
        /// timeService.TimeZone keeps the last value written here.
        /// </summary>
        private DeviceTimeZone SelectedTimezone
        {
            get
            {
                return settingsObserver.Settings.TimeSettings.TimeZone;
            }
            set
            {
                timeService.TimeZone = value;
                settingsObserver.Settings.TimeSettings.TimeZone = value;
            }
        }

        #endregion

        #region User Actions

        /// <summary>
        /// Evaluates "new Date()" in the browser. The JavaScript Date comes back serialized as an
        /// ISO string with milliseconds and a trailing Z, which matches the exact format parsed
        /// here. AssumeUniversal without AdjustToUniversal yields the equivalent server-local time.
        /// The SpecifiedTime setter first switches the operation to Specific, and the following
        /// line then switches it to System. If the browser time is before minValue, the setter
        /// rejects it and System pushes the previous SpecifiedTime instead.
        /// </summary>
        private async Task SystemTime()
        {
            string javaScriptGetDate = await JsRuntime.InvokeAsync<string>("eval", "new Date()");
            var utcDate = javaScriptGetDate;
            SpecifiedTime = System.DateTime.ParseExact(utcDate, "yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture,
                                                          DateTimeStyles.AssumeUniversal);
            SelectedTimeMode = DateTimeSource.System;
        }

        private void ResetTimeSettingsChanges()
        {
            // Replaces the whole pending TimeSettings object, time zone and NTP fields included,
            // with a copy of the applied one.
            settingsObserver.Settings.TimeSettings = appliedSettings.DeepClone() as TimeSettings;
        }

        #endregion // Actions

        #region Event Handlers

        /// <summary>
        /// Handles ContextChanged, which may be raised outside the renderer's context, so the
        /// re-render is marshaled through InvokeAsync without awaiting it. The null-conditional
        /// chain sets appliedSettings to null when the context or its Settings is null. The object
        /// is assigned directly rather than cloned.
        /// </summary>
        private void UpdateInformation(Context context)
        {
            appliedSettings = context?.Settings?.TimeSettings;
            InvokeAsync(() =>
            {
                StateHasChanged();
            });
        }

        /// <summary>
        /// Its signature matches PropertyChangedEventHandler. As an async void method, it only
        /// schedules a re-render on the renderer's context.
        /// </summary>
        private async void OnPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            await InvokeAsync(() => { StateHasChanged(); });
        }

        /// <summary>
        /// Removes the only subscription this component makes, so the device service stops calling
        /// into it once it is gone.
        /// </summary>
        public void Dispose()
        {
            deviceService.ContextChanged -= UpdateInformation;
        }

        #endregion // Event Handlers

        #region Invalid Properties

        /// <summary>
        /// Treats InvalidProperties as flags and requires every bit of propertyToCheck to be set.
        /// With Empty and InvalidChar both set, checking Empty returns "is-invalid". A zero-valued
        /// flag always matches.
        /// </summary>
        private string CheckIfInvalid(InvalidPropertyForDateTime propertyToCheck)
        {
            var classValue = string.Empty;

            if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                classValue = "is-invalid";
            }

            return classValue;
        }

        /// <summary>
        /// Uses the same bit test. The enum name is the resource key, looked up in SharedLocalizer
        /// when isShared is true and otherwise in the page localizer, whose result converts to its
        /// string value.
        /// </summary>
        private string ToolTipIfInvalid(InvalidPropertyForDateTime propertyToCheck, bool isShared = false)
        {
            var message = string.Empty;
            if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                message = isShared
                    ? SharedLocalizer.GetLocalizedHtmlString(propertyToCheck.ToString())
                    : localizer[propertyToCheck.ToString()];
            }

            return message;
        }

        /// <summary>
        /// Returns "is-invalid" as soon as any listed flag is fully set. An empty list, or no
        /// matching flag, gives an empty string, so the class attribute stays as just "form-control
        /// ".
        /// </summary>
        private string CheckIfInvalid(List<InvalidPropertyForDateTime> propertyToCheckList)
        {
            var classValue = string.Empty;

            foreach (var propertyToCheck in propertyToCheckList)
            {
                if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
                {
                    classValue = "is-invalid";
                    break;
                }
            }

            return classValue;
        }

        /// <summary>
        /// Reports only the first listed flag that is set. With the NTP list and both flags set,
        /// the NtpUrl_Empty message wins. In shared mode that flag alone is looked up with the
        /// extra argument 1026, while other flags use the plain lookup.
        /// </summary>
        private string ToolTipIfInvalid(List<InvalidPropertyForDateTime> propertyToCheckList, bool isShared = false)
        {
            var message = string.Empty;

            foreach (var propertyToCheck in propertyToCheckList)
            {
                if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
                {
                    if (isShared)
                    {
                        message = propertyToCheck == InvalidPropertyForDateTime.NtpUrl_Empty
                            ? SharedLocalizer.GetLocalizedHtmlString(propertyToCheck.ToString(), 1026)
                            : SharedLocalizer.GetLocalizedHtmlString(propertyToCheck.ToString());
                    }
                    else
                    {
                        message = localizer[propertyToCheck.ToString()];
                    }
                    // Stops after the first match so that a later flag cannot overwrite the
                    // message already chosen.
                    break;
                }
            }

            return message;
        }
        #endregion
    }
}
