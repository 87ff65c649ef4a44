/*
 * Serves the REST endpoints that list, read, add, replace and delete the streaming output modules
 * attached to an encoder in the device's processing pipeline, plus live SRT connection statistics.
 * Every handler follows the same path: log the call, refuse on a decoder subsystem, load either
 * the pending (temporary) settings or a deep clone of the persisted settings, find modules by GUID
 * and check that streamer, encoder and processor form a chain, then build a response with links or
 * edit the pipeline. Edits end either in UpdateTempSettings when PendingChanges is set, or in
 * ApplyNewSettings, which sends the whole settings object to the remote device. The private graph
 * walkers trace modules upstream or downstream, and ConnectAncillaryDataToStreamer uses them to
 * keep an ancillary capture wired to the processor while an SRT or MPEG2TS streamer asks for
 * ancillary data.
 */
using ServiceStack;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using QUALETRO.Types;
using QUALETRO.WebServiceModel;
using QUALETRO.Types.Extensions;
using QUALETRO.Device.Remoting.Utils;

namespace QUALETRO.Device.ServiceInterface
{
    /// <summary>
    /// ServiceStack attribute that lets a caller override the view and layout used for an HTML
    /// rendering, so the DefaultView named on each Get handler is only the fallback choice.
    /// </summary>
    [ClientCanSwapTemplates]
    public class StreamerServices : Service
    {
        /// <summary>
        /// One static logger shared by every handler of this service. Each handler writes one entry
        /// when it starts and one on each exit path; failure exits pass an extra true argument to
        /// InfoFormat, while success and Created exits omit it.
        /// </summary>
        private static readonly Utilities.Device.Log4netExt Log =
            new Utilities.Device.Log4netExt(log4net.LogManager.GetLogger(typeof(StreamerServices)));

        /// <summary>
        /// Lists every non-recorder output of one encoder, whatever its protocol, and adds
        /// navigation links to the per-protocol collections. The processor GUID is not looked up as
        /// a module; it only has to equal the encoder's input ID.
        /// </summary>
        [DefaultView("StreamerResponse")]
        public object Get(GetStreamersRequest request)
        {
            // Entry log line; ToGetUrl rebuilds the request route from the request DTO, so the
            // logged URL reflects the parsed fields rather than the raw query string.
            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] - {request.GetType().Name} performed");

            var response = new GetStreamersResponse();
            var context = new Context();

            // Device information is fetched and cloned only to read SubsystemID; when it equals
            // the decoder subsystem value the request stops here with 400 and an OperationFailed
            // result, before any settings are loaded.
            Information information = DeviceContextHelper.Instance.GetInformation(0, 0, out var informationTimeStamp).DeepClone() as Information;
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder)    // Decoder 
            {
                response.Result = new AggregateResult(ResultValue.OperationFailed, "GetStreamersRequest",
                                   "API Not supported on a decoder device.");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }

