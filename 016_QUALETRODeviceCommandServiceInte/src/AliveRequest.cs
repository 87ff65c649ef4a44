/*
 * Declares the request for GET /api/command/alive, which carries no data and expects a
 * ResultResponse, so a client can check that the command web server answers.
 */
using System;
using System.Runtime.Serialization;
using QUALETRO.WebServiceModel;
using ServiceStack;
using ServiceStack.DataAnnotations;

namespace QUALETRO.Device.Command.ServiceInterface
{
	[Serializable]
	[DataContract]
	[ExcludeAttribute(Feature.All)]
	[Route("/api/command/alive", "GET", Summary = "Simple command to test whether the web server is up and running.")]
	public class AliveRequest : IReturn<ResultResponse>
	{

	}
}
