/*
 * Builds a processor settings form by hand with a RenderTreeBuilder, reading and writing the
 * processor view model that the base class exposes as DerivedViewModel. Each control binds either
 * straight to a view model property or to a private adapter property. The adapter converts between
 * what the HTML control holds (an option index, a hex color string, or one number of a pair) and
 * the view model's own type. Validation and warning state come from flag sets on the view model,
 * and small helper methods turn them into CSS classes and localized tooltips. Later renders wait
 * until the view model and its processor module exist. Initialization first normalizes the layout
 * and background color and refreshes the warnings, then calls the base class.
 */
using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using Microsoft.JSInterop;
using Radzen.Blazor;
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using QUALETRO.Types;
using ServiceStack;

namespace CommandCenter.Pages {
    /// <summary>
    /// Page component for processor settings whose markup is produced in BuildRenderTree rather
    /// than a template, so every element, attribute and binding is spelled out as a builder call.
    /// </summary>
    public class ProcessorSettings : SettingsBaseView<ProcessorViewModel>, IDisposable
    {
        /// <summary>
        /// Emits the form from top to bottom: title, audio source, the video block (layout, follow
        /// input, continue streaming, test mode, frame size, frame rate, background color, pixel
        /// format), then the logo block. The integer passed to each builder call is a sequence
        /// number the renderer uses to diff one render against the next. It must stay fixed for a
        /// given source position, which is why the numbers inside loops repeat on every iteration.
        /// When adding elements, give them new unused constants instead of numbers computed at
        /// runtime.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // ShouldRender is not consulted for a component's first render, so this guard is what
            // keeps that first pass from dereferencing a missing view model; nothing at all is
            // emitted in that case.
            if (DerivedViewModel == null)
            {
                return;
            }

            // Outer container for the whole form; it is closed by the last CloseElement in this
            // method.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid maxWidthPanel");

            // Title
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "col-xl-12 pt-2");
            builder.OpenElement(6, "h2");
            // Page labels come from the page's own localizer, and the cast takes the text out of
            // the localized value.
            builder.AddContent(7, (string)localizer["Processor"]);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            // Whitespace-only markup between rows, which keeps the spacing between inline elements
            // the same as a template would produce.
            builder.AddMarkupContent(8, "\r\n    ");

