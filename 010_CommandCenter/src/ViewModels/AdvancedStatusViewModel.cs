/*
 * Builds the data behind an advanced status view of the streaming pipeline. It splits the
 * pipeline's streamers into output streams (with a non-null In) and input streams (with a null
 * In), and pairs each one with the encoder, processor, capture or decoder-output modules found by
 * walking the pipeline. It then sorts, filters and pages these lists. Each statistics update goes
 * into a rolling window of up to 30 snapshots, and bit rate and frame rate come from comparing the
 * newest and oldest snapshot of a module in that window. Ancillary packet readouts become (line
 * number, type label, timestamp) tuples that can be merged into per-module histories, and settings
 * or statistics changes raise OnChange after the state is refreshed.
 */
using CommandCenter.Data;
using CommandCenter.Services;
using NuGet.Packaging;
using QUALETRO.Types;
using QUALETRO.Types.Decoder;
using System;
using System.Collections.Generic;
using System.Linq;
using Decoder = QUALETRO.Types.Decoder;

namespace CommandCenter.ViewModels
{
    public class AdvancedStatusViewModel : BaseViewModel, IAdvancedStatusViewModel
    {
        /// <summary>
        /// Raised after every statistics update and every settings change, once snapshots and
        /// mappings are refreshed, so subscribers read consistent state from this object.
        /// </summary>
        public event Action OnChange;
        /// <summary>
        /// Capacity of the snapshot window; with a full queue the rates span 29 intervals between
        /// the oldest and the newest snapshot.
        /// </summary>
        private const int QueueFixedSize = 30;

        private readonly IPipelineService pipelineService;
        private readonly IInformationObserver informationObserver;
        private readonly IStatisticsObserver statisticsObserver;

        /// <summary>
        /// Stays null until the second statistics update, so GetBytesCount and GetFrameRate return
        /// "---" before then.
        /// </summary>
        Statistics oldestStats;
        /// <summary>
        /// These start as empty snapshots whose ModuleStatistics may be null, which is why every
        /// lookup below goes through a null-conditional.
        /// </summary>
        Statistics currentStats = new();
        Statistics previousStats = new();
        Statistics previousPreviousStats = new();
        Queue<Statistics> statsHistory = new(QueueFixedSize);

        private List<IModule> outputStreams = new();
        private List<IModule> inputStreams = new();
        /// <summary>
        /// One entry per output streamer that has an upstream Encoder, filled by MapOutputStreams;
        /// sorting assigns a new list to this field, so a list obtained earlier through
        /// OutputStreamMapping keeps the old order.
        /// </summary>
        private List<(Guid guid, StreamingProtocol? protocol, IModule module, EncoderSettings encodingSettings, AVProcessorSettings videoProcessSettings, VideoCapture[] videoCapture, AudioCapture audioCapture)> streamSettingsMapping = new();
        /// <summary>
        /// One entry per input streamer whose net receiver leads downstream to a LocalVideoOut,
        /// filled by MapInputStreams.
        /// </summary>
        private List<(Guid guid, StreamingProtocol protocol, IModule streamer, IModule netReceiver, Decoder.LocalVideoOut localOutSettings)> inputStreamSettingsMapping = new();

        public IList<IModule> OutputStreams
        {
            get => outputStreams;
        }

        public IList<IModule> InputStreams
        {
            get => inputStreams;
        }

        public List<(Guid guid, StreamingProtocol? protocol, IModule module, EncoderSettings encodingSettings, AVProcessorSettings videoProcessSettings, VideoCapture[] videoCapture, AudioCapture audioCapture)> OutputStreamMapping
        {
            get => streamSettingsMapping;
        }

        public List<(Guid guid, StreamingProtocol protocol, IModule streamer, IModule netReceiver, Decoder.LocalVideoOut localOutSettings)> InputStreamMapping
        {
            get => inputStreamSettingsMapping;
        }

        private int outputStartIndex = 0;
        public int OutputStartIndex
        {
            get => outputStartIndex;
            set
            {
                SetValue(ref outputStartIndex, value);
                // Moving the start also moves the end four entries later, so the view shows a page
                // of up to four output mappings.
                OutputEndIndex = outputStartIndex + 4;
            }
        }

        private int outputEndIndex = 4;
        public int OutputEndIndex
        {
            // The end is clamped to the mapping count: a start of 8 with 10 mappings stores 12 but
            // reads back 10.
            get => Math.Min(outputEndIndex, OutputStreamMapping.Count);
            set => SetValue(ref outputEndIndex, value);
        }