            // PendingChanges picks the source of the pipeline. When true, the temporary (not yet
            // applied) settings are read as GetTempSettings returns them; when false, the
            // persisted settings selected by BootMark and SettingsMark are deep-cloned, so later
            // pipeline edits in this handler touch only the copy.
            if (request.PendingChanges)
            {
                context.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark,
                                        request.SettingsMark, out var settingsTimeStamp).DeepClone() as Settings;
            }

            // The pipeline is unfrozen before the In and Outs links of its modules are followed
            // below.
            var pipeline = context.Settings.Pipeline;
            pipeline.UnfreezeFromSerialization();

            // Where is lazy; the filter runs when the loop further down enumerates it. A module ID
            // normally matches at most one module, but the loops below would handle several
            // matches.
            var modules = pipeline.Modules.Where(m => m.ModuleID == request.EncoderGUID);

            // Rejects a request whose encoder ID is unset. An ID that is set but matches nothing
            // is not caught here; it leaves the streamer list empty and ends in the 404 "Streamer
            // not found" branch below.
            if (request.EncoderGUID == Guid.Empty || modules == null)
            {
                response.Result = new AggregateResult(ResultValue.LookupFailed, "GetStreamersRequest",
                                  "Unknown encoder GUID");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing encoder GUID." };
            }

            // The foreach performs an explicit cast to Encoder on each match, so the encoder GUID
            // is expected to name an Encoder module.
            foreach (Encoder encoder in modules)
            {
                // An encoder whose input is not the requested processor contributes nothing, which
                // likewise ends in the empty-list 404 instead of a distinct processor error.
                if (encoder.In.ModuleID == request.ProcessorGUID)
                {
                    foreach (IModule encoderOut in encoder.Outs)
                    {
                        // encoder.Outs holds module references; each output's ID is looked up
                        // again in pipeline.Modules so that the module taken from the pipeline's
                        // own list is the one read.
                        var streamerModules = pipeline.Modules.Where(m => m.ModuleID == encoderOut.ModuleID);
                        foreach (IModule module in streamerModules)
                        {
                            // Recorders also hang off encoder outputs but are not streamers, so
                            // they are left out of both the list and the links.
                            if (module is Recorder) continue;
                            Streamers stream = new Streamers();
                            stream.StreamerGUID = module.ModuleID;
                            // StreamerBaseInfo holds the protocol-independent part of the
                            // streamer's settings; Protocol is copied from it so clients can
                            // branch on the protocol without opening the nested object.
                            stream.StreamerBaseInfo = StreamingProtocolSettingsBase.GetStreamBaseSettings(module);
                            stream.Protocol = stream.StreamerBaseInfo.Protocol;
                            response.Streamers.Add(stream);
                            // Lower-cased protocol name forms the URL segment; for example
                            // StreamingProtocol.MPEG2TS gives "mpeg2ts", which matches the
                            // collection route used by the MPEG2TS handlers.
                            string prot = stream.StreamerBaseInfo?.Protocol.ToString().ToLower();

                            // Per-streamer link, shaped as
                            // /api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/streamers/{protocol}/{StreamerGUID},
                            // which routes to the matching single-protocol Get with that streamer
                            // ID.
                            response.Links.Add(new RestResourceLink
                            {
                                Rel = "streamer",
                                Href = "/api/" + request.Version + "/processors/" + request.ProcessorGUID.ToString() +
                                        "/encoders/" + request.EncoderGUID.ToString() + "/streamers/" + prot
                                        + "/" + module.ModuleID.ToString()
                            });
                        }
                    }
                }
            }

            // These collection and parent links are added on every path that gets this far, so
            // they are present even in the 404 response returned when no streamer was found.
            response.Links.Add(new RestResourceLink { Rel = "rtsp", Href = "/api/" + request.Version + "/processors/" + request.ProcessorGUID.ToString() + "/encoders/" + request.EncoderGUID.ToString() + "/streamers/rtsp" });
            response.Links.Add(new RestResourceLink { Rel = "rtp", Href = "/api/" + request.Version + "/processors/" + request.ProcessorGUID.ToString() + "/encoders/" + request.EncoderGUID.ToString() + "/streamers/rtp" });
            response.Links.Add(new RestResourceLink { Rel = "rtmp", Href = "/api/" + request.Version + "/processors/" + request.ProcessorGUID.ToString() + "/encoders/" + request.EncoderGUID.ToString() + "/streamers/rtmp" });
            response.Links.Add(new RestResourceLink { Rel = "mpeg2ts", Href = "/api/" + request.Version + "/processors/" + request.ProcessorGUID.ToString() + "/encoders/" + request.EncoderGUID.ToString() + "/streamers/mpeg2ts" });
            response.Links.Add(new RestResourceLink { Rel = "mpeg2ts", Href = "/api/" + request.Version + "/processors/" + request.ProcessorGUID.ToString() + "/encoders/" + request.EncoderGUID.ToString() + "/streamers/srt" });
            response.Links.Add(new RestResourceLink { Rel = "parent", Href = "/api/" + request.Version + "/processors/" + request.ProcessorGUID.ToString() + "/encoders/" + request.EncoderGUID.ToString() });

            // An empty list is answered with 404 and LookupFailed; otherwise 200 with a Success
            // result and the filled response. The request ID fields are not checked again here.
            if (response.Streamers.IsEmpty())
            {
                response.Result = new AggregateResult(ResultValue.LookupFailed, "GetStreamersRequest", "Streamer not found");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Streamer not found" };
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.Success, "GetStreamersRequest");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
                return response;
            }
        }

        /// <summary>
        /// Returns RTSP streamers of one encoder. With a StreamerGUID it returns that single
        /// streamer after checking the streamer-encoder-processor chain and its protocol; without
        /// one it lists every RTSP output of the encoder.
        /// </summary>
        [DefaultView("RTSPStreamerResponse")]
        public object Get(GetRTSPStreamersRequest request)
        {
            // Entry log line for the RTSP read; ToGetUrl renders the request fields back into its
            // route.
            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] - {request.GetType().Name} performed");

            var response = new GetRTSPStreamersResponse();
            var context = new Context();

            // The subsystem check is repeated in every handler; on a decoder the request is
            // refused with 400 before settings are read.
            Information information = DeviceContextHelper.Instance.GetInformation(0, 0, out var informationTimeStamp).DeepClone() as Information;
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder)    // Decoder 
            {
                response.Result = new AggregateResult(ResultValue.OperationFailed, "GetRTSPStreamersRequest",
                                   "API Not supported on a decoder device.");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }

            // Same settings choice as the generic list: temporary settings for pending changes, or
            // a deep clone of the persisted settings keyed by BootMark and SettingsMark.
            if (request.PendingChanges)
            {
                context.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark,
                                        request.SettingsMark, out var settingsTimeStamp).DeepClone() as Settings;
            }

            // The pipeline is unfrozen before the In links of the streamer and encoder are
            // compared below.
            var pipeline = context.Settings.Pipeline;
            pipeline.UnfreezeFromSerialization();

            // A set StreamerGUID selects the single-streamer mode; an unset one selects the list
            // mode in the else branch.
            if (request.StreamerGUID != Guid.Empty)
            {
                // Only modules exposing a single input (IInModule) are searched, because the chain
                // check reads the streamer's In.
                var moduleStreamer = pipeline.Modules.OfType<IInModule>().FirstOrDefault(m => m.ModuleID == request.StreamerGUID);

                // A missing streamer and a recorder with that ID both take the "Invalid or missing
                // streamer GUID" 404 path at the end of this block.
                if (moduleStreamer != null && moduleStreamer is not Recorder)
                {
                    // The processor may be any module type, while the encoder must expose a single
                    // input. Both lookups are used in the comparison below without a null check,
                    // so this branch relies on the request's encoder and processor IDs naming
                    // existing modules.
                    var moduleProcessor = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.ProcessorGUID);
                    var moduleEncoder = pipeline.Modules.OfType<IInModule>().FirstOrDefault(m => m.ModuleID == request.EncoderGUID);
                    // The chain must hold at both links: streamer.In is the encoder and encoder.In
                    // is the processor. For example a streamer fed by encoder E, with E fed by
                    // processor P, passes only when the request names E and P.
                    if (moduleStreamer.In.ModuleID == moduleEncoder.ModuleID && moduleEncoder.In.ModuleID == moduleProcessor.ModuleID)
                    {
                        // A streamer in the right place but of another protocol is answered with
                        // 400 rather than 404, because the IDs were valid.
                        if (StreamingProtocolSettingsBase.GetStreamBaseSettings(moduleStreamer).Protocol == StreamingProtocol.RTSP)
                        {
                            RTSPStreamers stream = new RTSPStreamers();
                            stream.StreamerGUID = moduleStreamer.ModuleID;
                            stream.StreamerBaseInfo = StreamingProtocolSettingsBase.GetStreamBaseSettings(moduleStreamer);
                            stream.Protocol = StreamingProtocol.RTSP;
                            // The protocol test above is what this cast relies on: a streamer
                            // reporting RTSP is read as Streamer<RTSPSettings> to expose its full
                            // RTSP settings.
                            var moduleStreamerSetting = moduleStreamer as Streamer<RTSPSettings>;
                            stream.StreamerInfo = moduleStreamerSetting.Settings;
                            response.Streamers.Add(stream);

                            // For a single streamer the parent link points to the RTSP collection
                            // of the same encoder.
                            response.Links.Add(new RestResourceLink { Rel = "parent", Href = "/api/" + request.Version + "/processors/" + request.ProcessorGUID.ToString() + "/encoders/" + request.EncoderGUID.ToString() + "/streamers/rtsp" });
                        }
                        else
                        {
                            response.Result = new AggregateResult(ResultValue.LookupFailed, "GetRTSPStreamersRequest",
                                "Streamer is not of RTSP protocol.");
                            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                            return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Streamer is not of RTSP protocol." };
                        }
                    }
                    else
                    {
                        // Reached only when at least one of the two links failed, so exactly one
                        // of these three branches sets Result: both links broken, only the
                        // streamer-encoder link broken, or only the encoder-processor link broken.
                        if(moduleStreamer.In.ModuleID != moduleEncoder.ModuleID  && moduleEncoder.In.ModuleID != moduleProcessor.ModuleID)
                        {
                            response.Result = new AggregateResult(ResultValue.LookupFailed, "GetRTSPStreamersRequest",
                                "Invalid or missing encoder and processor GUID.");
                        }
                        else if(moduleStreamer.In.ModuleID != moduleEncoder.ModuleID)
                        {
                            response.Result = new AggregateResult(ResultValue.LookupFailed, "GetRTSPStreamersRequest",
                                "Invalid or missing encoder GUID.");
                        }
                        else if (moduleEncoder.In.ModuleID != moduleProcessor.ModuleID)
                        {
                            response.Result = new AggregateResult(ResultValue.LookupFailed, "GetRTSPStreamersRequest",
                                "Invalid or missing processor GUID.");
                        }
                        Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                        // All three cases share one StatusDescription; the specific cause travels
                        // in Result.Details and in the log line.
                        return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid parameter(s)." };
                    }
                }
                else
                {
                    // Covers both an ID that matches no single-input module and an ID that names a
                    // recorder.
                    response.Result = new AggregateResult(ResultValue.LookupFailed, "GetRTSPStreamersRequest",
                        "Invalid or missing streamer GUID.");
                    Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                    return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing streamer GUID." };
                }
            }
            else
            { 
                // List mode walks the encoder's outputs exactly as the generic list does, but
                // keeps only RTSP streamers.
                var modules = pipeline.Modules.Where(m => m.ModuleID == request.EncoderGUID);
                foreach (Encoder encoder in modules)
                {
                    if (encoder.In.ModuleID == request.ProcessorGUID)
                    { 
                        foreach (IModule encoderOut in encoder.Outs)
                        {
                            var streamerModules = pipeline.Modules.Where(m => m.ModuleID == encoderOut.ModuleID);

                            foreach (IModule module in streamerModules)
                            {
                                // The continue applies to recorders only; the braces that follow
                                // just group the statements for every other module.
                                if (module is Recorder) continue;
                                {
                                    // Streamers of other protocols are skipped silently; they are
                                    // served by their own endpoints.
                                    if (StreamingProtocolSettingsBase.GetStreamBaseSettings(module).Protocol == StreamingProtocol.RTSP)
                                    {
                                        RTSPStreamers stream = new RTSPStreamers();
                                        stream.StreamerGUID = module.ModuleID;
                                        stream.StreamerBaseInfo = StreamingProtocolSettingsBase.GetStreamBaseSettings(module);
                                        stream.Protocol = StreamingProtocol.RTSP;
                                        var moduleStreamerSetting = module as Streamer<RTSPSettings>;
                                        stream.StreamerInfo = moduleStreamerSetting.Settings;
                                        response.Streamers.Add(stream);

                                        response.Links.Add(new RestResourceLink
                                        {
                                            Rel = "streamer",
                                            Href = "/api/" + request.Version + "/processors/" + request.ProcessorGUID.ToString() +
                                                        "/encoders/" + request.EncoderGUID.ToString() + "/streamers/rtsp/" + module.ModuleID.ToString()
                                        });
                                    }
                                }
                            }
                        }
                    }
                }
                // In list mode the parent link points to the generic streamer collection of the
                // encoder.
                response.Links.Add(new RestResourceLink { Rel = "parent", Href = "/api/" + request.Version + "/processors/" + request.ProcessorGUID.ToString() + "/encoders/" + request.EncoderGUID.ToString() + "/streamers/" });
            }
            
            // In list mode this condition is false, so an encoder with no RTSP streamers, or with
            // mismatched IDs, still gets 200 with an empty list and a Success result.
            if(request.StreamerGUID != Guid.Empty && response.Streamers.IsEmpty())
            {
                response.Result = new AggregateResult(ResultValue.LookupFailed, "GetRTSPStreamersRequest",
                    "Invalid or missing streamer GUID.");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing streamer GUID." };
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.Success, "GetRTSPStreamersRequest");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
                return response;
            }
        }

        /// <summary>
        /// RTMP counterpart of the RTSP read: single-streamer mode with chain and protocol checks
        /// when StreamerGUID is set, otherwise a list of the encoder's RTMP outputs.
        /// </summary>
        [DefaultView("RTMPStreamerResponse")]
        public object Get(GetRTMPStreamersRequest request)
        {
            // Entry log line for the RTMP read.
            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] - {request.GetType().Name} performed");

            var response = new GetRTMPStreamersResponse();
            var context = new Context();

            // Refused with 400 on the decoder subsystem before any settings are read.
            Information information = DeviceContextHelper.Instance.GetInformation(0, 0, out var informationTimeStamp).DeepClone() as Information;
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder)    // Decoder 
            {
                response.Result = new AggregateResult(ResultValue.OperationFailed, "GetRTMPStreamersRequest",
                                   "API Not supported on a decoder device.");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }

            // Pending changes read the temporary settings; otherwise the persisted settings are
            // deep-cloned.
            if (request.PendingChanges)
            {
                context.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark,
                                        request.SettingsMark, out var settingsTimeStamp).DeepClone() as Settings;
            }

            // Unfrozen before In links are followed.
            var pipeline = context.Settings.Pipeline;
            pipeline.UnfreezeFromSerialization();
            // A set StreamerGUID selects single-streamer mode.
            if (request.StreamerGUID != Guid.Empty)
            {
                // The search is limited to single-input modules because the streamer's In is
                // compared below.
                var moduleStreamer = pipeline.Modules.OfType<IInModule>().FirstOrDefault(m => m.ModuleID == request.StreamerGUID);

                // Recorders are refused here even when the ID is found.
                if (moduleStreamer != null && moduleStreamer is not Recorder)
                {
                    // Processor and encoder are resolved from the request IDs and dereferenced
                    // directly in the next check, so both IDs are expected to exist in the
                    // pipeline.
                    var moduleProcessor = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.ProcessorGUID);
                    var moduleEncoder = pipeline.Modules.OfType<IInModule>().FirstOrDefault(m => m.ModuleID == request.EncoderGUID);
                    // Both links of the chain must match the request; a streamer moved under
                    // another encoder fails here even if its own ID is valid.
                    if (moduleStreamer.In.ModuleID == moduleEncoder.ModuleID && moduleEncoder.In.ModuleID == moduleProcessor.ModuleID)
                    {
                        // Protocol is read from the base settings; a non-RTMP streamer in the
                        // right place yields 400.
                        if (StreamingProtocolSettingsBase.GetStreamBaseSettings(moduleStreamer).Protocol == StreamingProtocol.RTMP)
                        {
                            RTMPStreamers stream = new RTMPStreamers();
                            stream.StreamerGUID = moduleStreamer.ModuleID;
                            stream.StreamerBaseInfo = StreamingProtocolSettingsBase.GetStreamBaseSettings(moduleStreamer);
                            stream.Protocol = StreamingProtocol.RTMP;
                            // Valid because the RTMP protocol test has passed; the full RTMP
                            // settings become StreamerInfo.
                            var moduleStreamerSetting = moduleStreamer as Streamer<RTMPSettings>;
                            stream.StreamerInfo = moduleStreamerSetting.Settings;
                            response.Streamers.Add(stream);

                            // Parent link to the RTMP collection of the encoder.
                            response.Links.Add(new RestResourceLink { Rel = "parent", Href = "/api/" + request.Version + "/processors/" + request.ProcessorGUID.ToString() + "/encoders/" + request.EncoderGUID.ToString() + "/streamers/rtmp" });
                        }
                        else
                        {
                            response.Result = new AggregateResult(ResultValue.LookupFailed, "GetRTMPStreamersRequest",
                                "Streamer is not of RTMP protocol");
                            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                            return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Streamer is not of RTMP protocol." };
                        }
                    }
                    else
                    {
                        // One of these three branches always sets Result, since this else runs
                        // only when at least one link failed.
                        if (moduleStreamer.In.ModuleID != moduleEncoder.ModuleID && moduleEncoder.In.ModuleID != moduleProcessor.ModuleID)
                        {
                            response.Result = new AggregateResult(ResultValue.LookupFailed, "GetRTMPStreamersRequest",
                                "Invalid or missing encoder and processor GUID.");
                        }
                        else if (moduleStreamer.In.ModuleID != moduleEncoder.ModuleID)
                        {
                            response.Result = new AggregateResult(ResultValue.LookupFailed, "GetRTMPStreamersRequest",
                                "Invalid or missing encoder GUID.");
                        }
                        else if (moduleEncoder.In.ModuleID != moduleProcessor.ModuleID)
                        {
                            response.Result = new AggregateResult(ResultValue.LookupFailed, "GetRTMPStreamersRequest",
                                "Invalid or missing processor GUID.");
                        }
                        Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                        return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid parameter(s)." };
                    }
                }
                else
                {
                    // Streamer ID unknown, not a single-input module, or a recorder.
                    response.Result = new AggregateResult(ResultValue.LookupFailed, "GetRTMPStreamersRequest",
                       "Invalid or missing streamer GUID.");
                    Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                    return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing streamer GUID." };
                }
            }
            else
            {
                // List mode: outputs of the matching encoder whose input is the requested
                // processor.
                var modules = pipeline.Modules.Where(m => m.ModuleID == request.EncoderGUID);
                foreach (Encoder encoder in modules)
                {
                    if (encoder.In.ModuleID == request.ProcessorGUID)
                    {
                        foreach (IModule encoderOut in encoder.Outs)
                        {
                            var streamerModules = pipeline.Modules.Where(m => m.ModuleID == encoderOut.ModuleID);

                            foreach (IModule module in streamerModules)
                            {
                                // Recorders are skipped; the braced block runs for all other
                                // outputs.
                                if (module is Recorder) continue;
                                {
                                    // Only RTMP streamers are kept.
                                    if (StreamingProtocolSettingsBase.GetStreamBaseSettings(module).Protocol == StreamingProtocol.RTMP)
                                    {
                                        RTMPStreamers stream = new RTMPStreamers();
                                        stream.StreamerGUID = module.ModuleID;
                                        stream.StreamerBaseInfo = StreamingProtocolSettingsBase.GetStreamBaseSettings(module);
                                        stream.Protocol = StreamingProtocol.RTMP;
                                        var moduleStreamerSetting = module as Streamer<RTMPSettings>;
                                        stream.StreamerInfo = moduleStreamerSetting.Settings;
                                        response.Streamers.Add(stream);

                                        // Per-streamer link into the RTMP item route.
                                        response.Links.Add(new RestResourceLink
                                        {
                                            Rel = "streamer",
                                            Href = "/api/" + request.Version + "/processors/" + request.ProcessorGUID.ToString() +
                                                        "/encoders/" + request.EncoderGUID.ToString() + "/streamers/rtmp/" + module.ModuleID.ToString()
                                        });
                                    }
                                }
                            }
                        }
                    }
                }
                // Parent link to the generic collection.
                response.Links.Add(new RestResourceLink { Rel = "parent", Href = "/api/" + request.Version + "/processors/" + request.ProcessorGUID.ToString() + "/encoders/" + request.EncoderGUID.ToString() + "/streamers/" });
            }
            // Only single-streamer mode can reach 404 here; list mode returns 200 even with
            // nothing found.
            if (request.StreamerGUID != Guid.Empty && response.Streamers.IsEmpty())
            {
                response.Result = new AggregateResult(ResultValue.LookupFailed, "GetRTMPStreamersRequest",
                              "Invalid or missing streamer GUID.");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing streamer GUID." };
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.Success, "GetRTMPStreamersRequest");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
                return response;
            }
        }

        /// <summary>
        /// MPEG2TS counterpart of the single-protocol read, with the same two modes and the same
        /// error mapping.
        /// </summary>
        [DefaultView("MPEG2TSStreamerResponse")]
        public object Get(GetMPEG2TSStreamersRequest request)
        {
            // Entry log line for the MPEG2TS read.
            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] - {request.GetType().Name} performed");

            var response = new GetMPEG2TSStreamersResponse();
            var context = new Context();

            // Decoder subsystem refused with 400.
            Information information = DeviceContextHelper.Instance.GetInformation(0, 0, out var informationTimeStamp).DeepClone() as Information;
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder)    // Decoder 
            {
                response.Result = new AggregateResult(ResultValue.OperationFailed, "GetMPEG2TSStreamersRequest",
                                   "API Not supported on a decoder device.");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }

            // Temporary settings for pending changes, otherwise a deep clone of the persisted
            // ones.
            if (request.PendingChanges)
            {
                context.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark,
                                        request.SettingsMark, out var settingsTimeStamp).DeepClone() as Settings;
            }

            // Unfrozen before In links are compared.
            var pipeline = context.Settings.Pipeline;
            pipeline.UnfreezeFromSerialization();
            // Single-streamer mode when StreamerGUID is set.
            if (request.StreamerGUID != Guid.Empty)
            {
                // Single-input modules only, since the streamer's In is read.
                var moduleStreamer = pipeline.Modules.OfType<IInModule>().FirstOrDefault(m => m.ModuleID == request.StreamerGUID);

                // Missing or recorder IDs fall to the 404 branch below.
                if (moduleStreamer != null && moduleStreamer is not Recorder)
                {
                    // Both lookups are used without null checks in the next condition, so the
                    // request IDs are expected to exist.
                    var moduleProcessor = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.ProcessorGUID);
                    var moduleEncoder = pipeline.Modules.OfType<IInModule>().FirstOrDefault(m => m.ModuleID == request.EncoderGUID);
                    // Streamer must be fed by the named encoder and the encoder by the named
                    // processor.
                    if (moduleStreamer.In.ModuleID == moduleEncoder.ModuleID && moduleEncoder.In.ModuleID == moduleProcessor.ModuleID)
                    {
                        // Wrong protocol at the right place gives 400.
                        if (StreamingProtocolSettingsBase.GetStreamBaseSettings(moduleStreamer).Protocol == StreamingProtocol.MPEG2TS)
                        {
                            MPEG2TSStreamers stream = new MPEG2TSStreamers();
                            stream.StreamerGUID = moduleStreamer.ModuleID;
                            stream.StreamerBaseInfo = StreamingProtocolSettingsBase.GetStreamBaseSettings(moduleStreamer);
                            stream.Protocol = StreamingProtocol.MPEG2TS;
                            // The MPEG2TS protocol test above backs this cast to the concrete
                            // streamer type.
                            var moduleStreamerSetting = moduleStreamer as Streamer<MPEG2TSSettings>;
                            stream.StreamerInfo = moduleStreamerSetting.Settings;
                            response.Streamers.Add(stream);

                            // Parent link to the MPEG2TS collection.
                            response.Links.Add(new RestResourceLink { Rel = "parent", Href = "/api/" + request.Version + "/processors/" + request.ProcessorGUID.ToString() + "/encoders/" + request.EncoderGUID.ToString() + "/streamers/mpeg2ts" });
                        }
                        else
                        {
                            response.Result = new AggregateResult(ResultValue.LookupFailed, "GetMPEG2TSStreamersRequest",
                                "Streamer is not of MPEG2TS protocol");
                            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                            return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Streamer is not of MPEG2TS protocol." };
                        }
                    }
                    else
                    {
                        // Exactly one of the three messages is chosen, as this else implies at
                        // least one broken link.
                        if (moduleStreamer.In.ModuleID != moduleEncoder.ModuleID && moduleEncoder.In.ModuleID != moduleProcessor.ModuleID)
                        {
                            response.Result = new AggregateResult(ResultValue.LookupFailed, "GetMPEG2TSStreamersRequest",
                                "Invalid or missing encoder and processor GUID.");
                        }
                        else if (moduleStreamer.In.ModuleID != moduleEncoder.ModuleID)
                        {
                            response.Result = new AggregateResult(ResultValue.LookupFailed, "GetMPEG2TSStreamersRequest",
                                "Invalid or missing encoder GUID.");
                        }
                        else if (moduleEncoder.In.ModuleID != moduleProcessor.ModuleID)
                        {
                            response.Result = new AggregateResult(ResultValue.LookupFailed, "GetMPEG2TSStreamersRequest",
                                "Invalid or missing processor GUID.");
                        }
                        Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                        return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid parameter(s)." };
                    }

                }
                else
                {
                    // Streamer ID unknown, not a single-input module, or a recorder.
                    response.Result = new AggregateResult(ResultValue.LookupFailed, "GetMPEG2TSStreamersRequest",
                      "Invalid or missing streamer GUID.");
                    Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                    return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing streamer GUID." };
                }
            }
            else
            {
                // List mode over the outputs of the matching encoder.
                var modules = pipeline.Modules.Where(m => m.ModuleID == request.EncoderGUID);
                foreach (Encoder encoder in modules)
                {
                    if (encoder.In.ModuleID == request.ProcessorGUID)
                    {
                        foreach (IModule encoderOut in encoder.Outs)
                        {
                            var streamerModules = pipeline.Modules.Where(m => m.ModuleID == encoderOut.ModuleID);

                            foreach (IModule module in streamerModules)
                            {
                                // Recorders skipped; the block runs for the rest.
                                if (module is Recorder) continue;
                                {
                                    // Only MPEG2TS streamers are kept.
                                    if (StreamingProtocolSettingsBase.GetStreamBaseSettings(module).Protocol == StreamingProtocol.MPEG2TS)
                                    {
                                        MPEG2TSStreamers stream = new MPEG2TSStreamers();
                                        stream.StreamerGUID = module.ModuleID;
                                        stream.StreamerBaseInfo = StreamingProtocolSettingsBase.GetStreamBaseSettings(module);
                                        // The cast and the Protocol assignment are independent, so
                                        // their order here has no effect.
                                        var moduleStreamerSetting = module as Streamer<MPEG2TSSettings>;
                                        stream.Protocol = StreamingProtocol.MPEG2TS;
                                        stream.StreamerInfo = moduleStreamerSetting.Settings;
                                        response.Streamers.Add(stream);

                                        // Per-streamer link into the MPEG2TS item route.
                                        response.Links.Add(new RestResourceLink
                                        {
                                            Rel = "streamer",
                                            Href = "/api/" + request.Version + "/processors/" + request.ProcessorGUID.ToString() +
                                                        "/encoders/" + request.EncoderGUID.ToString() + "/streamers/mpeg2ts/" + module.ModuleID.ToString()
                                        });
                                    }
                                }
                            }
                        }
                    }
                }
                // Parent link to the generic collection.
                response.Links.Add(new RestResourceLink { Rel = "parent", Href = "/api/" + request.Version + "/processors/" + request.ProcessorGUID.ToString() + "/encoders/" + request.EncoderGUID.ToString() + "/streamers/" });
            }
            // List mode never reaches 404; an empty list is a 200 Success.
            if (request.StreamerGUID != Guid.Empty && response.Streamers.IsEmpty())
            {
                response.Result = new AggregateResult(ResultValue.LookupFailed, "GetMPEG2TSStreamersRequest",
                              "Invalid or missing streamer GUID.");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing streamer GUID." };
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.Success, "GetMPEG2TSStreamersRequest");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
                return response;
            }
        }

        /// <summary>
        /// RTP counterpart of the single-protocol read, with both modes and the same status
        /// mapping.
        /// </summary>
        [DefaultView("RTPStreamerResponse")]
        public object Get(GetRTPStreamersRequest request)
        {
            // Entry log line for the RTP read.
            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] - {request.GetType().Name} performed");

            var response = new GetRTPStreamersResponse();
            var context = new Context();

            // Decoder subsystem refused with 400.
            Information information = DeviceContextHelper.Instance.GetInformation(0, 0, out var informationTimeStamp).DeepClone() as Information;
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder)    // Decoder 
            {
                response.Result = new AggregateResult(ResultValue.OperationFailed, "GetRTPStreamersRequest",
                                   "API Not supported on a decoder device.");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }

            // Temporary or deep-cloned persisted settings, chosen by PendingChanges.
            if (request.PendingChanges)
            {
                context.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark,
                                        request.SettingsMark, out var settingsTimeStamp).DeepClone() as Settings;
            }

            // Unfrozen before In links are followed.
            var pipeline = context.Settings.Pipeline;
            pipeline.UnfreezeFromSerialization();

            // Single-streamer mode when StreamerGUID is set.
            if (request.StreamerGUID != Guid.Empty)
            {
                // Limited to single-input modules.
                var moduleStreamer = pipeline.Modules.OfType<IInModule>().FirstOrDefault(m => m.ModuleID == request.StreamerGUID);

                // Unknown or recorder IDs go to the streamer 404 below.
                if (moduleStreamer != null && moduleStreamer is not Recorder)
                {
                    // The request's processor and encoder IDs are expected to resolve; the results
                    // are dereferenced directly.
                    var moduleProcessor = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.ProcessorGUID);
                    var moduleEncoder = pipeline.Modules.OfType<IInModule>().FirstOrDefault(m => m.ModuleID == request.EncoderGUID);
                    // Both links must match the request IDs.
                    if (moduleStreamer.In.ModuleID == moduleEncoder.ModuleID && moduleEncoder.In.ModuleID == moduleProcessor.ModuleID)
                    {
                        // A non-RTP streamer at the right place gives 400.
                        if (StreamingProtocolSettingsBase.GetStreamBaseSettings(moduleStreamer).Protocol == StreamingProtocol.RTP)
                        {
                            RTPStreamers stream = new RTPStreamers();
                            stream.StreamerGUID = moduleStreamer.ModuleID;
                            stream.StreamerBaseInfo = StreamingProtocolSettingsBase.GetStreamBaseSettings(moduleStreamer);
                            stream.Protocol = StreamingProtocol.RTP;
                            // Valid after the RTP protocol test; the full RTP settings become
                            // StreamerInfo.
                            var moduleStreamerSetting = moduleStreamer as Streamer<RTPSettings>;
                            stream.StreamerInfo = moduleStreamerSetting.Settings;
                            response.Streamers.Add(stream);

                            // Parent link to the RTP collection.
                            response.Links.Add(new RestResourceLink { Rel = "parent", Href = "/api/" + request.Version + "/processors/" + request.ProcessorGUID.ToString() + "/encoders/" + request.EncoderGUID.ToString() + "/streamers/rtp" });
                        }
                        else
                        {
                            response.Result = new AggregateResult(ResultValue.LookupFailed, "GetRTPStreamersRequest",
                                "Streamer is not of RTP protocol");
                            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                            return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Streamer is not of RTP protocol." };
                        }
                    }
                    else
                    {
                        // One of the three messages always applies in this branch.
                        if (moduleStreamer.In.ModuleID != moduleEncoder.ModuleID && moduleEncoder.In.ModuleID != moduleProcessor.ModuleID)
                        {
                            response.Result = new AggregateResult(ResultValue.LookupFailed, "GetRTPStreamersRequest",
                                "Invalid or missing encoder and processor GUID.");
                        }
                        else if (moduleStreamer.In.ModuleID != moduleEncoder.ModuleID)
                        {
                            response.Result = new AggregateResult(ResultValue.LookupFailed, "GetRTPStreamersRequest",
                                "Invalid or missing encoder GUID.");
                        }
                        else if (moduleEncoder.In.ModuleID != moduleProcessor.ModuleID)
                        {
                            response.Result = new AggregateResult(ResultValue.LookupFailed, "GetRTPStreamersRequest",
                                "Invalid or missing processor GUID.");
                        }
                        Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                        return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid parameter(s)." };
                    }
                }
                else
                {
                    // Streamer ID unknown, not a single-input module, or a recorder.
                    response.Result = new AggregateResult(ResultValue.LookupFailed, "GetRTPStreamersRequest",
                      "Invalid or missing streamer GUID.");
                    Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                    return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing streamer GUID." };
                }
            }
            else
            {
                // List mode over the encoder's outputs.
                var modules = pipeline.Modules.Where(m => m.ModuleID == request.EncoderGUID);
                foreach (Encoder encoder in modules)
                {
                    if (encoder.In.ModuleID == request.ProcessorGUID)
                    {
                        foreach (IModule encoderOut in encoder.Outs)
                        {
                            var streamerModules = pipeline.Modules.Where(m => m.ModuleID == encoderOut.ModuleID);
                            foreach (IModule module in streamerModules)
                            {
                                // Recorders skipped.
                                if (module is Recorder) continue;
                                {
                                    // Only RTP streamers are kept.
                                    if (StreamingProtocolSettingsBase.GetStreamBaseSettings(module).Protocol == StreamingProtocol.RTP)
                                    {
                                        RTPStreamers stream = new RTPStreamers();
                                        stream.StreamerGUID = module.ModuleID;
                                        stream.StreamerBaseInfo = StreamingProtocolSettingsBase.GetStreamBaseSettings(module);
                                        var moduleStreamerSetting = module as Streamer<RTPSettings>;
                                        stream.Protocol = StreamingProtocol.RTP;
                                        stream.StreamerInfo = moduleStreamerSetting.Settings;
                                        response.Streamers.Add(stream);

                                        // Per-streamer link into the RTP item route.
                                        response.Links.Add(new RestResourceLink
                                        {
                                            Rel = "streamer",
                                            Href = "/api/" + request.Version + "/processors/" + request.ProcessorGUID.ToString() +
                                                        "/encoders/" + request.EncoderGUID.ToString() + "/streamers/rtp/" + module.ModuleID.ToString()
                                        });
                                    }
                                }
                            }
                        }
                    }
                }
                // Parent link to the generic collection.
                response.Links.Add(new RestResourceLink { Rel = "parent", Href = "/api/" + request.Version + "/processors/" + request.ProcessorGUID.ToString() + "/encoders/" + request.EncoderGUID.ToString() + "/streamers/" });
            }
            // An empty list in list mode still returns 200 Success.
            if (request.StreamerGUID != Guid.Empty && response.Streamers.IsEmpty())
            {
                response.Result = new AggregateResult(ResultValue.LookupFailed, "GetRTPStreamersRequest",
                              "Invalid or missing streamer GUID.");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing streamer GUID." };
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.Success, "GetRTPStreamersRequest");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
                return response;
            }
        }

        /// <summary>
        /// SRT counterpart of the single-protocol read, returning SRT settings for one streamer or
        /// for every SRT output of the encoder.
        /// </summary>
        [DefaultView("SRTStreamerResponse")]
        public object Get(GetSRTStreamersRequest request)
        {
            // Entry log line for the SRT read.
            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] - {request.GetType().Name} performed");

            var response = new GetSRTStreamersResponse();
            var context = new Context();

            // Decoder subsystem refused with 400.
            Information information = DeviceContextHelper.Instance.GetInformation(0, 0, out var informationTimeStamp).DeepClone() as Information;
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder)    // Decoder 
            {
                response.Result = new AggregateResult(ResultValue.OperationFailed, "GetSRTStreamersRequest",
                                   "API Not supported on a decoder device.");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }

            // Temporary or deep-cloned persisted settings, chosen by PendingChanges.
            if (request.PendingChanges)
            {
                context.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark,
                                        request.SettingsMark, out var settingsTimeStamp).DeepClone() as Settings;
            }

            // Unfrozen before In links are followed.
            var pipeline = context.Settings.Pipeline;
            pipeline.UnfreezeFromSerialization();

            // Single-streamer mode when StreamerGUID is set.
            if (request.StreamerGUID != Guid.Empty)
            {
                // Limited to single-input modules.
                var moduleStreamer = pipeline.Modules.OfType<IInModule>().FirstOrDefault(m => m.ModuleID == request.StreamerGUID);

                // Unknown or recorder IDs go to the streamer 404 below.
                if (moduleStreamer != null && moduleStreamer is not Recorder)
                {
                    // The processor and encoder IDs are expected to resolve; the results are
                    // dereferenced directly.
                    var moduleProcessor = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.ProcessorGUID);
                    var moduleEncoder = pipeline.Modules.OfType<IInModule>().FirstOrDefault(m => m.ModuleID == request.EncoderGUID);
                    // Both links must match the request IDs.
                    if (moduleStreamer.In.ModuleID == moduleEncoder.ModuleID && moduleEncoder.In.ModuleID == moduleProcessor.ModuleID)
                    {
                        // A non-SRT streamer at the right place gives 400.
                        if (StreamingProtocolSettingsBase.GetStreamBaseSettings(moduleStreamer).Protocol == StreamingProtocol.SRT)
                        {
                            SRTStreamers stream = new SRTStreamers();
                            stream.StreamerGUID = moduleStreamer.ModuleID;
                            stream.Protocol = StreamingProtocol.SRT;
                            stream.StreamerBaseInfo = StreamingProtocolSettingsBase.GetStreamBaseSettings(moduleStreamer);
                            // Valid after the SRT protocol test; the SRT settings become
                            // StreamerInfo as read from the pipeline.
                            var moduleStreamerSetting = moduleStreamer as Streamer<SRTSettings>;
                            stream.StreamerInfo = moduleStreamerSetting.Settings;
                            response.Streamers.Add(stream);

                            // Parent link to the SRT collection.
                            response.Links.Add(new RestResourceLink { Rel = "parent", Href = "/api/" + request.Version + "/processors/" + request.ProcessorGUID.ToString() + "/encoders/" + request.EncoderGUID.ToString() + "/streamers/srt" });
                        }
                        else
                        {
                            response.Result = new AggregateResult(ResultValue.LookupFailed, "GetSRTStreamersRequest",
                                "Streamer is not of SRT protocol");
                            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                            return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Streamer is not of SRT protocol." };
                        }
                    }
                    else
                    {
                        // One of the three messages always applies in this branch.
                        if (moduleStreamer.In.ModuleID != moduleEncoder.ModuleID && moduleEncoder.In.ModuleID != moduleProcessor.ModuleID)
                        {
                            response.Result = new AggregateResult(ResultValue.LookupFailed, "GetSRTStreamersRequest",
                                "Invalid or missing encoder and processor GUID.");
                        }
                        else if (moduleStreamer.In.ModuleID != moduleEncoder.ModuleID)
                        {
                            response.Result = new AggregateResult(ResultValue.LookupFailed, "GetSRTStreamersRequest",
                                "Invalid or missing encoder GUID.");
                        }
                        else if (moduleEncoder.In.ModuleID != moduleProcessor.ModuleID)
                        {
                            response.Result = new AggregateResult(ResultValue.LookupFailed, "GetSRTStreamersRequest",
                                "Invalid or missing processor GUID.");
                        }
                        Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                        return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid parameter(s)." };
                    }
                }
                else
                {
                    // Streamer ID unknown, not a single-input module, or a recorder.
                    response.Result = new AggregateResult(ResultValue.LookupFailed, "GetSRTStreamersRequest",
                      "Invalid or missing streamer GUID.");
                    Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                    return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing streamer GUID." };
                }
            }
            else
            {
                // List mode over the encoder's outputs.
                var modules = pipeline.Modules.Where(m => m.ModuleID == request.EncoderGUID);
                foreach (Encoder encoder in modules)
                {
                    if (encoder.In.ModuleID == request.ProcessorGUID)
                    {
                        foreach (IModule encoderOut in encoder.Outs)
                        {
                            var streamerModules = pipeline.Modules.Where(m => m.ModuleID == encoderOut.ModuleID);
                            foreach (IModule module in streamerModules)
                            {
                                // Recorders skipped.
                                if (module is Recorder) continue;
                                {
                                    // Only SRT streamers are kept.
                                    if (StreamingProtocolSettingsBase.GetStreamBaseSettings(module).Protocol == StreamingProtocol.SRT)
                                    {
                                        SRTStreamers stream = new SRTStreamers();
                                        stream.StreamerGUID = module.ModuleID;
                                        stream.Protocol = StreamingProtocol.SRT;
                                        stream.StreamerBaseInfo = StreamingProtocolSettingsBase.GetStreamBaseSettings(module);
                                        var moduleStreamerSetting = module as Streamer<SRTSettings>;
                                        stream.StreamerInfo = moduleStreamerSetting.Settings;
                                        response.Streamers.Add(stream);

                                        // Per-streamer link into the SRT item route.
                                        response.Links.Add(new RestResourceLink
                                        {
                                            Rel = "streamer",
                                            Href = "/api/" + request.Version + "/processors/" + request.ProcessorGUID.ToString() +
                                                        "/encoders/" + request.EncoderGUID.ToString() + "/streamers/srt/" + module.ModuleID.ToString()
                                        });
                                    }
                                }
                            }
                        }
                    }
                }
                // Parent link to the generic collection.
                response.Links.Add(new RestResourceLink { Rel = "parent", Href = "/api/" + request.Version + "/processors/" + request.ProcessorGUID.ToString() + "/encoders/" + request.EncoderGUID.ToString() + "/streamers/" });
            }
            // An empty list in list mode still returns 200 Success.
            if (request.StreamerGUID != Guid.Empty && response.Streamers.IsEmpty())
            {
                response.Result = new AggregateResult(ResultValue.LookupFailed, "GetSRTStreamersRequest",
                              "Invalid or missing streamer GUID.");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing streamer GUID." };
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.Success, "GetSRTStreamersRequest");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
                return response;
            }
        }

        /// <summary>
        /// Returns live SRT statistics taken from the device's statistics snapshot rather than from
        /// settings. The pipeline is still loaded, because the chain check and the SRT type test
        /// rely on it.
        /// </summary>
        [DefaultView("SRTStreamerStatsResponse")]
        public object Get(GetSRTStreamerStatsRequest request)
        {
            // Entry log line for the statistics read.
            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] - {request.GetType().Name} performed");

            var response = new GetSRTStreamerStatsResponse();
            var context = new Context();

            // Decoder subsystem refused with 400.
            Information information = DeviceContextHelper.Instance.GetInformation(0, 0, out var informationTimeStamp).DeepClone() as Information;
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder)    // Decoder 
            {
                response.Result = new AggregateResult(ResultValue.OperationFailed, "GetSRTStreamerStatsRequest",
                                   "API Not supported on a decoder device.");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }

            // Settings are needed only to find and type-check streamers; the statistics themselves
            // come from the separate call below.
            if (request.PendingChanges)
            {
                context.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark,
                                        request.SettingsMark, out var settingsTimeStamp).DeepClone() as Settings;
            }

            // Statistics are fetched with the same BootMark and a StatisticsMark; this collection
            // is only read here, and the entries returned are cloned one by one.
            context.Statistics = DeviceContextHelper.Instance.GetStatistics(request.BootMark,
                                        request.StatisticsMark, out var statisticsTimeStamp);

            // Unfrozen before In links are followed.
            var pipeline = context.Settings.Pipeline;
            pipeline.UnfreezeFromSerialization();

            // A set StreamerGUID returns statistics for that streamer only; an unset one collects
            // every SRT streamer that has statistics.
            if (request.StreamerGUID != Guid.Empty)
            {
                // Limited to single-input modules, as in the settings reads.
                var moduleStreamer = pipeline.Modules.OfType<IInModule>().FirstOrDefault(m => m.ModuleID == request.StreamerGUID);

                if (moduleStreamer != null && moduleStreamer is not Recorder)
                {
                    // The processor and encoder IDs are expected to resolve; the results are
                    // dereferenced directly.
                    var moduleProcessor = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.ProcessorGUID);
                    var moduleEncoder = pipeline.Modules.OfType<IInModule>().FirstOrDefault(m => m.ModuleID == request.EncoderGUID);
                    // The chain check matches the settings reads, so a stats URL must name the
                    // same encoder and processor as the streamer's URL.
                    if (moduleStreamer.In.ModuleID == moduleEncoder.ModuleID && moduleEncoder.In.ModuleID == moduleProcessor.ModuleID)
                    {
                        // Only SRT streamers have SRT statistics; other protocols get 400.
                        if (StreamingProtocolSettingsBase.GetStreamBaseSettings(moduleStreamer).Protocol == StreamingProtocol.SRT)
                        {
                            // Only the last snapshot in the returned collection is used.
                            var status = context.Statistics.LastOrDefault();
                            if (status != null)
                            {
                                // Scans that snapshot's per-module entries for the requested
                                // streamer.
                                foreach (ModuleStatistics moduleStatistics in status.ModuleStatistics)
                                {
                                    // Matching is by module ID against the streamer found in the
                                    // pipeline, which equals the request GUID.
                                    if (moduleStatistics.ModuleID.Equals(moduleStreamer.ModuleID))
                                    {
                                        // An entry whose SrtStatistics.Handle is zero is not
                                        // returned; if that is the only match, the dictionary
                                        // stays empty and the request ends in the 204 branch
                                        // below.
                                        if (moduleStatistics.SrtStatistics.Handle != 0)
                                        {
                                            // Keyed by the requested streamer GUID and deep-cloned
                                            // so the response does not share the snapshot's
                                            // object; the loop stops at the first usable match.
                                            response.Statistics.Add(request.StreamerGUID, moduleStatistics.SrtStatistics.DeepClone() as SrtStatistics);
                                            break;
                                        }
                                    }
                                }
                                // Parent link to the streamer's own SRT item route.
                                response.Links.Add(new RestResourceLink { Rel = "parent", Href = "/api/" + request.Version + "/processors/" + request.ProcessorGUID.ToString() + "/encoders/" + request.EncoderGUID.ToString()
                                + "/streamers/srt/" + request.StreamerGUID.ToString() });
                            }
                            else
                            {
                                // With no snapshot at all the request fails with 404 and
                                // LookupFailed, regardless of the streamer's state.
                                response.Result = new AggregateResult(ResultValue.LookupFailed, "GetSRTStreamerStatsRequest",
                              "No statistics available in the context.");
                                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "No statistics available in the context." };
                            }
                        }
                        else
                        {
                            // Wrong protocol at the right place gives 400.
                            response.Result = new AggregateResult(ResultValue.LookupFailed, "GetSRTStreamerStatsRequest",
                                "Streamer is not of SRT protocol");
                            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                            return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Streamer is not of SRT protocol." };
                        }
                    }
                    else
                    {
                        // One of the three messages always applies in this branch.
                        if (moduleStreamer.In.ModuleID != moduleEncoder.ModuleID && moduleEncoder.In.ModuleID != moduleProcessor.ModuleID)
                        {
                            response.Result = new AggregateResult(ResultValue.LookupFailed, "GetSRTStreamerStatsRequest",
                                "Invalid or missing encoder and processor GUID.");
                        }
                        else if (moduleStreamer.In.ModuleID != moduleEncoder.ModuleID)
                        {
                            response.Result = new AggregateResult(ResultValue.LookupFailed, "GetSRTStreamerStatsRequest",
                                "Invalid or missing encoder GUID.");
                        }
                        else if (moduleEncoder.In.ModuleID != moduleProcessor.ModuleID)
                        {
                            response.Result = new AggregateResult(ResultValue.LookupFailed, "GetSRTStreamerStatsRequest",
                                "Invalid or missing processor GUID.");
                        }
                        Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                        return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid parameter(s)." };
                    }
                }
                else
                {
                    // Streamer ID unknown, not a single-input module, or a recorder.
                    response.Result = new AggregateResult(ResultValue.LookupFailed, "GetSRTStreamerStatsRequest",
                      "Invalid or missing streamer GUID.");
                    Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                    return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing streamer GUID." };
                }
            }
            else
            {
                // List mode reads the last snapshot and needs no streamer lookup.
                var status = context.Statistics.LastOrDefault();
                if (status != null)
                {
                    // Every module entry in the snapshot is examined; the encoder and processor
                    // IDs of the request are not used to filter, only to build the links.
                    foreach (ModuleStatistics moduleStatistics in status.ModuleStatistics)
                    {
                        // The module is resolved through the pipeline so that only entries
                        // belonging to SRT streamers are kept; entries for other module types or
                        // for IDs absent from the settings are skipped.
                        if (pipeline.GetModule(moduleStatistics.ModuleID) is Streamer<SRTSettings>)
                        {
                            // As in single mode, entries with a zero Handle are left out.
                            if (moduleStatistics.SrtStatistics.Handle != 0)
                            {
                                // Keyed by the streamer's module ID; each value is a deep clone.
                                response.Statistics.Add(moduleStatistics.ModuleID, moduleStatistics.SrtStatistics.DeepClone() as SrtStatistics);

                                // Link to each streamer's stats route, shaped as
                                // .../streamers/srt/{StreamerGUID}/stats.
                                response.Links.Add(new RestResourceLink
                                {
                                    Rel = "streamer",
                                    Href = "/api/" + request.Version + "/processors/" + request.ProcessorGUID.ToString() +
                                                "/encoders/" + request.EncoderGUID.ToString() + "/streamers/srt/" + moduleStatistics.ModuleID.ToString() + "/stats"
                                });
                            }
                        }
                    }

                    // Parent link to the SRT collection.
                    response.Links.Add(new RestResourceLink { Rel = "parent", Href = "/api/" + request.Version + "/processors/" + request.ProcessorGUID.ToString() + "/encoders/" + request.EncoderGUID.ToString() + "/streamers/srt/" });
                }
                else
                {
                    // No snapshot available gives 404, as in single mode.
                    response.Result = new AggregateResult(ResultValue.LookupFailed, "GetSRTStreamerStatsRequest",
                              "No statistics available in the context.");
                    Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                    return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "No statistics available in the context." };
                }
            }
            // A valid SRT streamer without usable statistics is answered with 204 NoContent while
            // Result stays Success; in list mode an empty dictionary is a 200.
            if (request.StreamerGUID != Guid.Empty && response.Statistics.IsEmpty())
            {
                response.Result = new AggregateResult(ResultValue.Success, "GetSRTStreamerStatsRequest",
                              "No statitstics for that SRT stream GUID.");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NoContent) { StatusDescription = "No statitstics for that SRT stream GUID." };
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.Success, "GetSRTStreamerStatsRequest");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
                return response;
            }
        }

        /// <summary>
        /// ServiceStack filters: the caller must have an authenticated session holding the CanApply
        /// permission before this handler runs. Adds one RTSP streamer under an encoder and applies
        /// or stages the change.
        /// </summary>
        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Post(AddRTSPStreamersRequest request)
        {
            // ToSafeJson writes the request body into the log alongside the POST URL.
            Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] {request.ToSafeJson()} - {request.GetType().Name} performed");

            var response = new AddRTSPStreamersResponse();
            // Decoder subsystem refused with 400 before settings are read.
            var information = DeviceContextHelper.Instance.GetInformation(0, 0, out var informationTimeStamp).DeepClone() as Information;
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder) // Decoder 
            {
                response.Result = new AggregateResult(ResultValue.OperationFailed, "AddRTSPStreamersRequest",
                                        "API Not supported on a decoder device.");
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }

            // extraData stays empty for RTSP; it is still passed to ApplyNewSettings, which
            // requires one.
            var context = new Context();
            var extraData = new SettingsExtraData();

            // Temporary settings for pending changes, otherwise a deep clone of the persisted
            // settings that will be edited and sent back.
            if (request.PendingChanges)
            {
                context.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark,
                                        request.SettingsMark, out var settingsTimeStamp).DeepClone() as Settings;
            }

            var pipeline = context.Settings.Pipeline;
            // The encoder is found by ID in any module type; its type is checked further down,
            // after the PCM and settings checks.
            var module = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.EncoderGUID);
            // Walks upstream from the encoder to the first AudioCapture; Guid.Empty means none was
            // found on any input path.
            var retVal = GetUpstreamModuleOfType<AudioCapture>(request.EncoderGUID, pipeline);
            var pcmMode = false;
            if (retVal != Guid.Empty)
            {
                // Only the EnablePCMMode flag of that capture is read.
                AudioCapture audioCapture = pipeline.GetModule(retVal) as AudioCapture;
                pcmMode = audioCapture.Settings.EnablePCMMode;
            }

            // With PCM audio upstream an RTSP streamer is refused with 400, before the request's
            // settings are validated.
            if (pcmMode)
            {
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Cannot have an RTSP Streamer when audio capture is in PCM mode" };
            }

            Streamer<RTSPSettings> streamer = null;

            // Missing settings, or settings whose Protocol is not RTSP, are refused with 400;
            // nothing has been added to the pipeline at this point.
            if (request.StreamerSettings == null || request.StreamerSettings.Protocol != StreamingProtocol.RTSP)
            {
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Invalid rtsp streamer settings in the request." };
            }

            // The encoder ID must name an Encoder whose input is the requested processor; each
            // failing case returns 404 without touching the pipeline.
            if (module is Encoder)
            {
                Encoder encoder = module as Encoder;
                if (encoder.In.ModuleID == request.ProcessorGUID)
                {
                    // The new streamer takes the request's settings; its module ID is read back
                    // from the object below, not supplied by the caller.
                    streamer = new Streamer<RTSPSettings>()
                    {
                        Settings = request.StreamerSettings
                    };
                    // The streamer joins the module list first and is then wired as an output of
                    // the encoder.
                    pipeline.Modules.Add(streamer);

                    pipeline.Connect(encoder, streamer);
                }
                else
                {
                    response.Result = new AggregateResult(ResultValue.LookupFailed, "AddRTSPStreamersRequest",
                                    "Invalid or missing processor GUID.");
                    Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                    return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing processor GUID." };
                }
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.LookupFailed, "AddRTSPStreamersRequest",
                                    "Invalid or missing encoder GUID.");
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing encoder GUID." };
            }

            if (streamer is not null)
            {
                // Without PendingChanges the edited settings go to the device at once; with it
                // they only replace the temporary settings and the result is an immediate Success.
                if (!request.PendingChanges)
                {
                    response.Result = ApplyNewSettings(context.Settings, extraData, "AddRTSPStreamersRequest");
                }
                else
                {
                    DeviceContextHelper.Instance.UpdateTempSettings(context.Settings);
                    response.Result = new AggregateResult(ResultValue.Success, "AddRTSPStreamersRequest",
                                        "Temporary settings update");
                }

                // On success the response echoes the request settings under the new streamer's ID;
                // the same object fills both the base and the RTSP-specific fields.
                if (response.Result.IsSuccess)
                {
                    RTSPStreamers stream = new RTSPStreamers()
                    {
                        StreamerGUID = streamer.ModuleID,
                        StreamerBaseInfo = request.StreamerSettings,
                        StreamerInfo = request.StreamerSettings
                    };
                    response.Streamer = stream;
                }
                else
                {
                    // A failed apply returns 400 while the settings object for this request still
                    // holds the added streamer; nothing else here reverts it.
                    Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, The rtsp streamer was not correctly created.", true);
                    return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "The rtsp streamer was not correctly created." };
                }
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.LookupFailed, "AddRTSPStreamersRequest",
                                        "The rtsp streamer was not correctly created.");
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "The rtsp streamer was not correctly created." };
            }

            // Success returns 201 Created with the new streamer's GUID in the body.
            Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.Created}, Module Id : {response.Streamer.StreamerGUID}");
            return new HttpResult(response, HttpStatusCode.Created);
        }

        /// <summary>
        /// Same authentication and permission filters as the RTSP add. Adds one RTMP streamer under
        /// an encoder.
        /// </summary>
        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Post(AddRTMPStreamersRequest request)
        {
            // Logs the URL and the request body from ToSafeJson.
            Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] {request.ToSafeJson()} - {request.GetType().Name} performed");

            var response = new AddRTMPStreamersResponse();
            var context = new Context();
            var extraData = new SettingsExtraData();
            // Decoder subsystem refused with 400; context and extraData are created before this
            // check but unused on that path.
            Information information = DeviceContextHelper.Instance.GetInformation(0, 0, out var informationTimeStamp).DeepClone() as Information;
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder) // Decoder 
            {
                response.Result = new AggregateResult(ResultValue.OperationFailed, "AddRTMPStreamersRequest",
                                        "API Not supported on a decoder device.");
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }

            // Temporary or deep-cloned persisted settings, chosen by PendingChanges.
            if (request.PendingChanges)
            {
                context.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark,
                                        request.SettingsMark, out var settingsTimeStamp).DeepClone() as Settings;
            }

            var pipeline = context.Settings.Pipeline;
            // Encoder lookup by ID; its type is checked after the PCM and settings checks.
            var module = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.EncoderGUID);
            // Upstream search for an AudioCapture, depth first over the inputs; Guid.Empty when
            // none.
            var retVal = GetUpstreamModuleOfType<AudioCapture>(request.EncoderGUID, pipeline);
            var pcmMode = false;
            if (retVal != Guid.Empty)
            {
                AudioCapture audioCapture = pipeline.GetModule(retVal) as AudioCapture;
                pcmMode = audioCapture.Settings.EnablePCMMode;
            }

            // An RTMP streamer is refused with 400 when the upstream audio capture is in PCM mode.
            if (pcmMode)
            {
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, Cannot have an RTMP Streamer when audio capture is in PCM mode", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Cannot have an RTMP Streamer when audio capture is in PCM mode" };
            }
            
            Streamer<RTMPSettings> streamer = null;

            // Settings must be present and declare RTMP; otherwise 400 with nothing changed.
            if (request.StreamerSettings == null || request.StreamerSettings.Protocol != StreamingProtocol.RTMP)
            {
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Invalid rtmp streamer settings in the request." };
            }

            // The encoder must exist, be an Encoder and be fed by the requested processor;
            // otherwise 404.
            if (module is Encoder)
            {
                Encoder encoder = module as Encoder;
                if (encoder.In.ModuleID == request.ProcessorGUID)
                {
                    // New RTMP streamer built from the request settings; the module supplies its
                    // own ID.
                    streamer = new Streamer<RTMPSettings>()
                    {
                        Settings = request.StreamerSettings
                    };
                    // Added to the module list, then connected downstream of the encoder.
                    pipeline.Modules.Add(streamer);

                    pipeline.Connect(encoder, streamer);
                }
                else
                {
                    response.Result = new AggregateResult(ResultValue.LookupFailed, "AddRTMPStreamersRequest",
                                    "Invalid or missing processor GUID");
                    Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                    return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing processor GUID." };
                }
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.LookupFailed, "AddRTMPStreamersRequest",
                                    "Invalid or missing encoder GUID");
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing encoder GUID." };
            }

            if (streamer is not null)
            {
                // Applied to the device immediately, or staged into the temporary settings when
                // PendingChanges is set.
                if (!request.PendingChanges)
                {
                    response.Result = ApplyNewSettings(context.Settings, extraData, "AddRTMPStreamersRequest");
                }
                else
                {
                    DeviceContextHelper.Instance.UpdateTempSettings(context.Settings);
                    response.Result = new AggregateResult(ResultValue.Success, "AddRTMPStreamersRequest",
                                        "Temporary settings update");
                }

                // On success the response carries the new ID, the request settings and the RTMP
                // protocol.
                if (response.Result.IsSuccess)
                {
                    RTMPStreamers stream = new RTMPStreamers()
                    {
                        StreamerGUID = streamer.ModuleID,
                        StreamerBaseInfo = request.StreamerSettings,
                        StreamerInfo = request.StreamerSettings,
                        Protocol = StreamingProtocol.RTMP
                    };
                    response.Streamer = stream;
                }
                else
                {
                    // Failed apply gives 400 with the apply result in the body.
                    Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, The rtmp streamer was not correctly created.", true);
                    return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "The rtmp streamer was not correctly created." };
                }
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.LookupFailed, "AddRTMPStreamersRequest",
                                        "The rtmp streamer was not correctly created.");
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "The rtmp streamer was not correctly created." };
            }

            // 201 Created with the new streamer's GUID.
            Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.Created}, Module Id : {response.Streamer.StreamerGUID}");
            return new HttpResult(response, HttpStatusCode.Created);
        }

        /// <summary>
        /// Same filters as the other adds. Adds one MPEG2TS streamer and, unlike RTSP, RTMP and
        /// RTP, does not check for PCM audio; instead it updates the ancillary data wiring after
        /// connecting.
        /// </summary>
        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Post(AddMPEG2TSStreamersRequest request)
        {
            // Logs the URL and request body.
            Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] {request.ToSafeJson()} - {request.GetType().Name} performed");

            var response = new AddMPEG2TSStreamersResponse();
            var context = new Context();
            var extraData = new SettingsExtraData();
            // Decoder subsystem refused with 400.
            Information information = DeviceContextHelper.Instance.GetInformation(0, 0, out var informationTimeStamp).DeepClone() as Information;
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder)  // Decoder 
            {
                response.Result = new AggregateResult(ResultValue.OperationFailed, "AddMPEG2TSStreamersRequest",
                                        "API Not supported on a decoder device.");
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }

            // Temporary or deep-cloned persisted settings, chosen by PendingChanges.
            if (request.PendingChanges)
            {
                context.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark,
                                        request.SettingsMark, out var settingsTimeStamp).DeepClone() as Settings;
            }

            var pipeline = context.Settings.Pipeline;
            // Encoder lookup by ID; its type is checked after the settings check.
            var module = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.EncoderGUID);

            Streamer<MPEG2TSSettings> streamer = null;

            // Settings must be present and declare MPEG2TS; otherwise 400.
            if (request.StreamerSettings == null || request.StreamerSettings.Protocol != StreamingProtocol.MPEG2TS)
            {
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Invalid mpeg2ts streamer settings in the request." };
            }

            // Encoder must exist, be an Encoder and be fed by the requested processor; otherwise
            // 404.
            if (module is Encoder)
            {
                Encoder encoder = module as Encoder;
                if (encoder.In.ModuleID == request.ProcessorGUID)
                {
                    // New MPEG2TS streamer built from the request settings.
                    streamer = new Streamer<MPEG2TSSettings>()
                    {
                        Settings = request.StreamerSettings
                    };
                    // Added, then connected under the encoder.
                    pipeline.Modules.Add(streamer);

                    pipeline.Connect(encoder, streamer);
                }
                else
                {
                    response.Result = new AggregateResult(ResultValue.LookupFailed, "AddMPEG2TSStreamersRequest",
                                    "Invalid or missing processor GUID");
                    Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                    return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing processor GUID." };
                }
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.LookupFailed, "AddMPEG2TSStreamersRequest",
                                    "Invalid or missing encoder GUID");
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing encoder GUID." };
            }

            if (streamer is not null)
            {
                // Must run after the Connect above, since ConnectAncillaryDataToStreamer returns
                // without changes when the streamer has no input yet. It runs before the apply so
                // any ancillary capture it adds or reconnects goes out in the same settings.
                ConnectAncillaryDataToStreamer(streamer, pipeline);

                // Applied to the device immediately, or staged when PendingChanges is set.
                if (!request.PendingChanges)
                {
                    response.Result = ApplyNewSettings(context.Settings, extraData, "AddMPEG2TSStreamersRequest");
                }
                else
                {
                    DeviceContextHelper.Instance.UpdateTempSettings(context.Settings);
                    response.Result = new AggregateResult(ResultValue.Success, "AddMPEG2TSStreamersRequest",
                                        "Temporary settings update");
                }

                // On success the response carries the new ID, the request settings and the MPEG2TS
                // protocol.
                if (response.Result.IsSuccess)
                {
                    MPEG2TSStreamers stream = new MPEG2TSStreamers()
                    {
                        StreamerGUID = streamer.ModuleID,
                        StreamerBaseInfo = request.StreamerSettings,
                        StreamerInfo = request.StreamerSettings,
                        Protocol = StreamingProtocol.MPEG2TS
                    };
                    response.Streamer = stream;
                }
                else
                {
                    // Failed apply gives 400.
                    Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : The mpeg2ts streamer was not correctly created.");
                    return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "The mpeg2ts streamer was not correctly created." };
                }
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.LookupFailed, "AddMPEG2TSStreamersRequest",
                                        "The mpeg2ts streamer was not correctly created.");
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "The mpeg2ts streamer was not correctly created." };
            }

            // 201 Created with the new streamer's GUID.
            Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.Created}, Module Id : {response.Streamer.StreamerGUID}");
            return new HttpResult(response, HttpStatusCode.Created);
        }

        /// <summary>
        /// Same filters as the other adds. Adds one RTP streamer and shares the PCM-mode refusal of
        /// RTSP and RTMP.
        /// </summary>
        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Post(AddRTPStreamersRequest request)
        {
            // Logs the URL and request body.
            Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] {request.ToSafeJson()} - {request.GetType().Name} performed");

            var response = new AddRTPStreamersResponse();
            var context = new Context();
            var extraData = new SettingsExtraData();
            // Decoder subsystem refused with 400.
            Information information = DeviceContextHelper.Instance.GetInformation(0, 0, out var informationTimeStamp).DeepClone() as Information;
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder) // Decoder 
            {
                response.Result = new AggregateResult(ResultValue.OperationFailed, "AddRTPStreamersRequest",
                                        "API Not supported on a decoder device.");
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }

            // Temporary or deep-cloned persisted settings, chosen by PendingChanges.
            if (request.PendingChanges)
            {
                context.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark,
                                        request.SettingsMark, out var settingsTimeStamp).DeepClone() as Settings;
            }

            var pipeline = context.Settings.Pipeline;
            // Encoder lookup by ID; its type is checked later.
            var module = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.EncoderGUID);
            // Upstream AudioCapture search from the encoder.
            var retVal = GetUpstreamModuleOfType<AudioCapture>(request.EncoderGUID, pipeline);
            var pcmMode = false;
            if (retVal != Guid.Empty)
            {
                AudioCapture audioCapture = pipeline.GetModule(retVal) as AudioCapture;
                pcmMode = audioCapture.Settings.EnablePCMMode;
            }

            // An RTP streamer is refused with 400 when that audio capture is in PCM mode.
            if (pcmMode)
            {
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, Cannot have an RTP Streamer when audio capture is in PCM mode", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Cannot have an RTP Streamer when audio capture is in PCM mode" };
            }
            
            Streamer<RTPSettings> streamer = null;

            // Settings must be present and declare RTP; otherwise 400.
            if (request.StreamerSettings == null || request.StreamerSettings.Protocol != StreamingProtocol.RTP)
            {
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, Invalid rtp streamer settings in the request.", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Invalid rtp streamer settings in the request." };
            }

            // Encoder must exist, be an Encoder and be fed by the requested processor; otherwise
            // 404.
            if (module is Encoder)
            {
                Encoder encoder = module as Encoder;
                if (encoder.In.ModuleID == request.ProcessorGUID)
                {
                    // New RTP streamer built from the request settings.
                    streamer = new Streamer<RTPSettings>()
                    {
                        Settings = request.StreamerSettings
                    };
                    // Added, then connected under the encoder.
                    pipeline.Modules.Add(streamer);

                    pipeline.Connect(encoder, streamer);
                }
                else
                {
                    response.Result = new AggregateResult(ResultValue.LookupFailed, "AddRTPStreamersRequest",
                                    "Invalid or missing processor GUID");
                    Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                    return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing processor GUID." };
                }
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.LookupFailed, "AddRTPStreamersRequest",
                                    "Invalid or missing encoder GUID");
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing encoder GUID." };
            }

            if (streamer is not null)
            {
                // Applied to the device immediately, or staged when PendingChanges is set.
                if (!request.PendingChanges)
                {
                    response.Result = ApplyNewSettings(context.Settings, extraData, "AddRTPStreamersRequest");
                }
                else
                {
                    DeviceContextHelper.Instance.UpdateTempSettings(context.Settings);
                    response.Result = new AggregateResult(ResultValue.Success, "AddRTPStreamersRequest",
                                        "Temporary settings update");
                }

                // On success the response carries the new ID, the request settings and the RTP
                // protocol.
                if (response.Result.IsSuccess)
                {
                    RTPStreamers stream = new RTPStreamers()
                    {
                        StreamerGUID = streamer.ModuleID,
                        StreamerBaseInfo = request.StreamerSettings,
                        StreamerInfo = request.StreamerSettings,
                        Protocol = StreamingProtocol.RTP
                    };
                    response.Streamer = stream;
                }
                else
                {
                    // Failed apply gives 400.
                    Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, The mpeg2ts streamer was not correctly created.", true);
                    return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "The mpeg2ts streamer was not correctly created." };
                }
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.LookupFailed, "AddRTPStreamersRequest",
                                        "The rtp streamer was not correctly created.");
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "The rtp streamer was not correctly created." };
            }

            // 201 Created with the new streamer's GUID.
            Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.Created}, Module Id :  {response.Streamer.StreamerGUID}");
            return new HttpResult(response, HttpStatusCode.Created);
        }

        /// <summary>
        /// Same filters as the other adds. Adds one SRT streamer, updates the ancillary wiring, and
        /// on a direct apply moves an encryption passphrase out of the settings into the extra data
        /// sent alongside them.
        /// </summary>
        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Post(AddSRTStreamersRequest request)
        {
            // Only the URL and request type are logged here; the request body is not written.
            Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] - {request.GetType().Name} performed");

            var response = new AddSRTStreamersResponse();
            var context = new Context();
            var extraData = new SettingsExtraData();
            // Decoder subsystem refused with 400.
            Information information = DeviceContextHelper.Instance.GetInformation(0, 0, out var informationTimeStamp).DeepClone() as Information;
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder) // Decoder 
            {
                response.Result = new AggregateResult(ResultValue.OperationFailed, "AddSRTStreamersRequest",
                                        "API Not supported on a decoder device.");
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }

            // Temporary or deep-cloned persisted settings, chosen by PendingChanges.
            if (request.PendingChanges)
            {
                context.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark,
                                        request.SettingsMark, out var settingsTimeStamp).DeepClone() as Settings;
            }

            var pipeline = context.Settings.Pipeline;
            // Encoder lookup by ID; its type is checked after the settings check.
            var module = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.EncoderGUID);

            Streamer<SRTSettings> streamer = null;

            // Settings must be present and declare SRT; otherwise 400.
            if (request.StreamerSettings == null || request.StreamerSettings.Protocol != StreamingProtocol.SRT)
            {
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, Invalid srt streamer settings in the request.", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Invalid srt streamer settings in the request." };
            }

            // Encoder must exist, be an Encoder and be fed by the requested processor; otherwise
            // 404.
            if (module is Encoder)
            {
                Encoder encoder = module as Encoder;
                if (encoder.In.ModuleID == request.ProcessorGUID)
                {
                    // New SRT streamer built from the request settings.
                    streamer = new Streamer<SRTSettings>()
                    {
                        Settings = request.StreamerSettings
                    };
                    // Added, then connected under the encoder.
                    pipeline.Modules.Add(streamer);

                    pipeline.Connect(encoder, streamer);
                }
                else
                {
                    response.Result = new AggregateResult(ResultValue.LookupFailed, "AddSRTStreamersRequest",
                                    "Invalid or missing processor GUID");
                    Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                    return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing processor GUID." };
                }
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.LookupFailed, "AddSRTStreamersRequest",
                                    "Invalid or missing encoder GUID");
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing encoder GUID." };
            }

            if (streamer is not null)
            {
                // Runs after the connect so the streamer already has an input for the upstream
                // walk, and before the apply so any ancillary change is sent with the same
                // settings.
                ConnectAncillaryDataToStreamer(streamer, pipeline);

                // The credential handling below happens only on a direct apply; staged settings
                // keep the passphrase inside the streamer settings.
                if (!request.PendingChanges)
                {
                    // Credentials are sent only when encryption is on. The dictionary key is the
                    // streamer's ID as a string, UserName carries the base port as text and
                    // Password carries the passphrase; for example base port 5000 gives UserName
                    // "5000".
                    if (streamer.Settings.Encryption != AES.NoAES)
                    {
                        extraData.RtmpStreamCredentials.Add(streamer.ModuleID.ToString(), new Credentials
                        {
                            UserName = streamer.Settings.BasePort.ToString(),
                            Password = streamer.Settings.Passphrase
                        });
                        // Cleared after being copied into extraData, so the pipeline settings sent
                        // to the device hold an empty passphrase while the credential travels in
                        // the extra data.
                        streamer.Settings.Passphrase = "";
                    }
                    // Sends the settings and the credential entry together in one call.
                    response.Result = ApplyNewSettings(context.Settings, extraData, "AddSRTStreamersRequest");
                }
                else
                {
                    // Pending path: the streamer is staged in the temporary settings with its
                    // settings unchanged.
                    DeviceContextHelper.Instance.UpdateTempSettings(context.Settings);
                    response.Result = new AggregateResult(ResultValue.Success, "AddSRTStreamersRequest",
                                        "Temporary settings update");
                }

                // On success the response carries the new ID and the request settings with the SRT
                // protocol.
                if (response.Result.IsSuccess)
                {
                    SRTStreamers stream = new SRTStreamers()
                    {
                        StreamerGUID = streamer.ModuleID,
                        StreamerBaseInfo = request.StreamerSettings,
                        StreamerInfo = request.StreamerSettings,
                        Protocol = StreamingProtocol.SRT
                    };
                    response.Streamer = stream;
                }
                else
                {
                    // Failed apply gives 400.
                    Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, The srt streamer was not correctly created.", true);
                    return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "The srt streamer was not correctly created." };
                }
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.LookupFailed, "AddSRTStreamersRequest",
                                        "The srt streamer was not correctly created.");
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "The srt streamer was not correctly created." };
            }

            // 201 Created with the new streamer's GUID.
            Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.Created}, Module Id :  {response.Streamer.StreamerGUID}");
            return new HttpResult(response, HttpStatusCode.Created);
        }

        /// <summary>
        /// Replaces the settings of an existing streamer by swapping in a new RTSP streamer module
        /// with the same ID at the same place in the pipeline. The existing module's type is not
        /// checked, so the replacement always takes this endpoint's type.
        /// </summary>
        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Put(SetRTSPStreamerRequest request)
        {
            // Logs the URL and request body.
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] {request.ToSafeJson()} - {request.GetType().Name} performed");

            var response = new SetRTSPStreamerResponse();
            var context = new Context();

            // Decoder subsystem refused with 400.
            Information information = DeviceContextHelper.Instance.GetInformation(0, 0, out var informationTimeStamp).DeepClone() as Information;
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder) // Decoder 
            {
                response.Result = new AggregateResult(ResultValue.OperationFailed, "SetRTSPStreamerRequest",
                                        "API Not supported on a decoder device.");
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }

            // Temporary or deep-cloned persisted settings, chosen by PendingChanges.
            if (request.PendingChanges)
            {
                context.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark,
                                        request.SettingsMark, out var settingsTimeStamp).DeepClone() as Settings;
            }

            // Stays empty for RTSP but is required by ApplyNewSettings.
            var extraData = new SettingsExtraData();
            var pipeline = context.Settings.Pipeline;
            // Missing Stream or StreamerInfo is refused with 400, although Result is set to
            // LookupFailed.
            if (request.Stream?.StreamerInfo is null)
            {
                response.Result = new AggregateResult(ResultValue.LookupFailed, "SetRTSPStreamerRequest",
                                        "Invalid rtsp streamer settings in the request.");
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Invalid rtsp streamer settings in the request." };
            }

            // Unfrozen before the streamer's In and the encoder's In are read.
            pipeline.UnfreezeFromSerialization();

            // Any module type with the requested ID is accepted here.
            var streamer = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.StreamerGUID);

            if (streamer is not null && request.Stream.StreamerInfo is not null)
            {
                // A module without a single input, or whose input is not an Encoder with the
                // requested ID, falls to the encoder GUID error; the null-conditional keeps a
                // non-IInModule module from throwing.
                if ((streamer as IInModule)?.In is Encoder encoder && encoder.ModuleID == request.EncoderGUID)
                {
                    // The encoder's own input must be the requested processor.
                    if (encoder.In.ModuleID == request.ProcessorGUID)
                    {
                        // The replacement reuses the request's streamer ID, which equals the old
                        // module's ID, so links and keys built from that ID stay valid.
                        var move = new Streamer<RTSPSettings>();
                        move.ModuleID = request.StreamerGUID;
                        move.Settings = request.Stream.StreamerInfo;
                            
                        // The old module is detached from the encoder before it leaves the module
                        // list, and the new one joins the list before it is connected, so the
                        // encoder ends up with one output for this ID.
                        pipeline.Disconnect(encoder, streamer);
                        pipeline.Modules.Remove(streamer);
                        pipeline.Modules.Add(move);
                        pipeline.Connect(encoder, move);

                        // Staged into temporary settings with an immediate Success, or sent to the
                        // device.
                        if (request.PendingChanges)
                        {
                            DeviceContextHelper.Instance.UpdateTempSettings(context.Settings);
                            response.Result = new AggregateResult(ResultValue.Success, "SetRTSPStreamerRequest",
                                                    "Temporary settings update");
                        }
                        else
                        {
                            response.Result = ApplyNewSettings(context.Settings, extraData, "SetRTSPStreamerRequest");
                        }
                    }
                    else
                    {
                        response.Result = new AggregateResult(ResultValue.LookupFailed, "SetRTSPStreamerRequest",
                                            "Invalid or missing processor GUID.");
                    }
                }
                else
                {
                    response.Result = new AggregateResult(ResultValue.LookupFailed, "SetRTSPStreamerRequest",
                                            "Invalid or missing encoder GUID.");
                }
            }
            else 
            {
                response.Result = new AggregateResult(ResultValue.LookupFailed, "SetRTSPStreamerRequest",
                                        "Invalid or missing streamer GUID.");
            }

            // LookupFailed from any ID check maps to 404; the detail text in Result says which ID
            // failed.
            if (response.Result.Value == ResultValue.LookupFailed)
            {
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid parameter(s)." };
            }
            else if (response.Result.Value != 0)
            {
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : Unable to update the rtsp streamer in the pipeline.");
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Unable to update the rtsp streamer in the pipeline." };
            }

            // Success returns the response with its Result and no streamer body.
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
            return response;
        }

        /// <summary>
        /// Replaces an existing streamer with an RTMP streamer of the same ID and new settings,
        /// with the same checks as the RTSP replace.
        /// </summary>
        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Put(SetRTMPStreamerRequest request)
        {
            // Logs the URL and request body.
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] {request.ToSafeJson()} - {request.GetType().Name} performed");

            var response = new SetRTMPStreamerResponse();
            var context = new Context();

            // Decoder subsystem refused with 400.
            Information information = DeviceContextHelper.Instance.GetInformation(0, 0, out var informationTimeStamp).DeepClone() as Information;
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder) // Decoder 
            {
                response.Result = new AggregateResult(ResultValue.OperationFailed, "SetRTMPStreamerRequest",
                                        "API Not supported on a decoder device.");
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }

            // Temporary or deep-cloned persisted settings, chosen by PendingChanges.
            if (request.PendingChanges)
            {
                context.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark,
                                        request.SettingsMark, out var settingsTimeStamp).DeepClone() as Settings;
            }

            var extraData = new SettingsExtraData();
            // extraData stays empty for RTMP.
            var pipeline = context.Settings.Pipeline;
            // Missing settings are refused with 400 and a LookupFailed result.
            if (request.Stream?.StreamerInfo is null)
            {
                response.Result = new AggregateResult(ResultValue.LookupFailed, "SetRTMPStreamerRequest",
                                        "Invalid rtmp streamer settings in the request.");
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Invalid rtmp streamer settings in the request." };
            }

            // Unfrozen before In links are read.
            pipeline.UnfreezeFromSerialization();

            // Found by ID regardless of its current type.
            var streamer = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.StreamerGUID);

            if (streamer is not null && request.Stream.StreamerInfo is not null)
            {
                // The module's single input must be an Encoder with the requested ID.
                if ((streamer as IInModule)?.In is Encoder encoder && encoder.ModuleID == request.EncoderGUID)
                {
                    // The encoder must be fed by the requested processor.
                    if (encoder.In.ModuleID == request.ProcessorGUID)
                    {
                        // The replacement keeps the old module's ID.
                        var move = new Streamer<RTMPSettings>();
                        move.ModuleID = request.StreamerGUID;
                        move.Settings = request.Stream.StreamerInfo;
                        
                        // Detach and remove the old module, then add and connect the replacement
                        // under the same encoder.
                        pipeline.Disconnect(encoder, streamer);
                        pipeline.Modules.Remove(streamer);
                        pipeline.Modules.Add(move);
                        pipeline.Connect(encoder, move);

                        // Staged or applied according to PendingChanges.
                        if (request.PendingChanges)
                        {
                            DeviceContextHelper.Instance.UpdateTempSettings(context.Settings);
                            response.Result = new AggregateResult(ResultValue.Success, "SetRTMPStreamerRequest",
                                                    "Temporary settings update");
                        }
                        else
                        {
                            response.Result = ApplyNewSettings(context.Settings, extraData, "SetRTMPStreamerRequest");
                        }
                    }
                    else
                    {
                        response.Result = new AggregateResult(ResultValue.LookupFailed, "SetRTMPStreamerRequest",
                                            "Invalid or missing processor GUID");
                    }
                }
                else
                {
                    response.Result = new AggregateResult(ResultValue.LookupFailed, "SetRTMPStreamerRequest",
                                            "Invalid or missing encoder GUID");
                }
            }
            else 
            {
                response.Result = new AggregateResult(ResultValue.LookupFailed, "SetRTMPStreamerRequest",
                                        "Invalid or missing streamer GUID");
            }

            // ID failures map to 404.
            if (response.Result.Value == ResultValue.LookupFailed)
            {
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid parameter(s)." };
            }
            else if (response.Result.Value != 0)
            {
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.InternalServerError}, Description : {response.Result.Value}, Unable to update the rtmp streamer in the pipeline.", true);
                return new HttpResult(response, HttpStatusCode.InternalServerError) { StatusDescription = "Unable to update the rtmp streamer in the pipeline." };
            }

            // 200 with the Result only.
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
            return response;
        }

        /// <summary>
        /// Replaces an existing streamer with an MPEG2TS streamer of the same ID, then updates the
        /// ancillary data wiring for its new settings.
        /// </summary>
        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Put(SetMPEG2TSStreamerRequest request)
        {
            // Logs the URL and request body.
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] {request.ToSafeJson()} - {request.GetType().Name} performed");

            var response = new SetMPEG2TSStreamerResponse();
            var context = new Context();

            // Decoder subsystem refused with 400.
            Information information = DeviceContextHelper.Instance.GetInformation(0, 0, out var informationTimeStamp).DeepClone() as Information;
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder) // Decoder 
            {
                response.Result = new AggregateResult(ResultValue.OperationFailed, "SetMPEG2TSStreamerRequest",
                                        "API Not supported on a decoder device.");
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }

            // Temporary or deep-cloned persisted settings, chosen by PendingChanges.
            if (request.PendingChanges)
            {
                context.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark,
                                        request.SettingsMark, out var settingsTimeStamp).DeepClone() as Settings;
            }

            var extraData = new SettingsExtraData();
            // extraData stays empty for MPEG2TS.
            var pipeline = context.Settings.Pipeline;
            // Missing settings are refused with 400 and a LookupFailed result.
            if (request.Stream?.StreamerInfo is null)
            {
                response.Result = new AggregateResult(ResultValue.LookupFailed, "SetMPEG2TSStreamerRequest",
                                        "Invalid mpeg2ts streamer settings in the request.");
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Invalid mpeg2ts streamer settings in the request." };
            }

            // Unfrozen before In links are read.
            pipeline.UnfreezeFromSerialization();

            // Found by ID regardless of its current type.
            var streamer = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.StreamerGUID);

            if (streamer is not null && request.Stream.StreamerInfo is not null)
            {
                // The module's single input must be an Encoder with the requested ID.
                if ((streamer as IInModule)?.In is Encoder encoder && encoder.ModuleID == request.EncoderGUID)
                {
                    // The encoder must be fed by the requested processor.
                    if (encoder.In.ModuleID == request.ProcessorGUID)
                    {
                        // The replacement keeps the old module's ID.
                        var move = new Streamer<MPEG2TSSettings>();
                        move.ModuleID = request.StreamerGUID;
                        move.Settings = request.Stream.StreamerInfo;
                        
                        // The old module is detached and removed before the replacement is added
                        // and connected.
                        pipeline.Disconnect(encoder, streamer);
                        pipeline.Modules.Remove(streamer);
                        pipeline.Modules.Add(move);
                        pipeline.Connect(encoder, move);

                        // Must follow the Connect so the replacement has an input to walk from;
                        // the downstream count inside then sees the replacement's EnableAncillary
                        // value rather than the old module's.
                        ConnectAncillaryDataToStreamer(move, pipeline);
                        
                        // Staged or applied according to PendingChanges.
                        if (request.PendingChanges)
                        {
                            DeviceContextHelper.Instance.UpdateTempSettings(context.Settings);
                            response.Result = new AggregateResult(ResultValue.Success, "SetMPEG2TSStreamerRequest",
                                                    "Temporary settings update");
                        }
                        else
                        {
                            response.Result = ApplyNewSettings(context.Settings, extraData, "SetMPEG2TSStreamerRequest");
                        }
                    }
                    else
                    {
                        response.Result = new AggregateResult(ResultValue.LookupFailed, "SetMPEG2TSStreamerRequest",
                                            "Invalid or missing processor GUID");
                    }
                }
                else
                {
                    response.Result = new AggregateResult(ResultValue.LookupFailed, "SetMPEG2TSStreamerRequest",
                                            "Invalid or missing encoder GUID");
                }
            }
            else 
            {
                response.Result = new AggregateResult(ResultValue.LookupFailed, "SetMPEG2TSStreamerRequest",
                                        "Invalid or missing streamer GUID");
            }

            // ID failures map to 404.
            if (response.Result.Value == ResultValue.LookupFailed)
            {
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid parameter(s)." };
            }
            else if (response.Result.Value != 0)
            {
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.InternalServerError}, Description : {response.Result.Value}, Unable to update the mpeg2ts streamer in the pipeline.", true);
                return new HttpResult(response, HttpStatusCode.InternalServerError) { StatusDescription = "Unable to update the mpeg2ts streamer in the pipeline." };
            }

            // 200 with the Result only.
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
            return response;
        }

        /// <summary>
        /// Replaces an existing streamer with an RTP streamer of the same ID and new settings.
        /// </summary>
        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Put(SetRTPStreamerRequest request)
        {
            // Logs the URL and request body.
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] {request.ToSafeJson()} - {request.GetType().Name} performed");

            var response = new SetRTPStreamerResponse();
            var context = new Context();

            // Decoder subsystem refused with 400.
            Information information = DeviceContextHelper.Instance.GetInformation(0, 0, out var informationTimeStamp).DeepClone() as Information;
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder) // Decoder 
            {
                response.Result = new AggregateResult(ResultValue.OperationFailed, "SetRTPStreamerRequest",
                                        "API Not supported on a decoder device.");
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }

            // Temporary or deep-cloned persisted settings, chosen by PendingChanges.
            if (request.PendingChanges)
            {
                context.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark,
                                        request.SettingsMark, out var settingsTimeStamp).DeepClone() as Settings;
            }

            var extraData = new SettingsExtraData();
            // extraData stays empty for RTP.
            var pipeline = context.Settings.Pipeline;
            // Missing settings are refused with 400 and a LookupFailed result.
            if (request.Stream?.StreamerInfo is null)
            {
                response.Result = new AggregateResult(ResultValue.LookupFailed, "SetRTPStreamerRequest",
                                        "Invalid rtp streamer settings in the request.");
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Invalid rtp streamer settings in the request." };
            }

            // Unfrozen before In links are read.
            pipeline.UnfreezeFromSerialization();

            // Found by ID regardless of its current type.
            var streamer = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.StreamerGUID);

            if (streamer is not null && request.Stream.StreamerInfo is not null)
            {
                // The module's single input must be an Encoder with the requested ID.
                if ((streamer as IInModule)?.In is Encoder encoder && encoder.ModuleID == request.EncoderGUID)
                {
                    // The encoder must be fed by the requested processor.
                    if (encoder.In.ModuleID == request.ProcessorGUID)
                    {
                        // The replacement keeps the old module's ID.
                        var move = new Streamer<RTPSettings>();
                        move.ModuleID = request.StreamerGUID;
                        move.Settings = request.Stream.StreamerInfo;
                        
                        // Detach and remove the old module, then add and connect the replacement.
                        pipeline.Disconnect(encoder, streamer);
                        pipeline.Modules.Remove(streamer);
                        pipeline.Modules.Add(move);
                        pipeline.Connect(encoder, move);

                        // Staged or applied according to PendingChanges.
                        if (request.PendingChanges)
                        {
                            DeviceContextHelper.Instance.UpdateTempSettings(context.Settings);
                            response.Result = new AggregateResult(ResultValue.Success, "SetRTPStreamerRequest",
                                                    "Temporary settings update");
                        }
                        else
                        {
                            response.Result = ApplyNewSettings(context.Settings, extraData, "SetRTPStreamerRequest");
                        }
                    }
                    else
                    {
                        response.Result = new AggregateResult(ResultValue.LookupFailed, "SetRTPStreamerRequest",
                                            "Invalid or missing processor GUID");
                    }
                }
                else
                {
                    response.Result = new AggregateResult(ResultValue.LookupFailed, "SetRTPStreamerRequest",
                                            "Invalid or missing encoder GUID");
                }
            }
            else 
            {
                response.Result = new AggregateResult(ResultValue.LookupFailed, "SetRTPStreamerRequest",
                                        "Invalid or missing streamer GUID");
            }

            // ID failures map to 404.
            if (response.Result.Value == ResultValue.LookupFailed)
            {
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid parameter(s)." };
            }
            else if (response.Result.Value != 0)
            {
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.InternalServerError}, Description : {response.Result.Value}, Unable to update the mpeg2ts streamer in the pipeline.", true);
                return new HttpResult(response, HttpStatusCode.InternalServerError) { StatusDescription = "Unable to update the mpeg2ts streamer in the pipeline." };
            }

            // 200 with the Result only.
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
            return response;
        }

        /// <summary>
        /// Replaces an existing streamer with an SRT streamer of the same ID, updates ancillary
        /// wiring, and on a direct apply sends, replaces or drops the stored encryption credential
        /// for that ID.
        /// </summary>
        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Put(SetSRTStreamerRequest request)
        {
            // Only the URL and request type are logged; the body is not written.
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] - {request.GetType().Name} performed");

            var response = new SetSRTStreamerResponse();
            var context = new Context();
            // Decoder subsystem refused with 400.
            Information information = DeviceContextHelper.Instance.GetInformation(0, 0, out var informationTimeStamp).DeepClone() as Information;
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder) // Decoder 
            {
                response.Result = new AggregateResult(ResultValue.OperationFailed, "SetSRTStreamerRequest",
                                        "API Not supported on a decoder device.");
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }

            // Temporary or deep-cloned persisted settings, chosen by PendingChanges.
            if (request.PendingChanges)
            {
                context.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark,
                                        request.SettingsMark, out var settingsTimeStamp).DeepClone() as Settings;
            }

            // Filled only on a direct apply, with the credential entry for this streamer.
            var extraData = new SettingsExtraData();
            var pipeline = context.Settings.Pipeline;
            // Missing settings are refused with 400 and a LookupFailed result.
            if (request.Stream?.StreamerInfo is null)
            {
                response.Result = new AggregateResult(ResultValue.LookupFailed, "SetSRTStreamerRequest",
                                        "Invalid srt streamer settings in the request.");
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Invalid srt streamer settings in the request." };
            }

            // Unfrozen before In links are read.
            pipeline.UnfreezeFromSerialization();

            // The existing module is kept under two names: module for the graph edits, and
            // streamerModified for the encryption comparison, which needs the old settings after
            // the module is replaced.
            var module = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.StreamerGUID);
            var streamerModified = module as Streamer<SRTSettings>;

            if (module is not null && request.Stream.StreamerInfo is not null)
            {
                // The module's single input must be an Encoder with the requested ID.
                if ((module as IInModule)?.In is Encoder encoder && encoder.ModuleID == request.EncoderGUID)
                {
                    // The encoder must be fed by the requested processor.
                    if (encoder.In.ModuleID == request.ProcessorGUID)
                    {
                        // The replacement keeps the old module's ID and takes the request
                        // settings.
                        var move = new Streamer<SRTSettings>();
                        move.ModuleID = request.StreamerGUID;
                        move.Settings = request.Stream.StreamerInfo;
                        var streamer = move;
                        
                        // The old module is detached and removed before the replacement is added
                        // and connected.
                        pipeline.Disconnect(encoder, module);
                        pipeline.Modules.Remove(module);
                        pipeline.Modules.Add(move);
                        pipeline.Connect(encoder, move);
                        
                        // Runs after the connect so the upstream walk starts from a connected
                        // module.
                        ConnectAncillaryDataToStreamer(move, pipeline);
                        
                        // Staged path: the replacement goes into the temporary settings with its
                        // passphrase left in place.
                        if (request.PendingChanges)
                        {
                            DeviceContextHelper.Instance.UpdateTempSettings(context.Settings);
                            response.Result = new AggregateResult(ResultValue.Success, "SetSRTStreamerRequest",
                                                    "Temporary settings update");
                        }
                        else
                        {
                            // streamerModified is the module as it was before this request (null
                            // when it was not an SRT streamer, so it had no encryption), and
                            // streamer is its replacement. When encryption goes from on to off, a
                            // null entry is sent for the ID so the stored credential for it is
                            // dropped. When encryption is on, the new passphrase is moved out as
                            // in Add. In this case the dictionary key is always the same ID,
                            // because the replacement keeps it.
                            if (streamerModified != null && streamerModified.Settings.Encryption != AES.NoAES && streamer.Settings.Encryption == AES.NoAES)
                            {
                                extraData.RtmpStreamCredentials.Add(streamer.ModuleID.ToString(), null);
                            }
                            else if (streamer.Settings.Encryption != AES.NoAES)
                            {
                                extraData.RtmpStreamCredentials.Add(streamer.ModuleID.ToString(), new Credentials
                                {
                                    UserName = streamer.Settings.BasePort.ToString(),
                                    Password = streamer.Settings.Passphrase
                                });
                                streamer.Settings.Passphrase = "";
                            }
                            // Sends the settings, with any credential entry, to the device.
                            response.Result = ApplyNewSettings(context.Settings, extraData, "SetSRTStreamerRequest");
                        }
                    }
                    else
                    {
                        response.Result = new AggregateResult(ResultValue.LookupFailed, "SetSRTStreamerRequest",
                                            "Invalid or missing processor GUID");
                    }
                }
                else
                {
                    response.Result = new AggregateResult(ResultValue.LookupFailed, "SetSRTStreamerRequest",
                                            "Invalid or missing encoder GUID");
                }
            }
            else 
            {
                response.Result = new AggregateResult(ResultValue.LookupFailed, "SetSRTStreamerRequest",
                                        "Invalid or missing streamer GUID");
            }

            // ID failures map to 404.
            if (response.Result.Value == ResultValue.LookupFailed)
            {
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid parameter(s)." };
            }
            else if (response.Result.Value != 0)
            {
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.InternalServerError}, Description : {response.Result.Value}, Unable to update the srt streamer in the pipeline.", true);
                return new HttpResult(response, HttpStatusCode.InternalServerError) { StatusDescription = "Unable to update the srt streamer in the pipeline." };
            }

            // 200 with the Result only.
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
            return response;
        }

        /// <summary>
        /// Removes one streamer of any type from under its encoder after the same chain check as
        /// the replace handlers, and on a direct apply asks for the stored credential under its ID
        /// to be dropped.
        /// </summary>
        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Delete(DeleteStreamersRequest request)
        {
            // Only the URL and request type are logged.
            Log.InfoFormat($"[API] [DELETE {request.ToDeleteUrl()}] - {request.GetType().Name} performed");

            var response = new DeleteStreamersResponse();
            var context = new Context();
            var extraData = new SettingsExtraData();
            // Decoder subsystem refused with 400.
            Information information = DeviceContextHelper.Instance.GetInformation(0, 0, out var informationTimeStamp).DeepClone() as Information;
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder) // Decoder 
            {
                response.Result = new AggregateResult(ResultValue.OperationFailed, "DeleteStreamersRequest",
                                        "API Not supported on a decoder device.");
                Log.InfoFormat($"[API] [DELETE {request.ToDeleteUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }

            // Temporary or deep-cloned persisted settings, chosen by PendingChanges.
            if (request.PendingChanges)
            {
                context.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark,
                                        request.SettingsMark, out var settingsTimeStamp).DeepClone() as Settings;
            }

            var pipeline = context.Settings.Pipeline;

            // Unfrozen before In links are read.
            pipeline.UnfreezeFromSerialization();

            // Found by ID regardless of type.
            var module = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.StreamerGUID);

            if (module is not null)
            {
                // The module's single input must be an Encoder with the requested ID; otherwise
                // "Unknown parent encoder GUID".
                if ((module as IInModule)?.In is Encoder encoder && encoder.ModuleID == request.EncoderGUID)
                {
                    // The encoder must be fed by the requested processor; otherwise "Unknown
                    // parent processor GUID".
                    if (encoder.In.ModuleID == request.ProcessorGUID)
                    {
                        // The module is disconnected from the encoder before removal, as in the
                        // Put handlers.
                        pipeline.Disconnect(encoder, module);
                        // After removal the module no longer appears in the settings that are
                        // staged or applied below.
                        pipeline.Modules.Remove(module);

                        // Pending path stages the removal and returns an immediate Success.
                        if (request.PendingChanges)
                        {
                            DeviceContextHelper.Instance.UpdateTempSettings(context.Settings);
                            response.Result = new AggregateResult(ResultValue.Success, "DeleteStreamersRequest",
                                                    "Temporary settings update");
                        }
                        else
                        {
                            // A null credential entry is sent for the removed ID whatever its
                            // protocol, the same signal the SRT replace uses when encryption is
                            // turned off.
                            extraData.RtmpStreamCredentials.Add(module.ModuleID.ToString(), null);
                            // Sends the settings without the module, plus that entry, to the
                            // device.
                            response.Result = ApplyNewSettings(context.Settings, extraData, "DeleteStreamersRequest");
                        }
                    }
                    else
                    {
                        response.Result = new AggregateResult(ResultValue.LookupFailed, "DeleteStreamersRequest",
                                            "Unknown parent processor GUID");
                    }
                }
                else
                {
                    response.Result = new AggregateResult(ResultValue.LookupFailed, "DeleteStreamersRequest",
                                            "Unknown parent encoder GUID");
                }
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.LookupFailed, "DeleteStreamersRequest",
                                        "Unknown streamer GUID");
            }

            // The Forbidden reply is chosen by the raw numeric result value coming back from the
            // apply. Any other failure that is not NoMatch maps to 500.
            if ((int)response.Result.Value == 5010)
            {
                Log.InfoFormat($"[API] [DELETE {request.ToDeleteUrl()}] -  {response.GetType().Name}: {HttpStatusCode.Forbidden}, Description : {response.Result.Value}, Could not perform the delete operation.", true);
                return new HttpResult(response, HttpStatusCode.Forbidden) { StatusDescription = "Could not perform the delete operation." };
            }
            else if (response.Result.Value == ResultValue.LookupFailed)
            {
                Log.InfoFormat($"[API] [DELETE {request.ToDeleteUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid parameter(s)." };
            }
            else if (!response.Result.IsSuccess)
            {
                Log.InfoFormat($"[API] [DELETE {request.ToDeleteUrl()}] -  {response.GetType().Name}: {HttpStatusCode.InternalServerError}, Description : {response.Result.Value}, Unable to delete the streamer from the pipeline.", true);
                return new HttpResult(response, HttpStatusCode.InternalServerError) { StatusDescription = "Unable to delete the streamer from the pipeline." };
            }

            // 200 with the Result only.
            Log.InfoFormat($"[API] [DELETE {request.ToDeleteUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
            return response;
        }

        /// <summary>
        /// Sends a complete settings object, with its extra data, to the remote device on behalf of
        /// the current user, refreshes the locally cached settings when the device returns new
        /// ones, and returns the device's result. nameOfClass is used only in log lines and result
        /// labels.
        /// </summary>
        public AggregateResult ApplyNewSettings(Settings settings, SettingsExtraData extraData, string nameOfClass)
        {
            AggregateResult result = null;
            try
            {
                // When the remote connection cannot be initialised nothing is sent and a
                // RemotingFailed result is returned, which the handlers then map to a failure
                // status.
                if (WebServiceUtils.EnsureInitDone())
                {
                    // Read from the authenticated ServiceStack session; every caller of this
                    // method carries the Authenticate filter, so a session is present.
                    var session = SessionAs<AuthUserSession>();
                    // The user name and the caller's remote IP are passed along with the settings.
                    var retVal = WebServiceUtils.RemoteDevice.SetSettings(
                        settings,
                        extraData,
                        session.UserName,
                        Request.RemoteIp);
                    // Item1 is the device's verdict that the handlers inspect.
                    result = retVal.Item1;
                    // Item2, when present, replaces the cached settings data so later reads and
                    // marks see the applied state; a null Item2 leaves the cache as it was.
                    if (retVal.Item2 != null)
                    {
                        DeviceContextHelper.Instance.UpdateSettingsData(retVal.Item2);
                    }
                }
                else
                {
                    // Logged as an error but not thrown; the caller still gets a result.
                    Log.Error($"EnsureInitDone() failed while handling {nameOfClass}.");
                    result = new AggregateResult(ResultValue.RemotingFailed, nameOfClass);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the handler name and the stack trace, then rethrown
                // unchanged with throw;, so the original stack is kept and the handler does not
                // return a response of its own.
                Log.Error($"Exception occurred in {nameOfClass} handling", ex);
                Log.Error(ex.StackTrace);
                throw;
            }
            // Null only if the try block left it unset, which none of its paths do.
            return result;
        }
        
        /// <summary>
        /// Keeps one ancillary capture connected to the processor upstream of an SRT or MPEG2TS
        /// streamer. It chooses the capture whose PortIndex matches the video capture feeding the
        /// streamer, disconnects an ancillary capture from the processor once no downstream SRT or
        /// MPEG2TS streamer still wants ancillary data, creates a capture for that port if none
        /// exists, and connects it. Callers run it after the streamer is connected.
        /// </summary>
        public void ConnectAncillaryDataToStreamer(IModule streamer, Pipeline pipeline)
        {
            // Only SRT and MPEG2TS streamers carry EnableAncillary; any other module type throws
            // ArgumentException.
            if (!(streamer is Streamer<SRTSettings>) && !(streamer is Streamer<MPEG2TSSettings>))
                throw new System.ArgumentException("Invalid module type");
        
            // An unconnected streamer leaves the pipeline unchanged, which is why callers run this
            // after Connect.
            if ((streamer as IInModule).In == null) { return; }
        
            var streamSrt = streamer as Streamer<SRTSettings>;
            var streamMpeg2Ts = streamer as Streamer<MPEG2TSSettings>;
        
            // The walk follows the first input at each step until it meets an AVProcessor; the
            // cast leaves null if the module found is not one.
            var processor = GetUpstreamProcessor(streamer) as AVProcessor;
        
            // Read from whichever of the two concrete types the streamer is; the earlier type
            // check rules out any other case.
            bool enableAncillary = false;
            if (streamSrt != null)
            {
                enableAncillary = streamSrt.Settings.EnableAncillary;
            }
            else if (streamMpeg2Ts != null)
            {               
                enableAncillary = streamMpeg2Ts.Settings.EnableAncillary;
            }
        
            // Collects the source modules at the far upstream end of every input path of the
            // streamer.
            List<IModule> upstreamRootModules = new List<IModule>();
            GetUpstreamRootModules(streamer, upstreamRootModules);

            // The first VideoCapture among those sources decides the port; a streamer with no
            // video capture upstream throws ArgumentException, after any graph change above has
            // been made.
            VideoCapture input = upstreamRootModules.FirstOrDefault(m => m is VideoCapture) as VideoCapture;
            if (input == null)
                throw new System.ArgumentException("No video capture");
        
            // The ancillary capture for the same port, if the pipeline already has one; only the
            // first match is used.
            AncillaryCapture ancilDataIn = pipeline.Modules.FirstOrDefault(m => (m is AncillaryCapture && 
                                                                                (m as AncillaryCapture).PortIndex == input.PortIndex)) as AncillaryCapture;
            // The ancillary capture already among the processor's inputs, if any. For example a
            // processor fed by video capture port 1 and ancillary capture port 1 yields that
            // ancillary capture here.
            AncillaryCapture usedAncilDataIn =
                (processor as IInModules).Ins.Find(m => m is AncillaryCapture) as AncillaryCapture;
            
            // Disconnection is considered when a capture is connected and either this streamer no
            // longer wants ancillary data, or it wants data from a different capture than the one
            // connected.
            if((enableAncillary && usedAncilDataIn != null && ancilDataIn != usedAncilDataIn) || (!enableAncillary && usedAncilDataIn != null))
            {
                //Check if this ancillary data capture module disconnection will take place
                List<IModule> downstreamLastModules = new List<IModule>();
                // Collects the modules at the downstream end of every output path of the
                // processor, which includes this streamer and its sibling streamers.
                GetDownstreamLastModules(processor, downstreamLastModules);
                int ancCount = 0;
                // The count reads the streamers' current settings, so for this streamer it is the
                // new value. Example: this streamer turns ancillary off while a sibling SRT
                // streamer keeps it on, so the count is 1 and the capture stays connected; with no
                // such sibling the count is 0.
                downstreamLastModules.ForEach(m =>
                {
                    //count the streamers that still have ancillary data enabled
                    if (((m as Streamer<SRTSettings>)?.Settings.EnableAncillary ?? false) ||
                        ((m as Streamer<MPEG2TSSettings>)?.Settings.EnableAncillary ?? false))
                    {
                        ancCount++;
                    }
                });

                //If this ancillary data capture module disconnection takes place
                if (ancCount == 0)
                {
                    //disconnect the ancillary data capture module from the processor
                    pipeline.Disconnect(usedAncilDataIn as IModule, processor);
                }
            }

            // Wanted but absent for this port: a new capture for the video capture's port is
            // created and added to the module list before it is connected below.
            if (enableAncillary && ancilDataIn == null)
            {
                // Example: video capture on port 2 with no ancillary capture in the pipeline gives
                // a new AncillaryCapture with PortIndex 2.
                ancilDataIn = new AncillaryCapture() { PortIndex = input.PortIndex };
                pipeline.Modules.Add(ancilDataIn);
            }
            
            // Connects the chosen capture to the processor unless it is already the connected one,
            // so repeated calls with unchanged settings add no duplicate connection.
            if(ancilDataIn != usedAncilDataIn && enableAncillary)
            {
                pipeline.Connect(ancilDataIn, processor);
            }
        }
        
        /// <summary>
        /// Follows the first upstream module at each step, recursively, until an AVProcessor is
        /// reached. Each step indexes element 0, so a module with no input on the way throws
        /// ArgumentOutOfRangeException; callers rely on an AVProcessor being upstream.
        /// </summary>
        private IModule GetUpstreamProcessor(IModule module) 
        {
            var upstreamModules = new List<IModule>();

            GetUpstreamModules(module, upstreamModules);

            // Example: streamer to encoder to AVProcessor gives encoder first, which is not a
            // processor, so the next call starts from the encoder and finds the processor.
            if (!(upstreamModules[0] is AVProcessor))
                return GetUpstreamProcessor(upstreamModules[0]);
            return upstreamModules[0];
        }

        /// <summary>
        /// Appends only the direct inputs of a module to the list, without recursion.
        /// </summary>
        private void GetUpstreamModules(IModule module, List<IModule> upstreamModules)
        {
            IInModule singleInMod = module as IInModule;
            IInModules multiInMod = module as IInModules;

            // A single non-null In wins; otherwise every entry of a non-empty Ins list is added in
            // order, and a module with neither adds nothing.
            if (singleInMod?.In != null)
                upstreamModules.Add(singleInMod.In);
            else if (multiInMod?.Ins?.Count > 0)
            {
                foreach (var inMod in multiInMod.Ins)
                {
                    upstreamModules.Add(inMod);
                }
            }
        }

        /// <summary>
        /// Depth-first walk to the sources: a module with no In and no non-empty Ins is a root and
        /// is added; every other module passes the walk to its inputs.
        /// </summary>
        private void GetUpstreamRootModules(IModule module, List<IModule> upstreamRootModules)
        {
            IInModule singleInMod = module as IInModule;
            IInModules multiInMod = module as IInModules;

            // Example: streamer to encoder to processor with Ins [VideoCapture, AudioCapture] adds
            // VideoCapture then AudioCapture. A source reached through two paths is added twice.
            if (singleInMod?.In != null)
                GetUpstreamRootModules(singleInMod.In, upstreamRootModules);
            else if (multiInMod?.Ins?.Count > 0)
            {
                foreach (var inMod in multiInMod.Ins)
                {
                    GetUpstreamRootModules(inMod, upstreamRootModules);
                }
            }
            else
            {
                // Only modules without inputs are added, so intermediate modules never appear in
                // the list.
                upstreamRootModules.Add(module);
            }
        }

        /// <summary>
        /// Mirror of the upstream root walk over Out and Outs: the modules with no outputs at the
        /// end of each path are collected.
        /// </summary>
        private void GetDownstreamLastModules(IModule module, List<IModule> downstreamLastModules)
        {
            IOutModule singleOutMod = module as IOutModule;
            IOutModules multiOutMod = module as IOutModules;

            if (singleOutMod?.Out != null)
                GetDownstreamLastModules(singleOutMod.Out, downstreamLastModules);
            else if (multiOutMod?.Outs?.Count > 0)
            {
                foreach (var outMod in multiOutMod.Outs)
                {
                    GetDownstreamLastModules(outMod, downstreamLastModules);
                }
            }
            else
            {
                // Leaves only; for a processor these are typically its streamers and recorders,
                // each added once per path reaching it.
                downstreamLastModules.Add(module);
            }
        }

        /// <summary>
        /// Searches upstream from the module with the given ID for the first module of type T and
        /// returns its ID, or Guid.Empty. Each step looks the module up again by ID, so an ID
        /// absent from the pipeline ends that path with Guid.Empty.
        /// </summary>
        private Guid GetUpstreamModuleOfType<T>(Guid moduleID, Pipeline pipeline)
        {
            var module = pipeline.Modules.FirstOrDefault(m => m.ModuleID == moduleID);

            var singleIn = (module as IInModule)?.In;
            var multiIn = (module as IInModules)?.Ins;

            // For a single-input module the direct input is tested first; when it is not a T the
            // search continues from it.
            if (singleIn != null && multiIn == null && singleIn is T)
                return singleIn.ModuleID;
            if (singleIn != null && multiIn == null)
                return GetUpstreamModuleOfType<T>(singleIn.ModuleID, pipeline);
            // For a multi-input module each input is tested in list order, and on a miss its own
            // upstream is searched before moving to the next input, so the first match in
            // depth-first order wins.
            if (singleIn == null && multiIn != null)
            {
                foreach (var inMod in multiIn)
                {
                    if (inMod is T)
                        return inMod.ModuleID;

                    // Example: encoder fed by a processor with Ins [VideoCapture, AudioCapture]:
                    // the processor is not an AudioCapture, VideoCapture is not one and has no
                    // inputs, then AudioCapture matches and its ID is returned.
                    Guid retVal = GetUpstreamModuleOfType<T>(inMod.ModuleID, pipeline);
                    if (retVal != Guid.Empty)
                    {
                        return retVal;
                    }
                }

                // No input path produced a match.
                return Guid.Empty;
            }
            // Reached when the module is missing, has no inputs, or exposes both a single and a
            // multiple input at once.
            return Guid.Empty;
        }
    }
}
