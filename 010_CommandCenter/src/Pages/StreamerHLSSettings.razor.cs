/*
 * Renders an HLS streamer settings panel as a hand-built Blazor render tree over the
 * StreamerHLSViewModel that the base view exposes as DerivedViewModel. Text fields and the slider
 * push each keystroke or drag into the view model through oninput handlers, and onchange binders
 * then write the committed value. Manual ladder rows forward clicks to view model methods.
 * Validation styling comes from the view model's InvalidProperties flags, read by CheckIfInvalid
 * (the "is-invalid" class) and ToolTipIfInvalid (localized title text). The ladder section shows
 * either a read-only table of automatic levels or an EditForm of editable manual levels, depending
 * on UseAutoLadderConfiguration.
 */
#pragma warning disable RZ10012
#nullable enable
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using Newtonsoft.Json.Linq;
using QUALETRO;
using QUALETRO.Types;

namespace CommandCenter.Pages
{
    public class StreamerHLSSettings : SettingsBaseView<StreamerHLSViewModel>, IDisposable
    {
        [Parameter] public bool ShowAudioPairSelection { get; set; } = false; 

        /// <summary>
        /// Supplies titles, labels and the tooltip text for keys passed with isShared set,
        /// including a formatted variant that takes extra arguments.
        /// </summary>
        [Inject]
        LocalizationService SharedLocalizer { set; get; }
        #pragma warning restore RZ10012
        #nullable restore

        /// <summary>
        /// Resolves tooltip text for validation flags that are not marked as shared.
        /// </summary>
        [Inject]
        IStringLocalizer<StreamerHLS> localizer { set; get; }
        /// <summary>
        /// Bolds the "Manual" label only while manual ladder mode is active, so the two labels show
        /// which side of the switch is selected.
        /// </summary>
        string manualStyle
        {
            get
            {
                if (DerivedViewModel.UseAutoLadderConfiguration)
                {
                    return "";
                }
                return "font-weight: bold;";
            }
        }
        /// <summary>
        /// Mirrors manualStyle: bold only while automatic ladder mode is active.
        /// </summary>
        string automaticStyle
        {
            get
            {
                if (!DerivedViewModel.UseAutoLadderConfiguration)
                {
                    return "";
                }
                return "font-weight: bold;";
            }
        }

        string GetFirstWord(string input) => input.Split(' ')[0];


        string AudioInvalidClass
        {
            get
            {
                return CheckIfInvalid(new List<InvalidPropertyForStreamers> { InvalidPropertyForStreamers.NoSelectedPair, InvalidPropertyForStreamers.TooManyAudioPairs });
            }
        }

