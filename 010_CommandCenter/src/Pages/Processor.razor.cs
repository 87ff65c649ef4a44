/*
 * Renders a collapsible card for one processor module, with a canvas summary, a layout thumbnail,
 * audio and video sources, and the encoders attached to this processor. The ProcessorModule
 * parameter is copied into the injected view model in OnParametersSetAsync, which also builds the
 * list of video sources whose output is this processor. Changes raised by the view model, and
 * close events raised by child encoder components, go through one handler that rebuilds that list,
 * can notify the parent and re-renders the card. The delete button is disabled while IsAlone
 * holds. Dispose unsubscribes from the view model and disposes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;

namespace CommandCenter.Pages
{
    public class Processor : MainBaseView, IDisposable
    {


        [Inject]
        private IPipelineService pipelineService { get; set; }

        [Inject]
        private IProcessorViewModel processorViewModel { get; set; }

        [Inject]
        private LocalizationService SharedLocalizer { get; set; }

        [Inject]
        private IStringLocalizer<Processor> localizer { get; set; }

        [Parameter]
        public QUALETRO.Types.AVProcessor ProcessorModule { get; set; }

        /// <summary>
        /// Counts every AVProcessor in the pipeline that has at least one VideoProcessorSource
        /// input, and is true only for a count of exactly one. Example: two processors with sources
        /// give 2, so false and delete stays enabled. The count is not limited to this processor.
        /// </summary>
        private bool IsAlone
        {
            get
            {
                // After OnClose clears the view model's module, this returns false, so the delete
                // button is enabled.
                if (processorViewModel.ProcessorModule == null) return false;

                int resultsCount = 0;
                foreach (var item in pipelineService.GetModules(typeof(QUALETRO.Types.AVProcessor)))
                {
                    if ((item as QUALETRO.Types.AVProcessor).Ins.FindAll(m => m is QUALETRO.Types.VideoProcessorSource).Count > 0)
                    {
                        resultsCount++;
                    }
                }

                return (resultsCount == 1);
            }
        }

        /// <summary>
        /// Sources whose Out is this processor, in pipeline order. It is rebuilt in
        /// OnParametersSetAsync and in the property handler, and stays null until one of them runs.
        /// </summary>
        private List<QUALETRO.Types.IModule> videoSourceList;

        /// <summary>
        /// Precedence is test mode, then invalid, then warning. Example: test mode with invalid
        /// properties still gives "component-box-testmode".
        /// </summary>
        private string ComponentClass
        {
            get
            {
                string componentClass = "component-box";
                if (processorViewModel.TestMode)
                {
                    componentClass = "component-box-testmode";
                }
                else if (processorViewModel.InvalidProperties != 0) componentClass = "component-box-invalid";
                else if (processorViewModel.WarningProperties != 0) componentClass = "component-box-warning";

                return componentClass;
            }
        }

        /// <summary>
        /// Falls back to 1920x1080 when the view model or its FrameSize is null.
        /// </summary>
        private int FrameSizeWidth => processorViewModel?.FrameSize?.Width ?? 1920;

        private int FrameSizeHeight => processorViewModel?.FrameSize?.Height ?? 1080;

        /// <summary>
        /// Shows "60" when no frame rate is set.
        /// </summary>
        private string FrameRateStr => processorViewModel.FrameRate?.ToString() ?? "60";

        /// <summary>
        /// Each channel becomes two uppercase hex digits. Example: red 255, green 128, blue 0 give
        /// "#FF8000". A null color gives white.
        /// </summary>
        private string BackgroundColorStr => processorViewModel.BackgroundColor != null
            ? "#" + processorViewModel.BackgroundColor.Red.ToString("X2") + processorViewModel.BackgroundColor.Green.ToString("X2") + processorViewModel.BackgroundColor.Blue.ToString("X2")
            : "#FFFFFF";

        private string AudioSourceName => processorViewModel.AudioSource?.PortName ?? "None";

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // Renders only a message when no module is bound, for example after OnClose has
            // cleared it.
            if (ProcessorModule == null)
            {
                __builder.AddMarkupContent(109, "<p>No processor module!</p>");
                return;
            }

            // The ID includes the module's ID, so the collapse toggle targets only this card's
            // body when several cards are on the page.
            string collapseId = "collapseProc" + ProcessorModule.ModuleID.ToString();

            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", ExtraCss + " p-2 mx-3 my-2 shadow border rounded-3 " + ComponentClass);
            __builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ComponentSelected));
            // Stops the click from also reaching enclosing elements, so only this card is
            // selected.
            __builder.AddEventStopPropagationAttribute(3, "onclick", true);

            __builder.OpenElement(4, "div");
            __builder.AddAttribute(5, "class", "d-flex justify-content-between");
            __builder.OpenElement(6, "div");
            __builder.AddAttribute(7, "class", "d-flex align-items-center ms-2");
            __builder.OpenElement(8, "a");
            __builder.AddAttribute(9, "class", "toggle-arrow me-1");
            __builder.AddAttribute(10, "data-bs-toggle", "collapse");
            __builder.AddAttribute(11, "data-bs-target", "#" + collapseId);
            __builder.AddAttribute(12, "aria-expanded", "true");
            __builder.AddAttribute(13, "aria-controls", collapseId);
            // Clicking the arrow only toggles the collapse; stopping propagation keeps it from
            // also selecting the card.
            __builder.AddEventStopPropagationAttribute(14, "onclick", true);
            __builder.AddAttribute(15, "role", "button");
            __builder.CloseElement();
            __builder.AddMarkupContent(16, "\r\n\r\n                ");
            __builder.OpenElement(17, "div");
            __builder.AddAttribute(18, "class", "fw-bold");
            __builder.AddContent(19, localizer["Processor"]);
            __builder.CloseElement();
            __builder.CloseElement();

            // The test mode tag reads the module's own settings, while ComponentClass reads the
            // view model's TestMode.
            if (ProcessorModule.Settings.TestMode)
            {
                __builder.OpenElement(20, "div");
                __builder.AddContent(21, localizer["TestModeTag"]);
                __builder.CloseElement();
            }

            __builder.OpenElement(22, "div");
            __builder.AddAttribute(23, "class", "justify-content-end");
            __builder.OpenElement(24, "button");
            __builder.AddAttribute(25, "class", "delete-button");
            __builder.AddAttribute(26, "type", "button");
            __builder.AddAttribute(27, "aria-label", "Close");
            __builder.AddAttribute(28, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnClose));
            __builder.AddAttribute(29, "disabled", IsAlone);
            __builder.AddAttribute(30, "id", "DeleteProcessorBtn");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(31, "\r\n\r\n        ");

            __builder.OpenElement(32, "div");
            __builder.AddAttribute(33, "class", "row m-auto collapse show");
            __builder.AddAttribute(34, "id", collapseId);

            __builder.OpenElement(35, "div");
            __builder.AddAttribute(36, "class", "col-xl-3 pt-2");

            // The canvas and layout blocks are hidden when the processor follows a single source's
            // settings, and the "FollowInput" label is shown in their place.
            __builder.OpenElement(37, "div");
            __builder.AddAttribute(38, "class", "display: inline-flex;");
            __builder.AddAttribute(39, "hidden", ProcessorModule.Settings.FollowSingleSourceSettings);
            __builder.OpenElement(40, "strong");
            __builder.AddContent(41, localizer["Canvas"]);
            __builder.CloseElement();
            __builder.AddMarkupContent(42, "\r\n                    ");
            __builder.OpenElement(43, "div");
            __builder.AddContent(44, FrameSizeWidth);
            __builder.AddContent(45, " x ");
            __builder.AddContent(46, FrameSizeHeight);
            __builder.AddMarkupContent(47, " @ ");
            __builder.AddContent(48, FrameRateStr);
            __builder.CloseElement();
            __builder.AddMarkupContent(49, "\r\n                    ");
            __builder.OpenElement(50, "div");
            __builder.AddContent(51, SharedLocalizer.GetLocalizedHtmlString(processorViewModel.PixelFormat.ToString()));
            __builder.CloseElement();
            __builder.AddMarkupContent(52, "\r\n                    ");
            __builder.OpenElement(53, "div");
            __builder.AddContent(54, localizer["BackgroundColor"]);
            __builder.AddMarkupContent(55, ":\r\n                        ");
            __builder.OpenElement(56, "div");
            __builder.AddAttribute(57, "class", "p-0");
            __builder.AddAttribute(58, "style", "display:inline-flex; background-color:" + BackgroundColorStr + "; width:30px; height:10px;");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(59, "\r\n                ");

            __builder.OpenElement(60, "div");
            __builder.AddAttribute(61, "class", "display: inline-flex;");
            __builder.AddAttribute(62, "hidden", !ProcessorModule.Settings.FollowSingleSourceSettings);
            __builder.OpenElement(63, "strong");
            __builder.AddContent(64, localizer["FollowInput"]);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(65, "\r\n                <br>\r\n                ");

            __builder.OpenElement(66, "div");
            __builder.AddAttribute(67, "class", "display: inline-flex;");
            __builder.AddAttribute(68, "hidden", ProcessorModule.Settings.FollowSingleSourceSettings);
            __builder.OpenElement(69, "strong");
            __builder.AddAttribute(70, "class", "text-center");
            __builder.AddContent(71, localizer["Layout"]);
            __builder.CloseElement();
            __builder.AddMarkupContent(72, "\r\n                    ");
            __builder.OpenElement(73, "div");
            __builder.AddAttribute(74, "class", "mx-auto text-dark border rounded-3 text-center component-box layout-box");
            __builder.OpenElement(75, "img");
            // The thumbnail is taken from "edge/img/" plus the cleaned layout ID; see
            // StripLayoutIdString.
            __builder.AddAttribute(76, "src", "edge/img/" + StripLayoutIdString(processorViewModel.SelectedLayout?.LayoutID, processorViewModel.IsLayoutList4x3) + ".png");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(77, "\r\n                    <br>");
            __builder.CloseElement();
            __builder.AddMarkupContent(78, "\r\n\r\n                ");

            __builder.OpenElement(79, "strong");
            __builder.AddContent(80, localizer["Sources"]);
            __builder.CloseElement();
            __builder.AddMarkupContent(81, "\r\n                ");
            __builder.OpenElement(82, "div");
            __builder.AddContent(83, localizer["SourceAudio"]);
            __builder.AddContent(84, " ");
            __builder.AddContent(85, AudioSourceName);
            __builder.CloseElement();

            // Order is 1-based: the first source is passed as 1.
            for (int index = 0; index < videoSourceList.Count; index++)
            {
                __builder.OpenComponent<ProcessorSource>(86);
                __builder.AddAttribute(87, "Source", videoSourceList[index] as QUALETRO.Types.VideoProcessorSource);
                __builder.AddAttribute(88, "Order", index + 1);
                __builder.CloseComponent();
            }

            __builder.CloseElement();
            __builder.AddMarkupContent(89, "\r\n            \r\n            \r\n            ");

            __builder.OpenElement(90, "div");
            __builder.AddAttribute(91, "class", "col-xl-7 offset-xl-1");
            __builder.OpenElement(92, "div");
            __builder.AddAttribute(93, "class", "d-inline-flex");
            __builder.OpenElement(94, "a");
            __builder.AddAttribute(95, "id", "EncoderButton");
            __builder.AddAttribute(96, "class", "add-button");
            __builder.AddAttribute(97, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AddEncoder));
            __builder.AddAttribute(98, "role", "button");
            __builder.CloseElement();
            __builder.AddMarkupContent(99, "\r\n                    ");
            __builder.OpenElement(100, "strong");
            __builder.AddAttribute(101, "class", "ms-2 mt-2");
            __builder.AddContent(102, localizer["Encodings"]);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(103, "\r\n                \r\n                ");

            __builder.OpenElement(104, "div");
            __builder.AddAttribute(105, "class", "my-1");

            // Encoders whose In is this processor. The module list is read again on every render.
            var attachedEncoders = pipelineService.GetModules(typeof(QUALETRO.Types.Encoder))
                .Where(m => ((QUALETRO.Types.Encoder)m).In.ModuleID == ProcessorModule.ModuleID);

            foreach (QUALETRO.Types.IModule module in attachedEncoders)
            {
                var encoderModule = (QUALETRO.Types.Encoder)module;
                Guid masterId = encoderModule.Settings.MasterEncoderModuleID;

                // An encoder with a non-empty MasterEncoderModuleID pointing at another module is
                // skipped, so only masters and standalone encoders get a card.
                if (!masterId.Equals(module.ModuleID) && !masterId.Equals(Guid.Empty))
                    continue;

                __builder.OpenComponent<Encoder>(106);
                __builder.AddAttribute(107, "EncoderModule", encoderModule);
                // Child encoders raise their close through this handler, which then sees the
                // "OnClose" property name.
                __builder.AddAttribute(108, "OnCloseAction", new PropertyChangedEventHandler(OnPropertyChangedHandler));
                __builder.CloseComponent();
            }

            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }

        public override CommandCenter.ViewModels.BaseViewModel GetBaseViewModel()
        {
            return processorViewModel as CommandCenter.ViewModels.BaseViewModel;
        }

        protected override async Task OnInitializedAsync()
        {
            processorViewModel.PropertyChanged += OnPropertyChangedHandler;

            await base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();

            // Compares references, so the view model is updated, the source list rebuilt and
            // IsClosing reset only when a different module object arrives.
            if (processorViewModel.ProcessorModule != ProcessorModule)
            {
                processorViewModel.ProcessorModule = ProcessorModule;

                videoSourceList = pipelineService.GetModules(typeof(QUALETRO.Types.VideoProcessorSource)).Where(m => (m as QUALETRO.Types.VideoProcessorSource)?.Out?.ModuleID == ProcessorModule.ModuleID).ToList();

                IsClosing = false;
            }
        }

        /// <summary>
        /// Async void because it is an event handler. It first rebuilds the source list while a
        /// module is bound.
        /// </summary>
        private async void OnPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            if (processorViewModel.ProcessorModule != null)
            {
                videoSourceList = pipelineService.GetModules(typeof(QUALETRO.Types.VideoProcessorSource)).Where(m => (m as QUALETRO.Types.VideoProcessorSource)?.Out?.ModuleID == processorViewModel.ProcessorModule.ModuleID).ToList();
            }
            // A child's close event: the handler is removed from that child's OnCloseAction, and
            // the parent is notified through SelectBtn_clicked. The sender must be a MainBaseView,
            // or the cast throws.
            if (e.PropertyName == "OnClose")
            {
                MainBaseView processor = (MainBaseView)sender;
                processor.OnCloseAction -= OnPropertyChangedHandler;
                await SelectBtn_clicked.InvokeAsync(this);
            }

            // Rendering is marshalled onto the renderer. Any exception from StateHasChanged is
            // written to the console rather than thrown out of the async void method.
            await InvokeAsync(() =>
            {
                try
                {
                    StateHasChanged();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            });
        }

        /// <summary>
        /// Disposes the injected view model as well as unsubscribing from it, so nothing else
        /// should keep using that instance.
        /// </summary>
        public void Dispose()
        {
            processorViewModel.PropertyChanged -= OnPropertyChangedHandler;
            processorViewModel.Dispose();
            processorViewModel = null;
        }

        private void AddEncoder()
        {
            // The flag is set before the pipeline adds the encoder, so it is already in place when
            // any resulting change notification arrives.
            isCreatingNewComponent = true;

            pipelineService.AddEncoder(ProcessorModule);
        }

        /// <summary>
        /// After the base close logic runs, both module references are cleared; the next render
        /// shows the "no module" message and the handler stops rebuilding sources.
        /// </summary>
        protected override void OnClose()
        {
            base.OnClose();
            processorViewModel.ProcessorModule = null;
            ProcessorModule = null;
        }

        /// <summary>
        /// Removes spaces and colons and adds "4x3" for the 4:3 layout list. Example: "A B:C" with
        /// isLayoutList4x3 true gives "ABC4x3". A null ID gives "1FullScreen".
        /// </summary>
        private string StripLayoutIdString(string layoutID, bool isLayoutList4x3)
        {
            if (layoutID == null)
                return "1FullScreen";

            string noSpaceVersion = layoutID.Replace(" ", "");
            string noColonVersion = noSpaceVersion.Replace(":", "");

            if (isLayoutList4x3)
                noColonVersion += "4x3";

            return noColonVersion;
        }
    }
}
