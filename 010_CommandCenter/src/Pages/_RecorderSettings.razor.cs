/*
 * Renders the recorder settings panel by hand with a RenderTreeBuilder and binds each control to
 * the recorder view model held in DerivedViewModel. Private properties convert between view model
 * values and what the HTML controls hold: a bool for the start action, list indexes for the file
 * format select, and local DateTime copies for the two schedule inputs. Validation runs the other
 * way: the CheckIf and ToolTipIf helpers read the view model's InvalidProperties and
 * WarningProperties flags and turn set flags into a CSS class and a localized tooltip. Destination
 * clicks go through SelectRecordDestination and EjectDevice, which look a destination up by Id.
 * OnInitialized seeds the local time fields that the datetime inputs show.
 */
using CommandCenter.Data;
using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using QUALETRO.Types;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace CommandCenter.Pages;

public class RecorderSettings : SettingsBaseView<RecorderViewModel>, IDisposable
{
    /// <summary>
    /// Captions of this many characters or more are shortened in the destination button: the first
    /// 23 characters are kept and "..." is appended, so a shortened caption is 26 characters long.
    /// </summary>
    private const int MaxRecordDestinationLength = 26;

    /// <summary>
    /// Used only by EjectDevice, to eject a removable storage device by its Id.
    /// </summary>
    [Inject]
    private IDeviceService deviceService { get; set; }

    /// <summary>
    /// Page localizer, keyed by label names and also by the enum names of invalid flags, warning
    /// flags and file formats.
    /// </summary>
    [Inject]
    private Microsoft.Extensions.Localization.IStringLocalizer<Recorder> localizer { get; set; }
    /// <summary>
    /// Consulted only when a tooltip helper gets isShared set to true; the flag name is then looked
    /// up with GetLocalizedHtmlString.
    /// </summary>
    [Inject]
    private LocalizationService SharedLocalizer { get; set; }

    /// <summary>
    /// Converts between the title switch, which needs a bool, and the view model's UserAction.
    /// </summary>
    private bool IsEnabled
    {
        get
        {
            // True only for UserAction.Start. Unchecking always writes Idle, which replaces any
            // other action that was set before.
            if (DerivedViewModel.UserAction != UserAction.Start)
                return false;
            return true;
        }
        set
        {
            // Checking requests Start and unchecking writes Stop, so on the next render the getter
            // reads the switch as off.
            if (value)
                DerivedViewModel.UserAction = UserAction.Start;
            else
                DerivedViewModel.UserAction = UserAction.Stop;
        }
    }

    /// <summary>
    /// Maps RecordedFileFormat to its position in AvailableRecordingFileFormats, because the
    /// select's options carry indexes rather than format values.
    /// </summary>
    private int FileFormatIndex
    {
        get
        {
            for (int i = 0; i < DerivedViewModel.AvailableRecordingFileFormats.Count; ++i)
            {
                if (DerivedViewModel.AvailableRecordingFileFormats[i] == DerivedViewModel.RecordedFileFormat)
                    return i;
            }
            // A format missing from the list reports index 0, so the select shows the first format
            // and the MP4 fragmentation checkbox counts as enabled.
            return 0;
        }
        set
        {
            // The options rendered in BuildRenderTree carry indexes 0 to Count-1 of this same
            // list, and the chosen index is turned back into a format here.
            DerivedViewModel.RecordedFileFormat = DerivedViewModel.AvailableRecordingFileFormats[value];
        }
    }

    /// <summary>
    /// Passes straight through to Fmp4Requested, giving the checkbox binder a bool property to read
    /// and write.
    /// </summary>
    private bool MP4FileFragmentation
    {
        get
        {
            return DerivedViewModel.Fmp4Requested;
        }
        set
        {
            DerivedViewModel.Fmp4Requested = value;
        }
    }

    /// <summary>
    /// Same index mapping for destinations, except that -1 means CurrentRecordingDestination is
    /// null or not in the list.
    /// </summary>
    private int DestinationIndex
    {
        get
        {
            for (int i = 0; i < DerivedViewModel.AvailableRecordingDestinations.Count; ++i)
            {
                if (DerivedViewModel.AvailableRecordingDestinations[i] == DerivedViewModel.CurrentRecordingDestination)
                    return i;
            }
            return -1;
        }
        set
        {
            // value must be a valid index into AvailableRecordingDestinations.
            DerivedViewModel.CurrentRecordingDestination = DerivedViewModel.AvailableRecordingDestinations[value];
        }
    }

