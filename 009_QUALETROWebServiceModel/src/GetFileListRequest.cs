using System;
using ServiceStack;
using System.Collections.Generic;


namespace QUALETRO.WebServiceModel
{
    /// <summary>
    /// SubPath is bound from the route segment, so a path containing slashes will not match this
    /// single-segment route.
    /// </summary>
    [Route( "/api/command/files/{SubPath}", "GET" )]
    public class GetFileListRequest : IReturn<GetFileListResponse>
    {
        public string SubPath { get; set;}
    }

    public class GetFileListResponse
    {
        public GetFileListResponse()
        {
            // Starting with an empty list means an empty folder serializes as an empty array,
            // never null.
            Files = new List<Tuple<string, DateTime, long>>();
        }

        public string SubPath { get; set; }

        /// <summary>
        /// List of Tuples with File Name, Last Modified Date, File Size.
        /// </summary>
        public List<Tuple<string, DateTime, long>> Files { get; set; }
    }
}
