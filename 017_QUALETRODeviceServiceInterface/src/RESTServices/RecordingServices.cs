/*
 * Serves a REST resource for the recorder modules in the device's pipeline settings: reading them,
 * adding one behind an encoder, replacing its settings, deleting it, and marking it to start or
 * stop. It also sets network share credentials and lists storage destinations. Every handler first
 * refuses a device whose information reports the decoder subsystem ID. The pipeline handlers then
 * load either the pending temporary settings or a deep clone of the live settings, find modules by
 * GUID and check that recorder, encoder and processor form a chain. Changes go back through
 * UpdateTempSettings for pending requests, or through ApplyNewSettings, which pushes them to the
 * remote device and refreshes the cached settings; the resulting AggregateResult is then mapped to
 * an HTTP status.
 */
using log4net;
using log4net.Repository.Hierarchy;
using ServiceStack;
using QUALETRO.Device.Remoting.Utils;
using QUALETRO.Types;
using QUALETRO.WebServiceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using Utilities.Device;
using Encoder = QUALETRO.Types.Encoder;

namespace QUALETRO.Device.ServiceInterface.RESTServices
{
    /// <summary>
    /// ServiceStack service class. ClientCanSwapTemplates lets a caller choose the view or template
    /// used for HTML responses, which pairs with the DefaultView on the recorder GET.
    /// </summary>
    [ClientCanSwapTemplates]
    public class RecordingServices : Service
    {
        /// <summary>
        /// Shared logger for all handlers. Each handler logs the request on entry, and most exits
        /// log the HTTP status they end on together with the result value and details.
        /// </summary>
        private static readonly Log4netExt Log = new Log4netExt(LogManager.GetLogger(typeof(RecordingServices)));

        /// <summary>
        /// Every handler compares this constant with the SubsystemID in the device information. A
        /// match refuses the request with 400 before any settings are read.
        /// </summary>
        private const int DecoderSubsystemID = 100798507;
        
        #region // Recorder management

        /// <summary>
        /// Razor view used when the response is rendered as HTML. The handler returns one recorder
        /// when RecorderGUID is set, otherwise every recorder fed by the given encoder under the
        /// given processor.
        /// </summary>
        [DefaultView("RecorderResponse")]
        public object Get(GetRecorderRequest request)
        {
            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] - {request.GetType().Name} performed", false);
            var response = new GetRecorderResponse();
            var context = new Context();

            // The information is deep-cloned before use and only its SubsystemID is read here.
            var info = DeviceContextHelper.Instance.GetInformation(0, 0, out long settingsCrc).DeepClone() as Information;

            object ret;

            // The decoder check comes before the version check, so a decoder answers 400 even for
            // a v1 URL.
            if (info.SubsystemID == DecoderSubsystemID)
            {
                response.Result = new AggregateResult(ResultValue.OperationFailed, "GetRecorderResponse", "API Not supported on a decoder device.");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                ret = new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }
            else if (request.Version == "v1")
            {
                // Only this handler checks the version. A v1 URL gets 410 Gone, pointing callers
                // to v1.1, and every other version string falls through to the lookup.
                response.Result = new AggregateResult(ResultValue.OperationFailed, "GetRecorderResponse", "Use api version v1.1 for recorder functions.");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.Gone}, Description : {response.Result.Value}, {response.Result.Details}", true);
                ret = new HttpResult(response, HttpStatusCode.Gone) { StatusDescription = "Use api version v1.1 for recorder functions." };
            }
            else
            {
                // PendingChanges reads the temporary settings that earlier pending-change requests
                // built up, instead of the live set.
                if (request.PendingChanges)
                {
                    context.Settings = DeviceContextHelper.Instance.GetTempSettings();
                }
                else
                {
                    // The live settings are deep-cloned, so unfreezing and reading the pipeline
                    // below works on a private copy.
                    context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out settingsCrc).DeepClone() as Settings;
                }

                var pipeline = context.Settings.Pipeline;
                // Called on the settings copy before its modules are searched. The update, delete,
                // start and stop handlers do the same before their lookups.
                pipeline.UnfreezeFromSerialization();