    /// <summary>
    /// Later re-renders are skipped until both the view model and its RecorderModule exist. Blazor
    /// does not call ShouldRender for the first render, so BuildRenderTree can still run with a
    /// null view model.
    /// </summary>
    protected override bool ShouldRender() => DerivedViewModel != null && DerivedViewModel.RecorderModule != null;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Covers that first render: only a placeholder is emitted, and the rest of the tree, which
        // reads DerivedViewModel throughout, is skipped.
        if (DerivedViewModel == null)
        {
            builder.AddMarkupContent(255, "<span>Loading...</span>");
            return;
        }

        // Network destinations show their Id alone. Any other type gets a USB prefix plus its
        // label: Id sdb1 with label DATA gives (USB)sdb1(DATA).
        string DestinationLabel(RecorderDestination destination) =>
            destination.Type == StorageType.Network
                ? destination.Id
                : "(USB)" + destination.Id + "(" + destination.Label + ")";

        // Emits one numeric input plus its unit label and uses sequence numbers sequence through
        // sequence+10. Callers space their calls 12 apart (90, 102, 114) so the three parts never
        // share a sequence number, which Blazor's diffing relies on.
        void AddDurationPart(int sequence, string id, string max, int value, Action<int> setter, string unit)
        {
            builder.OpenElement(sequence, "input");
            builder.AddAttribute(sequence + 1, "class", "form-control");
            builder.AddAttribute(sequence + 2, "type", "number");
            builder.AddAttribute(sequence + 3, "maxlength", "4");
            builder.AddAttribute(sequence + 4, "size", "3");
            builder.AddAttribute(sequence + 5, "min", "0");
            builder.AddAttribute(sequence + 6, "max", max);
            builder.AddAttribute(sequence + 7, "id", id);
            builder.AddAttribute(sequence + 8, "value", BindConverter.FormatValue(value, CultureInfo.InvariantCulture));
            // The binder parses the typed text with the invariant culture and passes the int to
            // setter, which writes one part of MaxFileDuration.
            builder.AddAttribute(sequence + 9, "onchange", EventCallback.Factory.CreateBinder(this, setter, value, CultureInfo.InvariantCulture));
            // Names value as the attribute this event updates, which is what @bind compiles to, so
            // the renderer treats the browser-edited value and the model as one binding.
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.AddMarkupContent(sequence + 10, "<span class=\"input-group-text\" id=\"" + id + "\">" + unit + "</span>");
        }

        // Each literal sequence number marks one position in this method for diffing. A new
        // element needs a number not used elsewhere here; the numbers need not be consecutive.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "container-fluid maxWidthPanel");

