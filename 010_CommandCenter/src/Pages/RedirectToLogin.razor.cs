/*
 * Sends the browser to the edge login page under the app's base URI after rendering, using a full
 * page reload.
 */
using Microsoft.AspNetCore.Components;

namespace CommandCenter.Pages
{
    public class RedirectToLogin : ComponentBase
    {
        [Inject] private NavigationManager NavigationManager { get; set; } = null!;

        protected override void OnAfterRender(bool firstRender)
        {
            var loginUrl = NavigationManager.BaseUri + "edge/Login";
            NavigationManager.NavigateTo(loginUrl, forceLoad: true);
        }
    }
}