                // Guid.Empty means no recorder was named, which selects the listing branch below.
                if (request.RecorderGUID != Guid.Empty)
                {
                    // FirstOrDefault takes the first module with this ID. When none matches, the
                    // result is null and the request ends in 404 further down.
                    var module = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.RecorderGUID);
                    if (module != null)
                    {
                        // Either lookup may come back null. The chain test below compares IDs
                        // through null-conditional access instead of failing on that.
                        var processor = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.ProcessorGUID);
                        var encoder = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.EncoderGUID);
                        // A recorder is returned only when the full chain matches: recorder input
                        // is the given encoder, and encoder input is the given processor. If the
                        // encoder GUID matches no module, encoder?.ModuleID is null and the chain
                        // fails, unless the module has no input either; such a module is no
                        // recorder, so it is refused below.
                        if ((module as IInModule)?.In.ModuleID == encoder?.ModuleID && (encoder as IInModule)?.In.ModuleID == processor?.ModuleID)
                        {
                            // Passing the chain test is not enough. A module that sits in the
                            // right place but is not a Recorder is answered with 400 rather than
                            // 404.
                            if (module is Recorder)
                            {
                                // The response gets a deep clone, so the module held in the
                                // settings copy is not the object that is serialised.
                                var recorder = (module as IDeepCloneable).DeepClone() as Recorder;
                                response.Recorders.Add(recorder);
                                // The parent link points at the recorders collection under the
                                // same processor and encoder. For example, version v1.1, processor
                                // P and encoder E give
                                // /api/v1.1/processors/P/encoders/E/recorders.
                                response.Links.Add(new RestResourceLink { Rel = "parent", Href = $"/api/{request.Version}/processors/{request.ProcessorGUID}/encoders/{request.EncoderGUID}/recorders" });
                            }
                            else
                            {
                                response.Result = new AggregateResult(ResultValue.InvalidParameters, "GetRecorderResponse", "Module is not a recorder");
                                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                                ret = new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Module is not a recorder" };
                                return ret;
                            }
                        }
                        else
                        {
                            // Picks the most specific message: both links broken, only the
                            // recorder-to-encoder link broken, or only the encoder-to-processor
                            // link broken. For example, a correct encoder GUID with a wrong
                            // processor GUID leaves the first link intact, so the first two tests
                            // fail and the processor GUID is reported.
                            if ((module as IInModule)?.In.ModuleID != encoder?.ModuleID && (encoder as IInModule)?.In.ModuleID != processor?.ModuleID)
                            {
                                response.Result = new AggregateResult(ResultValue.InvalidParameters, "GetRecorderResponse", "Invalid or missing encoder and processor GUID.");
                            }
                            else if ((module as IInModule)?.In.ModuleID != encoder?.ModuleID)
                            {
                                response.Result = new AggregateResult(ResultValue.InvalidParameters, "GetRecorderResponse", "Invalid or missing encoder GUID.");
                            }
                            else if ((encoder as IInModule)?.In.ModuleID != processor?.ModuleID)
                            {
                                response.Result = new AggregateResult(ResultValue.InvalidParameters, "GetRecorderResponse", "Invalid or missing processor GUID.");
                            }
                            // All three cases answer 404 with the same generic status description.
                            // The specific reason is only in Result.Details.
                            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                            ret = new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid parameter(s)." };
                            return ret;
                        }
                    }
                    else
                    {
                        // No module has the requested recorder GUID. The result is
                        // InvalidParameters and the HTTP answer is 404.
                        response.Result = new AggregateResult(ResultValue.InvalidParameters, "GetRecorderResponse", "Invalid or missing streamer GUID.");
                        Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                        ret = new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing streamer GUID." };
                        return ret;
                    }
                }
                else
                {
                    // Listing branch. It walks every module carrying the encoder GUID and keeps
                    // those whose input is the given processor. It then collects every Recorder
                    // among their outputs.
                    var encoders = pipeline.Modules.Where(m => m.ModuleID == request.EncoderGUID);
                    foreach (var encoder in encoders)
                    {
                        // A wrong processor GUID or an unknown encoder GUID raises no error here.
                        // The list simply stays empty and the response is still 200.
                        if ((encoder as IInModule)?.In.ModuleID == request.ProcessorGUID)
                        {
                            // Each output link names a downstream module by ID, which is resolved
                            // back to a module in the pipeline; non-recorder outputs are skipped.
                            // Example: encoder E under processor P with outputs R1 (a Recorder)
                            // and X (another module type) yields one recorder, R1, with a link
                            // ending /recorders/R1.
                            foreach (var encoderOut in (encoder as IOutModules).Outs)
                            {
                                var modules = pipeline.Modules.Where(m => m.ModuleID == encoderOut.ModuleID);
                                foreach (var module in modules)
                                {
                                    if (module is Recorder)
                                    {
                                        var recorder = (module as IDeepCloneable).DeepClone() as Recorder;
                                        response.Recorders.Add(recorder);
                                        response.Links.Add(new RestResourceLink { Rel = "recorder", Href = $"/api/{request.Version}/processors/{request.ProcessorGUID}/encoders/{request.EncoderGUID}/recorders/{recorder.ModuleID}" });
                                    }
                                }

                            }

                        }
                    }
                }
                // This handler sets no Result on the paths that reach here, so the
                // null-conditional access keeps the log line working when Result is null.
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result?.Value}", false);
                // Returning the plain response object lets ServiceStack answer 200 and render it
                // with the default view.
                ret = response;
            }

            return ret;
        }

        /// <summary>
        /// ServiceStack rejects callers who are not authenticated, or whose session lacks the
        /// CanApply permission, before the body runs. The same pair guards the update, delete,
        /// start, stop and credentials handlers.
        /// </summary>
        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Post(AddRecorderRequest request)
        {
            Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] {request.ToSafeJson()} - {request.GetType().Name} performed", false);
            var response = new AddRecorderResponse();
            var context = new Context();
            var settingsExtraData = new SettingsExtraData();
            var info = DeviceContextHelper.Instance.GetInformation(0, 0, out long infoCrc).DeepClone() as Information;
            long crcSetting;

            object ret;

            if (info.SubsystemID == DecoderSubsystemID)
            {
                response.Result = new AggregateResult(ResultValue.OperationFailed, "AddRecorderRequest", "API Not supported on a decoder device.");
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }

            if (request.PendingChanges)
            {
                context.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                // Live settings are deep-cloned, so the new module exists only on this copy until
                // ApplyNewSettings pushes it.
                context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out crcSetting).DeepClone() as Settings;
            }


            var pipeline = context.Settings.Pipeline;

            var encoderModule = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.EncoderGUID);
            Recorder recorderModule = null;

            // A missing settings body answers 400 before any change is made. Result is left unset,
            // so only the status description carries the reason.
            if(request.RecorderSettings == null)
            {
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result?.Value}, Invalid recorder settings in the request.", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Invalid recorder settings in the request." };
            }

            // The encoder GUID must name an Encoder. An unknown ID and a module of another type
            // both give 404.
            var encoder = encoderModule as Encoder;
            if (encoder != null)
            {
                // The encoder must be fed by the processor named in the URL, so a recorder is
                // attached only under a path that matches the pipeline.
                if (encoder.In.ModuleID == request.ProcessorGUID)
                {

                    // The new recorder takes the request's settings as given. ModuleID is not set
                    // here; whatever the Recorder holds after construction is what the response
                    // later returns.
                    var newStreamer = new Recorder();
                    newStreamer.Settings = request.RecorderSettings;
                    recorderModule = newStreamer;
                    // The module is added to the list before Connect, so both ends of the new link
                    // are already in the pipeline when they are joined.
                    pipeline.Modules.Add(recorderModule);
                    pipeline.Connect(encoder, recorderModule);
                }
                else
                {
                    response.Result = new AggregateResult(ResultValue.InvalidParameters, "AddRecorderRequest", "Invalid or missing processor GUID");
                    Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                    return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing processor GUID." };
                }
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "AddRecorderRequest", "Invalid or missing encoder GUID");
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing encoder GUID." };
            }

            if (recorderModule != null)
            {
                // Without pending changes, the whole settings copy is pushed to the device. With
                // pending changes, it only replaces the temporary settings and always reports
                // success.
                if (!request.PendingChanges)
                {
                    response.Result = ApplyNewSettings(context.Settings, settingsExtraData, "AddRecorderRequest");
                }
                else
                {
                    DeviceContextHelper.Instance.UpdateTempSettings(context.Settings);
                    response.Result = new AggregateResult(ResultValue.Success, "AddRecorderRequest", "Temporary settings update");
                }

                // The recorder is cloned into the response only on success. A device refusal
                // returns 400 with the device's Result in the body and no recorder.
                if (response.Result.IsSuccess)
                {
                    response.Recorder = recorderModule.DeepClone() as Recorder;
                }
                else
                {
                    return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "The recorder was not correctly created" };
                }
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "AddRecorderRequest", "The recorder was not correctly created.");
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "The recorder was not correctly created" };
            }

            Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.Created}, Module Id : {response.Recorder.ModuleID}", false);
            // 201 Created carries the new recorder, whose ModuleID is what later update, delete,
            // start and stop requests must name.
            ret = new HttpResult(response, HttpStatusCode.Created);
            return ret;
        }

        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Put(UpdateRecorderRequest request)
        {
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] {request.ToSafeJson()} - {request.GetType().Name} performed", false);
            var response = new UpdateRecorderResponse();
            var context = new Context();
            var info = DeviceContextHelper.Instance.GetInformation(0, 0, out long infoCrc).DeepClone() as Information;
            long crcSetting;
            SettingsExtraData settingsExtraData;

            if (info.SubsystemID == DecoderSubsystemID)
            {
                response.Result = new AggregateResult(ResultValue.OperationFailed, "UpdateRecorderRequest", "API Not supported on a decoder device.");
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }

            if (request.PendingChanges)
            {
                context.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out crcSetting).DeepClone() as Settings;
            }

            settingsExtraData = new SettingsExtraData();

            var pipeline = context.Settings.Pipeline;


            // A null recorder or null settings in the body answer 400 before the pipeline is
            // unfrozen or searched.
            if (request.Recorder?.Settings == null)
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "UpdateRecorderRequest", "Invalid recorder settings in the request.");
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Invalid recorder settings in the request." };
            }

            pipeline.UnfreezeFromSerialization();

            // The target is found by the ModuleID carried inside request.Recorder.
            var module = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.Recorder.ModuleID);

            if (module != null && request.Recorder.Settings != null)
            {
                // Only the module's position is checked, not its type. Its input must be an
                // Encoder with the given encoder GUID, and that encoder's input must be the given
                // processor.
                IInModule inModule = module as IInModule;
                var encoder = inModule?.In as Encoder;
                if (encoder != null && encoder.ModuleID == request.EncoderGUID)
                {
                    if (encoder.In.ModuleID == request.ProcessorGUID)
                    {
                        // Update works by replacement. A fresh Recorder with the same ModuleID and
                        // the request's settings object takes the old module's place, so nothing
                        // from the old module's settings is merged in.
                        var newModule = new Recorder();
                        newModule.ModuleID = request.Recorder.ModuleID;
                        newModule.Settings = request.Recorder.Settings;

                        // Order is disconnect, remove, add, connect. The old link is dropped
                        // before the old module leaves the list, and the new module is in the list
                        // before it is linked to the encoder.
                        pipeline.Disconnect(encoder, module);
                        pipeline.Modules.Remove(module);
                        pipeline.Modules.Add(newModule);
                        pipeline.Connect(encoder, newModule);

                        if (request.PendingChanges)
                        {
                            DeviceContextHelper.Instance.UpdateTempSettings(context.Settings);
                            response.Result = new AggregateResult(ResultValue.Success, "UpdateRecorderRequest", "Temporary settings update");
                        }
                        else
                        {
                            // Live path: the whole settings copy, holding the replaced recorder,
                            // goes to the device through ApplyNewSettings.
                            response.Result = ApplyNewSettings(context.Settings, settingsExtraData, "UpdateRecorderRequest");
                        }
                    }
                    else
                    {
                        response.Result = new AggregateResult(ResultValue.InvalidParameters, "UpdateRecorderRequest", "Invalid or missing processor GUID");
                    }
                }
                else
                {
                    response.Result = new AggregateResult(ResultValue.InvalidParameters, "UpdateRecorderRequest", "Invalid or missing encoder GUID");
                }
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "UpdateRecorderRequest", "Invalid or missing recorder GUID");
            }
            // Lookup failures answer 400 here. Any other non-success, such as a device refusal
            // from ApplyNewSettings, answers 500.
            if (response.Result.Value == ResultValue.InvalidParameters)
            {
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Invalid parameter(s)." };
            }
            else if (response.Result.Value != ResultValue.Success)
            {
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, Unable to update the recorder in the pipeline.", true);
                return new HttpResult(response, HttpStatusCode.InternalServerError) { StatusDescription = "Unable to update the recorder in the pipeline." };
            }
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}", false);
            return response;
        }

        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Delete(DeleteRecorderRequest request)
        {
            Log.InfoFormat($"[API] [DELETE {request.ToDeleteUrl()}] - {request.GetType().Name} performed", false);
            var response = new DeleteRecorderResponse();
            var context = new Context();
            var settingsExtraData = new SettingsExtraData();
            var info = DeviceContextHelper.Instance.GetInformation(0, 0, out long infoCrc).DeepClone() as Information;
            long settingCrc;

            if (info.SubsystemID == DecoderSubsystemID)
            {
                response.Result = new AggregateResult(ResultValue.OperationFailed, "DeleteRecorderRequest", "API Not supported on a decoder device.");
                Log.InfoFormat($"[API] [DELETE {request.ToDeleteUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }

            if (request.PendingChanges)
            {
                context.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out settingCrc).DeepClone() as Settings;
            }

            var pipeline = context.Settings.Pipeline;
            pipeline.UnfreezeFromSerialization();

            // As in update, the module type is not checked. It only has to sit under the named
            // encoder, which sits under the named processor.
            var module = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.RecorderGUID);

            if (module != null)
            {
                IInModule inModule = module as IInModule;
                var encoder = inModule?.In as Encoder;
                if (encoder != null && encoder.ModuleID == request.EncoderGUID)
                {
                    if (encoder.In.ModuleID == request.ProcessorGUID)
                    {
                        // The module is disconnected from the encoder before removal, as in the
                        // replace paths.
                        pipeline.Disconnect(encoder, module);
                        pipeline.Modules.Remove(module);

                        // As in the other changing handlers, pending changes only update the
                        // temporary settings and report success without contacting the device.
                        if (request.PendingChanges)
                        {
                            DeviceContextHelper.Instance.UpdateTempSettings(context.Settings);
                            response.Result = new AggregateResult(ResultValue.Success, "DeleteRecorderRequest", "Temporary settings update");
                        }
                        else
                        {
                            response.Result = ApplyNewSettings(context.Settings, settingsExtraData, "DeleteRecorderRequest");
                        }
                    }
                    else
                    {
                        response.Result = new AggregateResult(ResultValue.InvalidParameters, "DeleteRecorderRequest", "Unknown parent processor GUID");
                    }
                }
                else
                {
                    response.Result = new AggregateResult(ResultValue.InvalidParameters, "DeleteRecorderRequest", "Unknown parent encoder GUID");
                }
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "DeleteRecorderRequest", "Unknown recorder GUID");
            }

            // This specific result value from the device maps to 403. It is tested before
            // InvalidParameter, and every other failure maps to 500.
            if ((int)response.Result.Value == 5010)
            {
                Log.InfoFormat($"[API] [DELETE {request.ToDeleteUrl()}] -  {response.GetType().Name}: {HttpStatusCode.Forbidden}, Description : {response.Result.Value}, Could not perform the delete operation.", true);
                return new HttpResult(response, HttpStatusCode.Forbidden) { StatusDescription = "Could not perform the delete operation." };
            }
            else if (response.Result.Value == ResultValue.InvalidParameters)
            {
                // Any lookup failure answers 404 here, whereas the update handler answers 400 for
                // the same case.
                Log.InfoFormat($"[API] [DELETE {request.ToDeleteUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid parameter(s)." };
            }
            else if (!response.Result.IsSuccess)
            {
                // Other device failures, such as ApplyNewSettings returning OperationFailed,
                // answer 500.
                Log.InfoFormat($"[API] [DELETE {request.ToDeleteUrl()}] -  {response.GetType().Name}: {HttpStatusCode.InternalServerError}, Description : {response.Result.Value}, Unable to delete the recorder from the pipeline.", true);
                return new HttpResult(response, HttpStatusCode.InternalServerError) { StatusDescription = "Unable to delete the recorder from the pipeline." };
            }
            Log.InfoFormat($"[API] [DELETE {request.ToDeleteUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}", false);
            return response;
        }

        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Put(StartRecorderRequest request)
        {
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] {request.ToSafeJson()} - {request.GetType().Name} performed", false);
            var response = new StartRecorderResponse();
            var context = new Context();

            var info = DeviceContextHelper.Instance.GetInformation(0, 0, out long infoCrc).DeepClone() as Information;
            SettingsExtraData settingsExtraData;
            long settingCrc;

            if (info.SubsystemID == DecoderSubsystemID)
            {
                response.Result = new AggregateResult(ResultValue.OperationFailed, "StartRecorderRequest", "API Not supported on a decoder device.");
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }

            if (request.PendingChanges)
            {
                context.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out settingCrc).DeepClone() as Settings;
            }

            settingsExtraData = new SettingsExtraData();

            var pipeline = context.Settings.Pipeline;

            pipeline.UnfreezeFromSerialization();

            // Unlike update and delete, start and stop require the module to be a Recorder, so an
            // ID naming another module type answers 404.
            var recorderModule = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.RecorderGUID);
            if (recorderModule != null && recorderModule is Recorder)
            {
                IInModule inModule = recorderModule as IInModule;
                // A recorder whose input is not an Encoder leaves encoder null and fails the next
                // test.
                var encoder = inModule.In as Encoder;
                if (encoder != null && encoder.ModuleID == request.EncoderGUID)
                {
                    if (encoder.In.ModuleID == request.ProcessorGUID)
                    {
                        // The existing recorder is deep-cloned, so its ModuleID and all of its
                        // settings are kept. Only UserAction is changed to Start before the clone
                        // replaces the original.
                        var newRecorder = (recorderModule as IDeepCloneable).DeepClone() as Recorder;
                        newRecorder.Settings.UserAction = UserAction.Start;

                        // Same replacement order as update: unlink, remove, add the clone, then
                        // relink it to the encoder.
                        pipeline.Disconnect(encoder, recorderModule);
                        pipeline.Modules.Remove(recorderModule);
                        pipeline.Modules.Add(newRecorder);
                        pipeline.Connect(encoder, newRecorder);

                        if (request.PendingChanges)
                        {
                            DeviceContextHelper.Instance.UpdateTempSettings(context.Settings);
                            response.Result = new AggregateResult(ResultValue.Success, "StartRecorderRequest", "Temporary settings update");
                        }
                        else
                        {
                            // The settings copy with the changed UserAction is pushed to the
                            // device, and the device's result decides the HTTP status below.
                            response.Result = ApplyNewSettings(context.Settings, settingsExtraData, "StartRecorderRequest");
                        }
                    }
                    else
                    {
                        response.Result = new AggregateResult(ResultValue.InvalidParameters, "StartRecorderRequest", "Invalid or missing processor GUID");
                    }
                }
                else
                {
                    response.Result = new AggregateResult(ResultValue.InvalidParameters, "StartRecorderRequest", "Invalid or missing encoder GUID");
                }
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "StartRecorderRequest", "Invalid or missing recorder GUID");
            }
            // Lookup failures answer 404 and other failures 500, the same mapping as the stop
            // handler.
            if (response.Result.Value == ResultValue.InvalidParameters)
            {
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid parameter(s)." };
            }
            else if (response.Result.Value != ResultValue.Success)
            {
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.InternalServerError}, Description : {response.Result.Value}, Unable to update the recorder in the pipeline.", true);
                return new HttpResult(response, HttpStatusCode.InternalServerError) { StatusDescription = "Unable to update the recorder in the pipeline." };
            }
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}", false);
            return response;
        }

        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Put(StopRecorderRequest request)
        {
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] {request.ToSafeJson()} - {request.GetType().Name} performed", false);
            var response = new StopRecorderResponse();
            var context = new Context();

            var info = DeviceContextHelper.Instance.GetInformation(0, 0, out long infoCrc).DeepClone() as Information;
            SettingsExtraData settingsExtraData;
            long settingCrc;

            if (info.SubsystemID == DecoderSubsystemID)
            {
                response.Result = new AggregateResult(ResultValue.OperationFailed, "StopRecorderRequest", "API Not supported on a decoder device.");
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }

            if (request.PendingChanges)
            {
                context.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out settingCrc).DeepClone() as Settings;
            }

            settingsExtraData = new SettingsExtraData();

            var pipeline = context.Settings.Pipeline;

            pipeline.UnfreezeFromSerialization();

            var recorderModule = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.RecorderGUID);
            // Same checks as the start handler: the module must exist, be a Recorder, and sit
            // under the named encoder and processor.
            if (recorderModule != null && recorderModule is Recorder)
            {
                IInModule inModule = recorderModule as IInModule;
                var encoder = inModule.In as Encoder;
                if (encoder != null && encoder.ModuleID == request.EncoderGUID)
                {
                    if (encoder.In.ModuleID == request.ProcessorGUID)
                    {
                        // Mirror of the start path with UserAction.Stop. The cloned recorder
                        // replaces the original under the same ModuleID.
                        var newRecorder = (recorderModule as Recorder).DeepClone() as Recorder;
                        newRecorder.Settings.UserAction = UserAction.Stop;
                        pipeline.Disconnect(encoder, recorderModule);
                        pipeline.Modules.Remove(recorderModule);
                        pipeline.Modules.Add(newRecorder);
                        pipeline.Connect(encoder, newRecorder);

                        if (request.PendingChanges)
                        {
                            DeviceContextHelper.Instance.UpdateTempSettings(context.Settings);
                            response.Result = new AggregateResult(ResultValue.Success, "StopRecorderRequest", "Temporary settings update");
                        }
                        else
                        {
                            response.Result = ApplyNewSettings(context.Settings, settingsExtraData, "StopRecorderRequest");
                        }
                    }
                    else
                    {
                        response.Result = new AggregateResult(ResultValue.InvalidParameters, "StopRecorderRequest", "Invalid or missing processor GUID");
                    }
                }
                else
                {
                    response.Result = new AggregateResult(ResultValue.InvalidParameters, "StopRecorderRequest", "Invalid or missing encoder GUID");
                }
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "StopRecorderRequest", "Invalid or missing recorder GUID");
            }
            // The mapping matches start: 404 for lookup failures, 500 for other failures and 200
            // otherwise.
            if (response.Result.Value == ResultValue.InvalidParameters)
            {
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid parameter(s)." };
            }
            else if (response.Result.Value != ResultValue.Success)
            {
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.InternalServerError}, Description : {response.Result.Value}, Unable to update the recorder in the pipeline.", true);
                return new HttpResult(response, HttpStatusCode.InternalServerError) { StatusDescription = "Unable to update the recorder in the pipeline." };
            }
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}", false);
            return response;
        }


        #endregion


        #region // Network share credentials management

        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Put(SetNetworkShareCredentialsRequest request)
        {
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] {request.ToSafeJson()} - {request.GetType().Name} performed", false);
            var response = new SetNetworkShareCredentialsResponse();
            var context = new Context();

            var info = DeviceContextHelper.Instance.GetInformation(0, 0, out long infoCrc).DeepClone() as Information;
            SettingsExtraData settingsExtraData;
            long settingCrc;

            if (info.SubsystemID == DecoderSubsystemID)
            {
                response.Result = new AggregateResult(ResultValue.OperationFailed, "SetNetworkShareCredentialsRequest", "API Not supported on a decoder device.");
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }


            // Always uses the live settings. This handler has no pending-changes path, so
            // credentials go to the device directly.
            context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out settingCrc).DeepClone() as Settings;

            // Credentials travel in the extra data, keyed by share path, not in the settings. The
            // settings are sent unchanged alongside them.
            settingsExtraData = new SettingsExtraData();

            // A null path answers 400 without contacting the device. Credentials are not checked
            // here and are passed on as given.
            if (request.Path != null)
            {
                settingsExtraData.NetworkShareCredentials.Add(request.Path, request.Credentials);
                response.Result = ApplyNewSettings(context.Settings, settingsExtraData, "SetNetworkShareCredentialsRequest");
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "SetNetworkShareCredentialsRequest", "Invalid parameter(s).");
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, Invalid parameter(s).", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Invalid parameter(s)." };
            }
            // A device refusal (an unreachable share, credentials the share refuses) gives 500.
            if (!response.Result.IsSuccess)
            {
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.InternalServerError}, Description : {response.Result.Value}, Unable to set the network share credentials.", true);
                return new HttpResult(response, HttpStatusCode.InternalServerError) { StatusDescription = "Unable to set the network share credentials." };
            }
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}", false);
            return response;
        }
        #endregion  

        #region // Get Recording Destination
              
        /// <summary>
        /// Lists the storage entries reported in the device information. Unlike the recorder GET,
        /// it has no view attribute and reads no settings.
        /// </summary>
        public object Get(GetRecordDestinationsRequest request)
        {
            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] - {request.GetType().Name} performed", false);
            var response = new GetRecordDestinationsResponse();
            var info = DeviceContextHelper.Instance.GetInformation(0, 0, out long infoCrc).DeepClone() as Information;
           
            if (info.SubsystemID == DecoderSubsystemID)
            {
                response.Result = new AggregateResult(ResultValue.OperationFailed, "GetRecordDestinationsRequest", "API Not supported on a decoder device.");
                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }


            // Each storage entry is copied into the response in order. With no entries, the list
            // stays empty and the response is still 200.
            foreach(var storage in info.StoragesInformation)
            {
                response.RecordingDestinations.Add(storage);
            }


            // Result is not set on this path, hence the null-conditional access in the log line.
            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result?.Value}", false);
            return response;
        }
        #endregion

        /// <summary>
        /// Shared by every handler that pushes live settings. It sends the settings and extra data
        /// to the remote device and returns the device's AggregateResult; nameOfClass only labels
        /// results and log lines.
        /// </summary>
        public AggregateResult ApplyNewSettings(Settings settings, SettingsExtraData extraData, string nameOfClass)
        {
            AggregateResult setSettingsResult = null;
            bool retry;
            do
            {
                retry = false;
                try
                {
                    // If initialisation is not done, the device is not contacted and the result is
                    // OperationFailed, labelled with nameOfClass.
                    if (WebServiceUtils.EnsureInitDone())
                    {
                        // The session user name and the caller's IP go to the device with the
                        // settings. This relies on a session, which the Authenticate attribute on
                        // each calling handler requires.
                        var session = SessionAs<AuthUserSession>();
                        var setSettingsResultAndNewSet = WebServiceUtils.RemoteDevice.SetSettings(settings, extraData, session.UserName, this.Request.RemoteIp);
                        // Item1 is the device's verdict. Item2, when not null, is the settings set
                        // as the device now holds it.
                        setSettingsResult = setSettingsResultAndNewSet.Item1;
                        if (setSettingsResultAndNewSet.Item2 != null)
                        {
                            // Refreshing the cached settings means later GetSettings calls see the
                            // device's new set rather than the one this request started from.
                            DeviceContextHelper.Instance.UpdateSettingsData(setSettingsResultAndNewSet.Item2);
                        }
                    }
                    else
                    {
                        Log.Error($"EnsureInitDone() failed while handling {nameOfClass}.");
                        setSettingsResult = new AggregateResult(ResultValue.OperationFailed, nameOfClass);
                    }
                }
                catch (Exception ex)
                {
                    // Failures are logged with the handler label and the stack trace, then
                    // rethrown unchanged with throw, so the calling handler and ServiceStack's
                    // error handling decide the HTTP response.
                    Log.Error($"Exception occurred in {nameOfClass} handling", ex);
                    Log.Error(ex.StackTrace);
                    throw;
                }
            } while (retry);
            
            return setSettingsResult;
        }
    }
}
