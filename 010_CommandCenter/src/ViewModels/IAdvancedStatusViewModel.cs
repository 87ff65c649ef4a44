/*
 * Backs an advanced status view that lists output and input streams, each paired with the settings
 * tuple that feeds it, along with windowing indexes and sort and filter choices. Per-module
 * lookups by Guid return statistics, formatted byte counts, frame rates, names and ancillary
 * packets, and received packets are gathered per module Guid.
 */
using CommandCenter.Data;
using QUALETRO.Types;
using System;
using System.Collections.Generic;
using Decoder = QUALETRO.Types.Decoder;

namespace CommandCenter.ViewModels
{
    public interface IAdvancedStatusViewModel
    {
        public event Action OnChange;

        public IList<IModule> OutputStreams { get; }
        public IList<IModule> InputStreams { get; }
        public int OutputStartIndex { get; set; }
        public int OutputEndIndex { get; set; }
        public int InputStartIndex { get; set; }
        public int InputEndIndex { get; set; }
        /// <summary>
        /// Each entry bundles a stream module with the encoder, processor, capture and audio
        /// settings found for it; protocol is nullable here but not in InputStreamMapping.
        /// </summary>
        public List<(Guid guid, StreamingProtocol? protocol, IModule module, EncoderSettings encodingSettings, AVProcessorSettings videoProcessSettings, VideoCapture[] videoCapture, AudioCapture audioCapture)> OutputStreamMapping { get; }
        public List<(Guid guid, StreamingProtocol protocol, IModule streamer, IModule netReceiver, Decoder.LocalVideoOut localOutSettings)> InputStreamMapping { get; }
        public Dictionary<Guid, List<Tuple<int, string, ulong>>> AllPacketsReceivedOutput { get; }
        public Dictionary<Guid, List<Tuple<int, string, ulong>>> AllPacketsReceivedInput { get; }
        public StatusSort SortingMethod { get; set; }
        public StatusFilter Filter { get; set; }

        public ModuleStatistics GetModuleStatistics(Guid moduleID);
        public ModuleStatistics GetMatchingOldStatsModule(Guid moduleID);
        public string GetBytesCount(Guid moduleID);
        public string GetFrameRate(Guid moduleID);
        public string GetModuleName(Guid moduleID);
        public string GetRtspUrl(Streamer<RTSPSettings> streamer);
        public bool Get104to35Status(IModule streamer);
        public List<Tuple<int, string, ulong>> GetAncPackets(Guid moduleID);
        public string GetPacketType(ulong did, ulong sdid);
        public string GetSCTETime(List<Tuple<int, string, ulong>> packets);
        public SdiInputInformation GetInputInformation(VideoCapture videoCapture);
        /// <summary>
        /// Takes the target dictionary as a parameter, so the same method can fill either
        /// AllPacketsReceivedOutput or AllPacketsReceivedInput.
        /// </summary>
        public void AddToAllPacketsReceived(Guid moduleId, List<Tuple<int, string, ulong>> received, Dictionary<Guid, List<Tuple<int, string, ulong>>> allPacketsReceived);
    }
}
