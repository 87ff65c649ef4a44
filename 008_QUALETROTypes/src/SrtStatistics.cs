/*
 * Carries one snapshot of SRT connection statistics as public serializable fields. By name the
 * fields fall into running totals (Accumulated), per-period counts (Interval) and current readings
 * (Instantaneous), plus Handle and CurrentTimeStampMs. The type only holds values and does no
 * arithmetic or checks on them. DeepClone is its only method and copies every field into a new
 * instance.
 */
using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    /// <summary>
    /// The members are public fields rather than properties, and DataMember on fields lets the
    /// data-contract serializer read and write them directly. Every field is a ulong, so none can
    /// hold a negative value, and rate and bandwidth values such as IntervalMbpsRate and
    /// InstantaneousMbpsBandwidth are whole numbers.
    /// </summary>
    [Serializable, DataContract]
    public class SrtStatistics : IDeepCloneable
    {
        /// <summary>
        /// Stored as a plain number; this class does not tie it to any object.
        /// </summary>
        [DataMember]
        public ulong Handle;
        /// <summary>
        /// The unit is given only by the name, and no conversion happens anywhere in this class.
        /// </summary>
        [DataMember]
        public ulong CurrentTimeStampMs;
        /// <summary>
        /// No relation between the Accumulated values and their Interval counterparts is enforced
        /// here; each field is set and copied on its own.
        /// </summary>
        [DataMember]
        public ulong AccumulatedTotalPackets;
        [DataMember]
        public ulong AccumulatedLossPackets;
        [DataMember]
        public ulong AccumulatedRetransPackets;
        [DataMember]
        public ulong AccumulatedAckPackets;
        [DataMember]
        public ulong AccumulatedNakPackets;
        [DataMember]
        public ulong AccumulatedDropPackets;
        [DataMember]
        public ulong AccumulatedSndDurationMs;
        [DataMember]
        public ulong AccumulatedRcvUndecryptPackets;
        [DataMember]
        public ulong AccumulatedFilterExtraPackets;
        [DataMember]
        public ulong AccumulatedRcvFilterSupplyPackets;
        [DataMember]
        public ulong AccumulatedRcvFilterLossPackets;
        /// <summary>
        /// Among the Interval fields, the IntervalByte fields count bytes while the others count
        /// packets or carry their unit in the name, and nothing here converts between them.
        /// </summary>
        [DataMember]
        public ulong IntervalTotalPackets;
        [DataMember]
        public ulong IntervalLossPackets;
        [DataMember]
        public ulong IntervalRetransPackets;
        [DataMember]
        public ulong IntervalAckPackets;
        [DataMember]
        public ulong IntervalNakPackets;
        [DataMember]
        public ulong IntervalDropPackets;
        [DataMember]
        public ulong IntervalMbpsRate;
        [DataMember]
        public ulong IntervalSndDurationMs;
        [DataMember]
        public ulong IntervalRcvUndecryptPackets;
        [DataMember]
        public ulong IntervalFilterExtraPackets;
        [DataMember]
        public ulong IntervalRcvFilterSupplyPackets;
        [DataMember]
        public ulong IntervalRcvFilterLossPackets;
        [DataMember]
        public ulong IntervalPktReorderDistance;
        [DataMember]
        public ulong IntervalRcvBelatedPackets;
        [DataMember]
        public ulong IntervalByteSndRcv;
        [DataMember]
        public ulong IntervalByteRcvLoss;
        [DataMember]
        public ulong IntervalByteRetrans;
        /// <summary>
        /// The Instantaneous fields hold single current readings, and units such as Ms, InBytes or
        /// Mbps come only from the names.
        /// </summary>
        [DataMember]
        public ulong InstantaneousPktSndPeriodMs;
        [DataMember]
        public ulong InstantaneousPktFlowWindow;
        [DataMember]
        public ulong InstantaneousPktCongestionWindow;
        [DataMember]
        public ulong InstantaneousPktFlightSize;
        [DataMember]
        public ulong InstantaneousRttms;
        [DataMember]
        public ulong InstantaneousMbpsBandwidth;
        [DataMember]
        public ulong InstantaneousAvailBufInBytes;
        [DataMember]
        public ulong InstantaneousMbpsMaxBandwidth;
        [DataMember]
        public ulong InstantaneousMaxSegmentSizeInBytes;
        [DataMember]
        public ulong InstantaneousPktBuffer;
        [DataMember]
        public ulong InstantaneousPktBufferMs;
        [DataMember]
        public ulong InstantaneousSendTsbPdDelayMs;
        [DataMember]
        public ulong InstantaneousRcvTsbPdDelayMs;
        [DataMember]
        public ulong InstantaneousPktReorderTolerance;
        [DataMember]
        public ulong InstantaneousPktRcvAvgBelatedTime;
        
        /// <summary>
        /// Because every field is a ulong value, copying each one gives a fully independent clone.
        /// A field added to the class must also be added to this initializer, or clones will leave
        /// it at zero.
        /// </summary>
        public object DeepClone()
        {
            return new SrtStatistics 
                { 
                    Handle = this.Handle,
                    CurrentTimeStampMs = this.CurrentTimeStampMs,
                    AccumulatedTotalPackets = this.AccumulatedTotalPackets,
                    AccumulatedLossPackets = this.AccumulatedLossPackets,
                    AccumulatedRetransPackets = this.AccumulatedRetransPackets,
                    AccumulatedAckPackets = this.AccumulatedAckPackets,
                    AccumulatedNakPackets = this.AccumulatedNakPackets,
                    AccumulatedDropPackets = this.AccumulatedDropPackets,
                    AccumulatedSndDurationMs = this.AccumulatedSndDurationMs,
                    AccumulatedRcvUndecryptPackets = this.AccumulatedRcvUndecryptPackets,
                    AccumulatedFilterExtraPackets = this.AccumulatedFilterExtraPackets,
                    AccumulatedRcvFilterSupplyPackets = this.AccumulatedRcvFilterSupplyPackets,
                    AccumulatedRcvFilterLossPackets = this.AccumulatedRcvFilterLossPackets,
                    IntervalTotalPackets = this.IntervalTotalPackets,
                    IntervalLossPackets = this.IntervalLossPackets,
                    IntervalRetransPackets = this.IntervalRetransPackets,
                    IntervalAckPackets = this.IntervalAckPackets,
                    IntervalNakPackets = this.IntervalNakPackets,
                    IntervalDropPackets = this.IntervalDropPackets,
                    IntervalMbpsRate = this.IntervalMbpsRate,
                    IntervalSndDurationMs = this.IntervalSndDurationMs,
                    IntervalRcvUndecryptPackets = this.IntervalRcvUndecryptPackets,
                    IntervalFilterExtraPackets = this.IntervalFilterExtraPackets,
                    IntervalRcvFilterSupplyPackets = this.IntervalRcvFilterSupplyPackets,
                    IntervalRcvFilterLossPackets = this.IntervalRcvFilterLossPackets,
                    IntervalPktReorderDistance = this.IntervalPktReorderDistance,
                    IntervalRcvBelatedPackets = this.IntervalRcvBelatedPackets,
                    IntervalByteSndRcv = this.IntervalByteSndRcv,
                    IntervalByteRcvLoss = this.IntervalByteRcvLoss,
                    IntervalByteRetrans = this.IntervalByteRetrans,
                    InstantaneousPktSndPeriodMs = this.InstantaneousPktSndPeriodMs,
                    InstantaneousPktFlowWindow = this.InstantaneousPktFlowWindow,
                    InstantaneousPktCongestionWindow = this.InstantaneousPktCongestionWindow,
                    InstantaneousPktFlightSize = this.InstantaneousPktFlightSize,
                    InstantaneousRttms = this.InstantaneousRttms,
                    InstantaneousMbpsBandwidth = this.InstantaneousMbpsBandwidth,
                    InstantaneousAvailBufInBytes = this.InstantaneousAvailBufInBytes,
                    InstantaneousMbpsMaxBandwidth = this.InstantaneousMbpsMaxBandwidth,
                    InstantaneousMaxSegmentSizeInBytes = this.InstantaneousMaxSegmentSizeInBytes,
                    InstantaneousPktBuffer = this.InstantaneousPktBuffer,
                    InstantaneousPktBufferMs = this.InstantaneousPktBufferMs,
                    InstantaneousSendTsbPdDelayMs = this.InstantaneousSendTsbPdDelayMs,
                    InstantaneousRcvTsbPdDelayMs = this.InstantaneousRcvTsbPdDelayMs,
                    InstantaneousPktReorderTolerance = this.InstantaneousPktReorderTolerance,
                    InstantaneousPktRcvAvgBelatedTime = this.InstantaneousPktRcvAvgBelatedTime
                };
        }
    }
}
