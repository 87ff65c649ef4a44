/*
 * Two updater routes, both hidden from the metadata pages. The GET for info returns a plain
 * string, and the POST for lock returns an UpdateResponse; neither request takes any fields.
 */
using ServiceStack;
using ServiceStack.DataAnnotations;
using QUALETRO.Types;

namespace QUALETRO.WebServiceModel
{
    [Route("/api/updater/info", "GET")]
    [Exclude(Feature.Metadata)]
    public class GetVersionInfoRequest : IReturn<string> { }

    [Route("/api/updater/lock", "POST")]
    [Exclude(Feature.Metadata)]
    public class LockRequest : IReturn<UpdateResponse> { }
    
}