        private int inputStartIndex = 0;
        public int InputStartIndex
        {
            get => inputStartIndex;
            set
            {
                SetValue(ref inputStartIndex, value);
                InputEndIndex = inputStartIndex + 4;
            }
        }

        private int inputEndIndex = 4;
        public int InputEndIndex
        {
            // Same four-entry paging and clamping as the output end index, against the input
            // mapping count.
            get => Math.Min(inputEndIndex, InputStreamMapping.Count);
            set => SetValue(ref inputEndIndex, value);
        }

        /// <summary>
        /// For each mapped output module, the ancillary packets seen so far; UpdateMappings keeps
        /// the keys in step with the current filtered output mapping.
        /// </summary>
        private Dictionary<Guid, List<Tuple<int, string, ulong>>> allPacketsReceivedOutput = new();
        public Dictionary<Guid, List<Tuple<int, string, ulong>>> AllPacketsReceivedOutput
        {
            get => allPacketsReceivedOutput;
        }

        private Dictionary<Guid, List<Tuple<int, string, ulong>>> allPacketsReceivedInput = new();
        public Dictionary<Guid, List<Tuple<int, string, ulong>>> AllPacketsReceivedInput
        {
            get => allPacketsReceivedInput;
        }

        private StatusSort statusSort = StatusSort.PortIndex;
        public StatusSort SortingMethod
        {
            get => statusSort;
            set
            {
                // Changing the order rebuilds from the pipeline instead of only re-sorting,
                // because filtering removes entries from the mapping lists and only a rebuild
                // brings them back.
                SetValue(ref statusSort, value);
                UpdateMappings();
            }
        }

        private StatusFilter statusFilter;
        public StatusFilter Filter
        {
            get => statusFilter;
            set
            {
                SetValue(ref statusFilter, value);
                // A rebuild is needed here for the same reason: a looser filter must bring back
                // entries the previous filter removed.
                UpdateMappings();
            }
        }

        /// <summary>
        /// Subscribes to statistics and both settings events and builds the first mappings, so the
        /// lists are filled before any update arrives.
        /// </summary>
        public AdvancedStatusViewModel(ISettingsObserver settingsObserver, IPipelineService pipelineService, IStatisticsObserver statisticsObserver, IInformationObserver informationObserver) : base(settingsObserver)
        {
            this.pipelineService = pipelineService;
            this.statisticsObserver = statisticsObserver;
            this.informationObserver = informationObserver;

            this.statisticsObserver.OnChange += OnStatChangedHandler;
            SettingsObserver.OnChange += SettingsChanged;
            SettingsObserver.WorkingCopySettingsChanged += SettingsChanged;

            UpdateMappings();
        }

        /// <summary>
        /// Removes the same three handlers the constructor added.
        /// </summary>
        public override void Dispose()
        {
            statisticsObserver.OnChange -= OnStatChangedHandler;
            SettingsObserver.OnChange -= SettingsChanged;
            SettingsObserver.WorkingCopySettingsChanged -= SettingsChanged;

            base.Dispose();
        }

        /// <summary>
        /// Null when the current snapshot has no module list or no entry for this module.
        /// </summary>
        public ModuleStatistics GetModuleStatistics(Guid moduleID)
        {
            return currentStats.ModuleStatistics?.FirstOrDefault(m => m.ModuleID == moduleID);
        }

        /// <summary>
        /// Returns megabits per second between the oldest window snapshot and the current one,
        /// using 1024 x 1024 bits per megabit; "---" until both snapshots contain this module.
        /// </summary>
        public string GetBytesCount(Guid moduleID)
        {
            var oldStats = GetMatchingOldestStatsModule(moduleID);
            var newStats = GetModuleStatistics(moduleID);

            if (oldStats is not null && newStats is not null)
            {
                // The difference in TimeSinceModuleStart is divided by 1000 and passed as
                // milliseconds, and a negative difference is clamped to zero.
                TimeSpan timeSinceLast = TimeSpan.FromMilliseconds(Math.Max(0, newStats.TimeSinceModuleStart - oldStats.TimeSinceModuleStart) / (double)1000); // current - old = time in between
                double secondsPast = timeSinceLast.TotalSeconds;

                long bufferSize = newStats.BytesProcessedCount - oldStats.BytesProcessedCount; // bytes
                // Example: 2,621,440 more bytes over 2 seconds is 20,971,520 bits, 10,485,760 per
                // second, which is 10.00 after dividing by 1024 twice.
                double megaBits = ((bufferSize * 8) / secondsPast / 1024) / 1024;
                return megaBits.ToString("F2");
            }

            return "---";
        }

