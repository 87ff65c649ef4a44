/*
 * Serves REST endpoints that list, add, replace and delete network input streams, and read their
 * SRT statistics; each stream is held as a streamer module in the device's settings pipeline.
 * Every request handler first turns away the 8-bit encoder subsystem, and the 10-bit encoder
 * subsystem in its default pin setup. It then loads settings according to the request's
 * PendingChanges flag: the temporary settings, or a DeepClone of the current settings. Read
 * handlers turn matching pipeline modules into response DTOs and REST links. Write handlers edit
 * the pipeline, then either store it with UpdateTempSettings or push it to the remote device
 * through ApplyNewSettings, whose AggregateResult each caller maps to an HTTP status.
 */
using log4net;
using Utilities.Device;

using QUALETRO.Types;
using QUALETRO.WebServiceModel;
using QUALETRO.Device.Remoting.Utils;
using ServiceStack;
using System.Net;
using System.Linq;
using QUALETRO.Types.Decoder;
using Context = QUALETRO.Types.Context;

namespace QUALETRO.Device.ServiceInterface
{
    /// <summary>
    /// ClientCanSwapTemplates is the ServiceStack attribute that lets a client choose the HTML view
    /// or template for each request. The DefaultView attribute on each Get handler names the view
    /// used when the client does not choose one.
    /// </summary>
    [ClientCanSwapTemplates]
    public class InputStreamServices : Service
    {
        /// <summary>
        /// A single static logger serves all instances of this service. Each handler logs the
        /// request on entry and logs the HTTP status and Result details on every exit path. When
        /// the status code of a branch changes, its log line has to change with it, or the log
        /// reports the old status.
        /// </summary>
        private static readonly Log4netExt Log = new Log4netExt(LogManager.GetLogger(typeof(InputStreamServices)));

        /// <summary>
        /// Lists every unconnected input streamer of the five supported settings types (SRT,
        /// MPEG2TS, RTSP, RTP and HLS) across all protocols. This is the only handler here that
        /// includes HLS streamers; the protocol-specific handlers below cover four protocols and
        /// have no HLS counterpart.
        /// </summary>
        [DefaultView("InputStreamResponse")]
        public object Get(GetInputStreamsRequest request)
        {
            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] - {request.GetType().Name} performed");
            GetInputStreamsResponse response = new GetInputStreamsResponse();
            Context ctx = new Context();
            // Only SubsystemID and PinIndex are read from this copy of the device information.
            // BootMark and InfoMark are passed to the lookup unchanged.
            var information = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out long bootedInformationCount).DeepClone() as Information;

            // This is the subsystem gate. The 8-bit encoder is always refused. The 10-bit encoder
            // is refused only when its PinIndex is PinSetupDefault, so a 10-bit unit in any other
            // pin setup passes through to the listing. A refused request gets OperationInvalid
            // with 400, and no settings are loaded.
            if (((information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder10Bit) && (information.PinIndex == PinIndex.PinSetupDefault)) || (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder8Bit))
            {
                response.Result = new AggregateResult(ResultValue.OperationInvalid, "GetInputStreamsRequest", "API Not supported on an encoder 8bits or 10bits device.");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  { response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "API Not supported on an encoder 8bits or 10bits device."
                };
            }

