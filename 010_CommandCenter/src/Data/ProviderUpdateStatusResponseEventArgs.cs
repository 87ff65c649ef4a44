/*
 * Event data for update progress. It carries a status text, the current stage out of a total, the
 * stage type and a completion percentage. The values are not range-checked, and all are publicly
 * settable.
 */
using System;
using System.Runtime.Serialization;

namespace CommandCenter.Data
{
    public class ProviderUpdateStatusResponseEventArgs : EventArgs
    {
        public ProviderUpdateStatusResponseEventArgs(string status, int currentStage, int totalStages, string currentStageType, int percentComplete)
        {
            this.Status = status;
            this.CurrentStage = currentStage;
            this.TotalStages = totalStages;
            this.CurrentStageType = currentStageType;
            this.PercentComplete = percentComplete;
        }

        /// <summary>
        /// Each property carries DataMember for data-contract serialization.
        /// </summary>
        [DataMember]
        public string Status { get; set; }

        [DataMember]
        public int CurrentStage { get; set; }

        [DataMember]
        public int TotalStages { get; set; }

        [DataMember]
        public string CurrentStageType { get; set; }

        [DataMember]
        public int PercentComplete { get; set; }
    }
}