        /// <summary>
        /// Sequence numbers are fixed literals per source position, so the diffing can match frames
        /// between renders. Keep them constant and increasing when editing. A null view model
        /// renders nothing instead of throwing on the first property access.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (DerivedViewModel == null)
            {
                return;
            }

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid maxWidthPanel");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "col-xl-12");
            builder.OpenElement(6, "h2");
            builder.OpenElement(7, "span");
            builder.AddAttribute(8, "class", "align-middle pt-2 d-inline-block");
            builder.AddContent(9, SharedLocalizer.GetLocalizedHtmlString("HLSTitle"));
            builder.CloseElement();
            builder.OpenElement(10, "span");
            builder.AddAttribute(11, "class", "form-check-inline form-switch align-middle");
            builder.OpenElement(12, "input");
            builder.AddAttribute(13, "type", "checkbox");
            builder.AddAttribute(14, "name", "IsEnabled");
            builder.AddAttribute(15, "class", "clickable form-check-input");
            builder.AddAttribute(16, "id", "IsEnabled");
            // FormatValue turns the bool into the attribute form Blazor uses for "checked". The
            // binder on the next line writes the toggled value back into IsEnabled.
            builder.AddAttribute(17, "checked", BindConverter.FormatValue(DerivedViewModel.IsEnabled));
            builder.AddAttribute(18, "onchange", EventCallback.Factory.CreateBinder(this, (bool value) => DerivedViewModel.IsEnabled = value, DerivedViewModel.IsEnabled));
            // Marks "checked" as changed by the browser, so the renderer keeps it in step with
            // user edits instead of overwriting them from stale tree state.
            builder.SetUpdatesAttributeName("checked");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // The warning row exists only while the PCM incompatibility flag is set. Its text is
            // fixed markup rather than a localized string.
            if (DerivedViewModel.InvalidProperties.HasFlag(InvalidPropertyForStreamers.StreamTypeIncompatibleWithPCM))
            {
                builder.AddMarkupContent(19, "<div class=\"row align-items-center mt-1 mb-3\"><div class=\"col-xl-12\"><span class=\"text-invalid\">Audio capture PCM mode is incompatible with stream type</span></div></div>");
            }

            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "row align-items-center mt-3 mb-1");
            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "col-xl-12");
            builder.OpenElement(24, "b");
            builder.AddContent(25, SharedLocalizer.GetLocalizedHtmlString("StreamSettings"));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // The master field is checked for the two name flags plus PathSuffix_AlreadyInUse.
            // List order sets which message wins: with both FriendlyName_Empty and
            // PathSuffix_AlreadyInUse set, the border turns invalid and the tooltip shows the
            // FriendlyName_Empty text.
            List<InvalidPropertyForStreamers> masterChecks = new List<InvalidPropertyForStreamers> { InvalidPropertyForStreamers.FriendlyName_Empty, InvalidPropertyForStreamers.FriendlyName_InvalidChar, InvalidPropertyForStreamers.PathSuffix_AlreadyInUse };
            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(28, "div");
            builder.AddAttribute(29, "class", "col-xl-4");
            builder.AddContent(30, SharedLocalizer.GetLocalizedHtmlString("HLSMaster"));
            builder.CloseElement();
            builder.OpenElement(31, "div");
            builder.AddAttribute(32, "class", "col-xl-8");
            builder.OpenElement(33, "input");
            builder.AddAttribute(34, "class", "form-control " + CheckIfInvalid(masterChecks));
            builder.AddAttribute(35, "title", ToolTipIfInvalid(masterChecks, true));
            builder.AddAttribute(36, "type", "text");
            builder.AddAttribute(37, "size", "15");
            // oninput hands every keystroke to the view model before the field loses focus. The
            // onchange binder below then writes the final value, so both paths set HLSMasterName.
            builder.AddAttribute(38, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, UpdateMaster));
            builder.AddAttribute(39, "value", BindConverter.FormatValue(DerivedViewModel.HLSMasterName));
            builder.AddAttribute(40, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => DerivedViewModel.HLSMasterName = value, DerivedViewModel.HLSMasterName));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // The name field shares the first two flags of the master field but not the
            // path-suffix check.
            List<InvalidPropertyForStreamers> nameChecks = new List<InvalidPropertyForStreamers> { InvalidPropertyForStreamers.FriendlyName_Empty, InvalidPropertyForStreamers.FriendlyName_InvalidChar };
            builder.OpenElement(41, "div");
            builder.AddAttribute(42, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(43, "div");
            builder.AddAttribute(44, "class", "col-xl-4");
            builder.AddContent(45, SharedLocalizer.GetLocalizedHtmlString("Name"));
            builder.CloseElement();
            builder.OpenElement(46, "div");
            builder.AddAttribute(47, "class", "col-xl-8");
            builder.OpenElement(48, "input");
            builder.AddAttribute(49, "class", "form-control " + CheckIfInvalid(nameChecks));
            builder.AddAttribute(50, "title", ToolTipIfInvalid(nameChecks, true));
            builder.AddAttribute(51, "type", "text");
            builder.AddAttribute(52, "size", "15");
            builder.AddAttribute(53, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, UpdateName));
            builder.AddAttribute(54, "value", BindConverter.FormatValue(DerivedViewModel.FriendlyName));
            builder.AddAttribute(55, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => DerivedViewModel.FriendlyName = value, DerivedViewModel.FriendlyName));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(56, "div");
            builder.AddAttribute(57, "class", "row align-items-center mt-4 mb-1");
            builder.OpenElement(58, "div");
            builder.AddAttribute(59, "class", "col-xl-12");
            builder.OpenElement(60, "b");
            builder.AddContent(61, SharedLocalizer.GetLocalizedHtmlString("LadderConfig"));
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(62, "div");
            builder.AddAttribute(63, "class", "form-check form-switch fs-5 d-flex justify-content-center align-items-center");
            builder.OpenElement(64, "div");
            // manualStyle and automaticStyle sit on either side of the switch, so exactly one
            // label is bold at a time.
            builder.AddAttribute(65, "style", manualStyle);
            builder.AddContent(66, "Manual");
            builder.CloseElement();
            builder.OpenElement(67, "input");
            builder.AddAttribute(68, "class", "form-check-input m-3");
            builder.AddAttribute(69, "type", "checkbox");
            // Checked means automatic mode. Toggling writes UseAutoLadderConfiguration, and the
            // next render takes the other branch below.
            builder.AddAttribute(70, "checked", BindConverter.FormatValue(DerivedViewModel.UseAutoLadderConfiguration));
            builder.AddAttribute(71, "onchange", EventCallback.Factory.CreateBinder(this, (bool value) => DerivedViewModel.UseAutoLadderConfiguration = value, DerivedViewModel.UseAutoLadderConfiguration));
            builder.SetUpdatesAttributeName("checked");
            builder.CloseElement();
            builder.OpenElement(72, "div");
            builder.AddAttribute(73, "style", automaticStyle);
            builder.AddContent(74, "Automatic");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // This wrapper is opened before the branch and closed after it, so both ladder layouts
            // share one container.
            builder.OpenElement(75, "div");
            if (DerivedViewModel.UseAutoLadderConfiguration)
            {
                builder.OpenElement(76, "div");
                builder.AddAttribute(77, "class", "container-fluid maxWidthPanel");
                builder.OpenElement(78, "div");
                builder.AddAttribute(79, "class", "form-switch d-flex justify-content-center align-items-center");
                builder.OpenElement(80, "div");
                // Inside this branch automatic mode is always on, so manualStyle is "" and
                // automaticStyle is bold. The steps label stays plain and the count on the right
                // is bold.
                builder.AddAttribute(81, "style", manualStyle);
                builder.AddContent(82, SharedLocalizer.GetLocalizedHtmlString("HLSSteps"));
                builder.CloseElement();
                builder.OpenElement(83, "input");
                builder.AddAttribute(84, "class", "form-range-input m-2");
                builder.AddAttribute(85, "type", "range");
                // The slider limits MaxEncodingLadders to 1 through 6.
                builder.AddAttribute(86, "min", "1");
                builder.AddAttribute(87, "max", "6");
                // UpdateSlider applies the value while dragging, so the count shown beside the
                // slider updates live. The onchange binder writes it again on release.
                builder.AddAttribute(88, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, UpdateSlider));
                builder.AddAttribute(89, "value", BindConverter.FormatValue(DerivedViewModel.MaxEncodingLadders));
                builder.AddAttribute(90, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => DerivedViewModel.MaxEncodingLadders = value, DerivedViewModel.MaxEncodingLadders));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.OpenElement(91, "div");
                builder.AddAttribute(92, "style", automaticStyle);
                builder.AddContent(93, DerivedViewModel.MaxEncodingLadders);
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(94, "div");
                builder.AddAttribute(95, "class", "container mt-2 mb-1");
                builder.OpenElement(96, "table");
                builder.AddAttribute(97, "class", "table");
                builder.AddMarkupContent(98, "<thead><tr><th>Frame Size</th><th>Bit Rate</th></tr></thead>");
                builder.OpenElement(99, "tbody");
                // Shows one read-only row per entry of AutoLadderLevelsSettings, with no edit
                // controls. An empty collection leaves only the header row.
                foreach (HLSLadderLevelSettings ladder in DerivedViewModel.AutoLadderLevelsSettings)
                {
                    builder.OpenElement(100, "tr");
                    builder.OpenElement(101, "td");
                    builder.AddContent(102, ladder.LadderVideoSize);
                    builder.CloseElement();
                    builder.OpenElement(103, "td");
                    // VideoBitRate is an int, so dividing by 1000 is integer division before N2
                    // formatting. For example, 2500750 becomes 2500 and prints as "2,500.00" under
                    // a culture that groups with commas.
                    builder.AddContent(104, (ladder.VideoBitRate / 1000).ToString("N2"));
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(105, "div");
                builder.AddAttribute(106, "class", "container mt-2 mb-1");
                // Model is this page, which gives the InputNumber and InputSelect components in
                // each row the cascading EditContext they need to work.
                builder.OpenComponent<EditForm>(107);
                builder.AddAttribute(108, "Model", this);
                // The EditContext argument is not used. Rows are written through formBuilder, the
                // builder handed to this fragment.
                builder.AddAttribute(109, "ChildContent", (RenderFragment<EditContext>)(context => formBuilder =>
                {
                    formBuilder.OpenElement(110, "table");
                    formBuilder.AddAttribute(111, "class", "table text-nowrap");
                    formBuilder.OpenElement(112, "thead");
                    formBuilder.OpenElement(113, "tr");
                    formBuilder.AddAttribute(114, "class", "text-center align-middle");
                    formBuilder.OpenElement(115, "th");
                    formBuilder.AddContent(116, SharedLocalizer.GetLocalizedHtmlString("Description"));
                    formBuilder.CloseElement();
                    formBuilder.AddMarkupContent(117, "<th>Enable</th><th>Frame size</th><th>Bit rate</th><th>FPS decimation</th>");
                    formBuilder.CloseElement();
                    formBuilder.CloseElement();
                    formBuilder.OpenElement(118, "tbody");
                    foreach (HLSLadderLevelSettings ladder in DerivedViewModel.AvailableManualLadderSettings)
                    {
                        // Only rows described "From device" are shown, plus "Auto generated" rows
                        // when IncludeAutoLadderLevels is set. Any other description is never
                        // rendered; for example, an "Auto generated" row is hidden while
                        // IncludeAutoLadderLevels is false.
                        bool showLadder = DerivedViewModel.IncludeAutoLadderLevels
                            ? ladder.Description == "Auto generated" || ladder.Description == "From device"
                            : ladder.Description == "From device";
                        if (showLadder)
                        {
                            BuildManualLadderRow(formBuilder, ladder);
                        }
                    }
                    formBuilder.CloseElement();
                    formBuilder.CloseElement();
                }));
                builder.CloseComponent();
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Emits one table row: description, enable checkbox, frame size text, bit rate number
        /// input and frame-rate decimation select. Every handler captures ladder, so edits write
        /// straight into the HLSLadderLevelSettings object from AvailableManualLadderSettings.
        /// </summary>
        void BuildManualLadderRow(RenderTreeBuilder builder, HLSLadderLevelSettings ladder)
        {
            builder.OpenElement(0, "tr");
            builder.AddAttribute(1, "class", "text-center align-middle");
            builder.OpenElement(2, "td");
            builder.AddContent(3, ladder.Description);
            builder.CloseElement();

            builder.OpenElement(4, "td");
            builder.AddAttribute(5, "class", "text-center");
            builder.OpenElement(6, "input");
            builder.AddAttribute(7, "type", "checkbox");
            // One click on the checkbox does two things: the click handler asks the view model to
            // add or remove this ladder, and the onchange binder below sets ladder.IsEnabled.
            builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => UpdateDeviceManualLadder(ladder)));
            builder.AddAttribute(9, "checked", BindConverter.FormatValue(ladder.IsEnabled));
            builder.AddAttribute(10, "onchange", EventCallback.Factory.CreateBinder(this, (bool value) => ladder.IsEnabled = value, ladder.IsEnabled));
            builder.SetUpdatesAttributeName("checked");
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(11, "td");
            builder.AddContent(12, ladder.LadderVideoSize);
            builder.CloseElement();

            builder.OpenElement(13, "td");
            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "input-group");
            builder.OpenComponent<InputNumber<int>>(16);
            builder.AddAttribute(17, "class", "form-control text-right p-1");
            // The onclick attribute is passed through to the rendered input. It calls OnChange
            // when the field is clicked, while typed values arrive through ValueChanged.
            builder.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnChange));
            builder.AddAttribute(19, "Value", ladder.VideoBitRate);
            builder.AddAttribute(20, "ValueChanged", EventCallback.Factory.Create<int>(this, (int value) => ladder.VideoBitRate = value));
            // InputBase components need ValueExpression to identify the bound field within the
            // EditContext, so it is set alongside Value and ValueChanged.
            builder.AddAttribute(21, "ValueExpression", (Expression<Func<int>>)(() => ladder.VideoBitRate));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(22, "td");
            builder.OpenComponent<InputSelect<int>>(23);
            builder.AddAttribute(24, "class", "w-auto d-inline-block pl-1 pr-4");
            builder.AddAttribute(25, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnChange));
            // The selected option's value is stored in FrameRateDivider. For example, choosing
            // "Half" stores 2 and "Eighth" stores 8.
            builder.AddAttribute(26, "Value", ladder.FrameRateDivider);
            builder.AddAttribute(27, "ValueChanged", EventCallback.Factory.Create<int>(this, (int value) => ladder.FrameRateDivider = value));
            builder.AddAttribute(28, "ValueExpression", (Expression<Func<int>>)(() => ladder.FrameRateDivider));
            builder.AddAttribute(29, "ChildContent", (RenderFragment)(optionsBuilder =>
            {
                optionsBuilder.AddMarkupContent(30, "<option value=\"1\">Match</option><option value=\"2\">Half</option><option value=\"4\">Quarter</option><option value=\"8\">Eighth</option>");
            }));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
        }

        string FriendlyName(IModule streamer)
        {
            string toReturn = string.Empty;
            StreamingProtocolSettingsBase? baseSettings = StreamingProtocolSettingsBase.GetStreamBaseSettings(streamer);
            if (baseSettings != null)
            {
                toReturn = baseSettings.FriendlyName;
            }
            return toReturn;
        }

        /// <summary>
        /// All initialization is left to the base view.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
        }

        protected override bool ShouldRender()
        {
            // Rendering is held off until both the view model and its StreamerModule exist. The
            // result comes down to those two null checks.
            return (DerivedViewModel != null && DerivedViewModel.StreamerModule != null) || DerivedViewModel != null && DerivedViewModel.StreamerModule != null && DerivedViewModel.StreamerModule.In != null;
        }

        string CheckIfInvalid(InvalidPropertyForStreamers propertyToCheck)
        {
            string toReturn = string.Empty;

            if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                toReturn = "is-invalid";
            }

            return toReturn;
        }

        string ToolTipIfInvalid(InvalidPropertyForStreamers propertyToCheck, bool isShared = false)
        {
            string toReturn = string.Empty;

            if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                if (isShared)
                {
                    toReturn = SharedLocalizer.GetLocalizedHtmlString($"{propertyToCheck.ToString()}");
                }
                else
                {
                toReturn = localizer[propertyToCheck.ToString()];
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Returns "is-invalid" as soon as any listed flag has all its bits set in
        /// InvalidProperties, and stops at that first match. An empty list, or no set flags, gives
        /// "", which leaves just "form-control " as the class.
        /// </summary>
        string CheckIfInvalid(List<InvalidPropertyForStreamers> propertyToCheckList)
        {
            string toReturn = string.Empty;

            foreach(InvalidPropertyForStreamers item in propertyToCheckList)
            {
                if ((DerivedViewModel.InvalidProperties & item) == item)
                {
                    toReturn = "is-invalid";
                    break;
                }
            }

            return toReturn;
        }

        /// <summary>
        /// The first listed flag found set picks the tooltip, so list order sets priority. If no
        /// flag is set the result is "" and the title attribute is empty.
        /// </summary>
        string ToolTipIfInvalid(List<InvalidPropertyForStreamers> propertyToCheckList, bool isShared = false)
        {
            string toReturn = string.Empty;

            foreach (InvalidPropertyForStreamers item in propertyToCheckList)
            {
                if ((DerivedViewModel.InvalidProperties & item) == item)
                {
                    if (isShared == true)
                    {
                        // BasePort_OutOfRange is the only shared key formatted with arguments: the
                        // view model's minimum and maximum streaming base ports are passed along
                        // with the key.
                        if (item == InvalidPropertyForStreamers.BasePort_OutOfRange)
                        {
                            toReturn = SharedLocalizer.GetLocalizedHtmlString($"{item.ToString()}", DerivedViewModel.MinStreamingBasePort, DerivedViewModel.MaxStreamingBasePort);
                        }
                        else
                        {
                            // Shared keys are the enum member names, so renaming an
                            // InvalidPropertyForStreamers member also changes the lookup key.
                            toReturn = SharedLocalizer.GetLocalizedHtmlString($"{item.ToString()}");
                        }
                    }
                    else
                    {
                        // The indexer returns a LocalizedString, which converts implicitly to its
                        // string value.
                        toReturn = localizer[item.ToString()];
                    }
                    break;
                }
            }

            return toReturn;
        }

        void UpdateSlider(ChangeEventArgs e)
        {
            // A range input reports its value as text, so "3" becomes 3. A null value converts to
            // 0, and non-numeric text makes Convert throw a FormatException.
            DerivedViewModel.MaxEncodingLadders = Convert.ToInt32(e.Value);
        }

        void UpdateName(ChangeEventArgs e)
        {
            // Convert.ToString turns a null value into an empty string, so FriendlyName is never
            // set to null here.
            DerivedViewModel.FriendlyName = Convert.ToString(e.Value);
        }

        void UpdateMaster(ChangeEventArgs e)
        {
            // Runs on every keystroke in the master field, the same way UpdateName does for the
            // name field.
            DerivedViewModel.HLSMasterName = Convert.ToString(e.Value);
        }

        void UpdateDeviceManualLadder(HLSLadderLevelSettings currentLadder)
        {
            // Called from the enable checkbox's click handler. The view model decides whether the
            // clicked ladder is added or removed.
            DerivedViewModel.AddOrRemoveManualLadder(currentLadder);
        }

        void OnChange()
        {
            // Called when the bit rate or decimation field of a manual ladder row is clicked, and
            // passes the notification on to the view model.
            DerivedViewModel.OnChange();
        }
    }
}
