using System;
using System.Collections.Generic;
using System.Text;

using System.Runtime.Serialization;

using System.Xml.Serialization;
using System.Xml.Schema;

using ServiceStack;

using QUALETRO.Types.Pipeline.Extensions;

namespace QUALETRO.Types.Decoder
{
    /// <summary>
    /// The StreamScheduler Pipeline module.
    /// </summary>
    [Serializable]
    [DataContract]
    [Api(Description = @"The StreamScheduler Pipeline module.")]
    public partial class StreamScheduler : ModuleBase<StreamSchedulerSettings>, IOutModule
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamScheduler"/> class.
        /// </summary>
        public StreamScheduler()
        {
            // The list starts empty rather than null. Equals, GetHashCode, ToString and DeepClone
            // all use ScheduleList without a null check, so it must stay non-null. Out stays null
            // until a module is connected.
            this.ScheduleList = new List<ScheduleItem>();
        }

        #endregion // Constructor

        #region Members

        /// <summary>
        /// Gets or sets the associated decoder.
        /// </summary>
        /// <value>
        /// The associated decoder.
        /// </value>
        [DataMember]
        [ApiMember(Name = "Out", Description = "The module connected at the output of this module. The StreamScheduler.Out can only be a Decoder module.")]
        public IModule Out { get; set; }

        #endregion // Members

        #region IStreamContent

        /// <summary>
        /// Gets or sets a list of stream schedule to be played back by the StreamScheduler
        /// module.
        /// </summary>
        /// <value>
        /// The stream schedule list.
        /// </value>
        [DataMember]
        [ApiMember(Name = "ScheduleList" , Description = "A collection of ScheduleItem that this stream scheduler should schedule.", AllowMultiple = true)]
        public List<ScheduleItem> ScheduleList { get; set; }

        #endregion // IStreamContent
    }
}
