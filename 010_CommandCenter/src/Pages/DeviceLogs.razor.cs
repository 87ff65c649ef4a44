/*
 * Shows a device's info log messages as a list and offers Save and Clear buttons. On
 * initialization the component subscribes to the device service's ContextChanged event, then loads
 * messages through GetInfoLogsAsync. Each context change fetches again, replaces the Logs
 * collection and re-renders through InvokeAsync. Clear asks the service to clear its logs, then
 * refills the same collection from a fresh fetch. Save streams a local file at a fixed path to the
 * browser through a JavaScript download function, and Dispose removes the handler and empties the
 * list.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Collections.ObjectModel;
using System.Threading;
using Microsoft.JSInterop;
using System.Threading.Tasks;
using CommandCenter.Services;
using QUALETRO.Types;
using System.IO;

namespace CommandCenter.Pages
{
    public class DeviceLogs : ComponentBase, IDisposable
    {
        private const string InfoLogsPath = "/rw/logs/InfoLogs.txt";

        [Inject]
        private IDeviceService deviceService { get; set; }
        [Inject]
        private IJSRuntime JS { get; set; }
        [Inject]
        private NavigationManager NavManager { get; set; }

        /// <summary>
        /// Initialization and context changes replace this instance, but ClearLogs clears and
        /// refills it in place; the render loop reads whichever instance is current.
        /// </summary>
        public ObservableCollection<LogMessage> Logs = new ObservableCollection<LogMessage>();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "col border-end border-bottom");
            builder.AddMarkupContent(4, "<hr>\r\n        ");
            builder.AddMarkupContent(5, "<h5>Messages</h5>\r\n        ");

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "overflow-auto");
            builder.AddAttribute(8, "style", "border: 1px solid #ccc; padding: 10px;");
            // Each message becomes one div holding its ToString text; sequence numbers 9 and 10
            // repeat on every iteration because they mark a position in the builder code, not an
            // item.
            foreach (var log in Logs)
            {
                builder.OpenElement(9, "div");
                builder.AddContent(10, log.ToString());
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.AddMarkupContent(11, "\r\n        <br>\r\n        ");

            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "mb-4");

            builder.OpenElement(14, "button");
            builder.AddAttribute(15, "class", "btn btn-primary text-white shadow rounded-3");
            builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SaveLogs));
            builder.AddContent(17, "Save");
            builder.CloseElement();

            builder.AddMarkupContent(18, "\r\n            ");

            builder.OpenElement(19, "button");
            builder.AddAttribute(20, "class", "btn btn-primary text-white shadow rounded-3");
            builder.AddAttribute(21, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ClearLogs));
            builder.AddContent(22, "Clear");
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        protected override async Task OnInitializedAsync()
        {
            // Subscribing before the first fetch means a context change raised while that fetch is
            // awaited still triggers a reload.
            deviceService.ContextChanged += UpdateInformation;
            Logs = await GetInfoLogsAsync();
            await base.OnInitializedAsync();
        }
        public void Dispose()
        {
            // Removing the handler stops the service from calling into this component after it
            // leaves the page.
            deviceService.ContextChanged -= UpdateInformation;
            Logs.Clear();
        }

        /// <summary>
        /// Declared async void so it fits the event signature; nothing awaits it, so every
        /// exception is caught and written here. InvokeAsync runs the re-render on the renderer's
        /// dispatcher, since the event may be raised off it.
        /// </summary>
        private async void UpdateInformation(Context context)
        {
            try
            {
                Logs = await GetInfoLogsAsync();
                await InvokeAsync(StateHasChanged);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private async void ClearLogs()
        {
            try
            {
                // The service clear is awaited first so the refetch below reads the emptied log; a
                // null result there refills the list with the single placeholder entry.
                await deviceService.ClearInfoLogs();
                Logs.Clear();
            
                foreach (var item in await GetInfoLogsAsync())
                {
                    Logs.Add(item);
                }
                await InvokeAsync(StateHasChanged);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }

        /// <summary>
        /// Fetches through the device service and wraps the returned array in a new collection. A
        /// null InfoLogs array is replaced by one entry with Message "no messages" and Time "no
        /// time", so a null result still renders one row; an empty array renders none.
        /// </summary>
        public async Task<ObservableCollection<LogMessage>> GetInfoLogsAsync()
        {
            // The token source is not cancelled in this method, so the fetch runs until the
            // service completes or throws.
            CancellationTokenSource cancel = new CancellationTokenSource();

            var logs = await deviceService.GetInfoLogs(cancel.Token);
            logs.InfoLogs ??= new LogMessage[] { new LogMessage { Message = "no messages", Time = "no time" } };
            
            return new ObservableCollection<LogMessage>(logs.InfoLogs);

        }

        public async Task SaveLogs()
        {
            try
            {
                var file = new FileInfo(InfoLogsPath);
                // The name is the path's base name, an underscore, then the local time as
                // abbreviated month, day, year, 12-hour time and AM/PM designator, then ".txt".
                string infoFilename = Path.GetFileNameWithoutExtension(file.Name) + "_" + System.DateTime.Now.ToString("MMM dd yyyy hh:mm:ss tt") + ".txt";

                try
                {
                    // A failure here, such as a missing file at InfoLogsPath, is only written to
                    // the console; the page shows nothing.
                    await DownloadFileFromPath(InfoLogsPath, infoFilename);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
                
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Opens the file for reading and hands it to the JS function downloadFileFromStream with
        /// the suggested name. The using disposes the stream reference, and by default the file
        /// stream with it, once the interop call returns.
        /// </summary>
        private async Task DownloadFileFromPath(string filePath, string fileName)
        {
            using var streamRef = new DotNetStreamReference(stream: File.OpenRead(filePath));
            await JS.InvokeVoidAsync("downloadFileFromStream", fileName, streamRef);
        }

    }
}
