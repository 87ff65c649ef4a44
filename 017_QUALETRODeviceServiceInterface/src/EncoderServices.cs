/*
 * Serves REST calls that list, add, replace and remove encoder modules hanging off an AV processor
 * in the device's pipeline settings. Each handler first refuses decoder units. It then takes a
 * working copy of the settings: the temporary settings when PendingChanges is set, otherwise a
 * deep clone of the current settings. Next it finds the processor and encoder among the pipeline's
 * modules and edits the module graph through Connect and Disconnect. Pending edits are stored back
 * as temporary settings; otherwise ApplyNewSettings sends them to the remote device and caches
 * what it returns. GetUpstreamModuleOfType walks input links upstream, and its result picks the
 * kind of streamer that Post attaches to a new encoder.
 */
using log4net;
using ServiceStack;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;
using ServiceStack.Text;
using QUALETRO.Device.Remoting.Utils;
using QUALETRO.Types;
using Solnerel.WebServiceHost.Utils;
using QUALETRO.WebServiceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using Utilities.Device;
using Encoder = QUALETRO.Types.Encoder;
using Encoders = QUALETRO.Types.Encoders;
using IInModule = QUALETRO.Types.IInModule;
using ModuleBase = QUALETRO.Types.ModuleBase<QUALETRO.Types.EncoderSettings>;
using RestResourceLink = QUALETRO.Types.RestResourceLink;

namespace QUALETRO.Device.ServiceInterface
{
    /// <summary>
    /// ServiceStack routes each request DTO type to the matching verb method here. Post, Put and
    /// Delete require authentication and the CanApply permission; Get carries no such attribute, so
    /// reading encoders needs no login.
    /// </summary>
    [ClientCanSwapTemplates]
    public class EncoderServices : Service
    {

        /// <summary>
        /// One logger is shared by every request. Each handler logs the call on entry and logs the
        /// HTTP status on every exit path.
        /// </summary>
        private static readonly Log4netExt Log = new Log4netExt(LogManager.GetLogger(typeof(EncoderServices)));

        /// <summary>
        /// Returns either one encoder or every encoder whose input is the given processor. Each
        /// entry is a deep clone with its pipeline links removed, and the response carries REST
        /// links to related resources.
        /// </summary>
        [DefaultView("EncoderResponse")]
        public object Get(GetEncodersRequest request)
        {
            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] - {request.GetType().Name} performed");
            var response = new GetEncodersResponse();
            var context = new Context();

            // Only SubsystemID is used here, to refuse decoder units. This read passes zero marks
            // and is separate from the reads that use the request's marks.
            var info = DeviceContextHelper.Instance.GetInformation(0,0,out var infoMark).DeepClone() as Information;

