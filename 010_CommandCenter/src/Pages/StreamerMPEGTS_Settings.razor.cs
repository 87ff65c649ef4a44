/*
 * Renders the settings panel for an MPEG transport-stream streamer, and writes each edit straight
 * back to DerivedViewModel or to the custom PID settings of its streamer module. BuildRenderTree
 * picks sections from the ShowAudioPairSelection parameter and from view-model flags. Each section
 * hands repeated markup to helpers such as OpenSettingRow/CloseSettingRow, AddTextInput,
 * AddPidInput and the checkbox builders. CheckIfInvalid and ToolTipIfInvalid read the view model's
 * InvalidProperties flags to add an is-invalid class and a localized title. OnInitializedAsync
 * sets the routing scheme and resets analog or PCM audio pairs before the first render, and every
 * helper places its frames at fixed offsets from a caller-given base sequence number.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;

namespace CommandCenter.Pages
{
    /// <summary>
    /// DerivedViewModel comes from SettingsBaseView typed to StreamerMPEG2ViewModel. Members
    /// dereference it with the null-forgiving operator, so they are reached only after
    /// BuildRenderTree's early return or the null checks in OnInitializedAsync and
    /// ResetAudioPairsSelection.
    /// </summary>
    public class StreamerMPEG2Settings : SettingsBaseView<ViewModels.StreamerMPEG2ViewModel>, IDisposable
    {
        /// <summary>
        /// Builds the whole panel inside one container div. Without a view model nothing is
        /// emitted, not even the container. With ShowAudioPairSelection true, the audio-pair picker
        /// and the stream options appear and the input-stream selector does not. With it false,
        /// only the input-stream selector and the stream settings appear. The custom service fields
        /// are added in either case whenever EnableCustomService is set.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (DerivedViewModel is null)
            {
                return;
            }
            // Sequence numbers are constants tied to each call site, so Blazor's diff can match
            // frames between renders. Each helper below uses a fixed run of numbers after its
            // base, so any new markup needs numbers that no existing call or helper range already
            // covers.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid maxWidthPanel");
            BuildTitle(builder);
            if (ShowAudioPairSelection)
            {
                BuildAudioSelection(builder);
            }
            else
            {
                BuildInputStreamSelection(builder);
            }
            BuildStreamSettings(builder);
            if (ShowAudioPairSelection)
            {
                BuildStreamOptions(builder);
            }
            if (DerivedViewModel.EnableCustomService)
            {
                BuildCustomService(builder);
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Emits the heading, which holds the shared-localized title and a switch bound two-way to
        /// IsEnabled.
        /// </summary>
        private void BuildTitle(RenderTreeBuilder builder)
        {
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "col-xl-12");
            builder.OpenElement(6, "h2");
            builder.OpenElement(7, "span");
            builder.AddAttribute(8, "class", "align-middle pt-2 d-inline-block");
            builder.AddContent(9, SharedText("MPEGTitle"));
            builder.CloseElement();
            builder.AddMarkupContent(10, " ");
            builder.OpenElement(11, "span");
            builder.AddAttribute(12, "class", "form-check-inline form-switch align-middle");
            builder.OpenElement(13, "input");
            builder.AddAttribute(14, "type", "checkbox");
            builder.AddAttribute(15, "name", "IsEnabled");
            builder.AddAttribute(16, "class", "clickable form-check-input");
            builder.AddAttribute(17, "id", "IsEnabled");
            builder.AddAttribute(18, "checked", BindConverter.FormatValue(DerivedViewModel!.IsEnabled));
            // The binder parses the checkbox state into a bool and assigns IsEnabled.
            // SetUpdatesAttributeName("checked") tells the renderer that this event changes the
            // checked attribute, so the DOM value and the render tree stay in step.
            builder.AddAttribute(19, "onchange", EventCallback.Factory.CreateBinder(this, (bool value) => DerivedViewModel!.IsEnabled = value, DerivedViewModel.IsEnabled));
            builder.SetUpdatesAttributeName("checked");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Draws the Audio heading and one setting row for the pair picker. That row's content is
        /// either checkboxes alone or checkboxes with PID inputs, depending on EnableCustomPIDs.
        /// OpenSettingRow uses 27 to 34, so 35 goes to a title attribute that lands on the
        /// still-open value column div. The title names a missing or excessive pair selection.
        /// </summary>
        private void BuildAudioSelection(RenderTreeBuilder builder)
        {
            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "col-xl-12");
            builder.OpenElement(24, "b");
            builder.AddContent(25, SharedText("Audio"));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(26, " ");
            OpenSettingRow(builder, 27, "col-xl-4", "col-xl-8", "AudioSelection");
            builder.AddAttribute(35, "title", ToolTipIfInvalid(new List<InvalidPropertyForStreamers> { InvalidPropertyForStreamers.NoSelectedPair, InvalidPropertyForStreamers.TooManyAudioPairs }, true));
            if (DerivedViewModel!.EnableCustomPIDs)
            {
                BuildAudioPairsWithPids(builder);
            }
            else
            {
                BuildAudioPairs(builder);
            }
            CloseSettingRow(builder);
        }

        /// <summary>
        /// Lays out the audio pairs as rows with a checkbox column and a PID column. The header row
        /// labels the PID column only when at least one of the eight pairs is selected.
        /// </summary>
        private void BuildAudioPairsWithPids(RenderTreeBuilder builder)
        {
            builder.OpenElement(36, "div");
            builder.AddAttribute(37, "class", "row gx-0 mb-0");
            builder.AddMarkupContent(38, "<div class=\"col-xl-6\"></div> ");
            builder.OpenElement(39, "div");
            builder.AddAttribute(40, "class", "col-xl-6");
            if (DerivedViewModel!.EnableCustomPIDs)
            {
                if (DerivedViewModel.FirstAudioPairSelected || DerivedViewModel.SecondAudioPairSelected || DerivedViewModel.ThirdAudioPairSelected || DerivedViewModel.FourthAudioPairSelected || DerivedViewModel.FifthAudioPairSelected || DerivedViewModel.SixthAudioPairSelected || DerivedViewModel.SeventhAudioPairSelected || DerivedViewModel.EightAudioPairSelected)
                {
                    builder.OpenElement(41, "label");
                    builder.AddAttribute(42, "class", "form-check-label");
                    builder.AddContent(43, SharedText("AudioPIDs"));
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
            builder.CloseElement();

            // With analog or PCM audio the pair checkboxes are not drawn at all. Fixed track rows
            // take their place, and each shows only a PID box that reads and writes TsModule's
            // CustomPids.
            if (DerivedViewModel.AnalogAudioEnabled || DerivedViewModel.IsAudioPCM)
            {
                builder.OpenElement(44, "div");
                builder.AddAttribute(45, "class", "row gx-0 mb-0");
                builder.AddMarkupContent(46, "<div class=\"col-xl-6\"><label class=\"form-check-label\" for=\"FirstPairSelected\">First track</label></div> ");
                builder.OpenElement(47, "div");
                builder.AddAttribute(48, "class", "col-xl-6");
                // A null placeholder makes AddPidInput skip the placeholder attribute.
                if (DerivedViewModel.FirstAudioPairSelected)
                {
                    AddPidInput(builder, 49, "FirstAudioPID", InvalidPropertyForStreamers.InvalidFirstAudioTrackPid, null,
                        () => TsModule.Settings.CustomPids.FirstAudioTrackPid, value => TsModule.Settings.CustomPids.FirstAudioTrackPid = value);
                }
                builder.CloseElement();
                builder.CloseElement();
                // PCM with more than eight channels, for example 16, adds a second track whose PID
                // is stored as the fifth audio track PID. This matches ResetAudioPairsSelection,
                // which selects the fifth pair in the same case.
                if (DerivedViewModel.IsAudioPCM && DerivedViewModel.PCMChannelCount > 8)
                {
                    builder.OpenElement(58, "div");
                    builder.AddAttribute(59, "class", "row gx-0 mb-0");
                    builder.AddMarkupContent(60, "<div class=\"col-xl-6\"><label class=\"form-check-label\" for=\"FifthPairSelected\">Second track</label></div> ");
                    builder.OpenElement(61, "div");
                    builder.AddAttribute(62, "class", "col-xl-6");
                    if (DerivedViewModel.FirstAudioPairSelected)
                    {
                        AddPidInput(builder, 63, "FifthAudioPID", InvalidPropertyForStreamers.InvalidFifthAudioTrackPid, null,
                            () => TsModule.Settings.CustomPids.FifthAudioTrackPid, value => TsModule.Settings.CustomPids.FifthAudioTrackPid = value);
                    }
                    builder.CloseElement();
                    builder.CloseElement();
                }
            }
            else
            {
                // Each AddAudioPairRow uses base through base+25, so the bases step by 27, with a
                // spacer at base+26: 70 covers 70 to 95, the spacer takes 96, and the next row
                // starts at 97. Each call passes the pair's current selection, a setter for it,
                // and a getter/setter pair over one CustomPids property.
                AddAudioPairRow(builder, 70, "FirstPairSelected", "1-2", DerivedViewModel.FirstAudioPairSelected, value => DerivedViewModel!.FirstAudioPairSelected = value,
                    "FirstAudioPID", "1-2 PID", InvalidPropertyForStreamers.InvalidFirstAudioTrackPid,
                    () => TsModule.Settings.CustomPids.FirstAudioTrackPid, value => TsModule.Settings.CustomPids.FirstAudioTrackPid = value);
                builder.AddMarkupContent(96, " ");
                AddAudioPairRow(builder, 97, "SecondPairSelected", "3-4", DerivedViewModel.SecondAudioPairSelected, value => DerivedViewModel!.SecondAudioPairSelected = value,
                    "SecondAudioPID", "3-4 PID", InvalidPropertyForStreamers.InvalidSecondAudioTrackPid,
                    () => TsModule.Settings.CustomPids.SecondAudioTrackPid, value => TsModule.Settings.CustomPids.SecondAudioTrackPid = value);
                builder.AddMarkupContent(123, " ");
                AddAudioPairRow(builder, 124, "ThirdPairSelected", "5-6", DerivedViewModel.ThirdAudioPairSelected, value => DerivedViewModel!.ThirdAudioPairSelected = value,
                    "SecondAudioPID", "3-4 PID", InvalidPropertyForStreamers.InvalidThirdAudioTrackPid,
                    () => TsModule.Settings.CustomPids.ThirdAudioTrackPid, value => TsModule.Settings.CustomPids.ThirdAudioTrackPid = value);
                builder.AddMarkupContent(150, " ");
                AddAudioPairRow(builder, 151, "FourthPairSelected", "7-8", DerivedViewModel.FourthAudioPairSelected, value => DerivedViewModel!.FourthAudioPairSelected = value,
                    "SecondAudioPID", "3-4 PID", InvalidPropertyForStreamers.InvalidFourthAudioTrackPid,
                    () => TsModule.Settings.CustomPids.FourthAudioTrackPid, value => TsModule.Settings.CustomPids.FourthAudioTrackPid = value);
                builder.AddMarkupContent(177, " ");
                AddAudioPairRow(builder, 178, "FifthPairSelected", "9-10", DerivedViewModel.FifthAudioPairSelected, value => DerivedViewModel!.FifthAudioPairSelected = value,
                    "SecondAudioPID", "3-4 PID", InvalidPropertyForStreamers.InvalidFifthAudioTrackPid,
                    () => TsModule.Settings.CustomPids.FifthAudioTrackPid, value => TsModule.Settings.CustomPids.FifthAudioTrackPid = value);
                builder.AddMarkupContent(204, " ");
                AddAudioPairRow(builder, 205, "SixthPairSelected", "11-12", DerivedViewModel.SixthAudioPairSelected, value => DerivedViewModel!.SixthAudioPairSelected = value,
                    "SecondAudioPID", "3-4 PID", InvalidPropertyForStreamers.InvalidSixthAudioTrackPid,
                    () => TsModule.Settings.CustomPids.SixthAudioTrackPid, value => TsModule.Settings.CustomPids.SixthAudioTrackPid = value);
                builder.AddMarkupContent(231, " ");
                AddAudioPairRow(builder, 232, "SeventhPairSelected", "13-14", DerivedViewModel.SeventhAudioPairSelected, value => DerivedViewModel!.SeventhAudioPairSelected = value,
                    "SecondAudioPID", "3-4 PID", InvalidPropertyForStreamers.InvalidSeventhAudioTrackPid,
                    () => TsModule.Settings.CustomPids.SeventhAudioTrackPid, value => TsModule.Settings.CustomPids.SeventhAudioTrackPid = value);
                builder.AddMarkupContent(258, " ");
                AddAudioPairRow(builder, 259, "EightPairSelected", "15-16", DerivedViewModel.EightAudioPairSelected, value => DerivedViewModel!.EightAudioPairSelected = value,
                    "SecondAudioPID", "3-4 PID", InvalidPropertyForStreamers.InvalidEighthAudioTrackPid,
                    () => TsModule.Settings.CustomPids.EighthAudioTrackPid, value => TsModule.Settings.CustomPids.EighthAudioTrackPid = value);
            }
        }

        /// <summary>
        /// Without custom PIDs, the eight pair checkboxes sit in two rows of four: channels 1-2 to
        /// 7-8, then 9-10 to 15-16. Each AddAudioPairCheckbox uses base through base+11, so bases
        /// advance by 13: 287 covers 287 to 298, the spacer takes 299, and the next checkbox starts
        /// at 300.
        /// </summary>
        private void BuildAudioPairs(RenderTreeBuilder builder)
        {
            builder.OpenElement(285, "div");
            builder.AddAttribute(286, "class", "row gx-0");
            AddAudioPairCheckbox(builder, 287, "col-xl-3", "FirstPairSelected", "1-2", true, DerivedViewModel!.FirstAudioPairSelected, value => DerivedViewModel!.FirstAudioPairSelected = value);
            builder.AddMarkupContent(299, " ");
            AddAudioPairCheckbox(builder, 300, "col-xl-3", "SecondPairSelected", "3-4", true, DerivedViewModel.SecondAudioPairSelected, value => DerivedViewModel!.SecondAudioPairSelected = value);
            builder.AddMarkupContent(312, " ");
            AddAudioPairCheckbox(builder, 313, "col-xl-3", "ThirdPairSelected", "5-6", true, DerivedViewModel.ThirdAudioPairSelected, value => DerivedViewModel!.ThirdAudioPairSelected = value);
            builder.AddMarkupContent(325, " ");
            AddAudioPairCheckbox(builder, 326, "col-xl-3", "FourthPairSelected", "7-8", true, DerivedViewModel.FourthAudioPairSelected, value => DerivedViewModel!.FourthAudioPairSelected = value);
            builder.CloseElement();
            builder.AddMarkupContent(338, " ");
            builder.OpenElement(339, "div");
            builder.AddAttribute(340, "class", "row gx-0");
            AddAudioPairCheckbox(builder, 341, "col-xl-3", "FifthPairSelected", "9-10", true, DerivedViewModel.FifthAudioPairSelected, value => DerivedViewModel!.FifthAudioPairSelected = value);
            builder.AddMarkupContent(353, " ");
            AddAudioPairCheckbox(builder, 354, "col-xl-3", "SixthPairSelected", "11-12", true, DerivedViewModel.SixthAudioPairSelected, value => DerivedViewModel!.SixthAudioPairSelected = value);
            builder.AddMarkupContent(366, " ");
            AddAudioPairCheckbox(builder, 367, "col-xl-3", "SeventhPairSelected", "13-14", true, DerivedViewModel.SeventhAudioPairSelected, value => DerivedViewModel!.SeventhAudioPairSelected = value);
            builder.AddMarkupContent(379, " ");
            AddAudioPairCheckbox(builder, 380, "col-xl-3", "EightPairSelected", "15-16", true, DerivedViewModel.EightAudioPairSelected, value => DerivedViewModel!.EightAudioPairSelected = value);
            builder.CloseElement();
        }

        /// <summary>
        /// Offers one option per entry in TranscodingInputs, valued by its list index and labeled
        /// by FriendlyName. The select's value is TranscodingSourceIndex. Picking an option parses
        /// the index back to int, and the property setter replaces SelectedTranscodingInput with
        /// that list entry. Binding on oninput applies the choice at once. The same two flags drive
        /// both the invalid class and the tooltip.
        /// </summary>
        private void BuildInputStreamSelection(RenderTreeBuilder builder)
        {
            var sourceProperties = new List<InvalidPropertyForStreamers> { InvalidPropertyForStreamers.BasePort_AlreadyInUse, InvalidPropertyForStreamers.TranscodingSourceInUse };
            builder.OpenElement(392, "div");
            builder.AddAttribute(393, "class", "row align-items-center mt-3 mb-1");
            builder.AddContent(394, SharedText("InputStream"));
            builder.CloseElement();
            builder.AddMarkupContent(395, " ");
            builder.OpenElement(396, "select");
            builder.AddAttribute(397, "class", "form-select " + CheckIfInvalid(sourceProperties));
            builder.AddAttribute(398, "title", ToolTipIfInvalid(sourceProperties, true));
            builder.AddAttribute(399, "name", "OutputStreamSelector");
            builder.AddAttribute(400, "id", "listbox");
            builder.AddAttribute(401, "value", BindConverter.FormatValue(TranscodingSourceIndex));
            builder.AddAttribute(402, "oninput", EventCallback.Factory.CreateBinder(this, (int value) => TranscodingSourceIndex = value, TranscodingSourceIndex));
            builder.SetUpdatesAttributeName("value");
            // An empty TranscodingInputs gives a select with no options, while
            // TranscodingSourceIndex still reports 0.
            for (int index = 0; index < DerivedViewModel!.TranscodingInputs.Count; index++)
            {
                builder.OpenElement(403, "option");
                builder.AddAttribute(404, "value", index);
                builder.AddContent(405, FriendlyName(DerivedViewModel.TranscodingInputs[index]));
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Renders the Stream Settings heading and seven rows: base port, name, network interface,
        /// time to live, routing scheme, multicast address and unicast address.
        /// </summary>
        private void BuildStreamSettings(RenderTreeBuilder builder)
        {
            builder.OpenElement(406, "div");
            builder.AddAttribute(407, "class", "row align-items-center mt-3 mb-1");
            builder.OpenElement(408, "div");
            builder.AddAttribute(409, "class", "col-xl-12");
            builder.OpenElement(410, "b");
            builder.AddContent(411, SharedText("StreamSettings"));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(412, " ");

            // List order matters for the tooltip, because ToolTipIfInvalid reports only the first
            // set flag. A port already in use is therefore described ahead of bad granularity or
            // an out-of-range value.
            var basePortProperties = new List<InvalidPropertyForStreamers> { InvalidPropertyForStreamers.BasePort_AlreadyInUse, InvalidPropertyForStreamers.BasePort_BadGranularity, InvalidPropertyForStreamers.BasePort_OutOfRange };
            OpenSettingRow(builder, 413, "col-xl-4", "col-xl-8", "Baseport");
            builder.OpenElement(421, "input");
            builder.AddAttribute(422, "class", "form-control " + CheckIfInvalid(basePortProperties));
            builder.AddAttribute(423, "title", ToolTipIfInvalid(basePortProperties, true));
            builder.AddAttribute(424, "type", "number");
            // min, max and step come from the view model, so the browser's number spinner follows
            // its limits. The invalid styling still depends only on the InvalidProperties flags.
            builder.AddAttribute(425, "min", DerivedViewModel!.MinStreamingBasePort);
            builder.AddAttribute(426, "max", DerivedViewModel.MaxStreamingBasePort);
            builder.AddAttribute(427, "step", DerivedViewModel.StreamingBasePortGranularity);
            // Invariant culture formats and parses the port without locale-specific separators, as
            // the HTML number input value expects. The binder runs on change, not on every
            // keystroke.
            builder.AddAttribute(428, "value", BindConverter.FormatValue(DerivedViewModel.BasePort, CultureInfo.InvariantCulture));
            builder.AddAttribute(429, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => DerivedViewModel!.BasePort = value, DerivedViewModel.BasePort, CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            CloseSettingRow(builder);
            builder.AddMarkupContent(430, " ");

            OpenSettingRow(builder, 431, "col-xl-4", "col-xl-8", "Name");
            AddTextInput(builder, 439, new List<InvalidPropertyForStreamers> { InvalidPropertyForStreamers.FriendlyName_Empty, InvalidPropertyForStreamers.FriendlyName_InvalidChar },
                DerivedViewModel.FriendlyName, value => DerivedViewModel!.FriendlyName = value);
            CloseSettingRow(builder);
            builder.AddMarkupContent(446, " ");

            OpenSettingRow(builder, 447, "col-xl-4", "col-xl-8", "NetworkInterface");
            // The selector component gets the current interface and a callback. The callback
            // stores the chosen NetworkInterfaceViewModel on the view model, and because it is
            // created against this component, the page re-renders afterwards.
            builder.OpenComponent<NetworkIntefaceSelector>(455);
            builder.AddAttribute(456, "SelectedNetworkInterface", DerivedViewModel.SelectedNetworkInterface);
            builder.AddAttribute(457, "SelectedNetworkInterfaceChanged", EventCallback.Factory.Create<NetworkInterfaceViewModel>(this, value => DerivedViewModel!.SelectedNetworkInterface = value));
            builder.CloseComponent();
            CloseSettingRow(builder);
            builder.AddMarkupContent(458, " ");

            OpenSettingRow(builder, 459, "col-xl-4", "col-xl-8", "TimeToLiveStr");
            builder.OpenElement(467, "input");
            // Uses the single-flag overloads of the validity helpers. The accepted range comes
            // from MinTimeToLive and MaxTimeToLive on the view model.
            builder.AddAttribute(468, "class", "form-control " + CheckIfInvalid(InvalidPropertyForStreamers.TimeToLive));
            builder.AddAttribute(469, "title", ToolTipIfInvalid(InvalidPropertyForStreamers.TimeToLive, true));
            builder.AddAttribute(470, "type", "number");
            builder.AddAttribute(471, "maxlength", "3");
            builder.AddAttribute(472, "size", "2");
            builder.AddAttribute(473, "min", DerivedViewModel.MinTimeToLive);
            builder.AddAttribute(474, "max", DerivedViewModel.MaxTimeToLive);
            builder.AddAttribute(475, "value", BindConverter.FormatValue(DerivedViewModel.TimeToLive, CultureInfo.InvariantCulture));
            builder.AddAttribute(476, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => DerivedViewModel!.TimeToLive = value, DerivedViewModel.TimeToLive, CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            CloseSettingRow(builder);
            builder.AddMarkupContent(477, " ");

            OpenSettingRow(builder, 478, "col-xl-4", "col-xl-8", "RoutingScheme");
            builder.OpenElement(486, "select");
            builder.AddAttribute(487, "class", "form-select");
            builder.AddAttribute(488, "name", "networkInterfaceSelector");
            builder.AddAttribute(489, "id", "listbox");
            // The select works through RoutingInt: option "0" becomes Unicast and option "1"
            // becomes Multicast through the property's setter.
            builder.AddAttribute(490, "value", BindConverter.FormatValue(RoutingInt));
            builder.AddAttribute(491, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => RoutingInt = value, RoutingInt));
            builder.SetUpdatesAttributeName("value");
            builder.OpenElement(492, "option");
            builder.AddAttribute(493, "value", "0");
            builder.AddContent(494, SharedText("Unicast"));
            builder.CloseElement();
            builder.AddMarkupContent(495, " ");
            builder.OpenElement(496, "option");
            builder.AddAttribute(497, "value", "1");
            builder.AddContent(498, SharedText("Multicast"));
            builder.CloseElement();
            builder.CloseElement();
            CloseSettingRow(builder);
            builder.AddMarkupContent(499, " ");

            OpenSettingRow(builder, 500, "col-xl-4", "col-xl-8", "MulticastAddr");
            builder.OpenElement(508, "input");
            builder.AddAttribute(509, "class", "form-control " + CheckIfInvalid(InvalidPropertyForStreamers.MulticastAddress));
            builder.AddAttribute(510, "title", ToolTipIfInvalid(InvalidPropertyForStreamers.MulticastAddress, true));
            builder.AddAttribute(511, "type", "text");
            // Only one address box is editable at a time. The multicast box is disabled unless
            // multicast is enabled, and the unicast box below is disabled when it is. A bool
            // passed to disabled makes Blazor emit the attribute only when the value is true.
            builder.AddAttribute(512, "disabled", !DerivedViewModel.IsMulticastEnabled);
            builder.AddAttribute(513, "value", BindConverter.FormatValue(DerivedViewModel.MulticastAddress));
            builder.AddAttribute(514, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => DerivedViewModel!.MulticastAddress = value, DerivedViewModel.MulticastAddress));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            CloseSettingRow(builder);
            builder.AddMarkupContent(515, " ");

            OpenSettingRow(builder, 516, "col-xl-4", "col-xl-8", "UnicastAddr");
            builder.OpenElement(524, "input");
            builder.AddAttribute(525, "class", "form-control " + CheckIfInvalid(InvalidPropertyForStreamers.UnicastAddress));
            builder.AddAttribute(526, "title", ToolTipIfInvalid(InvalidPropertyForStreamers.UnicastAddress, true));
            builder.AddAttribute(527, "type", "text");
            builder.AddAttribute(528, "disabled", DerivedViewModel.IsMulticastEnabled);
            builder.AddAttribute(529, "value", BindConverter.FormatValue(DerivedViewModel.UnicastAddress));
            builder.AddAttribute(530, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => DerivedViewModel!.UnicastAddress = value, DerivedViewModel.UnicastAddress));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            CloseSettingRow(builder);
        }

        /// <summary>
        /// Renders the option checkboxes and, below them, the custom PID inputs they unlock. Each
        /// AddOptionCheckbox with a tooltip uses base through base+21, so 531 is followed by 553.
        /// The two calls without tooltips use only up to base+16, so their bases step by 16: 593,
        /// 609, then 625.
        /// </summary>
        private void BuildStreamOptions(RenderTreeBuilder builder)
        {
            // The ancillary box is locked when ancillary data is not available. The SCTE-104-to-35
            // box is locked unless ancillary data is both available and enabled. Labels come from
            // the shared service, while tooltips come from the page localizer.
            AddOptionCheckbox(builder, 531, "row align-items-center mt-3 mb-1", "EnableAncillary", DerivedViewModel!.AncillaryNotAvailable,
                DerivedViewModel.EnableAncillary, value => DerivedViewModel!.EnableAncillary = value,
                SharedText("EnableAnc"), (string)_localizer["AncillaryTooltip"]);
            builder.AddMarkupContent(553, " ");
            AddOptionCheckbox(builder, 554, "row align-items-center mt-1 mb-1", "Enable104to35", !DerivedViewModel.EnableAncillary || DerivedViewModel.AncillaryNotAvailable,
                DerivedViewModel.Enable104to35, value => DerivedViewModel!.Enable104to35 = value,
                SharedText("Enable104to35"), (string)_localizer["SCTE35Tooltip"]);
            builder.AddMarkupContent(576, " ");

            builder.OpenElement(577, "div");
            builder.AddAttribute(578, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(579, "div");
            builder.AddAttribute(580, "class", "col-xl-12");
            builder.OpenElement(581, "input");
            builder.AddAttribute(582, "type", "checkbox");
            builder.AddAttribute(583, "name", "MulticastExclusive");
            builder.AddAttribute(584, "class", "clickable form-check-input");
            builder.AddAttribute(585, "id", "TsOverRTP");
            // Bound through the TsOverRTP property, which only forwards to the view model's
            // TsOverRTP.
            builder.AddAttribute(586, "checked", BindConverter.FormatValue(TsOverRTP));
            builder.AddAttribute(587, "onchange", EventCallback.Factory.CreateBinder(this, (bool value) => TsOverRTP = value, TsOverRTP));
            builder.SetUpdatesAttributeName("checked");
            builder.CloseElement();
            builder.AddMarkupContent(588, " ");
            builder.OpenElement(589, "label");
            builder.AddAttribute(590, "for", "TsOverRTP");
            builder.AddAttribute(591, "class", "form-check-label");
            builder.AddContent(592, (string)_localizer["TsOverRTP"]);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            AddOptionCheckbox(builder, 593, "row align-items-center mt-1 mb-1", "EnableCustomPIDs", false,
                DerivedViewModel.EnableCustomPIDs, value => DerivedViewModel!.EnableCustomPIDs = value,
                SharedText("EnableCustomPID"), null);
            AddOptionCheckbox(builder, 609, "row align-items-center mt-1 mb-1", "EnableCustomService", false,
                DerivedViewModel.EnableCustomService, value => DerivedViewModel!.EnableCustomService = value,
                SharedText("EnableCustomService"), null);

            // Each PID row appears only when custom PIDs are on and its stream component is
            // active. Video needs IsVideoEnabled, the ANC PID needs EnableAncillary, and the
            // SCTE-35 PID needs both EnableAncillary and Enable104to35. These rows use
            // col-xl-5/col-xl-7, which gives the label column more width than the other rows.
            if (DerivedViewModel.EnableCustomPIDs && DerivedViewModel.IsVideoEnabled)
            {
                OpenSettingRow(builder, 625, "col-xl-5", "col-xl-7", "VideoPID");
                AddPidInput(builder, 633, "VideoPID", InvalidPropertyForStreamers.InvalidVideoAndPcrPid, "3-4 PID",
                    () => TsModule.Settings.CustomPids.VideoAndPcrPid, value => TsModule.Settings.CustomPids.VideoAndPcrPid = value);
                CloseSettingRow(builder);
            }
            if (DerivedViewModel.EnableAncillary && DerivedViewModel.EnableCustomPIDs)
            {
                OpenSettingRow(builder, 642, "col-xl-5", "col-xl-7", "AncPID");
                AddPidInput(builder, 650, "AncPID", InvalidPropertyForStreamers.InvalidAncPid, "3-4 PID",
                    () => TsModule.Settings.CustomPids.AncPid, value => TsModule.Settings.CustomPids.AncPid = value);
                CloseSettingRow(builder);
            }
            if (DerivedViewModel.EnableAncillary && DerivedViewModel.Enable104to35 && DerivedViewModel.EnableCustomPIDs)
            {
                OpenSettingRow(builder, 659, "col-xl-5", "col-xl-7", "SCTE35PID");
                AddPidInput(builder, 667, "Scte35PID", InvalidPropertyForStreamers.InvalidScte35Pid, "3-4 PID",
                    () => TsModule.Settings.CustomPids.Scte35Pid, value => TsModule.Settings.CustomPids.Scte35Pid = value);
                CloseSettingRow(builder);
            }
        }

        /// <summary>
        /// Adds text boxes for the service name and provider. Each is flagged invalid when its
        /// view-model flags report it empty or holding an invalid character.
        /// </summary>
        private void BuildCustomService(RenderTreeBuilder builder)
        {
            OpenSettingRow(builder, 676, "col-xl-4", "col-xl-8", "ServiceName");
            AddTextInput(builder, 684, new List<InvalidPropertyForStreamers> { InvalidPropertyForStreamers.ServiceName_Empty, InvalidPropertyForStreamers.ServiceName_InvalidChar },
                DerivedViewModel!.ServiceName, value => DerivedViewModel!.ServiceName = value);
            CloseSettingRow(builder);
            builder.AddMarkupContent(691, " ");
            OpenSettingRow(builder, 692, "col-xl-4", "col-xl-8", "ServiceProvider");
            AddTextInput(builder, 700, new List<InvalidPropertyForStreamers> { InvalidPropertyForStreamers.ServiceProvider_Empty, InvalidPropertyForStreamers.ServiceProvider_InvalidChar },
                DerivedViewModel.ServiceProvider, value => DerivedViewModel!.ServiceProvider = value);
            CloseSettingRow(builder);
        }

        /// <summary>
        /// Opens a row div, writes the shared-localized label into a label column, then opens the
        /// value column and leaves it and the row open. The caller adds the value controls and must
        /// call CloseSettingRow once to close both. This uses sequence through sequence+7, so the
        /// caller's next frame starts at sequence+8 or later.
        /// </summary>
        private void OpenSettingRow(RenderTreeBuilder builder, int sequence, string labelColumnClass, string valueColumnClass, string labelKey)
        {
            builder.OpenElement(sequence, "div");
            builder.AddAttribute(sequence + 1, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(sequence + 2, "div");
            builder.AddAttribute(sequence + 3, "class", labelColumnClass);
            builder.AddContent(sequence + 4, SharedText(labelKey));
            builder.CloseElement();
            builder.AddMarkupContent(sequence + 5, " ");
            builder.OpenElement(sequence + 6, "div");
            builder.AddAttribute(sequence + 7, "class", valueColumnClass);
        }

        /// <summary>
        /// Closes the value column and then the row opened by OpenSettingRow. Opens and closes must
        /// pair up, or the tree nesting shifts.
        /// </summary>
        private static void CloseSettingRow(RenderTreeBuilder builder)
        {
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Renders a text box bound on change to the given setter, using offsets 0 to 6. The class
        /// gets is-invalid if any listed flag is set. The title shows the shared-localized message
        /// of the first set flag.
        /// </summary>
        private void AddTextInput(RenderTreeBuilder builder, int sequence, List<InvalidPropertyForStreamers> invalidProperties, string value, Action<string> setValue)
        {
            builder.OpenElement(sequence, "input");
            builder.AddAttribute(sequence + 1, "class", "form-control " + CheckIfInvalid(invalidProperties));
            builder.AddAttribute(sequence + 2, "title", ToolTipIfInvalid(invalidProperties, true));
            builder.AddAttribute(sequence + 3, "type", "text");
            builder.AddAttribute(sequence + 4, "size", "15");
            builder.AddAttribute(sequence + 5, "value", BindConverter.FormatValue(value));
            builder.AddAttribute(sequence + 6, "onchange", EventCallback.Factory.CreateBinder(this, setValue, value));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
        }

        /// <summary>
        /// Builds a row with the pair checkbox on the left and, when custom PIDs are on and the
        /// pair is selected, its PID input on the right. The checkbox takes base+2 to base+13, the
        /// spacer base+14, the column base+15 and base+16, and the PID input base+17 to base+25.
        /// </summary>
        private void AddAudioPairRow(RenderTreeBuilder builder, int sequence, string checkboxId, string label, bool isSelected, Action<bool> setSelected,
            string pidId, string placeholder, InvalidPropertyForStreamers invalidPid, Func<uint> getPid, Action<uint> setPid)
        {
            builder.OpenElement(sequence, "div");
            builder.AddAttribute(sequence + 1, "class", "row gx-0 mb-0");
            AddAudioPairCheckbox(builder, sequence + 2, "col-xl-6", checkboxId, label, false, isSelected, setSelected);
            builder.AddMarkupContent(sequence + 14, " ");
            builder.OpenElement(sequence + 15, "div");
            builder.AddAttribute(sequence + 16, "class", "col-xl-6");
            // isSelected is the value read when this render started. A newly ticked pair therefore
            // shows its PID box on the re-render that the checkbox event triggers.
            if (DerivedViewModel!.EnableCustomPIDs && isSelected)
            {
                AddPidInput(builder, sequence + 17, pidId, invalidPid, placeholder, getPid, setPid);
            }
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Builds a checkbox and its label inside a column div. Every pair checkbox shares the name
        /// AudioSelection and the same invalid class, so a no-pair or too-many-pairs flag
        /// highlights them together. lineBreak appends a &lt;br&gt; after the label.
        /// </summary>
        private void AddAudioPairCheckbox(RenderTreeBuilder builder, int sequence, string columnClass, string id, string label, bool lineBreak, bool isSelected, Action<bool> setSelected)
        {
            builder.OpenElement(sequence, "div");
            builder.AddAttribute(sequence + 1, "class", columnClass);
            builder.OpenElement(sequence + 2, "input");
            builder.AddAttribute(sequence + 3, "class", "form-check-input " + AudioInvalidClass);
            builder.AddAttribute(sequence + 4, "type", "checkbox");
            builder.AddAttribute(sequence + 5, "id", id);
            builder.AddAttribute(sequence + 6, "name", "AudioSelection");
            // Precedence groups this as AnalogAudioEnabled || IsAudioPCM || (MaxChannelCount &&
            // !isSelected). Analog or PCM audio locks every checkbox. Once MaxChannelCount is
            // true, only already selected pairs stay clickable, so they can be unticked but no new
            // pair can be added.
            builder.AddAttribute(sequence + 7, "disabled", DerivedViewModel!.AnalogAudioEnabled || DerivedViewModel.IsAudioPCM || DerivedViewModel.MaxChannelCount && !isSelected);
            builder.AddAttribute(sequence + 8, "checked", BindConverter.FormatValue(isSelected));
            builder.AddAttribute(sequence + 9, "onchange", EventCallback.Factory.CreateBinder(this, setSelected, isSelected));
            builder.SetUpdatesAttributeName("checked");
            builder.CloseElement();
            builder.AddMarkupContent(sequence + 10, " ");
            // id and label are written into raw markup without HTML encoding. Callers pass literal
            // ids and channel ranges such as "9-10".
            builder.AddMarkupContent(sequence + 11, $"<label class=\"form-check-label\" for=\"{id}\">{label}</label>" + (lineBreak ? "<br>" : string.Empty));
            builder.CloseElement();
        }

        /// <summary>
        /// Renders a numeric PID box bound to a uint through delegates over CustomPids. getPid is
        /// called twice: once for the shown value and once as the binder's current value. Binding
        /// on oninput writes each parsed keystroke straight to the settings, unlike the onchange
        /// binding on most other fields. Uses offsets 0 to 8, with offset 6 used only when a
        /// placeholder is given.
        /// </summary>
        private void AddPidInput(RenderTreeBuilder builder, int sequence, string id, InvalidPropertyForStreamers invalidPid, string? placeholder, Func<uint> getPid, Action<uint> setPid)
        {
            builder.OpenElement(sequence, "input");
            builder.AddAttribute(sequence + 1, "type", "number");
            builder.AddAttribute(sequence + 2, "id", id);
            builder.AddAttribute(sequence + 3, "min", "0");
            builder.AddAttribute(sequence + 4, "class", "form-control " + CheckIfInvalid(invalidPid));
            builder.AddAttribute(sequence + 5, "title", ToolTipIfInvalid(invalidPid, true));
            if (placeholder is not null)
            {
                builder.AddAttribute(sequence + 6, "placeholder", placeholder);
            }
            builder.AddAttribute(sequence + 7, "value", BindConverter.FormatValue<uint>(getPid(), CultureInfo.InvariantCulture));
            builder.AddAttribute(sequence + 8, "oninput", EventCallback.Factory.CreateBinder<uint>(this, setPid, getPid(), CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
        }

        /// <summary>
        /// Renders a checkbox row whose id also serves as its name and as the label's for target.
        /// isDisabled locks the box while still showing its current state. When tooltip is null,
        /// the info icon and offsets 17 to 21 are left out.
        /// </summary>
        private void AddOptionCheckbox(RenderTreeBuilder builder, int sequence, string rowClass, string id, bool isDisabled, bool isChecked, Action<bool> setChecked, string label, string? tooltip)
        {
            builder.OpenElement(sequence, "div");
            builder.AddAttribute(sequence + 1, "class", rowClass);
            builder.OpenElement(sequence + 2, "div");
            builder.AddAttribute(sequence + 3, "class", "col-xl-12");
            builder.OpenElement(sequence + 4, "input");
            builder.AddAttribute(sequence + 5, "class", "form-check-input");
            builder.AddAttribute(sequence + 6, "type", "checkbox");
            builder.AddAttribute(sequence + 7, "id", id);
            builder.AddAttribute(sequence + 8, "name", id);
            builder.AddAttribute(sequence + 9, "disabled", isDisabled);
            builder.AddAttribute(sequence + 10, "checked", BindConverter.FormatValue(isChecked));
            builder.AddAttribute(sequence + 11, "onchange", EventCallback.Factory.CreateBinder(this, setChecked, isChecked));
            builder.SetUpdatesAttributeName("checked");
            builder.CloseElement();
            builder.AddMarkupContent(sequence + 12, " ");
            builder.OpenElement(sequence + 13, "label");
            builder.AddAttribute(sequence + 14, "class", "form-check-label");
            builder.AddAttribute(sequence + 15, "for", id);
            builder.AddContent(sequence + 16, label);
            builder.CloseElement();
            if (tooltip is not null)
            {
                builder.AddMarkupContent(sequence + 17, " ");
                builder.OpenElement(sequence + 18, "i");
                builder.AddAttribute(sequence + 19, "class", "fa fa-info-circle");
                builder.AddAttribute(sequence + 20, "style", "margin-left: 2px;");
                builder.AddAttribute(sequence + 21, "title", tooltip);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Looks up a key in the shared localization service and casts the result to a plain
        /// string, which AddContent then HTML-encodes as text.
        /// </summary>
        private string SharedText(string key)
        {
            return (string)SharedLocalizer.GetLocalizedHtmlString(key);
        }

        /// <summary>
        /// Casts the view model's StreamerModule to a module with MPEG2TSSettings, so the PID
        /// delegates can reach Settings.CustomPids. Like any explicit reference cast, it throws
        /// InvalidCastException if the module is of another type.
        /// </summary>
        private QUALETRO.Types.ModuleBase<QUALETRO.Types.MPEG2TSSettings> TsModule => (QUALETRO.Types.ModuleBase<QUALETRO.Types.MPEG2TSSettings>)DerivedViewModel!.StreamerModule;

        /// <summary>
        /// Set by the parent component. The default false shows the transcoding input selector
        /// instead of the audio pairs and hides the stream options.
        /// </summary>
        [Parameter]
        public bool ShowAudioPairSelection { get; set; } = false;
        /// <summary>
        /// Adapts the RoutingScheme enum to the select's integer values. The getter casts the enum
        /// to int. The setter maps 0 to Unicast and every other value, not only 1, to Multicast.
        /// </summary>
        private int RoutingInt
        {
            get
            {
                return (int)DerivedViewModel!.RoutingScheme;
            }
            set
            {
                if (value == 0)
                {
                    DerivedViewModel!.RoutingScheme = QUALETRO.Types.RoutingScheme.Unicast;
                }
                else
                {
                    DerivedViewModel!.RoutingScheme = QUALETRO.Types.RoutingScheme.Multicast;
                }
            }
        }
        /// <summary>
        /// Uses the same two flags as the audio row tooltip. A new list is built on each read,
        /// which happens once per pair checkbox.
        /// </summary>
        private string AudioInvalidClass
        {
            get
            {
                return CheckIfInvalid(new List<InvalidPropertyForStreamers> { InvalidPropertyForStreamers.NoSelectedPair, InvalidPropertyForStreamers.TooManyAudioPairs });
            }
        }
        /// <summary>
        /// The getter finds SelectedTranscodingInput in TranscodingInputs by reference identity
        /// rather than equality, and returns 0 when no entry matches. For example, with three
        /// inputs and the second one selected, it returns 1. The setter indexes the list directly,
        /// so it expects a value from 0 to Count - 1, which is exactly the range of the option
        /// values.
        /// </summary>
        private int TranscodingSourceIndex
        {
            get
            {
                for (int i = 0; i < DerivedViewModel!.TranscodingInputs.Count; ++i)
                {
                    if (ReferenceEquals(DerivedViewModel.TranscodingInputs[i], DerivedViewModel.SelectedTranscodingInput))
                    {
                        return i;
                    }
                }
                return 0;
            }
            set
            {
                DerivedViewModel!.SelectedTranscodingInput = DerivedViewModel.TranscodingInputs[value];
            }
        }
        private bool TsOverRTP
        {
            get
            {
                return DerivedViewModel!.TsOverRTP;
            }
            set
            {
                DerivedViewModel!.TsOverRTP = value;
            }
        }
        /// <summary>
        /// Gives the label for a transcoding source: the FriendlyName of the stream base settings
        /// that StreamingProtocolSettingsBase finds for the module, or an empty string when none is
        /// found.
        /// </summary>
        private string FriendlyName(QUALETRO.Types.IModule streamer)
        {
            string name = string.Empty;
            var setting = QUALETRO.Types.StreamingProtocolSettingsBase.GetStreamBaseSettings(streamer);
            if (setting is not null)
            {
                name = setting.FriendlyName;
            }
            return name;
        }
        /// <summary>
        /// Assigning RoutingInt its own value sends the current scheme through the setter's mapping
        /// of 0 versus any other value. Analog or PCM audio then gets its pair selection and custom
        /// PIDs reset. Both steps run before the base initialization is awaited, and only when a
        /// view model is present.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            if (DerivedViewModel is not null)
            {
                RoutingInt = (int)DerivedViewModel.RoutingScheme;
                ResetAudioPairsSelection(DerivedViewModel.IsAudioPCM, DerivedViewModel.AnalogAudioEnabled);
            }
            await base.OnInitializedAsync();
        }
        /// <summary>
        /// Returns true only when both the view model and its StreamerModule are non-null, and
        /// false otherwise, which skips later re-renders. Blazor does not consult ShouldRender for
        /// the first render, so BuildRenderTree handles a null view model by itself.
        /// </summary>
        protected override bool ShouldRender()
        {
            if (DerivedViewModel is not null && DerivedViewModel.StreamerModule is not null)
            {
                return true;
            }
            if (DerivedViewModel is not null && DerivedViewModel.StreamerModule is not null && DerivedViewModel.StreamerModule.In is not null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tests one flag against the InvalidProperties bit set. It returns the is-invalid class
        /// when the flag is set and an empty string otherwise. A value with several bits counts
        /// only when all of them are set.
        /// </summary>
        private string CheckIfInvalid(InvalidPropertyForStreamers propertyToCheck)
        {
            string retVal = string.Empty;
            if ((DerivedViewModel!.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                retVal = "is-invalid";
            }
            return retVal;
        }
        /// <summary>
        /// Returns the localized message for a set flag, using the enum member's name as the key.
        /// The message comes from the shared service when isShared is true and from the page
        /// localizer otherwise. An unset flag gives an empty title.
        /// </summary>
        private string ToolTipIfInvalid(InvalidPropertyForStreamers propertyToCheck, bool isShared = false)
        {
            string retVal = string.Empty;
            if ((DerivedViewModel!.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                if (isShared)
                {
                    retVal = SharedLocalizer.GetLocalizedHtmlString(propertyToCheck.ToString());
                }
                else
                {
                    retVal = _localizer[propertyToCheck.ToString()];
                }
            }
            return retVal;
        }
        /// <summary>
        /// Returns is-invalid as soon as any listed flag is set. An empty list, or a list with no
        /// set flags, gives an empty string.
        /// </summary>
        private string CheckIfInvalid(List<InvalidPropertyForStreamers> propertyToCheckList)
        {
            string retVal = string.Empty;
            foreach (InvalidPropertyForStreamers invalidProperty in propertyToCheckList)
            {
                if ((DerivedViewModel!.InvalidProperties & invalidProperty) == invalidProperty)
                {
                    retVal = "is-invalid";
                    break;
                }
            }
            return retVal;
        }
        /// <summary>
        /// Reports only the first set flag in list order, then stops. BasePort_OutOfRange is the
        /// only key given format arguments, the view model's minimum and maximum base port, so its
        /// shared message can state the allowed range. With isShared false, the page localizer is
        /// used without arguments.
        /// </summary>
        private string ToolTipIfInvalid(List<InvalidPropertyForStreamers> propertyToCheckList, bool isShared = false)
        {
            string retVal = string.Empty;
            foreach (InvalidPropertyForStreamers propertyToCheck in propertyToCheckList)
            {
                if ((DerivedViewModel!.InvalidProperties & propertyToCheck) == propertyToCheck)
                {
                    if (isShared)
                    {
                        if (propertyToCheck == InvalidPropertyForStreamers.BasePort_OutOfRange)
                        {
                            retVal = SharedLocalizer.GetLocalizedHtmlString(propertyToCheck.ToString(), DerivedViewModel!.MinStreamingBasePort, DerivedViewModel!.MaxStreamingBasePort);
                            break;
                        }
                        retVal = SharedLocalizer.GetLocalizedHtmlString(propertyToCheck.ToString());
                        break;
                    }
                    retVal = _localizer[propertyToCheck.ToString()];
                    break;
                }

            }
            return retVal;
        }

        /// <summary>
        /// Acts only when analog audio or PCM is on. The | operator binds tighter than &amp;&amp;,
        /// so the test reads: view model non-null and (analog or PCM). It first resets TsModule's
        /// custom PIDs for that audio mode, then selects the first pair, plus the fifth when the
        /// audio is PCM with more than eight channels. For example, PCM with 16 channels selects
        /// pairs 1 and 5, while analog audio with 16 channels selects only pair 1. Other audio
        /// leaves the selection unchanged.
        /// </summary>
        private void ResetAudioPairsSelection(bool isAudioPCM, bool isAnalogAudioEnabled)
        {
            if (DerivedViewModel != null && isAnalogAudioEnabled | isAudioPCM)
            {
                bool isHighChannelCount = DerivedViewModel!.PCMChannelCount > 8;

                ((QUALETRO.Types.ModuleBase<QUALETRO.Types.MPEG2TSSettings>)DerivedViewModel.StreamerModule).Settings.CustomPids.ResetCustomPids(isAnalogAudioEnabled, isAudioPCM, isHighChannelCount);

                DerivedViewModel.FirstAudioPairSelected = true;
                DerivedViewModel.SecondAudioPairSelected = false;
                DerivedViewModel.ThirdAudioPairSelected = false;
                DerivedViewModel.FourthAudioPairSelected = false;
                DerivedViewModel.FifthAudioPairSelected = isHighChannelCount && isAudioPCM ? true : false;
                DerivedViewModel.SixthAudioPairSelected = false;
                DerivedViewModel.SeventhAudioPairSelected = false;
                DerivedViewModel.EightAudioPairSelected = false;
            }
        }

        /// <summary>
        /// Supplied by dependency injection. It provides the shared strings used by SharedText, the
        /// title heading and the shared validation tooltips.
        /// </summary>
        [Inject]
        private CommandCenter.Services.LocalizationService SharedLocalizer { get; set; }
        /// <summary>
        /// Holds the page-specific strings: the ancillary and SCTE-35 tooltips, the TS-over-RTP
        /// label and the validation messages requested with isShared false.
        /// </summary>
        [Inject]
        IStringLocalizer<StreamerMPEG2> _localizer { get; set; }
    }
}