        /// <summary>
        /// Returns buffers processed per second over the same window as GetBytesCount; "---" when
        /// either snapshot lacks the module.
        /// </summary>
        public string GetFrameRate(Guid moduleID)
        {
            var oldStats = GetMatchingOldestStatsModule(moduleID);
            var newStats = GetModuleStatistics(moduleID);

            if (oldStats is not null && newStats is not null)
            {
                // A transcoding module reports the pipeline service's own rate, but only once both
                // snapshots exist.
                if (pipelineService.ModuleIsTranscoding(moduleID))
                    return pipelineService.GetTranscodingFrameRate(moduleID);

                TimeSpan timeSinceLast = TimeSpan.FromMilliseconds(Math.Max(0, newStats.TimeSinceModuleStart - oldStats.TimeSinceModuleStart) / (double)1000); // current - old = time in between
                double secondsPast = timeSinceLast.TotalSeconds;

                long bufferSize = newStats.BuffersProcessedCount - oldStats.BuffersProcessedCount;

                // Without stream information for the module no rate is computed and the method
                // falls through to "---".
                if (informationObserver.Information.StreamsInformation.GetValueOrDefault(moduleID) is StreamInformation info)
                {
                    if (info.Protocol.Equals(StreamingProtocol.HLS))
                    {
                        // Example for HLS: 120 more buffers over 2 seconds is 60; interlaced
                        // halves it to 30, and a divider of 2 gives 15. Non-HLS streams ignore the
                        // divider.
                        double frameRate = info.IsInterlaced ? (bufferSize / secondsPast) / 2 : (bufferSize / secondsPast);
                        if (info.FrameRateDivider > 1)
                            frameRate /= info.FrameRateDivider;

                        return frameRate.ToString("F2");
                    }
                    else
                    {
                        return info.IsInterlaced ? ((bufferSize / secondsPast) / 2).ToString("F2") : (bufferSize / secondsPast).ToString("F2");
                    }
                }
            }

            return "---";
        }

        /// <summary>
        /// Empty when there is no current snapshot, no stream information for the module, or no
        /// matching module statistics.
        /// </summary>
        public string GetModuleName(Guid moduleId)
        {
            string name = string.Empty;

            if (currentStats.ModuleStatistics is null)
                return name;

            var info = informationObserver.Information.StreamsInformation.GetValueOrDefault(moduleId);
            var module = currentStats.ModuleStatistics?.FirstOrDefault(m => m.ModuleID == moduleId);

            if (info is not null && module is not null)
            {
                if (info.Protocol == StreamingProtocol.HLS)
                {
                    double denominator = info.FrameRate.Denominator;
                    if (info.FrameRateDivider != 0)
                        denominator *= info.FrameRateDivider;
                    double frameRate = 0;

                    frameRate = info.FrameRate.Numerator / denominator;
                    frameRate = Math.Round(frameRate, 2);

                    // In both protocol branches a module of type "NetClient" shows its stream
                    // address and any other module its friendly name.
                    name = module.ModuleType switch
                    {
                        "NetClient" => info.StreamAddress,
                        _ => info.FriendlyName
                    };
                }
                else
                {
                    name = info.Protocol switch
                    {
                        _ => module.ModuleType switch
                        {
                            "NetClient" => info.StreamAddress,
                            _ => info.FriendlyName
                        }
                    };
                }
            }

            return name;
        }

        /// <summary>
        /// The streamer's NetworkInterface setting indexes the Ethernet interface settings to find
        /// the IPv4 address used in the URL; any exception during the lookup or while building the
        /// URL yields "---".
        /// </summary>
        public string GetRtspUrl(Streamer<RTSPSettings> streamer)
        {
            try
            {
                var ipAddress = SettingsObserver.EthernetInterfaceSetting[(uint)streamer.Settings.NetworkInterface].Ipv4Address;

                return streamer.Settings.GetStreamURL(ipAddress);
            }
            catch (Exception)
            {
                return "---";
            }
        }

        /// <summary>
        /// Converts the current snapshot's VANC packet array into (line number, type label,
        /// timestamp) tuples, stopping at the first entry with a zero timestamp, which ends the
        /// filled part of the array.
        /// </summary>
        public List<Tuple<int, string, ulong>> GetAncPackets(Guid moduleID)
        {
            List<Tuple<int, string, ulong>> packets = new();
            var newStats = GetModuleStatistics(moduleID);

            if (newStats is not null)
            {
                // When VancStatistics is null the comparison against a null length is false, so
                // the loop never runs and an empty list is returned.
                for (int i = 0; i < newStats.VancStatistics?.PacketArray.Length; i++)
                {
                    if (newStats.VancStatistics.PacketArray[i].CurrentTimeStampMs == 0)
                        break;

                    packets.Add(new Tuple<int, string, ulong>((int)newStats.VancStatistics.PacketArray[i].LineNumber, GetPacketType(newStats.VancStatistics.PacketArray[i].DID, newStats.VancStatistics.PacketArray[i].SDID), newStats.VancStatistics.PacketArray[i].CurrentTimeStampMs));
                }
            }

            return packets;
        }

