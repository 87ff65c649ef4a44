/*
 * Renders a status card for one video capture module: a header with its name, port and lock state,
 * then video format, audio format, enabled state and an optional preview image. The view model
 * comes from an injected factory keyed by the inherited Module, and its PropertyChanged events
 * trigger a re-render through InvokeAsync. The preview area shows one of these: a placeholder
 * image, a snapshot URL with a fresh query string, or a spinner while no snapshot file is found
 * under the preview directory. When the page URL contains "edge", the URL prefix before it is used
 * to rebuild the placeholder paths and is passed to the view model.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using Radzen;
using QUALETRO.Types;

namespace CommandCenter.Pages
{
    public class Capture : MainBaseView, IDisposable
    {
        [Inject]
        private ISettingsObserver settingsObserver { get; set; }

        [Inject]
        private IStringLocalizer<Capture> localizer { get; set; }

        [Inject]
        private LocalizationService SharedLocalizer { get; set; }

        [Parameter]
        public bool IsInformation { get; set; }

        /// <summary>
        /// Directory searched by DirFilesExists. Being relative, it resolves against the process's
        /// current directory, not the web root.
        /// </summary>
        public string path = "../../../../tmp/previews";

        /// <summary>
        /// Default placeholder URLs. OnInitializedAsync replaces both when a proxy prefix is found.
        /// </summary>
        public string disabledPreviewPath = "/files/previews/previewDisabled.png";
        public string inputUndetectedPath = "/files/previews/inputUndetected.png";
        /// <summary>
        /// Stays empty unless the page URL contains "edge". It then holds everything before it,
        /// e.g. "/a/edge/capture" gives "/a/".
        /// </summary>
        public string ProxyPath = string.Empty;

        private ICaptureViewModel captureViewModel;

        /// <summary>
        /// In card mode the div gets styling and a click handler that selects the component. In
        /// information mode it is a bare div. Both branches open exactly one element, which is
        /// closed after the details are built.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (!IsInformation)
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", ExtraCss + " col component-box  mx-1 mx-xxl-2 mb-1 shadow border rounded-3 py-1  d-flex flex-column");
                builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ComponentSelected));
            }
            else
            {
                builder.OpenElement(80, "div");
            }
            BuildCaptureDetails(builder);
            builder.CloseElement();
        }

        private void BuildCaptureDetails(RenderTreeBuilder builder)
        {
            // Locked needs both a signal and a known video mode. It drives the header suffix and
            // whether the format line is shown.
            bool isLocked = captureViewModel.IsSignalPresent && captureViewModel.VideoMode != null;

            builder.OpenElement(3, "strong");
            builder.AddContent(4, captureViewModel.FixedName);
            builder.AddContent(5, " - ");
            builder.AddContent(6, captureViewModel.PortName);
            builder.AddContent(7, isLocked ? " - Locked" : " - No signal");
            builder.CloseElement();

            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "collapse multi-collapseCapture show");
            builder.AddAttribute(15, "id", "collapseCapture" + captureViewModel.PortIndex);

            if (isLocked)
            {
                var videoMode = captureViewModel.VideoMode;
                // Gives the width and height, the scan letter, then the rate. "0.##" keeps at most
                // two decimals and drops trailing zeros, so 60 prints "60" and 59.94 prints
                // "59.94".
                builder.AddContent(16, $"{videoMode?.FrameSize.Width}x{videoMode?.FrameSize.Height}{captureViewModel.ScanTypeLetter} @ {captureViewModel.FrameRateNumber.ToString("0.##")}");
                builder.AddMarkupContent(17, "<br>");
                if (videoMode != null && videoMode.VideoCharacteristics != null)
                {
                    var characteristics = videoMode.VideoCharacteristics;
                    // The enum names of colorspace and transfer function are used directly as
                    // localization keys.
                    builder.AddContent(18, localizer[characteristics.Colorspace.ToString()].Value + " " + localizer[characteristics.TransferFunction.ToString()].Value);
                }
                builder.AddMarkupContent(19, "<br>");
            }
            else
            {
                builder.OpenElement(20, "span");
                builder.AddContent(21, "(");
                builder.AddContent(22, localizer["NoVideo"].Value);
                builder.AddContent(23, ")");
                builder.CloseElement();
                builder.AddMarkupContent(24, "<br>");
            }

            if (captureViewModel.IsAudioPresent)
            {
                builder.OpenElement(25, "span");
                builder.AddContent(26, (string)SharedLocalizer.GetLocalizedHtmlString("Audio"));
                builder.AddMarkupContent(27, " @ ");
                // "0.#" prints one optional decimal, so 48 gives "48" and 44.1 gives "44.1".
                builder.AddContent(28, captureViewModel.AudioSamplingRate.ToString("0.#"));
                // With PCM enabled the text is fixed at 24 bits, and AudioSampleSize is ignored.
                if (captureViewModel.AudioCaptureViewModel.EnablePCM)
                {
                    builder.AddContent(29, " kHz, 24 bits");
                }
                else
                {
                    builder.AddContent(35, " kHz, ");
                    builder.AddContent(36, captureViewModel.AudioSampleSize.ToString("0"));
                    builder.AddContent(37, " bits");
                }
                builder.CloseElement();
                builder.AddMarkupContent(30, "\r\n                    <br>");

                // Only 1 and 2 get fixed English labels. Any other count, e.g. 6, renders "6 "
                // followed by the localized "Channel".
                switch (captureViewModel.AudioChannelCount)
                {
                    case 1:
                        builder.AddMarkupContent(39, "<span>Mono</span>");
                        break;
                    case 2:
                        builder.AddMarkupContent(41, "<span>Stereo</span>");
                        break;
                    default:
                        builder.OpenElement(43, "span");
                        builder.AddContent(44, captureViewModel.AudioChannelCount);
                        builder.AddContent(45, " ");
                        builder.AddContent(46, localizer["Channel"].Value);
                        builder.CloseElement();
                        break;
                }
                builder.AddMarkupContent(47, "<br>");
            }
            else
            {
                builder.OpenElement(48, "span");
                builder.AddContent(49, "(");
                builder.AddContent(50, localizer["NoAudio"].Value);
                builder.AddContent(51, ")");
                builder.CloseElement();
                builder.AddMarkupContent(52, "<br>");
            }

            // An enabled capture without signal gets the NeedsSignal text appended to its status.
            if (captureViewModel.IsEnabled)
            {
                string status = (string)SharedLocalizer.GetLocalizedHtmlString("IsEnabled");
                if (!captureViewModel.IsSignalPresent)
                {
                    status = status + " " + (string)SharedLocalizer.GetLocalizedHtmlString("NeedsSignal");
                }
                builder.OpenElement(53, "span");
                builder.AddContent(54, status);
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(56, "span");
                builder.AddContent(57, (string)SharedLocalizer.GetLocalizedHtmlString("IsDisabled"));
                builder.CloseElement();
            }
            builder.AddMarkupContent(55, "<br>");
            builder.CloseElement();

            builder.AddMarkupContent(59, "\r\n        ");
            builder.OpenElement(60, "div");
            builder.AddAttribute(61, "class", "mt-auto");
            // The preview area is filled only when preview mode and the capture are both enabled.
            // Otherwise the mt-auto div stays empty. The checks run in order: disabled periodic
            // snapshots win over a missing signal, which wins over the file check.
            if (captureViewModel.IsPreviewModeEnabled && captureViewModel.IsEnabled)
            {
                // Snapshot settings are read from the reference settings module looked up by this
                // capture's module ID.
                var videoCapture = settingsObserver.GetReferenceSettingsModuleByID(captureViewModel.ModuleId) as VideoCapture;
                if (!videoCapture.Settings.EnablePeriodicSnapshot)
                {
                    BuildSnapshot(builder, disabledPreviewPath);
                }
                else if (!captureViewModel.IsSignalPresent)
                {
                    BuildSnapshot(builder, inputUndetectedPath);
                }
                else if (DirFilesExists)
                {
                    BuildSnapshot(builder, PreviewURL);
                }
                else
                {
                    // The spinner stays until a snapshot file appears on disk. A later re-render,
                    // such as the parent's timer tick, picks it up.
                    builder.OpenElement(66, "div");
                    builder.AddAttribute(67, "class", "d-flex flex-column align-items-center mt-2");
                    builder.AddMarkupContent(68, "<span class=\"spinner-border\" role=\"status\" style=\"width: 3rem; height: 3rem; margin-top: 10px\"></span>\r\n                                    ");
                    builder.OpenElement(69, "p");
                    builder.AddAttribute(70, "class", "mt-2");
                    builder.AddContent(71, (string)SharedLocalizer.GetLocalizedHtmlString("PreviewMessage"));
                    builder.CloseElement();
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
        }

        /// <summary>
        /// The same sequence numbers are used from every calling branch, since only one branch
        /// renders per pass.
        /// </summary>
        private void BuildSnapshot(RenderTreeBuilder builder, string source)
        {
            builder.OpenElement(62, "img");
            builder.AddAttribute(63, "src", source);
            builder.AddAttribute(64, "height", captureViewModel.SnapshotHeight);
            builder.AddAttribute(65, "width", captureViewModel.SnapshotWidth);
            builder.CloseElement();
        }

        /// <summary>
        /// Returns null if the view model does not derive from BaseViewModel.
        /// </summary>
        public override ViewModels.BaseViewModel GetBaseViewModel()
        {
            return captureViewModel as ViewModels.BaseViewModel;
        }

        /// <summary>
        /// Hits the disk on every render. It returns false when the directory is missing, and
        /// searches subdirectories too, using FileName as the pattern.
        /// </summary>
        private bool DirFilesExists
        {
            get
            {
                if (!Directory.Exists(path)) return false;
                if (!Directory.EnumerateFiles(path, FileName, SearchOption.AllDirectories)
                    .Any()) return false;
                return true;
            }
        }

        protected override async Task OnInitializedAsync()
        {
            // Only the path and query are kept, unescaped, so the "edge" search ignores scheme and
            // host.
            var currentUrl = new Uri(navigator.Uri).GetComponents(UriComponents.PathAndQuery, UriFormat.Unescaped);

            var proxyPathString = "edge";
            if (currentUrl.Contains(proxyPathString))
            {
                // The prefix ends just before the first "edge", so it keeps any trailing slash,
                // and the appended file paths have no leading slash.
                ProxyPath = currentUrl.Substring(0, currentUrl.IndexOf(proxyPathString));
                disabledPreviewPath = ProxyPath + "files/previews/previewDisabled.png";
                inputUndetectedPath = ProxyPath + "files/previews/inputUndetected.png";
            }
            // Must run before the handler is attached and before OnParametersSetAsync, which
            // unsubscribes from this same instance.
            captureViewModel = factory.GetViewModel(Module) as ICaptureViewModel;
            captureViewModel.PropertyChanged += OnPropertyChangedHandler;
            captureViewModel.ProxyPath = ProxyPath;
            await base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // Module may change between parameter sets. Unsubscribing first stops the old view
            // model from triggering renders and avoids attaching the handler twice to the same
            // one.
            captureViewModel.PropertyChanged -= OnPropertyChangedHandler;
            captureViewModel = factory.GetViewModel(Module) as ICaptureViewModel;
            captureViewModel.PropertyChanged += OnPropertyChangedHandler;
        }

        /// <summary>
        /// View model events may be raised off the renderer's thread. InvokeAsync marshals
        /// StateHasChanged back onto the component's dispatcher.
        /// </summary>
        private async void OnPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            await InvokeAsync(() => { StateHasChanged(); });
        }

        /// <summary>
        /// Detaching lets the view model stop referencing this component after it leaves the page.
        /// </summary>
        public void Dispose()
        {
            captureViewModel.PropertyChanged -= OnPropertyChangedHandler;
            captureViewModel = null;
        }

        public string PreviewURL
        {
            get
            {
                // A new GUID query on every read gives each render a distinct URL, so the browser
                // fetches the image again instead of using its cache.
                return captureViewModel.PreviewURL + $"?{Guid.NewGuid().ToString()}";
            }
        }
        public string FileName
        {
            get
            {
                // The snapshot number is PortIndex minus one, e.g. PortIndex 1 gives
                // "FullSizeSnapshot0.png".
                return "FullSizeSnapshot" + (captureViewModel.PortIndex - 1) + ".png";
            }
        }

        [Inject]
        private IViewModelFactory factory { get; set; }

        [Inject]
        private NavigationManager navigator { get; set; }
    }
}
