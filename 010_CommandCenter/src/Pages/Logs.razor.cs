/*
 * Renders a page with buttons to generate and download log and audit packages from the device, and
 * to erase its log files after a confirmation dialog. A download click runs StartDownloadAsync,
 * which calls GenerateLogs to have deviceService build the package. It then calls
 * DownloadFileFromURL to build a URL for the package file and hand it to a browser script that
 * starts the download. The in-progress flags set by GenerateLogs swap each download button for a
 * cancel button with a spinner, and StopDownload cancels the shared cancelTokenSource.
 * GenerateLogs, StartDownloadAsync and EraseLogs each create and dispose that one token source
 * field in turn, so only one operation's token is reachable at a time.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using QUALETRO.Types;
using QUALETRO.WebServiceModel;
using CommandCenter.Services;
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using Radzen;
using Radzen.Blazor;
using Microsoft.JSInterop;
using FileInfo = System.IO.FileInfo;

namespace CommandCenter.Pages
{
    [Authorize]
    [Route("/edge/logs")]
    [Route("/{proxyPath}/edge/logs")]
    public class Logs: ComponentBase, IDisposable
    {
        /// <summary>
        /// Per-type busy flags read by BuildRenderTree; each is true from the start of GenerateLogs
        /// until its finally block, which also runs when generation throws or is cancelled.
        /// </summary>
        private bool AuditsdownloadInProgress = false;
        private bool LogsdownloadInProgress = false;
        /// <summary>
        /// Shared by every long-running action on the page; it is set to null after each dispose so
        /// StopDownload and Dispose can tell whether a token is live.
        /// </summary>
        private CancellationTokenSource cancelTokenSource = null;

        [Inject]
        private ILogger<Logs> logger { get; set; }

        [Inject]
        private NavigationManager NavManager { get; set; }

        [Parameter]
        public string ProxyPath { get; set; }

        [Inject]
        private IJSRuntime JS { get; set; }

        /// <summary>
        /// Link targets for the fallback anchors; DownloadFileFromURL sets each to the same URL it
        /// passes to the browser script for that package type.
        /// </summary>
        private string ManualDownload { get; set; } = string.Empty;
        private string ManualDownloadAudit { get; set; } = string.Empty;

        [Inject]
        private IDeviceService deviceService { get; set; }

        [Inject]
        private IStringLocalizer<Logs> localizer { get; set; }

        /// <summary>
        /// Assigned by the component reference capture during rendering, so it is null until the
        /// page has rendered once.
        /// </summary>
        private ConfirmModal confirmModal { get; set; }

        /// <summary>
        /// DisplayManual and DisplayManualAudit are only ever set to true, once a download of their
        /// type has been triggered, so a shown link stays until the component is recreated.
        /// FileTooLarge is written by each download of either type.
        /// </summary>
        private bool DisplayManual { get; set; } = false;
        private bool DisplayManualAudit { get; set; } = false;
        private bool FileTooLarge { get; set; } = false;

        /// <summary>
        /// Sequence numbers are constants tied to source position, and each branch of an if uses
        /// its own numbers, which lets Blazor's diff match elements between renders; keep them
        /// unique and increasing when editing.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "col px-4");

            __builder.OpenElement(2, "h2");
            __builder.AddAttribute(3, "class", "mt-3 pt-2");
            __builder.AddContent(4, localizer["Title"].Value);
            __builder.CloseElement();

            // An EventCallback re-renders when the handler's first await yields and again when its
            // task finishes, so the cancel button appears while GenerateLogs awaits the service
            // and the download button returns afterwards.
            if (!LogsdownloadInProgress)
            {
                __builder.OpenElement(5, "button");
                __builder.AddAttribute(6, "class", "btn btn-primary text-white shadow rounded-3");
                __builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => StartDownloadAsync(LogFileType.Log)));
                __builder.AddContent(8, localizer["DownloadLogs"].Value);
                __builder.CloseElement();
            }
            else
            {
                __builder.OpenElement(9, "button");
                __builder.AddAttribute(10, "class", "btn btn-primary text-white shadow rounded-3");
                __builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, StopDownload));
                __builder.AddMarkupContent(12, "<span class=\"spinner-border spinner-border-sm\" role=\"status\" aria-hidden=\"true\"></span> ");
                __builder.AddContent(13, localizer["CancelDownload"].Value);
                __builder.CloseElement();
            }

            // When both flags are set, this span and the one below are rendered together, both
            // pointing at ManualDownload.
            if (DisplayManual && FileTooLarge)
            {
                __builder.OpenElement(14, "span");
                __builder.AddAttribute(15, "class", "ms-3");
                __builder.AddContent(16, "File too large to download through the proxy, please download locally here : ");
                __builder.OpenElement(17, "a");
                __builder.AddAttribute(18, "href", ManualDownload);
                __builder.AddContent(19, "click here");
                __builder.CloseElement();
                __builder.AddContent(20, " to download");
                __builder.CloseElement();
            }

            if (DisplayManual)
            {
                __builder.OpenElement(21, "span");
                __builder.AddAttribute(22, "class", "ms-3");
                __builder.AddContent(23, "Download should have started automatically, ");
                __builder.OpenElement(24, "a");
                __builder.AddAttribute(25, "href", ManualDownload);
                __builder.AddContent(26, "click here");
                __builder.CloseElement();
                __builder.AddContent(27, " to download");
                __builder.CloseElement();
            }

            __builder.AddMarkupContent(28, "<div style=\"line-height:70%;\"><br></div>");

            __builder.OpenElement(29, "button");
            __builder.AddAttribute(30, "class", "btn btn-primary text-white shadow rounded-3");
            // ShowDeleteModal only opens the dialog; the erase runs later from
            // OnPropertyChangedHandler when the modal closes.
            __builder.AddAttribute(31, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ShowDeleteModal()));
            __builder.AddContent(32, localizer["EraseLogs"].Value);
            __builder.CloseElement();

            __builder.AddMarkupContent(33, "<br><br>");

            __builder.OpenElement(34, "h2");
            __builder.AddContent(35, localizer["Audits"].Value);
            __builder.CloseElement();

            if (!AuditsdownloadInProgress)
            {
                __builder.OpenElement(36, "button");
                __builder.AddAttribute(37, "class", "btn btn-primary text-white shadow rounded-3");
                __builder.AddAttribute(38, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => StartDownloadAsync(LogFileType.Audit)));
                __builder.AddContent(39, localizer["DownloadAudits"].Value);
                __builder.CloseElement();
            }
            else
            {
                __builder.OpenElement(40, "button");
                __builder.AddAttribute(41, "class", "btn btn-primary text-white shadow rounded-3");
                __builder.AddAttribute(42, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, StopDownload));
                __builder.AddMarkupContent(43, "<span class=\"spinner-border spinner-border-sm\" role=\"status\" aria-hidden=\"true\"></span> ");
                __builder.AddContent(44, localizer["CancelDownload"].Value);
                __builder.CloseElement();
            }

            if (DisplayManualAudit && FileTooLarge)
            {
                __builder.OpenElement(45, "span");
                __builder.AddAttribute(46, "class", "ms-3");
                __builder.AddContent(47, "File too large to download through the proxy, please download locally here : ");
                __builder.OpenElement(48, "a");
                __builder.AddAttribute(49, "href", ManualDownloadAudit);
                __builder.AddContent(50, "click here");
                __builder.CloseElement();
                __builder.AddContent(51, " to download");
                __builder.CloseElement();
            }

            if (DisplayManualAudit)
            {
                __builder.OpenElement(52, "span");
                __builder.AddAttribute(53, "class", "ms-3");
                __builder.AddContent(54, "Download should have started automatically, ");
                __builder.OpenElement(55, "a");
                __builder.AddAttribute(56, "href", ManualDownloadAudit);
                __builder.AddContent(57, "click here");
                __builder.CloseElement();
                __builder.AddContent(58, " to download");
                __builder.CloseElement();
            }

            __builder.CloseElement();

            // OnCloseAction is typed as a PropertyChangedEventHandler, so the modal calls
            // OnPropertyChangedHandler when it closes; the reference capture fills confirmModal.
            __builder.OpenComponent<ConfirmModal>(59);
            __builder.AddAttribute(60, "OnCloseAction", new System.ComponentModel.PropertyChangedEventHandler(OnPropertyChangedHandler));
            __builder.AddComponentReferenceCapture(61, value => confirmModal = (ConfirmModal)value);
            __builder.CloseComponent();
        }

        /// <summary>
        /// async void because the PropertyChangedEventHandler delegate returns void. A confirmed
        /// dialog erases only the Log file type, never audits, and the Result from EraseLogs is
        /// discarded.
        /// </summary>
        private async void OnPropertyChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (confirmModal.Confirmation)
            {
                await EraseLogs(LogFileType.Log);
            }
        }

        /*
         * Get the current log file package from the unit.
         * */
        public async Task<CreateLogPackageResponse> GenerateLogs(LogFileType packageType)
        {
            CreateLogPackageResponse downloadedFileName = null;
            // A new token source replaces the field, so a StopDownload during generation cancels
            // this request. The flag for the requested type is raised before awaiting and cleared
            // in finally whether the service returns, throws or is cancelled.
            cancelTokenSource = new CancellationTokenSource();
            bool isAuditsPackage = packageType == LogFileType.Audit;

            if (isAuditsPackage)
            {
                AuditsdownloadInProgress = true;
            }
            else
            {
                LogsdownloadInProgress = true;
            }


            try
            {
                // Exceptions, including OperationCanceledException from cancellation, propagate to
                // the caller after the finally block has run.
                downloadedFileName = await deviceService.GenerateLogPackage(packageType, cancelTokenSource.Token);
                return downloadedFileName;
            }
            finally
            {
                if (isAuditsPackage)
                {
                    AuditsdownloadInProgress = false;
                }
                else
                {
                    LogsdownloadInProgress = false;
                }

                // Disposal exceptions of these two kinds are ignored, and the field is cleared so
                // later StopDownload calls find no token.
                if (cancelTokenSource != null)
                {
                    try
                    {
                        cancelTokenSource.Dispose();
                    }
                    catch (NullReferenceException)
                    {
                    }
                    catch (ObjectDisposedException)
                    {
                    }

                    cancelTokenSource = null;
                }

            }

        }

        /// <summary>
        /// Generates the package and then triggers the browser download. A generation cancelled
        /// by StopDownload ends here without a download; other exceptions from GenerateLogs are
        /// not caught here, only the finally block runs.
        /// </summary>
        public async Task StartDownloadAsync(LogFileType packageType)
        {
            // 94371840 equals 90 × 1024 × 1024; a package whose reported Size exceeds it is passed
            // to DownloadFileFromURL with proxyLargeFile set only when the page is reached through
            // a proxy.
            int maxFileSizeProxy = 94371840;
            CreateLogPackageResponse packageResponse = null;
            string filePath = null;
            FileInfo fileInfo = null;
            bool isProxy = false;

            Uri uri = new Uri(NavManager.Uri);
            string LocalUrl = uri.GetComponents(UriComponents.PathAndQuery, UriFormat.Unescaped);
            string proxy_url = string.Empty;

            string proxy_path = "proxy";

            // Any occurrence of "proxy" in the path or query counts; for example
            // "/proxy/edge/logs" sets isProxy while "/edge/logs" does not.
            if (LocalUrl.Contains(proxy_path))
            {
                isProxy = true;
            }

            try
            {
                packageResponse = await GenerateLogs(packageType);
                // This new source is not passed to DownloadFileFromURL; it only lives until the
                // finally block below disposes it.
                cancelTokenSource = new CancellationTokenSource();
                // Only the first entry of PackagesDetails is checked and downloaded; a null
                // response, an empty list or a failed first result ends without a download or any
                // message.
                if (packageResponse != null && packageResponse.PackagesDetails.Any() && packageResponse.PackagesDetails.First().Result.IsSuccess)
                {
                    filePath = packageResponse.PackagesDetails.First().FilePath;
                    fileInfo = new FileInfo(filePath);
                    try
                    {
                        // Both conditions must hold: the size is above the limit and the page was
                        // opened through a proxy.
                        if (packageResponse.PackagesDetails.First().Size > maxFileSizeProxy & isProxy)
                        {
                            await DownloadFileFromURL(filePath, fileInfo.Name, packageType, true);
                        }
                        else
                        {
                            await DownloadFileFromURL(filePath, fileInfo.Name, packageType);
                        }
                            
                    }
                    catch (Exception exc)
                    {
                        // Download errors are written to the console only and are not shown on the
                        // page.
                        Console.WriteLine(exc.Message);
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                if (cancelTokenSource != null)
                {
                    try
                    {
                        cancelTokenSource.Dispose();
                    }
                    catch (NullReferenceException)
                    {
                    }
                    catch (ObjectDisposedException)
                    {
                    }
                    finally
                    {
                        cancelTokenSource = null;
                    }
                    
                }
            }
        }

        /// <summary>
        /// Cancels whichever token source the field holds at that moment; once an operation's
        /// finally block has nulled it, a click does nothing.
        /// </summary>
        public void StopDownload()
        {
            if (cancelTokenSource != null)
            {
                cancelTokenSource.Cancel();
            }
        }

        /// <summary>
        /// Disposes a still-live token source when the component is removed, without cancelling it
        /// first.
        /// </summary>
        public void Dispose()
        {
            if (cancelTokenSource != null)
            {
                cancelTokenSource.Dispose();
                cancelTokenSource = null;
            }
        }

        /// <summary>
        /// Opens the confirmation dialog; confirmModal is only set after the page has rendered,
        /// which the button click guarantees.
        /// </summary>
        public async void ShowDeleteModal()
        {
            await confirmModal.Open();
        }

        /// <summary>
        /// TimeSpan.Zero is passed as the service's third argument. Any exception is written to the
        /// console and the method returns null, so a null result covers failures as well as
        /// whatever the service itself returns.
        /// </summary>
        public async Task<Result> EraseLogs(LogFileType packageType)
        {
            Result eraseResult = null;

            cancelTokenSource = new CancellationTokenSource();

            try
            {
                eraseResult = await deviceService.DeleteLogFilesAsync(packageType, cancelTokenSource.Token, TimeSpan.Zero);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            finally
            {
                if (cancelTokenSource != null)
                {
                    try
                    {
                        cancelTokenSource.Dispose();
                    }
                    catch (Exception exc)
                    {
                        Console.WriteLine(exc.Message);
                    }
                    finally
                    {
                        cancelTokenSource = null;
                    }


                }
            }

            return eraseResult;
        }

        /// <summary>
        /// Builds a URL for filePath from the current page address and checks that the file exists
        /// on the local disk. It then records the URL as the fallback link for its section and asks
        /// the browser to download it. Substring(1) drops the first character of filePath when
        /// joining.
        /// </summary>
        private async Task DownloadFileFromURL(string filePath, string fileName, LogFileType packageType, bool proxyLargeFile = false)
        {
           

            string LocalUrl = new Uri(NavManager.Uri)
            .GetComponents(UriComponents.PathAndQuery, UriFormat.Unescaped);
            
            string api_url = String.Empty;

            string proxy = "edge";

            if (LocalUrl.Contains(proxy))
            {
                api_url = NavManager.BaseUri.Substring(0, (NavManager.BaseUri.Length - 1)) + LocalUrl.Substring(0, LocalUrl.IndexOf(proxy));
            }

            string url = api_url + filePath.Substring(1);

            logger.LogInformation("File url : " + url);
           
            
            try
            {
                HttpClientHandler clientHandler = new HttpClientHandler();

                HttpClient client = new HttpClient(clientHandler);

                // The existence check uses a local file system path built from the web root prefix
                // plus filePath and passed through DevicePaths.Map; a missing file is only logged.
                string localPath = Utilities.Device.DevicePaths.Map("/rw/usr/share/nginx/htdocs" + filePath);
                
                if (System.IO.File.Exists(localPath))
                {
                    if (packageType == LogFileType.Log)
                    {
                        DisplayManual = true;

                        // For a large file behind a proxy, the URL is rebuilt on deviceService.Uri
                        // instead of the page base, so the link does not go through the proxy path
                        // prefix.
                        if (proxyLargeFile)
                        {
                            FileTooLarge = true;
                            url = deviceService.Uri.ToString() + filePath.Substring(1);
                        }
                        else
                        {
                            FileTooLarge = false;
                        }

                        ManualDownload = url;
                    }
                    else if (packageType == LogFileType.Audit)
                    {
                        DisplayManualAudit = true;

                        if (proxyLargeFile)
                        {
                            FileTooLarge = true;
                            url = deviceService.Uri.ToString() + filePath.Substring(1);
                        }
                        else
                        {
                            FileTooLarge = false;
                        }
                        
                        ManualDownloadAudit = url;
                    }
                    
                    // Calls a browser function named triggerFileDownload; if that call fails, the
                    // exception is logged by the catch below and the fallback link set above
                    // remains.
                    await JS.InvokeVoidAsync("triggerFileDownload", fileName, url);
                    
                }
                else
                {
                    logger.LogError("File does not exist.");
                }
            }
            catch (Exception ex)
            {
                logger.LogError("An error occurred: " + ex.Message);
            }        
        }

    }
}