        /// <summary>
        /// Returns the time of the first "SCTE 104" entry in list order; "Never received" for a
        /// null list or when no such entry comes before a zero timestamp.
        /// </summary>
        public string GetSCTETime(List<Tuple<int, string, ulong>> packets)
        {
            ulong scteTime = 0;
            string time = "Never received";

            if (packets is not null)
            {
                for (int i = 0; i < packets.Count; i++)
                {
                    // A zero timestamp ends the scan, matching how GetAncPackets treats the packet
                    // array.
                    if (packets[i].Item3 == 0)
                        break;

                    if (packets[i].Item2.Equals("SCTE 104"))
                    {
                        scteTime = packets[i].Item3;
                        // The stored value is read as Unix milliseconds, as the source field is
                        // named. It is shown in local time on a 12-hour clock.
                        time = DateTimeOffset.FromUnixTimeMilliseconds((long)scteTime).LocalDateTime.ToString("hh:mm:ss tt");

                        return time;
                    }
                }
            }

            return time;
        }

        /// <summary>
        /// First throws when no SdiInputInformation has the capture's PortIndex; entries of other
        /// types compare as null and never match.
        /// </summary>
        public SdiInputInformation GetInputInformation(VideoCapture videoCapture)
        {
            return informationObserver.InputInformation.First(m => (m as SdiInputInformation)?.PortIndex == videoCapture.PortIndex) as SdiInputInformation;
        }

