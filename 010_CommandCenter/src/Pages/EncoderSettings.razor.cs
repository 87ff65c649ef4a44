/*
 * Renders the encoder settings page as a hand-built Blazor render tree over the EncoderViewModel
 * supplied by SettingsBaseView. A video panel or an audio panel is shown depending on whether the
 * current URI contains "Audio". BuildRenderTree composes rows through small helpers (label,
 * heading, checkbox, select, number input), and each helper opens a render region so its inner
 * sequence numbers can start at 0 without clashing with the caller's. Select boxes bind to private
 * int properties that translate between an option value and a view model field: either a position
 * in one of the Available... lists or an enum's integer value. Every input's change callback
 * writes straight back into the view model. Invalid and warning flag sets on the view model are
 * turned into Bootstrap classes and localized tooltips, and rendering stays off until both the
 * view model and its EncoderModule exist.
 */
using CommandCenter.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using QUALETRO.Types;
using AVCombination = QUALETRO.Types.AVCombination;
using EncoderViewModel = CommandCenter.ViewModels.EncoderViewModel;
using InvalidPropertyForEncoder = CommandCenter.ViewModels.InvalidPropertyForEncoder;
using WarningPropertyForEncoder = CommandCenter.ViewModels.WarningPropertyForEncoder;

namespace CommandCenter.Pages
{
	/// <summary>
	/// Page component bound to EncoderViewModel through the base view's DerivedViewModel. Nearly
	/// every member below reads or writes that view model, so the rendering helpers and index
	/// properties must only run once it has been assigned.
	/// </summary>
	public class EncoderSettings : SettingsBaseView<EncoderViewModel>, IDisposable
	{
        /// <summary>
        /// Bootstrap row classes shared by most rows, including every row built by AddSelectRow and
        /// AddNumberRow; checkbox rows receive their row class from the caller instead.
        /// </summary>
        private const string RowClass = "row align-items-center mt-1 mb-1";

        /// <summary>
        /// Supplies keys shared with other pages, such as Video, Audio, FrameSize and the enum
        /// option texts, through GetLocalizedHtmlString.
        /// </summary>
        [Inject]
        private LocalizationService SharedLocalizer { get; set; } = null!;

        /// <summary>
        /// Page-specific strings. The indexer returns a LocalizedString, which converts implicitly
        /// to the string the helpers take, and the overload with arguments fills placeholders in
        /// the resource text.
        /// </summary>
        [Inject]
        private IStringLocalizer<Encoder> localizer { get; set; } = null!;

        /// <summary>
        /// Read on every render: Uri picks the video or audio panel and the highlighted tab, and
        /// BaseUri prefixes the tab links.
        /// </summary>
        [Inject]
        private NavigationManager navigator { get; set; } = null!;

		/// <summary>
		///     Initializes the variables bound to the UI
		/// </summary>
        protected override async Task OnInitializedAsync()
        {
            // Skipped entirely while no view model is assigned. Otherwise the current usage
            // position is looked up and the warning flags are refreshed before the first render,
            // so the CheckIfWarning calls in BuildRenderTree see current WarningProperties.
            if (DerivedViewModel != null)
            {
                // ContentTypeUsage
                for (var i = 0; i < DerivedViewModel.AvailableContentTypeUsages.Count; i++)
                {
                    // Scans the whole list without stopping, so if an entry appears twice, the
                    // last matching position is the one assigned.
                    if (DerivedViewModel.AvailableContentTypeUsages[i] == DerivedViewModel.ContentTypesUsage)
                    {
                        ContentUsageIndex = i;
                    }
                }

                // Refresh warnings
                DerivedViewModel.RefreshHasWarningProperties();
            }

            // Base initialization runs after the lookup and the refresh, and it runs whether or
            // not the view model exists.
            await base.OnInitializedAsync();
        }

        /// <summary>
        /// Rendering is skipped until the view model and its encoder module exist. The first render
        /// ignores this, so BuildRenderTree repeats the check before HaveAudioSource dereferences them.
        /// </summary>
        protected override bool ShouldRender()
        {
            return DerivedViewModel != null && DerivedViewModel.EncoderModule != null;
        }

        #region Rendering

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Returning here leaves the tree empty, so nothing shows until a later render finds
            // both objects present.
            if (DerivedViewModel == null || DerivedViewModel.EncoderModule == null)
            {
                return;
            }

            // These two flags disable whichever side the chosen content usage excludes: audio-only
            // disables every video control, and video-only disables every audio control, including
            // the PCM channel select.
            var isAudioOnly = DerivedViewModel.ContentTypesUsage == AVCombination.Audio;
            var isVideoOnly = DerivedViewModel.ContentTypesUsage == AVCombination.Video;
            // Frame size, scaling, pivot and flip share this flag. They are editable only when
            // ForceSize is checked and the usage is not audio-only.
            var frameSettingsDisabled = !DerivedViewModel.UseFrameSize || isAudioOnly;

            // Sequence numbers here are fixed literals so Blazor's diff can match frames across
            // renders. Each helper call takes one number and numbers its own frames inside a
            // region.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid maxWidthPanel");

