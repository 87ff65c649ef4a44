/*
 * POST request, hidden from the metadata pages, that asks for a frame from an input video port in
 * a chosen ImageFileFormat. The response returns a Result, the PortIndex and an ImageFileURL
 * string.
 */
using ServiceStack;
using ServiceStack.DataAnnotations;
using QUALETRO.Types;

namespace QUALETRO.WebServiceModel
{
    [Route("/api/grab_vin_frame", "POST")]
    [Exclude(Feature.Metadata)]
    public class GrabInputVideoFrameRequest : IReturn<GrabInputVideoFrameResponse>
    {
        public int PortIndex { get; set; }

        public ImageFileFormat ImageFileformat { get; set; }
    }

    public class GrabInputVideoFrameResponse
    {
        public Result Result { get; set; }

        public int PortIndex { get; set; }

        public string ImageFileURL { get; set; }
    }
}
