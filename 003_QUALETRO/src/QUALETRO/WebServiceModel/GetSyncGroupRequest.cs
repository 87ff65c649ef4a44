/*
 * Defines the sync group GET request and its reply; Exclude(Feature.Metadata) hides both from the
 * metadata pages.
 */
namespace QUALETRO.WebServiceModel
{
    using ServiceStack;
    using ServiceStack.DataAnnotations;

    using QUALETRO.Types;
	using System;

	[Route("/api/{Version}/syncgroup", "GET")]
    [Exclude(Feature.Metadata)]
    public class GetSyncGroupRequest : IReturn<GetSyncGroupResponse>
    {
        public GetSyncGroupRequest()
        {
            BootMark = 0;
            DynamicSettingsMark = 0;
        }

        /// <summary>
        /// These marks have no IgnoreDataMember, so they are serialized. The class does not
        /// implement IApiVersion, although {Version} still binds to Version.
        /// </summary>
        public long BootMark { get; set; } 
        public long DynamicSettingsMark { get; set; } 
        public string Version { get; set; }
    }

    public class GetSyncGroupResponse : LinkedResponse
    {
        public GetSyncGroupResponse()
        {
            SyncGroupSettings = new SyncGroupDynamicSettings();
        }

        public SyncGroupDynamicSettings SyncGroupSettings { get; set; }
    }
}