            // PendingChanges selects the temporary settings, which a client may have staged
            // through the write handlers but not yet applied. For this read-only handler the
            // choice decides only which pipeline gets listed.
            if (request.PendingChanges)
            {
                ctx.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                // The current settings are read through GetSettings and then deep-cloned.
                // UnfreezeFromSerialization and any later edits therefore act on the clone and
                // never on the instance returned by the helper.
                ctx.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out long bootedSettingsCount).DeepClone() as Settings;
            }

            var pipeline = ctx.Settings.Pipeline;
            // The pipeline is unfrozen before its Modules are queried, as in the other Get, Delete
            // and Put handlers.
            pipeline.UnfreezeFromSerialization();

            // A module is kept when it is one of the five Streamer generic types and its In is
            // null. The && short-circuits, so the IInModule cast is only evaluated for those
            // streamer types. For example, a Streamer<SRTSettings> whose In is set is left out of
            // the list.
            var mods = pipeline.Modules.Where(m => (m is Streamer<SRTSettings> || m is Streamer<MPEG2TSSettings> || m is Streamer<RTSPSettings> || m is Streamer<RTPSettings> || m is Streamer<HLSSettings>) && (m as IInModule).In == null);
            foreach (var mod in mods)
            {
                Streamers streamer = new Streamers();
                streamer.StreamerGUID = mod.ModuleID;
                // The base settings come from the module itself, and Protocol below is copied from
                // them, so the listed protocol reflects the settings and not the generic type
                // checked in the filter.
                streamer.StreamerBaseInfo = StreamingProtocolSettingsBase.GetStreamBaseSettings(mod);
                streamer.Protocol = streamer.StreamerBaseInfo.Protocol;
                response.InputStreams.Add(streamer);
                // The protocol name is lowercased for the URL. For example, SRT gives "/api/" +
                // Version + "/inputStreams/srt/" + ModuleID. The protocol-specific handlers below
                // build their links with "rtsp", "SRT", "MPEG2TS" and "RTP" as written there.
                var protocol = streamer.StreamerBaseInfo?.Protocol.ToString().ToLower();
                response.Links.Add(new RestResourceLink() { Rel = "inputStream", Href = "/api/" + request.Version + "/inputStreams/" + protocol + "/" + mod.ModuleID });
                // The parent link is added inside the loop, so each listed stream contributes one
                // inputStream link and one parent link to Links.
                response.Links.Add(new RestResourceLink() { Rel = "parent", Href = "/api/" + request.Version });
            }

            // An empty result is reported as InvalidParameters with 400. The protocol-specific Get
            // handlers instead return 200 with an empty list when no GUID was given.
            if (response.InputStreams.IsEmpty())
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "GetInputStreamsRequest", "Input stream not found");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  { response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);

                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "Input stream not found"
                };
            }

            // Success is reached only when at least one streamer was listed.
            response.Result = new AggregateResult(ResultValue.Success, "GetInputStreamsRequest");
            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  { response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
            return response;
        }

        /// <summary>
        /// Deletes one input streamer by GUID, and when the streamer has a paired network receiver,
        /// replaces that receiver with a fresh RTSP receiver. ServiceStack's Authenticate and
        /// RequiredPermission("CanApply") attributes reject callers without a session or without
        /// that permission before this method runs.
        /// </summary>
        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Delete(DeleteInputStreamsRequest request)
        {
            Log.InfoFormat($"[API] [DELETE {request.ToDeleteUrl()}] - {request.GetType().Name} performed");
            DeleteInputStreamsResponse response = new DeleteInputStreamsResponse();
            Context ctx = new Context();
            SettingsExtraData extraData = new SettingsExtraData();
            // This is the same subsystem gate as in the list handler. A refused delete touches
            // neither the temporary settings nor the current settings.
            var information = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out long bootedInformationCount).DeepClone() as Information;

            if (((information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder10Bit) && (information.PinIndex == PinIndex.PinSetupDefault)) || (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder8Bit))
            {
                response.Result = new AggregateResult(ResultValue.OperationInvalid, "DeleteInputStreamsRequest", "API Not supported on an encoder 8bits or 10bits device.");
                Log.InfoFormat($"[API] [DELETE {request.ToDeleteUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "API Not supported on an encoder 8bits or 10bits device."
                };
            }

            // With PendingChanges, the delete edits the object returned by GetTempSettings, with
            // no DeepClone call, and saves it back through UpdateTempSettings. Without it, a
            // cloned copy of the current settings is edited and sent to the device.
            if (request.PendingChanges)
            {
                ctx.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                ctx.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out long bootedSettingsCount).DeepClone() as Settings;
            }

            var pipeline = ctx.Settings.Pipeline;
            // The pipeline is unfrozen before Modules is searched and changed by Remove, Add,
            // Connect and Disconnect.
            pipeline.UnfreezeFromSerialization();

            // Only a module whose ID matches and whose In is null qualifies. A module with the
            // right GUID but a connected input is treated as unknown and ends with 404 below.
            var mod = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.InputStreamGUID && (m as IInModule).In == null);
            if (mod != null) // module exists
            {
                // The streamer is removed from Modules first. The paired receiver is then looked
                // up in the pipeline that no longer holds the streamer.
                pipeline.Modules.Remove(mod);
                var pairedModule = NetReceiverHelper.GetCorrespondingNetReceiver(mod, pipeline);
                if (pairedModule != null)
                {
                    // The receiver's downstream module is read before Disconnect. Disconnecting
                    // first would leave no link from which to learn where the replacement must be
                    // connected.
                    var nextModule = (pairedModule as IOutModule).Out;
                    pipeline.Disconnect(pairedModule, nextModule);
                    // The old receiver leaves the pipeline, and a new
                    // NetReceiver<NetReceiverSettingsRTSP> takes its place, connected to the same
                    // downstream module. The chain after the receiver therefore stays wired,
                    // whatever protocol the deleted streamer used.
                    pipeline.Modules.Remove(pairedModule);

                    var newReceiver = new NetReceiver<NetReceiverSettingsRTSP>();
                    pipeline.Modules.Add(newReceiver);

                    pipeline.Connect(newReceiver, nextModule);
                }
                // The pending path only stores the edited temporary settings and reports Success
                // with the detail "Temporary settings update". Nothing is sent to the device.
                if (request.PendingChanges)
                {
                    DeviceContextHelper.Instance.UpdateTempSettings(ctx.Settings);
                    response.Result = new AggregateResult(ResultValue.Success, "DeleteInputStreamsRequest", "Temporary settings update");
                }
                else
                {
                    // A null credential entry keyed by the deleted module's ID string goes to the
                    // device with the settings. The SRT Put handler adds the same form of entry
                    // when encryption is switched off. It is added for every protocol, not only
                    // SRT.
                    extraData.RtmpStreamCredentials.Add(mod.ModuleID.ToString(), null);
                    response.Result = ApplyNewSettings(ctx.Settings, extraData, "DeleteInputStreamsRequest");
                }
            }
            else
            {
                // An unknown GUID, or a matching module whose In is set, yields InvalidParameters,
                // which the mapping below turns into 404.
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "DeleteInputStreamsRequest", "Unknown input stream GUID");
            }

            // WICKED_SETTINGS from the device maps to 403 and P_INVALID maps to 404. Every other
            // failure maps to 500.
            if (response.Result.Value == ResultValue.InternalDataIncorrect)
            {
                Log.InfoFormat($"[API] [DELETE {request.ToDeleteUrl()}] -  {response.GetType().Name}: {HttpStatusCode.Forbidden}, Description : {response.Result.Value}, Could not perform the delete operation.", true);
                return new HttpResult(response, HttpStatusCode.Forbidden)
                {
                    StatusDescription = "Could not perform the delete operation."
                };
            }
            else if (response.Result.Value == ResultValue.InvalidParameters)
            {
                Log.InfoFormat($"[API] [DELETE {request.ToDeleteUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound)
                {
                    StatusDescription = "Invalid parameter(s)."
                };
            }
            else if (!response.Result.IsSuccess)
            {
                // Any other non-success result lands here with 500. For example,
                // ResourceUnavailable from ApplyNewSettings when device initialisation failed
                // gives 500.
                Log.InfoFormat($"[API] [DELETE {request.ToDeleteUrl()}] -  {response.GetType().Name}: {HttpStatusCode.InternalServerError}, Description : {response.Result.Value}, Unable to delete the input stream from the pipeline.", true);
                return new HttpResult(response, HttpStatusCode.InternalServerError) { StatusDescription = "Unable to delete the input stream from the pipeline." };
            }

            // This is reached for Success from ApplyNewSettings and for the temporary-settings
            // Success. Both return the plain response with 200.
            Log.InfoFormat($"[API] [DELETE {request.ToDeleteUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
            return response;
        }
        
        /// <summary>
        /// Reads RTSP input streams. With a non-empty InputStreamGUID it returns that one stream,
        /// or an error; with Guid.Empty it lists every unconnected RTSP streamer.
        /// </summary>
        [DefaultView("RTSPInputStreamResponse")]
        public object Get(GetRTSPInputStreamsRequest request)
        {
            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] - {request.GetType().Name} performed");
            GetRTSPInputStreamsResponse response = new GetRTSPInputStreamsResponse();
            Context ctx = new Context();

            var information = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out long bootedInformationCount).DeepClone() as Information;
            // This is the subsystem gate again, with the operands in the other order. The result
            // is the same as in the list handler: 8-bit is always refused, and 10-bit is refused
            // only in PinSetupDefault.
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder8Bit || (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder10Bit && information.PinIndex == PinIndex.PinSetupDefault))
            {
                response.Result = new AggregateResult(ResultValue.OperationInvalid, "GetRTSPInputStreamsRequest", "API Not supported on an encoder 8bits or 10bits device.");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "API Not supported on an encoder 8bits or 10bits device."
                };
            }

            // The PendingChanges choice decides whether staged, unapplied streams are visible in
            // the answer.
            if (request.PendingChanges)
            {
                ctx.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                ctx.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out long bootedSettingsCount).DeepClone() as Settings;
            }

            var pipeline = ctx.Settings.Pipeline;
            pipeline.UnfreezeFromSerialization();

            // Guid.Empty switches the handler from single-stream mode to list mode.
            if (request.InputStreamGUID != System.Guid.Empty)
            {
                // The single lookup matches on ID and a null In only, not on type. A stream of any
                // protocol can be found here, and the protocol test that follows decides whether
                // it is answered.
                var mod = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.InputStreamGUID && (m as IInModule).In == null); 
                if (mod != null)
                {
                    // A found stream whose base settings report another protocol is refused with
                    // 400 rather than 404. For example, asking this endpoint for the GUID of an
                    // SRT streamer gives InvalidParameters with 400.
                    if (StreamingProtocolSettingsBase.GetStreamBaseSettings(mod).Protocol == StreamingProtocol.RTSP)
                    {
                        RTSPStreamers streamer = new RTSPStreamers();
                        streamer.StreamerGUID = mod.ModuleID;
                        streamer.StreamerBaseInfo = StreamingProtocolSettingsBase.GetStreamBaseSettings(mod);
                        streamer.Protocol = StreamingProtocol.RTSP;
                        // The full RTSP settings are read by casting to Streamer<RTSPSettings>.
                        // The protocol check above guards this cast.
                        streamer.StreamerInfo = (mod as Streamer<RTSPSettings>).Settings;
                        response.InputStreams.Add(streamer);
                        // In single mode the only link is the parent, which points at the RTSP
                        // collection path.
                        response.Links.Add(new RestResourceLink() { Rel = "parent", Href = "/api/" + request.Version + "/inputStreams/rtsp/" });
                    }
                    else
                    {
                        response.Result = new AggregateResult(ResultValue.InvalidParameters, "GetRTSPInputStreamsRequest", "Input stream is not of RTSP protocol.");
                        Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                        return new HttpResult(response, HttpStatusCode.BadRequest)
                        {
                            StatusDescription = "Input streamer is not of RTSP protocol."
                        };
                    }
                }
                else
                {
                    // No unconnected module with that GUID exists, so the handler returns
                    // InvalidParameters with 404.
                    response.Result = new AggregateResult(ResultValue.InvalidParameters, "GetRTSPInputStreamsRequest", "Invalid or missing input stream GUID.");
                    Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                    return new HttpResult(response, HttpStatusCode.NotFound)
                    {
                        StatusDescription = "Invalid or missing input stream GUID."
                    };
                }
            }
            else
            {
                // In list mode, modules are kept when they are Streamer<RTSPSettings> with a null
                // In, and then they must also report the RTSP protocol in their base settings to
                // be listed.
                var mods = pipeline.Modules.Where(m => (m is Streamer<RTSPSettings>) && (m as IInModule).In == null);
                foreach (var mod in mods)
                {
                    if (StreamingProtocolSettingsBase.GetStreamBaseSettings(mod).Protocol == StreamingProtocol.RTSP)
                    {
                        RTSPStreamers streamer = new RTSPStreamers();
                        streamer.StreamerGUID = mod.ModuleID;
                        streamer.StreamerBaseInfo = StreamingProtocolSettingsBase.GetStreamBaseSettings(mod);
                        streamer.Protocol = StreamingProtocol.RTSP;
                        streamer.StreamerInfo = (mod as Streamer<RTSPSettings>).Settings;
                        response.InputStreams.Add(streamer);
                        // Each listed stream gets its own link under the lowercase "rtsp" path
                        // segment, followed by its module ID.
                        response.Links.Add(new RestResourceLink() { Rel = "inputStream", Href = "/api/" + request.Version + "/inputStreams/rtsp/" + mod.ModuleID });
                    }
                }
                // In list mode a single parent link is added after the loop, pointing at the
                // inputStreams collection.
                response.Links.Add(new RestResourceLink() { Rel = "parent", Href = "/api/" + request.Version + "/inputStreams/" });
            }

            
            // With Guid.Empty, an empty list still ends in the else branch with Success and 200.
            if ((request.InputStreamGUID != System.Guid.Empty) && response.InputStreams.IsEmpty())
            {
                response.Result = new AggregateResult(ResultValue.LookupFailed, "GetRTSPInputStreamsRequest", "Invalid or missing input stream GUID.");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound)
                {
                    StatusDescription = "Invalid or missing input stream GUID."
                };
            }
            else
            {
                // Success covers both a found single stream and a list of any length, including
                // zero.
                response.Result = new AggregateResult(ResultValue.Success, "GetRTSPInputStreamsRequest");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
                return response;
            }
        }

        /// <summary>
        /// Reads SRT input streams, using the same single-or-list logic as the RTSP handler but
        /// with SRT types. Its links use the uppercase "SRT" path segment, whereas the all-protocol
        /// list above produces "srt".
        /// </summary>
        [DefaultView("SRTInputStreamResponse")]
        public object Get(GetSRTInputStreamsRequest request)
        {
            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] - {request.GetType().Name} performed");
            GetSRTInputStreamsResponse response = new GetSRTInputStreamsResponse();
            Context ctx = new Context();

            var information = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out long bootedInformationCount).DeepClone() as Information;
            // This is the subsystem gate, identical in effect to the other handlers.
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder8Bit || (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder10Bit && information.PinIndex == PinIndex.PinSetupDefault))
            {
                response.Result = new AggregateResult(ResultValue.OperationInvalid, "GetSRTInputStreamsRequest", "API Not supported on an encoder 8bits or 10bits device.");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "API Not supported on an encoder 8bits or 10bits device."
                };
            }
            if (request.PendingChanges)
            {
                ctx.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                // The current settings are cloned, so the unfreeze below acts on the copy only.
                ctx.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out long bootedSettingsCount).DeepClone() as Settings;
            }

            var pipeline = ctx.Settings.Pipeline;
            pipeline.UnfreezeFromSerialization();

            // Guid.Empty selects list mode. Any other GUID selects single-stream mode.
            if (request.InputStreamGUID != System.Guid.Empty)
            {
                // The lookup accepts any module type with a matching ID and a null In. The
                // protocol test decides the outcome.
                var mod = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.InputStreamGUID && (m as IInModule).In == null); 
                if (mod != null)
                {
                    // A found stream of another protocol gives 400. For example, the GUID of an
                    // RTP streamer yields "Input stream is not of SRT protocol."
                    if (StreamingProtocolSettingsBase.GetStreamBaseSettings(mod).Protocol == StreamingProtocol.SRT)
                    {
                        SRTStreamers streamer = new SRTStreamers();
                        streamer.StreamerGUID = mod.ModuleID;
                        streamer.StreamerBaseInfo = StreamingProtocolSettingsBase.GetStreamBaseSettings(mod);
                        streamer.Protocol = StreamingProtocol.SRT;
                        // The full SRT settings, read through the Streamer<SRTSettings> cast, go
                        // into StreamerInfo.
                        streamer.StreamerInfo = (mod as Streamer<SRTSettings>).Settings;
                        response.InputStreams.Add(streamer);
                        response.Links.Add(new RestResourceLink() { Rel = "parent", Href = "/api/" + request.Version + "/inputStreams/SRT/" });
                    }
                    else
                    {
                        response.Result = new AggregateResult(ResultValue.InvalidParameters, "GetSRTInputStreamsRequest", "Input stream is not of SRT protocol.");
                        Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                        return new HttpResult(response, HttpStatusCode.BadRequest)
                        {
                            StatusDescription = "Input streamer is not of SRT protocol."
                        };
                    }
                }
                else
                {
                    // A missing or connected module gives InvalidParameters with 404.
                    response.Result = new AggregateResult(ResultValue.InvalidParameters, "GetSRTInputStreamsRequest", "Invalid or missing input stream GUID.");
                    Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                    return new HttpResult(response, HttpStatusCode.NotFound)
                    {
                        StatusDescription = "Invalid or missing input stream GUID."
                    };
                }
            }
            else
            {
                // Both conditions apply in list mode: the Streamer<SRTSettings> type with a null
                // In here, and the SRT protocol check inside the loop.
                var mods = pipeline.Modules.Where(m => (m is Streamer<SRTSettings>) && (m as IInModule).In == null);
                foreach (var mod in mods)
                {
                    if (StreamingProtocolSettingsBase.GetStreamBaseSettings(mod).Protocol == StreamingProtocol.SRT)
                    {
                        SRTStreamers streamer = new SRTStreamers();
                        streamer.StreamerGUID = mod.ModuleID;
                        streamer.StreamerBaseInfo = StreamingProtocolSettingsBase.GetStreamBaseSettings(mod);
                        streamer.Protocol = StreamingProtocol.SRT;
                        streamer.StreamerInfo = (mod as Streamer<SRTSettings>).Settings;
                        response.InputStreams.Add(streamer);
                        // Each listed SRT stream links to "/inputStreams/SRT/" followed by its
                        // module ID.
                        response.Links.Add(new RestResourceLink() { Rel = "inputStream", Href = "/api/" + request.Version + "/inputStreams/SRT/" + mod.ModuleID });
                    }
                }
                response.Links.Add(new RestResourceLink() { Rel = "parent", Href = "/api/" + request.Version + "/inputStreams/" });
            }

            
            // With no GUID, an empty list is still a 200 Success.
            if ((request.InputStreamGUID != System.Guid.Empty) && response.InputStreams.IsEmpty())
            {
                response.Result = new AggregateResult(ResultValue.LookupFailed, "GetSRTInputStreamsRequest", "Invalid or missing input stream GUID.");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound)
                {
                    StatusDescription = "Invalid or missing input stream GUID."
                };
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.Success, "GetSRTInputStreamsRequest");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
                return response;
            }
        }

        /// <summary>
        /// Returns SRT connection statistics for one SRT input stream, or for all of them. The
        /// statistics belong to network receiver modules and are reported under the GUID of the
        /// streamer paired with each receiver.
        /// </summary>
        [DefaultView("SRTInputStreamStatsResponse")]
        public object Get(GetSRTInputStreamStatsRequest request)
        {
            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] - {request.GetType().Name} performed");
            GetSRTInputStreamStatsResponse response = new GetSRTInputStreamStatsResponse();
            Context ctx = new Context();

            var information = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out long bootedInformationCount).DeepClone() as Information;

            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder8Bit || (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder10Bit && information.PinIndex == PinIndex.PinSetupDefault))
            {
                // A refused request gets OperationInvalid with 400, before either settings or
                // statistics are fetched.
                response.Result = new AggregateResult(ResultValue.OperationInvalid, "GetSRTInputStreamStatsRequest", "API Not supported on an encoder 8bits or 10bits device.");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "API Not supported on an encoder 8bits or 10bits device."
                };
            }

            if (request.PendingChanges)
            {
                ctx.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                ctx.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out long bootedSettingsCount).DeepClone() as Settings;
            }

            // The statistics are fetched with StatisticsMark and used without a DeepClone; they
            // are only read. Each returned entry is deep-cloned below before it goes into the
            // response.
            ctx.Statistics = DeviceContextHelper.Instance.GetStatistics(request.BootMark, request.StatisticsMark, out long bootedStatisticsCount);
            var pipeline = ctx.Settings.Pipeline;
            // The pipeline must be unfrozen here because GetModule and the receiver-to-streamer
            // mapping below both search it.
            pipeline.UnfreezeFromSerialization();

            // A non-empty GUID asks for one stream's statistics. Guid.Empty asks for every
            // stream's statistics.
            if (request.InputStreamGUID != System.Guid.Empty)
            {
                // The GUID must name an unconnected module, which must also pass the SRT protocol
                // check below, before any statistics are searched.
                var mod = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.InputStreamGUID && (m as IInModule).In == null);
                if (mod != null)
                {
                    if (StreamingProtocolSettingsBase.GetStreamBaseSettings(mod).Protocol == StreamingProtocol.SRT)
                    {
                        // Only the last element of the statistics collection is searched. Earlier
                        // entries are ignored.
                        var stats = ctx.Statistics.LastOrDefault();
                        if (stats != null)
                        {
                            // Each module statistic is tied back to a pipeline module by ID.
                            // NetReceiverHelper then finds the streamer paired with that module,
                            // and the statistic is taken only when that streamer is the requested
                            // one.
                            foreach (var moduleStat in stats.ModuleStatistics)
                            {
                                var receiverModule = pipeline.GetModule(moduleStat.ModuleID);
                                var moduleStatisticsStreamer = NetReceiverHelper.GetCorrespondingStreamerModule(receiverModule, pipeline);
                                if ((moduleStatisticsStreamer != null) && moduleStatisticsStreamer.ModuleID.Equals(request.InputStreamGUID))
                                {
                                    // A statistic with a Handle of 0 is skipped. If the only
                                    // matching entry has Handle 0, nothing is added, and the
                                    // request ends with 204 below.
                                    if (moduleStat.SrtStatistics.Handle != 0)
                                    {
                                        response.Statistics.Add(request.InputStreamGUID, moduleStat.SrtStatistics.DeepClone() as SrtStatistics);
                                        // The loop stops at the first usable match, so at most one
                                        // entry is returned for the requested GUID.
                                        break;
                                    }
                                }
                            }
                            // The parent link is added whether or not a statistic was found.
                            response.Links.Add(new RestResourceLink() { Rel = "parent", Href = "/api/" + request.Version + "/inputStreams/SRT" });
                        }
                        else
                        {
                            // An empty statistics collection gives LookupFailed with 404. This
                            // differs from the 204 returned when statistics exist but none belong
                            // to the requested stream.
                            response.Result = new AggregateResult(ResultValue.LookupFailed, "GetSRTInputStreamStatsRequest", "No statistics available in the context.");
                            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                            return new HttpResult(response, HttpStatusCode.NotFound)
                            {
                                StatusDescription = "No statistics available in the context."
                            };
                        }
                    }
                    else
                    {
                        // A found module whose protocol is not SRT is refused with 400, before the
                        // statistics are read.
                        response.Result = new AggregateResult(ResultValue.InvalidParameters, "GetSRTInputStreamStatsRequest", "Input stream is not of SRT protocol.");
                        Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                        return new HttpResult(response, HttpStatusCode.BadRequest)
                        {
                            StatusDescription = "Input streamer is not of SRT protocol."
                        };
                    }
                }
                else
                {
                    // An unknown or connected GUID gives InvalidParameters with 404.
                    response.Result = new AggregateResult(ResultValue.InvalidParameters, "GetSRTInputStreamStatsRequest", "Invalid or missing input stream GUID.");
                    Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                    return new HttpResult(response, HttpStatusCode.NotFound)
                    {
                        StatusDescription = "Invalid or missing input stream GUID."
                    };
                }
            }
            else
            {
                // List mode uses the same latest-entry rule: only the last element of the
                // statistics collection is read.
                var stats = ctx.Statistics.LastOrDefault();
                if (stats != null)
                {
                    foreach (var moduleStat in stats.ModuleStatistics)
                    {
                        // Only statistics from NetReceiver<NetReceiverSettingsSRT> modules are
                        // considered. The type pattern with a discard tests the type without
                        // binding a variable.
                        if(pipeline.GetModule(moduleStat.ModuleID) is NetReceiver<NetReceiverSettingsSRT> _)
                        {
                            // As in single mode, a zero Handle excludes the statistic.
                            if (moduleStat.SrtStatistics.Handle != 0)
                            {
                                // The receiver is fetched again by ID and mapped to its streamer.
                                // A receiver with no paired streamer contributes nothing.
                                var moduleStatisticsStreamer = NetReceiverHelper.GetCorrespondingStreamerModule(pipeline.GetModule(moduleStat.ModuleID), pipeline);
                                
                                if (moduleStatisticsStreamer != null)
                                {
                                    // The statistics map is keyed by the streamer's ModuleID, not
                                    // the receiver's. Each entry also gets a link ending in
                                    // "/stats" under that streamer ID.
                                    response.Statistics.Add(moduleStatisticsStreamer.ModuleID, moduleStat.SrtStatistics.DeepClone() as SrtStatistics);
                                    response.Links.Add(new RestResourceLink() { Rel = "inputStream", Href = "/api/" + request.Version + "/inputStreams/SRT/" + moduleStatisticsStreamer.ModuleID + "/stats" });
                                }
                            }
                        }
                    }
                    // One parent link closes the list, even when no entry was added.
                    response.Links.Add(new RestResourceLink() { Rel = "parent", Href = "/api/" + request.Version + "/inputStreams/SRT" });
                }
                else
                {
                    response.Result = new AggregateResult(ResultValue.LookupFailed, "GetSRTInputStreamStatsRequest", "No statistics available in the context.");
                    Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                    return new HttpResult(response, HttpStatusCode.NotFound)
                    {
                        StatusDescription = "No statistics available in the context."
                    };
                }
            }

            // Single mode with nothing found returns 204, but the Result is still Success, with a
            // detail naming the missing statistics.
            if ((request.InputStreamGUID != System.Guid.Empty) && response.Statistics.IsEmpty())
            {
                response.Result = new AggregateResult(ResultValue.Success, "GetSRTInputStreamStatsRequest", "No statitstics for that SRT input stream GUID.");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NoContent}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NoContent)
                {
                    StatusDescription = "No statitstics for that SRT input stream GUID."
                };
            }
            else
            {
                // List mode always reaches this branch with 200, even with an empty map.
                response.Result = new AggregateResult(ResultValue.Success, "GetSRTInputStreamStatsRequest");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
                return response;
            }
        }

        /// <summary>
        /// Reads MPEG2TS input streams, with the same single-or-list behaviour as the RTSP and SRT
        /// handlers, under the uppercase "MPEG2TS" link path.
        /// </summary>
        [DefaultView("MPEG2TSInputStreamResponse")]
        public object Get(GetMPEG2TSInputStreamsRequest request)
        {
            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] - {request.GetType().Name} performed");
            GetMPEG2TSInputStreamsResponse response = new GetMPEG2TSInputStreamsResponse();
            Context ctx = new Context();

            var information = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out long bootedInformationCount).DeepClone() as Information;
            // This is the subsystem gate, shared in effect by every handler in the service.
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder8Bit || (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder10Bit && information.PinIndex == PinIndex.PinSetupDefault))
            {
                response.Result = new AggregateResult(ResultValue.OperationInvalid, "GetMPEG2TSInputStreamsRequest", "API Not supported on an encoder 8bits or 10bits device.");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "API Not supported on an encoder 8bits or 10bits device."
                };
            }
            if (request.PendingChanges)
            {
                ctx.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                // The current settings are cloned before unfreezing, so nothing the helper holds
                // is changed.
                ctx.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out long bootedSettingsCount).DeepClone() as Settings;
            }

            var pipeline = ctx.Settings.Pipeline;
            pipeline.UnfreezeFromSerialization();

            // Any non-empty GUID selects single-stream mode.
            if (request.InputStreamGUID != System.Guid.Empty)
            {
                // The lookup matches any module type. The protocol test below decides between
                // success and 400.
                var mod = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.InputStreamGUID && (m as IInModule).In == null);
                if (mod != null)
                {
                    // For example, the GUID of an RTSP streamer yields InvalidParameters with 400
                    // and "Input streamer is not of MPEG2TS protocol."
                    if (StreamingProtocolSettingsBase.GetStreamBaseSettings(mod).Protocol == StreamingProtocol.MPEG2TS)
                    {
                        MPEG2TSStreamers streamer = new MPEG2TSStreamers();
                        streamer.StreamerGUID = mod.ModuleID;
                        streamer.StreamerBaseInfo = StreamingProtocolSettingsBase.GetStreamBaseSettings(mod);
                        streamer.Protocol = StreamingProtocol.MPEG2TS;
                        // The full MPEG2TS settings are read through the Streamer<MPEG2TSSettings>
                        // cast that the protocol check guards.
                        streamer.StreamerInfo = (mod as Streamer<MPEG2TSSettings>).Settings;
                        response.InputStreams.Add(streamer);
                        response.Links.Add(new RestResourceLink() { Rel = "parent", Href = "/api/" + request.Version + "/inputStreams/MPEG2TS/" });
                    }
                    else
                    {
                        response.Result = new AggregateResult(ResultValue.InvalidParameters, "GetMPEG2TSInputStreamsRequest", "Input stream is not of MPEG2TS protocol.");
                        Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                        return new HttpResult(response, HttpStatusCode.BadRequest)
                        {
                            StatusDescription = "Input streamer is not of MPEG2TS protocol."
                        };
                    }
                }
                else
                {
                    // No module with that GUID and a null In exists, so the result is 404.
                    response.Result = new AggregateResult(ResultValue.InvalidParameters, "GetMPEG2TSInputStreamsRequest", "Invalid or missing input stream GUID.");
                    Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                    return new HttpResult(response, HttpStatusCode.NotFound)
                    {
                        StatusDescription = "Invalid or missing input stream GUID."
                    };
                }
            }
            else
            {
                // List mode keeps unconnected Streamer<MPEG2TSSettings> modules, and the loop then
                // requires the MPEG2TS protocol as well.
                var mods = pipeline.Modules.Where(m => (m is Streamer<MPEG2TSSettings>) && (m as IInModule).In == null);
                foreach (var mod in mods)
                {
                    if (StreamingProtocolSettingsBase.GetStreamBaseSettings(mod).Protocol == StreamingProtocol.MPEG2TS)
                    {
                        MPEG2TSStreamers streamer = new MPEG2TSStreamers();
                        streamer.StreamerGUID = mod.ModuleID;
                        streamer.StreamerBaseInfo = StreamingProtocolSettingsBase.GetStreamBaseSettings(mod);
                        streamer.Protocol = StreamingProtocol.MPEG2TS;
                        streamer.StreamerInfo = (mod as Streamer<MPEG2TSSettings>).Settings;
                        response.InputStreams.Add(streamer);
                        // Each listed stream links to "/inputStreams/MPEG2TS/" followed by its
                        // module ID.
                        response.Links.Add(new RestResourceLink() { Rel = "inputStream", Href = "/api/" + request.Version + "/inputStreams/MPEG2TS/" + mod.ModuleID });
                    }
                }
                response.Links.Add(new RestResourceLink() { Rel = "parent", Href = "/api/" + request.Version + "/inputStreams/" });
            }

            
            // An empty list in list mode still returns 200 Success.
            if ((request.InputStreamGUID != System.Guid.Empty) && response.InputStreams.IsEmpty())
            {
                response.Result = new AggregateResult(ResultValue.LookupFailed, "GetMPEG2TSInputStreamsRequest", "Invalid or missing input stream GUID.");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound)
                {
                    StatusDescription = "Invalid or missing input stream GUID."
                };
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.Success, "GetMPEG2TSInputStreamsRequest");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
                return response;
            }
        }

        /// <summary>
        /// Reads RTP input streams, with the same single-or-list structure as the other protocol
        /// handlers, under the "RTP" link path.
        /// </summary>
        [DefaultView("RTPInputStreamResponse")]
        public object Get(GetRTPInputStreamsRequest request)
        {
            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] - {request.GetType().Name} performed");
            GetRTPInputStreamsResponse response = new GetRTPInputStreamsResponse();
            Context ctx = new Context();

            var information = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out long bootedInformationCount).DeepClone() as Information;

            // This is the same subsystem gate. A refused request never reaches the settings.
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder8Bit || (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder10Bit && information.PinIndex == PinIndex.PinSetupDefault))
            {
                response.Result = new AggregateResult(ResultValue.OperationInvalid, "GetRTPInputStreamsRequest", "API Not supported on an encoder 8bits or 10bits device.");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "API Not supported on an encoder 8bits or 10bits device."
                };
            }
            if (request.PendingChanges)
            {
                ctx.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                // The clone keeps the unfreeze below off the helper's own settings instance.
                ctx.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out long bootedSettingsCount).DeepClone() as Settings;
            }

            var pipeline = ctx.Settings.Pipeline;
            pipeline.UnfreezeFromSerialization();

            // A non-empty GUID selects single-stream mode. Guid.Empty selects list mode.
            if (request.InputStreamGUID != System.Guid.Empty)
            {
                var mod = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.InputStreamGUID && (m as IInModule).In == null); 
                if (mod != null)
                {
                    // A stream of another protocol is refused with 400. An unknown GUID gives 404
                    // in the else branch further down.
                    if (StreamingProtocolSettingsBase.GetStreamBaseSettings(mod).Protocol == StreamingProtocol.RTP)
                    {
                        RTPStreamers streamer = new RTPStreamers();
                        streamer.StreamerGUID = mod.ModuleID;
                        streamer.StreamerBaseInfo = StreamingProtocolSettingsBase.GetStreamBaseSettings(mod);
                        streamer.Protocol = StreamingProtocol.RTP;
                        // The full RTP settings come from the Streamer<RTPSettings> cast.
                        streamer.StreamerInfo = (mod as Streamer<RTPSettings>).Settings;
                        response.InputStreams.Add(streamer);
                        response.Links.Add(new RestResourceLink() { Rel = "parent", Href = "/api/" + request.Version + "/inputStreams/RTP/" });
                    }
                    else
                    {
                        response.Result = new AggregateResult(ResultValue.InvalidParameters, "GetRTPInputStreamsRequest", "Input stream is not of RTP protocol.");
                        Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                        return new HttpResult(response, HttpStatusCode.BadRequest)
                        {
                            StatusDescription = "Input streamer is not of RTP protocol."
                        };
                    }
                }
                else
                {
                    response.Result = new AggregateResult(ResultValue.InvalidParameters, "GetRTPInputStreamsRequest", "Invalid or missing input stream GUID.");
                    Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                    return new HttpResult(response, HttpStatusCode.NotFound)
                    {
                        StatusDescription = "Invalid or missing input stream GUID."
                    };
                }
            }
            else
            {
                // In list mode, the type filter and the RTP protocol check must both pass.
                var mods = pipeline.Modules.Where(m => (m is Streamer<RTPSettings>) && (m as IInModule).In == null);
                foreach (var mod in mods)
                {
                    if (StreamingProtocolSettingsBase.GetStreamBaseSettings(mod).Protocol == StreamingProtocol.RTP)
                    {
                        RTPStreamers streamer = new RTPStreamers();
                        streamer.StreamerGUID = mod.ModuleID;
                        streamer.StreamerBaseInfo = StreamingProtocolSettingsBase.GetStreamBaseSettings(mod);
                        streamer.Protocol = StreamingProtocol.RTP;
                        streamer.StreamerInfo = (mod as Streamer<RTPSettings>).Settings;
                        response.InputStreams.Add(streamer);
                        // Each listed stream links to "/inputStreams/RTP/" followed by its module
                        // ID.
                        response.Links.Add(new RestResourceLink() { Rel = "inputStream", Href = "/api/" + request.Version + "/inputStreams/RTP/" + mod.ModuleID });
                    }
                }
                response.Links.Add(new RestResourceLink() { Rel = "parent", Href = "/api/" + request.Version + "/inputStreams/" });
            }

            // With Guid.Empty, the handler answers 200 even when no RTP stream exists.
            if ((request.InputStreamGUID != System.Guid.Empty) && response.InputStreams.IsEmpty())
            {
                response.Result = new AggregateResult(ResultValue.LookupFailed, "GetRTPInputStreamsRequest", "Invalid or missing input stream GUID.");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound)
                {
                    StatusDescription = "Invalid or missing input stream GUID."
                };
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.Success, "GetRTPInputStreamsRequest");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
                return response;
            }
        }

        /// <summary>
        /// Creates a new MPEG2TS input streamer from the request settings and either stages it in
        /// the temporary settings or applies it to the device. On success the answer is 201 with
        /// the new streamer's ID. Authentication and the CanApply permission are enforced before
        /// this method runs.
        /// </summary>
        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Post(AddMPEG2TSInputStreamsRequest request)
        {
            // The request body is logged through ToSafeJson together with the URL.
            Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] {request.ToSafeJson()} - {request.GetType().Name} performed");
            AddMPEG2TSInputStreamsResponse response = new AddMPEG2TSInputStreamsResponse();

            var information = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out long bootedInformationCount).DeepClone() as Information;

            // A refused request gets 400 before any settings are loaded.
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder8Bit || (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder10Bit && information.PinIndex == PinIndex.PinSetupDefault))
            {
                response.Result = new AggregateResult(ResultValue.OperationInvalid, "AddMPEG2TSInputStreamsRequest", "API Not supported on an encoder 8bits or 10bits device.");
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "API Not supported on an encoder 8bits or 10bits device."
                };
            }

            // The context and the extra data are created only after the subsystem gate. The extra
            // data stays empty for MPEG2TS.
            Context ctx = new Context();
            SettingsExtraData extraData = new SettingsExtraData();
            if (request.PendingChanges)
            {
                ctx.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                // The current settings are cloned, so the added module reaches the helper only
                // through ApplyNewSettings and its refresh of the settings data.
                ctx.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out long bootedSettingsCount).DeepClone() as Settings;
            }

            var pipeline = ctx.Settings.Pipeline;

            IModule newModule = null;
            // Missing settings, or settings whose Protocol is not MPEG2TS, give 400. The response
            // Result is set to InvalidParameters before it is logged.
            if (request.InputStreamSettings == null || (request.InputStreamSettings.Protocol != StreamingProtocol.MPEG2TS))
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "AddMPEG2TSInputStreamsRequest", "Invalid mpeg2ts  input stream settings in the request.");
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "Invalid mpeg2ts  input stream settings in the request."
                };
            }

            // The new streamer takes the request settings as they are. Its ModuleID is whatever
            // the new Streamer carries after construction, and that ID is what the response
            // reports.
            Streamer<MPEG2TSSettings> newStreamer = new Streamer<MPEG2TSSettings>();
            newStreamer.Settings = request.InputStreamSettings;
            newModule = newStreamer;

            // The streamer is added to Modules with no Connect call, so it sits in the pipeline
            // with nothing attached to its input.
            pipeline.Modules.Add(newModule);

            if (newModule != null)
            {
                if (!request.PendingChanges)
                {
                    // Without PendingChanges, the whole edited settings object is sent to the
                    // device, and the device's AggregateResult becomes the response Result.
                    response.Result = ApplyNewSettings(ctx.Settings, extraData, "AddMPEG2TSInputStreamsRequest");
                }
                else
                {
                    // With PendingChanges, only the temporary settings are replaced, and the
                    // result is a local Success with the detail "Temporary settings update".
                    DeviceContextHelper.Instance.UpdateTempSettings(ctx.Settings);
                    response.Result = new AggregateResult(ResultValue.Success, "AddMPEG2TSInputStreamsRequest", "Temporary settings update");
                }

                if (response.Result.IsSuccess)
                {
                    // StreamerBaseInfo and StreamerInfo are both filled from the request settings,
                    // and the ID comes from the module that was added.
                    MPEG2TSStreamers streamer = new MPEG2TSStreamers { StreamerGUID = newModule.ModuleID, StreamerBaseInfo = request.InputStreamSettings, StreamerInfo = request.InputStreamSettings, Protocol = StreamingProtocol.MPEG2TS };
                    response.InputStream = streamer;
                }
                else
                {
                    // A failed apply is answered with 400 and the device's own Result, not with
                    // 500 as in Delete.
                    Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                    return new HttpResult(response, HttpStatusCode.BadRequest)
                    {
                        StatusDescription = "The mpeg2ts input stream was not correctly created."
                    };
                }
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "AddMPEG2TSInputStreamsRequest", "The mpeg2ts input stream was not correctly created.");
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "The mpeg2ts input stream was not correctly created."
                };
            }
            // Creation, staged or applied, answers 201 Created with the new streamer in the body.
            Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.Created}, Module Id : {response.InputStream.StreamerGUID}");
            return new HttpResult(response, HttpStatusCode.Created);
        }

        /// <summary>
        /// Creates a new RTP input streamer. The flow is the same as the MPEG2TS add: validate, add
        /// an unconnected module, then stage or apply, and answer 201.
        /// </summary>
        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Post(AddRTPInputStreamsRequest request)
        {
            // The request body is included in the log through ToSafeJson.
            Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] {request.ToSafeJson()} - {request.GetType().Name} performed");
            AddRTPInputStreamsResponse response = new AddRTPInputStreamsResponse();

            var information = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out long bootedInformationCount).DeepClone() as Information;
            // The subsystem gate refuses with OperationInvalid and 400.
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder8Bit || (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder10Bit && information.PinIndex == PinIndex.PinSetupDefault))
            {
                response.Result = new AggregateResult(ResultValue.OperationInvalid, "AddRTPInputStreamsRequest", "API Not supported on an encoder 8bits or 10bits device.");
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "API Not supported on an encoder 8bits or 10bits device."
                };
            }
            Context ctx = new Context();
            SettingsExtraData extraData = new SettingsExtraData();
            if (request.PendingChanges)
            {
                ctx.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                // The current settings are cloned before the new module is added.
                ctx.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out long bootedSettingsCount).DeepClone() as Settings;
            }

            var pipeline = ctx.Settings.Pipeline;

            IModule newModule = null;
            // The request settings must be present and must declare RTP. For example, a body whose
            // Protocol is SRT is refused here with InvalidParameters and 400, before the pipeline
            // is touched.
            if (request.InputStreamSettings == null || (request.InputStreamSettings.Protocol != StreamingProtocol.RTP))
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "AddRTPInputStreamsRequest", "Invalid rtp input stream settings in the request.");
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, Invalid rtp input stream settings in the request.", true);
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "Invalid rtp input stream settings in the request."
                };
            }

            // The request settings go straight into a new Streamer<RTPSettings>, whose ID is
            // reported back.
            Streamer<RTPSettings> newStreamer = new Streamer<RTPSettings>();
            newStreamer.Settings = request.InputStreamSettings;
            newModule = newStreamer;

            // The new module joins Modules with no connections made here.
            pipeline.Modules.Add(newModule);

            if (newModule != null)
            {
                if (!request.PendingChanges)
                {
                    // The device applies the full settings. The extra data passed with them is
                    // empty for RTP.
                    response.Result = ApplyNewSettings(ctx.Settings, extraData, "AddRTPInputStreamsRequest");
                }
                else
                {
                    // The pending path stages the pipeline in the temporary settings and reports
                    // Success.
                    DeviceContextHelper.Instance.UpdateTempSettings(ctx.Settings);
                    response.Result = new AggregateResult(ResultValue.Success, "AddRTPInputStreamsRequest", "Temporary settings update");
                }

                if (response.Result.IsSuccess)
                {
                    // On success, the response describes the new stream with its ID and the
                    // request settings.
                    RTPStreamers streamer = new RTPStreamers { StreamerGUID = newModule.ModuleID, StreamerBaseInfo = request.InputStreamSettings, StreamerInfo = request.InputStreamSettings, Protocol = StreamingProtocol.RTP };
                    response.InputStream = streamer;
                }
                else
                {
                    // A non-success result from the device is returned with 400 and the fixed
                    // description below.
                    Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, The rtp input stream was not correctly created.", true);
                    return new HttpResult(response, HttpStatusCode.BadRequest)
                    {
                        StatusDescription = "The rtp input stream was not correctly created."
                    };
                }
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "AddRTPInputStreamsRequest", "The rtp input stream was not correctly created.");
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "The rtp input stream was not correctly created."
                };
            }
            // The new module's ID is logged, and the answer is 201 Created.
            Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.Created}, Module Id : {response.InputStream.StreamerGUID}");
            return new HttpResult(response, HttpStatusCode.Created);
        }
        
        /// <summary>
        /// Creates a new RTSP input streamer with the same validate, add, then stage-or-apply flow
        /// as the MPEG2TS and RTP adds.
        /// </summary>
        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Post(AddRTSPInputStreamsRequest request)
        {
            // The request body is logged through ToSafeJson.
            Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] {request.ToSafeJson()} - {request.GetType().Name} performed");
            AddRTSPInputStreamsResponse response = new AddRTSPInputStreamsResponse();

            var information = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out long bootedInformationCount).DeepClone() as Information;
            // This is the subsystem gate. A refused request leaves every settings store unchanged.
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder8Bit || (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder10Bit && information.PinIndex == PinIndex.PinSetupDefault))
            {
                response.Result = new AggregateResult(ResultValue.OperationInvalid, "AddRTSPInputStreamsRequest", "API Not supported on an encoder 8bits or 10bits device.");
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "API Not supported on an encoder 8bits or 10bits device."
                };
            }
            Context ctx = new Context();
            SettingsExtraData extraData = new SettingsExtraData();
            if (request.PendingChanges)
            {
                ctx.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                // The clone is edited, so a failed apply leaves the helper's settings as they
                // were.
                ctx.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out long bootedSettingsCount).DeepClone() as Settings;
            }

            var pipeline = ctx.Settings.Pipeline;

            IModule newModule = null;
            // The body must carry settings whose Protocol is RTSP. Anything else, including a
            // missing body, gives 400.
            if (request.InputStreamSettings == null || (request.InputStreamSettings.Protocol != StreamingProtocol.RTSP))
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "AddRTSPInputStreamsRequest", "Invalid rtsp  input stream settings in the request.");
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, Invalid rtsp  input stream settings in the request.", true);
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "Invalid rtsp  input stream settings in the request."
                };
            }

            // The new Streamer<RTSPSettings> wraps the request settings. Its own ID is reported to
            // the client.
            Streamer<RTSPSettings> newStreamer = new Streamer<RTSPSettings>();
            newStreamer.Settings = request.InputStreamSettings;
            newModule = newStreamer;

            // The streamer is added to the pipeline with no Connect call.
            pipeline.Modules.Add(newModule);


            if (newModule != null)
            {
                if (!request.PendingChanges)
                {
                    // Without PendingChanges, the whole settings object is sent to the device with
                    // empty extra data.
                    response.Result = ApplyNewSettings(ctx.Settings, extraData, "AddRTSPInputStreamsRequest");
                }
                else
                {
                    // With PendingChanges, the temporary settings are replaced, and the result is
                    // a local Success.
                    DeviceContextHelper.Instance.UpdateTempSettings(ctx.Settings);
                    response.Result = new AggregateResult(ResultValue.Success, "AddRTSPInputStreamsRequest", "Temporary settings update");
                }

                if (response.Result.IsSuccess)
                {
                    // On success, the returned stream carries the new ID, with the request
                    // settings as both base info and full info.
                    RTSPStreamers streamer = new RTSPStreamers { StreamerGUID = newModule.ModuleID, StreamerBaseInfo = request.InputStreamSettings, StreamerInfo = request.InputStreamSettings, Protocol = StreamingProtocol.RTSP };
                    response.InputStream = streamer;
                }
                else
                {
                    // When the apply fails, the device's Result is returned with 400.
                    Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, The rtsp input stream was not correctly created.", true);
                    return new HttpResult(response, HttpStatusCode.BadRequest)
                    {
                        StatusDescription = "The rtsp input stream was not correctly created."
                    };
                }
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "AddRTSPInputStreamsRequest", "The rtsp input stream was not correctly created.");
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "The rtsp input stream was not correctly created."
                };
            }
            // Success, staged or applied, answers 201 Created.
            Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.Created}, Module Id :  {response.InputStream.StreamerGUID}");
            return new HttpResult(response, HttpStatusCode.Created);
        }

        /// <summary>
        /// Creates a new SRT input streamer. When encryption is on, the passphrase is moved into
        /// the extra credentials before the settings are applied to the device.
        /// </summary>
        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Post(AddSRTInputStreamsRequest request)
        {
            // Unlike the other add handlers, this log line leaves out the request body and records
            // only the URL and the request type.
            Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] - {request.GetType().Name} performed");
            AddSRTInputStreamsResponse response = new AddSRTInputStreamsResponse();

            var information = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out long bootedInformationCount).DeepClone() as Information;

            // This is the subsystem gate, with the same 400 answer as elsewhere.
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder8Bit || (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder10Bit && information.PinIndex == PinIndex.PinSetupDefault))
            {
                response.Result = new AggregateResult(ResultValue.OperationInvalid, "AddSRTInputStreamsRequest", "API Not supported on an encoder 8bits or 10bits device.");
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "API Not supported on an encoder 8bits or 10bits device."
                };
            }

            Context ctx = new Context();
            SettingsExtraData extraData = new SettingsExtraData();

            if (request.PendingChanges)
            {
                ctx.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                // The cloned current settings receive the new module.
                ctx.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out long bootedSettingsCount).DeepClone() as Settings;
            }

            var pipeline = ctx.Settings.Pipeline;

            IModule newModule = null;
            // The request settings must be present and must declare SRT, or the request is refused
            // with 400 before any edit.
            if (request.InputStreamSettings == null || (request.InputStreamSettings.Protocol != StreamingProtocol.SRT))
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "AddSRTInputStreamsRequest", "Invalid srt  input stream settings in the request.");
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, Invalid srt  input stream settings in the request.", true);
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "Invalid srt  input stream settings in the request."
                };
            }

            // The new streamer takes the request settings, including Encryption, BasePort and
            // Passphrase.
            Streamer<SRTSettings> newStreamer = new Streamer<SRTSettings>();
            newStreamer.Settings = request.InputStreamSettings;
            newModule = newStreamer;

            // The module is added unconnected, as in the other add handlers.
            pipeline.Modules.Add(newModule);

            if (newModule != null)
            {
                // The passphrase handling happens only on the apply path. With PendingChanges, the
                // settings are staged with the passphrase left in place.
                if (!request.PendingChanges)
                {
                    // For any Encryption other than NoAES, the credential is built from the
                    // settings. For example, BasePort 9000 gives UserName "9000", and the Password
                    // is the request passphrase. Both are stored under the new module's ID string.
                    if (((newModule as Streamer<SRTSettings>).Settings.Encryption != AES.NoAES))
                    {
                        extraData.RtmpStreamCredentials.Add(newModule.ModuleID.ToString(),
                            new Credentials()
                            {
                                UserName = string.Format("{0}", (newModule as Streamer<SRTSettings>).Settings.BasePort),
                                Password = (newModule as Streamer<SRTSettings>).Settings.Passphrase
                            });
                        (newModule as Streamer<SRTSettings>).Settings.Passphrase = "";
                    }

                    // The passphrase in the streamer settings has already been set to the empty
                    // string, so the device receives it only through the credentials in extraData.
                    response.Result = ApplyNewSettings(ctx.Settings, extraData, "AddSRTInputStreamsRequest");
                }
                else
                {
                    // The pending path stores the temporary settings and reports the local
                    // Success.
                    DeviceContextHelper.Instance.UpdateTempSettings(ctx.Settings);
                    response.Result = new AggregateResult(ResultValue.Success, "AddSRTInputStreamsRequest", "Temporary settings update");
                }

                if (response.Result.IsSuccess)
                {
                    // On success, the response carries the new ID and the request settings object.
                    SRTStreamers streamer = new SRTStreamers { StreamerGUID = newModule.ModuleID, StreamerBaseInfo = request.InputStreamSettings, StreamerInfo = request.InputStreamSettings, Protocol = StreamingProtocol.SRT };
                    response.InputStream = streamer;
                }
                else
                {
                    // A failed apply answers 400 with the device's Result.
                    Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, The srt input stream was not correctly created.", true);
                    return new HttpResult(response, HttpStatusCode.BadRequest)
                    {
                        StatusDescription = "The srt input stream was not correctly created."
                    };
                }
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "AddSRTInputStreamsRequest", "The srt streamer was not correctly created.");
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "The srt input stream was not correctly created."
                };
            }
            // Success answers 201 Created and logs the new module ID.
            Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.Created}, Module Id :  {response.InputStream.StreamerGUID}");
            return new HttpResult(response, HttpStatusCode.Created);
        }

        /// <summary>
        /// Replaces an existing module with a new MPEG2TS streamer that keeps the same GUID and
        /// uses the settings from the request body. The change is then staged or applied. Result
        /// values map to 404 for InvalidParameters, 400 for any other non-success value, and 200
        /// for Success.
        /// </summary>
        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Put(SetMPEG2TSInputStreamRequest request)
        {
            // The request body is logged through ToSafeJson.
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] {request.ToSafeJson()} - {request.GetType().Name} performed");
            SetMPEG2TSInputStreamResponse response = new SetMPEG2TSInputStreamResponse();
            Context ctx = new Context();
            var information = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out long bootedInformationCount).DeepClone() as Information;
            // This is the subsystem gate. A refused request gets OperationInvalid and 400.
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder8Bit || (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder10Bit && information.PinIndex == PinIndex.PinSetupDefault))
            {
                response.Result = new AggregateResult(ResultValue.OperationInvalid, "SetMPEG2TSInputStreamRequest", "API Not supported on an encoder 8bits or 10bits device.");
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "API Not supported on an encoder 8bits or 10bits device."
                };
            }
            if (request.PendingChanges)
            {
                ctx.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                // The clone is edited, so a failed apply leaves the helper's current settings
                // unchanged.
                ctx.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out long bootedSettingsCount).DeepClone() as Settings;
            }
            // The extra data stays empty for MPEG2TS updates.
            SettingsExtraData extraData = new SettingsExtraData();

            var pipeline = ctx.Settings.Pipeline;

            // The ?. operator catches both a missing InputStream and a missing StreamerInfo, and
            // either one gives 400 before the pipeline is unfrozen.
            if (request.InputStream?.StreamerInfo == null)
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "SetMPEG2TSInputStreamRequest", "Invalid mpeg2ts input stream settings in the request.");
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "Invalid mpeg2ts input stream settings in the request."
                };
            }

            // The pipeline is unfrozen before Modules is searched and edited.
            pipeline.UnfreezeFromSerialization();

            // The module is matched by ID only. Unlike Get and Delete, the match does not require
            // a null In or a particular module type.
            var mod = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.InputStreamGUID);

            if ((mod != null) && (request.InputStream.StreamerInfo != null))
            {
                IInModule inMod = mod as IInModule;

                // The replacement reuses the request GUID as its ModuleID, so clients keep the
                // same identifier after the update.
                var newStreamer = new Streamer<MPEG2TSSettings>();
                newStreamer.ModuleID = request.InputStreamGUID;
                newStreamer.Settings = request.InputStream.StreamerInfo;

                // The old module is removed and the new streamer is appended. No Connect call is
                // made here, and the new module takes only the ID and settings from the request.
                pipeline.Modules.Remove(mod);
                pipeline.Modules.Add(newStreamer);

                if (request.PendingChanges)
                {
                    // With PendingChanges, the edit goes only to the temporary settings and
                    // reports Success.
                    DeviceContextHelper.Instance.UpdateTempSettings(ctx.Settings);
                    response.Result = new AggregateResult(ResultValue.Success, "SetMPEG2TSInputStreamRequest", "Temporary settings update");
                }
                else
                {
                    // Without PendingChanges, the device applies the settings, and its result
                    // decides the status below.
                    response.Result = ApplyNewSettings(ctx.Settings, extraData, "SetMPEG2TSInputStreamRequest");
                }

            }
            else
            {
                // An unknown GUID gives InvalidParameters, which becomes 404 below.
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "SetMPEG2TSInputStreamRequest", "Invalid or missing input stream GUID.");
            }

            // InvalidParameters maps to 404 whether it came from the lookup or from the device.
            if (response.Result.Value == ResultValue.InvalidParameters)
            {
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound)
                {
                    StatusDescription = "Invalid parameter(s)."
                };
            }
            else if (response.Result.Value != ResultValue.Success)
            {
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, Unable to update the mpeg2ts input stream in the pipeline.", true);
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "Unable to update the mpeg2ts input stream in the pipeline."
                };
            }

            // Only Success reaches 200, with the response carrying just the Result.
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
            return response;
        }

        /// <summary>
        /// Replaces the module with the given GUID by a new RTP streamer built from the request
        /// settings, using the same flow and status mapping as the MPEG2TS update.
        /// </summary>
        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Put(SetRTPInputStreamRequest request)
        {
            // The request body is logged through ToSafeJson.
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] {request.ToSafeJson()} - {request.GetType().Name} performed");
            SetRTPInputStreamResponse response = new SetRTPInputStreamResponse();
            Context ctx = new Context();

            var information = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out long bootedInformationCount).DeepClone() as Information;
            // This is the subsystem gate, refused with 400.
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder8Bit || (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder10Bit && information.PinIndex == PinIndex.PinSetupDefault))
            {
                response.Result = new AggregateResult(ResultValue.OperationInvalid, "SetRTPInputStreamRequest", "API Not supported on an encoder 8bits or 10bits device.");
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "API Not supported on an encoder 8bits or 10bits device."
                };
            }

            if (request.PendingChanges)
            {
                ctx.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                // The current settings are cloned before being edited.
                ctx.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out long bootedSettingsCount).DeepClone() as Settings;
            }

            // No credentials are added for RTP, so the device receives empty extra data.
            SettingsExtraData extraData = new SettingsExtraData();

            var pipeline = ctx.Settings.Pipeline;

            // A missing InputStream or StreamerInfo is rejected with 400.
            if (request.InputStream?.StreamerInfo == null)
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "SetRTPInputStreamRequest", "Invalid rtp input stream settings in the request.");
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "Invalid rtp input stream settings in the request."
                };
            }

            // The pipeline is unfrozen before its modules are searched.
            pipeline.UnfreezeFromSerialization();

            // The match is by ID alone, so a module of any type with this GUID is replaced.
            var mod = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.InputStreamGUID);

            if ((mod != null) && (request.InputStream.StreamerInfo != null))
            {
                var inMod = mod as IInModule;
                // The new streamer keeps the request GUID and takes the RTP settings from the
                // body.
                var newStreamer = new Streamer<RTPSettings>();
                newStreamer.ModuleID = request.InputStreamGUID;
                newStreamer.Settings = request.InputStream.StreamerInfo;                
                // Remove and Add swap the module. Nothing is connected to the new streamer here.
                pipeline.Modules.Remove(mod);

                pipeline.Modules.Add(newStreamer);

                if (request.PendingChanges)
                {
                    // Pending updates only replace the temporary settings and report Success.
                    DeviceContextHelper.Instance.UpdateTempSettings(ctx.Settings);
                    response.Result = new AggregateResult(ResultValue.Success, "SetRTPInputStreamRequest", "Temporary settings update");
                }
                else
                {
                    // Otherwise the device applies the settings and returns the result.
                    response.Result = ApplyNewSettings(ctx.Settings, extraData, "SetRTPInputStreamRequest");
                }

            }
            else
            {
                // An unknown GUID gives InvalidParameters, which becomes 404.
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "SetRTPInputStreamRequest", "Invalid or missing input stream GUID.");
            }

            // InvalidParameters gives 404. Any other value that is not Success gives 400.
            if (response.Result.Value == ResultValue.InvalidParameters)
            {
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound)
                {
                    StatusDescription = "Invalid parameter(s)."
                };
            }
            else if (response.Result.Value != ResultValue.Success)
            {
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, Unable to update the rtp input stream in the pipeline.", true);
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "Unable to update the rtp input stream in the pipeline."
                };
            }

            // Success answers 200.
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
            return response;
        }

        /// <summary>
        /// Replaces the module with the given GUID by a new RTSP streamer built from the request
        /// settings, with the same staging and status mapping as the other updates.
        /// </summary>
        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Put(SetRTSPInputStreamRequest request)
        {
            // The request body is logged through ToSafeJson.
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] {request.ToSafeJson()} - {request.GetType().Name} performed");
            SetRTSPInputStreamResponse response = new SetRTSPInputStreamResponse();
            Context ctx = new Context();
            var information = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out long bootedInformationCount).DeepClone() as Information;
            // This is the subsystem gate, refused with 400.
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder8Bit || (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder10Bit && information.PinIndex == PinIndex.PinSetupDefault))
            {
                response.Result = new AggregateResult(ResultValue.OperationInvalid, "SetRTSPInputStreamRequest", "API Not supported on an encoder 8bits or 10bits device.");
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "API Not supported on an encoder 8bits or 10bits device."
                };
            }
            if (request.PendingChanges)
            {
                ctx.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                // The cloned current settings are what get edited and sent.
                ctx.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out long bootedSettingsCount).DeepClone() as Settings;
            }

          
            // The extra data stays empty for RTSP updates.
            SettingsExtraData extraData = new SettingsExtraData();

            var pipeline = ctx.Settings.Pipeline;

            // A body without InputStream or StreamerInfo gives 400.
            if (request.InputStream?.StreamerInfo == null)
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "SetRTSPInputStreamRequest", "Invalid rtsp input stream settings in the request.");
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "Invalid rtsp input stream settings in the request."
                };
            }

            // The pipeline is unfrozen before the lookup and the edit.
            pipeline.UnfreezeFromSerialization();

            // The match is by ID only. It does not check the type of the existing module or
            // whether its In is null.
            var mod = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.InputStreamGUID);

            if ((mod != null) && (request.InputStream.StreamerInfo != null))
            {
                IInModule inMod = mod as IInModule;

                // The replacement keeps the request GUID and carries the RTSP settings from the
                // body.
                var newStreamer = new Streamer<RTSPSettings>();
                newStreamer.ModuleID = request.InputStreamGUID;
                newStreamer.Settings = request.InputStream.StreamerInfo;
                // The old module is removed and the new one appended. No connections are made
                // here.
                pipeline.Modules.Remove(mod);

                pipeline.Modules.Add(newStreamer);

                if (request.PendingChanges)
                {
                    // Staged updates replace the temporary settings and report Success.
                    DeviceContextHelper.Instance.UpdateTempSettings(ctx.Settings);
                    response.Result = new AggregateResult(ResultValue.Success, "SetRTSPInputStreamRequest", "Temporary settings update");
                }
                else
                {
                    // Applied updates return the device's result.
                    response.Result = ApplyNewSettings(ctx.Settings, extraData, "SetRTSPInputStreamRequest");
                }

            }
            else
            {
                // An unknown GUID gives InvalidParameters, which becomes 404.
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "SetRTSPInputStreamRequest", "Invalid or missing input stream GUID.");

            }

            // Status mapping: InvalidParameters gives 404, any other non-Success value gives 400,
            // and Success gives 200.
            if (response.Result.Value == ResultValue.InvalidParameters)
            {
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound)
                {
                    StatusDescription = "Invalid parameter(s)."
                };
            }
            else if (response.Result.Value != ResultValue.Success)
            {
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, Unable to update the rtsp input stream in the pipeline.", true);
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "Unable to update the rtsp input stream in the pipeline."
                };
            }

            // Success answers 200 with the Result.
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
            return response;
        }

        /// <summary>
        /// Replaces the module with the given GUID by a new SRT streamer. When the settings are
        /// applied, the SRT passphrase credential is added, or a null entry is sent, depending on
        /// how Encryption changes between the old and new settings.
        /// </summary>
        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Put(SetSRTInputStreamRequest request)
        {
            // As in the SRT add, the request body is left out of this log line.
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] - {request.GetType().Name} performed");
            SetSRTInputStreamResponse response = new SetSRTInputStreamResponse();
            Context ctx = new Context();

            var information = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out long bootedInformationCount).DeepClone() as Information;

            // This is the subsystem gate, refused with 400.
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder8Bit || (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder10Bit && information.PinIndex == PinIndex.PinSetupDefault))
            {
                response.Result = new AggregateResult(ResultValue.OperationInvalid, "SetSRTInputStreamRequest", "API Not supported on an encoder 8bits or 10bits device.");
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "API Not supported on an encoder 8bits or 10bits device."
                };
            }

            if (request.PendingChanges)
            {
                ctx.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                // The current settings are cloned, so the old module read below comes from the
                // copy.
                ctx.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out long bootedSettingsCount).DeepClone() as Settings;
            }

            SettingsExtraData extraData = new SettingsExtraData();

            var pipeline = ctx.Settings.Pipeline;

            // A missing InputStream or StreamerInfo is rejected with 400.
            if (request.InputStream?.StreamerInfo == null)
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "SetSRTInputStreamRequest", "Invalid srt input stream settings in the request.");
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "Invalid srt input stream settings in the request."
                };
            }

            // The pipeline is unfrozen before the lookup.
            pipeline.UnfreezeFromSerialization();

            // The old module is matched by ID only.
            var mod = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.InputStreamGUID);
            // The old streamer is captured before it is removed, so its Encryption can be compared
            // with the new one. origStreamer is null when the existing module is not a
            // Streamer<SRTSettings>.
            var origStreamer = mod as Streamer<SRTSettings>;

            if ((mod != null) && (request.InputStream.StreamerInfo != null))
            {
                IInModule inMod = mod as IInModule;

                // The replacement keeps the GUID and takes the SRT settings, passphrase included,
                // from the body.
                var newStreamer = new Streamer<SRTSettings>();
                newStreamer.ModuleID = request.InputStreamGUID;
                newStreamer.Settings = request.InputStream.StreamerInfo;
                // The old module is removed and the new one appended. No connections are made
                // here.
                pipeline.Modules.Remove(mod);

                pipeline.Modules.Add(newStreamer);

                if (request.PendingChanges)
                {
                    // Staged updates keep the passphrase inside the temporary settings. Nothing is
                    // moved into extra data.
                    DeviceContextHelper.Instance.UpdateTempSettings(ctx.Settings);
                    response.Result = new AggregateResult(ResultValue.Success, "SetSRTInputStreamRequest", "Temporary settings update");
                }
                else
                {
                    // The cases work out as follows. If the old stream was encrypted and the new
                    // one is NoAES, a null credential entry is sent. If the new stream is
                    // encrypted, a credential is sent whatever the old setting was. If both are
                    // NoAES, nothing is added. For example, a change from an AES mode to NoAES
                    // sends a null entry under the module ID.
                    if (origStreamer != null && origStreamer.Settings.Encryption != AES.NoAES && newStreamer.Settings.Encryption == AES.NoAES)
                    {
                        extraData.RtmpStreamCredentials.Add(newStreamer.ModuleID.ToString(), null);
                    }
                    else if (newStreamer.Settings.Encryption != AES.NoAES)
                    {
                        // The credential uses BasePort as a string for UserName and the new
                        // passphrase as Password. For example, BasePort 5000 gives UserName
                        // "5000".
                        extraData.RtmpStreamCredentials.Add(newStreamer.ModuleID.ToString(), new Credentials()
                        {
                            UserName = string.Format("{0}", (newStreamer as Streamer<SRTSettings>).Settings.BasePort),
                            Password = (newStreamer as Streamer<SRTSettings>).Settings.Passphrase
                        });
                        (newStreamer as Streamer<SRTSettings>).Settings.Passphrase = "";
                    }

                    // The device applies the settings together with any credential entry.
                    response.Result = ApplyNewSettings(ctx.Settings, extraData, "SetSRTInputStreamRequest");
                }
            }
            else
            {
                // An unknown GUID gives InvalidParameters, which becomes 404.
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "SetSRTInputStreamRequest", "Invalid or missing input stream GUID.");
            }

            // InvalidParameters gives 404. Any other non-Success value gives 400.
            if (response.Result.Value == ResultValue.InvalidParameters)
            {
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound)
                {
                    StatusDescription = "Invalid parameter(s)."
                };
            }
            else if (response.Result.Value != ResultValue.Success)
            {
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, Unable to update the srt input stream in the pipeline.", true);
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "Unable to update the srt input stream in the pipeline."
                };
            }

            // Success answers 200.
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
            return response;
        }

        /// <summary>
        /// Sends the edited settings and extra data to the remote device under the session's user
        /// name and the caller's IP address. When the device returns new settings data, the cached
        /// copy is refreshed. nameOfClass is used only in error messages and results, so callers
        /// pass their request type name.
        /// </summary>
        public AggregateResult ApplyNewSettings(Types.Settings settings, SettingsExtraData extraData, string nameOfClass)
        {
            AggregateResult aggRes = null;
            bool retry = false;
            do
            {
                try
                {
                    // When device initialisation is not done, nothing is sent, and the caller gets
                    // ResourceUnavailable. Delete maps that to 500; the add and update handlers
                    // map it to 400.
                    if (WebServiceUtils.EnsureInitDone())
                    {
                        // The ServiceStack session supplies the user name that is sent with the
                        // settings. Request.RemoteIp supplies the caller's address.
                        AuthUserSession session = SessionAs<AuthUserSession>();


                        // The call returns a pair: Item1 is the device's AggregateResult, and
                        // Item2 is updated settings data, which may be null.
                        var results = WebServiceUtils.RemoteDevice.SetSettings(settings, extraData, session.UserName, Request.RemoteIp);

                        aggRes = results.Item1;
                        // The cached settings data is replaced only when the device returned some.
                        // A null Item2 leaves the helper's settings as they were, even when the
                        // result is Success.
                        if (results.Item2 != null)
                        {
                            DeviceContextHelper.Instance.UpdateSettingsData(results.Item2);
                        }
                    }
                    else
                    {
                        // The failed initialisation is logged with the caller's request name
                        // before the unavailable result is built.
                        Log.Error("EnsureInitDone() failed while handling " + nameOfClass + ".");
                        aggRes = new AggregateResult(ResultValue.ResourceUnavailable, nameOfClass);
                    }
                    retry = false;
                }
                catch (System.Exception ex)
                {
                    // Any exception is logged twice, once with the exception and once as a stack
                    // trace, and then rethrown. No AggregateResult is returned, none of the
                    // handlers catch it, and it leaves the service method.
                    Log.Error("Exception occurred in " + nameOfClass + " handling", ex);
                    Log.Error(ex.StackTrace);
                    throw;
                }
            } while (retry);
            // The result is returned only when no exception occurred. It is either the device's
            // result or ResourceUnavailable.
            return aggRes;
        }
    }
}
