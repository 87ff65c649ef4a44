/*
 * Declares the editable media pipeline model: typed lists of capture ports, processors, streamers,
 * transcoders and recorders, a module graph with connect, disconnect and traversal operations, and
 * calls that add each kind of module. Some change events carry the affected port, module or value
 * and others carry nothing, so handlers of the bare ones must re-read the matching properties.
 * Here the Credentials alias binds to a different type than the one used by the device and login
 * services.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using QUALETRO.Types;
using TallaBex;
using CommandCenter.Data;
using Credentials = QUALETRO.Types.Credentials;
using Encoder = QUALETRO.Types.Encoder;

namespace CommandCenter.Services
{
	/// <summary>
	/// Each member has an explicit value, so stored or compared numbers stay fixed if members are
	/// reordered; default(ModuleChangedType) is Add.
	/// </summary>
	public enum ModuleChangedType
	{
		Add = 0,
		Remove = 1,
		Modify = 2,
		ModifyBaseport = 3
	}
	public interface IPipelineService
	{
		public event Action TalkbackChanged;
		public event Action<IIOPortInfo> PortInfoChanged;
		/// <summary>
		/// Raised with the affected module and one of the four ModuleChangedType kinds.
		/// </summary>
		public event Action<IModule, ModuleChangedType> ModuleChanged;
		public event Action? RecorderDestinationsChanged;
		public event Action? RtmpCredentialsChanged;
		public event Action? SrtCredentialsChanged;
		public event Action<string>? FramerateFamilyChanged;
		public event Action? LogoInformationChanged;
        public event Action<Guid, bool>? AudioCapturePCMChanged;

        public Pipeline Pipeline { get; }
		public string? SelectedFramerateFamily { get; set; }
		public List<IIOPortInfo> VideoCaptures { get; }
		public List<IIOPortInfo> AnalogAudioCaptures { get; }
		public List<IIOPortInfo> AnalogAudioOutputs { get; }
		public List<IIOPortInfo> Outputs { get; }
		public List<IIOPortInfo> MicrophoneAudioCapture { get; }
		public IIOPortInfo? HeadphoneAudioOutput { get; }
		public List<AVProcessor> Processors { get; }
		public List<Streamer<MPEG2TSSettings>> StreamersMPEG2TS { get; }
		public List<Streamer<SRTSettings>> StreamersSRT { get; }
		public List<Streamer<RTMPSettings>> StreamersRTMP { get; }
		public List<Streamer<RTPSettings>> StreamersRTP { get; }
		public List<Streamer<RTSPSettings>> StreamersRTSP { get; }
		public List<Streamer<HLSSettings>> StreamersHLS { get; }
		/// <summary>
		/// Uses the same Streamer&lt;SRTSettings&gt; type as StreamersSRT, so the settings type
		/// alone does not show which list a streamer belongs to; TranscodingTS and StreamersMPEG2TS
		/// share a type the same way.
		/// </summary>
		public List<Streamer<SRTSettings>> TranscodingSRT { get; }
		public List<Streamer<MPEG2TSSettings>> TranscodingTS { get; }
		public List<Recorder> Recorders { get; }
		/// <summary>
		/// A SortedSet keeps elements in comparer order and ignores an Add whose element compares
		/// equal to one already present, so two destinations the comparer treats as equal cannot
		/// both be held; LogoFiles behaves the same way.
		/// </summary>
		public SortedSet<RecorderDestination> RecorderDestinations { get; }
		/// <summary>
		/// The two credential maps are keyed differently: UpdateRtmpCredentials takes a
		/// pushLocation, while UpdateSrtCredentials takes a moduleGuid string.
		/// </summary>
		public Dictionary<string, Credentials> RtmpCredentials { get; }
		public Dictionary<string, Credentials> SrtCredentials { get; }
		public List<string> AvailableGenlockFamilies { get; }

		public SortedSet<LogoFile> LogoFiles { get; }
		public bool IsGenlockExternal { get; set; }
		public bool IsTalkbackEnabled { get; }

		public IList<IModule> GetModules(Type moduleType);
		public IModule GetModuleByID(Guid moduleID);
		public IModule GetReferenceModuleByID(Guid moduleID);
		public bool IsAlone(IModule module);
		public bool RemovePortInformation(IIOPortInfo portInfo);
		public bool PortInformationChanged(IIOPortInfo portInfo);
		public void ClearPortInfo();
		public bool RemoveStreamer(IModule streamer);
		public bool StreamerInformationChanged(IModule streamer);
		public void NotifyModuleChanged(IModule module);
		public void NotifyBaseportChanged(IModule module);
		/// <summary>
		/// These four traversals return void and take a caller-owned List as their only output, so
		/// their results arrive in the list that is passed in.
		/// </summary>
		public void GetUpstreamRootModules(IModule module, List<IModule> upstreamRootModules);
		public void GetUpstreamModules(IModule module, List<IModule> upstreamModules);
		public void GetDownstreamLastModules(IModule module, List<IModule> downstreamLastModules);
		public void GetDownstreamModules(IModule module, List<IModule> downstreamModules);
		public void ConnectModules(IModule upstreamModule, IModule downstreamModule);
		public void DisconnectModules(IModule upstreamModule, IModule downstreamModule);
		public void AddModule(IModule moduleToAdd);
		public void RemoveModule(IModule moduleToRemove);
		public void AddProcessor();
		public void AddEncoder(AVProcessor processorModule);
		public void AddStreamer(Encoder encoderModule, StreamingProtocol protocol);
		public void AddTranscoding(StreamingProtocol protocol, bool isOutput);
		public void AddRecorder(Encoder encoderModule);
		public void GenerateTalkbackOutPipeline(bool isEnabled, int rtspPort, QUALETRO.Types.NetworkInterfaceId selectedLan);
		public void GenerateTalkbackInPipeline(bool isEnabled, string inputUrl, QUALETRO.Types.NetworkInterfaceId selectedLan);
		public void AddNetworkShare(RecorderDestination newShare);
		public void UpdateRtmpCredentials(string pushLocation, Credentials credentials);
		public void UpdateSrtCredentials(string moduleGuid, Credentials credentials);
		public void RemoveNetworkShare(RecorderDestination share);
		public void GenerateExtraData();
		public void ConnectAncillaryDataToStreamer(IModule streamer);
		public void SwitchAncillaryCaptureIndex(AVProcessor processor, int index);
		public void ConnectAncillaryDataToOutput(IModule streamer, bool connect);
		public Size? GetProcessingSize(AVProcessor processor);
		public void UpdateLogoInUseFlag();
		public bool ModuleIsTranscoding(Guid moduleID);
		public string? GetTranscodingFrameRate(Guid moduleID);
		/// <summary>
		/// Returns only a Guid, which GetModuleByID can resolve to the module; T has no constraint.
		/// </summary>
		public Guid GetUpstreamModuleOfType<T>(Guid moduleID);
        public void NotifyModulePCMState(Guid moduleID, bool state);
    }
}
