/*
 * GET /api/users returns GetUsersResponse. Its Users list starts empty, so a reply with no users
 * carries an empty list, not null.
 */
using System.Collections.Generic;
using ServiceStack;
using QUALETRO.Types;

namespace QUALETRO.WebServiceModel
{
	[Route("/api/users", "GET")]
	[Tag("Users")]
	public class GetUsers : IReturn<GetUsersResponse> {}

	public class GetUsersResponse
	{
		public GetUsersResponse()
		{
			Users = new List<User>();
		}
		public List<User> Users { get; set; }
	}
}