            // Audio header
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "col-xl-12");
            builder.OpenElement(13, "b");
            // Section headers use the shared localizer, whose result is cast to string before it
            // is added as content.
            builder.AddContent(14, (string)SharedLocalizer.GetLocalizedHtmlString("Audio"));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(15, "\r\n    ");

            // Audio source
            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "col-xl-4");
            builder.AddContent(20, (string)localizer["SourceAudio"]);
            builder.CloseElement();
            builder.AddMarkupContent(21, "\r\n        ");
            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "col-xl-8");
            builder.OpenElement(24, "select");
            // The select itself gets the warning-box class and a tooltip when the chosen audio
            // source reports no signal, in addition to the marking on the individual options
            // below.
            builder.AddAttribute(25, "class", "form-select selectOptionWarning " + CheckIfSignalPresent(DerivedViewModel.AudioSource));
            builder.AddAttribute(26, "name", "audioSource");
            builder.AddAttribute(27, "id", "listbox");
            builder.AddAttribute(28, "title", TooltipSignalPresent(DerivedViewModel.AudioSource));
            // The select's value is the chosen source's PortIndex. Choosing an option feeds that
            // option's PortIndex back through SelectedAudio, which looks the source up again by
            // that index.
            builder.AddAttribute(29, "value", BindConverter.FormatValue(SelectedAudio));
            builder.AddAttribute(30, "oninput", EventCallback.Factory.CreateBinder(this, value => SelectedAudio = value, SelectedAudio));
            // Tells the renderer that the binder above updates the value attribute, so the diff
            // does not overwrite the user's pick before the new value comes back from the view
            // model.
            builder.SetUpdatesAttributeName("value");
            foreach (var source in DerivedViewModel.AudioSources)
            {
                // Both branches emit an option with the same value and tooltip. Sources without a
                // signal also get a markup prefix before the port name, so they stand out in the
                // list.
                if (source.IsSignalPresent)
                {
                    builder.OpenElement(31, "option");
                    builder.AddAttribute(32, "value", source.PortIndex);
                    builder.AddAttribute(33, "title", TooltipSignalPresent(source));
                    builder.AddContent(34, source.PortName);
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(35, "option");
                    builder.AddAttribute(36, "value", source.PortIndex);
                    builder.AddAttribute(37, "title", TooltipSignalPresent(source));
                    builder.AddMarkupContent(38, " &#xf071; ");
                    builder.AddContent(39, source.PortName);
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(40, "\r\n    ");

            // Video header
            builder.OpenElement(41, "div");
            builder.AddAttribute(42, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(43, "div");
            builder.AddAttribute(44, "class", "col-xl-12");
            builder.OpenElement(45, "b");
            builder.AddContent(46, (string)SharedLocalizer.GetLocalizedHtmlString("Video"));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(47, "\r\n\r\n    ");

            // Layout
            builder.OpenElement(48, "div");
            builder.AddAttribute(49, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(50, "div");
            builder.AddAttribute(51, "class", "col-xl-4");
            builder.AddContent(52, (string)localizer["Layout"]);
            builder.CloseElement();
            builder.AddMarkupContent(53, "\r\n        ");
            builder.OpenElement(54, "div");
            builder.AddAttribute(55, "class", "col-xl-8");
            builder.OpenElement(56, "div");
            builder.AddAttribute(57, "class", "btn-group");
            builder.OpenElement(58, "button");
            builder.AddAttribute(59, "type", "button");
            builder.AddAttribute(60, "class", "p-0 px-2 btn btn-sm btn-rounded fs-4 dropdown-toggle bg-light");
            builder.AddAttribute(61, "data-bs-toggle", "dropdown");
            builder.AddAttribute(62, "aria-expanded", "false");
            builder.OpenElement(63, "img");
            // The toggle button shows the current layout's image. The file name comes from
            // StripLayoutIdString and gains a 4x3 suffix when the view model flags the 4x3 layout
            // list, so image names under edge/img must follow the same rule.
            builder.AddAttribute(64, "src", "edge/img/" + StripLayoutIdString(DerivedViewModel.SelectedLayout.LayoutID, DerivedViewModel.IsLayoutList4x3) + ".png");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(65, "\r\n                ");
            builder.OpenElement(66, "ul");
            builder.AddAttribute(67, "class", "dropdown-menu");
            // Each list item shows one layout's image, named by the same rule as the toggle
            // button.
            foreach (var layout in DerivedViewModel.Layouts)
            {
                builder.OpenElement(68, "li");
                // The lambda captures the foreach variable, which C# scopes per iteration, so each
                // item's handler selects its own layout ID and not the last one in the list.
                builder.AddAttribute(69, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SetSelectedLayout(layout.LayoutID)));
                builder.OpenElement(70, "img");
                builder.AddAttribute(71, "src", "edge/img/" + StripLayoutIdString(layout.LayoutID, DerivedViewModel.IsLayoutList4x3) + ".png");
                builder.CloseElement();
                // The click handler sits on the li, so the empty anchor after the image only
                // carries the dropdown-item styling.
                builder.AddMarkupContent(72, "<a class=\"dropdown-item\" href=\"#\"></a>");
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(73, "\r\n    ");

            // Follow input
            builder.OpenElement(74, "div");
            builder.AddAttribute(75, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(76, "div");
            builder.AddAttribute(77, "class", "col-xl-12");
            builder.OpenElement(78, "input");
            builder.AddAttribute(79, "type", "checkbox");
            builder.AddAttribute(80, "name", "FollowInput");
            builder.AddAttribute(81, "class", "clickable form-check-input");
            builder.AddAttribute(82, "id", "FollowInput");
            // Following the input can only be changed when the view model reports a single source
            // and test mode is off.
            builder.AddAttribute(83, "disabled", !DerivedViewModel.IsSingleSource || DerivedViewModel.TestMode);
            // Checked means follow input. FollowInputBool is the negation of
            // AreVideoSettingsAdjustable, so ticking this box makes the video settings
            // non-adjustable and disables the frame size, frame rate, background color and pixel
            // format controls below.
            builder.AddAttribute(84, "checked", BindConverter.FormatValue(FollowInputBool));
            builder.AddAttribute(85, "onchange", EventCallback.Factory.CreateBinder(this, value => FollowInputBool = value, FollowInputBool));
            builder.SetUpdatesAttributeName("checked");
            builder.CloseElement();
            builder.AddMarkupContent(86, "\r\n            ");
            builder.OpenElement(87, "label");
            builder.AddAttribute(88, "for", "FollowInput");
            builder.AddAttribute(89, "class", "form-check-label");
            builder.AddContent(90, (string)localizer["FollowInput"]);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(91, "\r\n    ");

            // Continue streaming on signal lost
            builder.OpenElement(92, "div");
            builder.AddAttribute(93, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(94, "div");
            builder.AddAttribute(95, "class", "col-xl-12");
            builder.OpenElement(96, "input");
            builder.AddAttribute(97, "type", "checkbox");
            builder.AddAttribute(98, "name", "ContinueStreaming");
            builder.AddAttribute(99, "class", "clickable form-check-input");
            builder.AddAttribute(100, "id", "ContinueStreaming");
            // Like follow input, this option is locked while test mode is on, while the test mode
            // box itself is never disabled.
            builder.AddAttribute(101, "disabled", DerivedViewModel.TestMode);
            builder.AddAttribute(102, "checked", BindConverter.FormatValue(DerivedViewModel.ContinueStreamingOnSignalLost));
            builder.AddAttribute(103, "onchange", EventCallback.Factory.CreateBinder(this, value => DerivedViewModel.ContinueStreamingOnSignalLost = value, DerivedViewModel.ContinueStreamingOnSignalLost));
            builder.SetUpdatesAttributeName("checked");
            builder.CloseElement();
            builder.AddMarkupContent(104, "\r\n                ");
            builder.OpenElement(105, "label");
            builder.AddAttribute(106, "for", "ContinueStreaming");
            builder.AddAttribute(107, "class", "form-check-label");
            builder.AddContent(108, (string)localizer["ContinueStreaming"]);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(109, "\r\n    ");

            // Test mode
            builder.OpenElement(110, "div");
            builder.AddAttribute(111, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(112, "div");
            builder.AddAttribute(113, "class", "col-xl-12");
            builder.OpenElement(114, "input");
            builder.AddAttribute(115, "type", "checkbox");
            builder.AddAttribute(116, "name", "TestMode");
            builder.AddAttribute(117, "class", "clickable form-check-input");
            builder.AddAttribute(118, "id", "TestMode");
            builder.AddAttribute(119, "checked", BindConverter.FormatValue(DerivedViewModel.TestMode));
            // Bound straight to the view model; toggling it changes the disabled state of the
            // follow input and continue streaming boxes on the next render.
            builder.AddAttribute(120, "onchange", EventCallback.Factory.CreateBinder(this, value => DerivedViewModel.TestMode = value, DerivedViewModel.TestMode));
            builder.SetUpdatesAttributeName("checked");
            builder.CloseElement();
            builder.AddMarkupContent(121, "\r\n                ");
            builder.OpenElement(122, "label");
            builder.AddAttribute(123, "for", "TestMode");
            builder.AddAttribute(124, "class", "form-check-label");
            builder.AddContent(125, (string)localizer["TestMode"]);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(126, "\r\n    ");

            // Frame size
            builder.OpenElement(127, "div");
            builder.AddAttribute(128, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(129, "div");
            builder.AddAttribute(130, "class", "col-xl-4");
            builder.AddContent(131, (string)SharedLocalizer.GetLocalizedHtmlString("FrameSize"));
            builder.CloseElement();
            builder.AddMarkupContent(132, "\r\n        ");
            builder.OpenElement(133, "div");
            builder.AddAttribute(134, "class", "col-xl-8");
            builder.OpenElement(135, "div");
            builder.AddAttribute(136, "class", "input-group");
            builder.OpenElement(137, "input");
            // CheckIfInvalid adds is-invalid when the view model's invalid flags contain
            // FrameWidth, and ToolTipIfInvalid supplies the matching localized message as the
            // title.
            builder.AddAttribute(138, "class", "form-control " + CheckIfInvalid(InvalidPropertyForProcessor.FrameWidth));
            builder.AddAttribute(139, "title", ToolTipIfInvalid(InvalidPropertyForProcessor.FrameWidth));
            builder.AddAttribute(140, "type", "number");
            builder.AddAttribute(141, "disabled", FollowInputBool);
            builder.AddAttribute(142, "maxlength", "4");
            builder.AddAttribute(143, "size", "3");
            // min, max and step come from the view model, so the browser's spinner follows the
            // processor's limits. Width and height share the same min and max but have separate
            // increments.
            builder.AddAttribute(144, "min", DerivedViewModel.MinFrameSize);
            builder.AddAttribute(145, "max", DerivedViewModel.MaxFrameSize);
            builder.AddAttribute(146, "step", DerivedViewModel.FrameWidthIncrement);
            // Formatted and parsed with the invariant culture, so the number is written and read
            // the same way regardless of the user's locale.
            builder.AddAttribute(147, "value", BindConverter.FormatValue(FrameSizeWidth, CultureInfo.InvariantCulture));
            // Each dimension is written through its own adapter property, which rebuilds the whole
            // FrameSize and keeps the other dimension.
            builder.AddAttribute(148, "onchange", EventCallback.Factory.CreateBinder(this, value => FrameSizeWidth = value, FrameSizeWidth, CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.AddMarkupContent(149, "\r\n                ");
            builder.AddMarkupContent(150, "<span class=\"input-group-text\">x</span>\r\n                ");
            builder.OpenElement(151, "input");
            builder.AddAttribute(152, "class", "form-control " + CheckIfInvalid(InvalidPropertyForProcessor.FrameHeight));
            builder.AddAttribute(153, "title", ToolTipIfInvalid(InvalidPropertyForProcessor.FrameHeight));
            builder.AddAttribute(154, "type", "number");
            builder.AddAttribute(155, "disabled", FollowInputBool);
            builder.AddAttribute(156, "maxlength", "4");
            builder.AddAttribute(157, "size", "3");
            builder.AddAttribute(158, "min", DerivedViewModel.MinFrameSize);
            builder.AddAttribute(159, "max", DerivedViewModel.MaxFrameSize);
            builder.AddAttribute(160, "step", DerivedViewModel.FrameHeightIncrement);
            builder.AddAttribute(161, "value", BindConverter.FormatValue(FrameSizeHeight, CultureInfo.InvariantCulture));
            builder.AddAttribute(162, "onchange", EventCallback.Factory.CreateBinder(this, value => FrameSizeHeight = value, FrameSizeHeight, CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(163, "\r\n    ");

            // Frame rate
            builder.OpenElement(164, "div");
            builder.AddAttribute(165, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(166, "div");
            builder.AddAttribute(167, "class", "col-xl-4");
            builder.AddContent(168, (string)SharedLocalizer.GetLocalizedHtmlString("FrameRate"));
            builder.CloseElement();
            builder.AddMarkupContent(169, "\r\n        ");
            builder.OpenElement(170, "div");
            builder.AddAttribute(171, "class", "col-xl-8");
            builder.OpenElement(172, "select");
            builder.AddAttribute(173, "class", "form-select");
            builder.AddAttribute(174, "name", "frameRate");
            builder.AddAttribute(175, "disabled", FollowInputBool);
            builder.AddAttribute(176, "id", "listbox");
            // Option values are list positions, not frame rates; FrameRateInt converts between a
            // position and the view model's FrameRate.
            builder.AddAttribute(177, "value", BindConverter.FormatValue(FrameRateInt));
            builder.AddAttribute(178, "oninput", EventCallback.Factory.CreateBinder(this, value => FrameRateInt = value, FrameRateInt));
            builder.SetUpdatesAttributeName("value");
            // One option per available rate, valued by its position, so the list order must match
            // the indexing used by FrameRateInt.
            for (int i = 0; i < DerivedViewModel.AvailableFrameRates.Count; i++)
            {
                builder.OpenElement(179, "option");
                builder.AddAttribute(180, "value", i);
                // Option text is the rate's own ToString form, unlike pixel formats below, which
                // are localized.
                builder.AddContent(181, DerivedViewModel.AvailableFrameRates[i].ToString());
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(182, "\r\n    ");

            // Background color
            builder.OpenElement(183, "div");
            builder.AddAttribute(184, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(185, "div");
            builder.AddAttribute(186, "class", "col-xl-4");
            builder.AddContent(187, (string)localizer["BackgroundColor"]);
            builder.CloseElement();
            builder.AddMarkupContent(188, "\r\n        ");
            builder.OpenElement(189, "div");
            builder.AddAttribute(190, "class", "col-xl-8");
            builder.OpenElement(191, "input");
            builder.AddAttribute(192, "class", "form-control form-control-color px-0");
            builder.AddAttribute(193, "type", "color");
            builder.AddAttribute(194, "disabled", FollowInputBool);
            // A color input works with #rrggbb strings; BackgroundColorStr converts between that
            // string and the view model's ArgbPixel.
            builder.AddAttribute(195, "value", BindConverter.FormatValue(BackgroundColorStr));
            builder.AddAttribute(196, "onchange", EventCallback.Factory.CreateBinder(this, value => BackgroundColorStr = value, BackgroundColorStr));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(197, "\r\n    ");

            // Pixel format
            builder.OpenElement(198, "div");
            builder.AddAttribute(199, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(200, "div");
            builder.AddAttribute(201, "class", "col-xl-4");
            builder.AddContent(202, (string)SharedLocalizer.GetLocalizedHtmlString("PixelFormat"));
            builder.CloseElement();
            builder.AddMarkupContent(203, "\r\n        ");
            builder.OpenElement(204, "div");
            builder.AddAttribute(205, "class", "col-xl-8");
            builder.OpenElement(206, "select");
            // Marked with the warning style when the view model flags the pixel format as
            // PixelFormat_SubOptimal.
            builder.AddAttribute(207, "class", "form-select " + CheckIfWarning(WarningPropertyForProcessor.PixelFormat_SubOptimal));
            // Passing true makes the tooltip come from the shared localizer instead of the page's
            // own localizer.
            builder.AddAttribute(208, "title", ToolTipIfWarning(WarningPropertyForProcessor.PixelFormat_SubOptimal, true));
            builder.AddAttribute(209, "name", "PixelFormat");
            builder.AddAttribute(210, "disabled", FollowInputBool);
            builder.AddAttribute(211, "id", "listbox");
            // Like frame rate, the value is a position in AvailablePixelFormats, mapped by
            // PixelFormatIndex.
            builder.AddAttribute(212, "value", BindConverter.FormatValue(PixelFormatIndex));
            builder.AddAttribute(213, "onchange", EventCallback.Factory.CreateBinder(this, value => PixelFormatIndex = value, PixelFormatIndex));
            builder.SetUpdatesAttributeName("value");
            for (int i = 0; i < DerivedViewModel.AvailablePixelFormats.Count; i++)
            {
                builder.OpenElement(214, "option");
                builder.AddAttribute(215, "value", i);
                // Each pixel format's enum name is used as the shared localization key for its
                // display text.
                builder.AddContent(216, (string)SharedLocalizer.GetLocalizedHtmlString(DerivedViewModel.AvailablePixelFormats[i].ToString()));
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(217, "\r\n    ");

            // Enable logo
            builder.OpenElement(218, "div");
            builder.AddAttribute(219, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(220, "div");
            builder.AddAttribute(221, "class", "col-xl-12");
            builder.OpenElement(222, "input");
            builder.AddAttribute(223, "type", "checkbox");
            builder.AddAttribute(224, "name", "EnableLogo");
            builder.AddAttribute(225, "class", "clickable form-check-input");
            builder.AddAttribute(226, "id", "EnableLogo");
            builder.AddAttribute(227, "checked", BindConverter.FormatValue(DerivedViewModel.EnableLogo));
            // Bound straight to the view model. The logo controls below read LogoDisabled, the
            // negation of this flag, so unticking it locks them on the next render.
            builder.AddAttribute(228, "onchange", EventCallback.Factory.CreateBinder(this, value => DerivedViewModel.EnableLogo = value, DerivedViewModel.EnableLogo));
            builder.SetUpdatesAttributeName("checked");
            builder.CloseElement();
            builder.AddMarkupContent(229, "\r\n            ");
            builder.OpenElement(230, "label");
            builder.AddAttribute(231, "for", "EnableLogo");
            builder.AddAttribute(232, "class", "form-check-label");
            builder.AddContent(233, (string)localizer["EnableLogo"]);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(234, "\r\n\r\n    ");

            // Logo selection
            builder.OpenElement(235, "div");
            builder.AddAttribute(236, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(237, "div");
            builder.AddAttribute(238, "class", "col-xl-4");
            builder.AddContent(239, (string)localizer["LogoSelection"]);
            builder.CloseElement();
            builder.AddMarkupContent(240, "\r\n        ");
            builder.OpenElement(241, "div");
            builder.AddAttribute(242, "class", "col-xl-8");
            builder.OpenElement(243, "select");
            builder.AddAttribute(244, "class", "form-select " + CheckIfInvalid(InvalidPropertyForProcessor.LogoFile_Empty));
            builder.AddAttribute(245, "title", ToolTipIfInvalid(InvalidPropertyForProcessor.LogoFile_Empty));
            builder.AddAttribute(246, "disabled", LogoDisabled);
            builder.AddAttribute(247, "name", "LogoSelector");
            builder.AddAttribute(248, "id", "listbox");
            // Position based like the other lists; LogoIndex stores null for position 0 and the
            // matching LogoSources entry for any other position.
            builder.AddAttribute(249, "value", BindConverter.FormatValue(LogoIndex));
            builder.AddAttribute(250, "oninput", EventCallback.Factory.CreateBinder(this, value => LogoIndex = value, LogoIndex));
            builder.SetUpdatesAttributeName("value");
            for (int i = 0; i < DerivedViewModel.LogoSources.Count; i++)
            {
                builder.OpenElement(251, "option");
                builder.AddAttribute(252, "value", i);
                builder.AddContent(253, DerivedViewModel.LogoSources[i]);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(254, "\r\n\r\n    ");

            // Logo file buttons
            builder.OpenElement(255, "div");
            builder.AddAttribute(256, "class", "row align-items-center mt-1 mb-1 justify-content-end");
            builder.AddMarkupContent(257, "<div class=\"col-xl-4\"></div>\r\n            ");
            builder.OpenElement(258, "div");
            builder.AddAttribute(259, "class", "col-xl-4");
            // The tooltip sits on the wrapping div and is filled by ToolTipIfDisabled only when
            // the logo count has reached the view model's maximum.
            builder.AddAttribute(260, "title", ToolTipIfDisabled());
            builder.OpenElement(261, "button");
            builder.AddAttribute(262, "id", "AddLogoFile");
            builder.AddAttribute(263, "class", "btn btn-primary");
            builder.AddAttribute(264, "data-bs-toggle", "modal");
            builder.AddAttribute(265, "data-bs-target", "#LogoFileAdd");
            // The add button is disabled when the logo list has reached MaxNumberOfLogos or when
            // logos are turned off.
            builder.AddAttribute(266, "disabled", DerivedViewModel.LogoSources.Count >= DerivedViewModel.MaxNumberOfLogos || LogoDisabled);
            builder.AddContent(267, (string)localizer["AddLogoFile"]);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(268, "\r\n        ");
            builder.OpenElement(269, "div");
            builder.AddAttribute(270, "class", "col-xl-4");
            builder.AddAttribute(271, "style", "padding-left:0px");
            builder.OpenElement(272, "button");
            builder.AddAttribute(273, "id", "ManageLogoFiles");
            builder.AddAttribute(274, "disabled", LogoDisabled);
            builder.AddAttribute(275, "class", "btn btn-primary");
            builder.AddAttribute(276, "data-bs-toggle", "modal");
            builder.AddAttribute(277, "data-bs-target", "#LogoFilesList");
            builder.AddContent(278, (string)localizer["ManageLogoFiles"]);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(279, "\r\n    ");

            // Logo files manager
            builder.OpenElement(280, "div");
            builder.AddAttribute(281, "class", "row align-items-center mt-1 mb-1 justify-content-end");
            builder.OpenElement(282, "div");
            builder.AddAttribute(283, "class", "col-xl-8");
            // LogoFilesManager is rendered as a child component with no parameters passed to it.
            builder.OpenComponent<LogoFilesManager>(284);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(285, "\r\n\r\n    \r\n\r\n    ");

            // Logo position
            builder.OpenElement(286, "div");
            builder.AddAttribute(287, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(288, "div");
            builder.AddAttribute(289, "class", "col-xl-4");
            builder.AddContent(290, (string)localizer["LogoPosition"]);
            builder.CloseElement();
            builder.AddMarkupContent(291, "\r\n        ");
            builder.OpenElement(292, "div");
            builder.AddAttribute(293, "class", "col-xl-8");
            builder.OpenElement(294, "div");
            builder.AddAttribute(295, "class", "input-group");
            builder.OpenElement(296, "input");
            builder.AddAttribute(297, "class", "form-control " + CheckIfInvalid(InvalidPropertyForProcessor.LogoPositionX));
            builder.AddAttribute(298, "title", ToolTipIfInvalid(InvalidPropertyForProcessor.LogoPositionX));
            builder.AddAttribute(299, "type", "number");
            builder.AddAttribute(300, "disabled", LogoDisabled);
            builder.AddAttribute(301, "maxlength", "4");
            builder.AddAttribute(302, "size", "3");
            // Both coordinates share LogoMinPosition as the lower bound, MaxFrameSize as the upper
            // bound and LogoPositionIncrement as the step, so the browser limit is not tied to the
            // current frame size.
            builder.AddAttribute(303, "min", DerivedViewModel.LogoMinPosition);
            builder.AddAttribute(304, "max", DerivedViewModel.MaxFrameSize);
            builder.AddAttribute(305, "step", DerivedViewModel.LogoPositionIncrement);
            builder.AddAttribute(306, "value", BindConverter.FormatValue(LogoPositionX, CultureInfo.InvariantCulture));
            // Each coordinate goes through its own adapter, which rebuilds LogoPosition and keeps
            // the other coordinate.
            builder.AddAttribute(307, "onchange", EventCallback.Factory.CreateBinder(this, value => LogoPositionX = value, LogoPositionX, CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.AddMarkupContent(308, "\r\n                ");
            builder.AddMarkupContent(309, "<span class=\"input-group-text\">x</span>\r\n                    ");
            builder.OpenElement(310, "input");
            builder.AddAttribute(311, "class", "form-control " + CheckIfInvalid(InvalidPropertyForProcessor.LogoPositionY));
            builder.AddAttribute(312, "title", ToolTipIfInvalid(InvalidPropertyForProcessor.LogoPositionY));
            builder.AddAttribute(313, "type", "number");
            builder.AddAttribute(314, "disabled", LogoDisabled);
            builder.AddAttribute(315, "maxlength", "4");
            builder.AddAttribute(316, "size", "3");
            builder.AddAttribute(317, "min", DerivedViewModel.LogoMinPosition);
            builder.AddAttribute(318, "max", DerivedViewModel.MaxFrameSize);
            builder.AddAttribute(319, "step", DerivedViewModel.LogoPositionIncrement);
            builder.AddAttribute(320, "value", BindConverter.FormatValue(LogoPositionY, CultureInfo.InvariantCulture));
            builder.AddAttribute(321, "onchange", EventCallback.Factory.CreateBinder(this, value => LogoPositionY = value, LogoPositionY, CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Closes the outer container div. Every OpenElement in this method needs exactly one
            // matching CloseElement, or the render tree is malformed.
            builder.CloseElement();
        }

        // This property is used to refer to the layout as a string in order to allow select/options to bind properly
        private string LayoutIDStr
        {
            get { return DerivedViewModel.SelectedLayout.LayoutID; }
            // Scans every layout and assigns each one whose ID equals the value. With duplicate
            // IDs the last one in the list wins, and an ID that matches none leaves the current
            // selection unchanged.
            set
            {
                foreach (var layout in DerivedViewModel.Layouts)
                {
                    if (layout.LayoutID == value)
                    {
                        DerivedViewModel.SelectedLayout = layout;
                    }
                }
            }
        }
        /// <summary>
        /// Inverse view of AreVideoSettingsAdjustable for the follow input checkbox. True here
        /// means the video settings follow the input and are not adjustable, and the setter writes
        /// the negation back.
        /// </summary>
        private bool FollowInputBool
        {
            get { return !DerivedViewModel.AreVideoSettingsAdjustable; }
            set { DerivedViewModel.AreVideoSettingsAdjustable = !value; }
        }
        private int SelectedAudio
        {
            get { return DerivedViewModel.AudioSource.PortIndex; }
            // Takes the first source whose PortIndex equals the chosen value, so with duplicate
            // indexes the earliest source in AudioSources wins.
            set { DerivedViewModel.AudioSource = DerivedViewModel.AudioSources.FirstOrDefault(m => m.PortIndex == value); }
        }

        private int FrameSizeWidth
        {
            get { return DerivedViewModel.FrameSize.Width; }
            set {
                // A new Size is built and assigned as a whole, which runs the view model's
                // FrameSize setter. Changing only the width keeps the current height; for example,
                // 1920x1080 with width set to 1280 becomes 1280x1080.
                var size = new QUALETRO.Types.Size { Width = value, Height = DerivedViewModel.FrameSize.Height };
                DerivedViewModel.FrameSize = size;
            }
        }
        private int FrameSizeHeight
        {
            get { return DerivedViewModel.FrameSize.Height; }
            set
            {
                // Mirror of the width setter: the current width is kept and only the height
                // changes, then the whole Size is assigned.
                var size = new QUALETRO.Types.Size { Width = DerivedViewModel.FrameSize.Width, Height = value };
                DerivedViewModel.FrameSize = size;
            }
        }
        private int FrameRateInt
        {
            get
            {
                // Linear search for the position of the current FrameRate in AvailableFrameRates.
                // If the rate is not in the list, the getter falls back to 0 and the select shows
                // the first option.
                for (int i = 0; i < DerivedViewModel.AvailableFrameRates.Count; i++)
                {
                    if (DerivedViewModel.AvailableFrameRates[i] == DerivedViewModel.FrameRate)
                    {
                        return i;
                    }
                }
                return 0;
            }
            // Indexes the list directly with the option value, so the value must be a valid
            // position in AvailableFrameRates.
            set { DerivedViewModel.FrameRate = DerivedViewModel.AvailableFrameRates[value]; }
        }
        private string BackgroundColorStr
        {
            get {
                // Formats as # followed by two uppercase hex digits each for red, green and blue,
                // without alpha; for example, red 255, green 128 and blue 0 give "#FF8000".
                return "#" + DerivedViewModel.BackgroundColor.Red.ToString("X2") + 
                    DerivedViewModel.BackgroundColor.Green.ToString("X2") +
                    DerivedViewModel.BackgroundColor.Blue.ToString("X2"); 
            }
            set
            {
                // ColorTranslator.FromHtml parses the string. Only red, green and blue are kept
                // and alpha is set to 255, so the view model's color always ends up fully opaque.
                var drawingColor = ColorTranslator.FromHtml(value);
                DerivedViewModel.BackgroundColor = new ArgbPixel { Alpha = 255, Red = drawingColor.R, Green = drawingColor.G, Blue = drawingColor.B };
            }
        }
        private int PixelFormatIndex
        {
            get
            {
                // Same position lookup as FrameRateInt, against AvailablePixelFormats, falling
                // back to 0 when the current PixelFormat is not listed.
                for (int i = 0; i < DerivedViewModel.AvailablePixelFormats.Count; i++)
                {
                    if (DerivedViewModel.AvailablePixelFormats[i] == DerivedViewModel.PixelFormat)
                    {
                        return i;
                    }
                }
                return 0;
            }
            set
            {
                // Direct index into AvailablePixelFormats, so the value must be a valid position.
                DerivedViewModel.PixelFormat = DerivedViewModel.AvailablePixelFormats[value];
            }
        }
        /// <summary>
        /// Read-only negation of EnableLogo; the logo selector, position inputs and file buttons
        /// all use it for their disabled state.
        /// </summary>
        private bool LogoDisabled
        {
            get { return !DerivedViewModel.EnableLogo; }
        }
        private int LogoSizeWidth
        {
            get { return DerivedViewModel.LogoSize.Width; }
            set
            {
                // Same rebuild pattern as the frame size: a new Size keeps the logo's current
                // height and replaces the width.
                var size = new QUALETRO.Types.Size { Width = value, Height = DerivedViewModel.LogoSize.Height };
                DerivedViewModel.LogoSize = size;
            }
        }
        private int LogoSizeHeight
        {
            get { return DerivedViewModel.LogoSize.Height; }
            set
            {
                // Keeps the logo's current width and replaces the height, assigning the whole
                // Size.
                var size = new QUALETRO.Types.Size { Width = DerivedViewModel.LogoSize.Width, Height = value };
                DerivedViewModel.LogoSize = size;
            }
        }
        private int LogoPositionX
        {
            get { return DerivedViewModel.LogoPosition.X; }
            set
            {
                // A new Position keeps Y and replaces X; for example, (10, 20) with X set to 50
                // becomes (50, 20).
                var position = new QUALETRO.Types.Position { X = value, Y = DerivedViewModel.LogoPosition.Y };
                DerivedViewModel.LogoPosition = position;
            }
        }
        private int LogoPositionY
        {
            get { return DerivedViewModel.LogoPosition.Y; }
            set
            {
                // Keeps X and replaces Y, assigning the whole Position so the view model setter
                // runs.
                var position = new QUALETRO.Types.Position { X = DerivedViewModel.LogoPosition.X, Y = value };
                DerivedViewModel.LogoPosition = position;
            }
        }
        private int LogoIndex
        {
            get
            {
                for (int i = 0; i < DerivedViewModel.LogoSources.Count; i++)
                {
                    // Compares each entry with SelectedLogo using Equals and returns the first
                    // match's position. When nothing matches, it returns 0, the same slot the
                    // setter maps to null.
                    if (DerivedViewModel.LogoSources[i].Equals(DerivedViewModel.SelectedLogo))
                    {
                        return i;
                    }
                }
                return 0;
            }
            set
            {
                // Position 0 clears the selection, and any other position stores that entry of
                // LogoSources.
                if (value == 0) { DerivedViewModel.SelectedLogo = null; }
                else { DerivedViewModel.SelectedLogo = DerivedViewModel.LogoSources[value]; }
            }
        }

        /// <summary>
        /// Calls StateHasChanged through InvokeAsync, so a property change raised off the
        /// component's dispatcher still re-renders on it. It returns void to fit the
        /// PropertyChanged delegate, so callers cannot await it or observe its exceptions.
        /// </summary>
        private async void OnPropertyChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            await InvokeAsync(() => { StateHasChanged(); });
        }

        protected override async Task OnInitializedAsync()
        {
            if (DerivedViewModel != null)
            {
                // Builds an eight-digit string with alpha ahead of red, green and blue. It passes
                // the string through the BackgroundColorStr setter, which rebuilds the view
                // model's color with alpha forced to 255.
                BackgroundColorStr = "#" + DerivedViewModel.BackgroundColor.Alpha.ToString("X2") + DerivedViewModel.BackgroundColor.Red.ToString("X2") + DerivedViewModel.BackgroundColor.Green.ToString("X2") + DerivedViewModel.BackgroundColor.Blue.ToString("X2");
                // Re-assigning the current ID replaces the selected layout with the matching
                // instance from Layouts, which is the last one with that ID.
                LayoutIDStr = DerivedViewModel.SelectedLayout.LayoutID;
                // Warning flags are refreshed before the first render, so the pixel format warning
                // class and tooltip reflect the current settings.
                DerivedViewModel.RefreshHasWarningProperties();
            }

            // The base initialization runs after the adjustments above, whether or not a view
            // model was present.
            await base.OnInitializedAsync();
        }

        protected override bool ShouldRender()
        {
            // Later renders are skipped until both the view model and its processor module exist;
            // the first render is handled by the guard in BuildRenderTree.
            return DerivedViewModel != null && DerivedViewModel.ProcessorModule != null;
        }

        private string CheckIfInvalid(InvalidPropertyForProcessor propertyToCheck)
        {
            string retStr = string.Empty;
            // True only when every bit of propertyToCheck is set in InvalidProperties, and a flag
            // with no bits set would always match. For example, if InvalidProperties holds
            // FrameWidth and LogoPositionY, checking FrameWidth yields is-invalid and checking
            // FrameHeight yields an empty string.
            if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                retStr = "is-invalid";
            }
            return retStr;
        }

        private string ToolTipIfInvalid(InvalidPropertyForProcessor propertyToCheck)
        {
            string retStr = string.Empty;
            if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                // The flag's enum name is the localization key, so renaming a flag requires
                // renaming its resource entry. The localized value converts implicitly to string.
                retStr = localizer[propertyToCheck.ToString()];
            }
            return retStr;
        }

        private string CheckIfWarning(WarningPropertyForProcessor propertyToCheck)
        {
            string retStr = string.Empty;
            // Same all-bits flag test as CheckIfInvalid, but against WarningProperties, yielding
            // is-warning.
            if ((DerivedViewModel.WarningProperties & propertyToCheck) == propertyToCheck)
            {
                retStr = "is-warning";
            }
            return retStr;
        }

        private string ToolTipIfWarning(WarningPropertyForProcessor propertyToCheck, bool isShared = false)
        {
            string retStr = string.Empty;
            if ((DerivedViewModel.WarningProperties & propertyToCheck) == propertyToCheck)
            {
                // isShared selects the shared localizer; by default the page localizer is used,
                // keyed by the flag's name in both cases.
                if (isShared)
                {
                    retStr = SharedLocalizer.GetLocalizedHtmlString(propertyToCheck.ToString());
                }
                else
                {
                    retStr = localizer[propertyToCheck.ToString()];
                }
            }
            return retStr;
        }

        private string ToolTipIfDisabled()
        {
            string retStr = string.Empty;
            // Uses the same count test as the add button's disabled state, so this text appears
            // exactly when the button is blocked by the logo limit. When logos are off, the button
            // is disabled with no text.
            if (DerivedViewModel.LogoSources.Count >= DerivedViewModel.MaxNumberOfLogos)
            {
                retStr = localizer["MaxLogoReach"];
            }
            return retStr;
        }

        private void SetSelectedLayout(string layoutID)
        {
            // Goes through LayoutIDStr, so the lookup from ID to layout instance happens in one
            // place.
            LayoutIDStr = layoutID;
        }

        private string StripLayoutIdString(string layoutID, bool isLayoutList4x3)
        {
            // Removes spaces, then colons, then appends 4x3 when requested. For example, "Layout
            // 1:2" becomes "Layout12", or "Layout124x3" for the 4x3 list, giving the image
            // edge/img/Layout124x3.png.
            string noSpaces = layoutID.Replace(" ", "");
            string noSpacesNoColon = noSpaces.Replace(":", "");
            if (isLayoutList4x3)
            {
                noSpacesNoColon += "4x3";
            }
            return noSpacesNoColon;

        }
        private string CheckIfSignalPresent(CommandCenter.Services.IIOPortInfo item)
        {
            string stringToReturn = string.Empty;
            // Returns warning-box for a port without signal and an empty string otherwise;
            // IsSignalPresent is read directly, so item must not be null.
            if (!item.IsSignalPresent)
            {
                stringToReturn = "warning-box";
            }
            return stringToReturn;
        }
        private string TooltipSignalPresent(CommandCenter.Services.IIOPortInfo item)
        {
            string stringToReturn = string.Empty;
            // Same signal test, but returns the shared localized text for the missing signal
            // instead of a CSS class.
            if (!item.IsSignalPresent)
            {
                stringToReturn = SharedLocalizer.GetLocalizedHtmlString("NoCaptureInputSignalDetected");
            }
            return stringToReturn;
        }
        /// <summary>
        /// Injected shared localizer for text used across pages; its GetLocalizedHtmlString results
        /// are cast to string here.
        /// </summary>
        [Inject] private LocalizationService SharedLocalizer { get; set; }

        /// <summary>
        /// Injected localizer typed on Processor, used for this page's labels and for tooltips
        /// keyed by flag names.
        /// </summary>
        [Inject] private IStringLocalizer<Processor> localizer { get; set; }
    }
}
