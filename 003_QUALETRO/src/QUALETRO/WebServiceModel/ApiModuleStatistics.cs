/*
 * Serializable data-contract snapshot that pairs a Mark with a list of per-module statistics; it
 * declares no route of its own.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ServiceStack;
using QUALETRO.Types;

namespace QUALETRO.WebServiceModel
{
    [Serializable]
    [DataContract]
    public class ApiModuleStatistics
    {
        /// <summary>
        /// The list starts empty, not null, so a snapshot with no modules still carries an empty
        /// list.
        /// </summary>
        public ApiModuleStatistics()
        {
            ModuleStatistics = new List<QUALETRO.Types.ModuleStatistics>();
        }

        /// <summary>
        /// With [DataContract] on the class, only members marked [DataMember] are serialized; both
        /// properties here are marked.
        /// </summary>
        [DataMember]
        [ApiMember(Description = ("Mark of the statistics snapshot. Larger numbers are newer than smaller numbers."))]
        public long Mark { get; set; }

        [DataMember]
        [ApiMember(Description = ("List of module statistics for the current snapshot."))]
        public List<QUALETRO.Types.ModuleStatistics> ModuleStatistics { get; set; }
    }
}
