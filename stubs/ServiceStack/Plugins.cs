// Stand-in for ServiceStack: the plugins the hosts add. CorsFeature writes the CORS headers and answers OPTIONS;
// the metadata and HTML plugins (OpenAPI, Razor, HTML format, predefined routes) are accepted and do nothing here.
namespace ServiceStack
{
    public class CorsFeature : IPlugin
    {
        private readonly ICollection<string> allowOriginWhitelist;
        private readonly string allowedMethods;
        private readonly string allowedHeaders;
        private readonly bool allowCredentials;
        private readonly int? maxAge;

        /// <param name="allowOriginWhitelist">Origins that are echoed back as allowed; null allows none by itself.</param>
        public CorsFeature(ICollection<string> allowOriginWhitelist, string allowedMethods = "GET, POST, PUT, DELETE, OPTIONS",
            string allowedHeaders = "Content-Type", bool allowCredentials = false, int? maxAge = null)
        {
            this.allowOriginWhitelist = allowOriginWhitelist;
            this.allowedMethods = allowedMethods;
            this.allowedHeaders = allowedHeaders;
            this.allowCredentials = allowCredentials;
            this.maxAge = maxAge;
        }

        public void Register(IAppHost appHost) => appHost.PreRequestFilters.Add((req, res) =>
        {
            var origin = req.Headers["Origin"];
            if (origin != null && allowOriginWhitelist != null && allowOriginWhitelist.Contains(origin))
            {
                res.AddHeader("Access-Control-Allow-Origin", origin);
            }
            res.AddHeader("Access-Control-Allow-Methods", allowedMethods);
            res.AddHeader("Access-Control-Allow-Headers", allowedHeaders);
            if (allowCredentials)
            {
                res.AddHeader("Access-Control-Allow-Credentials", "true");
            }
            if (maxAge != null)
            {
                res.AddHeader("Access-Control-Max-Age", maxAge.Value.ToString());
            }
            if (req.Verb == "OPTIONS")
            {
                res.EndRequest();
            }
        });
    }

    /// <summary>The /json/reply/{Request} routes; the host always answers them.</summary>
    public class PredefinedRoutesFeature : IPlugin
    {
        public string JsonApiRoute { get; set; } = "/api";

        public void Register(IAppHost appHost) { }
    }
}

namespace ServiceStack.Api.OpenApi
{
    /// <summary>OpenAPI/Swagger description pages; this stand-in serves none.</summary>
    public class OpenApiFeature : IPlugin
    {
        public bool DisableAutoDtoInBodyParam { get; set; }

        public void Register(IAppHost appHost) { }
    }
}

namespace ServiceStack.Formats
{
    /// <summary>HTML rendering of responses; this stand-in answers JSON only.</summary>
    public static class HtmlFormat
    {
        public static string TitleFormat { get; set; }
        public static string HtmlTitleFormat { get; set; }
    }
}

namespace ServiceStack.Mvc
{
    /// <summary>Razor views ([DefaultView]); this stand-in answers JSON only.</summary>
    public class RazorFormat : IPlugin
    {
        public void Register(IAppHost appHost) { }
    }
}
