/*
 * Page at /edge/Tally, also reachable under one leading proxy path segment, that places the
 * talkback settings above a tally panel. It picks the decoder or encoder tally component by
 * comparing the device's subsystem ID with the decoder value.
 */
using CommandCenter.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using System.Net.NetworkInformation;
using QUALETRO.Types;

namespace CommandCenter.Pages
{
    /// <summary>
    /// Requires an authenticated user. ProxyPath binds from the optional leading path segment.
    /// </summary>
    [Authorize]
    [Route("/edge/Tally")]
    [Route("/{proxyPath}/edge/Tally")]
    public class TallyTalkback : ComponentBase
    {
        [Parameter] public string ProxyPath { get; set; }
        [Inject]
        private IDeviceService deviceService { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-md-6 px-4");
            builder.OpenComponent<Talkback>(2);
            builder.CloseComponent();

            // Decoder units get their own tally page, all others the encoder one
            if (deviceService.SubSystemID == (int)UnitSubSystemID.MonarchEdgeDecoder)
            {
                // The two branches use distinct sequence numbers 3 and 4, so the renderer treats
                // the decoder and encoder tally as different components rather than one reused
                // slot.
                builder.OpenComponent<DecoderTally>(3);
                builder.CloseComponent();
            }
            else
            {
                builder.OpenComponent<EncoderTally>(4);
                builder.CloseComponent();
            }

            builder.CloseElement();
        }
    }
}