        // Title with the recording switch
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "row align-items-center mt-1 mb-1");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "col-xl-12");
        builder.OpenElement(6, "h2");
        builder.OpenElement(7, "span");
        builder.AddAttribute(8, "class", "align-middle pt-2 d-inline-block");
        builder.AddContent(9, localizer["Recording"].Value);
        builder.CloseElement();
        builder.AddContent(10, " ");
        builder.OpenElement(11, "span");
        builder.AddAttribute(12, "class", "form-check-inline form-switch align-middle");
        builder.OpenElement(13, "input");
        builder.AddAttribute(14, "type", "checkbox");
        builder.AddAttribute(15, "name", "IsEnabled");
        builder.AddAttribute(16, "class", "clickable form-check-input");
        builder.AddAttribute(17, "id", "IsEnabled");
        // The manual switch is locked while recording is scheduled, and the info icon below
        // describes the schedule state in that case.
        builder.AddAttribute(18, "disabled", DerivedViewModel.IsRecordingScheduled);
        builder.AddAttribute(19, "checked", BindConverter.FormatValue(IsEnabled));
        // The binder receives the switch's current state and sends the new state through the
        // IsEnabled setter, which turns it into a UserAction.
        builder.AddAttribute(20, "onchange", EventCallback.Factory.CreateBinder(this, (bool value) => IsEnabled = value, IsEnabled));
        builder.SetUpdatesAttributeName("checked");
        builder.CloseElement();
        builder.CloseElement();
        builder.AddContent(21, " ");
        builder.OpenElement(22, "img");
        builder.AddAttribute(23, "src", "/edge/img/info-circle-fill.svg");
        // Shown only when IsScheduled and IsRecordingScheduled are both true. GetInfoToolTip
        // chooses its text.
        builder.AddAttribute(24, "hidden", !DerivedViewModel.IsScheduled || !DerivedViewModel.IsRecordingScheduled);
        builder.AddAttribute(25, "title", GetInfoToolTip());
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // HasFlag tests whether the PCM incompatibility bit is among the view model's invalid
        // flags. The banner is fixed markup.
        if (DerivedViewModel.InvalidProperties.HasFlag(InvalidPropertyForRecorder.RecoderIncompatibleWithPCMAudio))
        {
            builder.AddMarkupContent(26, "<div class=\"row align-items-center mt-1 mb-3\"><div class=\"col-xl-12\"><span class=\"text-invalid\">Audio capture PCM mode is incompatible with recorders</span></div></div>");
        }

        // File name prefix
        var fileNamePrefixChecks = new List<InvalidPropertyForRecorder> { InvalidPropertyForRecorder.FileNamePrefix_InvalidChar, InvalidPropertyForRecorder.FileNamePrefix_TooLong };
        builder.OpenElement(27, "div");
        builder.AddAttribute(28, "class", "row align-items-center mt-1 mb-1");
        builder.OpenElement(29, "div");
        builder.AddAttribute(30, "class", "col-xl-4");
        builder.AddContent(31, localizer["FileNamePrefix"].Value);
        builder.CloseElement();
        builder.OpenElement(33, "div");
        builder.AddAttribute(34, "class", "col-xl-8");
        builder.OpenElement(35, "input");
        // Either prefix problem marks the field invalid. The tooltip shows only the first set flag
        // in list order, so InvalidChar wins over TooLong when both are set.
        builder.AddAttribute(36, "class", "form-control " + CheckIfInvalid(fileNamePrefixChecks));
        builder.AddAttribute(37, "title", ToolTipIfInvalid(fileNamePrefixChecks));
        builder.AddAttribute(38, "id", "FileNamePrefix");
        builder.AddAttribute(39, "value", BindConverter.FormatValue(DerivedViewModel.FileNamePrefix));
        // oninput, unlike onchange, writes the prefix to the view model on every keystroke, not
        // only when the field loses focus.
        builder.AddAttribute(40, "oninput", EventCallback.Factory.CreateBinder(this, (string value) => DerivedViewModel.FileNamePrefix = value, DerivedViewModel.FileNamePrefix));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // File format
        builder.OpenElement(42, "div");
        builder.AddAttribute(43, "class", "row align-items-center mt-1 mb-1");
        builder.OpenElement(44, "div");
        builder.AddAttribute(45, "class", "col-xl-4");
        builder.AddContent(46, localizer["FileFormat"].Value);
        builder.CloseElement();
        builder.OpenElement(48, "div");
        builder.AddAttribute(49, "class", "col-xl-8");
        builder.OpenElement(50, "select");
        builder.AddAttribute(51, "class", "form-select");
        builder.AddAttribute(52, "name", "ContentUsage");
        builder.AddAttribute(53, "id", "listbox");
        builder.AddAttribute(54, "value", BindConverter.FormatValue(FileFormatIndex));
        // The option values are list indexes; the binder parses the chosen one back to an int, and
        // FileFormatIndex converts it to a format.
        builder.AddAttribute(55, "oninput", EventCallback.Factory.CreateBinder(this, (int value) => FileFormatIndex = value, FileFormatIndex));
        builder.SetUpdatesAttributeName("value");
        for (int i = 0; i < DerivedViewModel.AvailableRecordingFileFormats.Count; ++i)
        {
            // Every option reuses sequence numbers 56 to 58, which is what Blazor expects for
            // elements emitted inside a loop.
            builder.OpenElement(56, "option");
            builder.AddAttribute(57, "value", i);
            // Option text is localized with the format value's enum name as the key.
            builder.AddContent(58, localizer[DerivedViewModel.AvailableRecordingFileFormats[i].ToString()].Value);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // MP4 fragmentation
        builder.OpenElement(60, "div");
        builder.AddAttribute(61, "class", "row align-items-center mt-1 mb-1");
        builder.OpenElement(62, "div");
        // Marked invalid when the view model flags the I-frame interval as too high for fragmented
        // MP4.
        builder.AddAttribute(63, "class", "col-xl-12  " + CheckIfInvalid(InvalidPropertyForRecorder.Fmp4_IFrameInterval_TooHigh));
        builder.AddAttribute(64, "title", ToolTipIfInvalid(InvalidPropertyForRecorder.Fmp4_IFrameInterval_TooHigh));
        builder.OpenElement(65, "input");
        builder.AddAttribute(66, "type", "checkbox");
        builder.AddAttribute(67, "name", "MP4FileFragmentation");
        builder.AddAttribute(68, "class", "clickable form-check-input");
        builder.AddAttribute(69, "id", "MP4FileFragmentation");
        // Fragmentation is editable only while the first format in AvailableRecordingFileFormats
        // is selected, or when the current format is not in the list, since FileFormatIndex then
        // reports 0.
        builder.AddAttribute(70, "disabled", FileFormatIndex != 0);
        builder.AddAttribute(71, "checked", BindConverter.FormatValue(MP4FileFragmentation));
        builder.AddAttribute(72, "onchange", EventCallback.Factory.CreateBinder(this, (bool value) => MP4FileFragmentation = value, MP4FileFragmentation));
        builder.SetUpdatesAttributeName("checked");
        builder.CloseElement();
        builder.AddContent(73, " ");
        builder.OpenElement(74, "label");
        builder.AddAttribute(75, "for", "MP4FileFragmentation");
        builder.AddAttribute(76, "class", "form-check-label");
        builder.AddContent(77, localizer["MP4FileFragmentation"].Value);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(78, "<div class=\"row align-items-center mt-1 mb-1 justify-content-end\"></div>");

        // Maximum file duration
        builder.OpenElement(79, "div");
        builder.AddAttribute(80, "class", "row align-items-center mt-1 mb-1");
        builder.OpenElement(81, "div");
        builder.AddAttribute(82, "class", "col-xxl-4");
        builder.AddContent(83, localizer["MaximumFileBlockDuration"].Value);
        builder.CloseElement();
        builder.OpenElement(85, "div");
        // One invalid flag covers all three duration parts, so the class and tooltip go on the
        // wrapping column rather than on each input.
        builder.AddAttribute(86, "class", "col-xxl-8 " + CheckIfInvalid(InvalidPropertyForRecorder.MaxFileDuration_InvalidDuration));
        builder.AddAttribute(87, "title", ToolTipIfInvalid(InvalidPropertyForRecorder.MaxFileDuration_InvalidDuration));
        builder.OpenElement(88, "div");
        builder.AddAttribute(89, "class", "input-group");
        // Hours allow up to 23 and minutes and seconds up to 59. Each part writes into
        // MaxFileDuration through its own setter.
        AddDurationPart(90, "maxfiledurationHours", "23", DerivedViewModel.MaxFileDuration.Hours, value => DerivedViewModel.MaxFileDuration.Hours = value, "h");
        AddDurationPart(102, "maxfiledurationMinutes", "59", DerivedViewModel.MaxFileDuration.Minutes, value => DerivedViewModel.MaxFileDuration.Minutes = value, "m");
        AddDurationPart(114, "maxfiledurationSeconds", "59", DerivedViewModel.MaxFileDuration.Seconds, value => DerivedViewModel.MaxFileDuration.Seconds = value, "s");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // Recording destination
        builder.OpenElement(127, "div");
        builder.AddAttribute(128, "class", "row align-items-center mt-1 mb-1");
        builder.OpenElement(129, "div");
        builder.AddAttribute(130, "class", "col-xl-4");
        builder.AddContent(131, localizer["RecordTo"].Value);
        builder.CloseElement();
        builder.OpenElement(133, "div");
        builder.AddAttribute(134, "class", "col-xl-8 btn-group");
        // Tooltip only: the first set path flag in list order supplies the message, and no
        // is-invalid class is added to this column.
        builder.AddAttribute(135, "title", ToolTipIfInvalid(new List<InvalidPropertyForRecorder> { InvalidPropertyForRecorder.RecordingPath_Empty, InvalidPropertyForRecorder.RecordingPath_InvalidChar, InvalidPropertyForRecorder.RecordingPath_InvalidPath }));
        var current = DerivedViewModel.CurrentRecordingDestination;
        // With no selected destination, an empty toggle button marked is-invalid is rendered. It
        // still opens the dropdown list below.
        if (current == null)
        {
            builder.AddMarkupContent(136, "<button type=\"button\" class=\"p-0 px-2 btn btn-sm btn-rounded dropdown-toggle bg-light is-invalid\" style=\"text-align:right\" data-bs-toggle=\"dropdown\" aria-expanded=\"false\"></button>");
        }
        else
        {
            string caption = DestinationLabel(current);
            // Example: a 30-character caption keeps its first 23 characters plus "...", 26 in all.
            // A caption of exactly 26 characters is also shortened.
            if (caption.Length >= MaxRecordDestinationLength)
                caption = caption.Substring(0, MaxRecordDestinationLength - 3) + "...";

            builder.OpenElement(137, "button");
            builder.AddAttribute(138, "type", "button");
            builder.AddAttribute(139, "class", "p-0 px-2 btn btn-sm btn-rounded dropdown-toggle bg-light");
            builder.AddAttribute(140, "data-bs-toggle", "dropdown");
            builder.AddAttribute(141, "aria-expanded", "false");
            builder.AddContent(142, caption);
            // A removable current destination gets an eject icon inside the button. Its handler
            // reads CurrentRecordingDestination when clicked, not when rendered.
            if (current.Type == StorageType.Removable)
            {
                builder.OpenElement(143, "img");
                builder.AddAttribute(144, "src", "edge/img/eject-fill.svg");
                builder.AddAttribute(145, "class", "dropdown-toggle");
                builder.AddAttribute(146, "data-bs-toggle", "dropdown");
                builder.AddAttribute(147, "aria-expanded", "false");
                builder.AddAttribute(148, "title", localizer["Eject"].Value);
                builder.AddAttribute(149, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => EjectDevice(DerivedViewModel.CurrentRecordingDestination.Id)));
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        builder.OpenElement(156, "ul");
        builder.AddAttribute(157, "class", "dropdown-menu");
        // Every available destination is listed, including the current one. Clicking an item
        // selects it by Id.
        foreach (var recordingDst in DerivedViewModel.AvailableRecordingDestinations)
        {
            string label = DestinationLabel(recordingDst);
            if (recordingDst.Type == StorageType.Removable)
            {
                builder.OpenElement(158, "li");
                builder.AddAttribute(159, "class", "btn-sm");
                builder.AddAttribute(160, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectRecordDestination(recordingDst.Id)));
                builder.AddContent(161, label);
                builder.AddContent(162, " ");
                builder.OpenElement(163, "img");
                builder.AddAttribute(164, "src", "edge/img/eject-fill.svg");
                builder.AddAttribute(165, "class", "dropdown-toggle");
                builder.AddAttribute(166, "data-bs-toggle", "dropdown");
                builder.AddAttribute(167, "aria-expanded", "false");
                builder.AddAttribute(168, "title", localizer["Eject"].Value);
                // Captures this loop item's Id; a foreach variable is new on each pass, so each
                // icon ejects its own device.
                builder.AddAttribute(169, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => EjectDevice(recordingDst.Id)));
                // Stops the eject click from bubbling up to the list item, whose own handler would
                // otherwise also select the device being ejected.
                builder.AddEventStopPropagationAttribute(170, "onclick", true);
                builder.CloseElement();
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(171, "li");
                builder.AddAttribute(172, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectRecordDestination(recordingDst.Id)));
                builder.AddContent(173, label);
                builder.CloseElement();
            }
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // Network shares
        builder.OpenElement(175, "div");
        builder.AddAttribute(176, "class", "row align-items-center mt-1 mb-1 justify-content-end");
        builder.OpenElement(177, "div");
        builder.AddAttribute(178, "class", "col-xl-8");
        // These two buttons open Bootstrap modals by element id through data-bs-toggle and
        // data-bs-target, with no C# handler involved.
        builder.OpenElement(179, "button");
        builder.AddAttribute(180, "id", "AddNetworkShared");
        builder.AddAttribute(181, "class", "btn btn-primary");
        builder.AddAttribute(182, "data-bs-toggle", "modal");
        builder.AddAttribute(183, "data-bs-target", "#NetworkShareAdd");
        builder.AddContent(184, localizer["AddNetworkSharedFolder"].Value);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(186, "div");
        builder.AddAttribute(187, "class", "row align-items-center mt-1 mb-1 justify-content-end");
        builder.OpenElement(188, "div");
        builder.AddAttribute(189, "class", "col-xl-8");
        builder.OpenElement(190, "button");
        builder.AddAttribute(191, "id", "ManageNetworkShared");
        builder.AddAttribute(192, "class", "btn btn-primary");
        builder.AddAttribute(193, "data-bs-toggle", "modal");
        builder.AddAttribute(194, "data-bs-target", "#NetworkShareList");
        builder.AddContent(195, localizer["ManageNetworkSharedFolders"].Value);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(197, "div");
        builder.AddAttribute(198, "class", "row align-items-center mt-1 mb-1 justify-content-end");
        builder.OpenElement(199, "div");
        builder.AddAttribute(200, "class", "col-xl-8");
        // Hosts the NetworkShareManager component with no parameters.
        builder.OpenComponent<NetworkShareManager>(201);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        // Scheduled recording
        builder.OpenElement(203, "div");
        builder.AddAttribute(204, "class", "row align-items-center mt-1 mb-1");
        builder.OpenElement(205, "div");
        builder.AddAttribute(206, "class", "col-xl-12");
        builder.OpenElement(207, "input");
        builder.AddAttribute(208, "type", "checkbox");
        builder.AddAttribute(209, "name", "ScheduledRecording");
        builder.AddAttribute(210, "class", "clickable form-check-input");
        builder.AddAttribute(211, "id", "ScheduledRecording");
        builder.AddAttribute(212, "checked", BindConverter.FormatValue(DerivedViewModel.IsRecordingScheduled));
        // Writes IsRecordingScheduled directly. The manual switch, the info icon and both time
        // inputs read it on the next render.
        builder.AddAttribute(213, "onchange", EventCallback.Factory.CreateBinder(this, (bool value) => DerivedViewModel.IsRecordingScheduled = value, DerivedViewModel.IsRecordingScheduled));
        builder.SetUpdatesAttributeName("checked");
        builder.CloseElement();
        builder.AddContent(214, " ");
        builder.OpenElement(215, "label");
        builder.AddAttribute(216, "for", "ScheduledRecording");
        builder.AddAttribute(217, "class", "form-check-label");
        builder.AddContent(218, localizer["ScheduledRecording"].Value);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // Start time
        builder.OpenElement(220, "div");
        builder.AddAttribute(221, "class", "row align-items-center mt-1 mb-1");
        builder.OpenElement(222, "div");
        builder.AddAttribute(223, "class", "col-xl-4");
        builder.AddContent(224, localizer["StartRecordingAt"].Value);
        builder.CloseElement();
        builder.OpenElement(226, "div");
        builder.AddAttribute(227, "class", "col-xl-8");
        // When StartRecordingTime is null the input is left out and the labelled row stays empty.
        if (DerivedViewModel.StartRecordingTime != null)
        {
            builder.OpenElement(228, "input");
            builder.AddAttribute(229, "type", "datetime-local");
            // A start time already passed is only a warning with its own class. A stop time before
            // the start time also marks this field invalid.
            builder.AddAttribute(230, "class", "form-control " + CheckIfWarning(WarningPropertyForRecorder.RecordingTime_StartTimePassed) + " " + CheckIfInvalid(InvalidPropertyForRecorder.RecordingTime_StopTimeBeforeStartTime));
            builder.AddAttribute(231, "title", ToolTipIfWarning(WarningPropertyForRecorder.RecordingTime_StartTimePassed) + " " + ToolTipIfInvalid(InvalidPropertyForRecorder.RecordingTime_StopTimeBeforeStartTime));
            builder.AddAttribute(232, "name", "StartRecordingAt");
            builder.AddAttribute(233, "id", "StartRecordingTime");
            builder.AddAttribute(234, "disabled", !DerivedViewModel.IsRecordingScheduled);
            builder.AddAttribute(235, "value", BindConverter.FormatValue(StartTime, "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
            // Binds through StartTime, not the view model, using the format yyyy-MM-ddTHH:mm:ss
            // with the invariant culture, which a datetime-local input accepts and returns.
            builder.AddAttribute(236, "onchange", EventCallback.Factory.CreateBinder(this, (System.DateTime value) => StartTime = value, StartTime, "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();

        // Stop time
        var stopTimeChecks = new List<InvalidPropertyForRecorder> { InvalidPropertyForRecorder.RecordingTime_StopTimePassed, InvalidPropertyForRecorder.RecordingTime_StopTimeBeforeStartTime };
        builder.OpenElement(238, "div");
        builder.AddAttribute(239, "class", "row align-items-center mt-1 mb-1");
        builder.OpenElement(240, "div");
        builder.AddAttribute(241, "class", "col-xl-4");
        builder.AddContent(242, localizer["StopRecordingAt"].Value);
        builder.CloseElement();
        builder.OpenElement(244, "div");
        builder.AddAttribute(245, "class", "col-xl-8");
        if (DerivedViewModel.StopRecordingTime != null)
        {
            builder.OpenElement(246, "input");
            builder.AddAttribute(247, "type", "datetime-local");
            // Invalid if the stop time has already passed or is before the start time. When both
            // are set, the tooltip shows StopTimePassed because it comes first in the list.
            builder.AddAttribute(248, "class", "form-control " + CheckIfInvalid(stopTimeChecks));
            builder.AddAttribute(249, "title", ToolTipIfInvalid(stopTimeChecks));
            builder.AddAttribute(250, "name", "StopRecordingAt");
            builder.AddAttribute(251, "id", "StopRecordingTime");
            builder.AddAttribute(252, "disabled", !DerivedViewModel.IsRecordingScheduled);
            builder.AddAttribute(253, "value", BindConverter.FormatValue(EndTime, "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
            builder.AddAttribute(254, "onchange", EventCallback.Factory.CreateBinder(this, (System.DateTime value) => EndTime = value, EndTime, "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
    }

    private string CheckIfInvalid(InvalidPropertyForRecorder propertyToCheck)
    {
        string valueToReturn = string.Empty;
        // Bitwise test: true only when every bit of propertyToCheck is set in InvalidProperties.
        if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
            valueToReturn = "is-invalid";
        return valueToReturn;
    }
    private string ToolTipIfInvalid(InvalidPropertyForRecorder propertyToCheck, bool isShared = false)
    {
        string valueToReturn = string.Empty;
        if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
        {
            // The flag's enum name is the resource key in either localizer.
            if(isShared)
                valueToReturn = SharedLocalizer.GetLocalizedHtmlString(propertyToCheck.ToString());
            else
                valueToReturn = localizer[propertyToCheck.ToString()];
        }
        return valueToReturn;
    }
    /// <summary>
    /// Returns the class as soon as any listed flag is set. An empty list gives an empty string.
    /// </summary>
    private string CheckIfInvalid(List<InvalidPropertyForRecorder> propertyToCheckList)
    {
        string valueToReturn = string.Empty;
        foreach(var propertyToCheck in propertyToCheckList)
        {
            if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                valueToReturn = "is-invalid";
                break;
            }
        }
        return valueToReturn;
    }
    /// <summary>
    /// The first matching flag in list order decides the tooltip, and later matches are ignored.
    /// </summary>
    private string ToolTipIfInvalid(List<InvalidPropertyForRecorder> propertyToCheckList, bool isShared = false)
    {
        string valueToReturn = string.Empty;
        foreach (var propertyToCheck in propertyToCheckList)
        {
            if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                if (isShared)
                    valueToReturn = SharedLocalizer.GetLocalizedHtmlString(propertyToCheck.ToString());
                else
                    valueToReturn = localizer[propertyToCheck.ToString()];
                break;
            }
        }
        return valueToReturn;
    }
    /// <summary>
    /// Same test against WarningProperties, returning is-warning-NoArrow instead of is-invalid.
    /// </summary>
    private string CheckIfWarning(WarningPropertyForRecorder propertyToCheck)
    {
        string valueToReturn = string.Empty;
        if ((DerivedViewModel.WarningProperties & propertyToCheck) == propertyToCheck)
            valueToReturn = "is-warning-NoArrow";
        return valueToReturn;
    }
    private string ToolTipIfWarning(WarningPropertyForRecorder propertyToCheck, bool isShared = false)
    {
        string valueToReturn = string.Empty;
        if ((DerivedViewModel.WarningProperties & propertyToCheck) == propertyToCheck)
        {
            if (isShared)
                valueToReturn = SharedLocalizer.GetLocalizedHtmlString(propertyToCheck.ToString());
            else
                valueToReturn = localizer[propertyToCheck.ToString()];
        }
        return valueToReturn;
    }

    /// <summary>
    /// Looks the destination up by Id in the current list, using an ordinal string comparison. It
    /// does nothing if the Id is no longer available.
    /// </summary>
    private void SelectRecordDestination(string destinationID)
    {
        var destination = DerivedViewModel.AvailableRecordingDestinations.FirstOrDefault(d => d.Id.Equals(destinationID));
        if (destination != null)
            DerivedViewModel.CurrentRecordingDestination = destination;
    }

    private async void EjectDevice(string destinationID)
    {
        var destination = DerivedViewModel.AvailableRecordingDestinations.FirstOrDefault(d => d.Id.Equals(destinationID));
        if (destination != null)
        {
            // If the ejected device is the current destination, the selection is cleared first.
            // This happens before the first await, so the render after the click already shows the
            // empty invalid toggle.
            if (destination == DerivedViewModel.CurrentRecordingDestination)
                DerivedViewModel.CurrentRecordingDestination = null;
            var cancellationSource = new CancellationTokenSource();
            await deviceService.EjectStorageAsync(destination.Id, cancellationSource.Token);
        }
    }

    /// <summary>
    /// Uses the in-progress wording while IsRecording is true, and the schedule-enabled wording
    /// otherwise.
    /// </summary>
    private string GetInfoToolTip() => DerivedViewModel.IsRecording? localizer["ScheduleRecordingInProgress"] : localizer["ScheduleRecordingEnabled"];

    /// <summary>
    /// Local copies that back the datetime inputs. They start at the current time, and
    /// OnInitialized replaces them with the view model's schedule.
    /// </summary>
    private System.DateTime startTime = System.DateTime.Now;
    private System.DateTime endTime = System.DateTime.Now;

    protected override void OnInitialized()
    {
        // With no view model yet, both fields fall back to the current local time.
        startTime = DerivedViewModel?.StartRecordingTime.DateTime ?? System.DateTime.Now;
        endTime = DerivedViewModel?.StopRecordingTime.DateTime ?? System.DateTime.Now;
    }

    /// <summary>
    /// Setting this property also writes the new value into the view model's StartRecordingTime.
    /// </summary>
    [Parameter]
    public System.DateTime StartTime
    {
        get => startTime;
        set
        {
            // Writes to the view model only when the value changes, so setting the same time again
            // leaves StartRecordingTime untouched.
            if (startTime != value)
            {
                startTime = value;
                DerivedViewModel.StartRecordingTime.DateTime = value;
            }
        }
    }

    [Parameter]
    public System.DateTime EndTime
    {
        get => endTime;
        set
        {
            // Same change check for the stop time, writing into StopRecordingTime.
            if (endTime != value)
            {
                endTime = value;
                DerivedViewModel.StopRecordingTime.DateTime = value;
            }
        }
    }
}
