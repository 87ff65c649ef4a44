/*
 * Rejects any request whose DTO implements IApiVersion and whose Version is not listed, answering
 * 410 Gone.
 */
using System;
using System.Linq;
using ServiceStack;
using ServiceStack.Host;
using ServiceStack.Web;
using QUALETRO.WebServiceModel;

namespace QUALETRO.Device
{
	public class ApiVersionFilter : ITypedFilter<IApiVersion>
	{
		private string[] dtoVersions = new string[]
		{
			"v2"
		};

		public void Invoke(IRequest req, IResponse res, IApiVersion dto)
		{
			// The match is exact and case-sensitive, so "V2" or a null Version is rejected.
			if (!dtoVersions.Contains(dto.Version))
			{
				res.StatusCode = (int)System.Net.HttpStatusCode.Gone;
				res.StatusDescription = $"{dto.Version} is not supported";
				// Ending the request here keeps the service from handling the rejected DTO.
				res.EndRequest();
			}
		}
	}
}
