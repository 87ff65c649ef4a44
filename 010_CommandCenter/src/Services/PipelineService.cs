using CommandCenter.Data;
using Microsoft.Extensions.Logging;
using QUALETRO.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using Decoder = QUALETRO.Types.Decoder;

namespace CommandCenter.Services
{
    /// <summary>
    /// The PipelineService is responsible for maintaining and watching the current pipeline and the connected devices.
    /// Every new pipeline is started and settings are changed through this service.
    /// </summary>
    public class PipelineService : IPipelineService, IDisposable
    {
        #region Private fields
        private readonly ILogger<DeviceService> logger;
        private readonly IDeviceService deviceService;
        private readonly ISettingsObserver settingsObserver;
        private readonly IInformationObserver informationObserver;

        private bool isTalkbackEnabled;

        private Pipeline pipeline;
        private Pipeline referencePipeline;
        private List<IIOPortInfo> portInfos = new List<IIOPortInfo>();
        private SortedSet<RecorderDestination> recorderDestinations = new SortedSet<RecorderDestination>(new CompareDestination());

        private Dictionary<string, Credentials> rtmpCredentials = new Dictionary<string, Credentials>();
        private Dictionary<string, Credentials> srtCredentials = new Dictionary<string, Credentials>();

        private SortedSet<LogoFile> logoFiles = new SortedSet<LogoFile>(new CompareLogo());
        private List<string> availableGenlockFamilies = new List<string>() { "25/50", "29.97/59.94", "30/60" };
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor of the Pipeline Service with all needed dependencies as arguments. Checks whether talkback or input modules are present,
        /// sets storage information and updates pipeline information and connected devices.
        /// </summary>
        /// <param name="deviceService">Device Service dependency</param>
        /// <param name="settingsObserver">Settings Observer dependency</param>
        /// <param name="informationObserver">Information Observer dependency</param>
        /// <param name="logger">Logger</param>
        public PipelineService(IDeviceService deviceService, ISettingsObserver settingsObserver, IInformationObserver informationObserver, ILogger<DeviceService> logger)
        {
            this.logger = logger;

            this.logger.LogInformation("Pipeline service entered constructor.");

            this.deviceService = deviceService;
            this.settingsObserver = settingsObserver;
            this.informationObserver = informationObserver;

            this.informationObserver.StorageInformationChanged += UpdateStorageInformation;
            this.informationObserver.LogoInformationChanged += UpdateLogoInformation;

            this.settingsObserver.WorkingCopySettingsChanged += WorkingCopySettingsChanged;
            this.settingsObserver.PipelineSettingsChanged += PipelineChanged;
            this.deviceService.ApplyResult += UpdateReferencePipeline;

            // The working pipeline is shared with the settings observer. The reference pipeline is
            // a deep copy, used for comparing against what was last applied.
            pipeline = this.settingsObserver.PipelineSetting;
            referencePipeline = pipeline.DeepClone() as Pipeline;

            if (informationObserver.StorageInformation != null)
            {
                UpdateStorageInformation(informationObserver.StorageInformation);
            }

            if (informationObserver.LogoInformation != null)
            {
                UpdateLogoInformation(informationObserver.LogoInformation);
            }

            // Talkback counts as enabled at startup when a talkback streamer or receiver already
            // exists, using exact type matches.
            if (GetModules(typeof(Streamer<TalkbackStreamSettings>)).Count > 0 || GetModules(typeof(Decoder.NetReceiver<Decoder.NetReceiverSettingsTalkback>)).Count > 0)
            {
                IsTalkbackEnabled = true;
            }

            this.logger.LogInformation("Pipeline service end constructor.");

        }
        #endregion

        #region Events
        /// <summary>
        /// An event that fires When Talkback settings change.
        /// </summary>
        public event Action TalkbackChanged;

        /// <summary>
        /// An event that fires when a V4 Connection type port changes.
        /// </summary>
        public event Action<IIOPortInfo> PortInfoChanged;

        /// <summary>
        /// An event that fires when an IModule is changed.
        /// </summary>
        public event Action<QUALETRO.Types.IModule, ModuleChangedType> ModuleChanged;

        /// <summary>
        /// An event that fires when a recorder destination is added or removed.
        /// </summary>
        public event Action RecorderDestinationsChanged;

        /// <summary>
        /// An event that fires when RTMP credentials are added or removed.
        /// </summary>
        public event Action RtmpCredentialsChanged;

        /// <summary>
        /// An event that fires when SRT credentials are added or removed.
        /// </summary>
        public event Action SrtCredentialsChanged;

        /// <summary>
        /// An event that fires when the Selected Framerate Family changes.
        /// </summary>
        public event Action<string> FramerateFamilyChanged;

        /// <summary>
        /// An event that fires when the logo vault information changes.
        /// </summary>
        public event Action LogoInformationChanged;

        public event Action<Guid, bool> AudioCapturePCMChanged;
        #endregion

        #region Public properties
        /// <summary>
        /// The current working copy pipeline.
        /// </summary>
        public Pipeline Pipeline
        {
            get
            {
                return pipeline;
            }
        }

        /// <summary>
        /// Gets or sets the currently selected Framerate family.
        /// </summary>
        public string SelectedFramerateFamily
        {
            get
            {
                return pipeline.FramerateFamily;
            }
            set
            {
                if (pipeline.FramerateFamily != value)
                {
                    pipeline.FramerateFamily = value;
                    FramerateFamilyChanged?.Invoke(pipeline.FramerateFamily);
                    settingsObserver.SettingsChanged();
                }
            }
        }

        /// <summary>
        /// Gets the list with available Genlock families.
        /// </summary>
        public List<string> AvailableGenlockFamilies
        {
            get
            {
                return availableGenlockFamilies;
            }
        }

        /// <summary>
        /// Gets a list of available Video Capture ports.
        /// </summary>
        public List<IIOPortInfo> VideoCaptures
        {
            get
            {
                return portInfos.Where(p => p.Module is VideoCapture).ToList();
            }
        }

        /// <summary>
        /// Gets a list of available analog audio capture ports.
        /// </summary>
        public List<IIOPortInfo> AnalogAudioCaptures
        {
            get
            {
                return portInfos.Where(p => p.Module is AnalogAudioCapture).ToList();
            }
        }

        /// <summary>
        /// Gets a list of available analog audio output ports.
        /// </summary>
        public List<IIOPortInfo> AnalogAudioOutputs
        {
            get
            {
                return portInfos.Where(p => p.Module is AnalogAudioOutput).ToList();
            }
        }

        /// <summary>
        /// Gets a list of available ouput ports.
        /// </summary>
        public List<IIOPortInfo> Outputs
        {
            get
            {
                return portInfos.Where(p => p.Module is Decoder.LocalVideoOut).ToList();
            }
        }

        /// <summary>
        /// Gets a list of available microphone capture ports.
        /// </summary>
        public List<IIOPortInfo> MicrophoneAudioCapture
        {
            get
            {
                return portInfos.Where(p => p.Module is MicrophoneCapture).ToList();
            }
        }

