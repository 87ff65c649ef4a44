/*
 * Creates the output side of a pipeline: network streamers, recorders and analog audio outputs.
 * Each creator checks the module's type, may create a native XMSL module through the front-end
 * session handle, deep-clones the module into currentFunctionalPipeline.Modules and maps the
 * incoming module ID to that clone in currentModuleByNewModuleID. Every native handle is stored in
 * xmslInstanceDataByModuleID along with the audio and video the native module expects. Recorders
 * are built in two stages: the clone is added first, and the native file writer is created
 * separately, only once the recorder is started and fed from its input. Each batch method gathers
 * per-module results into one AggregateResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QUALETRO.Types;
using Encoder = QUALETRO.Types.Encoder;
using Nito.AsyncEx;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Collections.Concurrent;
using System.Xml.Linq;
using QUALETRO.Device.Remoting;
using QUALETRO.Device.Remoting.Types;

using Utilities.Device;
using Utilities.Internal.Shared;

namespace QUALETRO.Device
{
    internal partial class PipelineController
    {
        /// <summary>
        /// Overwrites the ref hostname with the interface's fully qualified domain name only when
        /// the stream source address is one of the two automatic keys and DNS finds an address of
        /// that family. In every other case, including a failed lookup, the caller's value is left
        /// unchanged.
        /// </summary>
        private void TryResolveStreamSourceHostname( IModule streamer,
                                                     ref string streamSourceHostname )
        {
            StreamingProtocolSettingsBase streamSettings = StreamingProtocolSettingsBase.GetStreamBaseSettings( streamer );
            string netInterfaceKey = streamSettings.StreamSourceAddress;
            // The FQDN is looked up for the configured network interface before the key is
            // checked, so it is computed even when no branch below uses it.
            string streamSourceHostName = this.unitIPAddress.GetFullyQualifiedDomainName( streamSettings.NetworkInterface );

            // The addresses found by the lookup are discarded; only whether the lookup succeeded
            // decides whether the name is adopted.
            if ( netInterfaceKey == StreamSourceAddressAutomatic.Ipv4 )
            {
                string[] hostName;
                if ( DnsHostLookupHelper.TryGetHostAddressesIPv4( streamSourceHostName, out hostName ) )
                {
                    streamSourceHostname = streamSourceHostName;
                }
            }
            else if ( netInterfaceKey == StreamSourceAddressAutomatic.Ipv6 )
            {
                string[] hostName;
                if ( DnsHostLookupHelper.TryGetHostAddressesIPv6( streamSourceHostName, out hostName ) )
                {
                    streamSourceHostname = streamSourceHostName;
                }
            }
        }

        /// <summary>
        /// Builds the native NetServer parameters in stages, and each stage runs only if the one
        /// before it succeeded. When the parameters are ready, a clone of the module is registered
        /// in the pipeline even if the native module could not be created. A handle is recorded
        /// only when native creation produced a nonzero one.
        /// </summary>
        private Result CreateThisStreamerModule( IModule module,
                                                 Dictionary<Guid, IModule> currentModuleByNewModuleID )
        {
            if ( module == null )
            {
                Log.Error( "passed-in module is null" );
                return new Result( ResultValue.NullParameter, "CreateThisStreamerModule" );
            }

            // Rejects any module that is not a streamer before any native structure is filled in.
            // Nothing is added to the pipeline on this path.
            if ( !Pipeline.IsAStreamerModule( module ) )
            {
                string err = string.Format( "{0} #{1} is NOT derived from the Streamer class. Module not created!",
                                            module.GetType().Name,
                                            module.ModuleID );
                Log.Error( err );
                return new Result( ResultValue.InvalidParameters, "CreateThisStreamerModule", err );
            }

            NativeMethods.Xmsl_NetServerParam netServerParams = new NativeMethods.Xmsl_NetServerParam();

            // The module is passed as IInModule. If the cast fails, the converter receives null
            // and its result decides whether setup goes on.
            Result result = ConvertStreamerParameters( module as IInModule,
                                                       ref netServerParams );

            if ( result.IsSuccess )
            {
                // Reached only after a successful parameter conversion. Either failure skips the
                // whole creation block, so no clone or handle is registered.
                result = SetupNetServerNetChannelForStream( module,
                                                            ref netServerParams );
            }

            if ( result.IsSuccess )
            {
                string streamSourceHostname;
                // isGo decides whether the native module is created. The resolved hostname is
                // copied into the parameters in both cases, and the HLS folder path below is built
                // from it.
                bool isGo = TryResolveStreamSourceAddress( module, out streamSourceHostname );

                netServerParams.m_szNetInterface = streamSourceHostname;

                this.AddStreamInformation( module );

                UInt64 newXmslInstanceHandle = 0;

                // When isGo is false, no native call is made and newXmslInstanceHandle stays 0.
                // The clone is still added, but no instance data is recorded for it.
                if ( isGo )
                {
                    LowLevelReturnCode llrc = NativeMethods.Xmsl_CreateModule( this.lowLevelFrontEnd.SessionHandle,
                                                                               ref netServerParams,
                                                                               out newXmslInstanceHandle );

                    // Extended parameters are applied only after the base module exists, because
                    // they need its handle.
                    if ( llrc == LowLevelReturnCode.Ok )
                    {
                        string ExtraParamsSet = "none";

                        // Multicast-only mode is requested only for an RTSP streamer whose
                        // settings ask for exclusive multicast and whose routing scheme is
                        // Multicast. Any other combination leaves ExtraParamsSet as "none".
                        Streamer<RTSPSettings> rtspStreamer = module as Streamer<RTSPSettings>;
                        if ( rtspStreamer != null &&
                             rtspStreamer.Settings.IsMulticastExclusive == true &&
                             rtspStreamer.Settings.RoutingScheme == RoutingScheme.Multicast )
                        {
                            NativeMethods.Xmsl_NetServerParamExTyped param = new NativeMethods.Xmsl_NetServerParamExTyped
                                                                                                {
                                                                                                    m_eType = NativeMethods.Xmsl_ModuleType.Dst_NetServer,
                                                                                                    m_oNetServerParamEx = new NativeMethods.Xmsl_NetServerParamEx()
                                                                                                                                  {
                                                                                                                                      m_uiActiveParams = NativeMethods.NetServerExActiveParams.m_bMulticastOnly
                                                                                                                                  }
                                                                                                };

                            // llrc is overwritten with this call's return code. The result built
                            // after logging therefore reflects the extended-parameter call, not
                            // Xmsl_CreateModule.
                            llrc = NativeMethods.Xmsl_SetModuleParamEx( newXmslInstanceHandle, ref param );
                            Log.Debug( String.Format( "{0} returned {1}",
                                                      nameof( NativeMethods.Xmsl_SetModuleParamEx ),
                                                      llrc ) );

                            // The text of the extended parameters is kept only so that the success
                            // message can report it.
                            ExtraParamsSet = param.ToString();

                        }

                        // Every HLS streamer gets a master name and a segment folder. For example,
                        // an interface name of unit1 gives a folder of
                        // /var/run/apache2/unit1/live.
                        Streamer<HLSSettings> hlsStreamer = module as Streamer<HLSSettings>;
                        if ( hlsStreamer != null )
                        {
                            NativeMethods.Xmsl_NetServerParamExTyped param = new NativeMethods.Xmsl_NetServerParamExTyped
                            {
                                m_eType = NativeMethods.Xmsl_ModuleType.Dst_NetServer,
                                m_oNetServerParamEx = new NativeMethods.Xmsl_NetServerParamEx()
                                {
                                    m_uiActiveParams = NativeMethods.NetServerExActiveParams.m_bHlsFolder | NativeMethods.NetServerExActiveParams.m_bHlsMaster,
                                    m_szHlsMaster = hlsStreamer.Settings.HlsMaster,
                                    m_szHlsFolder = System.IO.Path.Combine("/var/run/apache2/", netServerParams.m_szNetInterface, "live")
                                }
                            };

                            // As in the RTSP branch, this return code replaces llrc and becomes
                            // the code of the returned LowLevelResult.
                            llrc = NativeMethods.Xmsl_SetModuleParamEx( newXmslInstanceHandle, ref param );
                            Log.Debug( String.Format( "{0} returned {1}",
                                                      nameof( NativeMethods.Xmsl_SetModuleParamEx ),
                                                      llrc ) );

                            ExtraParamsSet = param.ToString();

                        }

                        string msg = string.Format(
                                                        "Xmsl_CreateModule() succeeded in creating XMSL NetServer module {0} for pipeline processor module {1} using parameters {2} and extended parameters {3}",
                                                        newXmslInstanceHandle,
                                                        module.ModuleID,
                                                        netServerParams,
                                                        ExtraParamsSet );
                        Log.Info( msg );

                        // The result is built from the latest llrc. A failed extended-parameter
                        // call therefore surfaces here, even though the handle is nonzero and will
                        // still be registered.
                        result = new LowLevelResult( llrc, "CreateThisStreamerModule", msg );
                    }
                    else
                    {
                        string err = string.Format(
                                                    "Xmsl_CreateModule() failed to create network server module with return code {0} using params:\r\n{1}",
                                                    llrc,
                                                    netServerParams );
                        Log.Error( err );
                        result = new LowLevelResult( llrc, "CreateThisStreamerModule", err );
                    }
                }
                else
                {
                    // An unavailable interface does not end the method early: the clone is still
                    // added and mapped, and ResourceUnavailable is returned.
                    string msg = string.Format( "The selected network interface for module {0} #{1} is unavailable. Module not created!",
                                                module.GetType().Name,
                                                module.ModuleID );
                    Log.Warn( msg );
                    result = new Result( ResultValue.ResourceUnavailable, "CreateThisStreamerModule", msg );
                }

                // The clone, not the caller's module, is what goes into the functional pipeline.
                // The mapping is keyed by the incoming module's ID so that callers can find the
                // clone later.
                IInModule newModule = module.DeepClone() as IInModule;
                this.currentFunctionalPipeline.Modules.Add( newModule );
                currentModuleByNewModuleID[module.ModuleID] = newModule;

                // A handle of 0 means no native module exists, either because creation was skipped
                // or because it failed. In that case nothing is recorded.
                if ( newXmslInstanceHandle != 0 )
                {
                    this.xmslInstanceDataByModuleID.Add( newModule.ModuleID,
                                                         new XmslModuleData()
                                                                  {
                                                                      Handle = newXmslInstanceHandle,
                                                                      ExpectsAudio = netServerParams.m_bEnableAudio,
                                                                      ExpectsVideo = netServerParams.m_bEnableVideo,
                                                                      FrameSize = NativeConverters.ToManaged( netServerParams.m_oFrameSize ),
                                                                      PixelFormat = NativeConverters.ToManaged( netServerParams.m_oPixFmt ),
                                                                      NetChannelPort = netServerParams.m_uiNetChannelPort
                                                                  } );

                }

            }

            return result;
        }


        /// <summary>
        /// Sends each Recorder to CreateThisRecorderModule and records an InvalidParameters result
        /// for any other type, so one wrong entry does not stop the rest. When every result
        /// succeeds, a single Success aggregate is returned; otherwise the aggregate carries all
        /// the per-module results.
        /// </summary>
        private AggregateResult CreateRecorderModules( IEnumerable<IModule> modules,
                                                       Dictionary<Guid, IModule> currentModuleByNewModuleID )
        {
            List<Result> results = new List<Result>();
            foreach ( IModule module in modules )
            {
                Recorder recorderModule = module as Recorder;
                if ( recorderModule != null )
                {
                    results.Add( this.CreateThisRecorderModule( recorderModule, currentModuleByNewModuleID ) );
                }
                else
                {
                    string err = string.Format( "{0} #{1} found in module list supposed to contain only Recorder modules!",
                                                module.GetType().Name,
                                                module.ModuleID );
                    Log.Error( err );
                    results.Add( new Result( ResultValue.InvalidParameters, "CreateRecorderModules", err ) );
                }
            }
            if ( AggregateResult.AreAllSuccess( results ) )
            {
                return new AggregateResult( ResultValue.Success, "CreateRecorderModules" );
            }
            else
            {
                return new AggregateResult( results );
            }
        }

        /// <summary>
        /// Only registers the recorder in the managed pipeline; no native module is created here.
        /// The native file writer comes later, from CreateThisXMSLRecorderModuleIfNeeded.
        /// </summary>
        private Result CreateThisRecorderModule( Recorder module,
                                                 Dictionary<Guid, IModule> currentModuleByNewModuleID )
        {
            if ( module == null )
            {
                Log.Error( "passed-in module is null" );
                return new Result( ResultValue.NullParameter, "CreateThisRecorderModule" );
            }

            // When recording is disabled, the module is neither cloned nor mapped, and
            // SuccessNoChange is returned. The message is placed in the result without being
            // logged.
            if ( this.disableRecording )
            {
                string msg = string.Format( "Xmsl_CreateModule() bypassed because recording is disabled ({0} {1})",
                                            module.GetType().Name,
                                            module.ModuleID );
                return new Result( ResultValue.SuccessNoChange, "CreateThisRecorderModule", msg );
            }

            // The clone is keyed by the incoming module's ID in currentModuleByNewModuleID,
            // matching how the other output creators map their modules.
            Recorder newModule = module.DeepClone() as Recorder;
            this.currentFunctionalPipeline.Modules.Add( newModule );
            currentModuleByNewModuleID[module.ModuleID] = newModule;

            return new Result( ResultValue.Success, "CreateThisRecorderModule" );
        }


        /// <summary>
        /// Same aggregation pattern as CreateRecorderModules, but for native file writers.
        /// Non-Recorder entries become InvalidParameters results.
        /// </summary>
        private AggregateResult CreateXMSLRecorderModulesIfNeeded( IEnumerable<IModule> recodersModules )
        {
            List<Result> results = new List<Result>();

            foreach ( IModule recorderModule in recodersModules )
            {
                Recorder recorder = recorderModule as Recorder;
                if ( recorder != null )
                {
                    results.Add( this.CreateThisXMSLRecorderModuleIfNeeded( recorder ) );
                }
                else
                {
                    string err = string.Format( "Passed-in module is a {0} - expected a Recorder", recorderModule.GetType().Name );
                    Log.Error( err );
                    results.Add( new Result( ResultValue.InvalidParameters, "CreateXMSLRecorderModulesIfNeeded", err ) );
                }
            }

            // An empty input list produces one SuccessNoChange result, so the aggregate is judged
            // on at least one result.
            if (results.Count == 0)
            {
                results.Add(new Result(ResultValue.SuccessNoChange, "CreateXMSLRecorderModulesIfNeeded"));
            }

            if ( AggregateResult.AreAllSuccess( results ) )
            {
                return new AggregateResult( ResultValue.Success, "CreateXMSLRecorderModulesIfNeeded" );
            }
            else
            {
                return new AggregateResult( results );
            }
        }

        /// <summary>
        /// Creates the native writer only when the user action is Start and no instance data exists
        /// yet for this module ID. This keeps one native file writer per recorder; in every other
        /// case SuccessNoChange is returned.
        /// </summary>
        private Result CreateThisXMSLRecorderModuleIfNeeded( Recorder recorderModule )
        {
            if (recorderModule.Settings.UserAction == UserAction.Start &&
                !this.xmslInstanceDataByModuleID.ContainsKey(recorderModule.ModuleID))
            {
                return this.CreateThisXMSLRecorderModule( recorderModule );
            }

            return new Result( ResultValue.SuccessNoChange, "CreateThisXMSLRecorderModuleIfNeeded" );
        }

        /// <summary>
        /// Creates the native file writer for a recorder in a fixed order. It reads the stream
        /// format from the upstream chain, sets the audio and video flags, resolves and (for
        /// network shares) mounts the recording path, checks the drive, and then calls
        /// Xmsl_CreateModule. Every failure after a successful mount unmounts the share and removes
        /// its token before returning.
        /// </summary>
        private Result CreateThisXMSLRecorderModule( Recorder recorderModule )
        {
            // When the recorder is not fed at its input, nothing is created and SuccessNoChange is
            // returned.
            if ( IsRecorderFedAtInput( recorderModule ) )
            {
                // The recorder's direct input must be an Encoder, because the Encoder's content
                // types decide the audio and video flags.
                Encoder encoder = recorderModule.In as Encoder;
                if ( encoder == null )
                {
                    string err = "recorderModule's upstream Encoder is missing! Unable to obtain the A/V setting for the FileWriter";
                    Log.Error( err );
                    return new Result( ResultValue.InvalidParameters, "CreateThisXMSLRecorderModule", err );
                }

                PixelFormat pix;
                Size siz;
                FrameRate rateFromEncoder;

                // Frame size and pixel format come from the encoder and the modules above it. If
                // this fails, the block below is skipped and the failing result is returned as it
                // is.
                Result result = this.GetStreamSettingsFromEncoderAndUp( recorderModule,
                                                                        out pix,
                                                                        out siz,
                                                                        out rateFromEncoder );

                if ( result.IsSuccess )
                {
                    // Do the internal setup stuff for the native parms structure
                    NativeMethods.Xmsl_WriteFileParam param = NativeConverters.ToNative( recorderModule.Settings,
                                                                                         siz,
                                                                                         pix );

                    // bA and bV start false. UpdateModuleAudioVideoUsage sets them from the
                    // encoder's content types, and on failure its result is returned before any
                    // path is touched.
                    bool bA = false;
                    bool bV = false;
                    result = this.UpdateModuleAudioVideoUsage( recorderModule,
                                                               encoder.Settings.ContentTypesUsed,
                                                               ref bA,
                                                               ref bV );
                    if ( result.IsSuccess )
                    {
                        // The |= keeps the flag bits already set by ToNative. For example, with bA
                        // true and bV false, only m_bEnableAudio is added.
                        param.m_oFlags |= (bA ? NativeMethods.WriteFileParamFlags.m_bEnableAudio : 0) | (bV ? NativeMethods.WriteFileParamFlags.m_bEnableVideo : 0);
                    }
                    else
                    {
                        return result;
                    }

                    // Fixed minimum that the recording drive's AvailableFreeSpace must reach. The
                    // comparison below is strictly less-than, so a drive reporting exactly this
                    // value passes.
                    ulong availableFreeSpaceForXMinutesRecordingNeeded = 18750000;

                    string recordingPath = string.Empty;
                    // int.MinValue means "no share mounted". Every later cleanup step checks for
                    // it before unmounting.
                    int recorderNetworkShareToken = int.MinValue;

                    if ( RecorderNetworkShare.IsNetworkRecordingPath( recorderModule.Settings.RecordingPath ) )
                    {
                        Tuple<Result, int> mountResult = this.recorderNetworkShare.Mount( recorderModule.Settings.RecordingPath );
                        // Mount returns its result and a token together. Only the token is checked
                        // for success; the result value is read only when the token is the
                        // sentinel.
                        recorderNetworkShareToken = mountResult.Item2;
                        
                        if ( mountResult.Item2 != int.MinValue )
                        {
                            Log.Debug( $"[Recorder] Added network token for path= {recorderModule.Settings.RecordingPath} ModuleId = {recorderModule.ModuleID}" );
                            // The token is stored against the module ID so that the mount can be
                            // found again once this method has returned.
                            this.recoderIdsNetworkShareToken.Add( recorderModule.ModuleID, mountResult.Item2 );
                            recordingPath = this.recorderNetworkShare.GetLocalRecordingPath( recorderModule.Settings.RecordingPath );
                        }
                        else
                        {
                            string err = "Xmsl_CreateModule() not called because an unexpected reason caused the recorder network share to be unreachable.";
                            // The default message covers any result value that has no case below.
                            switch ( mountResult.Item1.Value )
                            {
                                // No share available is logged as a warning and reported as
                                // OperationInvalid, not with the mount's own value.
                                case ResultValue.ResourceUnavailable:
                                    err = "Xmsl_CreateModule() not called because there is no network share available.";
                                    Log.Warn( err );
                                    return new Result( ResultValue.OperationInvalid, "CreateThisXMSLRecorderModule", err );

                                // The remaining listed cases only change the message. They and the
                                // default case return the mount's own result value.
                                case ResultValue.NetworkShareInvalidOrUnreachable:
                                    err = "Xmsl_CreateModule() not called because the recording network share is invalid or unreachable.";
                                    break;
                                case ResultValue.RecorderAuthenticationPermissionDenied:
                                    err = "Xmsl_CreateModule() not called because writing to the recording network share is not permitted.";
                                    break;
                                case ResultValue.RecorderOperationFailed:
                                    err = "Xmsl_CreateModule() not called because accessing to recorder network share has failed.";
                                    break;
                            }
                            Log.Error( err );
                            Log.Debug( $"[Recorder] {err}" );
                            return new Result( mountResult.Item1.Value, "CreateThisXMSLRecorderModule", err );
                        }
                    }
                    else
                    {
                        // A local recording path is resolved from a storage ID. A null or blank
                        // path ends the method with ResourceUnavailable; no mount exists to undo
                        // on this path.
                        recordingPath = this.externalStorage.GetLocalPathFromId( recorderModule.Settings.RecordingPath );
                        if ( string.IsNullOrWhiteSpace( recordingPath ) )
                        {
                            string err = "Xmsl_CreateModule() not called because the recording path is invalid.";
                            Log.Debug( $"[Recorder] {err} this.externalStorage.GetLocalPathFromId for {recorderModule.Settings.RecordingPath} is null" );
                            return new Result( ResultValue.ResourceUnavailable, "CreateThisXMSLRecorderModule", err );
                        }
                    }

                    DriveUtils.DriveInformation driveInfo;
                    // A drive-information call that fails or times out is treated as a failure. A
                    // share mounted above is released before returning.
                    if ( !DriveUtils.GetDriveInfo( recordingPath,
                                                   out driveInfo,
                                                   DriveUtils.GetDriveInfoDefaultTimeout ) )
                    {
                        if ( recorderNetworkShareToken != int.MinValue )
                        {
                            this.recoderIdsNetworkShareToken.Remove( recorderModule.ModuleID );
                            this.recorderNetworkShare.Unmount( recorderNetworkShareToken );
                        }
                        return new LowLevelResult( LowLevelReturnCode.Fail,
                                                   "CreateThisXMSLRecorderModule",
                                                   $"Unable to retrieve drive information from path {recordingPath}" );
                    }

                    // Too little free space shows "Disk full" on the unit's LCD through the same
                    // session handle, and releases any share mounted above.
                    if ( driveInfo.AvailableFreeSpace < availableFreeSpaceForXMinutesRecordingNeeded )
                    {
                        LCDDisplayer.ForceTextToLCD( this.lowLevelFrontEnd.SessionHandle, "Error on recorder", "Disk full" );
                        if ( recorderNetworkShareToken != int.MinValue )
                        {
                            this.recoderIdsNetworkShareToken.Remove( recorderModule.ModuleID );
                            this.recorderNetworkShare.Unmount( recorderNetworkShareToken );
                        }
                        return new LowLevelResult( LowLevelReturnCode.FailNotEnoughMemory,
                                                   "CreateThisXMSLRecorderModule",
                                                   "Xmsl_CreateModule() not called because the storage does not have enough space to record." );
                    }

                    // The directory is set last, after the path has passed both the
                    // drive-information and free-space checks.
                    param.m_szDir = recordingPath;

                    UInt64 xmslInstanceHandle;
                    LowLevelReturnCode llrc = NativeMethods.Xmsl_CreateModule( this.lowLevelFrontEnd.SessionHandle,
                                                                               ref param,
                                                                               out xmslInstanceHandle );

                    Log.Debug( $"[Recorder] fileWriter\n\t{param}" );

                    // On success, the share token stays recorded against the module ID, and the
                    // instance data takes its audio and video expectations from the final flag
                    // bits.
                    if ( llrc == LowLevelReturnCode.Ok )
                    {
                        this.xmslInstanceDataByModuleID.Add( recorderModule.ModuleID,
                                                             new XmslModuleData()
                                                             {
                                                                 Handle = xmslInstanceHandle,
                                                                 FrameSize = siz,
                                                                 PixelFormat = pix,
                                                                 ExpectsAudio =
                                                                     (param.m_oFlags &
                                                                      NativeMethods.WriteFileParamFlags
                                                                                   .m_bEnableAudio) != 0,
                                                                 ExpectsVideo =
                                                                     (param.m_oFlags &
                                                                      NativeMethods.WriteFileParamFlags
                                                                                   .m_bEnableVideo) != 0
                                                             } );
                        string msg = string.Format( "Xmsl_CreateModule() succeeded in creating XMSL Recorder module {0} for pipeline module #{1} using parameters {2}",
                                                    xmslInstanceHandle,
                                                    recorderModule.ModuleID,
                                                    recorderModule.Settings );
                        Log.Info( msg );
                        Log.Debug( $"[Recorder] !!!!!!!!!!!!! C R E A T E !!!!!!!!!!!!!!!!!!!!!!!!\n\t {msg}" );

                        result = new Result( ResultValue.Success, "CreateThisXMSLRecorderModule", msg );
                    }
                    else
                    {
                        string err = string.Format( "Xmsl_CreateModule() failed to create file writer module with return code {0} using parameters [{1}]",
                                                    llrc,
                                                    param );

                        Log.Debug( err );

                        // A failed native creation releases the share too, so a mounted share is
                        // kept only while a file writer exists for it.
                        if ( recorderNetworkShareToken != int.MinValue )
                        {
                            this.recoderIdsNetworkShareToken.Remove( recorderModule.ModuleID );
                            this.recorderNetworkShare.Unmount( recorderNetworkShareToken );
                        }

                        Log.Error( err );
                        result = new LowLevelResult( llrc, "CreateThisXMSLRecorderModule", err );
                    }
                }
                // Reaches here with the encoder-chain failure or with the result of the native
                // creation.
                return result;
            }

            Log.Debug("[Recorder] Xmsl_CreateModule() not called because there is no active capture upstream of the recorder. Either captures are stopped or have no signal.");
            return new Result( ResultValue.SuccessNoChange, "CreateThisXMSLRecorderModule", "Xmsl_CreateModule() not called because there is no active capture upstream of the recorder. Either captures are stopped or have no signal.");
        }

        /// <summary>
        /// Same aggregation pattern as CreateRecorderModules: AnalogAudioOutput entries are created
        /// one by one, and anything else becomes an InvalidParameters result.
        /// </summary>
        private AggregateResult CreateAnalogAudioOutputModules(IEnumerable<IModule> modules, Dictionary<Guid, IModule> currentModuleByNewModuleID)
        {
            List<Result> results = new List<Result>();
            foreach (IModule module in modules)
            {
                if (module is AnalogAudioOutput)
                {
                    results.Add(this.CreateThisAnalogAudioOutputModule(module, currentModuleByNewModuleID));
                }
                else
                {
                    string err = string.Format("{0} #{1} found in module list supposed to contain only Analog Audio Output modules!",
                                                module.GetType().Name,
                                                module.ModuleID);
                    Log.Error(err);
                    results.Add(new Result(ResultValue.InvalidParameters, "CreateAnalogAudioOutputModules", err));
                }
            }
            if (AggregateResult.AreAllSuccess(results))
            {
                return new AggregateResult(ResultValue.Success, "CreateAnalogAudioOutputModules");
            }
            else
            {
                return new AggregateResult(results);
            }
        }

        /// <summary>
        /// Creates a native audio playback module only when audio is enabled on the device. llrc
        /// starts as Ok, so with audio disabled the module is still cloned and mapped, but no
        /// handle is recorded.
        /// </summary>
        private Result CreateThisAnalogAudioOutputModule(IModule module, Dictionary<Guid, IModule> currentModuleByNewModuleID)
        {
            if (module == null)
            {
                Log.Error("passed-in module is null");
                return new Result(ResultValue.NullParameter, "CreateThisAnalogAudioOutputModule");
            }

            if (!(module is AnalogAudioOutput))
            {
                string err = string.Format("{0} #{1} is NOT an analog audio output module. Module not created!",
                                            module.GetType().Name,
                                            module.ModuleID);
                Log.Error(err);
                return new Result(ResultValue.InvalidParameters, "CreateThisAnalogAudioOutputModule", err);
            }

            // Only the module type and the output port index are set; every other field keeps the
            // default of a new structure.
            NativeMethods.Xmsl_AudioPlaybackParam apparams = new NativeMethods.Xmsl_AudioPlaybackParam();

            apparams.m_oParamHdr.m_eType = NativeMethods.Xmsl_ModuleType.Dst_AudioPlayback;
            apparams.m_uiPortIndex = (uint)((AnalogAudioOutput)module).PortIndex;

            UInt64 newXmslInstanceHandle = 0;
            Result result;
            string msg = string.Empty;
            LowLevelReturnCode llrc = LowLevelReturnCode.Ok;

            // With audio disabled, msg is filled but not logged, and the returned result carries
            // "Audio is disabled" instead.
            if (isAudioEnabledOnDevice)
            {
                llrc = NativeMethods.Xmsl_CreateModule(this.lowLevelFrontEnd.SessionHandle,
                                                                        ref apparams,
                                                                        out newXmslInstanceHandle);
                if (llrc == LowLevelReturnCode.Ok)
                {
                    msg = string.Format("Xmsl_CreateModule() succeeded in creating XMSL AudioPlayback module {0} for pipeline processor module {1} using parameters {2}",
                                        newXmslInstanceHandle,
                                        module.ModuleID,
                                        apparams);
                    Log.Info(msg);
                }
            }
            else
            {
                msg = string.Format("Xmsl_CreateModule() bypassed because audio is disabled (pipeline processor module {0} using parameters {1})",
                                   module.ModuleID,
                                   apparams);
            }

            // llrc can differ from Ok only when the native call was made and failed. In that case
            // no clone is added to the pipeline.
            if (llrc == LowLevelReturnCode.Ok)
            {
                IInModule newModule = module.DeepClone() as IInModule;
                this.currentFunctionalPipeline.Modules.Add(newModule);
                currentModuleByNewModuleID[module.ModuleID] = newModule;
                if (isAudioEnabledOnDevice)
                {
                    // A playback module is recorded as expecting audio only.
                    this.xmslInstanceDataByModuleID.Add(newModule.ModuleID,
                                                         new XmslModuleData()
                                                         {
                                                                  Handle = newXmslInstanceHandle,
                                                                  ExpectsAudio = true,
                                                                  ExpectsVideo = false
                                                         });
                    result = new LowLevelResult(llrc, "CreateThisAnalogAudioOutputModule", msg);
                }
                else
                {
                    result = new Result(ResultValue.SuccessNoChange, "CreateThisAnalogAudioOutputModule", "Audio is disabled");
                }
             }
            else
            {
                // A failed native creation is logged as an error and returned as a LowLevelResult
                // with the native return code.
                msg = string.Format("Xmsl_CreateModule() failed to create network server module with return code {0} using params:\r\n{1}",
                                            llrc,
                                            apparams);
                Log.Error(msg);
                result = new LowLevelResult(llrc, "CreateThisAnalogAudioOutputModule", msg);
            }

            return result;
        }
    }
}
