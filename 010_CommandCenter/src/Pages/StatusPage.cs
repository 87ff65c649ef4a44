/*
 * Blazor page reachable at /edge/StatusPage, directly or behind a leading path segment bound to
 * ProxyPath, that renders a Statistics heading followed by the Status component.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace CommandCenter.Pages;

[Route("/edge/StatusPage")]
[Route("/{proxyPath}/edge/StatusPage")]
public class StatusPage: ComponentBase
{
    [Parameter] public string? ProxyPath { get; set; }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.AddMarkupContent(0, "<h3>Statistics</h3>\r\n");
        __builder.OpenComponent<global::CommandCenter.Pages.Status>(1);
        __builder.CloseComponent();
    }
}
