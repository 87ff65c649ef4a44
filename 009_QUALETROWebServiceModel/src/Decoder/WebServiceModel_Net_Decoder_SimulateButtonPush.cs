/*
 * ServiceStack contract for a PUT to the private decoder button route: the request carries only a
 * button id and the response returns a status.
 */
using ServiceStack;


namespace QUALETRO.WebServiceModel.Decoder
{
    [Tag("Simulated button push")]
    [Route("/api/decoder/private/button", "PUT", Summary = "Simulates a button push.")]
    public class PutSimulateButtonPushRequest : IReturn<PutSimulateButtonPushResponse>, IPut
    {
        /// <summary>
        /// No range or validation is declared here, so any integer reaches the handler.
        /// </summary>
        public int ButtonId { get; set; }
    }

    public class PutSimulateButtonPushResponse
    {
        [ApiMember(Name = "ResponseStatus", Description = "Status of the response.", IsRequired = true)]
        public ResponseStatus ResponseStatus { get; set; }

    }
}
