/*
 * Acts as the landing component for the root route and for the edge routes, with or without a
 * proxy path prefix, and requires an authorized user. After it renders, it redirects to the decode
 * page or the encode video page, chosen by the device's subsystem ID.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components.Authorization;
using CommandCenter.Data;
using QUALETRO.Types;
using CommandCenter.Services;
using CommandCenter.ViewModels;
using System.Runtime.Loader;
using System.Runtime.InteropServices;
using static System.Runtime.InteropServices.RuntimeInformation;

namespace CommandCenter.Pages
{
    [Authorize]
    [Route("/edge")]
    [Route("/{ProxyPath}/edge")]
    [Route("/")]
    public class Index : ComponentBase
    {
        [Inject] private NavigationManager navManager { get; set; }
        [Inject] private ISettingsObserver settingsObserver { get; set; }
        [Inject] private LocalizationService SharedLocalizer { get; set; }
        [Inject] private ILoginService loginService { get; set; }
        [Inject] private IDeviceService deviceService { get; set; }
        [Inject] private IPipelineService pipelineService { get; set; }

        [Parameter] public string ProxyPath { get; set; }

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
        }

        /// <summary>
        /// Runs after each render. The target is built by appending to the current URI, so a URI
        /// ending in "/edge" becomes one ending in "/edge/Decode" on a decoder, or
        /// "/edge/Encode/Video" on any other subsystem. NavigateTo is called with forceLoad and
        /// replace both false, so the redirect stays client-side and adds a history entry.
        /// </summary>
        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);
            if (deviceService.SubSystemID == (int)UnitSubSystemID.MonarchEdgeDecoder) 
            {
                string redirectPath = $"{navManager.Uri}/Decode";
                navManager.NavigateTo(redirectPath, false, false);
            }
            else 
            {
                string redirectPath = $"{navManager.Uri}/Encode/Video";
                navManager.NavigateTo(redirectPath, false, false);
            }
        }
    }
}