        /// <summary>
        /// Only MPEG2TS and SRT streamers can report true, and only when their Enable104to35 and
        /// EnableAncillary settings are both set; every other streamer type reports false.
        /// </summary>
        public bool Get104to35Status(IModule streamer)
        {
            string streamerType = StreamerHelper.GetStreamerType(streamer);
            if (streamerType == "StreamerMPEG2TS")
            {
                var mpeg2tsStreamer = streamer as Streamer<MPEG2TSSettings>;
                return mpeg2tsStreamer.Settings.Enable104to35 && mpeg2tsStreamer.Settings.EnableAncillary;
            }
            else if (streamerType == "StreamerSRT")
            {
                var srtStreamer = streamer as Streamer<SRTSettings>;
                return srtStreamer.Settings.Enable104to35 && srtStreamer.Settings.EnableAncillary;
            }
            else if (streamerType == "StreamerRTSP")
            {
                return false;
            }
            else if (streamerType == "StreamerRTP")
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Maps a DID/SDID pair to the label shown in the status view; any pair not listed returns
        /// an empty string. GetSCTETime searches for the label returned here for DID 65 with SDID
        /// 7.
        /// </summary>
        public string GetPacketType(ulong did, ulong sdid)
        {
            if (did == 65 && sdid == 1)
            {
                return "Video Payload Identifier";
            }

            if (did == 65 && sdid == 5)
            {
                return "AFD Bar Data";
            }

            if (did == 65 && sdid == 6)
            {
                return "Pan Scan Data";
            }

            if (did == 65 && sdid == 7)
            {
                return "SCTE 104";
            }

            if (did == 65 && sdid == 8)
            {
                return "SCTE VBI";
            }

            if (did == 68 && sdid == 4)
            {
                return "KLV Metadata VANC";
            }

            if (did == 68 && sdid == 20)
            {
                return "KLV Metadata HANC";
            }

            if (did == 96 && sdid == 96)
            {
                return "VITC/LTC Timecode";
            }

            if (did == 97 && sdid == 1)
            {
                return "CEA 708 Closed Captioning";
            }

            if (did == 97 && sdid == 2)
            {
                return "CEA 608 Closed Captioning";
            }

            if (did == 98 && sdid == 1)
            {
                return "Program Description";
            }

            if (did == 98 && sdid == 2)
            {
                return "Data broadcast (DTV)";
            }

            if (did == 98 && sdid == 3)
            {
                return "VBI Data";
            }

            if (did == 67 && sdid == 1)
            {
                return "Inter Station Control Packet";
            }

            if (did == 67 && sdid == 2)
            {
                return "OP_47_SDP";
            }

            if (did == 67 && sdid == 3)
            {
                return "OP_47_MultiPacket";
            }

            if (did == 65 && sdid == 12)
            {
                return "HDR/WCG";
            }
            return string.Empty;
        }

        /// <summary>
        /// Merges newly read packets into the module's history keyed by line number plus type
        /// label: a match is replaced so it carries the latest timestamp, anything else is
        /// appended, and the list is then reordered by line number. The module key must already
        /// exist; UpdateMappings adds one for every mapped stream.
        /// </summary>
        public void AddToAllPacketsReceived(Guid moduleId, List<Tuple<int, string, ulong>> received, Dictionary<Guid, List<Tuple<int, string, ulong>>> allPacketsReceived)
        {
            foreach (var packet in received)
            {
                // Example: with (9, "SCTE 104", 100) stored, receiving (9, "SCTE 104", 250) and
                // (11, "AFD Bar Data", 250) leaves (9, "SCTE 104", 250) and (11, "AFD Bar Data",
                // 250).
                var match = allPacketsReceived[moduleId].FirstOrDefault(p => p.Item1 == packet.Item1 && p.Item2.Equals(packet.Item2));
                if (match != null)
                {
                    var index = allPacketsReceived[moduleId].IndexOf(match);
                    allPacketsReceived[moduleId][index] = new Tuple<int, string, ulong>(packet.Item1, packet.Item2, packet.Item3);
                }
                else
                    allPacketsReceived[moduleId].Add(packet);
            }
            // OrderBy is stable, so entries sharing a line number keep their insertion order.
            allPacketsReceived[moduleId] = allPacketsReceived[moduleId].OrderBy(p => p.Item1).ToList();
        }

        /// <summary>
        /// Reads the snapshot from two updates before the current one, not the oldest window
        /// snapshot that the rate methods use.
        /// </summary>
        public ModuleStatistics GetMatchingOldStatsModule(Guid moduleID)
        {
            return previousPreviousStats?.ModuleStatistics?.FirstOrDefault(m => m.ModuleID == moduleID);
        }

        /// <summary>
        /// Null before the second update or when the module is missing from the oldest snapshot.
        /// </summary>
        private ModuleStatistics GetMatchingOldestStatsModule(Guid moduleID)
        {
            return oldestStats?.ModuleStatistics?.FirstOrDefault(m => m.ModuleID == moduleID);
        }

        /// <summary>
        /// Dequeuing before enqueuing keeps the window at 30 snapshots at most, while the two
        /// previous-snapshot fields shift back one step on each update.
        /// </summary>
        private void OnStatChangedHandler(Statistics newStats)
        {
            if (statsHistory.Count == QueueFixedSize)
                statsHistory.Dequeue();

            previousPreviousStats = previousStats;
            previousStats = currentStats;

            statsHistory.Enqueue(newStats);

            // After the first update there is no earlier snapshot to compare with, so oldestStats
            // stays null until the second one.
            if (statsHistory.Count > 1)
                oldestStats = statsHistory.Peek();

            currentStats = newStats;

            // Stream-time order depends on live statistics, so it is reapplied on every update;
            // the other orders change only through settings or the sort and filter setters.
            if (SortingMethod == StatusSort.StreamTime)
            {
                SortOutputList();
                SortInputList();
            }

            OnChange?.Invoke();
        }

        /// <summary>
        /// A settings or working-copy change can add, remove or rewire streamers, so the mappings
        /// are rebuilt before listeners are notified.
        /// </summary>
        private void SettingsChanged(Settings settings)
        {
            UpdateMappings();
            OnChange?.Invoke(); //broadcast to whom it MAY concern.
        }

        /// <summary>
        /// Rebuilds both sides from the pipeline's streamer collections; inputs are taken only from
        /// the MPEG2TS, SRT, RTSP and RTP collections. Each side is mapped, sorted and filtered
        /// before its packet histories are synced with it.
        /// </summary>
        private void UpdateMappings()
        {
            OutputStreams.Clear();
            InputStreams.Clear();

            OutputStreams.AddRange(pipelineService.StreamersMPEG2TS.Where(m => m.In is not null));
            OutputStreams.AddRange(pipelineService.StreamersSRT.Where(m => m.In is not null));
            OutputStreams.AddRange(pipelineService.StreamersRTSP.Where(m => m.In is not null));
            OutputStreams.AddRange(pipelineService.StreamersRTP.Where(m => m.In is not null));
            OutputStreams.AddRange(pipelineService.StreamersRTMP.Where(m => m.In is not null));
            OutputStreams.AddRange(pipelineService.StreamersHLS.Where(m => m.In is not null));
            MapOutputStreams();
            SortOutputList();

            List<Guid> guids = new();
            if (OutputStreamMapping.Count > 0)
            {
                for (int i = 0; i < OutputStreamMapping.Count; i++)
                {
                    // TryAdd keeps the history of modules that are still mapped, and the keys
                    // collected here come from the filtered list, so a filter that hides a stream
                    // also removes its packet history below.
                    allPacketsReceivedOutput.TryAdd(OutputStreamMapping[i].guid, new List<Tuple<int, string, ulong>>());
                    guids.Add(OutputStreamMapping[i].guid);
                }
            }
            var remove = allPacketsReceivedOutput.Where(m => !guids.Contains(m.Key));

            foreach (var item in remove)
                allPacketsReceivedOutput.Remove(item.Key);

            InputStreams.AddRange(pipelineService.StreamersMPEG2TS.Where(m => m.In is null));
            InputStreams.AddRange(pipelineService.StreamersSRT.Where(m => m.In is null));
            InputStreams.AddRange(pipelineService.StreamersRTSP.Where(m => m.In is null));
            InputStreams.AddRange(pipelineService.StreamersRTP.Where(m => m.In is null));
            MapInputStreams();
            SortInputList();

            guids.Clear();
            if (InputStreamMapping.Count > 0)
            {
                for (int i = 0; i < InputStreamMapping.Count; i++)
                {
                    // Same history sync as for outputs, against the filtered input mapping.
                    allPacketsReceivedInput.TryAdd(InputStreamMapping[i].guid, new List<Tuple<int, string, ulong>>());
                    guids.Add(InputStreamMapping[i].guid);
                }
            }
            var inputRemove = allPacketsReceivedInput.Where(m => !guids.Contains(m.Key));

            foreach (var item in inputRemove)
                allPacketsReceivedInput.Remove(item.Key);
        }

        /// <summary>
        /// The protocol is taken from the streamer's settings type. A streamer without an upstream
        /// Encoder is left out of the mapping entirely.
        /// </summary>
        private void MapOutputStreams()
        {
            OutputStreamMapping.Clear();

            foreach (var stream in OutputStreams)
            {
                (Guid guid, StreamingProtocol protocol, IModule module, EncoderSettings encodingSettings, AVProcessorSettings videoProcessSettings, VideoCapture[] videoCapture, AudioCapture audioCapture) result = default;

                if (stream is Streamer<MPEG2TSSettings>)
                {
                    result.protocol = StreamingProtocol.MPEG2TS;
                }
                else if (stream is Streamer<SRTSettings>)
                {
                    result.protocol = StreamingProtocol.SRT;
                }
                else if (stream is Streamer<RTSPSettings>)
                {
                    result.protocol = StreamingProtocol.RTSP;
                }
                else if (stream is Streamer<RTPSettings>)
                {
                    result.protocol = StreamingProtocol.RTP;
                }
                else if (stream is Streamer<RTMPSettings>)
                {
                    result.protocol = StreamingProtocol.RTMP;
                }
                else if (stream is Streamer<HLSSettings>)
                {
                    result.protocol = StreamingProtocol.HLS;
                }

                result.guid = stream.ModuleID;
                result.module = stream;

                // The upstream lookup returns a module ID that is resolved to a module; the
                // as-cast gives null unless that module is an Encoder.
                var encoding = pipelineService.GetModuleByID(pipelineService.GetUpstreamModuleOfType<Encoder>(stream.ModuleID)) as Encoder;

                if (encoding is not null)
                {
                    result.encodingSettings = encoding.Settings;

                    // Processor settings come from the AVProcessor the pipeline service finds
                    // upstream of the streamer.
                    var processing = pipelineService.GetModuleByID(pipelineService.GetUpstreamModuleOfType<AVProcessor>(stream.ModuleID)) as AVProcessor;
                    result.videoProcessSettings = processing.Settings;

                    var allUpstreams = new List<IModule>();
                    // The capture modules are taken from the root modules reached by walking
                    // upstream from the streamer.
                    pipelineService.GetUpstreamRootModules(stream, allUpstreams);

                    var captures = allUpstreams.Where(m => m is VideoCapture);
                    // Every upstream video capture is collected in the order of the upstream walk.
                    // The PortIndex sort reads only the first one, and places an empty array first.
                    result.videoCapture = new VideoCapture[captures.Count()];
                    int i = 0;
                    foreach(var capture in captures)
                    {
                        result.videoCapture[i] = capture as VideoCapture;
                        i++;
                    }
                        
                    // Only the first upstream AudioCapture is kept; null when none is found.
                    result.audioCapture = allUpstreams.FirstOrDefault(m => m is AudioCapture) as AudioCapture;

                    OutputStreamMapping.Add((result.guid, result.protocol, result.module, result.encodingSettings, result.videoProcessSettings, result.videoCapture, result.audioCapture));
                }
            }
        }

        /// <summary>
        /// Each input streamer is matched to its net receiver, and the last modules downstream of
        /// that receiver are searched for a LocalVideoOut.
        /// </summary>
        private void MapInputStreams()
        {
            InputStreamMapping.Clear();

            foreach (var stream in InputStreams)
            {
                (Guid guid, StreamingProtocol protocol, IModule streamer, IModule netReceiver, Decoder.LocalVideoOut localVideoOut) result = default;

                result.guid = stream.ModuleID;
                result.streamer = stream;

                if (stream is Streamer<MPEG2TSSettings>)
                {
                    result.protocol = StreamingProtocol.MPEG2TS;
                }
                else if (stream is Streamer<SRTSettings>)
                {
                    result.protocol = StreamingProtocol.SRT;
                }
                else if (stream is Streamer<RTSPSettings>)
                {
                    result.protocol = StreamingProtocol.RTSP;
                }
                else if (stream is Streamer<RTPSettings>)
                {
                    result.protocol = StreamingProtocol.RTP;
                }

                result.netReceiver = Decoder.NetReceiverHelper.GetCorrespondingNetReceiver(stream, pipelineService.Pipeline);

                var allDownstreams = new List<IModule>();
                pipelineService.GetDownstreamLastModules(result.netReceiver, allDownstreams);

                result.localVideoOut = allDownstreams.FirstOrDefault(m => m is Decoder.LocalVideoOut) as Decoder.LocalVideoOut;

                // Streamers without a LocalVideoOut are not mapped, so the input PortIndex sort
                // and Active filter can always read it.
                if (result.localVideoOut != null)
                    InputStreamMapping.Add(result);
            }
        }

        /// <summary>
        /// Each order assigns a new list to the field behind InputStreamMapping, and filtering then
        /// removes entries from that new list in place.
        /// </summary>
        private void SortInputList()
        {
            switch (statusSort)
            {
                case StatusSort.PortIndex:
                    inputStreamSettingsMapping = InputStreamMapping.OrderBy(e => e.localOutSettings.PortIndex).ToList();
                    break;
                case StatusSort.Protocol:
                    inputStreamSettingsMapping = InputStreamMapping.OrderBy(e => e.protocol).ToList();
                    break;
                // Streamer types not listed sort under a null name, which the default string
                // comparer places first.
                case StatusSort.FriendlyName:
                    inputStreamSettingsMapping = InputStreamMapping.OrderBy(e => e.streamer switch
                    {
                        Streamer<MPEG2TSSettings> m => m.Settings.FriendlyName,
                        Streamer<SRTSettings> s => s.Settings.FriendlyName,
                        Streamer<RTSPSettings> r => r.Settings.FriendlyName,
                        Streamer<RTPSettings> r => r.Settings.FriendlyName,
                        _ => null
                    }).ToList();
                    break;
                case StatusSort.BasePort:
                    inputStreamSettingsMapping = InputStreamMapping.OrderBy(e => e.streamer switch
                    {
                        Streamer<MPEG2TSSettings> m => m.Settings.BasePort,
                        Streamer<SRTSettings> s => s.Settings.BasePort,
                        Streamer<RTSPSettings> r => r.Settings.BasePort,
                        Streamer<RTPSettings> r => r.Settings.BasePort,
                        _ => 0
                    }).ToList();
                    break;
                case StatusSort.StreamTime:
                    streamSettingsMapping = OutputStreamMapping.OrderByDescending(e => GetModuleStatistics(e.module.ModuleID)?.TimeSinceModuleStart ?? 0).ToList();
                    break;
            }

            FilterInputList();
        }

        /// <summary>
        /// Offers the same orders as the input list, except that PortIndex reads the first video
        /// capture of each output and the name and port switches also cover RTMP and HLS.
        /// </summary>
        private void SortOutputList()
        {
            switch (statusSort)
            {
                case StatusSort.PortIndex:
                    streamSettingsMapping = OutputStreamMapping.OrderBy(e => e.videoCapture.FirstOrDefault()?.PortIndex).ToList();
                    break;
                case StatusSort.Protocol:
                    streamSettingsMapping = OutputStreamMapping.OrderBy(e => e.protocol).ToList();
                    break;
                case StatusSort.FriendlyName:
                    streamSettingsMapping = OutputStreamMapping.OrderBy(e => e.module switch
                    {
                        Streamer<MPEG2TSSettings> m => m.Settings.FriendlyName,
                        Streamer<SRTSettings> s => s.Settings.FriendlyName,
                        Streamer<RTSPSettings> r => r.Settings.FriendlyName,
                        Streamer<RTPSettings> r => r.Settings.FriendlyName,
                        Streamer<RTMPSettings> r => r.Settings.FriendlyName,
                        Streamer<HLSSettings> r => r.Settings.FriendlyName,
                        _ => null
                    }).ToList();
                    break;
                case StatusSort.BasePort:
                    streamSettingsMapping = OutputStreamMapping.OrderBy(e => e.module switch
                    {
                        Streamer<MPEG2TSSettings> m => m.Settings.BasePort,
                        Streamer<SRTSettings> s => s.Settings.BasePort,
                        Streamer<RTSPSettings> r => r.Settings.BasePort,
                        Streamer<RTPSettings> r => r.Settings.BasePort,
                        Streamer<RTMPSettings> r => r.Settings.BasePort,
                        Streamer<HLSSettings> r => r.Settings.BasePort,
                        _ => 0
                    }).ToList();
                    break;
                // Longest-running streams come first; a module missing from the current snapshot
                // counts as 0 and sorts last.
                case StatusSort.StreamTime:
                    streamSettingsMapping = OutputStreamMapping.OrderByDescending(e => GetModuleStatistics(e.module.ModuleID)?.TimeSinceModuleStart ?? 0).ToList();
                    break;
            }

            FilterOutputList();
        }

        /// <summary>
        /// Active drops streamers whose UserAction is Stop, a protocol filter keeps only entries of
        /// that protocol, and a filter value without a case leaves the sorted list unchanged.
        /// </summary>
        private void FilterOutputList()
        {
            switch(Filter)
            {
                case StatusFilter.ALL:
                    break;
                case StatusFilter.Active:
                    OutputStreamMapping.RemoveAll(m => m.module switch
                    {
                        Streamer<MPEG2TSSettings> stream => stream.Settings.UserAction == QUALETRO.Types.UserAction.Stop,
                        Streamer<SRTSettings> stream => stream.Settings.UserAction == QUALETRO.Types.UserAction.Stop,
                        Streamer<RTSPSettings> stream => stream.Settings.UserAction == QUALETRO.Types.UserAction.Stop,
                        Streamer<RTPSettings> stream => stream.Settings.UserAction == QUALETRO.Types.UserAction.Stop,
                        Streamer<RTMPSettings> stream => stream.Settings.UserAction == QUALETRO.Types.UserAction.Stop,
                        Streamer<HLSSettings> stream => stream.Settings.UserAction == QUALETRO.Types.UserAction.Stop,
                        _ => false
                    });
                    break;
                case StatusFilter.RTSP:
                    OutputStreamMapping.RemoveAll(m => m.protocol != StreamingProtocol.RTSP);
                    break;
                case StatusFilter.SRT:
                    OutputStreamMapping.RemoveAll(m => m.protocol != StreamingProtocol.SRT);
                    break;
                case StatusFilter.MPEG2TS:
                    OutputStreamMapping.RemoveAll(m => m.protocol != StreamingProtocol.MPEG2TS);
                    break;
                case StatusFilter.RTMP:
                    OutputStreamMapping.RemoveAll(m => m.protocol != StreamingProtocol.RTMP);
                    break;
                case StatusFilter.RTP:
                    OutputStreamMapping.RemoveAll(m => m.protocol != StreamingProtocol.RTP);
                    break;
            }
        }

        /// <summary>
        /// Active here reads the UserAction of the LocalVideoOut instead of the streamer's own
        /// settings; filter values without a case leave the list unchanged.
        /// </summary>
        private void FilterInputList()
        {
            switch (Filter)
            {
                case StatusFilter.ALL:
                    break;
                case StatusFilter.Active:
                    InputStreamMapping.RemoveAll(m => m.localOutSettings.Settings.UserAction == QUALETRO.Types.UserAction.Stop);
                    break;
                case StatusFilter.RTSP:
                    InputStreamMapping.RemoveAll(m => m.protocol != StreamingProtocol.RTSP);
                    break;
                case StatusFilter.SRT:
                    InputStreamMapping.RemoveAll(m => m.protocol != StreamingProtocol.SRT);
                    break;
                case StatusFilter.MPEG2TS:
                    InputStreamMapping.RemoveAll(m => m.protocol != StreamingProtocol.MPEG2TS);
                    break;
                case StatusFilter.RTP:
                    InputStreamMapping.RemoveAll(m => m.protocol != StreamingProtocol.RTP);
                    break;
            }
        }
    }
}