            if (info.SubsystemID == (uint)UnitSubSystemID.MonarchEdgeDecoder)
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "GetEncodersResponse", "API Not supported on a decoder device.");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }

            // With PendingChanges the lookup runs against the temporary settings. Otherwise it
            // runs against a deep clone of the current settings, so later edits do not reach the
            // cached object.
            if (request.PendingChanges)
            {
                context.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out var settingsMark).DeepClone() as Settings;
            }

            var pipeline = context.Settings.Pipeline;


            // Any module with this ID passes this check, not only an AVProcessor. An empty GUID is
            // refused even when some module carries it.
            var processor = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.ProcessorGUID);
            if (request.ProcessorGUID == Guid.Empty || processor == null)
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "GetEncodersResponse", "Invalid or missing processor GUID.");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing processor GUID." };
            }

            // A non-empty EncoderGUID selects the single-encoder branch; an empty one lists all
            // encoders of the processor.
            if (request.EncoderGUID != Guid.Empty)
            {
                // Only an Encoder whose input is this processor is found, so any other module or
                // another processor's encoder gives 404.
                var encoder = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.EncoderGUID && (m as Encoder)?.In?.ModuleID == request.ProcessorGUID);
                if (encoder != null)
                {
                    // The entry pairs the encoder's GUID with a deep clone of the encoder.
                    var addEncoder = new Encoders();
                    addEncoder.EncoderGUID = encoder.ModuleID;
                    addEncoder.EncoderInfo = ((Encoder)encoder).DeepClone() as Encoder;
                    // In and Outs are cleared on the clone only, so the module in the settings
                    // keeps its connections while the response omits them.
                    addEncoder.EncoderInfo.In = null;
                    addEncoder.EncoderInfo.Outs = null;
                    response.Encoders.Add(addEncoder);
                    // A single encoder links down to its streamers and up to the processor's
                    // encoder list.
                    response.Links.Add(new RestResourceLink { Rel = "streamers", Href = "/api/" + request.Version + "/processors/" + request.ProcessorGUID.ToString() + "/encoders/" + encoder.ModuleID.ToString() + "/streamers" });
                    response.Links.Add(new RestResourceLink { Rel = "parent", Href = "/api/" + request.Version + "/processors/" + request.ProcessorGUID.ToString() + "/encoders" });
                }
                else
                {
                    response.Result = new AggregateResult(ResultValue.InvalidParameters, "GetEncodersResponse", "Invalid or missing encoder GUID.");
                    Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                    return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing encoder GUID."};
                }
            }
            else
            {
                // no encoder on rest call, add all link for the given processor
                var encoders = pipeline.Modules.Where(m => m is Encoder);
                // The Where filter guarantees every item is an Encoder, so the cast in the foreach
                // cannot fail.
                foreach(Encoder encoder in encoders)
                {
                    if (encoder.In.ModuleID == request.ProcessorGUID)
                    {
                        var addEncoder = new Encoders();
                        addEncoder.EncoderGUID = encoder.ModuleID;
                        addEncoder.EncoderInfo = encoder.DeepClone() as Encoder;
                        addEncoder.EncoderInfo.In = null;
                        addEncoder.EncoderInfo.Outs = null;
                        response.Encoders.Add(addEncoder);
                        response.Links.Add(new RestResourceLink { Rel = "encoder", Href = "/api/" + request.Version + "/processors/" + request.ProcessorGUID.ToString() + "/encoders/" + encoder.ModuleID.ToString() });
                    }
                }
                // The list response links up to the processor itself and carries one "encoder"
                // link per match.
                response.Links.Add(new RestResourceLink { Rel = "parent", Href = "/api/" + request.Version + "/processors/" + request.ProcessorGUID.ToString()});
            }

            // Only the list branch can reach this with nothing added, because the single branch
            // either adds one entry or returns 404 itself. A processor with no encoders therefore
            // gives 404 with LookupFailed.
            if (response.Encoders.IsEmpty())
            {
                response.Result = new AggregateResult(ResultValue.LookupFailed, "GetEncodersResponse", "Encoder not found");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Encoder not found" };
            }

            // On success the DTO is returned directly, which ServiceStack sends as 200.
            response.Result = new AggregateResult(ResultValue.Success, "GetEncodersResponse");
            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
            return response;
        }

        /// <summary>
        /// Creates an encoder under an AVProcessor and attaches a new streamer to it. It then
        /// commits the edited pipeline or stores it as pending, and answers 201 with the new
        /// encoder.
        /// </summary>
        [Authenticate, RequiredPermission("CanApply")]
        public object Post(AddEncodersRequest request)
        {
            Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] {request.ToSafeJson()} - {request.GetType().Name} performed");
            var response = new AddEncodersResponse();
            // As in Get, this zero-mark read serves only to refuse decoder units.
            var info = DeviceContextHelper.Instance.GetInformation(0,0,out var infoMark).DeepClone() as Information;
            if (info.SubsystemID == (uint)UnitSubSystemID.MonarchEdgeDecoder)
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "AddEncodersRequest", "API Not supported on a decoder device.");
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }
            
            var context = new Context();
            var settingExtraData = new SettingsExtraData();
            // This read uses the request's marks; its SubsystemID decides whether the 8-bit rules
            // apply.
            context.Info = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.SettingsMark, out var bootMark).DeepClone() as Information;
            var is8bit = context.Info.SubsystemID == (uint)UnitSubSystemID.MonarchEdgeEncoder8Bit;

            // Without Video, a non-8-bit unit gives 400 here; an 8-bit unit refuses it below.
            if (request.EncoderSettings == null || (request.EncoderSettings.Video == null && !is8bit))
            {
            response.Result = new AggregateResult(ResultValue.InvalidParameters, "AddEncodersRequest", "Invalid encoder settings in the request.");
            Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Invalid encoder settings in the request." };
            }

            if (request.PendingChanges)
            {
                context.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out var settingsMark).DeepClone() as Settings;
            }
            // Post, Put and Delete each call UnfreezeFromSerialization before they change the
            // module list; Get, which only reads, does not call it.
            var pipeline = context.Settings.Pipeline;
            pipeline.UnfreezeFromSerialization();

            // Unlike Get, the module found here must be an AVProcessor. Any other module, or none,
            // falls to the 404 branch at the end of this if.
            var processor = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.ProcessorGUID);
            IInModule encoderStreamer = null;

            if (processor is AVProcessor avProcessor)
            {
                var encoder = new Encoder();

                // On an 8-bit unit the request must carry Video with PixelFormat.Unknown. A null
                // Video, or any concrete format, gives 400 here.
                if ((request.EncoderSettings.Video is null || request.EncoderSettings.Video.PixelFormat != PixelFormat.Unknown) && is8bit)
                {
                    string errorMessage = $"Cannot do {request.EncoderSettings.Video?.PixelFormat.ToString()} with a 8bit encoder.";
                    response.Result = new AggregateResult(ResultValue.InvalidParameters, "AddEncodersRequest", errorMessage);
                    Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                    return new HttpResult(response, HttpStatusCode.BadRequest) {StatusDescription = errorMessage };
                }

                // An 8-bit unit also refuses a requested High10 profile.
                if (request.EncoderSettings.Video is not null && (request.EncoderSettings.Video.Profile == VideoEncodingProfile.High10 || request.EncoderSettings.Video.Profile == VideoEncodingProfile.High10) && is8bit)
                {
                    string errorMessage = $"Cannot do {request.EncoderSettings.Video.Profile.ToString()} with a 8bit encoder.";
                    response.Result = new AggregateResult(ResultValue.InvalidParameters, "AddEncodersRequest", errorMessage);
                    Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                    return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = errorMessage };
                }

                ((ModuleBase)encoder).Settings = request.EncoderSettings;
                // set encoder pixel format according to the processor pixel format
                ((ModuleBase)encoder).Settings.Video.PixelFormat = avProcessor.Settings.PixelFormat;
                // The requested pixel format has just been replaced by the processor's. The
                // profile is then forced to High10 when that format is YUV420_10bits or Unknown.
                // For Unknown the test is !(true && false) = true. Any other format keeps the
                // requested profile.
                if (!(((ModuleBase)encoder).Settings.Video.PixelFormat != PixelFormat.YUV420_10bits && ((ModuleBase)encoder).Settings.Video.PixelFormat != PixelFormat.Unknown)
                    || ((ModuleBase)encoder).Settings.Video.PixelFormat == PixelFormat.YUV420_10bits)
                    ((ModuleBase)encoder).Settings.Video.Profile = VideoEncodingProfile.High10;
                if (((ModuleBase)encoder).Settings.Video.PixelFormat == PixelFormat.YUV420_10bits)
                    ((ModuleBase)encoder).Settings.Video.Profile = VideoEncodingProfile.High10;

                ((ModuleBase)encoder).Settings.MasterEncoderModuleID = ((ModuleBase)encoder).ModuleID;

                // The encoder is kept as an IInModule so the later steps can use it for the apply
                // step and for the response.
                encoderStreamer = encoder;

                // The module is added to the list before Connect links it to the processor. The
                // streamer below follows the same order.
                pipeline.Modules.Add(encoderStreamer);
                pipeline.Connect(avProcessor, encoderStreamer);

                // The audio capture feeding the processor, if any, decides the streamer type.
                // Empty means none was found upstream, so pcmMode stays false.
                var audioModuleID = GetUpstreamModuleOfType<AudioCapture>(avProcessor.ModuleID, pipeline);

                var pcmMode = false;
                if (audioModuleID != Guid.Empty)
                {
                    var module = pipeline.GetModule(audioModuleID) as AudioCapture;
                    pcmMode = module?.Settings.EnablePCMMode ?? false;
                }

                // Without PCM mode the new encoder gets an RTSP streamer with a path suffix; with
                // PCM mode it gets an MPEG2-TS streamer. Both get the same friendly name and base
                // port.
                if (!pcmMode)
                {
                    var streamer = new Streamer<RTSPSettings>();

                    streamer.Settings.FriendlyName = "New encoder added";
                    streamer.Settings.PathSuffix = "ES1";
                    streamer.Settings.BasePort = 15006;
                    pipeline.Modules.Add(streamer);
                    pipeline.Connect(encoderStreamer, streamer);
                }
                else
                {
                    var streamer = new Streamer<MPEG2TSSettings>();
                    streamer.Settings.FriendlyName = "New encoder added";
                    streamer.Settings.BasePort = 15006;
                    pipeline.Modules.Add(streamer);
                    pipeline.Connect(encoderStreamer, streamer);
                }
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "AddEncodersRequest", "Invalid or missing processor GUID.");

                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing processor GUID." };
            }

            // The encoder and its streamer are already in the working pipeline. This step either
            // commits it or keeps it pending.
            if (encoderStreamer != null)
            {
                if (!request.PendingChanges)
                {
                    // When changes are not pending, the edited settings go to the device through
                    // ApplyNewSettings. Its result decides between 201 and 400.
                    response.Result = ApplyNewSettings(context.Settings, settingExtraData, "AddEncodersRequest");
                }
                else
                {
                    // Pending changes are only stored as temporary settings and always count as
                    // success.
                    DeviceContextHelper.Instance.UpdateTempSettings(context.Settings);
                    response.Result = new AggregateResult(ResultValue.Success, "AddEncodersRequest", "Temporary settings update");
                }

                if (response.Result.IsSuccess)
                {                    
                    var addEncoder = new Encoders();
                    addEncoder.EncoderGUID = encoderStreamer.ModuleID;
                    // Unlike Get, this clone keeps In and Outs, so the response shows how the new
                    // encoder is connected.
                    addEncoder.EncoderInfo = encoderStreamer.DeepClone() as Encoder;
                    response.Encoder = addEncoder;

                    Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.Created}, Module Id : {response.Encoder.EncoderGUID}");
                    return new HttpResult(response, HttpStatusCode.Created);
                }
                else
                {
                    // A failed apply is reported as 400 with the result value from the device.
                    Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, Unable to add the new encoder to the pipeline.", true);
                    return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Unable to add the new encoder to the pipeline." };
                }
            }
            else
            {
                return response;
            }
        }


        /// <summary>
        /// Replaces an encoder with the body's copy of the encoder. The replacement takes over the
        /// old encoder's processor input and all its output modules, so downstream streamers stay
        /// attached.
        /// </summary>
        [Authenticate, RequiredPermission("CanApply")]
        public object Put(SetEncoderRequest request)
        {
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] {request.ToSafeJson()} - {request.GetType().Name} performed");
            var response = new SetEncoderResponse();
            var info = DeviceContextHelper.Instance.GetInformation(0, 0, out var infoMark).DeepClone() as Information;
            if (info.SubsystemID == (uint)UnitSubSystemID.MonarchEdgeDecoder)
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "SetEncoderRequest", "API Not supported on a decoder device.");
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }

            var context = new Context();
            context.Info = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.SettingsMark, out var bootMark).DeepClone() as Information;
            // Same 8-bit rule as in Post. On StreamerHEVC, anything but PixelFormat.Unknown
            // is rejected.
            var is8bit = context.Info.SubsystemID == (uint)UnitSubSystemID.MonarchEdgeEncoder8Bit;
            // Settings are taken before validation, but nothing is changed in them until every
            // check below passes.
            if (request.PendingChanges)
            {
                context.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out var settingsMark).DeepClone() as Settings;
            }
            var settingExtraData = new SettingsExtraData();

            // A null Encoder, EncoderInfo or Settings gives 400 before the pipeline is touched, and
            // so does a null Video on a non-8-bit unit (an 8-bit unit refuses it below).
            if (request.Encoder?.EncoderInfo?.Settings == null || (request.Encoder.EncoderInfo.Settings.Video == null && !is8bit))
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "SetEncoderRequest", "The encoder to modify is invalid");
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Invalid encoder settings in the request." };
            }

            // With a null Video, the null-conditional chain yields null, and null != Unknown is
            // true. An 8-bit unit therefore refuses a missing Video here, as well as any concrete
            // pixel format.
            if (request.Encoder?.EncoderInfo?.Settings.Video?.PixelFormat != PixelFormat.Unknown && is8bit)
            {
                string errorMessage = $"Cannot do {request.Encoder?.EncoderInfo?.Settings.Video?.PixelFormat.ToString()} with a 8bit encoder.";
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "AddEncodersRequest", errorMessage);
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = errorMessage };
            }

            // As in Post, an 8-bit unit refuses the High10 profile.
            if ((request.Encoder?.EncoderInfo?.Settings.Video?.Profile == VideoEncodingProfile.High10 || request.Encoder?.EncoderInfo?.Settings.Video?.Profile == VideoEncodingProfile.High10) && is8bit)
            {
                string errorMessage = $"Cannot do {request.Encoder?.EncoderInfo?.Settings.Video?.Profile.ToString()} with a 8bit encoder.";
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "AddEncodersRequest", errorMessage);
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = errorMessage };
            }

            var pipeline = context.Settings.Pipeline;
            // The pipeline is unfrozen before the encoder swap edits its module list.
            pipeline.UnfreezeFromSerialization();

            // The lookup matches any module type by ID. It only has to be wired to an AVProcessor
            // whose ID is the requested processor GUID.
            var encoder = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.EncoderGUID);
            if (encoder != null && request.Encoder.EncoderInfo != null)
            {
                var inModule = encoder as IInModule;
                var processor = inModule?.In as AVProcessor;
                
                // The replacement is a deep clone of the request body, not the module found in the
                // pipeline. When its master encoder ID is empty, it defaults to the clone's own
                // ModuleID, as Post does for new encoders.
                var toUpdateEncoder = request.Encoder?.EncoderInfo?.DeepClone() as Encoder;
                if (toUpdateEncoder.Settings.MasterEncoderModuleID == Guid.Empty)
                {
                    toUpdateEncoder.Settings.MasterEncoderModuleID = toUpdateEncoder.ModuleID;
                }
                // An encoder that is not fed by the named AVProcessor leaves the pipeline
                // untouched and ends as InvalidParameters, which maps to 404 below.
                if (processor != null && processor.ModuleID == request.ProcessorGUID)
                {
                    var outEncoders = new List<IModule>();
                    var toFinish = false;
                    // Each pass records the first remaining out-module and disconnects it. The
                    // loop ends only once Disconnect has emptied Outs. For example, outputs S1 and
                    // S2 give outEncoders [S1, S2].
                    while(!toFinish)
                    {
                        var outModule = (((encoder as IOutModules).Outs)).FirstOrDefault();
                        if (outModule != null)
                        {
                            outEncoders.Add(outModule);
                            pipeline.Disconnect(encoder, outModule);
                        }
                        else
                        {
                            toFinish = true;
                        }
                    }
                    // With every output detached, the input link is cut and only then is the old
                    // module removed from the list.
                    pipeline.Disconnect(processor, encoder);

                    pipeline.Modules.Remove(encoder);

                    // The replacement is added and wired to the same processor, then reconnected
                    // to each recorded output in its original order.
                    pipeline.Modules.Add(toUpdateEncoder);
                    pipeline.Connect(processor, toUpdateEncoder);

                    foreach(var outEncoder in outEncoders)
                    {
                        pipeline.Connect(toUpdateEncoder, outEncoder);
                    }

                    // As in Post, pending edits go to the temporary settings, and committed edits
                    // go through ApplyNewSettings.
                    if (request.PendingChanges)
                    {
                        DeviceContextHelper.Instance.UpdateTempSettings(context.Settings);
                        response.Result = new AggregateResult(ResultValue.Success, "SetEncoderRequest", "Temporary settings update");
                    }
                    else
                    {
                        response.Result = ApplyNewSettings(context.Settings, settingExtraData, "SetEncoderRequest");
                    }

                    // A failed apply returns 400 here, so a failed apply never reaches the status
                    // mapping below.
                    if (!response.Result.IsSuccess)
                    {

                        Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, Unable to update the encoder in the pipeline.", true);
                        return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Unable to update the encoder in the pipeline." };

                    }                    
                }
                else
                {
                    response.Result = new AggregateResult(ResultValue.InvalidParameters, "SetEncoderRequest", "Invalid or missing processor GUID.");
                }
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "SetEncoderRequest", "Invalid or missing encoder GUID.");
            }

            // InvalidParameters here comes from the encoder or processor lookup and maps to 404;
            // otherwise the call answers 200.
            if (response.Result.Value == ResultValue.InvalidParameters)
            {
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid parameter(s)." };
            }
            else
            {
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
                return response;
            }
        }

        /// <summary>
        /// Removes an encoder that is fed by the named AVProcessor. Unlike Put, which keeps the
        /// out-modules, Delete hands the whole removal to DisconnectAndRemoveRecursively.
        /// </summary>
        [Authenticate, RequiredPermission("CanApply")]
        public object Delete(DeleteEncodersRequest request)
        {
            Log.InfoFormat($"[API] [DELETE {request.ToDeleteUrl()}] - {request.GetType().Name} performed");
            var response = new DeleteEncodersResponse();
            
            var info = DeviceContextHelper.Instance.GetInformation(0, 0, out var infoMark).DeepClone() as Information;
            if (info.SubsystemID == (uint)UnitSubSystemID.MonarchEdgeDecoder)
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "DeleteEncodersRequest", "API Not supported on a decoder device.");
                Log.InfoFormat($"[API] [DELETE {request.ToDeleteUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }

            var context = new Context();
            var settingExtraData = new SettingsExtraData();

            if (request.PendingChanges)
            {
                context.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out var settingsMark).DeepClone() as Settings;
            }
            var pipeline = context.Settings.Pipeline;
            pipeline.UnfreezeFromSerialization();

            // As in Put, the encoder is matched by ID alone, and then must be fed by the
            // AVProcessor named in the request.
            var encoder = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.EncoderGUID);
            if (encoder != null)
            {
                var inModule = encoder as IInModule;
                var processor = inModule?.In as AVProcessor;
                if (processor != null && processor.ModuleID == request.ProcessorGUID)
                {
                    // The removal happens in the working copy only; the branch below either stores
                    // it as pending or applies it.
                    pipeline.DisconnectAndRemoveRecursively(encoder);

                    if (request.PendingChanges)
                    {
                        DeviceContextHelper.Instance.UpdateTempSettings(context.Settings);
                        response.Result = new AggregateResult(ResultValue.Success, "DeleteEncodersRequest", "Temporary settings update");
                    }
                    else
                    {
                        response.Result = ApplyNewSettings(context.Settings, settingExtraData, "DeleteEncodersRequest");
                    }
                }
                else
                {
                    response.Result = new AggregateResult(ResultValue.InvalidParameters, "DeleteEncodersRequest", "Unknown processor GUID");
                }
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "DeleteEncodersRequest", "Unknown encoder GUID");
            }

            // A pipeline rule violation reported by ApplyNewSettings maps to 403.
            if (response.Result.Value == ResultValue.PipelineRuleViolationFailure)
            {
                Log.InfoFormat($"[API] [DELETE {request.ToDeleteUrl()}] -  {response.GetType().Name}: {HttpStatusCode.Forbidden}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.Forbidden) { StatusDescription = "Could not perform the delete operation." };
            }
            else if (response.Result.Value == ResultValue.InvalidParameters)
            {
                Log.InfoFormat($"[API] [DELETE {request.ToDeleteUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid parameter(s)." };
            }
            else
            {
                Log.InfoFormat($"[API] [DELETE {request.ToDeleteUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
                return response;
            }
        }

        /// <summary>
        /// Sends edited settings to the remote device under the session's user name and the
        /// caller's IP. It returns the device's AggregateResult. The do/while runs its body once.
        /// </summary>
        public AggregateResult ApplyNewSettings(Settings settings, SettingsExtraData extraData, string nameOfClass)
        {
            AggregateResult result = null;
            bool bRetry = false;

            do
            {
                try
                {
                    // The device is called only after EnsureInitDone returns true; otherwise the
                    // result is ResourceUnavailable.
                    if (WebServiceUtils.EnsureInitDone() == true)
                    {
                        // grab the user name
                        var activeUserSession = this.SessionAs<AuthUserSession>();

                        // SetSettings returns a pair: Item1 is the AggregateResult, and Item2 is
                        // the settings the device now holds.
                        var rv = WebServiceUtils.RemoteDevice.SetSettings(settings, extraData, activeUserSession.UserName, Request.RemoteIp);

                        //save the result.
                        result = rv.Item1;
                        //save the settings received
                        var receivedSettings = rv.Item2;
                        // When the device returns settings, they are passed to UpdateSettingsData
                        // on DeviceContextHelper. A null second item leaves its stored settings as
                        // they were.
                        if (receivedSettings != null)
                        {
                            DeviceContextHelper.Instance.UpdateSettingsData(receivedSettings);
                        }

                    }
                    else
                    {
                        // Initialization failure is logged and turned into a ResourceUnavailable
                        // result, so callers see a failed result rather than an exception.
                        Log.Error("EnsureInitDone() failed while handling " + nameOfClass + ".", "ApplyNewSettings");
                        // Report error.
                        result = new AggregateResult(ResultValue.ResourceUnavailable, nameOfClass);
                    }
                    bRetry = false;
                }
                catch (Exception ex)
                {
                    // The exception is logged with its stack trace and rethrown. The calling
                    // handler therefore builds no response, and the exception leaves the service.
                    Log.Error("Exception occurred in " + nameOfClass + " handling", ex, "ApplyNewSettings");
                    Log.Error(ex.StackTrace, "ApplyNewSettings");
                    throw;
                }
            } while (bRetry);

            return result;
        }

        /// <summary>
        /// Searches upstream from moduleID, depth first, for the nearest module of type T and
        /// returns its ID, or Guid.Empty when none is found. A moduleID not in the pipeline also
        /// gives Empty, since both input views are then null.
        /// </summary>
        private Guid GetUpstreamModuleOfType<T>(Guid moduleID, Pipeline pipeline)
        {
            var module = pipeline.Modules.FirstOrDefault(m => m.ModuleID == moduleID);
            var inModuleUpstream = (module as IInModule)?.In;
            var InModulesUpstream = (module as IInModules)?.Ins;

            Guid upstreamResult;
            // With a single input, the search returns that input's ID when it is a T, and
            // otherwise recurses into it.
            if (inModuleUpstream != null && InModulesUpstream == null && inModuleUpstream is T)
            {
                upstreamResult = inModuleUpstream.ModuleID;
            }
            else if (inModuleUpstream != null && InModulesUpstream == null)
            {
                upstreamResult = GetUpstreamModuleOfType<T>(inModuleUpstream.ModuleID, pipeline);
            }
            else if (inModuleUpstream == null && InModulesUpstream != null)
            {
                // With several inputs, they are tried in order. The first one that is a T, or
                // whose own upstream search finds one, wins. For example, Ins [B, C] where only C
                // is a T: the search on B returns Empty, then C's ID is returned.
                upstreamResult = Guid.Empty;
                foreach (var module2 in InModulesUpstream)
                {
                    if (module2 is T)
                    {
                        upstreamResult = module2.ModuleID;
                        break;
                    }
                    else
                    {
                        Guid result2 = GetUpstreamModuleOfType<T>(module2.ModuleID, pipeline);
                        if (result2 != Guid.Empty)
                        {
                            upstreamResult = result2;
                            break;
                        }
                    }
                }
            }
            else
            {
                // A module with no input of either kind, or with both kinds set, ends the search
                // with Empty.
                upstreamResult = Guid.Empty;
            }
            return upstreamResult;
        }
    }
}