            // Title
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", RowClass);
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "col-xl-12 pt-2");
            builder.OpenElement(6, "h2");
            builder.AddContent(7, localizer["Encoding"]);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Content type usage
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", RowClass);
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "col-xl-4");
            builder.OpenElement(12, "strong");
            builder.AddContent(13, localizer["Include"]);
            builder.CloseElement();
            builder.CloseElement();
            // Uses oninput, so the usage changes as soon as an option is picked, and the next
            // render re-evaluates isAudioOnly and isVideoOnly. Option values are list positions
            // from IndexedOptions, matching what ContentUsageIndex reads and writes.
            AddSelectColumn(builder, 14, "form-select", null, "ContentUsage", "listbox", false, ContentUsageIndex, value => ContentUsageIndex = value,
                IndexedOptions(DerivedViewModel.AvailableContentTypeUsages.Count, i => localizer[DerivedViewModel.AvailableContentTypeUsages[i].ToString()]),
                "oninput");
            builder.CloseElement();

            // Video / audio tabs
            builder.OpenElement(15, "ul");
            builder.AddAttribute(16, "class", "nav nav-tabs mt-2");
            // The video tab gets its active class from IsVideoActiveOrDefault, so it stays
            // highlighted on any URI without "Audio". The audio tab relies on NavLink's own
            // matching, where Match All requires the whole URL to equal its href.
            AddNavTab(builder, 17, IsVideoActiveOrDefault(), "edge/Encode/Video", SharedLocalizer.GetLocalizedHtmlString("Video"), null);
            AddNavTab(builder, 18, "nav-link", "edge/Encode/Audio", SharedLocalizer.GetLocalizedHtmlString("Audio"), NavLinkMatch.All);
            builder.CloseElement();
            builder.AddMarkupContent(19, "<br>");

            // Case-sensitive substring test on the full URI, the same test IsVideoActiveOrDefault
            // uses, so the highlighted tab and the panel shown always agree.
            if (!navigator.Uri.Contains("Audio"))
            {
                // Toggling ForceSize writes UseFrameSize. On the next render this enables or
                // disables the frame size, scaling, pivot and flip controls through
                // frameSettingsDisabled.
                AddCheckBoxRow(builder, 20, RowClass, "ForceSize", isAudioOnly, DerivedViewModel.UseFrameSize,
                    value => DerivedViewModel.UseFrameSize = value, localizer["ForceEncoding"], true);

                // Frame size
                builder.OpenElement(21, "div");
                builder.AddAttribute(22, "class", RowClass);
                AddLabelColumn(builder, 23, SharedLocalizer.GetLocalizedHtmlString("FrameSize"));
                builder.OpenElement(24, "div");
                builder.AddAttribute(25, "class", "col-xl-8");
                builder.OpenElement(26, "div");
                builder.AddAttribute(27, "class", "input-group");
                // Width and height go through FrameSizeWidth and FrameSizeHeight, which each
                // rebuild the whole Size. Both inputs share the same min and max, but each uses
                // its own increment as its step.
                AddNumberInput(builder, 28, CheckIfInvalid(InvalidPropertyForEncoder.FrameWidth), ToolTipIfInvalid(InvalidPropertyForEncoder.FrameWidth),
                    DerivedViewModel.MinFrameSize, DerivedViewModel.MaxFrameSize, DerivedViewModel.FrameWidthIncrement, null,
                    frameSettingsDisabled, FrameSizeWidth, value => FrameSizeWidth = value);
                builder.AddMarkupContent(29, "<span class=\"input-group-text\">x</span>");
                AddNumberInput(builder, 30, CheckIfInvalid(InvalidPropertyForEncoder.FrameHeight), ToolTipIfInvalid(InvalidPropertyForEncoder.FrameHeight),
                    DerivedViewModel.MinFrameSize, DerivedViewModel.MaxFrameSize, DerivedViewModel.FrameHeightIncrement, null,
                    frameSettingsDisabled, FrameSizeHeight, value => FrameSizeHeight = value);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                // SharedEnumOptions pairs each literal value with a text key from ScalingEnum0 to
                // ScalingEnum4. The select's value is ScalingIndex, the integer of the Scaling
                // enum, so each literal must equal an enum integer for its option to show as
                // selected.
                AddSelectRow(builder, 31, SharedLocalizer.GetLocalizedHtmlString("Scaling"), "form-select", null, "ScalingType", "listbox1",
                    frameSettingsDisabled, ScalingIndex, value => ScalingIndex = value,
                    SharedEnumOptions("ScalingEnum", "0", "1", "2", "3", "4"));

                // Option values here are 0, 90, 180 and 270, while the texts come from PivotEnum0
                // to PivotEnum3. For example, choosing the 90 option sets Pivot to (Pivot)90
                // through PivotIndex.
                AddSelectRow(builder, 32, SharedLocalizer.GetLocalizedHtmlString("Pivot"), "form-select", null, "Pivot", "listbox2",
                    frameSettingsDisabled, PivotIndex, value => PivotIndex = value,
                    SharedEnumOptions("PivotEnum", "0", "90", "180", "270"));

                AddSelectRow(builder, 33, SharedLocalizer.GetLocalizedHtmlString("Flip"), "form-select", null, "Flip", "listbox3",
                    frameSettingsDisabled, FlipIndex, value => FlipIndex = value,
                    SharedEnumOptions("FlipEnum", "0", "1", "2", "3"));

                // Uses a larger top margin than RowClass to set the pixel format group apart.
                AddCheckBoxRow(builder, 34, "row align-items-center mt-3 mb-1", "ForcePixelFormat", isAudioOnly, DerivedViewModel.UsePixelFormat,
                    value => DerivedViewModel.UsePixelFormat = value, localizer["ForcePixelFormat"], true);

                // The class and the tooltip each join a warning part and an invalid part with a
                // space, so either, both or neither can apply. The warning text comes from the
                // shared localizer because isShared is true.
                AddSelectRow(builder, 35, SharedLocalizer.GetLocalizedHtmlString("PixelFormat"),
                    "form-select " + CheckIfWarning(WarningPropertyForEncoder.PixelFormat_SubOptimal) + " " + CheckIfInvalid(InvalidPropertyForEncoder.PixelFormat),
                    ToolTipIfWarning(WarningPropertyForEncoder.PixelFormat_SubOptimal, true) + " " + ToolTipIfInvalid(InvalidPropertyForEncoder.PixelFormat),
                    "PixelFormat", "listbox4", !DerivedViewModel.UsePixelFormat || isAudioOnly, PixelFormatIndex, value => PixelFormatIndex = value,
                    IndexedOptions(DerivedViewModel.AvailablePixelFormats.Count, i => SharedLocalizer.GetLocalizedHtmlString(DerivedViewModel.AvailablePixelFormats[i].ToString())));

                // Either profile flag marks the select invalid. When both flags are set, the
                // tooltip shows the VideoProfile message, because the list is searched in order.
                var profileProperties = new List<InvalidPropertyForEncoder>
                {
                    InvalidPropertyForEncoder.VideoProfile,
                    InvalidPropertyForEncoder.VideoProfileInterlace
                };
                // ProfileIndex casts the enum to int while the options are list positions, so each
                // entry in AvailableVideoEncodingProfiles must sit at the position equal to its
                // enum value.
                AddSelectRow(builder, 36, localizer["EncodingProfile"], "form-select " + CheckIfInvalid(profileProperties), ToolTipIfInvalid(profileProperties),
                    "EncodingProfile", "listbox5", isAudioOnly, ProfileIndex, value => ProfileIndex = value,
                    IndexedOptions(DerivedViewModel.AvailableVideoEncodingProfiles.Count, i => localizer[DerivedViewModel.AvailableVideoEncodingProfiles[i].ToString()]),
                    "oninput");

                // Order sets tooltip priority: with both OutOfRange and OverMaxBitrate set, only
                // the OutOfRange message is shown.
                var targetBitrateProperties = new List<InvalidPropertyForEncoder>
                {
                    InvalidPropertyForEncoder.VideoTargetBitrate_OutOfRange,
                    InvalidPropertyForEncoder.VideoTargetBitrate_OverMaxBitrate,
                    InvalidPropertyForEncoder.VideoTargetBitrate_CBRUnderMinBitrate
                };
                // Bitrate is entered in Mb/s with a 0.1 step. AddNumberInput formats and parses it
                // with the invariant culture, so the decimal point is always a dot.
                AddNumberRow(builder, 37, localizer["TargetBitRate"], CheckIfInvalid(targetBitrateProperties), ToolTipIfInvalid(targetBitrateProperties),
                    DerivedViewModel.MinVideoEncoderBitrate, DerivedViewModel.MaxVideoEncoderBitrate, "0.1", "bitrate", isAudioOnly,
                    DerivedViewModel.VideoTargetBitrate, value => DerivedViewModel.VideoTargetBitrate = value, "Mb/s");

                // Option values 1 and 2 are matched against BitrateControlIndex, which is the enum
                // cast to int, so they must be the integer values of the two bitrate control
                // modes.
                AddSelectRow(builder, 38, localizer["BitRateControl"], "form-select", null, "networkInterfaceSelector", "listbox6",
                    isAudioOnly, BitrateControlIndex, value => BitrateControlIndex = value,
                    new List<(string Value, string Text)>
                    {
                        ("1", localizer["BitratecontrolEnum0"]),
                        ("2", localizer["BitratecontrolEnum1"])
                    });

                // OverMaxBitrate appears in both the target list and the max list, so this
                // conflict marks both inputs.
                var maxBitrateProperties = new List<InvalidPropertyForEncoder>
                {
                    InvalidPropertyForEncoder.VideoMaxBitrate,
                    InvalidPropertyForEncoder.VideoTargetBitrate_OverMaxBitrate
                };
                // Max bitrate is locked when BitrateControl is CBR, and also for audio-only
                // content.
                AddNumberRow(builder, 39, localizer["MaxBitRate"], CheckIfInvalid(maxBitrateProperties), ToolTipIfInvalid(maxBitrateProperties),
                    DerivedViewModel.MinVideoEncoderBitrate, DerivedViewModel.MaxVideoEncoderBitrate, "0.1", "maxbitrate",
                    DerivedViewModel.BitrateControl == CommandCenter.ViewModels.BitrateControl.CBR || isAudioOnly,
                    DerivedViewModel.VideoMaxBitrate, value => DerivedViewModel.VideoMaxBitrate = value, "Mb/s");

                // Estimated H264 level
                builder.OpenElement(40, "div");
                builder.AddAttribute(41, "class", RowClass);
                builder.OpenElement(42, "div");
                // Read-only line showing the estimated level. The name of CurrentH264Level is used
                // as a localization key, and the H264Level flag adds the invalid class and a
                // tooltip.
                builder.AddAttribute(43, "class", "col-xl-12  " + CheckIfInvalid(InvalidPropertyForEncoder.H264Level));
                builder.AddAttribute(44, "title", ToolTipIfInvalid(InvalidPropertyForEncoder.H264Level));
                builder.AddContent(45, localizer["EstimatedH264"]);
                builder.AddContent(46, " ");
                builder.AddContent(47, localizer[DerivedViewModel.CurrentH264Level.ToString()]);
                builder.CloseElement();
                builder.CloseElement();

                AddHeadingRow(builder, 48, localizer["Quantization"]);

                // Quantization range
                builder.OpenElement(49, "div");
                builder.AddAttribute(50, "class", RowClass);
                builder.OpenElement(51, "div");
                builder.AddAttribute(52, "class", "col-xl-12");
                // RangeControl edits both ends of the quantizer range. Each Changed callback
                // writes one bound to the view model, and because this component is the receiver,
                // the page re-renders afterwards.
                builder.OpenComponent<RangeControl>(53);
                builder.AddAttribute(54, "IsDisabled", isAudioOnly);
                builder.AddAttribute(55, "ValueHigh", DerivedViewModel.QPMax);
                builder.AddAttribute(56, "ValueHighChanged", EventCallback.Factory.Create<int>(this, value => DerivedViewModel.QPMax = value));
                builder.AddAttribute(57, "ValueLow", DerivedViewModel.QPMin);
                builder.AddAttribute(58, "ValueLowChanged", EventCallback.Factory.Create<int>(this, value => DerivedViewModel.QPMin = value));
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();

                // Option values are positions in AvailableVideoEncodingModes, which
                // EncodingModeIndex translates to and from the mode.
                AddSelectRow(builder, 60, localizer["EncodingMode"], "form-select", null, "EncodingMode", "listbox7",
                    isAudioOnly, EncodingModeIndex, value => EncodingModeIndex = value,
                    IndexedOptions(DerivedViewModel.AvailableVideoEncodingModes.Count, i => localizer[DerivedViewModel.AvailableVideoEncodingModes[i].ToString()]));

                AddCheckBoxRow(builder, 61, RowClass, "ForceCAVLC", isAudioOnly, DerivedViewModel.ForceCAVLC,
                    value => DerivedViewModel.ForceCAVLC = value, localizer["ForceCAVLC"], true);

                AddHeadingRow(builder, 62, localizer["GOPTitle"]);

                // Carries both a warning state and an invalid state. Unlike the pixel format row,
                // its warning text comes from the page localizer.
                AddNumberRow(builder, 63, localizer["GOPLength"],
                    CheckIfWarning(WarningPropertyForEncoder.Fmp4_IFrameInterval_TooHigh) + " " + CheckIfInvalid(InvalidPropertyForEncoder.IFrameInterval),
                    ToolTipIfWarning(WarningPropertyForEncoder.Fmp4_IFrameInterval_TooHigh, false) + " " + ToolTipIfInvalid(InvalidPropertyForEncoder.IFrameInterval),
                    DerivedViewModel.MinGopLength, DerivedViewModel.MaxGopLength, null, "gopsize", isAudioOnly,
                    DerivedViewModel.IFrameInterval, value => DerivedViewModel.IFrameInterval = value, localizer["GopPicture"]);

                // P-frame spacing is editable only in IBP encoding mode. Picking any other mode in
                // EncodingMode disables this input on the next render.
                AddNumberRow(builder, 64, localizer["PFramesInsert"], CheckIfInvalid(InvalidPropertyForEncoder.PFrameInterval), ToolTipIfInvalid(InvalidPropertyForEncoder.PFrameInterval),
                    DerivedViewModel.MinPFrameInterval, DerivedViewModel.MaxPFrameInterval, null, "pframe",
                    DerivedViewModel.VideoEncodingMode != VideoEncodingMode.IBP || isAudioOnly,
                    DerivedViewModel.PFrameInterval, value => DerivedViewModel.PFrameInterval = value, SharedLocalizer.GetLocalizedHtmlString("Frame"));
            }
            else if (HaveAudioSource() && !DerivedViewModel.EnablePCMMode)
            {
                // This branch runs when the URI names the audio tab, the module has an audio
                // source and PCM mode is off. The min and max bitrates are passed to the tooltip
                // so the localized message can fill them in as placeholders.
                AddNumberRow(builder, 65, localizer["AudioBR"], CheckIfInvalid(InvalidPropertyForEncoder.AudioBitrate_OutOfRange),
                    ToolTipIfInvalid(InvalidPropertyForEncoder.AudioBitrate_OutOfRange, DerivedViewModel.MinAudioBitrate, DerivedViewModel.MaxAudioBitrate),
                    DerivedViewModel.MinAudioBitrate, DerivedViewModel.MaxAudioBitrate, null, "audiobitrate", isVideoOnly,
                    DerivedViewModel.AudioBitrate, value => DerivedViewModel.AudioBitrate = value, "kb/s");

                // Profile names are shown through ToString rather than a localized key. Validity
                // comes from CheckIfAudioValid and TooltipIfAudioInvalid instead of the flag sets.
                AddSelectRow(builder, 66, localizer["AACEncoder"], "form-select " + CheckIfAudioValid(), TooltipIfAudioInvalid(), "AudioProfile", "listbox8",
                    isVideoOnly, AudioProfileIndex, value => AudioProfileIndex = value,
                    IndexedOptions(DerivedViewModel.AvailableAudioProfiles.Count, i => DerivedViewModel.AvailableAudioProfiles[i].ToString()));

                AddSelectRow(builder, 67, localizer["AACQuality"], "form-select", null, "AudioQuality", "listbox9",
                    isVideoOnly, AudioQualityIndex, value => AudioQualityIndex = value,
                    IndexedOptions(DerivedViewModel.AvailableAudioQualities.Count, i => localizer[DerivedViewModel.AvailableAudioQualities[i].ToString()]));

                // Passing false for strongLabel renders this label as plain text, unlike the other
                // checkboxes.
                AddCheckBoxRow(builder, 68, RowClass, "UseTemporal", isVideoOnly, DerivedViewModel.UseAudioTemporalNoiseShaping,
                    value => DerivedViewModel.UseAudioTemporalNoiseShaping = value, localizer["UseTemporal"], false);

                AddSelectRow(builder, 69, localizer["AACFormat"], "form-select", null, "AudioFormat", "listbox10",
                    isVideoOnly, AudioFormatIndex, value => AudioFormatIndex = value,
                    IndexedOptions(DerivedViewModel.AvailableAudioStreamFormats.Count, i => localizer[DerivedViewModel.AvailableAudioStreamFormats[i].ToString()]));
            }
            else if (HaveAudioSource())
            {
                // In PCM mode only the channel count is shown. Each option's value and text are
                // the same count string, so the select's value is PCMPairCount itself rather than
                // a position: a count of 6 selects the third option, and picking 16 stores 16.
                AddSelectRow(builder, 70, "No of Audio Channels", "form-select " + CheckIfAudioValid(), TooltipIfAudioInvalid(), "AudioPairs", "listboxPairs",
                    isVideoOnly, DerivedViewModel.PCMPairCount, value => DerivedViewModel.PCMPairCount = value,
                    new[] { "2", "4", "6", "8", "16" }.Select(count => (count, count)));
            }
            else
            {
                // Reached on the audio tab when the encoder input has no audio source.
                builder.OpenElement(71, "div");
                builder.AddAttribute(72, "class", "row align-items-center text-center mx-auto col-8");
                builder.AddContent(73, localizer["NoAudioSource"]);
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        /// <summary>
        /// Renders one list item holding a NavLink. The region gives the inner frames their own
        /// sequence numbers from 0, so the two tabs can call this with sequences 17 and 18.
        /// </summary>
        private void AddNavTab(RenderTreeBuilder builder, int sequence, string cssClass, string path, string text, NavLinkMatch? match)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "li");
            builder.AddAttribute(1, "class", "nav-item");
            builder.OpenComponent<NavLink>(2);
            builder.AddAttribute(3, "class", cssClass);
            // The href is made absolute from BaseUri, and NavLink compares it with the current URI
            // to decide its active class.
            builder.AddAttribute(4, "href", GetAbsoluteURI(path));
            // Match is added only when a value is given, so the video tab keeps NavLink's default
            // matching.
            if (match.HasValue)
            {
                builder.AddAttribute(5, "Match", match.Value);
            }
            // The child content builder numbers its frames from 0, independently of the outer
            // builder.
            builder.AddAttribute(6, "ChildContent", (RenderFragment)(content =>
            {
                content.AddMarkupContent(0, "<span class=\"oi oi-home\" aria-hidden=\"true\"></span> ");
                content.AddContent(1, text);
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Left-hand label column used by the select rows, the number rows and the frame size row.
        /// </summary>
        private static void AddLabelColumn(RenderTreeBuilder builder, int sequence, string text)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-xl-4");
            builder.AddContent(2, text);
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Section heading row with a larger top margin than RowClass.
        /// </summary>
        private static void AddHeadingRow(RenderTreeBuilder builder, int sequence, string text)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row align-items-center mt-4 mb-1");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "col-xl-12");
            builder.OpenElement(4, "b");
            builder.AddContent(5, text);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Checkbox row bound to a bool. The id serves as both name and id, and the label's for
        /// attribute points to it, so clicking the label toggles the box; ids therefore have to
        /// differ between rows.
        /// </summary>
        private void AddCheckBoxRow(RenderTreeBuilder builder, int sequence, string rowClass, string id, bool disabled, bool value, Action<bool> setValue, string label, bool strongLabel)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", rowClass);
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "col-xl-12");
            builder.OpenElement(4, "input");
            builder.AddAttribute(5, "type", "checkbox");
            builder.AddAttribute(6, "name", id);
            builder.AddAttribute(7, "class", "clickable form-check-input");
            builder.AddAttribute(8, "id", id);
            // A false value leaves the disabled attribute off the element, so the checkbox is
            // enabled.
            builder.AddAttribute(9, "disabled", disabled);
            builder.AddAttribute(10, "checked", BindConverter.FormatValue(value));
            // The binder parses the change event back to bool and calls setValue. With this
            // component as receiver, the page re-renders afterwards, which is how dependent
            // controls get enabled or disabled.
            builder.AddAttribute(11, "onchange", EventCallback.Factory.CreateBinder(this, setValue, value));
            // Tells Blazor that onchange updates checked, so the diff treats the browser's checked
            // state as bound.
            builder.SetUpdatesAttributeName("checked");
            builder.CloseElement();
            builder.OpenElement(12, "label");
            builder.AddAttribute(13, "for", id);
            builder.AddAttribute(14, "class", "form-check-label");
            if (strongLabel)
            {
                builder.OpenElement(15, "strong");
                builder.AddContent(16, label);
                builder.CloseElement();
            }
            else
            {
                builder.AddContent(17, label);
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Label plus select row. eventName defaults to onchange, and callers pass oninput where
        /// the value should apply while the user is picking.
        /// </summary>
        private void AddSelectRow(RenderTreeBuilder builder, int sequence, string label, string cssClass, string? title, string name, string id, bool disabled,
            int value, Action<int> setValue, IEnumerable<(string Value, string Text)> options, string eventName = "onchange")
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", RowClass);
            AddLabelColumn(builder, 2, label);
            AddSelectColumn(builder, 3, cssClass, title, name, id, disabled, value, setValue, options, eventName);
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Builds the select itself. Its value attribute is the caller's int formatted as text, so
        /// it selects only an option whose Value string equals that number. The binder parses the
        /// chosen option's Value back to int for setValue.
        /// </summary>
        private void AddSelectColumn(RenderTreeBuilder builder, int sequence, string cssClass, string? title, string name, string id, bool disabled,
            int value, Action<int> setValue, IEnumerable<(string Value, string Text)> options, string eventName = "onchange")
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-xl-8");
            builder.OpenElement(2, "select");
            builder.AddAttribute(3, "class", cssClass);
            builder.AddAttribute(4, "title", title);
            builder.AddAttribute(5, "name", name);
            builder.AddAttribute(6, "id", id);
            builder.AddAttribute(7, "disabled", disabled);
            builder.AddAttribute(8, "value", BindConverter.FormatValue(value));
            builder.AddAttribute(9, eventName, EventCallback.Factory.CreateBinder(this, setValue, value));
            builder.SetUpdatesAttributeName("value");
            // Each option reuses sequences 10 to 12, as frames emitted in a loop do. The options
            // sequence is enumerated only here, so lazy iterators such as IndexedOptions run at
            // this point.
            foreach (var option in options)
            {
                builder.OpenElement(10, "option");
                builder.AddAttribute(11, "value", option.Value);
                builder.AddContent(12, option.Text);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// T is the view model's numeric type, and the binder parses the typed text back into it.
        /// </summary>
        private void AddNumberRow<T>(RenderTreeBuilder builder, int sequence, string label, string cssClass, string title, object min, object max, object? step,
            string id, bool disabled, T value, Action<T> setValue, string suffix)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", RowClass);
            AddLabelColumn(builder, 2, label);
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "col-xl-8");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "input-group");
            AddNumberInput(builder, 7, cssClass, title, min, max, step, id, disabled, value, setValue);
            builder.OpenElement(8, "span");
            builder.AddAttribute(9, "class", "input-group-text");
            builder.AddAttribute(10, "id", id);
            builder.AddContent(11, suffix);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// min, max and step are objects so callers can pass ints or decimals unchanged.
        /// </summary>
        private void AddNumberInput<T>(RenderTreeBuilder builder, int sequence, string cssClass, string title, object min, object max, object? step,
            string? id, bool disabled, T value, Action<T> setValue)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "class", "form-control " + cssClass);
            builder.AddAttribute(2, "title", title);
            builder.AddAttribute(3, "type", "number");
            builder.AddAttribute(4, "maxlength", "4");
            builder.AddAttribute(5, "size", "3");
            builder.AddAttribute(6, "min", min);
            builder.AddAttribute(7, "max", max);
            builder.AddAttribute(8, "step", step);
            builder.AddAttribute(9, "id", id);
            builder.AddAttribute(10, "disabled", disabled);
            // Formatting and parsing with the invariant culture keeps the dot decimal separator
            // that number inputs use, whatever the server culture. For example, 2.5 Mb/s renders
            // as "2.5" and parses back to 2.5.
            builder.AddAttribute(11, "value", BindConverter.FormatValue(value, CultureInfo.InvariantCulture));
            builder.AddAttribute(12, "onchange", EventCallback.Factory.CreateBinder(this, setValue, value, CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Yields option values "0", "1" and so on up to count minus 1, with text from the
        /// callback, matching the position-based index properties. A count of zero yields no
        /// options.
        /// </summary>
        private static IEnumerable<(string Value, string Text)> IndexedOptions(int count, Func<int, string> text)
        {
            for (var i = 0; i < count; i++)
            {
                yield return (i.ToString(CultureInfo.InvariantCulture), text(i));
            }
        }

        /// <summary>
        /// Each value is the caller's literal, and its text key is the prefix plus the option's
        /// position. For example, PivotEnum with "180" at position 2 gives the text key PivotEnum2.
        /// </summary>
        private IEnumerable<(string Value, string Text)> SharedEnumOptions(string prefix, params string[] values)
        {
            for (var i = 0; i < values.Length; i++)
            {
                yield return (values[i], SharedLocalizer.GetLocalizedHtmlString($"{prefix}{i}"));
            }
        }

        #endregion Rendering

        /// <summary>
        ///     Gets the content type usage index from the corresponding element in the available content types usage.
        /// </summary>
        /// <value>
        ///     The content usage index.
        /// </value>
        private int ContentUsageIndex
        {
            // Returns the first position whose entry equals ContentTypesUsage, or 0 when none
            // matches; the select then shows the first option without changing the view model.
            get
            {
                for (var i = 0; i < DerivedViewModel.AvailableContentTypeUsages.Count; i++)
				{
					if (DerivedViewModel.AvailableContentTypeUsages[i] == DerivedViewModel.ContentTypesUsage)
					{
						return i;
					}
				}

				return 0;
            }
            // value is a position produced by IndexedOptions and must lie within the list.
            set => DerivedViewModel.ContentTypesUsage = DerivedViewModel.AvailableContentTypeUsages[value];
        }

		/// <summary>
		/// Assigning a fresh Size that keeps the current height runs the view model's FrameSize
		/// setter, rather than changing the width in place.
		/// </summary>
		private int FrameSizeWidth
        {
            get => DerivedViewModel.FrameSize.Width;
            set => DerivedViewModel.FrameSize = new Size
			{ 
                Width = value, 
                Height = DerivedViewModel.FrameSize.Height
            };
        }

        /// <summary>
        /// Mirror of FrameSizeWidth, keeping the current width.
        /// </summary>
        private int FrameSizeHeight
        {
            get => DerivedViewModel.FrameSize.Height;
            set => DerivedViewModel.FrameSize = new Size
			{ 
                Width = DerivedViewModel.FrameSize.Width, 
                Height = value
            };
        }

        /// <summary>
        ///     Gets the scaling index from the <see cref="ScalingType"/>
        /// </summary>
        /// <value>
        ///     The scaling index.
        /// </value>
        private int ScalingIndex
        {
            // The index and the enum integer are the same number, so the option values must be the
            // enum's integer values.
            get => (int)DerivedViewModel.Scaling;
            set => DerivedViewModel.Scaling = (ScalingType)value;
        }

        /// <summary>
        ///     Gets the TransposePivot index from
        ///     <see cref="Pivot"/>
        /// </summary>
        /// <value>
        ///     The pivot index.
        /// </value>
        private int PivotIndex
        {
            get => (int)DerivedViewModel.Pivot;
            set => DerivedViewModel.Pivot = (Pivot)value;
        }

        /// <summary>
        ///     Gets the flip index from <see cref="Flip"/>
        /// </summary>
        /// <value>
        ///     The flip index.
        /// </value>
        private int FlipIndex
        {
            get => (int)DerivedViewModel.Flip;
            set => DerivedViewModel.Flip = (Flip)value;
        }

        /// <summary>
        ///     Gets the pixel format index from the corresponding element in the available list.
        /// </summary>
        /// <value>
        ///     The pixel format index.
        /// </value>
        private int PixelFormatIndex
        {
            // Linear search. For example, with available formats [A, B, C] and PixelFormat C the
            // index is 2; a format not in the list gives 0.
            get
			{
				for (var i = 0; i < DerivedViewModel.AvailablePixelFormats.Count; i++)
				{
					if (DerivedViewModel.AvailablePixelFormats[i] == DerivedViewModel.PixelFormat)
					{
						return i;
					}
				}

				return 0;
			}
            set => DerivedViewModel.PixelFormat = DerivedViewModel.AvailablePixelFormats[value];
        }

		/// <summary>
		///     Gets the profile index from <see cref="VideoEncodingProfile"/>
		/// </summary>
		/// <value>
		///     The profile index.
		/// </value>
		private int ProfileIndex
        {
            get => (int)DerivedViewModel.VideoProfile;
            set => DerivedViewModel.VideoProfile = (VideoEncodingProfile)value;
        }

        /// <summary>
        ///     Gets the bitrate control index.
        /// </summary>
        /// <value>
        ///     The bitrate control index.
        /// </value>
        private int BitrateControlIndex
        {
            // The option values are 1 and 2, so the index here is the enum's integer, not a list
            // position.
            get => (int)DerivedViewModel.BitrateControl;
            set => DerivedViewModel.BitrateControl = (CommandCenter.ViewModels.BitrateControl)value;
        }

        /// <summary>
        ///     Gets the encoder mode index.
        /// </summary>
        /// <value>
        ///     The encoder mode index.
        /// </value>
        private int EncodingModeIndex
        {
            get
			{
				for (var i = 0; i < DerivedViewModel.AvailableVideoEncodingModes.Count; i++)
				{
					if (DerivedViewModel.AvailableVideoEncodingModes[i] == DerivedViewModel.VideoEncodingMode)
					{
						return i;
					}
				}

				return 0;
			}
            // Picking a mode here also changes whether the P-frame input is enabled, since
            // BuildRenderTree checks for IBP.
            set => DerivedViewModel.VideoEncodingMode = DerivedViewModel.AvailableVideoEncodingModes[value];
        }

        /// <summary>
        ///     Gets the audio encoder profile index.
        /// </summary>
        /// <value>
        ///     The audio encoder profile index.
        /// </value>
        private int AudioProfileIndex
        {
            // Returns the first matching position, or 0 when AudioProfile is not in the list.
            get
			{
				for (var i = 0; i < DerivedViewModel.AvailableAudioProfiles.Count; i++)
				{
					if (DerivedViewModel.AvailableAudioProfiles[i] == DerivedViewModel.AudioProfile)
					{
						return i;
					}
				}

				return 0;
			}
            set => DerivedViewModel.AudioProfile = DerivedViewModel.AvailableAudioProfiles[value];
        }

        /// <summary>
        ///     Gets the audio encoder quality level index.
        /// </summary>
        /// <value>
        ///     The audio encoder quality level index.
        /// </value>
        private int AudioQualityIndex
        {
            get
			{
				for (var i = 0; i < DerivedViewModel.AvailableAudioQualities.Count; i++)
				{
					if (DerivedViewModel.AvailableAudioQualities[i] == DerivedViewModel.AudioQualityLevel)
					{
						return i;
					}
				}

				return 0;
			}
            set => DerivedViewModel.AudioQualityLevel
                = DerivedViewModel.AvailableAudioQualities[value];
        }

        /// <summary>
        ///     Gets the audio stream format index.
        /// </summary>
        /// <value>
        ///     The audio stream format index.
        /// </value>
        private int AudioFormatIndex
        {
            get
			{
				for (var i = 0; i < DerivedViewModel.AvailableAudioStreamFormats.Count; i++)
				{
					if (DerivedViewModel.AvailableAudioStreamFormats[i] == DerivedViewModel.AudioStreamFormat)
					{
						return i;
					}
				}

				return 0;
			}
            set => DerivedViewModel.AudioStreamFormat = DerivedViewModel.AvailableAudioStreamFormats[value];
        }

        private string GetAbsoluteURI(string path)
        {
            // BaseUri ends with a slash, so paths are given without a leading one, as in
            // edge/Encode/Video.
            return navigator.BaseUri + path;
        }

        #region InvalidProperties

        /// <summary>
        /// Checks if the element with a corresponding attribute is invalid by checking if the view
        /// model has the flag set.
        /// </summary>
        /// <param name="propertyToCheck">   Name of the property to check. </param>
        /// <returns>
        ///     An empty string if no flags are set or
        ///     <value>"is-invalid"</value>
        ///     to mark it as invalid with bootstrap.
        /// </returns>
        private string CheckIfInvalid(InvalidPropertyForEncoder propertyToCheck)
        {
            var invalid = string.Empty;
            // The test requires every bit of propertyToCheck to be set. For a single flag, if
            // InvalidProperties holds FrameWidth and H264Level, then FrameWidth gives "is-invalid"
            // and FrameHeight gives an empty string.
            if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                invalid = "is-invalid";
            }
            return invalid;
        }

        /// <summary>
        /// Checks if the element with a corresponding attribute is invalid by checking if the view
        /// model has the flag set.
        /// </summary>
        /// <param name="propertyToCheck">   Name of the property to check. </param>
        /// <returns>
        /// An empty string if no flags are set or
        /// <value>Error Message</value>
        /// the tool tip to explain if invalid.
        /// </returns>
        private string ToolTipIfInvalid(InvalidPropertyForEncoder propertyToCheck, params object[] parameters)
        {
            var tooltip = string.Empty;
            if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                // The enum name is the resource key, and parameters fill its placeholders, as the
                // audio bitrate row does with its min and max.
                tooltip = localizer[$"{propertyToCheck}", parameters];
            }
            return tooltip;
        }

        /// <summary>
        /// This is for when we want to make sure at least 1 property is invalid in a list
        /// Checks if the element with any of the given attributes are invalid by checking if the view
        /// model has the flag set.
        /// </summary>
        /// <param name="propertyToCheckList">   The list properties to check. </param>
        /// <returns>
        /// An empty string if no flags are set or
        /// <value>"is-invalid"</value>
        /// to mark it as invalid with bootstrap.
        /// </returns>
        private string CheckIfInvalid(List<InvalidPropertyForEncoder> propertyToCheckList)
        {
            var invalid = string.Empty;
            // Stops at the first flag found; the class is the same whichever one matched.
            foreach (var propertyToCheck in propertyToCheckList)
            {
                if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
                {
                    invalid = "is-invalid";
                    break;
                }
            }
            return invalid;
        }

        /// <summary>
        /// This is for when we want to make sure at least 1 property is invalid in a list
        /// Checks if any of the given element with attributes are invalid by checking if the view
        /// model has the flag set. IF they do, then it will return the error message
        /// </summary>
        /// <param name="propertyToCheckList">   The list properties to check. </param>
        /// <returns>
        /// An empty string if no flags are set or
        /// <value>Error Message</value>
        /// the tool tip to explain if invalid.
        /// </returns>
        private string ToolTipIfInvalid(List<InvalidPropertyForEncoder> propertyToCheckList)
        {
            var tooltip = string.Empty;
            // Returns only the first matching message in list order, so the list order decides
            // which error is explained.
            foreach (var propertyToCheck in propertyToCheckList)
            {
                if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
                {
                    // This overload passes no format arguments to the message.
                    tooltip = localizer[$"{propertyToCheck}"];
                    break;
                }
            }
            return tooltip;
        }

        /// <summary>
        /// Checks if the element with a corresponding attribute has a warning by checking if the view
        /// model has the flag set.
        /// </summary>
        /// <param name="propertyToCheck">   Name of the property to check. </param>
        /// <returns>
        /// An empty string if no flags are set or
        /// <value>"is-warning"</value>
        /// to mark the element with a warning color in bootstrap.
        /// </returns>
        private string CheckIfWarning(WarningPropertyForEncoder propertyToCheck)
        {
            var warning = string.Empty;
            // Same all-bits test as CheckIfInvalid, applied to WarningProperties.
            if ((DerivedViewModel.WarningProperties & propertyToCheck) == propertyToCheck)
            {
                warning = "is-warning";
            }
            return warning;
        }

        /// <summary>
        /// Checks if the element with a corresponding attribute has a warning by checking if the view
        /// model has the flag set.
        /// </summary>
        /// <param name="propertyToCheck">   Name of the property to check. </param>
        /// <returns>
        /// An empty string if no flags are set or
        /// <value>Warning Message</value>
        /// the tool tip to explain the warning.
        /// </returns>
        private string ToolTipIfWarning(WarningPropertyForEncoder propertyToCheck, bool isShared = false)
        {
            var tooltip = string.Empty;
            if ((DerivedViewModel.WarningProperties & propertyToCheck) == propertyToCheck)
            {
                // isShared selects the shared resource for warnings whose keys live there, such as
                // the pixel format warning.
                if (isShared)
                {
                    tooltip = SharedLocalizer.GetLocalizedHtmlString($"{propertyToCheck}");
                }
                else
                {
                    tooltip = localizer[$"{propertyToCheck}"];
                }
            }
            return tooltip;
        }

        private string CheckIfAudioValid()
        {
            var invalid = string.Empty;
            // Only an explicit false sets the warning class. The AAC profile select and the PCM
            // channel select both use this.
            if (DerivedViewModel.IsAudioProfileCompatibleWithInput == false)
            {
                invalid = "is-warning";
            }
            return invalid;
        }

        private string TooltipIfAudioInvalid()
        {
            var tooltip = string.Empty;
            if (DerivedViewModel.IsAudioProfileCompatibleWithInput == false)
            {
                // CompatibleAudioBitrate is formatted with ToString and passed as the message's
                // placeholder argument.
                tooltip = localizer["AudioProfileInvalid", DerivedViewModel.CompatibleAudioBitrate.ToString()];
            }
            return tooltip;
        }

        #endregion InvalidProperties

		#region UISetup

		/// <summary>
		/// Returns the class for the video tab: plain nav-link on any URI containing "Audio",
		/// otherwise nav-link active, so the video tab is highlighted on every other URI.
		/// </summary>
		private string IsVideoActiveOrDefault()
        {
            var activeSetting = string.Format("nav-link");

            if (navigator.Uri.Contains("Audio"))
            {
                // it contains audio (highlight audio)
                return activeSetting;
            }
            
            // default to video
            activeSetting = string.Format("nav-link active");
            return activeSetting;
        }

        #endregion UISetup

        #region AudioChecks

        private bool HaveAudioSource()
        {
            // The module's In is cast with as to AVProcessor and its Ins are scanned; Any stops at
            // the first AudioProcessorSource found.
            var avProcessor = DerivedViewModel.EncoderModule.In as AVProcessor;
            var audioSources = avProcessor.Ins.Where(m => m is AudioProcessorSource);
            return audioSources.Any();
        }

        #endregion AudioChecks
    }
}
