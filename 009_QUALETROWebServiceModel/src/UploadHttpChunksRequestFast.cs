/*
 * Property-less request bound to the fast chunk-upload route, typed to return UploadHttpResponse.
 */
using ServiceStack;

namespace QUALETRO.WebServiceModel
{
    [Route("/api/updater/uploadHttpChunksFast")]
    public class UploadHttpChunksRequestFast : IReturn<UploadHttpResponse> { }
}
