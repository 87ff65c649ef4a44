/*
 * Describes a ServiceStack request that creates, updates or deletes a subcomponent. It carries its
 * type, its ID and the device ID, and declares ReturnResult as its response type.
 */
using ServiceStack;
using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    /// <summary>
    /// The collection path takes POST and PUT, while the paths with the {SubcomponentID} segment
    /// take PUT and DELETE for one item.
    /// </summary>
    [Route("/QUALETRO/Subcomponents/", "POST, SYNC WRITE")]
    [Route("/QUALETRO/Subcomponents/", "PUT, SYNC WRITE")]
    [Route("/QUALETRO/Subcomponents/{SubcomponentID}", "PUT, SYNC WRITE")]
    [Route("/QUALETRO/Subcomponents/{SubcomponentID}", "DELETE, SYNC WRITE")]
    public class SubcomponentData : IReturn<ReturnResult>
    {
        #region constructors

        /// <summary>
        /// ComponentType is the one value the constructor requires; ComponentID and DeviceID stay
        /// at Guid.Empty until they are set.
        /// </summary>
        public SubcomponentData(ModuleType componentType)
        {
            ComponentType = componentType;
        }
        #endregion

        #region fields

        #endregion

        #region properties

        /// <summary>Type of the component</summary>
        [DataMember(Order = 1, IsRequired = true)]
        [ApiMember(Description = "Type of the subcomponent", IsRequired = true)]
        public ModuleType ComponentType { get; set; }

        /// <summary>
        /// ID of the component GUID
        /// </summary>
        [DataMember(Order = 2, IsRequired = false)]
        [ApiMember(Description = "ID of the subcomponent", IsRequired = false)]
        public Guid ComponentID { get; set; }

        /// <summary>
        /// Device ID of the subcomponent. Read Only.
        /// </summary>
        [DataMember(Order = 3, IsRequired = false)]
        [ApiMember(Description = "For Service Communication. Read Only.", IsRequired = false)]
        public Guid DeviceID { get; set; }
        #endregion
    }
}
