/*
 * Shows a preview panel for one local video output, choosing between four displays: the live
 * snapshot image, a loading spinner, an "input undetected" image or a "preview disabled" image. On
 * initialization it builds a URL prefix from the current page address, gets an output view model
 * for Module from the factory and subscribes to its PropertyChanged event, so any view model
 * change re-renders the panel. Each render checks, in order, whether preview is enabled, whether
 * the stream counts as connected and whether the snapshot file is on disk. Dispose removes the
 * subscription.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CommandCenter.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;

namespace CommandCenter.Pages
{
    public class Preview : MainBaseView, IDisposable
    {
        /// <summary>
        /// Directory searched recursively for this output's snapshot file; the image itself is
        /// served from the view model's PreviewURL.
        /// </summary>
        private string path = "/tmp/previews";
        /// <summary>
        /// Root-relative default; when the page runs behind the "edge" prefix it is replaced with a
        /// prefixed path in OnInitializedAsync.
        /// </summary>
        private string disabledPreviewPath = "/files/previews/previewDisabled.png";
        private string inputUndetectedPath = "/files/previews/inputUndetected.png";
        /// <summary>
        /// Stays empty unless the page URL contains "edge"; it is also handed to the view model so
        /// that can build prefixed URLs too.
        /// </summary>
        private string ProxyPath = string.Empty;

        [Inject]
        private ISettingsObserver settingsObserver { get; set; }

        [Inject]
        private IStringLocalizer<Capture> localizer { get; set; }

        [Inject]
        private LocalizationService SharedLocalizer { get; set; }

        [Inject]
        private IViewModelFactory factory { get; set; }

        [Inject]
        private NavigationManager navigator { get; set; }

        private CommandCenter.ViewModels.IOutputViewModel outputViewModel;

        /// <summary>
        /// Unattempted counts as connected, so the spinner or snapshot shows before any connection
        /// attempt. A null stream info or state manager makes both comparisons false, which shows
        /// the "input undetected" image.
        /// </summary>
        public bool IsConnected => outputViewModel.ReferenceStreamInformation?.ConnectionStateManager?.ConnectionState == QUALETRO.Types.ConnectionState.Connected
                                    || outputViewModel.ReferenceStreamInformation?.ConnectionStateManager?.ConnectionState == QUALETRO.Types.ConnectionState.Unattempted;

        protected override async Task OnInitializedAsync()
        {
            string proxyPath = new Uri(navigator.Uri).GetComponents(UriComponents.PathAndQuery, UriFormat.Unescaped);
            string proxyMarker = "edge";

            if (proxyPath.Contains(proxyMarker))
            {
                ProxyPath = proxyPath.Substring(0, proxyPath.IndexOf(proxyMarker));
                disabledPreviewPath = ProxyPath + "files/previews/previewDisabled.png";
                inputUndetectedPath = ProxyPath + "files/previews/inputUndetected.png";
            }

            // Requires the factory to return an IOutputViewModel for Module; otherwise the cast
            // throws.
            outputViewModel = (CommandCenter.ViewModels.IOutputViewModel)factory.GetViewModel(Module);

            outputViewModel.PropertyChanged += OnPropertyChangedHandler;
            outputViewModel.ProxyPath = ProxyPath;

            await base.OnInitializedAsync();
        }

        /// <summary>
        /// Detaching the handler stops the view model from calling back into a component that has
        /// been removed.
        /// </summary>
        public void Dispose()
        {
            outputViewModel.PropertyChanged -= OnPropertyChangedHandler;
            outputViewModel = null;
        }

        /// <summary>
        /// True only when the directory exists and at least one file named FileName exists anywhere
        /// below it. It is evaluated on every render, so each render reads the file system.
        /// </summary>
        private bool DirFilesExists
        {
            get
            {
                if (!Directory.Exists(path))
                    return false;

                string[] fileListEquals = Directory.EnumerateFiles(path, FileName, SearchOption.AllDirectories).ToArray();

                if (!fileListEquals.Any())
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Example: PortIndex 2 gives "FullSizeSnapshotOutput2.png". Module must be a
        /// LocalVideoOut; otherwise the "as" cast yields null and the member access throws.
        /// </summary>
        private string FileName => "FullSizeSnapshotOutput" + (Module as QUALETRO.Types.Decoder.LocalVideoOut).PortIndex.ToString() + ".png";

        /// <summary>
        /// A new GUID query string on every render makes the browser fetch the image again instead
        /// of reusing a cached snapshot.
        /// </summary>
        private string PreviewURL => outputViewModel.PreviewURL + "?" + Guid.NewGuid().ToString();

        /// <summary>
        /// Each branch uses its own range of sequence numbers, so the render diff treats the four
        /// displays as distinct content.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            if (outputViewModel.ReferenceEnablePreview)
            {
                if (IsConnected)
                {
                    if (DirFilesExists)
                    {
                        __builder.OpenElement(0, "div");
                        __builder.AddAttribute(1, "class", ExtraCss + " border");
                        __builder.AddAttribute(2, "style", "display: inline-block;");
                        __builder.OpenElement(3, "img");
                        __builder.AddAttribute(4, "src", PreviewURL);
                        __builder.AddAttribute(5, "height", outputViewModel.SnapshotHeight);
                        __builder.AddAttribute(6, "width", outputViewModel.SnapshotWidth);
                        __builder.CloseElement();
                        __builder.CloseElement();
                    }
                    else
                    {
                        // Preview is enabled and connected, but no snapshot file exists yet, so a
                        // spinner and a localized waiting message are shown.
                        __builder.OpenElement(7, "div");
                        __builder.AddAttribute(8, "class", "d-flex flex-column align-items-center mt-2");
                        __builder.AddMarkupContent(9, "<span class=\"spinner-border\" role=\"status\" style=\"width: 3rem; height: 3rem; margin-top: 10px\"></span>\r\n\t\t\t\t");
                        __builder.OpenElement(10, "p");
                        __builder.AddAttribute(11, "class", "mt-2");
                        __builder.AddContent(12, SharedLocalizer.GetLocalizedHtmlString("PreviewMessage"));
                        __builder.CloseElement();
                        __builder.CloseElement();
                    }
                }
                else
                {
                    __builder.OpenElement(13, "div");
                    __builder.AddAttribute(14, "class", ExtraCss + " border");
                    __builder.AddAttribute(15, "style", "display: inline-block;");
                    __builder.OpenElement(16, "img");
                    __builder.AddAttribute(17, "src", inputUndetectedPath);
                    __builder.AddAttribute(18, "height", outputViewModel.SnapshotHeight);
                    __builder.AddAttribute(19, "width", outputViewModel.SnapshotWidth);
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
            }
            else
            {
                __builder.OpenElement(20, "div");
                __builder.AddAttribute(21, "class", ExtraCss + " border");
                __builder.AddAttribute(22, "style", "display: inline-block;");
                __builder.OpenElement(23, "img");
                __builder.AddAttribute(24, "src", disabledPreviewPath);
                __builder.AddAttribute(25, "height", outputViewModel.SnapshotHeight);
                __builder.AddAttribute(26, "width", outputViewModel.SnapshotWidth);
                __builder.CloseElement();
                __builder.CloseElement();
            }
        }

        public override CommandCenter.ViewModels.BaseViewModel GetBaseViewModel()
        {
            return outputViewModel as CommandCenter.ViewModels.BaseViewModel;
        }

        /// <summary>
        /// PropertyChanged may fire off the renderer's thread, so StateHasChanged is routed through
        /// InvokeAsync.
        /// </summary>
        private async void OnPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            await InvokeAsync(StateHasChanged);
        }
    }
}
