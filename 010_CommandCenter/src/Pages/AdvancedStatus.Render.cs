/*
 * Builds the Advanced Status page by hand with RenderTreeBuilder. It draws a tab strip with
 * Device, Inputs and Outputs panes. Device embeds DeviceInformation and DeviceLogs. Inputs draws
 * one column of accordion panels per entry of viewModel.OutputStreamMapping in the current page
 * range, and Outputs does the same for viewModel.InputStreamMapping. Each column reads settings
 * off the mapping tuple, connection state from informationObserver, and statistics and ANC packet
 * history from viewModel, then picks protocol-specific lines by the StreamingProtocol in Item2.
 * Sort, filter, preview toggles and the active-tab classes live in the partial class in
 * AdvancedStatus.razor.cs, whose binders and paginator callbacks re-render the page through
 * OnChangedHandler.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using QUALETRO.Types;
using QUALETRO.Types.Decoder;
using QUALETRO.Types.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CommandCenter.Pages
{
    public partial class AdvancedStatus
    {
        /// <summary>
        /// The whole page is written in one pass with no early return, so every OpenElement or
        /// OpenComponent below is balanced by a CloseElement or CloseComponent further down,
        /// including those inside loops and if branches. The first integer of each builder call is
        /// a sequence number that Blazor's diff uses to match frames between renders. Each call
        /// site keeps its own fixed number, and repeating a number inside a loop is expected
        /// because it marks the same source position. New markup needs new numbers rather than
        /// renumbering or reusing existing ones.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // This is the outermost wrapper. Its matching CloseElement is the last call of the
            // method, after the nav-output pane and the tab-content div have been closed in that
            // order.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col px-6 pt-3 centerPaneScroll");
            // The tab strip is plain Bootstrap markup. data-bs-toggle and data-bs-target switch
            // panes in the browser without a Blazor event, so clicking a tab causes no re-render
            // and leaves component state untouched. All three panes are therefore built on every
            // render, including hidden ones.
            builder.OpenElement(2, "nav");
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "nav nav-tabs");
            builder.AddAttribute(5, "id", "nav-tab");
            builder.AddAttribute(6, "role", "tablist");
            // The Device tab is static markup with no active class, so it starts closed. Inputs or
            // Outputs opens first instead, depending on which of EncoderActive and DecoderActive
            // OnInitializedAsync filled.
            builder.AddMarkupContent(7, "<button class=\"nav-link\" id=\"nav-device-tab\" data-bs-toggle=\"tab\" data-bs-target=\"#nav-device\" type=\"button\" role=\"tab\" aria-controls=\"nav-device\" aria-selected=\"true\">Device</button>\r\n            ");
            builder.OpenElement(8, "button");
            // EncoderActive holds "active show" or stays null. Concatenating null gives just
            // "nav-link ", so the button renders inactive. The same string is appended to the
            // nav-input pane's class further down so the button and its pane open together.
            builder.AddAttribute(9, "class", "nav-link " + EncoderActive);
            builder.AddAttribute(10, "id", "nav-input-tab");
            builder.AddAttribute(11, "data-bs-toggle", "tab");
            builder.AddAttribute(12, "data-bs-target", "#nav-input");
            builder.AddAttribute(13, "type", "button");
            builder.AddAttribute(14, "role", "tab");
            builder.AddAttribute(15, "aria-controls", "nav-input");
            builder.AddAttribute(16, "aria-selected", "false");
            builder.AddContent(17, "Inputs");
            builder.CloseElement();
            builder.AddMarkupContent(18, "\r\n            ");
            builder.OpenElement(19, "button");
            // Mirrors the Inputs button with DecoderActive. OnInitializedAsync sets exactly one of
            // the two strings in an if/else, so exactly one of Inputs and Outputs starts selected.
            builder.AddAttribute(20, "class", "nav-link " + DecoderActive);
            builder.AddAttribute(21, "id", "nav-output-tab");
            builder.AddAttribute(22, "data-bs-toggle", "tab");
            builder.AddAttribute(23, "data-bs-target", "#nav-output");
            builder.AddAttribute(24, "type", "button");
            builder.AddAttribute(25, "role", "tab");
            builder.AddAttribute(26, "aria-controls", "nav-output");
            builder.AddAttribute(27, "aria-selected", "false");
            builder.AddContent(28, "Outputs");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(29, "\r\n    ");
            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "tab-content");
            builder.AddAttribute(32, "id", "nav-tabContent");
            builder.OpenElement(33, "div");
            // With no active class the device pane stays hidden until its tab is clicked.
            // DeviceInformation and DeviceLogs are still part of every render of this page,
            // because the tab switch happens only in the browser.
            builder.AddAttribute(34, "class", "tab-pane fade m-3");
            builder.AddAttribute(35, "id", "nav-device");
            builder.AddAttribute(36, "role", "tabpanel");
            builder.AddAttribute(37, "aria-labelledby", "nav-device-tab");
            builder.OpenElement(38, "div");
            builder.AddAttribute(39, "class", "row");
            // DeviceInformation receives only IsCompact from this page and DeviceLogs receives
            // nothing. Both sit side by side in one Bootstrap row.
            builder.OpenComponent<DeviceInformation>(40);
            builder.AddAttribute(41, "IsCompact", false);
            builder.CloseComponent();
            builder.AddMarkupContent(42, "\r\n                ");
            builder.OpenComponent<DeviceLogs>(43);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(44, "\r\n        ");
            builder.OpenElement(45, "div");
            // Gets the same EncoderActive suffix as the Inputs tab button. That is what makes this
            // pane visible on first load when the unit's subsystem ID is not the decoder value.
            builder.AddAttribute(46, "class", "tab-pane fade m-3 " + EncoderActive);
            builder.AddAttribute(47, "id", "nav-input");
            builder.AddAttribute(48, "role", "tabpanel");
            builder.AddAttribute(49, "aria-labelledby", "nav-input-tab");
            builder.OpenElement(50, "div");
            builder.AddAttribute(51, "class", "row");
            builder.OpenElement(52, "div");
            builder.AddAttribute(53, "class", "col");
            builder.AddMarkupContent(54, "<span class=\"align-middle pt-2 d-inline-block pe-1\">Show Previews</span>\r\n                    ");
            builder.OpenElement(55, "span");
            builder.AddAttribute(56, "class", "form-check-inline form-switch align-middle");
            builder.OpenElement(57, "input");
            builder.AddAttribute(58, "type", "checkbox");
            builder.AddAttribute(59, "class", "clickable form-check-input");
            // Two-way binding in its expanded form: FormatValue turns IsPreviewModeEnabled into
            // the checked attribute, and CreateBinder's lambda assigns the parsed bool back on
            // change. The assignment goes through the property setter, which writes the flag into
            // previewViewModel and starts or stops the five-second refresh timer. The switch
            // therefore changes how often the page re-renders, not just the checkbox.
            builder.AddAttribute(60, "checked", BindConverter.FormatValue(IsPreviewModeEnabled));
            builder.AddAttribute(61, "onchange", EventCallback.Factory.CreateBinder(this, (bool value) => IsPreviewModeEnabled = value, IsPreviewModeEnabled));
            // Marks checked as the attribute the browser already changes by itself, so Blazor does
            // not treat the user's click as a difference to undo on the next render.
            builder.SetUpdatesAttributeName("checked");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(62, "\r\n                ");
            builder.OpenElement(63, "div");
            builder.AddAttribute(64, "class", "col");
            builder.OpenElement(65, "div");
            // flex-row-reverse lays the children out right to left. The paginator added first ends
            // up rightmost, and the Sort By label, added after the select, appears to the select's
            // left.
            builder.AddAttribute(66, "class", "d-flex flex-row-reverse");
            // First of two paginators in this pane, both passed IsOutput true; the second one,
            // below the stream row, takes the same parameters. The for loop further down reads its
            // page bounds from the same viewModel instance handed to both paginators.
            builder.OpenComponent<StatusPaginator>(67);
            builder.AddAttribute(68, "ViewModel", viewModel);
            // PageChangeCB runs OnChangedHandler. Because this component is the callback's
            // receiver, Blazor also schedules a re-render of it once the callback completes.
            builder.AddAttribute(69, "PageChangeCB", EventCallback.Factory.Create(this, OnChangedHandler));
            builder.AddAttribute(70, "IsOutput", true);
            builder.CloseComponent();
            builder.AddMarkupContent(71, "\r\n\r\n                        ");
            builder.OpenElement(72, "div");
            builder.AddAttribute(73, "class", "form-inline pe-2");
            builder.OpenElement(74, "select");
            builder.AddAttribute(75, "class", "form-select");
            builder.AddAttribute(76, "name", "SortingMethod");
            builder.AddAttribute(77, "id", "listSort");
            // The select binds to the int SortingMethod property, whose setter casts the chosen
            // value straight to Data.StatusSort and calls OnChangedHandler. Option values 0 to 5
            // therefore pick enum members by their numeric value, and the visible labels carry no
            // meaning to the code. Reordering options keeps working only if each option keeps its
            // value.
            builder.AddAttribute(78, "value", BindConverter.FormatValue(SortingMethod));
            builder.AddAttribute(79, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => SortingMethod = value, SortingMethod));
            builder.SetUpdatesAttributeName("value");
            builder.OpenElement(80, "option");
            builder.AddAttribute(81, "value", "0");
            builder.AddContent(82, "None");
            builder.CloseElement();
            builder.AddMarkupContent(83, "\r\n                                ");
            builder.OpenElement(84, "option");
            builder.AddAttribute(85, "value", "1");
            builder.AddContent(86, "SDI Input");
            builder.CloseElement();
            builder.AddMarkupContent(87, "\r\n                                ");
            builder.OpenElement(88, "option");
            builder.AddAttribute(89, "value", "2");
            builder.AddContent(90, "Protocol");
            builder.CloseElement();
            builder.AddMarkupContent(91, "\r\n                                ");
            builder.OpenElement(92, "option");
            builder.AddAttribute(93, "value", "3");
            builder.AddContent(94, "Stream Time");
            builder.CloseElement();
            builder.AddMarkupContent(95, "\r\n                                ");
            builder.OpenElement(96, "option");
            builder.AddAttribute(97, "value", "4");
            builder.AddContent(98, "Friendly Name");
            builder.CloseElement();
            builder.AddMarkupContent(99, "\r\n                                ");
            builder.OpenElement(100, "option");
            builder.AddAttribute(101, "value", "5");
            builder.AddContent(102, "Base Port");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(103, "\r\n\r\n                        ");
            // Static label markup. Its for attribute names listSort, the id given to the sort
            // select above, so the two ids have to stay equal.
            builder.AddMarkupContent(104, "<div class=\"form-inline pe-2\"><label class=\"pt-1\" for=\"listSort\">\r\n                                Sort By :\r\n                            </label></div>\r\n\r\n                        ");
            builder.OpenElement(105, "div");
            builder.AddAttribute(106, "class", "form-inline pe-2");
            builder.OpenElement(107, "button");
            builder.AddAttribute(108, "type", "button");
            builder.AddAttribute(109, "class", "btn btn-primary btn-sm");
            // ToggleFilter flips ShowFilter. Because the callback is created with this as
            // receiver, Blazor re-renders the component after the handler returns, which adds or
            // removes the filter select below.
            builder.AddAttribute(110, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleFilter));
            builder.AddContent(111, "Filter");
            builder.CloseElement();
            builder.CloseElement();
            // Only the visibility of the filter select depends on ShowFilter. Hiding it does not
            // touch viewModel.Filter, which keeps the last value chosen.
            if (ShowFilter)
            {
                builder.OpenElement(112, "div");
                builder.AddAttribute(113, "class", "form-inline pe-2");
                builder.OpenElement(114, "select");
                builder.AddAttribute(115, "class", "form-select");
                builder.AddAttribute(116, "name", "FilterMode");
                builder.AddAttribute(117, "id", "listbox");
                builder.AddAttribute(118, "value", BindConverter.FormatValue(FilterMode));
                // Same int-to-enum pattern as the sort select, here into Data.StatusFilter through
                // the FilterMode setter. Option values 0 to 6 map to enum members by number.
                builder.AddAttribute(119, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => FilterMode = value, FilterMode));
                builder.SetUpdatesAttributeName("value");
                builder.OpenElement(120, "option");
                builder.AddAttribute(121, "value", "0");
                builder.AddContent(122, "None");
                builder.CloseElement();
                builder.AddMarkupContent(123, "\r\n                                    ");
                builder.OpenElement(124, "option");
                builder.AddAttribute(125, "value", "1");
                builder.AddContent(126, "Active");
                builder.CloseElement();
                builder.AddMarkupContent(127, "\r\n                                    ");
                builder.OpenElement(128, "option");
                builder.AddAttribute(129, "value", "2");
                builder.AddContent(130, "RTSP");
                builder.CloseElement();
                builder.AddMarkupContent(131, "\r\n                                    ");
                builder.OpenElement(132, "option");
                builder.AddAttribute(133, "value", "3");
                builder.AddContent(134, "MPEG2TS");
                builder.CloseElement();
                builder.AddMarkupContent(135, "\r\n                                    ");
                builder.OpenElement(136, "option");
                builder.AddAttribute(137, "value", "4");
                builder.AddContent(138, "SRT");
                builder.CloseElement();
                builder.AddMarkupContent(139, "\r\n                                    ");
                builder.OpenElement(140, "option");
                builder.AddAttribute(141, "value", "5");
                builder.AddContent(142, "RTP");
                builder.CloseElement();
                builder.AddMarkupContent(143, "\r\n                                    ");
                builder.OpenElement(144, "option");
                builder.AddAttribute(145, "value", "6");
                builder.AddContent(146, "RTMP");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            // These three closes end the flex container, the right-hand column and the controls
            // row, innermost first.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(147, "\r\n            ");
            // Row holding one column per stream on the current page, followed by empty filler
            // columns. The row therefore always has at least four columns.
            builder.OpenElement(148, "div");
            builder.AddAttribute(149, "class", "row");
            // Iterates the half-open range from OutputStartIndex up to, but not including,
            // OutputEndIndex; if the end is not above the start, no stream columns are drawn. In
            // each tuple, Item1 is the Guid used for name, statistics and ANC lookups, and Item2
            // is the protocol. Item3 is the streamer module, Item4 and Item5 are the encoder and
            // AV processor settings, Item6 holds the capture modules, and Item7 is a possibly null
            // object whose Settings carry EnablePCMMode.
            for (int i = viewModel.OutputStartIndex; i < viewModel.OutputEndIndex; i++)
            {
                // These three locals start at neutral values each iteration and are filled only by
                // the protocol branch in the Stream Status panel. The Audio, Ancillary and Custom
                // PIDs panels read them afterwards, so that branch has to run first. A protocol
                // that does not set them leaves no pairs, no custom PIDs and ANC disabled, and
                // nothing leaks from one column into the next.
                int audioPairSelected = 0;
                CustomPids customPids = null;
                // encSettings.Video is read without a null check, so every mapping entry on the
                // page needs encoder settings in Item4.
                QUALETRO.Types.EncoderSettings encSettings = viewModel.OutputStreamMapping[i].Item4;
                AVProcessorSettings avSettings = viewModel.OutputStreamMapping[i].Item5;
                // Get the input info so we can get the line status
                SdiInputInformation inputInfo = viewModel.GetInputInformation(viewModel.OutputStreamMapping[i].Item6.FirstOrDefault());
                // Frame size priority runs in three steps. An encoder override (UseFrameSize)
                // wins. Otherwise, if the AV processor does not follow the single source, its
                // FrameSize is used. Otherwise the mode detected on the first capture's input
                // supplies it. For example, UseFrameSize false and FollowSingleSourceSettings true
                // give the detected size, and the same case with no detected Mode falls back to
                // avSettings.FrameSize.
                Size frameSize = encSettings.Video.UseFrameSize ? encSettings.Video.FrameSize : !avSettings.FollowSingleSourceSettings ? avSettings.FrameSize : inputInfo.VideoParameters?.Mode?.FrameSize ?? avSettings.FrameSize;
                // Frame rate has no encoder override. It comes from the AV processor unless that
                // follows the single source; in that case the detected input rate is used, with
                // the AV processor's rate as the fallback.
                FrameRate frameRate = !avSettings.FollowSingleSourceSettings ? avSettings.FrameRate : inputInfo.VideoParameters?.Mode?.FrameRate ?? avSettings.FrameRate;
                // Pixel format takes the encoder override first. When following the single source
                // it then uses the configured PixelFormat in the first capture module's settings
                // (a setting, not a detected value), and otherwise the AV processor's value. That
                // middle branch calls FirstOrDefault().Settings directly, so it needs Item6 to
                // hold at least one capture.
                PixelFormat pixelFormat = encSettings.Video.UsePixelFormat ? encSettings.Video.PixelFormat : avSettings.FollowSingleSourceSettings ? viewModel.OutputStreamMapping[i].Item6.FirstOrDefault().Settings.PixelFormat : avSettings.PixelFormat;
                bool encEnableAnc = false;

                builder.OpenElement(150, "div");
                builder.AddAttribute(151, "class", "col");
                builder.OpenElement(152, "div");
                builder.AddAttribute(153, "class", "accordion");
                builder.AddAttribute(154, "id", "accordionPanelsStayOpenExample");
                builder.OpenElement(155, "div");
                builder.AddAttribute(156, "class", "accordion-item");
                builder.OpenElement(157, "h2");
                builder.AddAttribute(158, "class", "accordion-header");
                // Heading and collapse ids carry the mapping index i as a suffix. Each button's
                // data-bs-target and aria-controls must name the collapse id of the same panel so
                // panels toggle only within their own column. The Stream, Video, Audio and
                // Ancillary panels below repeat the pattern with their own prefixes.
                builder.AddAttribute(159, "id", "pannelInput-heading-" + i.ToString());
                builder.OpenElement(160, "button");
                builder.AddAttribute(161, "class", "accordion-button");
                builder.AddAttribute(162, "type", "button");
                builder.AddAttribute(163, "data-bs-toggle", "collapse");
                builder.AddAttribute(164, "data-bs-target", "#pannelInput-collapse-" + i.ToString());
                builder.AddAttribute(165, "aria-expanded", "true");
                builder.AddAttribute(166, "aria-controls", "pannelInput-collapse-" + i.ToString());
                builder.AddMarkupContent(167, "\r\n                                        Input\r\n                                    ");
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(168, "\r\n                                ");
                builder.OpenElement(169, "div");
                builder.AddAttribute(170, "id", "pannelInput-collapse-" + i.ToString());
                // collapse show opens every panel on first paint. Blazor diffs against its
                // previous render, not the live DOM, so an unchanged value here is not re-sent. A
                // panel the user collapsed therefore stays collapsed across timer refreshes.
                builder.AddAttribute(171, "class", "accordion-collapse collapse show");
                builder.AddAttribute(172, "aria-labelledby", "pannelInput-heading-" + i.ToString());
                builder.OpenElement(173, "div");
                builder.AddAttribute(174, "class", "accordion-body");
                // One Capture component per capture module in Item6, each with IsInformation true.
                // The whole collection is shown here, while the video settings above look only at
                // its first element.
                foreach (var videoCapture in viewModel.OutputStreamMapping[i].Item6)
                {
                    builder.OpenComponent<Capture>(175);
                    builder.AddAttribute(176, "Module", (IModule)videoCapture);
                    builder.AddAttribute(177, "IsInformation", true);
                    builder.CloseComponent();
                }
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(178, "\r\n                            ");
                builder.OpenElement(179, "div");
                builder.AddAttribute(180, "class", "accordion-item");
                builder.OpenElement(181, "h2");
                builder.AddAttribute(182, "class", "accordion-header");
                builder.AddAttribute(183, "id", "panelStream-heading-" + i.ToString());
                builder.OpenElement(184, "button");
                builder.AddAttribute(185, "class", "accordion-button");
                builder.AddAttribute(186, "type", "button");
                builder.AddAttribute(187, "data-bs-toggle", "collapse");
                builder.AddAttribute(188, "data-bs-target", "#panelStream-collapse-" + i.ToString());
                builder.AddAttribute(189, "aria-expanded", "true");
                builder.AddAttribute(190, "aria-controls", "panelStream-collapse-" + i.ToString());
                builder.AddMarkupContent(191, "\r\n                                        Stream Status\r\n                                    ");
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(192, "\r\n                                ");
                builder.OpenElement(193, "div");
                builder.AddAttribute(194, "id", "panelStream-collapse-" + i.ToString());
                builder.AddAttribute(195, "class", "accordion-collapse collapse show");
                builder.AddAttribute(196, "aria-labelledby", "panelStream-heading-" + i.ToString());
                builder.OpenElement(197, "div");
                builder.AddAttribute(198, "class", "accordion-body");
                builder.OpenElement(199, "div");
                builder.AddAttribute(200, "class", "float-end");
                // Connection state is looked up by Item3.ModuleID, the streamer module's ID. A
                // found entry selects a 32-pixel dot: green for Connected, yellow for Connecting,
                // red for Disconnected, orange for Degraded, black for NoInput or Unknown, and
                // blue for Fallback. A state outside those leaves the float-end div empty. A
                // missing entry draws the white Unknown dot from the else branch.
                if (informationObserver.StreamInformation.TryGetValue(viewModel.OutputStreamMapping[i].Item3.ModuleID, out var info))
                {
                    if (info.ConnectionStateManager.ConnectionState == ConnectionState.Connected)
                    {
                        builder.AddMarkupContent(201, "<div title=\"Connected\"><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"32\" height=\"32\" fill=\"green\" class=\"bi bi-circle-fill\" viewBox=\"0 0 32 32\"><circle cx=\"16\" cy=\"16\" r=\"16\"></circle></svg></div>");
                    }
                    else if (info.ConnectionStateManager.ConnectionState == ConnectionState.Connecting)
                    {
                        builder.AddMarkupContent(202, "<div title=\"Connecting\"><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"32\" height=\"32\" fill=\"yellow\" class=\"bi bi-circle-fill\" viewBox=\"0 0 32 32\"><circle cx=\"16\" cy=\"16\" r=\"16\"></circle></svg></div>");
                    }
                    else if (info.ConnectionStateManager.ConnectionState == ConnectionState.Disconnected)
                    {
                        builder.AddMarkupContent(203, "<div title=\"Disconnected\"><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"32\" height=\"32\" fill=\"red\" class=\"bi bi-circle-fill\" viewBox=\"0 0 32 32\"><circle cx=\"16\" cy=\"16\" r=\"16\"></circle></svg></div>");
                    }
                    else if (info.ConnectionStateManager.ConnectionState == ConnectionState.Degraded)
                    {
                        builder.AddMarkupContent(204, "<div title=\"Degraded\"><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"32\" height=\"32\" fill=\"orange\" class=\"bi bi-circle-fill\" viewBox=\"0 0 32 32\"><circle cx=\"16\" cy=\"16\" r=\"16\"></circle></svg></div>");
                    }
                    else if (info.ConnectionStateManager.ConnectionState == ConnectionState.NoInput || info.ConnectionStateManager.ConnectionState == ConnectionState.Unknown)
                    {
                        builder.AddMarkupContent(205, "<div title=\"NoInput\"><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"32\" height=\"32\" fill=\"black\" class=\"bi bi-circle-fill\" viewBox=\"0 0 32 32\"><circle cx=\"16\" cy=\"16\" r=\"16\"></circle></svg></div>");
                    }
                    else if (info.ConnectionStateManager.ConnectionState == ConnectionState.Fallback)
                    {
                        builder.AddMarkupContent(206, "<div title=\"Fallback\"><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"32\" height=\"32\" fill=\"blue\" class=\"bi bi-circle-fill\" viewBox=\"0 0 32 32\"><circle cx=\"16\" cy=\"16\" r=\"16\"></circle></svg></div>");
                    }
                }
                else
                {
                    builder.AddMarkupContent(207, "<div title=\"Unknown\"><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"32\" height=\"32\" fill=\"white\" class=\"bi bi-circle-fill\" viewBox=\"0 0 32 32\"><circle cx=\"16\" cy=\"16\" r=\"16\"></circle></svg></div>");
                }
                // Closes the float-end wrapper so the status text that follows flows beside the
                // floated dot.
                builder.CloseElement();
                builder.AddMarkupContent(208, "\r\n\r\n                                        Stream status<br>\r\n                                        Name: ");
                // Name, frame rate, bit rate and stream time are all keyed by Item1. The figure
                // from GetBytesCount is printed as-is with a fixed Mbits/s suffix, so it has to
                // arrive already in that unit.
                builder.AddContent(209, viewModel.GetModuleName(viewModel.OutputStreamMapping[i].Item1));
                builder.AddMarkupContent(210, "<br>\r\n                                        Frame rate: ");
                builder.AddContent(211, viewModel.GetFrameRate(viewModel.OutputStreamMapping[i].Item1));
                builder.AddContent(212, " ");
                // localizer["FramePerSec"] is a LocalizedString, and AddContent renders its text.
                // With IStringLocalizer, a missing resource key renders the key name itself.
                builder.AddContent(213, localizer["FramePerSec"]);
                builder.AddMarkupContent(214, "<br>\r\n                                        Bit Rate: ");
                builder.AddContent(215, viewModel.GetBytesCount(viewModel.OutputStreamMapping[i].Item1));
                builder.AddMarkupContent(216, " Mbits/s<br>\r\n                                        Stream time: ");
                // GetRunTime formats the module's uptime from its statistics and returns "---"
                // when there are none.
                builder.AddContent(217, GetRunTime(viewModel.OutputStreamMapping[i].Item1));
                builder.AddMarkupContent(218, "<br><br>");
                // The protocol decides which settings type Item3 is cast to. Each branch uses an
                // as-cast and then reads module.Settings right away, so Item2 and the real
                // streamer type have to agree; otherwise module is null and the next access
                // throws. All five branches set audioPairSelected, but only MPEG2TS and SRT set
                // the ANC flag and custom PIDs.
                if (viewModel.OutputStreamMapping[i].Item2 == StreamingProtocol.MPEG2TS)
                {
                    var module = viewModel.OutputStreamMapping[i].Item3 as Streamer<MPEG2TSSettings>;
                    audioPairSelected = module.Settings.AudioPairSelected;
                    encEnableAnc = module.Settings.EnableAncillary;
                    // Custom PIDs are captured only when the stream enables them. A non-null
                    // customPids later decides whether the Custom PIDs panel exists at all.
                    if (module.Settings.EnableCustomPIDs)
                    {
                        customPids = module.Settings.CustomPids;
                    }
                    builder.OpenElement(219, "span");
                    builder.AddContent(220, "Protocol: ");
                    builder.AddContent(221, module.Settings.Protocol);
                    builder.CloseElement();
                    builder.AddMarkupContent(222, "\r\n                                            <br>\r\n                                            ");
                    builder.OpenElement(223, "span");
                    builder.AddContent(224, "Base port: ");
                    builder.AddContent(225, module.Settings.BasePort);
                    builder.CloseElement();
                    builder.AddMarkupContent(226, "\r\n                                            <br>");
                    // Any routing scheme other than Multicast is shown with the unicast address,
                    // so a new scheme value would land in the unicast line.
                    if (module.Settings.RoutingScheme == RoutingScheme.Multicast)
                    {
                        builder.OpenElement(227, "span");
                        builder.AddContent(228, "Multicast address: ");
                        builder.AddContent(229, module.Settings.MulticastAddress);
                        builder.CloseElement();
                        builder.AddMarkupContent(230, "\r\n                                                <br>");
                    }
                    else
                    {
                        builder.OpenElement(231, "span");
                        builder.AddContent(232, "Unicast address: ");
                        builder.AddContent(233, module.Settings.UnicastAddress);
                        builder.CloseElement();
                        builder.AddMarkupContent(234, "\r\n                                                <br>");
                    }
                    builder.OpenElement(235, "span");
                    builder.AddContent(236, "Network interface: ");
                    builder.AddContent(237, module.Settings.NetworkInterface);
                    builder.CloseElement();
                    builder.AddMarkupContent(238, "\r\n                                            <br>\r\n                                            ");
                    builder.OpenElement(239, "span");
                    builder.AddContent(240, "Time to live: ");
                    builder.AddContent(241, module.Settings.TimeToLive);
                    builder.CloseElement();
                    builder.AddMarkupContent(242, "\r\n                                            <br>");
                    // This line prints only when TsOverRTP is true, so the value after the label
                    // always reads True.
                    if (module.Settings.TsOverRTP)
                    {
                        builder.OpenElement(243, "span");
                        builder.AddContent(244, "TS over RTP: ");
                        builder.AddContent(245, module.Settings.TsOverRTP);
                        builder.CloseElement();
                        builder.AddMarkupContent(246, "\r\n                                                <br>");
                    }
                }
                else if (viewModel.OutputStreamMapping[i].Item2 == StreamingProtocol.SRT)
                {
                    // SRT shows the same core fields as MPEG2TS plus the SRT mode and latency. It
                    // shows the encryption setting only when it is not AES.NoAES, and has no TS
                    // over RTP line.
                    var module = viewModel.OutputStreamMapping[i].Item3 as Streamer<SRTSettings>;
                    audioPairSelected = module.Settings.AudioPairSelected;
                    encEnableAnc = module.Settings.EnableAncillary;
                    if (module.Settings.EnableCustomPIDs)
                    {
                        customPids = module.Settings.CustomPids;
                    }
                    builder.OpenElement(247, "span");
                    builder.AddContent(248, "Protocol: ");
                    builder.AddContent(249, module.Settings.Protocol);
                    builder.CloseElement();
                    builder.AddMarkupContent(250, "\r\n                                            <br>\r\n                                            ");
                    builder.OpenElement(251, "span");
                    builder.AddContent(252, "Base port: ");
                    builder.AddContent(253, module.Settings.BasePort);
                    builder.CloseElement();
                    builder.AddMarkupContent(254, "\r\n                                            <br>\r\n                                            ");
                    builder.OpenElement(255, "span");
                    builder.AddContent(256, "SRT Mode: ");
                    builder.AddContent(257, module.Settings.SrtMode);
                    builder.CloseElement();
                    builder.AddMarkupContent(258, "\r\n                                            <br>");
                    if (module.Settings.RoutingScheme == RoutingScheme.Multicast)
                    {
                        builder.OpenElement(259, "span");
                        builder.AddContent(260, "Multicast address: ");
                        builder.AddContent(261, module.Settings.MulticastAddress);
                        builder.CloseElement();
                        builder.AddMarkupContent(262, "\r\n                                                <br>");
                    }
                    else
                    {
                        builder.OpenElement(263, "span");
                        builder.AddContent(264, "Unicast address: ");
                        builder.AddContent(265, module.Settings.UnicastAddress);
                        builder.CloseElement();
                        builder.AddMarkupContent(266, "\r\n                                                <br>");
                    }
                    if (module.Settings.Encryption != AES.NoAES)
                    {
                        builder.OpenElement(267, "span");
                        builder.AddContent(268, "Encryption: ");
                        builder.AddContent(269, module.Settings.Encryption);
                        builder.CloseElement();
                        builder.AddMarkupContent(270, "\r\n                                                <br>");
                    }
                    builder.OpenElement(271, "span");
                    builder.AddContent(272, "Network interface: ");
                    builder.AddContent(273, module.Settings.NetworkInterface);
                    builder.CloseElement();
                    builder.AddMarkupContent(274, "\r\n                                            <br>\r\n                                            ");
                    builder.OpenElement(275, "span");
                    builder.AddContent(276, "Latency: ");
                    builder.AddContent(277, module.Settings.Latency);
                    builder.CloseElement();
                    builder.AddMarkupContent(278, "\r\n                                            <br>\r\n                                            ");
                    builder.OpenElement(279, "span");
                    builder.AddContent(280, "Time to live: ");
                    builder.AddContent(281, module.Settings.TimeToLive);
                    builder.CloseElement();
                    builder.AddMarkupContent(282, "\r\n                                            <br>");
                }
                else if (viewModel.OutputStreamMapping[i].Item2 == StreamingProtocol.RTSP)
                {
                    // RTSP, RTP and RTMP set only audioPairSelected. For these streams the
                    // Ancillary panel reads ANC: Disabled and no Custom PIDs panel appears. RTSP
                    // has no unicast line and shows a time to live only under multicast, taken
                    // from MulticastTimeToLive rather than TimeToLive.
                    var rtspStream = viewModel.OutputStreamMapping[i].Item3 as Streamer<RTSPSettings>;
                    audioPairSelected = rtspStream.Settings.AudioPairSelected;
                    builder.OpenElement(283, "span");
                    builder.AddContent(284, "Protocol: ");
                    builder.AddContent(285, rtspStream.Settings.Protocol);
                    builder.CloseElement();
                    builder.AddMarkupContent(286, "\r\n                                            <br>\r\n                                            ");
                    builder.OpenElement(287, "span");
                    builder.AddContent(288, "Base port: ");
                    builder.AddContent(289, rtspStream.Settings.BasePort);
                    builder.CloseElement();
                    builder.AddMarkupContent(290, "\r\n                                            <br>");
                    if (rtspStream.Settings.RoutingScheme == RoutingScheme.Multicast)
                    {
                        builder.OpenElement(291, "span");
                        builder.AddContent(292, "Multicast address: ");
                        builder.AddContent(293, rtspStream.Settings.MulticastAddress);
                        builder.CloseElement();
                        builder.AddMarkupContent(294, "\r\n                                                <br>\r\n                                                ");
                        builder.OpenElement(295, "span");
                        builder.AddContent(296, "Time to live: ");
                        builder.AddContent(297, rtspStream.Settings.MulticastTimeToLive);
                        builder.CloseElement();
                        builder.AddMarkupContent(298, "\r\n                                                <br>");
                    }
                    builder.OpenElement(299, "span");
                    builder.AddContent(300, "Network interface: ");
                    builder.AddContent(301, rtspStream.Settings.NetworkInterface);
                    builder.CloseElement();
                    builder.AddMarkupContent(302, "\r\n                                            <br>\r\n                                            ");
                    builder.OpenElement(303, "span");
                    builder.AddContent(304, "Stream name/key: ");
                    builder.AddContent(305, rtspStream.Settings.PathSuffix);
                    builder.CloseElement();
                    builder.AddMarkupContent(306, "\r\n                                            <br>\r\n                                            ");
                    // The URL sits in a read-only text input so it can be selected by hand, with a
                    // Copy button beside it that calls CopyToClipboard.
                    builder.OpenElement(307, "div");
                    builder.AddAttribute(308, "class", "input-group");
                    builder.OpenElement(309, "input");
                    builder.AddAttribute(310, "class", "form-control");
                    builder.AddAttribute(311, "readonly");
                    builder.AddAttribute(312, "type", "text");
                    // GetRtspUrl builds the displayed URL from the streamer module; the Copy
                    // button calls it again rather than reusing this value.
                    builder.AddAttribute(313, "value", viewModel.GetRtspUrl(rtspStream));
                    builder.CloseElement();
                    builder.AddMarkupContent(314, "\r\n                                                ");
                    builder.OpenElement(315, "div");
                    builder.AddAttribute(316, "class", "input-group-append");
                    builder.OpenElement(317, "span");
                    builder.AddAttribute(318, "class", "btn btn-primary form-control");
                    // rtspStream is declared inside the loop body, so each button's lambda
                    // captures its own column's streamer and not a shared variable. GetRtspUrl
                    // runs again at click time, so the copied text reflects the settings at that
                    // moment.
                    builder.AddAttribute(319, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => CopyToClipboard(viewModel.GetRtspUrl(rtspStream))));
                    builder.AddContent(320, "Copy");
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                }
                else if (viewModel.OutputStreamMapping[i].Item2 == StreamingProtocol.RTP)
                {
                    // RTP mirrors the MPEG2TS layout without the TS over RTP line and without
                    // custom PIDs or ANC.
                    var module = viewModel.OutputStreamMapping[i].Item3 as Streamer<RTPSettings>;
                    audioPairSelected = module.Settings.AudioPairSelected;
                    builder.OpenElement(321, "span");
                    builder.AddContent(322, "Protocol: ");
                    builder.AddContent(323, module.Settings.Protocol);
                    builder.CloseElement();
                    builder.AddMarkupContent(324, "\r\n                                            <br>\r\n                                            ");
                    builder.OpenElement(325, "span");
                    builder.AddContent(326, "Base port: ");
                    builder.AddContent(327, module.Settings.BasePort);
                    builder.CloseElement();
                    builder.AddMarkupContent(328, "\r\n                                            <br>");
                    if (module.Settings.RoutingScheme == RoutingScheme.Multicast)
                    {
                        builder.OpenElement(329, "span");
                        builder.AddContent(330, "Multicast address: ");
                        builder.AddContent(331, module.Settings.MulticastAddress);
                        builder.CloseElement();
                        builder.AddMarkupContent(332, "\r\n                                                <br>");
                    }
                    else
                    {
                        builder.OpenElement(333, "span");
                        builder.AddContent(334, "Unicast address: ");
                        builder.AddContent(335, module.Settings.UnicastAddress);
                        builder.CloseElement();
                        builder.AddMarkupContent(336, "\r\n                                                <br>");
                    }
                    builder.OpenElement(337, "span");
                    builder.AddContent(338, "Network interface: ");
                    builder.AddContent(339, module.Settings.NetworkInterface);
                    builder.CloseElement();
                    builder.AddMarkupContent(340, "\r\n                                            <br>\r\n                                            ");
                    builder.OpenElement(341, "span");
                    builder.AddContent(342, "Time to live: ");
                    builder.AddContent(343, module.Settings.TimeToLive);
                    builder.CloseElement();
                    builder.AddMarkupContent(344, "\r\n                                            <br>");
                }
                else if (viewModel.OutputStreamMapping[i].Item2 == StreamingProtocol.RTMP)
                {
                    // RTMP shows a push location instead of routing addresses and adds the RTMP
                    // status message taken from module statistics.
                    var module = viewModel.OutputStreamMapping[i].Item3 as Streamer<RTMPSettings>;
                    audioPairSelected = module.Settings.AudioPairSelected;
                    builder.OpenElement(345, "span");
                    builder.AddContent(346, "Protocol: ");
                    builder.AddContent(347, module.Settings.Protocol);
                    builder.CloseElement();
                    builder.AddMarkupContent(348, "\r\n                                            <br>\r\n                                            ");
                    builder.OpenElement(349, "span");
                    builder.AddContent(350, "Base port: ");
                    builder.AddContent(351, module.Settings.BasePort);
                    builder.CloseElement();
                    builder.AddMarkupContent(352, "\r\n                                            <br>\r\n                                            ");
                    builder.OpenElement(353, "span");
                    builder.AddContent(354, "Push location: ");
                    // Push location and PathSuffix are joined with a slash for display. PathSuffix
                    // is printed again below as the stream name or key.
                    builder.AddContent(355, module.Settings.PushLocation);
                    builder.AddContent(356, "/");
                    builder.AddContent(357, module.Settings.PathSuffix);
                    builder.CloseElement();
                    builder.AddMarkupContent(358, "\r\n                                            <br>\r\n                                            ");
                    builder.OpenElement(359, "span");
                    builder.AddContent(360, "Network interface: ");
                    builder.AddContent(361, module.Settings.NetworkInterface);
                    builder.CloseElement();
                    builder.AddMarkupContent(362, "\r\n                                            <br>\r\n                                            ");
                    builder.OpenElement(363, "span");
                    builder.AddContent(364, "Stream name/key: ");
                    builder.AddContent(365, module.Settings.PathSuffix);
                    builder.CloseElement();
                    builder.AddMarkupContent(366, "\r\n                                            <br>\r\n                                            ");
                    builder.OpenElement(367, "span");
                    builder.AddContent(368, "RTMP message: ");
                    // The ?. keeps a module without statistics from throwing; a null result
                    // renders nothing after the label.
                    builder.AddContent(369, viewModel.GetModuleStatistics(viewModel.OutputStreamMapping[i].Item3.ModuleID)?.RTMPStatus);
                    builder.CloseElement();
                    builder.AddMarkupContent(370, "\r\n                                            <br>");
                }
                // These closes end the body, the collapse div and the accordion item of the Stream
                // Status panel, innermost first.
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(371, "\r\n                            ");
                builder.OpenElement(372, "div");
                builder.AddAttribute(373, "class", "accordion-item");
                builder.OpenElement(374, "h2");
                builder.AddAttribute(375, "class", "accordion-header");
                builder.AddAttribute(376, "id", "panelVideo-heading-" + i.ToString());
                builder.OpenElement(377, "button");
                builder.AddAttribute(378, "class", "accordion-button");
                builder.AddAttribute(379, "type", "button");
                builder.AddAttribute(380, "data-bs-toggle", "collapse");
                builder.AddAttribute(381, "data-bs-target", "#panelVideo-collapse-" + i.ToString());
                builder.AddAttribute(382, "aria-expanded", "true");
                builder.AddAttribute(383, "aria-controls", "panelVideo-collapse-" + i.ToString());
                builder.AddMarkupContent(384, "\r\n                                        Video settings\r\n                                    ");
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(385, "\r\n                                ");
                builder.OpenElement(386, "div");
                builder.AddAttribute(387, "id", "panelVideo-collapse-" + i.ToString());
                builder.AddAttribute(388, "class", "accordion-collapse collapse show");
                builder.AddAttribute(389, "aria-labelledby", "panelVideo-heading-" + i.ToString());
                builder.OpenElement(390, "div");
                builder.AddAttribute(391, "class", "accordion-body");
                builder.OpenElement(392, "span");
                builder.AddContent(393, "Frame size: ");
                // Shows the values resolved before the column was opened, so the override and
                // fallback rules above decide what appears here.
                builder.AddContent(394, frameSize.ToString());
                builder.CloseElement();
                builder.AddMarkupContent(395, "\r\n                                        <br>\r\n                                        ");
                builder.OpenElement(396, "span");
                builder.AddContent(397, "Frame rate: ");
                builder.AddContent(398, frameRate.ToString());
                builder.CloseElement();
                builder.AddMarkupContent(399, "\r\n                                        <br>\r\n                                        ");
                builder.OpenElement(400, "span");
                builder.AddContent(401, "Pixel format: ");
                builder.AddContent(402, pixelFormat.GetStringValue());
                builder.CloseElement();
                builder.AddMarkupContent(403, "\r\n                                        <br>");
                // TargetBitrate is divided by 1000 before the Mb/s suffix, so a stored 8000 prints
                // as 8. The stored value is therefore kept in units a thousand times smaller than
                // the label.
                var bitrate = encSettings.Video.TargetBitrate / 1000;
                builder.OpenElement(404, "span");
                builder.AddContent(405, "Target bitrate: ");
                builder.AddContent(406, bitrate);
                builder.AddContent(407, " Mb/s");
                builder.CloseElement();
                builder.AddMarkupContent(408, "\r\n                                        <br>\r\n                                        ");
                builder.OpenElement(409, "span");
                builder.AddContent(410, "Encoding profile: ");
                builder.AddContent(411, encSettings.Video.Profile);
                builder.CloseElement();
                builder.AddMarkupContent(412, "\r\n                                        <br>\r\n                                        ");
                builder.OpenElement(413, "span");
                builder.AddContent(414, "GOP length: ");
                builder.AddContent(415, encSettings.Video.GOP.IFrameInterval);
                builder.AddContent(416, " frames");
                builder.CloseElement();
                builder.AddMarkupContent(417, "\r\n                                        <br>");
                // The encoding mode line depends only on UseConstantBitrate. The rate control Mode
                // shown next is a separate setting with its own display string.
                var sr = encSettings.Video.RateControl.UseConstantBitrate ? "Use constant bit rate" : "Use variable bit rate";
                builder.OpenElement(418, "span");
                builder.AddContent(419, "Encoding mode: ");
                builder.AddContent(420, sr);
                builder.CloseElement();
                builder.AddMarkupContent(421, "\r\n                                        <br>\r\n                                        ");
                builder.OpenElement(422, "span");
                builder.AddContent(423, "Bit rate control: ");
                builder.AddContent(424, encSettings.Video.RateControl.Mode.GetStringValue());
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(425, "\r\n                            ");
                builder.OpenElement(426, "div");
                builder.AddAttribute(427, "class", "accordion-item");
                builder.OpenElement(428, "h2");
                builder.AddAttribute(429, "class", "accordion-header");
                builder.AddAttribute(430, "id", "panelAudio-heading-" + i.ToString());
                builder.OpenElement(431, "button");
                builder.AddAttribute(432, "class", "accordion-button");
                builder.AddAttribute(433, "type", "button");
                builder.AddAttribute(434, "data-bs-toggle", "collapse");
                builder.AddAttribute(435, "data-bs-target", "#panelAudio-collapse-" + i.ToString());
                builder.AddAttribute(436, "aria-expanded", "true");
                builder.AddAttribute(437, "aria-controls", "panelAudio-collapse-" + i.ToString());
                builder.AddMarkupContent(438, "\r\n                                        Audio settings\r\n                                    ");
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(439, "\r\n                                ");
                builder.OpenElement(440, "div");
                builder.AddAttribute(441, "id", "panelAudio-collapse-" + i.ToString());
                builder.AddAttribute(442, "class", "accordion-collapse collapse show");
                builder.AddAttribute(443, "aria-labelledby", "panelAudio-heading-" + i.ToString());
                builder.OpenElement(444, "div");
                builder.AddAttribute(445, "class", "accordion-body");
                // The 16-channel line is fixed text and does not depend on the stream.
                builder.AddMarkupContent(446, "<span>16 Channels in SDI</span>\r\n                                        <br>");
                // PCM mode is read from Item7's settings, and a null Item7 counts as not PCM. That
                // case selects the AAC line with the encoder's audio profile and bitrate in kb/s.
                if (viewModel.OutputStreamMapping[i].Item7?.Settings.EnablePCMMode ?? false)
                {
                    builder.AddMarkupContent(447, "<span>24 bits PCM</span>");
                }
                else
                {
                    builder.OpenElement(448, "span");
                    builder.AddContent(449, "16 bits AAC ");
                    builder.AddContent(450, encSettings.Audio.Profile);
                    builder.AddContent(451, " ");
                    builder.AddContent(452, encSettings.Audio.Bitrate);
                    builder.AddContent(453, " kb/s");
                    builder.CloseElement();
                }
                builder.AddMarkupContent(454, "<br>\r\n                                        ");
                builder.AddMarkupContent(455, "<span>Channels</span>");
                // In PCM mode the channel range comes from NumOfPCMAudioChannels and is always a
                // run starting at channel 1. Counts other than 2, 4, 6, 8 and 16 print no range,
                // leaving only "Channels enabled".
                if (viewModel.OutputStreamMapping[i].Item7?.Settings.EnablePCMMode ?? false)
                {
                    switch (encSettings.Audio.NumOfPCMAudioChannels)
                    {
                        case 2:
                            builder.AddMarkupContent(456, "<span> 1-2 </span>");
                            break;
                        case 4:
                            builder.AddMarkupContent(457, "<span> 1-4 </span>");
                            break;
                        case 6:
                            builder.AddMarkupContent(458, "<span> 1-6 </span>");
                            break;
                        case 8:
                            builder.AddMarkupContent(459, "<span> 1-8 </span>");
                            break;
                        case 16:
                            builder.AddMarkupContent(460, "<span> 1-16 </span>");
                            break;
                    }
                }
                else
                {
                    // Outside PCM mode, each of the eight stereo pairs is tested separately with
                    // its own extension check on audioPairSelected. The listed ranges can skip
                    // pairs, for example 1-2 and 5-6 with nothing between. Together with the spans
                    // around them the line reads like "Channels 1-2 5-6 enabled".
                    if (audioPairSelected.IsFirstPairEnabled())
                    {
                        builder.AddMarkupContent(461, "<span> 1-2 </span>");
                    }
                    if (audioPairSelected.Is2ndPairEnabled())
                    {
                        builder.AddMarkupContent(462, "<span> 3-4 </span>");
                    }
                    if (audioPairSelected.Is3rdPairEnabled())
                    {
                        builder.AddMarkupContent(463, "<span> 5-6 </span>");
                    }
                    if (audioPairSelected.Is4thPairEnabled())
                    {
                        builder.AddMarkupContent(464, "<span> 7-8 </span>");
                    }
                    if (audioPairSelected.Is5thPairEnabled())
                    {
                        builder.AddMarkupContent(465, "<span> 9-10 </span>");
                    }
                    if (audioPairSelected.Is6thPairEnabled())
                    {
                        builder.AddMarkupContent(466, "<span> 11-12 </span>");
                    }
                    if (audioPairSelected.Is7thPairEnabled())
                    {
                        builder.AddMarkupContent(467, "<span> 13-14 </span>");
                    }
                    if (audioPairSelected.Is8thPairEnabled())
                    {
                        builder.AddMarkupContent(468, "<span> 15-16 </span>");
                    }
                }
                builder.AddMarkupContent(469, "<span>enabled</span>");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(470, "\r\n                            ");
                builder.OpenElement(471, "div");
                builder.AddAttribute(472, "class", "accordion-item");
                builder.OpenElement(473, "h2");
                builder.AddAttribute(474, "class", "accordion-header");
                builder.AddAttribute(475, "id", "panelAnc-heading-" + i.ToString());
                builder.OpenElement(476, "button");
                builder.AddAttribute(477, "class", "accordion-button");
                builder.AddAttribute(478, "type", "button");
                builder.AddAttribute(479, "data-bs-toggle", "collapse");
                builder.AddAttribute(480, "data-bs-target", "#panelAnc-collapse-" + i.ToString());
                builder.AddAttribute(481, "aria-expanded", "true");
                builder.AddAttribute(482, "aria-controls", "panelAnc-collapse-" + i.ToString());
                // The header text and the info icon both sit inside the collapse button, so
                // clicking the icon also toggles the panel.
                builder.AddMarkupContent(483, "\r\n                                        Ancillary settings  ");
                builder.OpenElement(484, "i");
                builder.AddAttribute(485, "class", "fa fa-info-circle");
                builder.AddAttribute(486, "style", "margin-left: 4px;");
                // The tooltip text comes from the same localizer. The explicit string cast uses
                // LocalizedString's conversion to its Value.
                builder.AddAttribute(487, "title", (string)localizer["AncillaryColourTooltip"]);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(488, "\r\n                                ");
                builder.OpenElement(489, "div");
                builder.AddAttribute(490, "id", "panelAnc-collapse-" + i.ToString());
                builder.AddAttribute(491, "class", "accordion-collapse collapse show");
                builder.AddAttribute(492, "aria-labelledby", "panelAnc-heading-" + i.ToString());
                builder.OpenElement(493, "div");
                builder.AddAttribute(494, "class", "accordion-body");
                // encEnableAnc is true only when the MPEG2TS or SRT branch found EnableAncillary
                // set; every other protocol shows Disabled.
                if (encEnableAnc)
                {
                    builder.AddMarkupContent(495, "<span>ANC: Enabled</span>");
                    builder.AddMarkupContent(496, "<br>");
                }
                else
                {
                    builder.AddMarkupContent(497, "<span>ANC: Disabled</span>");
                    builder.AddMarkupContent(498, "<br>");
                }
                // GetAncPackets returns the packets last reported for this stream as tuples of
                // line, a string, and a ulong time. AddToAllPacketsReceived merges them into
                // viewModel.AllPacketsReceivedOutput under the same Item1 key. The list drawn
                // below is that accumulated history, not just the fresh batch. Because merging
                // happens while rendering, every re-render from a timer, binder or page change
                // feeds the history.
                List<Tuple<int, string, ulong>> ancPackets = viewModel.GetAncPackets(viewModel.OutputStreamMapping[i].Item1);
                viewModel.AddToAllPacketsReceived(viewModel.OutputStreamMapping[i].Item1, ancPackets, viewModel.AllPacketsReceivedOutput);
                // currentTime is taken once per column so every packet in it is aged against the
                // same instant.
                long currentTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                // Indexes AllPacketsReceivedOutput by the key just merged, so it relies on
                // AddToAllPacketsReceived having created that entry. Each entry produces at most
                // one line.
                for (int j = 0; j < viewModel.AllPacketsReceivedOutput[viewModel.OutputStreamMapping[i].Item1].Count; j++)
                {
                    var item = viewModel.AllPacketsReceivedOutput[viewModel.OutputStreamMapping[i].Item1][j];
                    // Item3 is a timestamp in Unix seconds, cast to long so the subtraction is
                    // signed. A timestamp slightly in the future gives a negative difference and
                    // shows green.
                    long difference = currentTime - (long)item.Item3;
                    // Age bands are green under 10 s, yellow from 10 to 29 s and red from 30 to 59
                    // s. At 60 s or older a packet is not drawn, though it stays in the history.
                    // For example, a packet stamped 1000 viewed at 1025 is 25 s old and gets the
                    // yellow dot.
                    if (difference < 60)
                    {
                        if (difference < 10)
                        {
                            builder.OpenElement(499, "span");
                            builder.AddContent(500, "Line ");
                            builder.AddContent(501, item.Item1);
                            builder.AddContent(502, " - ");
                            builder.AddContent(503, item.Item2);
                            builder.CloseElement();
                            // A checked radio with pointer-events: none acts as a non-clickable
                            // coloured marker; accent-color sets its colour.
                            builder.AddMarkupContent(504, "\r\n                                                        <input type=\"radio\" class=\"radio-green\" style=\"accent-color: green; margin-left: 2px; pointer-events: none;\" checked>\r\n                                                        <br>");
                        }
                        else if (difference >= 10 && difference < 30)
                        {
                            builder.OpenElement(505, "span");
                            builder.AddContent(506, "Line ");
                            builder.AddContent(507, item.Item1);
                            builder.AddContent(508, " - ");
                            builder.AddContent(509, item.Item2);
                            builder.CloseElement();
                            builder.AddMarkupContent(510, "\r\n                                                        <input type=\"radio\" class=\"radio-yellow\" style=\"accent-color: yellow; padding-left: 2px; pointer-events: none;\" checked>\r\n                                                        <br>");
                        }
                        else if (difference >= 30)
                        {
                            builder.OpenElement(511, "span");
                            builder.AddContent(512, "Line ");
                            builder.AddContent(513, item.Item1);
                            builder.AddContent(514, " - ");
                            builder.AddContent(515, item.Item2);
                            builder.CloseElement();
                            builder.AddMarkupContent(516, "\r\n                                                        <input type=\"radio\" class=\"radio-red\" style=\"accent-color: red; padding-left: 2px; pointer-events: none;\" checked>\r\n                                                        <br>");
                        }
                    }
                }
                // Separates the packet lines from the SCTE lines. With no recent packets the panel
                // shows only the ANC status, this gap and the SCTE lines.
                builder.AddMarkupContent(517, "<br>");
                // Get104to35Status takes the streamer module and is called twice per column: here
                // and again for the SCTE 35 PID line in the Custom PIDs panel.
                if (viewModel.Get104to35Status(viewModel.OutputStreamMapping[i].Item3))
                {
                    builder.AddMarkupContent(518, "<span>SCTE 104 to SCTE 35: Enabled</span>");
                    builder.AddMarkupContent(519, "<br>");
                }
                else
                {
                    builder.AddMarkupContent(520, "<span>SCTE 104 to SCTE 35: Disabled</span>");
                    builder.AddMarkupContent(521, "<br>");
                }
                builder.AddMarkupContent(522, "\r\n                                        Last SCTE message: ");
                // GetSCTETime receives the whole accumulated history for this stream, including
                // entries of 60 s or older that the loop above skipped.
                builder.AddContent(523, viewModel.GetSCTETime(viewModel.AllPacketsReceivedOutput[viewModel.OutputStreamMapping[i].Item1]));
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                // The Custom PIDs panel exists only when an MPEG2TS or SRT stream has
                // EnableCustomPIDs set. Otherwise customPids stays null and the column ends after
                // the ancillary panel.
                if (customPids != null)
                {
                    builder.OpenElement(524, "div");
                    builder.AddAttribute(525, "class", "accordion-item");
                    builder.OpenElement(526, "h2");
                    builder.AddAttribute(527, "class", "accordion-header");
                    builder.AddAttribute(528, "id", "panelAnc-heading-" + i.ToString());
                    builder.OpenElement(529, "button");
                    builder.AddAttribute(530, "class", "accordion-button");
                    builder.AddAttribute(531, "type", "button");
                    builder.AddAttribute(532, "data-bs-toggle", "collapse");
                    builder.AddAttribute(533, "data-bs-target", "#panelAnc-collapse-" + i.ToString());
                    builder.AddAttribute(534, "aria-expanded", "true");
                    builder.AddAttribute(535, "aria-controls", "panelAnc-collapse-" + i.ToString());
                    builder.AddMarkupContent(536, "\r\n                                            Custom PIDs\r\n                                        ");
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.AddMarkupContent(537, "\r\n                                    ");
                    builder.OpenElement(538, "div");
                    builder.AddAttribute(539, "id", "panelAnc-collapse-" + i.ToString());
                    builder.AddAttribute(540, "class", "accordion-collapse collapse show");
                    builder.AddAttribute(541, "aria-labelledby", "panelAnc-heading-" + i.ToString());
                    builder.OpenElement(542, "div");
                    builder.AddAttribute(543, "class", "accordion-body");
                    builder.OpenElement(544, "span");
                    builder.AddContent(545, "Video and PCR PID: ");
                    builder.AddContent(546, customPids.VideoAndPcrPid);
                    builder.CloseElement();
                    // In PCM mode only FirstAudioTrackPid and FifthAudioTrackPid are shown,
                    // labelled first and second track and each only when non-zero. The stereo pair
                    // selection is not consulted on this path.
                    if (viewModel.OutputStreamMapping[i].Item7?.Settings.EnablePCMMode ?? false)
                    {
                        if (customPids.FirstAudioTrackPid != 0)
                        {
                            builder.AddMarkupContent(547, "<br>\r\n                                                    ");
                            builder.OpenElement(548, "span");
                            builder.AddContent(549, "PID mapping: first track - ");
                            builder.AddContent(550, customPids.FirstAudioTrackPid);
                            builder.CloseElement();
                        }
                        if (customPids.FifthAudioTrackPid != 0)
                        {
                            builder.AddMarkupContent(551, "<br>\r\n                                                    ");
                            builder.OpenElement(552, "span");
                            builder.AddContent(553, "PID mapping: second track - ");
                            builder.AddContent(554, customPids.FifthAudioTrackPid);
                            builder.CloseElement();
                        }
                    }
                    else
                    {
                        // Outside PCM mode a track PID line needs both a non-zero PID and its pair
                        // enabled, so a configured PID for a disabled pair stays hidden. The eight
                        // PID fields map in order to pairs 1-2 through 15-16.
                        if (customPids.FirstAudioTrackPid != 0 && audioPairSelected.IsFirstPairEnabled())
                        {
                            builder.AddMarkupContent(555, "<br>\r\n                                                    ");
                            builder.OpenElement(556, "span");
                            builder.AddContent(557, "PID mapping: 1-2 - ");
                            builder.AddContent(558, customPids.FirstAudioTrackPid);
                            builder.CloseElement();
                        }
                        if (customPids.SecondAudioTrackPid != 0 && audioPairSelected.Is2ndPairEnabled())
                        {
                            builder.AddMarkupContent(559, "<br>\r\n                                                    ");
                            builder.OpenElement(560, "span");
                            builder.AddContent(561, "PID mapping: 3-4 - ");
                            builder.AddContent(562, customPids.SecondAudioTrackPid);
                            builder.CloseElement();
                        }
                        if (customPids.ThirdAudioTrackPid != 0 && audioPairSelected.Is3rdPairEnabled())
                        {
                            builder.AddMarkupContent(563, "<br>\r\n                                                    ");
                            builder.OpenElement(564, "span");
                            builder.AddContent(565, "PID mapping: 5-6 - ");
                            builder.AddContent(566, customPids.ThirdAudioTrackPid);
                            builder.CloseElement();
                        }
                        if (customPids.FourthAudioTrackPid != 0 && audioPairSelected.Is4thPairEnabled())
                        {
                            builder.AddMarkupContent(567, "<br>\r\n                                                    ");
                            builder.OpenElement(568, "span");
                            builder.AddContent(569, "PID mapping: 7-8 - ");
                            builder.AddContent(570, customPids.FourthAudioTrackPid);
                            builder.CloseElement();
                        }
                        if (customPids.FifthAudioTrackPid != 0 && audioPairSelected.Is5thPairEnabled())
                        {
                            builder.AddMarkupContent(571, "<br>\r\n                                                    ");
                            builder.OpenElement(572, "span");
                            builder.AddContent(573, "PID mapping: 9-10 - ");
                            builder.AddContent(574, customPids.FifthAudioTrackPid);
                            builder.CloseElement();
                        }
                        if (customPids.SixthAudioTrackPid != 0 && audioPairSelected.Is6thPairEnabled())
                        {
                            builder.AddMarkupContent(575, "<br>\r\n                                                    ");
                            builder.OpenElement(576, "span");
                            builder.AddContent(577, "PID mapping: 11-12 - ");
                            builder.AddContent(578, customPids.SixthAudioTrackPid);
                            builder.CloseElement();
                        }
                        if (customPids.SeventhAudioTrackPid != 0 && audioPairSelected.Is7thPairEnabled())
                        {
                            builder.AddMarkupContent(579, "<br>\r\n                                                    ");
                            builder.OpenElement(580, "span");
                            builder.AddContent(581, "PID mapping: 13-14 - ");
                            builder.AddContent(582, customPids.SeventhAudioTrackPid);
                            builder.CloseElement();
                        }
                        if (customPids.EighthAudioTrackPid != 0 && audioPairSelected.Is8thPairEnabled())
                        {
                            builder.AddMarkupContent(583, "<br>\r\n                                                    ");
                            builder.OpenElement(584, "span");
                            builder.AddContent(585, "PID mapping: 15-16 - ");
                            builder.AddContent(586, customPids.EighthAudioTrackPid);
                            builder.CloseElement();
                        }
                    }
                    // The VANC PID line follows the same ANC flag as the Ancillary panel, and a
                    // zero PID counts as unset.
                    if (encEnableAnc && customPids.AncPid != 0)
                    {
                        builder.AddMarkupContent(587, "<br>\r\n                                                ");
                        builder.OpenElement(588, "span");
                        builder.AddContent(589, "VANC PID - ");
                        builder.AddContent(590, customPids.AncPid);
                        builder.CloseElement();
                    }
                    // The SCTE 35 PID line appears only when SCTE 104 to 35 conversion is on for
                    // this streamer and the PID is non-zero.
                    if (viewModel.Get104to35Status(viewModel.OutputStreamMapping[i].Item3) && customPids.Scte35Pid != 0)
                    {
                        builder.AddMarkupContent(591, "<br>\r\n                                                ");
                        builder.OpenElement(592, "span");
                        builder.AddContent(593, "SCTE 35 PID - ");
                        builder.AddContent(594, customPids.Scte35Pid);
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                }
                // Closes the accordion div and then the column opened at the top of this
                // iteration.
                builder.CloseElement();
                builder.CloseElement();
            }
            // Pads the row to four columns when the page holds fewer streams. For example,
            // OutputStartIndex 8 and OutputEndIndex 10 draw two stream columns and then two empty
            // ones, so each stream column keeps a quarter of the width. A page of four or more
            // streams gets no padding.
            if (viewModel.OutputEndIndex - viewModel.OutputStartIndex != 4)
            {
                for (int column = viewModel.OutputEndIndex - viewModel.OutputStartIndex; column < 4; column++)
                {
                    builder.AddMarkupContent(595, "<div class=\"col\"></div>");
                }
            }
            // Closes the stream row opened before the loop.
            builder.CloseElement();
            builder.AddMarkupContent(596, "\r\n\r\n            ");
            builder.OpenElement(597, "div");
            builder.AddAttribute(598, "class", "row mt-3");
            builder.OpenElement(599, "div");
            builder.AddAttribute(600, "class", "col");
            builder.OpenElement(601, "div");
            builder.AddAttribute(602, "class", "float-end");
            // Second paginator for the same list, placed under the columns with identical
            // parameters, so either one can change the page.
            builder.OpenComponent<StatusPaginator>(603);
            builder.AddAttribute(604, "ViewModel", viewModel);
            builder.AddAttribute(605, "PageChangeCB", EventCallback.Factory.Create(this, OnChangedHandler));
            builder.AddAttribute(606, "IsOutput", true);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(607, "\r\n\r\n            ");
            // The legend is static markup and does not change with stream state. It labels the
            // black dot None, the tooltip the Outputs pane uses for NoInput.
            builder.AddMarkupContent(608, "<div class=\"row mt-3\"><div class=\"col\"><div class=\"float-end\"><div class=\"accordion-item\"><h2 class=\"accordion-header\" id=\"pannelLegend-heading\"><button class=\"accordion-button\" type=\"button\" data-bs-toggle=\"collapse\" data-bs-target=\"#panelLegendcollapse\" aria-expanded=\"true\" aria-controls=\"panelLegendcollapse\">\r\n                                    Status\r\n                                </button></h2>\r\n                            <div id=\"panelLegendcollapse\" class=\"accordion-collapse collapse show\" aria-labelledby=\"pannelLegend-heading\"><div class=\"accordion-body\"><div class=\"d-flex flex-row\"><div title=\"Connected\"><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"16\" height=\"16\" fill=\"green\" class=\"bi bi-circle-fill\" viewBox=\"0 0 16 16\"><circle cx=\"8\" cy=\"8\" r=\"8\"></circle></svg></div>\r\n                                        <span class=\"ps-2\">Connected</span></div>\r\n\r\n                                    <div class=\"d-flex flex-row mt-1\"><div title=\"Connecting\"><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"16\" height=\"16\" fill=\"yellow\" class=\"bi bi-circle-fill\" viewBox=\"0 0 16 16\"><circle cx=\"8\" cy=\"8\" r=\"8\"></circle></svg></div>\r\n                                        <span class=\"ps-2\">Connecting</span></div>\r\n\r\n                                    <div class=\"d-flex flex-row mt-1\"><div title=\"Disconnected\"><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"16\" height=\"16\" fill=\"red\" class=\"bi bi-circle-fill\" viewBox=\"0 0 16 16\"><circle cx=\"8\" cy=\"8\" r=\"8\"></circle></svg></div>\r\n                                        <span class=\"ps-2\">Disconnected</span></div>\r\n\r\n                                    <div class=\"d-flex flex-row mt-1\"><div title=\"Degraded\"><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"16\" height=\"16\" fill=\"orange\" class=\"bi bi-circle-fill\" viewBox=\"0 0 16 16\"><circle cx=\"8\" cy=\"8\" r=\"8\"></circle></svg></div>\r\n                                        <span class=\"ps-2\">Degraded</span></div>\r\n\r\n                                    <div class=\"d-flex flex-row mt-1\"><div title=\"Fallback\"><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"16\" height=\"16\" fill=\"blue\" class=\"bi bi-circle-fill\" viewBox=\"0 0 16 16\"><circle cx=\"8\" cy=\"8\" r=\"8\"></circle></svg></div>\r\n                                        <span class=\"ps-2\">Fallback</span></div>\r\n\r\n                                    <div class=\"d-flex flex-row mt-1\"><div title=\"None\"><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"16\" height=\"16\" fill=\"black\" class=\"bi bi-circle-fill\" viewBox=\"0 0 16 16\"><circle cx=\"8\" cy=\"8\" r=\"8\"></circle></svg></div>\r\n                                        <span class=\"ps-2\">None</span></div>\r\n\r\n                                    <div class=\"d-flex flex-row mt-1\"><div title=\"Unknown\"><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"16\" height=\"16\" fill=\"white\" class=\"bi bi-circle-fill\" viewBox=\"0 0 16 16\"><circle cx=\"8\" cy=\"8\" r=\"8\"></circle></svg></div>\r\n                                        <span class=\"ps-2\">Unknown</span></div></div></div></div></div></div></div>");
            // Closes the nav-input pane.
            builder.CloseElement();
            builder.AddMarkupContent(609, "\r\n        ");
            builder.OpenElement(610, "div");
            // Pane listing InputStreamMapping, opened on first load when DecoderActive holds
            // "active show".
            builder.AddAttribute(611, "class", "tab-pane fade m-3 " + DecoderActive);
            builder.AddAttribute(612, "id", "nav-output");
            builder.AddAttribute(613, "role", "tabpanel");
            builder.AddAttribute(614, "aria-labelledby", "nav-output-tab");
            builder.OpenElement(615, "div");
            builder.AddAttribute(616, "class", "row");
            builder.OpenElement(617, "div");
            builder.AddAttribute(618, "class", "col");
            builder.AddMarkupContent(619, "<span class=\"align-middle pt-2 d-inline-block pe-1\">Show Previews</span>\r\n                    ");
            builder.OpenElement(620, "span");
            builder.AddAttribute(621, "class", "form-check-inline form-switch align-middle");
            builder.OpenElement(622, "input");
            builder.AddAttribute(623, "type", "checkbox");
            builder.AddAttribute(624, "class", "clickable form-check-input");
            // Bound like the other preview switch but to IsOutputPreviewModeEnabled, which is kept
            // in a field of this component. Its setter starts or stops the second timer and calls
            // OnChangedHandler. The flag decides below whether each column embeds a Preview.
            builder.AddAttribute(625, "checked", BindConverter.FormatValue(IsOutputPreviewModeEnabled));
            builder.AddAttribute(626, "onchange", EventCallback.Factory.CreateBinder(this, (bool value) => IsOutputPreviewModeEnabled = value, IsOutputPreviewModeEnabled));
            builder.SetUpdatesAttributeName("checked");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(627, "\r\n                ");
            builder.OpenElement(628, "div");
            builder.AddAttribute(629, "class", "col");
            builder.OpenElement(630, "div");
            builder.AddAttribute(631, "class", "float-end");
            // This paginator and the bottom one in this pane are passed IsOutput false, unlike the
            // two in the Inputs pane. The loop below pages with InputStartIndex and InputEndIndex.
            builder.OpenComponent<StatusPaginator>(632);
            builder.AddAttribute(633, "ViewModel", viewModel);
            builder.AddAttribute(634, "PageChangeCB", EventCallback.Factory.Create(this, OnChangedHandler));
            builder.AddAttribute(635, "IsOutput", false);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(636, "\r\n            ");
            builder.OpenElement(637, "div");
            builder.AddAttribute(638, "class", "row");
            // In each InputStreamMapping tuple, Item1 keys the ANC packet history and Item2 is the
            // protocol. Item3 is the streamer module, Item4 is the module whose ModuleID keys
            // statistics and connection state, and Item5 is the SDI output module with its
            // settings. The half-open range and padding rules match the loop in the Inputs pane.
            for (int i = viewModel.InputStartIndex; i < viewModel.InputEndIndex; i++)
            {
                // Only the MPEG2TS and SRT branches below can set customPids; this side has no
                // audio pair or ANC locals.
                CustomPids customPids = null;
                var decOutputSettings = viewModel.InputStreamMapping[i].Item5;

                builder.OpenElement(639, "div");
                builder.AddAttribute(640, "class", "col");
                builder.OpenElement(641, "div");
                builder.AddAttribute(642, "class", "accordion");
                builder.AddAttribute(643, "id", "accordionPanelsStayOpenExample");
                builder.OpenElement(644, "div");
                builder.AddAttribute(645, "class", "accordion-item");
                builder.OpenElement(646, "h2");
                builder.AddAttribute(647, "class", "accordion-header");
                builder.AddAttribute(648, "id", "panelOutput-heading-" + i.ToString());
                builder.OpenElement(649, "button");
                builder.AddAttribute(650, "class", "accordion-button");
                builder.AddAttribute(651, "type", "button");
                builder.AddAttribute(652, "data-bs-toggle", "collapse");
                builder.AddAttribute(653, "data-bs-target", "#panelOutputcollapse-" + i.ToString());
                builder.AddAttribute(654, "aria-expanded", "true");
                builder.AddAttribute(655, "aria-controls", "panelOutputcollapse-" + i.ToString());
                builder.AddMarkupContent(656, "\r\n                                        Output\r\n                                    ");
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(657, "\r\n                                ");
                builder.OpenElement(658, "div");
                builder.AddAttribute(659, "id", "panelOutputcollapse-" + i.ToString());
                builder.AddAttribute(660, "class", "accordion-collapse collapse show");
                builder.AddAttribute(661, "aria-labelledby", "panelOutput-heading-" + i.ToString());
                builder.OpenElement(662, "div");
                builder.AddAttribute(663, "class", "accordion-body");
                // PortIndex is zero-based, so port 0 is shown as SDI Output 1.
                int outputNumber = decOutputSettings.PortIndex + 1;
                builder.OpenElement(664, "span");
                builder.AddContent(665, "SDI Output ");
                builder.AddContent(666, outputNumber);
                builder.CloseElement();
                builder.AddMarkupContent(667, "\r\n                                        <br>\r\n                                        <br>\r\n                                        ");
                builder.OpenElement(668, "span");
                builder.AddContent(669, "Output resolution : ");
                // GetResolutionDisplay appends the fractional part to a forced mode ending in 59
                // or 29. Colour space and transfer function follow on the same line.
                builder.AddContent(670, GetResolutionDisplay(decOutputSettings.Settings.ForcedVideoOutMode));
                builder.AddContent(671, " - ");
                // Colorspace goes through GetStringValue, while TransferFunction is passed as the
                // value itself and renders through its ToString.
                builder.AddContent(672, decOutputSettings.Settings.VideoCharacteristics.Colorspace.GetStringValue());
                builder.AddContent(673, "  ");
                builder.AddContent(674, decOutputSettings.Settings.VideoCharacteristics.TransferFunction);
                builder.CloseElement();
                builder.AddMarkupContent(675, "\r\n                                        <br>\r\n                                        ");
                builder.OpenElement(676, "span");
                builder.AddContent(677, "Output mode : ");
                builder.AddContent(678, decOutputSettings.Settings.OutputMode.GetStringValue());
                builder.CloseElement();
                builder.AddMarkupContent(679, "\r\n                                        <br>");
                // The output module is wrapped in a one-item list, so the loop body runs once. The
                // as-cast hands Preview null if Item5 is not a LocalVideoOut.
                List<IModule> outputModule = new List<IModule>();
                outputModule.Add(decOutputSettings);
                foreach (var current in outputModule)
                {
                    // The flag is read per column, so flipping the switch adds or removes a
                    // Preview in every output column on the next render. While it is on, the
                    // output timer re-renders the page every five seconds.
                    if (IsOutputPreviewModeEnabled)
                    {
                        builder.OpenComponent<Preview>(680);
                        builder.AddAttribute(681, "Module", (IModule)(current as LocalVideoOut));
                        builder.CloseComponent();
                    }
                }
                // Fixed latency is shown only when UseFixedLatency is set. Follow input source
                // below is a flag line with no value.
                if (decOutputSettings.Settings.UseFixedLatency)
                {
                    builder.AddMarkupContent(682, "<br>\r\n                                            ");
                    builder.OpenElement(683, "span");
                    builder.AddContent(684, "Fixed latency : ");
                    builder.AddContent(685, decOutputSettings.Settings.FixedLatency);
                    builder.CloseElement();
                }
                if (decOutputSettings.Settings.FollowInputSource)
                {
                    builder.AddMarkupContent(686, "<br>\r\n                                            ");
                    builder.AddMarkupContent(687, "<span>Follow input source</span>");
                }
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(688, "\r\n                            ");
                builder.OpenElement(689, "div");
                builder.AddAttribute(690, "class", "accordion-item");
                builder.OpenElement(691, "h2");
                builder.AddAttribute(692, "class", "accordion-header");
                builder.AddAttribute(693, "id", "panelInputs-heading-" + i.ToString());
                builder.OpenElement(694, "button");
                builder.AddAttribute(695, "class", "accordion-button");
                builder.AddAttribute(696, "type", "button");
                builder.AddAttribute(697, "data-bs-toggle", "collapse");
                builder.AddAttribute(698, "data-bs-target", "#panelInputscollapse-" + i.ToString());
                builder.AddAttribute(699, "aria-expanded", "true");
                builder.AddAttribute(700, "aria-controls", "panelInputscollapse-" + i.ToString());
                builder.AddMarkupContent(701, "\r\n                                        Input Stream\r\n                                    ");
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(702, "\r\n                                ");
                builder.OpenElement(703, "div");
                builder.AddAttribute(704, "id", "panelInputscollapse-" + i.ToString());
                builder.AddAttribute(705, "class", "accordion-collapse collapse show");
                builder.AddAttribute(706, "aria-labelledby", "panelInputs-heading-" + i.ToString());
                builder.OpenElement(707, "div");
                builder.AddAttribute(708, "class", "accordion-body");
                builder.OpenElement(709, "div");
                builder.AddAttribute(710, "class", "float-end");
                // Connection state here is keyed by Item4's ModuleID, and a null Item4 looks up
                // Guid.Empty. Inside, the ?. chain means a null entry or manager matches no state
                // and draws nothing. There is no Fallback or Unknown branch on this side, so those
                // states also leave the dot empty. NoInput is titled None to match the legend.
                if (informationObserver.StreamInformation.TryGetValue(viewModel.InputStreamMapping[i].Item4?.ModuleID ?? Guid.Empty, out var inputInfo))
                {
                    if (inputInfo?.ConnectionStateManager?.ConnectionState == ConnectionState.Connected)
                    {
                        builder.AddMarkupContent(711, "<div title=\"Connected\"><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"32\" height=\"32\" fill=\"green\" class=\"bi bi-circle-fill\" viewBox=\"0 0 32 32\"><circle cx=\"16\" cy=\"16\" r=\"16\"></circle></svg></div>");
                    }
                    else if (inputInfo?.ConnectionStateManager?.ConnectionState == ConnectionState.Connecting)
                    {
                        builder.AddMarkupContent(712, "<div title=\"Connecting\"><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"32\" height=\"32\" fill=\"yellow\" class=\"bi bi-circle-fill\" viewBox=\"0 0 32 32\"><circle cx=\"16\" cy=\"16\" r=\"16\"></circle></svg></div>");
                    }
                    else if (inputInfo?.ConnectionStateManager?.ConnectionState == ConnectionState.Disconnected)
                    {
                        builder.AddMarkupContent(713, "<div title=\"Disconnected\"><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"32\" height=\"32\" fill=\"red\" class=\"bi bi-circle-fill\" viewBox=\"0 0 32 32\"><circle cx=\"16\" cy=\"16\" r=\"16\"></circle></svg></div>");
                    }
                    else if (inputInfo?.ConnectionStateManager?.ConnectionState == ConnectionState.Degraded)
                    {
                        builder.AddMarkupContent(714, "<div title=\"Degraded\"><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"32\" height=\"32\" fill=\"orange\" class=\"bi bi-circle-fill\" viewBox=\"0 0 32 32\"><circle cx=\"16\" cy=\"16\" r=\"16\"></circle></svg></div>");
                    }
                    else if (inputInfo?.ConnectionStateManager?.ConnectionState == ConnectionState.NoInput)
                    {
                        builder.AddMarkupContent(715, "<div title=\"None\"><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"32\" height=\"32\" fill=\"black\" class=\"bi bi-circle-fill\" viewBox=\"0 0 32 32\"><circle cx=\"16\" cy=\"16\" r=\"16\"></circle></svg></div>");
                    }
                }
                else
                {
                    builder.AddMarkupContent(716, "<div title=\"Unknown\"><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"32\" height=\"32\" fill=\"white\" class=\"bi bi-circle-fill\" viewBox=\"0 0 32 32\"><circle cx=\"16\" cy=\"16\" r=\"16\"></circle></svg></div>");
                }
                builder.CloseElement();
                builder.AddMarkupContent(717, "\r\n\r\n                                        Stream status<br>\r\n                                        Name: ");
                // The name comes from the streamer's FriendlyName through GetDummyModuleName,
                // which returns an empty string for types it does not list, including the RTMP
                // streamer.
                builder.AddContent(718, GetDummyModuleName(viewModel.InputStreamMapping[i].Item3));
                builder.AddMarkupContent(719, "<br>\r\n                                        Frame rate: ");
                // Unlike the lookup above, these three calls read Item4.ModuleID directly, so they
                // need Item4 to be non-null.
                builder.AddContent(720, viewModel.GetFrameRate(viewModel.InputStreamMapping[i].Item4.ModuleID));
                builder.AddContent(721, " ");
                builder.AddContent(722, localizer["FramePerSec"]);
                builder.AddMarkupContent(723, "<br>\r\n                                        Bit Rate: ");
                builder.AddContent(724, viewModel.GetBytesCount(viewModel.InputStreamMapping[i].Item4.ModuleID));
                builder.AddMarkupContent(725, " Mbits/s<br>\r\n                                        Stream time: ");
                builder.AddContent(726, GetRunTime(viewModel.InputStreamMapping[i].Item4.ModuleID));
                builder.AddMarkupContent(727, "<br><br>");
                // The protocol branches mirror the Inputs pane but only collect customPids. There
                // is no RTMP branch, so an RTMP entry gets no protocol lines.
                if (viewModel.InputStreamMapping[i].Item2 == StreamingProtocol.MPEG2TS)
                {
                    // Same as-cast rule as the Inputs pane: Item3 must be the streamer type
                    // matching Item2, otherwise module is null and reading Settings throws.
                    var module = viewModel.InputStreamMapping[i].Item3 as Streamer<MPEG2TSSettings>;
                    if (module.Settings.EnableCustomPIDs)
                    {
                        customPids = module.Settings.CustomPids;
                    }
                    builder.OpenElement(728, "span");
                    builder.AddContent(729, "Protocol: ");
                    builder.AddContent(730, module.Settings.Protocol);
                    builder.CloseElement();
                    builder.AddMarkupContent(731, "\r\n                                            <br>\r\n                                            ");
                    builder.OpenElement(732, "span");
                    builder.AddContent(733, "Base port: ");
                    builder.AddContent(734, module.Settings.BasePort);
                    builder.CloseElement();
                    builder.AddMarkupContent(735, "\r\n                                            <br>");
                    if (module.Settings.RoutingScheme == RoutingScheme.Multicast)
                    {
                        builder.OpenElement(736, "span");
                        builder.AddContent(737, "Multicast address: ");
                        builder.AddContent(738, module.Settings.MulticastAddress);
                        builder.CloseElement();
                        builder.AddMarkupContent(739, "\r\n                                                <br>");
                    }
                    else
                    {
                        builder.OpenElement(740, "span");
                        builder.AddContent(741, "Unicast address: ");
                        builder.AddContent(742, module.Settings.UnicastAddress);
                        builder.CloseElement();
                        builder.AddMarkupContent(743, "\r\n                                                <br>");
                    }
                    builder.OpenElement(744, "span");
                    builder.AddContent(745, "Network interface: ");
                    builder.AddContent(746, module.Settings.NetworkInterface);
                    builder.CloseElement();
                    builder.AddMarkupContent(747, "\r\n                                            <br>\r\n                                            ");
                    builder.OpenElement(748, "span");
                    builder.AddContent(749, "Time to live: ");
                    builder.AddContent(750, module.Settings.TimeToLive);
                    builder.CloseElement();
                    builder.AddMarkupContent(751, "\r\n                                            <br>");
                    if (module.Settings.TsOverRTP)
                    {
                        builder.OpenElement(752, "span");
                        builder.AddContent(753, "TS over RTP: ");
                        builder.AddContent(754, module.Settings.TsOverRTP);
                        builder.CloseElement();
                        builder.AddMarkupContent(755, "\r\n                                                <br>");
                    }
                }
                else if (viewModel.InputStreamMapping[i].Item2 == StreamingProtocol.SRT)
                {
                    var module = viewModel.InputStreamMapping[i].Item3 as Streamer<SRTSettings>;
                    if (module.Settings.EnableCustomPIDs)
                    {
                        customPids = module.Settings.CustomPids;
                    }
                    builder.OpenElement(756, "span");
                    builder.AddContent(757, "Protocol: ");
                    builder.AddContent(758, module.Settings.Protocol);
                    builder.CloseElement();
                    builder.AddMarkupContent(759, "\r\n                                            <br>\r\n                                            ");
                    builder.OpenElement(760, "span");
                    builder.AddContent(761, "Base port: ");
                    builder.AddContent(762, module.Settings.BasePort);
                    builder.CloseElement();
                    builder.AddMarkupContent(763, "\r\n                                            <br>\r\n                                            ");
                    builder.OpenElement(764, "span");
                    builder.AddContent(765, "SRT Mode: ");
                    builder.AddContent(766, module.Settings.SrtMode);
                    builder.CloseElement();
                    builder.AddMarkupContent(767, "\r\n                                            <br>");
                    if (module.Settings.RoutingScheme == RoutingScheme.Multicast)
                    {
                        builder.OpenElement(768, "span");
                        builder.AddContent(769, "Multicast address: ");
                        builder.AddContent(770, module.Settings.MulticastAddress);
                        builder.CloseElement();
                        builder.AddMarkupContent(771, "\r\n                                                <br>");
                    }
                    else
                    {
                        builder.OpenElement(772, "span");
                        builder.AddContent(773, "Unicast address: ");
                        builder.AddContent(774, module.Settings.UnicastAddress);
                        builder.CloseElement();
                        builder.AddMarkupContent(775, "\r\n                                                <br>");
                    }
                    if (module.Settings.Encryption != AES.NoAES)
                    {
                        builder.OpenElement(776, "span");
                        builder.AddContent(777, "Encryption: ");
                        builder.AddContent(778, module.Settings.Encryption);
                        builder.CloseElement();
                        builder.AddMarkupContent(779, "\r\n                                                <br>");
                    }
                    builder.OpenElement(780, "span");
                    builder.AddContent(781, "Network interface: ");
                    builder.AddContent(782, module.Settings.NetworkInterface);
                    builder.CloseElement();
                    builder.AddMarkupContent(783, "\r\n                                            <br>\r\n                                            ");
                    builder.OpenElement(784, "span");
                    builder.AddContent(785, "Latency: ");
                    builder.AddContent(786, module.Settings.Latency);
                    builder.CloseElement();
                    builder.AddMarkupContent(787, "\r\n                                            <br>\r\n                                            ");
                    builder.OpenElement(788, "span");
                    builder.AddContent(789, "Time to live: ");
                    builder.AddContent(790, module.Settings.TimeToLive);
                    builder.CloseElement();
                    builder.AddMarkupContent(791, "\r\n                                            <br>");
                }
                else if (viewModel.InputStreamMapping[i].Item2 == StreamingProtocol.RTSP)
                {
                    var module = viewModel.InputStreamMapping[i].Item3 as Streamer<RTSPSettings>;
                    builder.OpenElement(792, "span");
                    builder.AddContent(793, "Protocol: ");
                    builder.AddContent(794, module.Settings.Protocol);
                    builder.CloseElement();
                    builder.AddMarkupContent(795, "\r\n                                            <br>\r\n                                            ");
                    builder.OpenElement(796, "span");
                    builder.AddContent(797, "Base port: ");
                    builder.AddContent(798, module.Settings.BasePort);
                    builder.CloseElement();
                    builder.AddMarkupContent(799, "\r\n                                            <br>");
                    if (module.Settings.RoutingScheme == RoutingScheme.Multicast)
                    {
                        builder.OpenElement(800, "span");
                        builder.AddContent(801, "Multicast address: ");
                        builder.AddContent(802, module.Settings.MulticastAddress);
                        builder.CloseElement();
                        builder.AddMarkupContent(803, "\r\n                                                <br>\r\n                                                ");
                        builder.OpenElement(804, "span");
                        builder.AddContent(805, "Time to live: ");
                        builder.AddContent(806, module.Settings.MulticastTimeToLive);
                        builder.CloseElement();
                        builder.AddMarkupContent(807, "\r\n                                                <br>");
                    }
                    builder.OpenElement(808, "span");
                    builder.AddContent(809, "Network interface: ");
                    builder.AddContent(810, module.Settings.NetworkInterface);
                    builder.CloseElement();
                    builder.AddMarkupContent(811, "\r\n                                            <br>\r\n                                            ");
                    builder.OpenElement(812, "span");
                    builder.AddContent(813, "Stream name/key: ");
                    builder.AddContent(814, module.Settings.PathSuffix);
                    builder.CloseElement();
                    builder.AddMarkupContent(815, "\r\n                                            <br>\r\n                                            ");
                    builder.OpenElement(816, "span");
                    builder.AddContent(817, "URL: ");
                    // RTSP here shows the URL as plain text, without the copy control used in the
                    // Inputs pane.
                    builder.AddContent(818, viewModel.GetRtspUrl(module));
                    builder.CloseElement();
                }
                else if (viewModel.InputStreamMapping[i].Item2 == StreamingProtocol.RTP)
                {
                    var module = viewModel.InputStreamMapping[i].Item3 as Streamer<RTPSettings>;
                    builder.OpenElement(819, "span");
                    builder.AddContent(820, "Protocol: ");
                    builder.AddContent(821, module.Settings.Protocol);
                    builder.CloseElement();
                    builder.AddMarkupContent(822, "\r\n                                            <br>\r\n                                            ");
                    builder.OpenElement(823, "span");
                    builder.AddContent(824, "Base port: ");
                    builder.AddContent(825, module.Settings.BasePort);
                    builder.CloseElement();
                    builder.AddMarkupContent(826, "\r\n                                            <br>");
                    if (module.Settings.RoutingScheme == RoutingScheme.Multicast)
                    {
                        builder.OpenElement(827, "span");
                        builder.AddContent(828, "Multicast address: ");
                        builder.AddContent(829, module.Settings.MulticastAddress);
                        builder.CloseElement();
                        builder.AddMarkupContent(830, "\r\n                                                <br>");
                    }
                    else
                    {
                        builder.OpenElement(831, "span");
                        builder.AddContent(832, "Unicast address: ");
                        builder.AddContent(833, module.Settings.UnicastAddress);
                        builder.CloseElement();
                        builder.AddMarkupContent(834, "\r\n                                                <br>");
                    }
                    builder.OpenElement(835, "span");
                    builder.AddContent(836, "Network interface: ");
                    builder.AddContent(837, module.Settings.NetworkInterface);
                    builder.CloseElement();
                    builder.AddMarkupContent(838, "\r\n                                            <br>\r\n                                            ");
                    builder.OpenElement(839, "span");
                    builder.AddContent(840, "Time to live: ");
                    builder.AddContent(841, module.Settings.TimeToLive);
                    builder.CloseElement();
                    builder.AddMarkupContent(842, "\r\n                                            <br>");
                }
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(843, "\r\n                            ");
                builder.OpenElement(844, "div");
                builder.AddAttribute(845, "class", "accordion-item");
                builder.OpenElement(846, "h2");
                builder.AddAttribute(847, "class", "accordion-header");
                builder.AddAttribute(848, "id", "panelAncO-heading-" + i.ToString());
                builder.OpenElement(849, "button");
                builder.AddAttribute(850, "class", "accordion-button");
                builder.AddAttribute(851, "type", "button");
                builder.AddAttribute(852, "data-bs-toggle", "collapse");
                builder.AddAttribute(853, "data-bs-target", "#panelAncOcollapse-" + i.ToString());
                builder.AddAttribute(854, "aria-expanded", "true");
                builder.AddAttribute(855, "aria-controls", "panelAncOcollapse-" + i.ToString());
                builder.AddMarkupContent(856, "\r\n                                        Ancillary settings  ");
                builder.OpenElement(857, "i");
                builder.AddAttribute(858, "class", "fa fa-info-circle");
                builder.AddAttribute(859, "style", "margin-left: 4px;");
                builder.AddAttribute(860, "title", (string)localizer["AncillaryColourTooltip"]);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(861, "\r\n                                ");
                builder.OpenElement(862, "div");
                builder.AddAttribute(863, "id", "panelAncOcollapse-" + i.ToString());
                builder.AddAttribute(864, "class", "accordion-collapse collapse show");
                builder.AddAttribute(865, "aria-labelledby", "panelAncO-heading-" + i.ToString());
                builder.OpenElement(866, "div");
                builder.AddAttribute(867, "class", "accordion-body");
                // On this side ANC is reported from the SDI output's OutputMode, and only
                // AudioVideoAndVanc counts as enabled.
                if (decOutputSettings.Settings.OutputMode == OutputCombination.AudioVideoAndVanc)
                {
                    builder.AddMarkupContent(868, "<span>ANC: Enabled</span>\r\n                                            <br>");
                }
                else
                {
                    builder.AddMarkupContent(869, "<span>ANC: Disabled</span>\r\n                                            <br>");
                }
                // Packets are fetched with Item4.ModuleID but accumulated and read back under
                // Item1, the same key later passed to GetSCTETime.
                List<Tuple<int, string, ulong>> ancPackets = viewModel.GetAncPackets(viewModel.InputStreamMapping[i].Item4.ModuleID);
                viewModel.AddToAllPacketsReceived(viewModel.InputStreamMapping[i].Item1, ancPackets, viewModel.AllPacketsReceivedInput);
                long currentTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                // Indexes AllPacketsReceivedInput by Item1, so it depends on the merge on the line
                // above having created that entry.
                for (int j = 0; j < viewModel.AllPacketsReceivedInput[viewModel.InputStreamMapping[i].Item1].Count; j++)
                {
                    var item = viewModel.AllPacketsReceivedInput[viewModel.InputStreamMapping[i].Item1][j];
                    // Same ageing as the Inputs pane: seconds between now and the packet's Unix
                    // timestamp, green under 10, yellow from 10 to 29, red from 30 to 59, hidden
                    // from 60.
                    long difference = currentTime - (long)item.Item3;
                    if (difference < 60)
                    {
                        if (difference < 10)
                        {
                            builder.OpenElement(870, "span");
                            builder.AddContent(871, "Line ");
                            builder.AddContent(872, item.Item1);
                            builder.AddContent(873, " - ");
                            builder.AddContent(874, item.Item2);
                            builder.CloseElement();
                            builder.AddMarkupContent(875, "\r\n                                                        <input type=\"radio\" class=\"radio-green\" style=\"accent-color: green; margin-left: 2px; pointer-events: none;\" checked>\r\n                                                        <br>");
                        }
                        else if (difference >= 10 && difference < 30)
                        {
                            builder.OpenElement(876, "span");
                            builder.AddContent(877, "Line ");
                            builder.AddContent(878, item.Item1);
                            builder.AddContent(879, " - ");
                            builder.AddContent(880, item.Item2);
                            builder.CloseElement();
                            builder.AddMarkupContent(881, "\r\n                                                        <input type=\"radio\" class=\"radio-yellow\" style=\"accent-color: yellow; padding-left: 2px; pointer-events: none;\" checked>\r\n                                                        <br>");
                        }
                        else if (difference >= 30)
                        {
                            builder.OpenElement(882, "span");
                            builder.AddContent(883, "Line ");
                            builder.AddContent(884, item.Item1);
                            builder.AddContent(885, " - ");
                            builder.AddContent(886, item.Item2);
                            builder.CloseElement();
                            builder.AddMarkupContent(887, "\r\n                                                        <input type=\"radio\" class=\"radio-red\" style=\"accent-color: red; padding-left: 2px; pointer-events: none;\" checked>\r\n                                                        <br>");
                        }
                    }
                }
                // No SCTE 104 to 35 status line is shown for these streams, only the last SCTE
                // message time.
                builder.AddMarkupContent(888, "<br>\r\n\r\n                                        Last SCTE message: ");
                // As on the Inputs side, GetSCTETime receives the whole history for this stream,
                // including packets old enough to be hidden above.
                builder.AddContent(889, viewModel.GetSCTETime(viewModel.AllPacketsReceivedInput[viewModel.InputStreamMapping[i].Item1]));
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                // Every non-zero track PID is listed here, pairs 1-2 through 15-16, since this
                // side reads no pair selection or PCM flag. ANC and SCTE 35 PIDs are not shown.
                if (customPids != null)
                {
                    builder.OpenElement(890, "div");
                    builder.AddAttribute(891, "class", "accordion-item");
                    builder.OpenElement(892, "h2");
                    builder.AddAttribute(893, "class", "accordion-header");
                    // This panel uses its own panelPidO ids, separate from the panelAncO ids of
                    // the ancillary panel above.
                    builder.AddAttribute(894, "id", "panelPidO-heading-" + i.ToString());
                    builder.OpenElement(895, "button");
                    builder.AddAttribute(896, "class", "accordion-button");
                    builder.AddAttribute(897, "type", "button");
                    builder.AddAttribute(898, "data-bs-toggle", "collapse");
                    builder.AddAttribute(899, "data-bs-target", "#panelPidOcollapse-" + i.ToString());
                    builder.AddAttribute(900, "aria-expanded", "true");
                    builder.AddAttribute(901, "aria-controls", "panelPidOcollapse-" + i.ToString());
                    builder.AddMarkupContent(902, "\r\n                                            Custom PIDs\r\n                                        ");
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.AddMarkupContent(903, "\r\n                                    ");
                    builder.OpenElement(904, "div");
                    builder.AddAttribute(905, "id", "panelPidOcollapse-" + i.ToString());
                    builder.AddAttribute(906, "class", "accordion-collapse collapse show");
                    builder.AddAttribute(907, "aria-labelledby", "panelPidO-heading-" + i.ToString());
                    builder.OpenElement(908, "div");
                    builder.AddAttribute(909, "class", "accordion-body");
                    builder.OpenElement(910, "span");
                    builder.AddContent(911, "Video and PCR PID: ");
                    builder.AddContent(912, customPids.VideoAndPcrPid);
                    builder.CloseElement();
                    // Zero means no PID is set, so that pair's line is left out.
                    if (customPids.FirstAudioTrackPid != 0)
                    {
                        builder.AddMarkupContent(913, "<br>\r\n                                                ");
                        builder.OpenElement(914, "span");
                        builder.AddContent(915, "PID mapping: 1-2 - ");
                        builder.AddContent(916, customPids.FirstAudioTrackPid);
                        builder.CloseElement();
                    }
                    if (customPids.SecondAudioTrackPid != 0)
                    {
                        builder.AddMarkupContent(917, "<br>\r\n                                                ");
                        builder.OpenElement(918, "span");
                        builder.AddContent(919, "PID mapping: 3-4 - ");
                        builder.AddContent(920, customPids.SecondAudioTrackPid);
                        builder.CloseElement();
                    }
                    if (customPids.ThirdAudioTrackPid != 0)
                    {
                        builder.AddMarkupContent(921, "<br>\r\n                                                ");
                        builder.OpenElement(922, "span");
                        builder.AddContent(923, "PID mapping: 5-6 - ");
                        builder.AddContent(924, customPids.ThirdAudioTrackPid);
                        builder.CloseElement();
                    }
                    if (customPids.FourthAudioTrackPid != 0)
                    {
                        builder.AddMarkupContent(925, "<br>\r\n                                                ");
                        builder.OpenElement(926, "span");
                        builder.AddContent(927, "PID mapping: 7-8 - ");
                        builder.AddContent(928, customPids.FourthAudioTrackPid);
                        builder.CloseElement();
                    }
                    if (customPids.FifthAudioTrackPid != 0)
                    {
                        builder.AddMarkupContent(929, "<br>\r\n                                                ");
                        builder.OpenElement(930, "span");
                        builder.AddContent(931, "PID mapping: 9-10 - ");
                        builder.AddContent(932, customPids.FifthAudioTrackPid);
                        builder.CloseElement();
                    }
                    if (customPids.SixthAudioTrackPid != 0)
                    {
                        builder.AddMarkupContent(933, "<br>\r\n                                                ");
                        builder.OpenElement(934, "span");
                        builder.AddContent(935, "PID mapping: 11-12 - ");
                        builder.AddContent(936, customPids.SixthAudioTrackPid);
                        builder.CloseElement();
                    }
                    if (customPids.SeventhAudioTrackPid != 0)
                    {
                        builder.AddMarkupContent(937, "<br>\r\n                                                ");
                        builder.OpenElement(938, "span");
                        builder.AddContent(939, "PID mapping: 13-14 - ");
                        builder.AddContent(940, customPids.SeventhAudioTrackPid);
                        builder.CloseElement();
                    }
                    if (customPids.EighthAudioTrackPid != 0)
                    {
                        builder.AddMarkupContent(941, "<br>\r\n                                                ");
                        builder.OpenElement(942, "span");
                        builder.AddContent(943, "PID mapping: 15-16 - ");
                        builder.AddContent(944, customPids.EighthAudioTrackPid);
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();
            }
            // Same four-column padding as the Inputs pane.
            if (viewModel.InputEndIndex - viewModel.InputStartIndex != 4)
            {
                for (int column = viewModel.InputEndIndex - viewModel.InputStartIndex; column < 4; column++)
                {
                    builder.AddMarkupContent(945, "<div class=\"col\"></div>");
                }
            }
            builder.CloseElement();
            builder.AddMarkupContent(946, "\r\n            ");
            builder.OpenElement(947, "div");
            builder.AddAttribute(948, "class", "row mt-3");
            builder.OpenElement(949, "div");
            builder.AddAttribute(950, "class", "col");
            builder.OpenElement(951, "div");
            builder.AddAttribute(952, "class", "float-end");
            // Bottom paginator for this list, with the same parameters as the one above the
            // columns.
            builder.OpenComponent<StatusPaginator>(953);
            builder.AddAttribute(954, "ViewModel", viewModel);
            builder.AddAttribute(955, "PageChangeCB", EventCallback.Factory.Create(this, OnChangedHandler));
            builder.AddAttribute(956, "IsOutput", false);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(957, "\r\n\r\n            ");
            // Same static legend as the Inputs pane.
            builder.AddMarkupContent(958, "<div class=\"row mt-3\"><div class=\"col\"><div class=\"float-end\"><div class=\"accordion-item\"><h2 class=\"accordion-header\" id=\"pannelLegend-heading\"><button class=\"accordion-button\" type=\"button\" data-bs-toggle=\"collapse\" data-bs-target=\"#panelLegendcollapse\" aria-expanded=\"true\" aria-controls=\"panelLegendcollapse\">\r\n                                    Status\r\n                                </button></h2>\r\n                            <div id=\"panelLegendcollapse\" class=\"accordion-collapse collapse show\" aria-labelledby=\"pannelLegend-heading\"><div class=\"accordion-body\"><div class=\"d-flex flex-row\"><div title=\"Connected\"><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"16\" height=\"16\" fill=\"green\" class=\"bi bi-circle-fill\" viewBox=\"0 0 16 16\"><circle cx=\"8\" cy=\"8\" r=\"8\"></circle></svg></div>\r\n                                        <span class=\"ps-2\">Connected</span></div>\r\n\r\n                                    <div class=\"d-flex flex-row mt-1\"><div title=\"Connecting\"><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"16\" height=\"16\" fill=\"yellow\" class=\"bi bi-circle-fill\" viewBox=\"0 0 16 16\"><circle cx=\"8\" cy=\"8\" r=\"8\"></circle></svg></div>\r\n                                        <span class=\"ps-2\">Connecting</span></div>\r\n\r\n                                    <div class=\"d-flex flex-row mt-1\"><div title=\"Disconnected\"><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"16\" height=\"16\" fill=\"red\" class=\"bi bi-circle-fill\" viewBox=\"0 0 16 16\"><circle cx=\"8\" cy=\"8\" r=\"8\"></circle></svg></div>\r\n                                        <span class=\"ps-2\">Disconnected</span></div>\r\n\r\n                                    <div class=\"d-flex flex-row mt-1\"><div title=\"Degraded\"><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"16\" height=\"16\" fill=\"orange\" class=\"bi bi-circle-fill\" viewBox=\"0 0 16 16\"><circle cx=\"8\" cy=\"8\" r=\"8\"></circle></svg></div>\r\n                                        <span class=\"ps-2\">Degraded</span></div>\r\n\r\n                                    <div class=\"d-flex flex-row mt-1\"><div title=\"None\"><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"16\" height=\"16\" fill=\"black\" class=\"bi bi-circle-fill\" viewBox=\"0 0 16 16\"><circle cx=\"8\" cy=\"8\" r=\"8\"></circle></svg></div>\r\n                                        <span class=\"ps-2\">None</span></div>\r\n\r\n                                    <div class=\"d-flex flex-row mt-1\"><div title=\"Unknown\"><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"16\" height=\"16\" fill=\"white\" class=\"bi bi-circle-fill\" viewBox=\"0 0 16 16\"><circle cx=\"8\" cy=\"8\" r=\"8\"></circle></svg></div>\r\n                                        <span class=\"ps-2\">Unknown</span></div></div></div></div></div></div></div>");
            // Closes the nav-output pane, then the tab-content div, and finally the outer wrapper.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
