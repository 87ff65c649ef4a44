/*
 * Defines the sync group PUT request and its reply, both hidden from metadata. The body carries
 * the group name, the master's serial number and address, and whether this device is the master.
 */
namespace QUALETRO.WebServiceModel
{
	using System;
	using ServiceStack;
	using ServiceStack.DataAnnotations;
	using QUALETRO.Types;

    [Route("/api/{Version}/syncgroup", "PUT")]
    [Exclude(Feature.Metadata)]
    public class SaveSyncSettingsRequest : IReturn<SaveSyncSettingsResponse>
    {
        public SaveSyncSettingsRequest()
        {
            BootMark = 0;
            SettingsMark = 0;
        }

        /// <summary>
        /// These marks have no IgnoreDataMember, so they are serialized with the rest of the body.
        /// </summary>
        public long BootMark { get; set; }
        public long SettingsMark { get; set; }
        public string GroupName { get; set; }
        public string MasterSerialNumber { get; set; }
        public string MasterIpAddress { get; set; }
        public bool IsMaster { get; set; }
        public string Version { get; set; }
    }

    public class SaveSyncSettingsResponse
    {
        public AggregateResult Result { get; set; }
    }
}