        /// <summary>
        /// Gets the headphone output port.
        /// </summary>
        public IIOPortInfo HeadphoneAudioOutput
        {
            get
            {
                try
                {
                    // The headphone port index is the connector's index plus one. Any failure in
                    // the lookup is reported as having no headphone.
                    Int32 portIndex = (this.informationObserver.GetConnectorPortIndex(ConnectorTypeInfo.TRS, false) + 1);
                    IIOPortInfo headphoneAudioOutput = portInfos.FirstOrDefault(p => p.Module is AnalogAudioOutput && p.PortIndex == portIndex);
                    return headphoneAudioOutput;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Gets a list of AV Processors in the current pipeline.
        /// </summary>
        public List<AVProcessor> Processors
        {
            get
            {
                return pipeline.Modules.Where(m => m is AVProcessor).Cast<AVProcessor>().ToList();
            }
        }

        /// <summary>
        /// Gets a list of MPEG2 Transport Stream Streamers in the current pipeline.
        /// </summary>
        public List<Streamer<MPEG2TSSettings>> StreamersMPEG2TS
        {
            get
            {
                List<Streamer<MPEG2TSSettings>> streamers = new List<Streamer<MPEG2TSSettings>>();
                foreach (var module in pipeline?.Modules.Where(m => m.GetType().IsConstructedGenericType && m.GetType().GetGenericTypeDefinition() == typeof(Streamer<>))?.ToList())
                {
                    if (module is Streamer<MPEG2TSSettings>)
                    {
                        streamers.Add(module as Streamer<MPEG2TSSettings>);
                    }
                }
                return streamers;
            }
        }

        /// <summary>
        /// Gets a list of SRT Streamers in the current pipeline.
        /// </summary>
        public List<Streamer<SRTSettings>> StreamersSRT
        {
            get
            {
                List<Streamer<SRTSettings>> streamers = new List<Streamer<SRTSettings>>();
                foreach (var module in pipeline?.Modules.Where(m => m.GetType().IsConstructedGenericType && m.GetType().GetGenericTypeDefinition() == typeof(Streamer<>))?.ToList())
                {
                    if (module is Streamer<SRTSettings>)
                    {
                        streamers.Add(module as Streamer<SRTSettings>);
                    }
                }
                return streamers;
            }
        }

        /// <summary>
        /// Gets a list of HLS Streamers in the current pipeline.
        /// </summary>
        public List<Streamer<HLSSettings>> StreamersHLS
        {
            get
            {
                List<Streamer<HLSSettings>> streamers = new List<Streamer<HLSSettings>>();
                foreach (var module in pipeline?.Modules.Where(m => m.GetType().IsConstructedGenericType && m.GetType().GetGenericTypeDefinition() == typeof(Streamer<>))?.ToList())
                {
                    // HLS streamers that have no input are left out.
                    if (module is Streamer<HLSSettings> && (module as IInModule).In != null)
                    {
                        streamers.Add(module as Streamer<HLSSettings>);
                    }
                }
                return streamers;
            }
        }

        /// <summary>
        /// Gets a list of RTMP Streamers in the current pipeline.
        /// </summary>
        public List<Streamer<RTMPSettings>> StreamersRTMP
        {
            get
            {
                List<Streamer<RTMPSettings>> streamers = new List<Streamer<RTMPSettings>>();
                foreach (var module in pipeline?.Modules.Where(m => m.GetType().IsConstructedGenericType && m.GetType().GetGenericTypeDefinition() == typeof(Streamer<>))?.ToList())
                {
                    if (module is Streamer<RTMPSettings>)
                    {
                        streamers.Add(module as Streamer<RTMPSettings>);
                    }
                }
                return streamers;
            }
        }

        /// <summary>
        /// Gets a list of RTP Streamers in the current pipeline.
        /// </summary>
        public List<Streamer<RTPSettings>> StreamersRTP
        {
            get
            {
                List<Streamer<RTPSettings>> streamers = new List<Streamer<RTPSettings>>();
                foreach (var module in pipeline?.Modules.Where(m => m.GetType().IsConstructedGenericType && m.GetType().GetGenericTypeDefinition() == typeof(Streamer<>))?.ToList())
                {
                    if (module is Streamer<RTPSettings>)
                    {
                        streamers.Add(module as Streamer<RTPSettings>);
                    }
                }
                return streamers;
            }
        }

        /// <summary>
        /// Gets a list of RTSP Streamers in the current pipeline.
        /// </summary>
        public List<Streamer<RTSPSettings>> StreamersRTSP
        {
            get
            {
                List<Streamer<RTSPSettings>> streamers = new List<Streamer<RTSPSettings>>();
                foreach (var module in pipeline?.Modules.Where(m => m.GetType().IsConstructedGenericType && m.GetType().GetGenericTypeDefinition() == typeof(Streamer<>))?.ToList())
                {
                    if (module is Streamer<RTSPSettings>)
                    {
                        streamers.Add(module as Streamer<RTSPSettings>);
                    }
                }
                return streamers;
            }
        }

        /// <summary>
        /// Gets a list of SRT Streamers in NetReceiverModules for transcoding, in the current pipeline.
        /// </summary>
        public List<Streamer<SRTSettings>> TranscodingSRT
        {
            get
            {
                List<Streamer<SRTSettings>> streamers = new List<Streamer<SRTSettings>>();
                foreach (var module in pipeline?.Modules.Where(m => m.GetType().IsConstructedGenericType && m.GetType().GetGenericTypeDefinition() == typeof(Streamer<>))?.ToList())
                {
                    if (module is Streamer<SRTSettings>)
                    {
                        // Unconnected SRT streamers count as transcoding, as do those fed by a net
                        // receiver.
                        if (((IInModule)module).In == null || Pipeline.IsANetReceiverModule(((IInModule)module).In))
                        {
                            streamers.Add(module as Streamer<SRTSettings>);
                        }
                    }
                }
                return streamers;
            }
        }

        /// <summary>
        /// Gets a list of MPEG2 Transport Stream Streamers in NetReceiverModules for transcoding, in the current pipeline.
        /// </summary>
        public List<Streamer<MPEG2TSSettings>> TranscodingTS
        {
            get
            {
                List<Streamer<MPEG2TSSettings>> streamers = new List<Streamer<MPEG2TSSettings>>();
                foreach (var module in pipeline?.Modules.Where(m => m.GetType().IsConstructedGenericType && m.GetType().GetGenericTypeDefinition() == typeof(Streamer<>))?.ToList())
                {
                    if (module is Streamer<MPEG2TSSettings>)
                    {
                        if (((IInModule)module).In == null || Pipeline.IsANetReceiverModule(((IInModule)module).In))
                        {
                            streamers.Add(module as Streamer<MPEG2TSSettings>);
                        }
                    }
                }
                return streamers;
            }
        }

        /// <summary>
        /// Gets a list of available recorders in the current pipeline.
        /// </summary>
        public List<Recorder> Recorders
        {
            get
            {
                return pipeline.Modules.Where(m => m is Recorder).Cast<Recorder>().ToList();
            }
        }

        /// <summary>
        /// Gets a sorted list of available recorder destinations.
        /// </summary>
        public SortedSet<RecorderDestination> RecorderDestinations
        {
            get
            {
                return recorderDestinations;
            }
        }

        /// <summary>
        /// A dictionary of RTMP Stream destinations and their credentials.
        /// </summary>
        public Dictionary<string, Credentials> RtmpCredentials
        {
            get
            {
                return rtmpCredentials;
            }
        }

        /// <summary>
        /// A dictionary of SRT Stream destinations and their credentials.
        /// </summary>
        public Dictionary<string, Credentials> SrtCredentials
        {
            get
            {
                return srtCredentials;
            }
        }

        /// <summary>
        /// Gets a sorted list of available logo's.
        /// </summary>
        public SortedSet<LogoFile> LogoFiles
        {
            get
            {
                return logoFiles;
            }
        }

        /// <summary>
        /// Gets the current pipeline model.
        /// </summary>
        public Pipeline PipelineModel
        {
            get
            {
                return pipeline;
            }
        }

        /// <summary>
        /// Gets or sets whether the genlock source is external.
        /// </summary>
        public bool IsGenlockExternal
        {
            get
            {
                return settingsObserver.GenlockSetting.UseExternal;
            }
            set
            {
                if (settingsObserver.GenlockSetting.UseExternal != value)
                {
                    settingsObserver.GenlockSetting.UseExternal = value;
                    settingsObserver.SettingsChanged();
                }
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Goes through the pipeline upstream and add the module that doesn't have
        /// another upstream module to the upstreamRootModules, which now contains all root modules.
        /// </summary>
        /// <param name="module">Module to check for upstream modules.</param>
        /// <param name="upstreamRootModules">List to be filled with upstream modules.</param>
        public static void GetUpstreamRootModules(IModule module, List<IModule> upstreamRootModules)
        {
            // A module with a single input follows that input only, and a module with several
            // inputs follows each one. Only modules with no input are collected, so shared roots
            // can appear more than once.
            IInModule inModule = module as IInModule;
            IInModules inModules = module as IInModules;
            if (inModule?.In != null)
            {
                GetUpstreamRootModules(inModule.In, upstreamRootModules);
            }
            else if (inModules != null && inModules.Ins?.Count > 0)
            {
                foreach (IModule upstreamModule in inModules.Ins)
                {
                    GetUpstreamRootModules(upstreamModule, upstreamRootModules);
                }
            }
            else
            {
                upstreamRootModules.Add(module);
            }
        }

        /// <summary>
        /// Gets the last downstream modules of the pipeline and adds the most downstream modules
        /// to the downstreamLastModules
        /// </summary>
        /// <param name="module">The module to check downstream modules for.</param>
        /// <param name="downstreamLastModules">The list of the most downstream modules of a pipeline.</param>
        public static void GetDownstreamLastModules(IModule module, List<IModule> downstreamLastModules)
        {
            // The mirror of the upstream walk: only modules with no output are collected.
            IOutModule outModule = module as IOutModule;
            IOutModules outModules = module as IOutModules;
            if (outModule?.Out != null)
            {
                GetDownstreamLastModules(outModule.Out, downstreamLastModules);
            }
            else if (outModules?.Outs != null && outModules.Outs.Count > 0)
            {
                foreach (IModule dowstreamModule in outModules.Outs)
                {
                    GetDownstreamLastModules(dowstreamModule, downstreamLastModules);
                }
            }
            else
            {
                downstreamLastModules.Add(module);
            }
        }

        /// <summary>
        /// Goes through upstream modules from given modules and adds
        /// upstream modules to the list.
        /// </summary>
        /// <param name="module">Module to check.</param>
        /// <param name="upstreamModules">List of upstream modules to be filled.</param>
        public void GetUpstreamModules(IModule module, List<IModule> upstreamModules)
        {
            IInModule inModule = module as IInModule;
            IInModules inModules = module as IInModules;
            if (inModule?.In != null)
            {
                upstreamModules.Add(inModule.In);
            }
            else if (inModules?.Ins != null && inModules.Ins.Count > 0)
            {
                foreach (IModule upstreamModule in inModules.Ins)
                {
                    upstreamModules.Add(upstreamModule);
                }
            }
        }

        /// <summary>
        /// Goes through downstream modules from given modules and adds
        /// downstream modules to the list.
        /// </summary>
        /// <param name="module">Module to check.</param>
        /// <param name="downstreamModules">List of downstream modules to be filled.</param>
        public void GetDownstreamModules(IModule module, List<IModule> downstreamModules)
        {
            IOutModule outModule = module as IOutModule;
            IOutModules outModules = module as IOutModules;
            if (outModule?.Out != null)
            {
                downstreamModules.Add(outModule?.Out);
            }
            else if (outModules?.Outs != null && outModules.Outs.Count > 0)
            {
                foreach (IModule downstreamModule in outModules.Outs)
                {
                    downstreamModules.Add(downstreamModule);
                }
            }
        }
        /// <summary>
        /// Connects two modules together.
        /// Also informs the settings observer a setting was changed.
        /// </summary>
        /// <param name="upstreamModule">The module located upstream.</param>
        /// <param name="downstreamModule">The module located downstream.</param>
        public void ConnectModules(IModule upstreamModule, IModule downstreamModule)
        {
            // InvalidOperationException from Connect is swallowed, and then no settings change is
            // signalled.
            try
            {
                pipeline.Connect(upstreamModule, downstreamModule);
                settingsObserver.SettingsChanged();
            }
            catch (InvalidOperationException)
            {
                // Not an error, if this exception is ignored, pipeline creation will progress further.
            }
        }

        /// <summary>
        /// Disconnects two modules in the Pipeline.
        /// Also informs the settings observer a setting was changed.
        /// </summary>
        /// <param name="upstreamModule">The module located upstream.</param>
        /// <param name="downstreamModule">The module located downstream.</param>
        public void DisconnectModules(IModule upstreamModule, IModule downstreamModule)
        {
            try
            {
                Pipeline.Disconnect(upstreamModule, downstreamModule);
                settingsObserver.SettingsChanged();
            }
            catch (InvalidOperationException)
            {
                // Not an error, if this exception is ignored, pipeline creation will progress further.
            }
        }

        /// <summary>
        /// Adds a module to the pipeline, informs the ModuleChanged event is invoked with ModuleChangedType.Add and the settings observer about setting changes.
        /// </summary>
        /// <param name="moduleToAdd">The module to be added.</param>
        public void AddModule(IModule moduleToAdd)
        {
            Pipeline.Modules.Add(moduleToAdd);
            ModuleChanged?.Invoke(moduleToAdd, ModuleChangedType.Add);
            settingsObserver.SettingsChanged();
        }

        /// <summary>
        /// Removes a module from the pipeline. Informs the ModuleChanged event is invoked with ModuleChangedType.Remove and the settings observer about setting changes.
        /// </summary>
        /// <param name="moduleToRemove">The module to remove.</param>
        public void RemoveModule(IModule moduleToRemove)
        {
            // On an InvalidOperationException the module stays in the pipeline and no event fires.
            try
            {
                Pipeline.DisconnectAndRemove(moduleToRemove);
                settingsObserver.SettingsChanged();
                ModuleChanged?.Invoke(moduleToRemove, ModuleChangedType.Remove);
            }
            catch (InvalidOperationException)
            {
                //ignore and not remove.
            }
        }

        /// <summary>
        /// Gets a list of modules by their type.
        /// </summary>
        /// <param name="moduleType">The specific type of the module.</param>
        /// <returns>A list of modules of the requested type</returns>
        public IList<IModule> GetModules(Type moduleType)
        {
            // Exact type match only, so subclasses and other generic arguments are not counted.
            return Pipeline.Modules.Where(m => m.GetType() == moduleType).ToList();
        }

        /// <summary>
        /// Gets a module that matches the provided guid (null otherwise)
        /// </summary>
        /// <param name="moduleID">The module's ID</param>
        /// <returns>The module that matches the provided guid (null otherwise)</returns>
        public IModule GetModuleByID(Guid moduleID)
        {
            return Pipeline.Modules.FirstOrDefault(m => m.ModuleID == moduleID);
        }

        /// <summary>
        /// Gets a module from the reference settings by its ID
        /// </summary>
        /// <param name="moduleID">The module's ID</param>
        /// <returns>The module that matches the provided guid (null otherwise)</returns>
        public IModule GetReferenceModuleByID(Guid moduleID)
        {
            return referencePipeline.Modules.FirstOrDefault(m => m.ModuleID == moduleID);
        }

        /// <summary>
        /// Checks to see if a module is alone in a direct (simple) chain
        /// </summary>
        /// <param name="module">The module to check.</param>
        /// <returns>True if alone</returns>
        public bool IsAlone(IModule module)
        {
            // True when the module's single input comes from a one-output module, or from a
            // multi-output module that has exactly one output.
            bool alone = false;

            if ((module == null) || !(module is IInModule))
            {
                return alone;
            }

            IModule inModule = ((IInModule)module).In;
            if (inModule == null)
            {
                return alone;
            }

            if (inModule is IOutModule)
            {
                alone = true;
            }
            else if (inModule is IOutModules)
            {
                IOutModules inMultiModule = inModule as IOutModules;
                if (inMultiModule.Outs.Count == 1)
                {
                    alone = true;
                }
            }

            return alone;
        }

        /// <summary>
        /// Removes a portInfo from the list of available portInfos
        /// </summary>
        /// <param name="portInfo">The IIOPortInfo to be removed</param>
        /// <returns>True when succesfully removed, false otherwise</returns>
        public bool RemovePortInformation(IIOPortInfo portInfo)
        {
            if (portInfo != null && portInfo.Module != null)
            {
                IIOPortInfo portInfoToRemove = portInfos.FirstOrDefault(p => p.Module.ModuleID == portInfo.Module.ModuleID);
                if (portInfoToRemove == null)
                {
                    return false;
                }
                else
                {
                    return portInfos.Remove(portInfoToRemove);
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Sets the port information to given IIOPortInfo
        /// If not present, adds to the list
        /// and invokes the PortChanged event.
        /// </summary>
        /// <param name="portInfo">The portinformation to be changed</param>
        /// <returns>True when updated or added succesfully, false otherwise</returns>
        public bool PortInformationChanged(IIOPortInfo portInfo)
        {
            try
            {
                IIOPortInfo portInfoToChange = portInfos.FirstOrDefault(p => p.Module.ModuleID == portInfo.Module.ModuleID);

                if (portInfoToChange == null)
                {
                    portInfos.Add(portInfo);
                    PortInfoChanged?.Invoke(portInfo);
                    return true;
                }
                else
                {
                    portInfos[portInfos.IndexOf(portInfoToChange)] = portInfo;
                    PortInfoChanged?.Invoke(portInfo);
                    return true;
                }
            }
            catch (Exception e)
            {
                if (e is NullReferenceException)
                {
                    portInfos.Add(portInfo);
                    PortInfoChanged?.Invoke(portInfo);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Clears list with all port infos
        /// used when disconnecting a device
        /// </summary>
        public void ClearPortInfo()
        {
            portInfos.Clear();
        }

        /// <summary>
        /// Removes a streamer from the pipeline.
        /// </summary>
        /// <param name="streamer">The streamer to be removed</param>
        /// <returns>Returns true when succesful</returns>
        public bool RemoveStreamer(IModule streamer)
        {
            IModule streamerInPipeline = pipeline.Modules.FirstOrDefault(p => p.ModuleID == streamer.ModuleID);
            if (streamerInPipeline == null)
            {
                return false;
            }
            else
            {
                return pipeline.Modules.Remove(streamerInPipeline);
            }
        }

        /// <summary>
        /// Notifies listeners that a streamer is either added (PUT request) or changed (PATCH request)
        /// </summary>
        /// <param name="streamer">Streamer to be added or changed</param>
        /// <returns>True in case of success.</returns>
        public bool StreamerInformationChanged(IModule streamer)
        {
            try
            {
                IModule streamerToChange = pipeline.Modules.FirstOrDefault(p => p.ModuleID == streamer.ModuleID);

                if (streamerToChange == null)
                {
                    AddModule(streamer);
                    return true;
                }
                else
                {
                    streamerToChange = streamer;
                    ModuleChanged?.Invoke(streamer, ModuleChangedType.Modify);
                    return true;
                }
            }
            catch (Exception e)
            {
                if (e is NullReferenceException)
                {
                    AddModule(streamer);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Notifies listeners that a module has been changed in a way they require to check it out.
        /// </summary>
        /// <param name="module">The changed module.</param>
        public void NotifyModuleChanged(IModule module)
        {
            if (module != null)
            {
                ModuleChanged?.Invoke(module, ModuleChangedType.Modify);
            }
        }

        /// <summary>
        /// Notifies listeners that the baseport has been changed. Only use this when modifying the baseport.
        /// </summary>
        /// <param name="module">The changed module</param>
        public void NotifyBaseportChanged(IModule module)
        {
            if (module != null)
            {
                ModuleChanged?.Invoke(module, ModuleChangedType.ModifyBaseport);
            }
        }

        /// <summary>
        /// Adds a recorder destination to the list of destinations maintained by this service.
        /// </summary>
        /// <param name="newShare">The new destination to insert.</param>
        public void AddNetworkShare(RecorderDestination newShare)
        {
            recorderDestinations.Add(newShare);
            RecorderDestinationsChanged?.Invoke();
        }

        /// <summary>
        /// Notifies listeners that the recorder destinations changed; the destination itself is kept.
        /// </summary>
        /// <param name="share">The destination to delete.</param>
        public void RemoveNetworkShare(RecorderDestination share)
        {
            RecorderDestinationsChanged?.Invoke();
        }

        /// <summary>
        /// Sets or updates the credentials of a given RTMP stream location. If no credentials are provided, they are deleted for that location, if they exist.
        /// </summary>
        /// <param name="pushLocation">The RTMP destination location.</param>
        /// <param name="credentials">The credentials (a username and password combination) or null when deleting credentials.</param>
        public void UpdateRtmpCredentials(string pushLocation, Credentials credentials)
        {
            if (pushLocation != null)
            {
                var doesItExist = from c in rtmpCredentials
                                  where c.Key == pushLocation
                                  select c;

                if (doesItExist == null && credentials != null)
                {
                    rtmpCredentials.Add(pushLocation, credentials);
                }
                else if (doesItExist != null)
                {
                    rtmpCredentials[pushLocation] = credentials;
                }

                RtmpCredentialsChanged?.Invoke();

                settingsObserver.CredentialsChanged();
            }
        }

        /// <summary>
        /// Sets or updates the credentials of a given SRT stream location. If no credentials are provided, they are deleted for that location, if they exist.
        /// </summary>
        /// <param name="moduleGuid">The Module ID for the SRT destination location.</param>
        /// <param name="credentials">The credentials (a username and password combination) or null when deleting credentials.</param>
        public void UpdateSrtCredentials(string moduleGuid, Credentials credentials)
        {
            if (moduleGuid != null)
            {
                var doesItExist = from c in srtCredentials
                                  where c.Key == moduleGuid
                                  select c;

                if (doesItExist == null && credentials != null)
                {
                    srtCredentials.Add(moduleGuid, credentials);
                }
                else if (doesItExist != null)
                {
                    srtCredentials[moduleGuid] = credentials;
                }

                SrtCredentialsChanged?.Invoke();
            }
        }
        #endregion Public methods

        #region Interface
        void IPipelineService.GetUpstreamRootModules(IModule module, List<IModule> upstreamRootModules)
        {
            GetUpstreamRootModules(module, upstreamRootModules);
        }

        void IPipelineService.GetDownstreamLastModules(IModule module, List<IModule> downstreamLastModules)
        {
            GetDownstreamLastModules(module, downstreamLastModules);
        }
        #endregion

        #region Pipeline create controls

        /// <summary>
        /// Creates a new AV Processor controlling two types of Processor Source modules,
        /// one Video Processor Source and one Audio Processor Source. Connects these modules
        /// to a Video Capture module and an Analog Audio Capture module.
        /// </summary>
        public void AddProcessor()
        {
            AVProcessor avp = new AVProcessor();

            VideoProcessorSource vps = new VideoProcessorSource();
            pipeline.Modules.AddRange(new IModule[] { vps, avp });
            // Requires a video capture on port 0 and an audio capture on the same port. Without
            // them, the calls below fail.
            VideoCapture videoCapture = GetModules(typeof(VideoCapture)).FirstOrDefault(m => (m as VideoCapture).PortIndex == 0) as VideoCapture;
            pipeline.Connect(videoCapture, vps);

            avp.Settings.PixelFormat = videoCapture.Settings.PixelFormat;

            pipeline.Connect(vps, avp);

            AudioProcessorSource aps = new AudioProcessorSource();
            pipeline.Modules.Add(aps);
            pipeline.Connect(pipeline.Modules.First(m => m is AudioCapture && (m as AudioCapture).PortIndex == videoCapture.PortIndex), aps);
            pipeline.Connect(aps, avp);

            AddEncoder(avp);
        }

        /// <summary>
        /// Adds an Encoder and different streamers to a given AV Processor module.
        /// </summary>
        /// <param name="processorModule">The AV Processor to connect the Encoder to</param>
        public void AddEncoder(AVProcessor processorModule)
        {
            Encoder encoder = new Encoder();
            encoder.Settings.Video.PixelFormat = processorModule.Settings.PixelFormat;
            // A new encoder is its own master.
            encoder.Settings.MasterEncoderModuleID = encoder.ModuleID;
            // This 8-bit 4:2:0 sub-system always gets the High profile. Otherwise 10-bit 4:2:2 and
            // 4:4:4 formats get the High 4:2:2 profile.
            if (deviceService.SubSystemID == (int)UnitSubSystemID.MonarchEdgeEncoder8Bit)
            {
                encoder.Settings.Video.Profile = VideoEncodingProfile.High;
            }
            else if (encoder.Settings.Video.PixelFormat == PixelFormat.YUV422_10bits
              || encoder.Settings.Video.PixelFormat == PixelFormat.YCbCr444_10bit)
            {
                encoder.Settings.Video.Profile = VideoEncodingProfile.High422;
            }

            // Checked after the profile choice above, so UHD always ends up with HEVC.
            if (encoder.Settings.Video.PixelFormat == PixelFormat.UHD2160)
            {
                encoder.Settings.Video.Profile = VideoEncodingProfile.HEVCOpenGop;
            }

            pipeline.Modules.Add(encoder);
            pipeline.Connect(processorModule, encoder);

            //add RTSP Streamer
            AddStreamer(encoder, StreamingProtocol.RTSP);
        }

        /// <summary>
        /// Adds a streamer of a given streaming protocol to the Encoder provided (can be null, in which case pipeline will contain two disjunct smaller graphs)
        /// </summary>
        /// <param name="encoderModule">The encoder to connect to, if (possible and) applicable. Null to create no connections.</param>
        /// <param name="protocol">The protocol of the streamer.</param>
        public void AddStreamer(Encoder encoderModule, StreamingProtocol protocol)
        {
            IModule streamer = null;
            switch (protocol)
            {
                case StreamingProtocol.MPEG2TS:
                    Streamer<MPEG2TSSettings> m = new Streamer<MPEG2TSSettings>();
                    streamer = m;
                    break;
                case StreamingProtocol.SRT:
                    Streamer<SRTSettings> s = new Streamer<SRTSettings>();
                    streamer = s;
                    break;
                case StreamingProtocol.RTMP:
                    streamer = new Streamer<RTMPSettings>();
                    break;
                case StreamingProtocol.RTP:
                    Streamer<RTPSettings> r = new Streamer<RTPSettings>();
                    streamer = r;
                    break;
                case StreamingProtocol.RTSP:
                    Streamer<RTSPSettings> t = new Streamer<RTSPSettings>();
                    streamer = t;
                    break;
                case StreamingProtocol.HLS:
                    Streamer<HLSSettings> h = new Streamer<HLSSettings>();
                    // An HLS streamer is its own master. The transcoding variant below does not
                    // set this.
                    h.Settings.MasterStreamerModuleID = h.ModuleID;
                    streamer = h;
                    break;
            }
            if (streamer != null)
            {
                pipeline.Modules.Add(streamer);
                if (encoderModule != null)
                {
                    ConnectModules(encoderModule, streamer);
                }
                settingsObserver.SettingsChanged();
            }
        }

        /// <summary>
        /// Adds a streamer for use with net receivers (transcoding) with the streaming protocol and an input or output flag to tell apart the two.
        /// </summary>
        /// <param name="protocol">The protocol of the streamer</param>
        /// <param name="isOutput">When true, the transcoding is for output, when false this is for input.</param>
        public void AddTranscoding(StreamingProtocol protocol, bool isOutput)
        {
            IModule streamer = null;
            switch (protocol)
            {
                case StreamingProtocol.MPEG2TS:
                    Streamer<MPEG2TSSettings> m = new Streamer<MPEG2TSSettings>();
                    m.Settings.IsTranscodingOutput = isOutput;
                    m.Settings.IsTranscoding = true;
                    streamer = m;
                    break;
                case StreamingProtocol.SRT:
                    Streamer<SRTSettings> s = new Streamer<SRTSettings>();
                    s.Settings.IsTranscodingOutput = isOutput;
                    s.Settings.IsTranscoding = true;
                    streamer = s;
                    break;
                case StreamingProtocol.RTMP:
                    streamer = new Streamer<RTMPSettings>();
                    break;
                case StreamingProtocol.RTP:
                    Streamer<RTPSettings> r = new Streamer<RTPSettings>();
                    streamer = r;
                    break;
                case StreamingProtocol.RTSP:
                    Streamer<RTSPSettings> t = new Streamer<RTSPSettings>();
                    streamer = t;
                    break;
                case StreamingProtocol.HLS:
                    Streamer<HLSSettings> h = new Streamer<HLSSettings>();
                    streamer = h;
                    break;
            }
            
            // Transcoding streamers are added unconnected. They get wired to a net receiver
            // elsewhere.
            if (streamer != null)
            {
                pipeline.Modules.Add(streamer);
                settingsObserver.SettingsChanged();
            }
        }
        /// <summary>
        /// Adds a recorder connected to the Encoder provided, given valid storage information.
        /// </summary>
        /// <param name="encoderModule">The Encoder to connect to.</param>
        public void AddRecorder(Encoder encoderModule)
        {
            Recorder recorderModule = new Recorder();
            recorderModule.Settings.FileNamePrefix = String.Empty;
            recorderModule.Settings.StartRecordingTime = DateTime.Now;
            recorderModule.Settings.StopRecordingTime = DateTime.Now;

            // AddModule already signals a settings change. ConnectModules signals again only if
            // the connection succeeds.
            AddModule(recorderModule);
            ConnectModules(encoderModule, recorderModule);
            settingsObserver.SettingsChanged();
        }


        /// <summary>
        /// Disposes variables.
        /// </summary>
        public void Dispose()
        {
            // Unsubscribes every handler added in the constructor, so the observers no longer keep
            // this service alive.
            informationObserver.StorageInformationChanged -= UpdateStorageInformation;
            informationObserver.LogoInformationChanged -= UpdateLogoInformation;

            settingsObserver.WorkingCopySettingsChanged -= WorkingCopySettingsChanged;
            settingsObserver.PipelineSettingsChanged -= PipelineChanged;
            deviceService.ApplyResult -= UpdateReferencePipeline;
        }


        /// <summary>
        /// Resets all Streamer Module multicast addresses used.
        /// </summary>
        public void ResetStreamerMultiCastAddresses()
        {
            var multicastAddress = "192.168.65.215".Split(new char[] { '.' });
            int multiCastIncrementer = 0;

            // The order of the addresses follows the order of the modules. HLS, RTMP and talkback
            // streamers keep their addresses.
            foreach (var module in PipelineModel.Modules.Where(
                m => m is Streamer<RTSPSettings>
                || m is Streamer<RTPSettings>
                || m is Streamer<MPEG2TSSettings>
                || m is Streamer<SRTSettings>).ToList())
            {
                var address = "239." + multiCastIncrementer.ToString() + "." + multicastAddress[2] + "." + multicastAddress[3];

                var streamerRTSP = module as Streamer<RTSPSettings>;
                var streamerRTP = module as Streamer<RTPSettings>;
                var streamerMPEG = module as Streamer<MPEG2TSSettings>;
                var streamerSRT = module as Streamer<SRTSettings>;

                if (streamerRTSP != null)
                {
                    streamerRTSP.Settings.MulticastAddress = address;
                }
                else if (streamerRTP != null)
                {
                    streamerRTP.Settings.MulticastAddress = address;
                }
                else if (streamerMPEG != null)
                {
                    streamerMPEG.Settings.MulticastAddress = address;
                }
                else if (streamerSRT != null)
                {
                    streamerSRT.Settings.MulticastAddress = address;
                }

                multiCastIncrementer += 1;
            }

        }


        /// <summary>
        /// Checks to see if an analog port is connected to talkback or not.
        /// </summary>
        /// <returns>True if an analog port is connected to talkback, false otherwise.</returns>
        public bool CheckIfAnalogIsInUse()
        {
            // The talkback analog port is taken to be the one right after the video capture ports.
            // For example, with 2 video captures, the AnalogAudioCapture with PortIndex 2 is used.
            var analogInPortIndex = VideoCaptures.Count;
            var analogCapture = pipeline.Modules.FirstOrDefault(m => (m is AnalogAudioCapture) && (m as AnalogAudioCapture).PortIndex == analogInPortIndex) as AnalogAudioCapture;

            var talkbackStreamer = pipeline.Modules.FirstOrDefault(m => m is Streamer<TalkbackStreamSettings>) as Streamer<TalkbackStreamSettings>;
            var rootModules = new List<IModule>();
            // If there is no talkback streamer, this receives null and the list ends up holding
            // that null.
            GetUpstreamRootModules(talkbackStreamer, rootModules);

            // Returns true only when the talkback-port capture feeds something that is not in the
            // talkback streamer's chain.
            if (analogCapture != null && (analogCapture.Outs.Count > 0))
            {
                if (rootModules.Contains(analogCapture))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Creates (or deletes if the entered data is not valid) a Talkback output RTSP Streaming pipeline.
        /// </summary> 
        /// <param name="isEnabled">Whether the setting for talkback is enabled</param>
        /// <param name="rtspPort">The RTSP port on which videotalkback stream can be accessed.</param>
        /// <param name="selectedLan">the LAN to be used for the streaming.</param>
        public void GenerateTalkbackOutPipeline(bool isEnabled, Int32 rtspPort, NetworkInterfaceId selectedLan)
        {

            var talkbackStreamer = pipeline.Modules.FirstOrDefault(m => m as Streamer<TalkbackStreamSettings> is Streamer<TalkbackStreamSettings>) as Streamer<TalkbackStreamSettings>;

            // Enabled with no streamer builds the out chain, enabled with a streamer updates it,
            // and disabled removes it. The flag is always stored last.
            if (isEnabled && talkbackStreamer == null)
            {
                CreateTalkbackOutModules(rtspPort, selectedLan);
            }
            else if (isEnabled && talkbackStreamer != null)
            {
                UpdateTalkbackOutModule(talkbackStreamer, rtspPort, selectedLan);
            }
            else if (!isEnabled && talkbackStreamer != null)
            {
                DeleteTalkbackOutModules();
            }
            IsTalkbackEnabled = isEnabled;
        }

        /// <summary>
        /// Creates (or deletes if the entered data is not valid) a Talkback input RTSP pipeline.
        /// </summary> 
        /// <param name="isEnabled">Whether the setting for talkback is enabled</param>
        /// <param name="inputUrl">The url from which to get the RTSP stream data.</param>
        /// <param name="selectedLan">the LAN to be used for the streaming.</param>
        public void GenerateTalkbackInPipeline(bool isEnabled, String inputUrl, NetworkInterfaceId selectedLan)
        {

            // Here the flag is stored before the pipeline is changed, so TalkbackChanged listeners
            // see the new value first.
            IsTalkbackEnabled = isEnabled;
            var talkbackReceiver = pipeline.Modules.FirstOrDefault(m => m is Decoder.NetReceiver<Decoder.NetReceiverSettingsTalkback>);

            if (!isEnabled && talkbackReceiver != null)
            {
                DeleteTalkbackInModules();
            }
            else if (isEnabled && inputUrl != String.Empty && talkbackReceiver != null)
            {
                UpdateTalkbackInModule(talkbackReceiver as Decoder.NetReceiver<Decoder.NetReceiverSettingsTalkback>, inputUrl, selectedLan);
            }
            else if (isEnabled && talkbackReceiver == null && inputUrl.Equals("rtsp://") == false)
            {
                CreateTalkbackInModules(inputUrl, selectedLan);
            }

        }

        /// <summary>
        /// Generates the extra data, like network share credentials, RTMP credentials and SRT passwords using the data maintained by the pipeline service.
        /// </summary>
        public void GenerateExtraData()
        {
            // The network share and RTMP credential maps are rebuilt from scratch on every call.
            // Only entries that change something are added: deletions as null, dirty shares with
            // their values.
            settingsObserver.ExtraData.NetworkShareCredentials.Clear();
            settingsObserver.ExtraData.RtmpStreamCredentials.Clear();

            List<RecorderDestination> destinationsToDelete = new List<RecorderDestination>();
            foreach (var destination in recorderDestinations)
            {
                if (destination.Type == StorageType.Network && destination.WillBeDeleted)
                {
                    // A null credential value marks the share for deletion. The share is removed
                    // from the local set only after the loop, because a SortedSet cannot be
                    // changed while it is being enumerated.
                    settingsObserver.ExtraData.NetworkShareCredentials.Add(destination.Id, null);
                    destinationsToDelete.Add(destination);
                }
                else if (destination.Type == StorageType.Network && destination.IsDirty)
                {
                    Credentials credentials = new Credentials
                    {
                        Domain = destination.Domain,
                        UserName = destination.UserName,
                        Password = destination.Password
                    };
                    settingsObserver.ExtraData.NetworkShareCredentials.Add(destination.Id, credentials);
                }
            }

            foreach (var rtmpCredential in rtmpCredentials)
            {
                if (rtmpCredential.Value != null)
                {
                    Credentials dataCredentials = new Credentials()
                    {
                        UserName = rtmpCredential.Value.UserName,
                        Password = rtmpCredential.Value.Password
                    };
                    settingsObserver.ExtraData.RtmpStreamCredentials.Add(rtmpCredential.Key, dataCredentials);
                }
            }

            // SRT credentials go into the same RtmpStreamCredentials map, keyed by module Id
            // string. A null value is written when the credentials were removed.
            foreach (var srtCredential in srtCredentials)
            {
                Credentials dataCredentials = null;
                if (srtCredential.Value != null)
                {
                    dataCredentials = new Credentials()
                    {
                        UserName = srtCredential.Value.UserName,
                        Password = srtCredential.Value.Password
                    };

                    // Once the credentials are handed over, the streamer's passphrase in the
                    // working pipeline is blanked.
                    ResetPassphrase(srtCredential.Key);
                }

                settingsObserver.ExtraData.RtmpStreamCredentials.Add(srtCredential.Key, dataCredentials);
            }

            foreach (var destination in destinationsToDelete)
            {
                recorderDestinations.Remove(destination);
            }
        }

        /// <summary>
        /// Connects Ancillary Capture module to an AV Processor based on the information is provided in the given streamer.
        /// </summary>
        /// <param name="streamer">Streamer that expects ancillary data processing.</param>
        public void ConnectAncillaryDataToStreamer(IModule streamer)
        {
            // Only SRT and MPEG2-TS streamers carry the EnableAncillary flag, so any other module
            // type throws.
            if (streamer is Streamer<SRTSettings> == false && streamer is Streamer<MPEG2TSSettings> == false)
            {
                // invalid module type
                throw new ArgumentException("Invalid module type");
            }

            IInModule inModule = streamer as IInModule;

            // Streamers fed by a net receiver are transcoding paths and are left alone here. So
            // are unconnected streamers.
            if (inModule == null || inModule.In == null || Pipeline.IsANetReceiverModule(inModule.In))
            {
                // transcoding is handled at its creation
                return;
            }

            Streamer<SRTSettings> srtStreamer = streamer as Streamer<SRTSettings>;
            Streamer<MPEG2TSSettings> tsStreamer = streamer as Streamer<MPEG2TSSettings>;
            // Walks the first upstream link until an AV Processor is found. The streamer must
            // therefore sit downstream of one.
            AVProcessor processor = GetUpstreamProcessor(streamer) as AVProcessor;
            bool enableAncillary = false;

            if (srtStreamer != null)
            {
                enableAncillary = srtStreamer.Settings.EnableAncillary;
            }
            else if (tsStreamer != null)
            {
                enableAncillary = tsStreamer.Settings.EnableAncillary;
            }

            var rootModules = new List<IModule>();
            GetUpstreamRootModules(streamer, rootModules);
            // The ancillary port follows the video capture at the root of the streamer's chain. A
            // chain without a video capture root throws.
            var input = rootModules.FirstOrDefault(m => m is VideoCapture) as VideoCapture;

            if (input == null)
            {
                throw new ArgumentException("No video capture");
            }

            AncillaryCapture capture = Pipeline.Modules.FirstOrDefault(m => (m is AncillaryCapture) && (m as AncillaryCapture).PortIndex == input.PortIndex) as AncillaryCapture;
            AncillaryCapture currentCapture = processor.Ins.Find(m => m is AncillaryCapture) as AncillaryCapture;

            // this is for when a streamer is deleted and need to reset the ancillary capture to default path
            if ((enableAncillary && currentCapture != null && capture != currentCapture) || (enableAncillary == false && currentCapture != null))
            {
                var streamers = new List<IModule>();
                GetDownstreamLastModules(processor, streamers);
                int ancCount = 0;

                // check if ancillary capture is in use
                streamers.ForEach(m =>
                {
                    if ((m as Streamer<SRTSettings>)?.Settings.EnableAncillary == true ||
                        (m as Streamer<MPEG2TSSettings>)?.Settings.EnableAncillary == true)
                    {
                        ++ancCount;
                    }
                });

                // the ancillary is no longer in use, then disconnect it
                if (ancCount == 0)
                {
                    Pipeline.Disconnect(currentCapture, processor);

                    // A capture that is absent from the reference settings and has no remaining
                    // outputs was created in this working copy, so it is removed from the
                    // pipeline.
                    var refCapture = settingsObserver.GetReferenceSettingsModuleByID(currentCapture.ModuleID);

                    // it is a temp capture and no longer used, then delete it
                    if (refCapture == null && currentCapture.Outs.Count == 0)
                    {
                        Pipeline.Modules.Remove(currentCapture);
                    }
                }
            }

            // Reuses an existing capture for the port before creating one, so each port keeps a
            // single AncillaryCapture.
            if (enableAncillary && capture == null)
            {
                capture = new AncillaryCapture() { PortIndex = input.PortIndex };
                Pipeline.Modules.Add(capture);
            }

            if (capture != currentCapture && enableAncillary)
            {
                Pipeline.Connect(capture, processor);
            }
        }

        /// <summary>
        /// Switch Ancillary Capture modules
        /// </summary>
        /// <param name="processor">AV Processor</param>
        /// <param name="index">Port index</param>
        public void SwitchAncillaryCaptureIndex(AVProcessor processor, int index)
        {
            AncillaryCapture capture = Pipeline.Modules
                .FirstOrDefault(m => (m is AncillaryCapture) && (m as AncillaryCapture).PortIndex == index) as AncillaryCapture;
            AncillaryCapture currentCapture = processor.Ins.Find(m => m is AncillaryCapture) as AncillaryCapture;

            // A switch happens only when the processor already has an ancillary capture on another
            // port. If it has none, nothing is connected.
            if (currentCapture != null && currentCapture.PortIndex != index)
            {
                Pipeline.Disconnect(currentCapture, processor);

                if(capture == null)
                {
                    capture = new AncillaryCapture() { PortIndex = index };
                    Pipeline.Modules.Add(capture);
                }

                Pipeline.Connect(capture, processor);
            }
        }

        /// <summary>
        /// Creates a new Local Ancillary Data output, depending on the connect flag
        /// </summary>
        /// <param name="netReceiver">Net Receiver</param>
        /// <param name="connect">Flag to connect or disconnect</param>
        public void ConnectAncillaryDataToOutput(IModule netReceiver, bool connect)
        {
            List<IModule> downstreamModules = new List<IModule>();
            GetDownstreamLastModules(netReceiver, downstreamModules);
            Decoder.LocalAncillaryOut ancillaryOut = downstreamModules.FirstOrDefault(m => m is Decoder.LocalAncillaryOut) as Decoder.LocalAncillaryOut;
            Decoder.LocalVideoOut videoOut = downstreamModules.FirstOrDefault(m => m is Decoder.LocalVideoOut) as Decoder.LocalVideoOut;

            // The new ancillary output takes the port index of the video output found downstream.
            // It is added only when the receiver has a direct output to connect it to.
            if (ancillaryOut == null && connect)
            {
                ancillaryOut = new Decoder.LocalAncillaryOut();
                ancillaryOut.PortIndex = videoOut.PortIndex;

                IModule netReceiverModule = (netReceiver as IOutModule).Out;
                if (netReceiverModule != null)
                {
                    Pipeline.Modules.Add(ancillaryOut);
                    Pipeline.Connect(netReceiverModule, ancillaryOut);
                }
            }

            // An enabled ancillary output mirrors the video output's action and forced mode. A
            // disabled one is set inactive rather than removed.
            if (connect && ancillaryOut != null)
            {
                ancillaryOut.Settings.UserAction = videoOut.Settings.UserAction;
                ancillaryOut.Settings.ForcedVideoOutMode = videoOut.Settings.ForcedVideoOutMode;
            }
            else if (ancillaryOut != null)
            {
                ancillaryOut.Settings.UserAction = UserAction.Stop;
            }
        }

        /// <summary>
        /// Updates the logo in use flag
        /// </summary>
        public void UpdateLogoInUseFlag()
        {
            // All flags are cleared first, so only logos selected by an enabled processor end up
            // marked as in use.
            if (this.LogoFiles.Count > 0)
            {
                foreach (var logo in this.LogoFiles)
                {
                    logo.IsInUse = false;
                }
                // look for all AV Processors
                var avProcessors = from module in this.pipeline.Modules
                                   where module is AVProcessor
                                   select module as AVProcessor;

                // checks if any logo is in use
                foreach (var processor in avProcessors)
                {
                    if (processor.Settings.EnableLogo && processor.Settings.SelectedLogo != null)
                    {
                        var usedLogo = this.logoFiles.FirstOrDefault(l=>l.LogoName.Equals(processor.Settings.SelectedLogo));
                        if (usedLogo != null)
                        {
                            usedLogo.IsInUse = true;
                        }
                    }
                }

                this.LogoInformationChanged?.Invoke();
            }
        }

        /// <summary>
        /// Gets an upstream Module ID of specified type T from the module ID
        /// </summary>
        /// <typeparam name="T">The type of module</typeparam>
        /// <param name="moduleID">Module ID to start checkin' upstream</param>
        /// <returns>Module guid if found, empty guid if not found</returns>
        public Guid GetUpstreamModuleOfType<T>(Guid moduleID)
        {
            // Follows single inputs recursively. With several inputs, it checks each direct input
            // before searching its ancestors. Returns Guid.Empty when nothing is found.
            var module = this.pipeline.Modules.FirstOrDefault(m => m.ModuleID == moduleID);
            var upstreamModule = (module as IInModule)?.In;
            var upstreamModules = (module as IInModules)?.Ins;

            if (upstreamModule != null && upstreamModules == null && upstreamModule is T)
            {
                return upstreamModule.ModuleID;
            }
            else if (upstreamModule != null && upstreamModules == null)
            {
                return GetUpstreamModuleOfType<T>(upstreamModule.ModuleID);
            }
            else if (upstreamModule == null && upstreamModules != null)
            {
                foreach (var um in upstreamModules)
                {
                    if (um is T)
                    {
                        return um.ModuleID;
                    }
                    var duplexUpstreamModule = GetUpstreamModuleOfType<T>(um.ModuleID);

                    if (duplexUpstreamModule != Guid.Empty)
                    {
                        return duplexUpstreamModule;
                    }
                }
                return Guid.Empty;
            }
            else
            {
                return Guid.Empty;
            }
        }

        public void NotifyModulePCMState(Guid moduleID, bool state)
        {
        if (AudioCapturePCMChanged != null)
            AudioCapturePCMChanged(moduleID, state);
        }
        #endregion

        #region Private methods
        private void ResetPassphrase(string key)
        {
            // The key is compared with the ModuleID in its default Guid string format. Keys
            // written in any other format never match, and the call then does nothing.
            var module = Pipeline.Modules.FirstOrDefault(m => m.ModuleID.ToString().Equals(key));
            var streamer = module as Streamer<SRTSettings>;

            if (streamer != null)
            {
                streamer.Settings.Passphrase = string.Empty;
            }
        }

        /// <summary>
        /// Adds the Talkback Out modules to the current pipeline. 
        /// </summary>
        /// <param name="rtspPort">The RTSP port on which the talkback stream can be accessed.</param>
        /// <param name="selectedLan">The LAN to be used for the streaming.</param>
        private void CreateTalkbackOutModules(Int32 rtspPort, NetworkInterfaceId selectedLan)
        {

            // Uses the same port index rule as CheckIfAnalogIsInUse, so both methods address the
            // same capture.
            var analogInPortIndex = VideoCaptures.Count;
            var analogCapture = pipeline.Modules.FirstOrDefault(m => (m is AnalogAudioCapture) && (m as AnalogAudioCapture).PortIndex == analogInPortIndex) as AnalogAudioCapture;
            if (analogCapture == null)
            {
                analogCapture = new AnalogAudioCapture();
                analogCapture.PortIndex = analogInPortIndex;
                analogCapture.Settings.UserAction = QUALETRO.Types.UserAction.Talkback;
                pipeline.Modules.Add(analogCapture);
            }
            else
            {
                analogCapture.Settings.UserAction = QUALETRO.Types.UserAction.Talkback;
                // The Outs are copied first, because Disconnect changes the list while it is being
                // walked. Existing processor sources are removed, and other outputs are only
                // detached.
                var analogCaptureOuts = analogCapture.Outs;
                List<IModule> existingTalkbackModules = new List<IModule>();
                if (analogCaptureOuts.Count > 0)
                {
                    existingTalkbackModules.AddRange(analogCaptureOuts);
                    foreach (var module in existingTalkbackModules)
                    {
                        pipeline.Disconnect(analogCapture, module);
                        if (module is AudioProcessorSource)
                        {
                            pipeline.DisconnectAndRemove(module);
                        }
                    }
                }
            }

            AudioProcessorSource talkbackProcSrc = new AudioProcessorSource();
            pipeline.Modules.Add(talkbackProcSrc);
            pipeline.Connect(analogCapture, talkbackProcSrc);

            var talkbackProc = new AVProcessor();
            // The talkback chain carries audio only, so the processor and encoder get a zero pixel
            // format and an audio-only content type at 64.
            talkbackProc.Settings.PixelFormat = 0;
            pipeline.Modules.Add(talkbackProc);
            pipeline.Connect(talkbackProcSrc, talkbackProc);

            Encoder talkbackEncoder = new Encoder();
            talkbackEncoder.Settings.ContentTypesUsed = AVCombination.V0;
            talkbackEncoder.Settings.Audio.Bitrate = 64;
            talkbackEncoder.Settings.Video.PixelFormat = 0;
            // Like other encoders created here, the encoder names itself as the master.
            talkbackEncoder.Settings.MasterEncoderModuleID = talkbackEncoder.ModuleID;
            pipeline.Modules.Add(talkbackEncoder);
            pipeline.Connect(talkbackProc, talkbackEncoder);

            var talkbackStreamer = new Streamer<TalkbackStreamSettings>();
            talkbackStreamer.Settings.PathSuffix = "S0";
            talkbackStreamer.Settings.RTSPPort = rtspPort;
            talkbackStreamer.Settings.NetworkInterface = selectedLan;
            talkbackStreamer.Settings.RoutingScheme = RoutingScheme.PortBased;
            pipeline.Modules.Add(talkbackStreamer);
            pipeline.Connect(talkbackEncoder, talkbackStreamer);

            settingsObserver.SettingsChanged();
        }

        /// <summary>
        /// Deletes all Talkback out related modules from the current pipeline.
        /// </summary>
        private void DeleteTalkbackOutModules()
        {
            var analogInPortIndex = VideoCaptures.Count;
            var analogCapture = pipeline.Modules.FirstOrDefault(m => (m is AnalogAudioCapture) && (m as AnalogAudioCapture).PortIndex == analogInPortIndex) as AnalogAudioCapture;
            // With no video captures, the analog capture exists only for talkback, so it is
            // removed along with everything downstream of it.
            if (analogInPortIndex == 0)
            {
                pipeline.DisconnectAndRemoveRecursively(analogCapture);
                // AnalogAudioCaptures builds a new list on every read, so clearing it does not
                // touch portInfos.
                AnalogAudioCaptures.Clear();
            }
            else
            {
                List<IModule> outs = new List<IModule>(analogCapture.Outs);
                if (outs.Count > 0)
                {
                    // The loop walks a copy of the outputs, because Disconnect shrinks the
                    // original list.
                    for (int i = 0; i < outs.Count; ++i)
                    {
                        IModule m = outs[i];
                        pipeline.Disconnect(analogCapture, m);
                        pipeline.DisconnectAndRemoveRecursively(m);
                    }
                }
            }

            settingsObserver.SettingsChanged();
        }

        /// <summary>
        /// Adds the Talkback In modules to the current pipeline.
        /// </summary>
        /// <param name="inputUrl">The inputURL to check in this method</param>
        private void CreateTalkbackInModules(String inputUrl, NetworkInterfaceId selectedLan)
        {
            // The headphone output is the AnalogAudioOutput whose port index equals the number of
            // local video outputs.
            var headphoneAudioOutput = pipeline.Modules.FirstOrDefault(m => (m is AnalogAudioOutput) && (m as AnalogAudioOutput).PortIndex == Outputs.Count) as AnalogAudioOutput;
            var talkbackReceiver = new Decoder.NetReceiver<Decoder.NetReceiverSettingsTalkback>();
            talkbackReceiver.Settings.URL = inputUrl;
            talkbackReceiver.Settings.NetworkInterface = selectedLan;
            pipeline.Modules.Add(talkbackReceiver);

            // Only one (new) Decoder for both video mirroring and Audio only talkback
            Decoder.AVDecoder decoder = new Decoder.AVDecoder();
            pipeline.Modules.Add(decoder);
            pipeline.Connect(talkbackReceiver, decoder);

            if (headphoneAudioOutput != null)
            {
                // Any audio source already feeding the headphone is replaced, so the output has a
                // single input.
                var existingAudioSource = headphoneAudioOutput.In as Decoder.AudioSource;
                if (existingAudioSource != null)
                {
                    pipeline.Disconnect(existingAudioSource.In, existingAudioSource);
                    pipeline.Disconnect(existingAudioSource, headphoneAudioOutput);
                    pipeline.Modules.Remove(existingAudioSource);
                }

                Decoder.AudioSource audioSource = new Decoder.AudioSource();
                pipeline.Modules.Add(audioSource);
                pipeline.Connect(decoder, audioSource);
                pipeline.Connect(audioSource, headphoneAudioOutput);
            }
            else
            {
                Decoder.AudioSource audioSource = new Decoder.AudioSource();
                pipeline.Modules.Add(audioSource);
                pipeline.Connect(decoder, audioSource);
                
                AnalogAudioOutput audioOutput = new AnalogAudioOutput();
                audioOutput.PortIndex = Outputs.Count; // headphone is after the HDMI outputs
                pipeline.Modules.Add(audioOutput);
                pipeline.Connect(audioSource, audioOutput);
            }

            settingsObserver.SettingsChanged();
        }

        /// <summary>
        /// Updates the current talkback receiver module with the new data.
        /// </summary>
        /// <param name="talkbackReceiver">The TalkbackReceiver module in the current pipeline</param>
        /// <param name="inputUrl">The inputURL to check in this method</param>
        private void UpdateTalkbackInModule(Decoder.NetReceiver<Decoder.NetReceiverSettingsTalkback> talkbackReceiver, String inputUrl, NetworkInterfaceId selectedLan)
        {
            talkbackReceiver.Settings.URL = inputUrl;
            talkbackReceiver.Settings.NetworkInterface = selectedLan;
        }

        /// <summary>
        /// Updates the current talkback streamer module with the new data.
        /// </summary>
        /// <param name="talkbackStreamer">The talkbackStreamer module in the current pipeline</param>
        /// <param name="rtspPort">The RTSP port number.</param>
        /// <param name="selectedLan">The LAN to be used for the streaming.</param>
        private void UpdateTalkbackOutModule(Streamer<TalkbackStreamSettings> talkbackStreamer, Int32 rtspPort, NetworkInterfaceId selectedLan)
        {
            talkbackStreamer.Settings.RTSPPort = rtspPort;
            talkbackStreamer.Settings.NetworkInterface = selectedLan;
        }

        /// <summary>
        /// Deletes all Talkback in related modules from the current pipeline.
        /// </summary>
        private void DeleteTalkbackInModules()
        {
            // Only the link into the headphone output is cut here. The modules upstream of it are
            // removed with the receiver below.
            var headphoneAudioOutput = pipeline.Modules.FirstOrDefault(m => (m is AnalogAudioOutput) && (m as AnalogAudioOutput).PortIndex == Outputs.Count) as AnalogAudioOutput;
            if (headphoneAudioOutput != null)
            {
                var upstreamModule = headphoneAudioOutput.In;
                if (upstreamModule != null)
                {
                    pipeline.Disconnect(upstreamModule, headphoneAudioOutput);
                }
            }

            // disconnect and remove all talkback receiver modules with everything downstream
            List<IModule> talkbackInModules = pipeline.Modules.FindAll(m => m is Decoder.NetReceiver<Decoder.NetReceiverSettingsTalkback>);

            foreach (var talkbackInModule in talkbackInModules)
            {
                pipeline.DisconnectAndRemoveRecursively(talkbackInModule);
            }

            settingsObserver.SettingsChanged();
        }

        /// <summary>
        /// Takes the new working copy by reference and derives the talkback flag from the modules
        /// present. The flag is not changed anywhere else on a settings reload.
        /// </summary>
        private void WorkingCopySettingsChanged(Settings settings)
        {
            pipeline = settingsObserver.PipelineSetting;
            if (GetModules(typeof(Streamer<TalkbackStreamSettings>)).Count > 0 || GetModules(typeof(Decoder.NetReceiver<Decoder.NetReceiverSettingsTalkback>)).Count > 0)
            {
                IsTalkbackEnabled = true;
            }
            else
            {
                IsTalkbackEnabled = false;
            }
        }

        private void PipelineChanged(Pipeline pipeline)
        {
            // Routes through the property, so the event and SettingsChanged fire only when the
            // family really differs.
            SelectedFramerateFamily = pipeline.FramerateFamily;
        }

        private void UpdateReferencePipeline(Result result, Context context)
        {
            // The reference pipeline is refreshed only after a successful apply. It is a deep
            // clone, so later edits to the working copy do not change it.
            if (context == null || result.IsSuccess == false)
            {
                return;
            }

            referencePipeline = context.Settings.Pipeline.DeepClone() as Pipeline;
        }

        /// <summary>
        /// Rebuilds the recorder destinations from the storage report. Every destination that a
        /// recorder in the pipeline points at is kept, even when its medium is no longer reported,
        /// so that recorder's path is never left without an entry.
        /// </summary>
        private void UpdateStorageInformation(StorageInformation[] storageInformations)
        {
            bool somethingHasChanged = false;

            Dictionary<String, HashSet<Guid>> recordings = new Dictionary<string, HashSet<Guid>>();
            // Iterate over the recorders, in order to create destinations for USB destinations that are no longer mounted
            var pipelineRecorders = Recorders;
            // Runs before the null check on storageInformations, so destinations referenced by
            // recorders are created even when no storage report exists yet.
            foreach(var recorderModuleWithConfigFile in pipelineRecorders)
            {
                var recorder = recorderModuleWithConfigFile;
                if (recorder.Settings.RecordingPath != null)
                {
                    // AddRecordingDestination returns the existing entry when the normalized path
                    // already exists, so several recorders that share one path end up under one
                    // Id.
                    var destination = AddRecordingDestination(recorder.Settings.RecordingPath, false);
                    if (recordings.ContainsKey(destination.Id))
                    {
                        recordings[destination.Id].Add(recorder.ModuleID);
                    }
                    else
                    {
                        recordings.Add(destination.Id, new HashSet<Guid> { recorder.ModuleID });
                    }
                }
            }

            // With no storage report, nothing is synchronized or removed and no change event
            // fires. Destinations added above still raised their own event.
            if (storageInformations == null)
            {
                return;
            }

            foreach (var storageInformation in storageInformations)
            {
                bool found = false;

                foreach (RecorderDestination rs in recorderDestinations)
                {
                    if (rs.Id == storageInformation.Id)
                    {
                        rs.Synchronize(storageInformation);
                        somethingHasChanged = true;
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    recorderDestinations.Add(new RecorderDestination(storageInformation));
                    somethingHasChanged = true;
                }
            }

            var newList = new List<RecorderDestination>();
            foreach (var value in recorderDestinations)
            {
                if (recordings.ContainsKey(value.Id))
                {
                    value.IsInUse = true;
                    bool hadToUpdateTimes = false;
                    // A destination vetoes ejection only if at least one of its recorders is
                    // currently recording. A recorder with no runtime information counts as not
                    // recording.
                    foreach (Guid e in recordings[value.Id])
                    {
                        RecorderInformation match = null;
                        informationObserver.RecorderInformation.TryGetValue(e, out match);
                        hadToUpdateTimes |= match?.IsRecording ?? false;
                    }
                    value.IsEjectionVetoed = hadToUpdateTimes;
                }
                else
                {
                    value.IsInUse = false;
                    value.IsEjectionVetoed = false;
                }

                // User-created network shares are never removal candidates. Every other
                // destination is one unless the report lists it and it is either a network share
                // or mounted.
                if (!value.UserCreated || value.Type != StorageType.Network)
                {
                    bool shouldBeRemoved = true;
                    foreach (StorageInformation storageInformation in storageInformations)
                    {
                        if (value.Id == storageInformation.Id)
                        {
                            if (value.Type == StorageType.Network || storageInformation.IsMounted)
                            {
                                shouldBeRemoved = false;
                                break;
                            }
                        }
                    }
                    if (shouldBeRemoved)
                    {
                        newList.Add(value);
                    }
                }
            }

            // A candidate still used by a recorder is kept but marked as not connected and
            // unejectable, so the recorder's destination does not disappear from the list.
            foreach (var shouldBeRemoved in newList)
            {
                if (shouldBeRemoved.IsInUse == false)
                {
                    recorderDestinations.Remove(shouldBeRemoved);
                    somethingHasChanged = true;
                }
                else
                {
                    //make it invisible
                    shouldBeRemoved.MarkAsNotConnected();
                    shouldBeRemoved.IsEjectionVetoed = true;
                }
            }

            if (somethingHasChanged)
            {
                RecorderDestinationsChanged?.Invoke();
            }
        }

        /// <summary>
        /// The Id is the path with backslashes turned into forward slashes and trimmed. For
        /// example, " \\nas\rec " becomes "//nas/rec", so both slash styles match the same entry.
        /// </summary>
        private RecorderDestination AddRecordingDestination(string destination, bool credentialsAreSet)
        {
            string id = destination.Replace("\\", "/").Trim();
            RecorderDestination match = recorderDestinations.FirstOrDefault(o => o.Id == id);
            if (match == null)
            {
                // The new destination is built from the raw path, not from the normalized Id.
                // Matching therefore relies on the destination deriving the same Id.
                match = new RecorderDestination(destination, credentialsAreSet);
                recorderDestinations.Add(match);
                RecorderDestinationsChanged?.Invoke();
            }
            return match;
        }

        private void UpdateLogoInformation(LogoInformation[] logoInformations)
        {
            SortedSet<LogoFile> receivedLogoFiles = new SortedSet<LogoFile>(new CompareLogo());
            foreach (var logoInformation in logoInformations)
            {
                LogoFile logoFile = new LogoFile(logoInformation.LogoPath, logoInformation.LogoName, logoInformation.LogoSize);
                receivedLogoFiles.Add(logoFile);
            }
            // The logo set is replaced, and in-use flags are recomputed, only when the sorted
            // contents differ.
            if (!LogoFiles.SequenceEqual(receivedLogoFiles))
            {
                logoFiles.Clear();
                logoFiles = receivedLogoFiles;
                UpdateLogoInUseFlag();
            }
        }

        #region Talkback
        /// <summary>
        /// Gets a value indicating whether a talkback pipeline is generated.
        /// </summary>
        public bool IsTalkbackEnabled
        {
            get
            {
                return isTalkbackEnabled;
            }
            private set
            {
                // TalkbackChanged fires only on an actual change.
                if (isTalkbackEnabled != value)
                {
                    isTalkbackEnabled = value;
                    TalkbackChanged?.Invoke();
                }
            }
        }
        #endregion

        #region AV Processor
        /// <summary>
        /// Gets the current working processing size.
        /// </summary>
        /// <param name="processor">The AV Processor</param>
        /// <returns>Working Size</returns>
        public Size GetProcessingSize(AVProcessor processor)
        {
            Size frameSize = processor.Settings.FrameSize;
            int vpsCount = processor.Ins.Where(m => m is VideoProcessorSource).Count();
            // Follows the live input's frame size only when the processor has exactly one video
            // source, the follow option is on, and the port has SDI information.
            if (vpsCount == 1 && processor.Settings.FollowSingleSourceSettings)
            {
                int portIndex = 0;
                VideoProcessorSource vps = processor.Ins.FirstOrDefault(c => c is VideoProcessorSource) as VideoProcessorSource;
                VideoCapture vc = vps.In as VideoCapture;

                portIndex = vc.PortIndex;

                if (portIndex < informationObserver.InputCount)
                {
                    SdiInputInformation sdiInfo = informationObserver.Information.InputsInformation[portIndex] as SdiInputInformation;
                    if (sdiInfo != null && sdiInfo.VideoParameters != null)
                    {
                        frameSize.Width = sdiInfo.VideoParameters.Mode.FrameSize.Width;
                        frameSize.Height = sdiInfo.VideoParameters.Mode.FrameSize.Height;
                    }
                }
            }

            return frameSize;
        }
        #endregion

        #region Transcoding
        /// <summary>
        /// Checks to see if a module is a transcoded/non-transcoded stream.
        /// </summary>
        /// <param name="moduleID">The module ID to check.</param>
        /// <returns>True for transcoding or netreceiver, false otherwise for source</returns>
        public bool ModuleIsTranscoding(Guid moduleID)
        {
            bool transcodingOutput = false;
            bool netReceiverOutput = false;

            // SRT streamers, or MPEG2-TS net receivers feeding a streamer, decide first. Then
            // MPEG2-TS streamers, or SRT net receivers feeding a streamer.
            transcodingOutput = TranscodingSRT.FirstOrDefault(m => m.ModuleID == moduleID) != null;

            if (!transcodingOutput)
            {
                var module = GetModuleByID(moduleID);
                if (module != null && Pipeline.IsANetReceiverModule(module))
                {
                    Decoder.NetReceiver<Decoder.NetReceiverSettingsMP2TS> receiverMpeg = module as Decoder.NetReceiver<Decoder.NetReceiverSettingsMP2TS>;
                    if (receiverMpeg != null && receiverMpeg.Out != null)
                    {
                        netReceiverOutput = Pipeline.IsAStreamerModule(receiverMpeg.Out);
                        return netReceiverOutput;    
                    }
                }
            }
            else
            {
                return transcodingOutput;
            }

            transcodingOutput = TranscodingTS.FirstOrDefault(m => m.ModuleID == moduleID) != null;

            if (!transcodingOutput)
            {
                var module = GetModuleByID(moduleID);
                if (module != null && Pipeline.IsANetReceiverModule(module))
                {
                    Decoder.NetReceiver<Decoder.NetReceiverSettingsSRT> receiverSRT = module as Decoder.NetReceiver<Decoder.NetReceiverSettingsSRT>;
                    if (receiverSRT != null && receiverSRT.Out != null)
                    {
                        netReceiverOutput = Pipeline.IsAStreamerModule(receiverSRT.Out);
                        return netReceiverOutput;
                    }
                }
            }
            else
            {
                return transcodingOutput;
            }

            return transcodingOutput;
        }

        /// <summary>
        /// Gets the framerate of a transcoding module, default if not available
        /// </summary>
        /// <param name="moduleID">the module id</param>
        /// <returns>a FrameRate structure as string</returns>
        public string GetTranscodingFrameRate(Guid moduleID)
        {
            if (informationObserver.StreamInformation.GetValueOrDefault(moduleID) is StreamInformation info)
            {
                return info.FrameRate.ToString();
            }
            return new FrameRate().ToString();
        }
        #endregion

        private IModule GetUpstreamProcessor(IModule module)
        {
            List<IModule> upstreamModules = new List<IModule>();
            GetUpstreamModules(module, upstreamModules);

            // Throws when the chain ends without an AV Processor, because index 0 of an empty list
            // is read.
            if (upstreamModules[0] is AVProcessor == false)
            {
                return GetUpstreamProcessor(upstreamModules[0]);
            }

            return upstreamModules[0];
        }

        #endregion

    }
}
