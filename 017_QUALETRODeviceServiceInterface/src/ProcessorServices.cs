/*
 * Serves REST endpoints that list, inspect, create, rewire and delete audio/video processor
 * modules in the device's settings pipeline, and positions their video sources according to a
 * layout file. Each handler first reads device information and rejects decoder subsystems with
 * 400. It then takes either the temporary settings (PendingChanges) or the committed settings
 * selected by boot and settings marks. Editing handlers change pipeline modules and their
 * connections, then finish in one of two ways: UpdateTempSettings for pending edits, or
 * ApplyNewSettings, which pushes the settings to the remote device and caches any data it returns.
 * The layout helpers read LayoutList.xml and pick the layout list whose aspect-ratio range best
 * fits the processor frame. They then pick a layout with the same number of sources and scale its
 * rectangles into frame pixels.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using log4net.Config;
using ServiceStack;
using QUALETRO.Device.Remoting.Utils;
using QUALETRO.Types;
using QUALETRO.WebServiceModel;
using Utilities.Device;

#endregion

namespace QUALETRO.Device.ServiceInterface
{
    /// <summary>
    /// ServiceStack dispatches each request DTO to the Get, Put, Post or Delete overload whose
    /// parameter type matches it. Every handler returns either the typed response, which gets the
    /// default status, or an HttpResult that carries an explicit status code and description.
    /// </summary>
    [ClientCanSwapTemplatesAttribute]
    public class ProcessorServices : Service
    {
        /// <summary>
        /// A single static logger is shared by all handlers. Every request logs one line on entry
        /// and one line with the outcome status before it returns.
        /// </summary>
        private static readonly Log4netExt Log =
            new Log4netExt(log4net.LogManager.GetLogger(typeof(ProcessorServices)));

        /// <summary>
        /// Has two modes. With a ProcessorGUID it returns that one module and links to its
        /// encoders, inputs and parent. With Guid.Empty it returns every AVProcessor that has at
        /// least one video source, with one link per processor. Settings are only read here;
        /// nothing is saved.
        /// </summary>
        [DefaultView("ProcessorResponse")]
        public object Get(GetProcessorsRequest request)
        {
            Log.InfoFormat(
                $"[API] [GET {request.ToGetUrl()}] - {request.GetType().Name} performed");

            var response = new GetProcessorsResponse();
            var ctx = new Context();

            // Marks 0 and 0 are passed because this information is only used for the subsystem
            // check that follows, not for input details.
            var info = DeviceContextHelper.Instance.GetInformation(0, 0, out _)
                .DeepClone() as Information;

            //VxT2 does not have processor modules, return no action
            if (info!.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder)
            {
                // Decoder subsystems have no processor modules, so the request is rejected with
                // OperationInvalid and HTTP 400 before any settings are loaded.
                response.Result = new AggregateResult(ResultValue.OperationInvalid, "GetProcessorsRequest",
                    "API Not supported on a decoder device.");
                Log.InfoFormat(
                    $"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}"
                );
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "API Not supported on a decoder device."
                };
            }

            // PendingChanges reads the temporary settings that earlier pending edits wrote.
            // Otherwise the committed settings chosen by BootMark and SettingsMark are used,
            // through their DeepClone result.
            if (request.PendingChanges)
            {
                ctx.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                ctx.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark,
                        request.SettingsMark, out _)
                    .DeepClone() as Settings;
            }

            var pipeline = ctx.Settings.Pipeline;

            // Guid.Empty is the "list everything" value; any other GUID selects a single module.
            if (request.ProcessorGUID != Guid.Empty)
            {
                // The lookup matches ModuleID against every pipeline module, not only processors.
                var processorModule = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.ProcessorGUID);

                if (processorModule != null)
                {
                    // The response entry is built from the DeepClone result of the module, so the
                    // pipeline module below is still read for its full Ins list.
                    var processorToAdd = new Processors
                    {
                        ProcessorGUID = processorModule.ModuleID,
                        ProcessorInfo = processorModule.DeepClone() as AVProcessor
                    };

                    // Connections are cleared on the returned copy so the response carries
                    // processor settings without the connected modules; the layout is still
                    // derived from the live module's Ins at the next step.
                    processorToAdd!.ProcessorInfo.Ins = null;
                    processorToAdd.ProcessorInfo.Outs = null;

                    var processor = processorModule as AVProcessor;

                    // Only VideoProcessorSource inputs count toward the layout. Audio and
                    // ancillary inputs in Ins are ignored.
                    var videoSources = processor.Ins.Where(m => m is VideoProcessorSource);

                    //determine processor's layout based on the number of input video sources
                    switch (videoSources.Count())
                    {
                        // Exactly one video source maps to SingleView and exactly four to
                        // QuadView. Any other count, such as 2 or 3, gives Unknown.
                        case 1:
                            processorToAdd.LayoutOption = ProcessorLayout.SingleView;
                            break;
                        case 4:
                            processorToAdd.LayoutOption = ProcessorLayout.QuadView;
                            break;
                        default:
                            processorToAdd.LayoutOption = ProcessorLayout.Unknown;
                            break;
                    }

                    response.Processors.Add(processorToAdd);

                    // The encoders and inputs links are built from the API version and this
                    // module's ID, for example /api/{version}/processors/{guid}/inputs.
                    response.Links.Add(
                        new RestResourceLink
                        {
                            Rel = "encoders",
                            Href = "/api/" + request.Version + "/processors/" + processorModule.ModuleID + "/encoders"
                        }
                    );

                    response.Links.Add(
                        new RestResourceLink
                        {
                            Rel = "inputs",
                            Href = "/api/" + request.Version + "/processors/" + processorModule.ModuleID + "/inputs"
                        }
                    );

                    // For a single-processor lookup the parent link points back to the processor
                    // collection.
                    response.Links.Add(
                        new RestResourceLink
                        {
                            Rel = "parent",
                            Href = "/api/" + request.Version + "/processors/"
                        });
                }
            }
            else
            {
                // List mode keeps only AVProcessor modules; other module types in the pipeline are
                // never reported.
                var processorModules = pipeline.Modules.Where(m => m is AVProcessor);

                foreach (var processorModule in processorModules)
                {
                    var processor = processorModule as AVProcessor;

                    var videoSources = processor.Ins.Where(m => m is VideoProcessorSource);

                    // Processors with no video sources are left out of the list completely: they
                    // get no entry and no link.
                    if (videoSources.Count() != 0)
                    {
                        // This is the same entry construction as in single mode: a cloned
                        // processor with Ins and Outs cleared, and a layout taken from the video
                        // source count.
                        var processorToAdd = new Processors
                        {
                            ProcessorGUID = processorModule.ModuleID,
                            ProcessorInfo = processorModule.DeepClone() as AVProcessor
                        };

                        processorToAdd!.ProcessorInfo.Ins = null;
                        processorToAdd.ProcessorInfo.Outs = null;

                        switch (videoSources.Count())
                        {
                            case 1:
                                processorToAdd.LayoutOption = ProcessorLayout.SingleView;
                                break;
                            case 4:
                                processorToAdd.LayoutOption = ProcessorLayout.QuadView;
                                break;
                            default:
                                processorToAdd.LayoutOption = ProcessorLayout.Unknown;
                                break;
                        }

                        response.Processors.Add(processorToAdd);

                        // Each listed processor gets its own link so a client can fetch it
                        // individually.
                        response.Links.Add(
                            new RestResourceLink
                            {
                                Rel = "processor",
                                Href = "/api/" + request.Version + "/processors/" + processorModule.ModuleID
                            });
                    }
                }

                // In list mode the parent is the API version root, not the processors collection.
                response.Links.Add(
                    new RestResourceLink
                    {
                        Rel = "parent",
                        Href = "/api/" + request.Version
                    });
            }

            // An empty result is an error only when a specific GUID was requested. A list request
            // with no processors still succeeds with an empty collection.
            if (response.Processors.IsEmpty() && request.ProcessorGUID != Guid.Empty)
            {
                response.Result = new AggregateResult(ResultValue.LookupFailed, "GetProcessorsResponse",
                    "Invalid or missing processor GUID.");
                Log.InfoFormat(
                    $"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}"
                );
                return new HttpResult(response, HttpStatusCode.NotFound)
                {
                    StatusDescription = "Invalid or missing processor GUID."
                };
            }

            // This point is reached on success in both modes.
            response.Result = new AggregateResult(ResultValue.Success, "GetProcessorsResponse");
            Log.InfoFormat(
                $"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}"
            );
            return response;
        }

        /// <summary>
        /// Returns SDI connector descriptions and VideoProcessorSource settings for a processor's
        /// video inputs. With an InputIndex it returns only that input. With -1 it returns all
        /// video inputs plus the audio connector. Connector details come from device information
        /// indexed by the upstream capture's port.
        /// </summary>
        [DefaultView("ProcessorsInputResponse")]
        public object Get(GetProcessorsInputsRequest request)
        {
            Log.InfoFormat(
                $"[API] [GET {request.ToGetUrl()}] - {request.GetType().Name} performed");

            var response = new GetProcessorsInputsResponse();
            var ctx = new Context();

            var information = DeviceContextHelper.Instance.GetInformation(0, 0, out _)
                .DeepClone() as Information;

            //VxT2 does not have processor modules, return no action
            if (information!.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder)
            {
                response.Result = new AggregateResult(ResultValue.OperationInvalid, "GetProcessorsInputsRequest",
                    "API Not supported on a decoder device.");
                Log.InfoFormat(
                    $"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}"
                );
                // record error and put it into response
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "API Not supported on a decoder device."
                };
            }

            // This second information read uses the request's marks. It supplies InputCount and
            // InputsInformation, which are needed to describe the connectors.
            ctx.Info = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out _)
                .DeepClone() as Information;

            if (request.PendingChanges)
            {
                ctx.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                ctx.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out _)
                    .DeepClone() as Settings;
            }

            var pipeline = ctx.Settings.Pipeline;

            // The pipeline is prepared with the same call the editing handlers make, before any
            // module Ins lists are walked.
            pipeline.UnfreezeFromSerialization();

            var processorModule = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.ProcessorGUID);

            if (processorModule != null)
            {
                // An InputIndex of -1 selects all inputs; any other value selects a single video
                // source by its position.
                if (request.InputIndex != -1)
                {
                    // The index must fall within the device's input count, for example 0 to 3 when
                    // InputCount is 4. Outside that range the request ends with 404 and
                    // InvalidParameters.
                    if (request.InputIndex < ctx.Info.InputCount && request.InputIndex >= 0)
                    {
                        var processor = processorModule as AVProcessor;

                        var videos = new List<VideoProcessorSource>();
                        var videoSources = processor.Ins.Where(m => m is VideoProcessorSource).ToList();

                        // The index is a position in the processor's list of video sources, not a
                        // port number. For example, if the sources sit on ports 2 and 3,
                        // InputIndex 0 returns the connector for port 2.
                        if (request.InputIndex < videoSources.Count)
                        {
                            // PortIndex starts as the request index, but the next lines overwrite
                            // it with the capture's actual port.
                            var connector = new SdiInputConnectors
                            {
                                PortIndex = request.InputIndex,
                                Direction = ConnectorsDirection.Input
                            };

                            // Each VideoProcessorSource is expected to be fed by a VideoCapture.
                            // That capture's port selects the entry in InputsInformation.
                            var video = (videoSources[request.InputIndex] as VideoProcessorSource)!
                                .In as VideoCapture;
                            connector.PortIndex = video!.PortIndex;
                            connector.Type = ctx.Info.InputsInformation[video.PortIndex].Type;
                            connector.InputInfo =
                                ctx.Info.InputsInformation[video.PortIndex].DeepClone() as SdiInputInformation;

                            response.VideoConnectors.Add(connector);
                            // Settings are added in the same order as connectors, so index i in
                            // both lists refers to the same source.
                            response.VideoProcessorSourceSettings.Add((videoSources[request.InputIndex] as
                                VideoProcessorSource)!.Settings);
                        }
                        else
                        {
                            // There is no return here. VideoConnectors stays empty, so the check
                            // after the branch replaces this result with its own 404 "video input
                            // not found".
                            var details = $"Processor input {request.InputIndex} not found ";
                            response.Result = new AggregateResult(ResultValue.LookupFailed,
                                "GetConnectorsResponse", details);
                            Log.InfoFormat(
                                $"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}"
                            );
                        }

                        // The parent link for a single input points to the processor's inputs
                        // collection.
                        response.Links.Add(
                            new RestResourceLink
                            {
                                Rel = "parent",
                                Href = "/api/" + request.Version + "/processors/" + request.ProcessorGUID + "/inputs"
                            }
                        );
                    }
                    else
                    {
                        // An index outside the device's input range is reported as
                        // InvalidParameters with 404.
                        response.Result = new AggregateResult(ResultValue.InvalidParameters,
                            "GetConnectorsResponse",
                            "Invalid or missing connector port index.");
                        Log.InfoFormat(
                            $"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}"
                        );
                        return new HttpResult(response, HttpStatusCode.NotFound)
                        {
                            StatusDescription = "Invalid or missing connector port index."
                        };
                    }
                }
                else
                {
                    var processor = processorModule as AVProcessor;
                    var videos = new List<VideoProcessorSource>();
                    var videoSources = processor.Ins.Where(m => m is VideoProcessorSource).ToList();

                    // Walks every video source in Ins order and builds one connector and one
                    // settings entry per source, using the capture port for type and input
                    // information.
                    for (var i = 0; i < videoSources.Count; i++)
                    {
                        var connector = new SdiInputConnectors();
                        connector.Direction = ConnectorsDirection.Input;

                        var video = (videoSources[i] as VideoProcessorSource)!
                            .In as VideoCapture;
                        connector.PortIndex = video!.PortIndex;
                        connector.Type = ctx.Info.InputsInformation[video.PortIndex].Type;
                        connector.InputInfo =
                            ctx.Info.InputsInformation[video.PortIndex].DeepClone() as SdiInputInformation;

                        response.VideoConnectors.Add(connector);
                        response.VideoProcessorSourceSettings.Add(
                            (videoSources[i] as VideoProcessorSource)!.Settings);
                    }

                    // Get the Audio Input connection info
                    var audio = processor.Ins
                            .FirstOrDefault(m => m is AudioProcessorSource)
                        as AudioProcessorSource;

                    // The audio connector is optional. If the processor has no
                    // AudioProcessorSource, AudioConnector stays unset and the request can still
                    // succeed.
                    if (audio != null)
                    {
                        // An audio source fed by an AudioCapture is described as an SDI connector.
                        // Any other upstream module is treated as an AnalogAudioCapture and
                        // described with analog input information.
                        if (audio.In is AudioCapture)
                        {
                            var capture = audio.In as AudioCapture;

                            response.AudioConnector = new SdiInputConnectors
                            {
                                PortIndex = capture.PortIndex,
                                Direction = ConnectorsDirection.Input,
                                Type = ctx.Info.InputsInformation[capture.PortIndex].Type,
                                InputInfo = ctx.Info.InputsInformation[capture.PortIndex].DeepClone() as
                                    SdiInputInformation
                            };
                        }
                        else
                        {
                            var analogCapture = audio.In as AnalogAudioCapture;

                            response.AudioConnector = new AnalogAudioConnectors
                            {
                                Direction = ConnectorsDirection.Input,
                                PortIndex = analogCapture.PortIndex,
                                Type = ctx.Info.InputsInformation[analogCapture.PortIndex].Type,
                                InputInfo = ctx.Info.InputsInformation[analogCapture.PortIndex].DeepClone() as
                                    AnalogAudioInputInformation
                            };
                        }
                    }

                    // The parent link for the all-inputs view points to the processor itself.
                    response.Links.Add(
                        new RestResourceLink
                        {
                            Rel = "parent",
                            Href = "/api/" + request.Version + "/processors/" + request.ProcessorGUID
                        }
                    );
                }
            }
            else
            {
                // An unknown processor GUID stops the request before the empty-connectors check.
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "GetConnectorsResponse",
                    "Invalid or missing processor GUID.");
                Log.InfoFormat(
                    $"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}"
                );
                return new HttpResult(response, HttpStatusCode.NotFound)
                {
                    StatusDescription = "Invalid or missing processor GUID."
                };
            }

            //if no video inputs exist in the processor, return an error
            if (response.VideoConnectors.IsEmpty())
            {
                // This covers a processor with no video sources and the single-index case where
                // the index is past the processor's source count.
                response.Result = new AggregateResult(ResultValue.LookupFailed, "GetConnectorsResponse",
                    "Processor video input not found");
                Log.InfoFormat(
                    $"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}"
                );
                return new HttpResult(response, HttpStatusCode.NotFound)
                {
                    StatusDescription = "Processor video input not found",
                };
            }

            // Success is reported only when at least one video connector was collected.
            response.Result = new AggregateResult(ResultValue.Success, "GetConnectorsResponse");
            Log.InfoFormat(
                $"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}"
            );
            return response;
        }

        /// <summary>
        /// Updates one video source of a processor, selected by its position. Region-like fields
        /// fall back to their current values when the request leaves them null; the other fields
        /// are overwritten. When the processor has exactly one source, its ancillary capture is
        /// also moved. The result is saved as pending or applied to the device.
        /// </summary>
        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Put(SetProcessorsInputsRequest request)
        {
            Log.InfoFormat(
                $"[API] [PUT {request.ToPutUrl()}] {request.ToSafeJson()} - {request.GetType().Name} performed");

            var response = new SetProcessorsInputsResponse();
            var ctx = new Context();
            // An empty extra-data object goes to ApplyNewSettings along with the settings.
            var settingsExtra = new SettingsExtraData();

            var info = DeviceContextHelper.Instance.GetInformation(0, 0, out _)
                .DeepClone() as Information;

            //VxT2 does not have processor modules, return no action
            if (info!.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder)
            {
                var details = "API Not supported on a decoder device.";

                response.Result = new AggregateResult(ResultValue.OperationInvalid,
                    "GetProcessorsInputsRequest", details);
                Log.InfoFormat(
                    $"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}"
                );
                // record error and put it into response
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = details };
            }

            // In pending mode the temporary settings object is edited and later written back with
            // UpdateTempSettings. Otherwise a clone of the committed settings is edited and
            // applied.
            if (request.PendingChanges)
            {
                ctx.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                ctx.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out _)
                    .DeepClone() as Settings;
            }

            var pipeline = ctx.Settings.Pipeline;

            // The pipeline is prepared before its modules and connections are changed.
            pipeline.UnfreezeFromSerialization();

            var processorModule = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.ProcessorGUID);

            if (processorModule != null)
            {
                // The module is cast to IInModules to reach its inputs. Positions in this filtered
                // list are what InputIndex refers to.
                var videoSources = (processorModule as IInModules).Ins.Where(m => m is VideoProcessorSource)
                    .ToList();

                //validate the input index the request
                if (request.InputIndex != -1 && request.InputIndex < videoSources.Count)
                {
                    // For example, with two video sources, indexes 0 and 1 pass the check and 2
                    // ends in 404 with "processor has 2 inputs".
                    var source = videoSources[request.InputIndex] as VideoProcessorSource;

                    // A null SourceRegion, DestinationRegion or clipping region in the request
                    // keeps the current value, so a client can change other fields without
                    // resending rectangles.
                    source!.Settings.SourceRegion = request.VideoProcessorSourceSettings.SourceRegion ??
                                                    source.Settings.SourceRegion;
                    source.Settings.DestinationRegion = request.VideoProcessorSourceSettings.DestinationRegion ??
                                                        source.Settings.DestinationRegion;
                    source.Settings.DestinationClippingRegion =
                        request.VideoProcessorSourceSettings.DestinationClippingRegion ??
                        source.Settings.DestinationClippingRegion;
                    // These fields are assigned without a null fallback, so whatever the request
                    // carries replaces the current value.
                    source.Settings.ScalingType = request.VideoProcessorSourceSettings.ScalingType;
                    source.Settings.FrameRateDivider = request.VideoProcessorSourceSettings.FrameRateDivider;
                    source.Settings.SourceOpacity = request.VideoProcessorSourceSettings.SourceOpacity;
                    source.Settings.Pivot = request.VideoProcessorSourceSettings.Pivot;
                    source.Settings.Flip = request.VideoProcessorSourceSettings.Flip;
                    source.Settings.ZOrder = request.VideoProcessorSourceSettings.ZOrder;
                    // SynchronizationGroupID and ProcAmps follow the same null-keeps-current rule
                    // as the regions.
                    source.Settings.SynchronizationGroupID = request.VideoProcessorSourceSettings
                                                                 .SynchronizationGroupID ??
                                                             source.Settings.SynchronizationGroupID;
                    source.Settings.ProcAmps = request.VideoProcessorSourceSettings.ProcAmps ?? source.Settings.ProcAmps;

                    // With a single source the index check allows only 0, so the processor's
                    // ancillary capture is switched to port index 0 when it sits elsewhere.
                    if (videoSources.Count == 1)
                    {
                        SwitchAncillaryCaptureIndex(processorModule as AVProcessor, request.InputIndex,
                            pipeline);
                    }

                    if (!request.PendingChanges)
                    {
                        // The label passed here only names the operation in log messages and in
                        // the result.
                        response.Result = ApplyNewSettings(ctx.Settings, settingsExtra, "AddProcessorsRequest");
                    }
                    else
                    {
                        // Pending edits go only to temporary settings, and the result says so in
                        // its details text.
                        DeviceContextHelper.Instance.UpdateTempSettings(ctx.Settings);
                        response.Result = new AggregateResult(ResultValue.Success, "AddProcessorsRequest",
                            "Temporary settings update");
                    }
                }
                else
                {
                    // The message includes the processor's source count so the client can see the
                    // valid range, 0 to count minus 1.
                    string details = $"Index out of bounds, processor has {videoSources.Count} inputs";
                    response.Result = new AggregateResult(ResultValue.LookupFailed, "GetConnectorsResponse",
                        details);
                    Log.InfoFormat(
                        $"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}"
                    );
                    return new HttpResult(response, HttpStatusCode.NotFound)
                    {
                        StatusDescription = details
                    };
                }
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters,
                    "GetConnectorsResponse",
                    "Invalid or missing processor GUID.");
                Log.InfoFormat(
                    $"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}"
                );
                return new HttpResult(response, HttpStatusCode.NotFound)
                {
                    StatusDescription = "Invalid or missing processor GUID."
                };
            }

            // On this path the response is returned with the default status. Whatever
            // ApplyNewSettings or the temporary update reported is in the body.
            Log.InfoFormat(
                $"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}"
            );
            return response;
        }

        /// <summary>
        /// Creates a new AVProcessor connected to one VideoCapture per requested port and to one
        /// AudioCapture. It then adjusts the sources to the chosen layout. For committed changes it
        /// also adds an Encoder and a Streamer after the processor. Every port is validated before
        /// any module is added.
        /// </summary>
        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Post(AddProcessorsRequest request)
        {
            Log.InfoFormat(
                $"[API] [POST {request.ToPostUrl()}] {request.ToSafeJson()} - {request.GetType().Name} performed");

            var response = new CreateProcessorsResponse();
            // Counts the video sources created by the wiring loop. This count, not the layout
            // helper's result, sets LayoutOption in the Created response.
            var inputCount = 0;
            var info = DeviceContextHelper.Instance.GetInformation(0, 0, out _)
                .DeepClone() as Information;

            //VxT2 does not have processor modules, return no action

            if (info!.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder)
            {
                response.Result = new AggregateResult(ResultValue.OperationInvalid, "AddProcessorsRequest",
                    "API Not supported on a decoder device.");
                Log.InfoFormat(
                    $"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}"
                );
                // record error and put it into response
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "API Not supported on a decoder device."
                };
            }

            // XT gen 1 can't do Multiview because there are no resources on XT gen 1
            if (info!.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder8Bit && request.ProcessorLayout != ProcessorLayout.SingleView)
            {
                // The 8-bit encoder subsystem accepts only SingleView, so any other layout is
                // rejected with 400 before settings are loaded.
                response.Result = new AggregateResult(ResultValue.OperationInvalid, "AddProcessorsRequest",
                    "ProcessorLayout not supported on a S1 device.");
                Log.InfoFormat(
                    $"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}");
                // record error and put it into response
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "ProcessorLayout not supported on a S1 device."
                };
            }

            long bootMark;
            var extra = new SettingsExtraData();
            var ctx = new Context();

            ctx.Info = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.SettingsMark, out bootMark)
                .DeepClone() as Information;

            // This flag later limits the accepted pixel format and sets the encoder's fixed
            // defaults.
            bool is8bitEncoder = ctx.Info.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder8Bit;


            if (request.PendingChanges)
            {
                ctx.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                ctx.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark,
                        out bootMark)
                    .DeepClone() as Settings;
            }

            var pipeline = ctx.Settings.Pipeline;
            pipeline.UnfreezeFromSerialization();

            // if the settings is null for some reason
            if (request.ProcessorSettings == null)
            {
                // Null processor settings are rejected before the pixel format and TestMode checks
                // read them.
                response.Result = new AggregateResult(ResultValue.InvalidParameters,
                    "CreateProcessorsResponse", "Invalid processor settings in the request.");
                Log.InfoFormat(
                    $"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}");
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "Invalid processor settings in the request."
                };
            }

            //if the XT2 is configured to do 8bit processing, an error must be sent
            if (request.ProcessorSettings?.PixelFormat != PixelFormat.YUV420_8bits && is8bitEncoder)
            {
                // On the 8-bit encoder subsystem only YUV420_8bits is accepted; YUV420_10bits, for
                // example, returns 400.
                string details = $"Cannot do {request.ProcessorSettings.PixelFormat} with a 8bit encoder.";

                response.Result = new AggregateResult(ResultValue.InvalidParameters,
                    "CreateProcessorsResponse", details);
                Log.InfoFormat(
                    $"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}");
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = details };
            }

            //check if request has an array of video inputs, if not, create one
            if (request.VideoPortIndexArray?.Count != 4 && request.ProcessorLayout == ProcessorLayout.QuadView)
            {
                // QuadView needs exactly four port indexes. A missing array counts as null, not 4,
                // so it is rejected too.
                response.Result = new AggregateResult(ResultValue.InvalidParameters,
                    "CreateProcessorsResponse", "The video port index array is not set with 4 inputs.");
                Log.InfoFormat(
                    $"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}");
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "The video port index array is not set with 4 inputs."
                };
            }

            // SingleView without an array gets a one-element list built from VideoPortIndex. When
            // an array is supplied, it is used as given.
            if (request.VideoPortIndexArray == null && request.ProcessorLayout == ProcessorLayout.SingleView)
            {
                request.VideoPortIndexArray = new List<int>();
                request.VideoPortIndexArray.Add(request.VideoPortIndex);
            }

            //if the audio port index is not set, an error must be sent
            if (request.AudioPortIndex == -5)
            {
                // An AudioPortIndex of -5 is the value this handler treats as "not set", and it is
                // rejected.
                response.Result = new AggregateResult(ResultValue.InvalidParameters,
                    "CreateProcessorsResponse", "The audio port index is not set.");
                Log.InfoFormat(
                    $"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}");
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "The audio port index is not set."
                };
            }

            // Every requested port must already have a VideoCapture in the pipeline. All of them
            // are checked before the processor is added, so a bad port leaves the pipeline
            // unchanged.
            foreach (var videoIndex in request.VideoPortIndexArray)
            {
                var videoCaptures = pipeline.Modules
                    .FirstOrDefault(c => c is VideoCapture && (c as VideoCapture).PortIndex == videoIndex);

                //if the video capture is null, an error must be sent
                if (videoCaptures == null)
                {
                    response.Result = new AggregateResult(ResultValue.InvalidParameters,
                        "CreateProcessorsResponse", $"The video port {videoIndex} is not found.");
                    Log.InfoFormat(
                        $"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}");
                    return new HttpResult(response, HttpStatusCode.NotFound)
                    {
                        StatusDescription = $"The video port {videoIndex}is not found."
                    };
                }
            }

            //try to get the audio capture object
            var audioCapture = pipeline.Modules
                .FirstOrDefault(c => c is AudioCapture && (c as AudioCapture).PortIndex == request.AudioPortIndex)
                as AudioCapture;

            //if the audio capture is null, an error must be sent
            if (audioCapture == null)
            {
                // The audio port must also match an existing AudioCapture. This is the last check
                // before modules are created.
                response.Result = new AggregateResult(ResultValue.InvalidParameters,
                    "CreateProcessorsResponse", "The audio port is not found.");
                Log.InfoFormat(
                    $"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}");
                return new HttpResult(response, HttpStatusCode.NotFound)
                {
                    StatusDescription = "The audio port is not found."
                };
            }

            //create processor module object
            var processorModule = new AVProcessor();

            // The request's settings object becomes the new processor's settings. TestMode and
            // FollowSingleSourceSettings are checked before the module is added to the pipeline.
            if (request.ProcessorSettings != null)
            {
                processorModule.Settings = request.ProcessorSettings;

                if (processorModule.Settings.TestMode &&
                    processorModule.Settings.FollowSingleSourceSettings)
                {
                    response.Result = new AggregateResult(ResultValue.InvalidParameters,
                        "AddProcessorsRequest", "Cannot enable FollowSingleSourceSettings and TestMode simultaniously.");
                    Log.InfoFormat(
                        $"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}");
                    return new HttpResult(response, HttpStatusCode.BadRequest)
                    {
                        StatusDescription =
                            "Cannot enable FollowSingleSourceSettings and TestMode simultaniously."
                    };
                }
            }

            // The processor is added before any source is connected to it.
            pipeline.Modules.Add(processorModule);

            //iterate through the array of streams from the request object
            foreach (var videoIndex in request.VideoPortIndexArray)
            {
                // One VideoProcessorSource is created per requested port and wired capture →
                // source → processor. A port listed twice gets two sources on the same capture.
                var videoSource = new VideoProcessorSource();

                // The validation loop above guarantees this lookup finds a VideoCapture.
                var videoCapture = pipeline.Modules
                        .FirstOrDefault(c => c is VideoCapture && (c as VideoCapture).PortIndex == videoIndex)
                    as VideoCapture;
                pipeline.Modules.Add(videoSource);
                pipeline.Connect(videoCapture, videoSource);
                pipeline.Connect(videoSource, processorModule);

                inputCount++;
            }

            //create the video processor source objects by switching from the 2 possible layouts
            UpdateVideoProcessorSourcesToSelectedLayout(request.VideoPortIndexArray, request.ProcessorLayout,
                pipeline, processorModule);

            //create a audio processor source object and connect it to the audio capture port
            var audioSource = new AudioProcessorSource();
            // The audio path mirrors the video path: AudioCapture → AudioProcessorSource →
            // processor.
            pipeline.Modules.Add(audioSource);
            pipeline.Connect(audioCapture, audioSource);
            pipeline.Connect(audioSource, processorModule);

            (audioCapture as AudioCapture).Settings.FailSafeAudioEnabled = request.ProcessorSettings.InputFailSafe;
            (audioCapture as AudioCapture).Settings.ExpectedAudioSamplingFormat = AudioSamplingFormat.L24;

            // Only committed changes get an encoder and streamer chain. A pending create adds just
            // the processor and its sources.
            if (!request.PendingChanges)
            {
                var encoderSettings = new EncoderSettings();

                IModule newEncoder = null;

                var encoderModule = new Encoder();

                encoderModule.Settings = encoderSettings;

                // On the 8-bit encoder subsystem the encoder is fixed to YUV420_8bits with
                // UsePixelFormat set and the High profile.
                if (is8bitEncoder)
                {
                    encoderModule.Settings.Video.PixelFormat = PixelFormat.YUV420_8bits;
                    //Default for the XT1
                    encoderModule.Settings.Video.UsePixelFormat = true;
                    encoderModule.Settings.Video.Profile = VideoEncodingProfile.High;
                }
                else
                {
                    //if follow single video source is on, use the pixel format from the source
                    if (processorModule.Settings.FollowSingleSourceSettings)
                    {
                        // With FollowSingleSourceSettings, the encoder copies the pixel format of
                        // the capture on the first port in VideoPortIndexArray. Otherwise it uses
                        // the processor's own pixel format.
                        var videoCapture = pipeline.Modules
                                .FirstOrDefault(c => c is VideoCapture && (c as VideoCapture).PortIndex ==
                                                     request.VideoPortIndexArray.FirstOrDefault())
                            as VideoCapture;
                        encoderModule.Settings.Video.PixelFormat = videoCapture.Settings.PixelFormat;
                    }
                    else
                    {
                        encoderModule.Settings.Video.PixelFormat =
                            processorModule.Settings.PixelFormat;
                    }
                }

                // The profile follows the pixel format: 4:2:2 8-bit gives High422 and 4:2:0 10-bit
                // gives Main. Any other format keeps the profile already set, which is High on the
                // 8-bit subsystem or the EncoderSettings default otherwise.
                if (encoderModule.Settings.Video.PixelFormat == PixelFormat.YUV422_8bits ||
                    encoderModule.Settings.Video.PixelFormat == PixelFormat.YUV422_8bits)
                {
                    encoderModule.Settings.Video.Profile = VideoEncodingProfile.High422;
                }

                if (encoderModule.Settings.Video.PixelFormat == PixelFormat.YUV420_10bits)
                {
                    encoderModule.Settings.Video.Profile = VideoEncodingProfile.Main;
                }

                // The new encoder names itself as its master encoder.
                encoderModule.Settings.MasterEncoderModuleID = encoderModule.ModuleID;

                newEncoder = encoderModule;

                if (newEncoder != null)
                {
                    // The chain becomes processor → encoder → streamer.
                    pipeline.Modules.Add(newEncoder);
                    pipeline.Connect(processorModule, newEncoder);

                    // PCM audio mode selects an MPEG2-TS streamer whose BasePort is 15000 plus the
                    // audio port index, so audio port 3 gives 15003. Otherwise an RTSP streamer is
                    // used with BasePort 15000.
                    if (audioCapture.Settings.EnablePCMMode)
                    {
                        var encoder = new Streamer<MPEG2TSSettings>();

                        encoder.Settings.FriendlyName = "New encoder added";
                        encoder.Settings.BasePort = 15000 + audioCapture.PortIndex;

                        pipeline.Modules.Add(encoder);
                        pipeline.Connect(newEncoder, encoder);
                    }
                    else
                    {
                        var encoder = new Streamer<RTSPSettings>();

                        encoder.Settings.FriendlyName = "New encoder added";
                        // The RTSP path suffix is "ES" followed by the layout name, for example
                        // "ESQuadView" or "ESSingleView".
                        encoder.Settings.PathSuffix = "ES" + request.ProcessorLayout.ToString();
                        encoder.Settings.BasePort = 15000;

                        pipeline.Modules.Add(encoder);
                        pipeline.Connect(newEncoder, encoder);
                    }
                }
                else
                {
                    response.Result = new AggregateResult(ResultValue.InvalidParameters,
                        "AddProcessorsRequest", "The child encoder was not correctly created.");
                    Log.InfoFormat(
                        $"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}");
                    return new HttpResult(response, HttpStatusCode.BadRequest)
                    {
                        StatusDescription = "The child encoder was not correctly created."
                    };
                }
            }

            if (processorModule != null)
            {
                // Pending creates are stored as temporary settings. Committed creates are applied
                // through the remote device, which also receives the new encoder and streamer.
                if (!request.PendingChanges)
                {
                    response.Result = ApplyNewSettings(ctx.Settings, extra, "AddProcessorsRequest");
                }
                else
                {
                    DeviceContextHelper.Instance.UpdateTempSettings(ctx.Settings);
                    response.Result = new AggregateResult(ResultValue.Success, "AddProcessorsRequest",
                        "Temporary settings update");
                }

                // On success the reply is 201 Created with the new module ID. Unlike Get, this
                // processor copy keeps its Ins and Outs.
                if (response.Result.IsSuccess)
                {
                    var processor = new Processors
                    {
                        ProcessorGUID = processorModule.ModuleID,
                        ProcessorInfo = (AVProcessor)processorModule.DeepClone()
                    };

                    //determine the layout based on the number of video sources
                    if (inputCount == 1)
                    {
                        // With inputCount 1 the response reports SingleView, with 4 QuadView, and
                        // with any other count Unknown.
                        processor.LayoutOption = ProcessorLayout.SingleView;
                    }
                    else if (inputCount == 4)
                    {
                        processor.LayoutOption = ProcessorLayout.QuadView;
                    }
                    else
                    {
                        processor.LayoutOption = ProcessorLayout.Unknown;
                    }

                    response.Processor = processor;
                    Log.InfoFormat(
                        $"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.Created}, Module Id : {response.Processor.ProcessorGUID}");
                    return new HttpResult(response, HttpStatusCode.Created);
                }
                else
                {
                    // A failed apply is replaced by a generic creation-failure result, so the
                    // details returned by ApplyNewSettings do not reach the client.
                    response.Result = new AggregateResult(ResultValue.InvalidParameters,
                        "AddProcessorsRequest", "The new processor creation failed.");
                    Log.InfoFormat(
                        $"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}");
                    return new HttpResult(response, HttpStatusCode.BadRequest)
                    {
                        StatusDescription = "The new processor creation failed."
                    };
                }
            }
            else
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters,
                    "AddProcessorsRequest", "The new processor creation failed.");
                Log.InfoFormat(
                    $"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}");
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "The new processor creation failed."
                };
            }
        }

        /// <summary>
        /// Rewires an existing processor. It replaces the processor's settings and removes all of
        /// its video sources and its audio source. It then creates new sources for the requested
        /// ports, each new video source taking the old settings at the same position. Finally it
        /// runs the layout helper and saves as pending or applies. Validation mirrors Post.
        /// </summary>
        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Put(SetProcessorsRequest request)
        {
            Log.InfoFormat(
                $"[API] [PUT {request.ToPutUrl()}] {request.ToSafeJson()} - {request.GetType().Name} performed");

            var response = new SetProcessorsResponse();
            var ctx = new Context();
            var bufferCreated = 0;
            var info = DeviceContextHelper.Instance.GetInformation(0, 0, out _)
                .DeepClone() as Information;

            //VxT2 does not have processor modules, return no action
            if (info!.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder)
            {
                response.Result = new AggregateResult(ResultValue.OperationInvalid, "SetProcessorsRequest",
                    "API Not supported on a decoder device.");
                Log.InfoFormat(
                    $"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}");
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "API Not supported on a decoder device."
                };
            }

            // XT gen 1 can't do Multiview because there are no resources on XT gen 1
            else if (info!.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder8Bit &&
                     request.ProcessorLayout != ProcessorLayout.SingleView)
            {
                // As in Post, the 8-bit encoder subsystem allows only SingleView.
                response.Result = new AggregateResult(ResultValue.OperationInvalid, "AddProcessorsRequest",
                    "ProcessorLayout not supported on a S1 device.");
                Log.InfoFormat(
                    $"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}");
                // record error and put it into response
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "ProcessorLayout not supported on a S1 device."
                };
            }

            //check if request has an array of video inputs, if not, create one
            if (request.VideoPortIndexArray?.Count != 4 && request.ProcessorLayout == ProcessorLayout.QuadView)
            {
                // QuadView again needs exactly four port indexes; SingleView falls back to
                // VideoPortIndex when no array is sent.
                response.Result = new AggregateResult(ResultValue.InvalidParameters,
                    "CreateProcessorsResponse", "The video port index array is not set with 4 inputs.");
                Log.InfoFormat(
                    $"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}");
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "The video port index array is not set with 4 inputs."
                };
            }

            if (request.VideoPortIndexArray == null && request.ProcessorLayout == ProcessorLayout.SingleView)
            {
                request.VideoPortIndexArray = new List<int>();
                request.VideoPortIndexArray.Add(request.VideoPortIndex);
            }

            long bootMark;
            var extra = new SettingsExtraData();

            ctx.Info = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.SettingsMark, out bootMark)
                .DeepClone() as Information;
            bool is8bitEncoder = ctx.Info.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder8Bit;

            if (request.PendingChanges)
            {
                ctx.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                ctx.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark,
                        out bootMark)
                    .DeepClone() as Settings;
            }

            // A missing Processor, ProcessorInfo or Settings is rejected before the pixel format
            // check reads Settings.PixelFormat.
            if (request.Processor?.ProcessorInfo?.Settings == null)
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters,
                    "SetProcessorsRequest", "The processor to modify is invalid");
                Log.InfoFormat(
                    $"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}");
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "Invalid processor settings in the request."
                };
            }

            //if the XT2 is configured to do 8bit processing, an error must be sent
            if (request.Processor?.ProcessorInfo?.Settings.PixelFormat != PixelFormat.YUV420_8bits && is8bitEncoder)
            {
                string details =
                    $"Cannot do {request.Processor.ProcessorInfo.Settings.PixelFormat} with a 8bit encoder.";

                response.Result = new AggregateResult(ResultValue.InvalidParameters,
                    "CreateProcessorsResponse", details);
                Log.InfoFormat(
                    $"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}");
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = details };
            }

            var pipeline = ctx.Settings.Pipeline;
            pipeline.UnfreezeFromSerialization();

            // The processor is looked up here, but a missing one is reported only after the audio
            // and video port checks pass.
            var processorModule = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.ProcessorGUID);

            //if the audio port index is not set, an error must be sent
            if (request.AudioPortIndex == -5)
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters,
                    "CreateProcessorsResponse", "The audio port index is not set.");
                Log.InfoFormat(
                    $"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}");
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "The audio port index is not set."
                };
            }

            // All requested video ports must exist as VideoCapture modules before anything is
            // disconnected.
            foreach (var videoIndex in request.VideoPortIndexArray)
            {
                var videoCaptures = pipeline.Modules
                    .FirstOrDefault(c => c is VideoCapture && (c as VideoCapture).PortIndex == videoIndex);

                //if the video capture is null, an error must be sent
                if (videoCaptures == null)
                {
                    response.Result = new AggregateResult(ResultValue.InvalidParameters,
                        "CreateProcessorsResponse", $"The video port {videoIndex} is not found.");
                    Log.InfoFormat(
                        $"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}");
                    return new HttpResult(response, HttpStatusCode.NotFound)
                    {
                        StatusDescription = $"The video port {videoIndex}is not found."
                    };
                }
            }

            //try to get the audio capture object
            var audioCapture = pipeline.Modules.FirstOrDefault(c =>
                    c is AudioCapture && (c as AudioCapture).PortIndex == request.AudioPortIndex) as
                AudioCapture;

            //if the audio capture is null, an error must be sent
            if (audioCapture == null)
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters,
                    "CreateProcessorsResponse", "The audio port is not found.");
                Log.InfoFormat(
                    $"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}");
                return new HttpResult(response, HttpStatusCode.NotFound)
                {
                    StatusDescription = "The audio port is not found."
                };
            }

            // Everything from this point changes the found module. An unknown GUID goes to the 404
            // branch at the end.
            if (processorModule != null)
            {
                var processor = processorModule as AVProcessor;

                if (request.Processor != null)
                {
                    // The whole settings object is replaced by the request's. The TestMode and
                    // FollowSingleSourceSettings conflict is then checked on the new settings.
                    processor.Settings = request.Processor.ProcessorInfo.Settings;

                    if (processor.Settings.TestMode &&
                        processor.Settings.FollowSingleSourceSettings)
                    {
                        response.Result = new AggregateResult(ResultValue.InvalidParameters,
                            "AddProcessorsRequest", "Cannot enable FollowSingleSourceSettings and TestMode simultaniously.");
                        Log.InfoFormat(
                            $"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}");
                        return new HttpResult(response, HttpStatusCode.BadRequest)
                        {
                            StatusDescription =
                                "Cannot enable FollowSingleSourceSettings and TestMode simultaniously."
                        };
                    }
                }

                // The old video sources are copied into a separate list before removal, so their
                // settings are still available when new sources are created.
                var videoSources = new List<VideoProcessorSource>();
                var processorConnectedVideoProcessorSources =
                    processor.Ins.Where(m => m is VideoProcessorSource).ToList();

                for (var i = 0; i < processorConnectedVideoProcessorSources.Count; i++)
                {
                    videoSources.Add(processorConnectedVideoProcessorSources[i] as
                        VideoProcessorSource);
                }

                //remove older processor video sources
                for (var i = 0; i < videoSources.Count; i++)
                {
                    // Each old source is disconnected from its capture and from the processor,
                    // then removed from the module list.
                    var source = videoSources[i];
                    var videoCapture = source.In;

                    //disconnect from video sources
                    pipeline.Disconnect(videoCapture, source);
                    pipeline.Disconnect(source, processor);

                    //remove it from the pipeline
                    pipeline.Modules.Remove(source);
                }

                // The old audio source is removed the same way if one exists, and a new one is
                // created below for the requested audio port.
                var audioSource = (processor.Ins.FirstOrDefault(m => m is AudioProcessorSource) as
                    AudioProcessorSource);

                //remove the audio processor source from the processor
                if (audioSource != null)
                {
                    var port = audioSource.In;

                    //disconnect from audio source
                    pipeline.Disconnect(port, audioSource);
                    pipeline.Disconnect(audioSource, processor);

                    //remove it from the pipeline
                    pipeline.Modules.Remove(audioSource);
                }

                // New source i takes the Settings of old source i. Extra new sources keep
                // defaults, so going from 1 old source to 4 ports reuses settings for index 0
                // only.
                for (var i = 0; i < request.VideoPortIndexArray.Count; i++)
                {
                    var videoSource = new VideoProcessorSource();

                    if (i < videoSources.Count)
                    {
                        videoSource.Settings = videoSources[i].Settings;
                    }

                    //get the video input module object and add it to the pipeline
                    var videoCapture = pipeline.Modules.FirstOrDefault(c =>
                            c is VideoCapture && (c as VideoCapture).PortIndex == request.VideoPortIndexArray[i])
                        as VideoCapture;

                    // Each new source is wired capture → source → processor, as in Post.
                    pipeline.Modules.Add(videoSource);
                    pipeline.Connect(videoCapture, videoSource);
                    pipeline.Connect(videoSource, processor);

                    bufferCreated++;
                }

                //create the video processor source objects by switching from the 2 possible layouts
                UpdateVideoProcessorSourcesToSelectedLayout(request.VideoPortIndexArray, request.ProcessorLayout,
                    pipeline, processor);

                //create the audio processor source and connect it to the processor
                var audioSource2 = new AudioProcessorSource();
                // The new audio source is connected to the validated audio capture. The capture's
                // fail-safe flag comes from the request's InputFailSafe.
                pipeline.Modules.Add(audioSource2);
                pipeline.Connect(audioCapture, audioSource2);
                pipeline.Connect(audioSource2, processor);

                //configure the audio capture object with the processor properties
                (audioCapture as AudioCapture).Settings.FailSafeAudioEnabled =
                    request.Processor.ProcessorInfo.Settings.InputFailSafe;
                (audioCapture as AudioCapture).Settings.ExpectedAudioSamplingFormat = AudioSamplingFormat.L24;

                // Pending edits are stored as temporary settings; otherwise the modified pipeline
                // is applied to the device.
                if (request.PendingChanges)
                {
                    DeviceContextHelper.Instance.UpdateTempSettings(ctx.Settings);
                    response.Result = new AggregateResult(ResultValue.Success, "SetProcessorsRequest",
                        "Temporary settings update");
                }
                else
                {
                    response.Result = ApplyNewSettings(ctx.Settings, extra, "SetProcessorsRequest");
                }

                // Any failed apply result is returned as 400 with the result in the body.
                if (!response.Result.IsSuccess)
                {
                    Log.InfoFormat(
                        $"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}");
                    return new HttpResult(response, HttpStatusCode.BadRequest)
                    {
                        StatusDescription = "Unable to update the processor in the pipeline."
                    };
                }
            }
            else
            {
                // An unknown processor GUID returns 404; at that point the pipeline has not been
                // modified.
                response.Result = new AggregateResult(ResultValue.InvalidParameters,
                    "SetProcessorsRequest", "Unknown processor GUID");
                Log.InfoFormat(
                    $"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}");
                return new HttpResult(response, HttpStatusCode.NotFound)
                {
                    StatusDescription = "Invalid or missing processor GUID."
                };
            }

            Log.InfoFormat(
                $"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
            return response;
        }

        /// <summary>
        /// Removes a processor, its video and audio sources, and whatever the recursive removal
        /// takes with it. Its ancillary capture is only disconnected. The change is then saved as
        /// pending or applied.
        /// </summary>
        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Delete(DeleteProcessorsRequest request)
        {
            var response = new DeleteProcessorsResponse();
            Log.InfoFormat(
                $"[API] [DELETE {request.ToDeleteUrl()}] - {request.GetType().Name} performed");

            var info = DeviceContextHelper.Instance.GetInformation(0, 0, out _)
                .DeepClone() as Information;

            //VxT2 does not have processor modules, return no action
            if (info!.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder)
            {
                response.Result = new AggregateResult(ResultValue.OperationInvalid, "DeleteProcessorsRequest",
                    "API Not supported on a decoder device.");
                Log.InfoFormat(
                    $"[API] [DELETE {request.ToDeleteUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}"
                );
                // record error and put it into response
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "API Not supported on a decoder device."
                };
            }

            var ctx = new Context();
            var extra = new SettingsExtraData();

            if (request.PendingChanges)
            {
                ctx.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                ctx.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out _)
                    .DeepClone() as Settings;
            }

            var pipeline = ctx.Settings.Pipeline;
            pipeline.UnfreezeFromSerialization();

            // Any module whose ModuleID matches is accepted here; the processor type is not
            // checked.
            var videoMixer = pipeline.Modules.FirstOrDefault(m => m.ModuleID == request.ProcessorGUID);

            if (videoMixer != null)
            {
                // Sources are found by their Out link to this processor and collected into a new
                // list before removal starts. Removing modules changes the pipeline's collections
                // and breaks the links these filters rely on.
                var sources =
                    new List<IModule>(
                        pipeline.Modules.Where(m =>
                            m is VideoProcessorSource &&
                            (m as VideoProcessorSource).Out?.ModuleID == videoMixer.ModuleID));
                var audioSource = pipeline.Modules.FirstOrDefault(m =>
                    m is AudioProcessorSource &&
                    (m as AudioProcessorSource).Out?.ModuleID == videoMixer.ModuleID);

                // The ancillary capture is only disconnected from the processor, never removed,
                // before the processor is torn down.
                var ancCapture = (videoMixer as IInModules).Ins.Find(m => m is AncillaryCapture) as AncillaryCapture;

                if (ancCapture != null)
                {
                    pipeline.Disconnect(ancCapture, videoMixer);
                }

                // The processor goes first, then each collected video source and the audio source
                // are disconnected and removed individually.
                pipeline.DisconnectAndRemoveRecursively(videoMixer);

                foreach (var source in sources.ToList())
                {
                    pipeline.DisconnectAndRemove(source);
                }

                if (audioSource != null)
                {
                    pipeline.DisconnectAndRemove(audioSource);
                }

                // Pending deletes touch only temporary settings; committed deletes go through
                // ApplyNewSettings.
                if (request.PendingChanges)
                {
                    DeviceContextHelper.Instance.UpdateTempSettings(ctx.Settings);
                    response.Result = new AggregateResult(ResultValue.Success,
                        "DeleteProcessorsRequest", "Temporary settings update");
                }
                else
                {
                    response.Result = ApplyNewSettings(ctx.Settings,
                        extra,
                        "DeleteProcessorsRequest");
                }

                // Only Fail_Unknown is mapped to 403. Any other failed result continues to the
                // final return with the default status and the result in the body.
                if (response.Result.Value == ResultValue.Fail_Unknown)
                {
                    Log.InfoFormat(
                        $"[API] [DELETE {request.ToDeleteUrl()}] -  {response.GetType().Name}: {HttpStatusCode.Forbidden}, Description : {response.Result.Value}, Could not perform the delete operation."
                    );
                    return new HttpResult(response, HttpStatusCode.Forbidden)
                    {
                        StatusDescription = "Could not perform the delete operation."
                    };
                }
            }
            else
            {
                // An unknown GUID is rejected before any module is disconnected.
                response.Result = new AggregateResult(ResultValue.InvalidParameters,
                    "DeleteProcessorsRequest", "Unknown processor GUID");
                Log.InfoFormat(
                    $"[API] [DELETE {request.ToDeleteUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}"
                );
                return new HttpResult(response, HttpStatusCode.NotFound)
                {
                    StatusDescription = "Invalid or missing processor GUID."
                };
            }

            Log.InfoFormat(
                $"[API] [DELETE {request.ToDeleteUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}"
            );
            return response;
        }

        #region Helper Functions

        /// <summary>
        /// Sends the given settings to the remote device under the session's user name and the
        /// caller's IP. It returns the device's result and caches any settings data the device
        /// returns. If initialisation is not done it returns ResourceUnavailable without contacting
        /// the device. Exceptions are logged and rethrown.
        /// </summary>
        public AggregateResult ApplyNewSettings(Settings settings, SettingsExtraData extraData,
            string nameOfClass)
        {
            AggregateResult result = null;
            try
            {
                // The remote device is used only after this returns true; otherwise the caller
                // gets ResourceUnavailable tagged with nameOfClass.
                if (WebServiceUtils.EnsureInitDone())
                {
                    var authSession = this.SessionAs<AuthUserSession>();
                    var operationResult = WebServiceUtils.RemoteDevice.SetSettings
                    (settings,
                        extraData,
                        authSession.UserName,
                        Request.RemoteIp);
                    // Item1 of the returned tuple is the operation result passed back to the
                    // handler.
                    result = operationResult.Item1;
                    if (operationResult.Item2 != null)
                    {
                        // Item2, when present, updates the shared settings cache so later reads by
                        // mark see the applied state.
                        DeviceContextHelper.Instance.UpdateSettingsData(operationResult.Item2);
                    }
                }
                else
                {
                    Log.Error("EnsureInitDone() failed while handling " + nameOfClass + ".");
                    result = new AggregateResult(ResultValue.ResourceUnavailable, nameOfClass);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Exception occurred in " + nameOfClass + " handling", ex);
                Log.Error(ex.StackTrace);
                // A bare throw keeps the original stack trace after both log lines are written.
                throw;
            }

            return result;
        }

        /// <summary>
        /// First makes the processor's video source count equal to the selected layout's item
        /// count. It drops sources from the end or adds sources on ports where a video signal is
        /// present. It then positions every source from the layout. It does nothing when no layout
        /// is found.
        /// </summary>
        private void UpdateVideoProcessorSourcesToSelectedLayout(List<int> videoPortIndexArray,
            ProcessorLayout layout,
            Pipeline currentPipeline, AVProcessor processorModule)
        {
            //get the video source list that is currently connected to the processor
            var currentConnectedVideoSources =
                new List<IModule>(processorModule.Ins.Where(m => m is VideoProcessorSource));

            //get the matching static conf list by aspect ratio
            var selectedLayout = GetProcessorLayout(layout, processorModule);

            // A null layout, when the layout file is missing or no layout fits, leaves the
            // sources' regions and z-order exactly as they were.
            if (selectedLayout == null)
            {
                return;
            }

            //let's get the layout index count
            if (selectedLayout.Items.Count < currentConnectedVideoSources.Count)
            {
                //remove _lastIndex - _layout.Items.Count modules
                for (var i = currentConnectedVideoSources.Count - 1;
                     i >= selectedLayout.Items.Count;
                     i--)
                {
                    // Surplus sources are taken off the end of the connected list, from the last
                    // index down to the layout's item count.
                    currentPipeline.Modules.Remove(currentConnectedVideoSources[i]);
                }
            }
            else
            {
                // Device information is read here only to find inputs that currently carry a video
                // signal.
                var information = DeviceContextHelper.Instance.GetInformation(0, 0, out _)
                    .DeepClone() as Information;

                for (var i = currentConnectedVideoSources.Count; i < selectedLayout.Items.Count; i++)
                {
                    // Without any existing source the search starts from a port index of 0, so
                    // scanning begins at port 1.
                    var capturePortIndex = 0;

                    if (currentConnectedVideoSources.Count > 0)
                    {
                        //die if no video...
                        var source =
                            currentConnectedVideoSources[currentConnectedVideoSources.Count - 1] as
                                VideoProcessorSource;
                        var port = source!.In as VideoCapture;
                        // Subtracting 1 makes the scan below start at the last source's own port.
                        // For example, last port 2 with InputCount 4 scans 2, 3, 0, 1.
                        capturePortIndex = port!.PortIndex - 1;
                    }

                    //look for video port index first
                    if (information?.InputsInformation != null)
                    {
                        // The modulo wraps the search around the device's inputs, so each port is
                        // tested at most once per added source.
                        var startIndex = (capturePortIndex + 1) % information.InputCount;
                        var nextIndex = startIndex;

                        do
                        {
                            // The first port with IsVideoSignalPresent wins. If none has a signal,
                            // capturePortIndex keeps its starting value, for example 1 when the
                            // last source was on port 2.
                            if (information?.InputsInformation?[nextIndex].IsVideoSignalPresent ?? false)
                            {
                                capturePortIndex = nextIndex;
                                break;
                            }

                            nextIndex = (nextIndex + 1) % information.InputCount;
                        } while (nextIndex != startIndex);
                    }

                    // AddVideoSource does nothing when no VideoCapture exists on the chosen port,
                    // so the source count can end up below the layout's item count.
                    AddVideoSource(capturePortIndex, processorModule, currentPipeline);
                }
            }

            //now that we have enough object, let's align the display rectangle
            UpdateProcessorSourcePositions(selectedLayout, currentPipeline, processorModule);
        }

        /// <summary>
        /// Adds one VideoProcessorSource between the capture on the given port and the processor,
        /// and sets its SynchronizationGroupID to that port number. No module is added when the
        /// port has no VideoCapture.
        /// </summary>
        public void AddVideoSource(int capturePortIndex, IModule processorModule, Pipeline currentPipeline)
        {
            var videoCapture = currentPipeline.Modules.FirstOrDefault(m => m is VideoCapture &&
                                                                           (m as VideoCapture).PortIndex ==
                                                                           capturePortIndex) as VideoCapture;

            if (videoCapture != null)
            {
                var videoSource = new VideoProcessorSource();
                videoSource.Settings.SynchronizationGroupID = capturePortIndex;

                currentPipeline.Modules.Add(videoSource);
                currentPipeline.Connect(videoCapture, videoSource);
                currentPipeline.Connect(videoSource, processorModule);
            }
        }

        /// <summary>
        /// Applies layout item i to the i-th connected video source, in Ins order. It sets the
        /// destination and clipping regions in frame pixels and the z-order. A single source is
        /// instead made full-frame by clearing both regions.
        /// </summary>
        private void UpdateProcessorSourcePositions(ProcessorSourceLayout layout, Pipeline currentPipeline,
            AVProcessor processorModule)
        {
            //get the video source list that is currently connected to the processor
            var currentConnectedSources =
                new List<IModule>(processorModule.Ins.Where(m => m is VideoProcessorSource));

            // With exactly one source, the layout rectangle is not used for the region, which
            // becomes null to mean full frame.
            var isSimpleMode = currentConnectedSources.Count == 1;

            //now that we have enough object, let's align the display rectangle
            if (layout != null)
            {
                for (var i = 0; i < currentConnectedSources.Count; i++)
                {
                    var source = currentConnectedSources[i] as VideoProcessorSource;

                    // Item i is paired with source i by index, so the layout must have at least as
                    // many items as there are sources.
                    var leftTopReference = ScaleLayoutRectangleToFrameSize(
                        layout.Items[i].Bounds,
                        layout.WorkSurfaceSize, processorModule);

                    var surfaceSize = leftTopReference.GetSize();

                    // Only the layout with this ID forces ScaleToFitAllContent on its sources. The
                    // scaling type of other layouts is left alone.
                    if (layout.LayoutID.Equals("2:HorizontalPortraitSources"))
                    {
                        source.Settings.ScalingType = ScalingType.ScaleToFitAllContent;
                    }

                    //1 to 1 mode default , don't change custom parameters
                    if (source!.Settings.DestinationRegion == null)
                    {
                        // A null region is replaced by an empty rectangle before the multi-source
                        // branch writes its coordinates into it.
                        source.Settings.DestinationRegion = new Rectangle();
                    }

                    // for single layout, set layout to full-screen.
                    if (isSimpleMode)
                    {
                        source.Settings.DestinationRegion = null;
                        source.Settings.DestinationClippingRegion = null;
                    }
                    else
                    {
                        // Left and top come from the scaled item, and right and bottom are rebuilt
                        // from the scaled size. The clipping region is then set from a DeepClone
                        // of this rectangle.
                        source.Settings.DestinationRegion.Left = leftTopReference.Left;
                        source.Settings.DestinationRegion.Top = leftTopReference.Top;
                        source.Settings.DestinationRegion.Right =
                            leftTopReference.Left + surfaceSize.Width;
                        source.Settings.DestinationRegion.Bottom =
                            leftTopReference.Top + surfaceSize.Height;
                        source.Settings.DestinationClippingRegion =
                            source.Settings.DestinationRegion.DeepClone() as Rectangle;
                    }

                    // Z-order always comes from the layout item, including in single-source mode.
                    source.Settings.ZOrder = layout.Items[i].ZOrder;
                }
            }
        }

        /// <summary>
        /// Maps a rectangle from layout-surface coordinates to the processor's frame size, scaling
        /// each edge and truncating toward zero. For example, a 1920×1080 surface and a 1280×720
        /// frame give a ratio of 0.667, so Left 960 becomes 640.
        /// </summary>
        private Rectangle ScaleLayoutRectangleToFrameSize(Rectangle layoutRectangle, Size layoutSurfaceSize,
            AVProcessor processorModule)
        {
            var wRatio = (double)processorModule.Settings.FrameSize.Width / layoutSurfaceSize.Width;
            var hRatio = (double)processorModule.Settings.FrameSize.Height / layoutSurfaceSize.Height;

            return new Rectangle
            {
                Left = (int)(layoutRectangle.Left * wRatio),
                Top = (int)(layoutRectangle.Top * hRatio),
                Right = (int)(layoutRectangle.Right * wRatio),
                Bottom = (int)(layoutRectangle.Bottom * hRatio)
            };
        }

        /***
         * Get the processor layout item
         *
         */
        private ProcessorSourceLayout GetProcessorLayout(ProcessorLayout? layout, AVProcessor processorModule)
        {
            // The layout file is LayoutList.xml under wwwroot/edge at the mapped install path. If
            // the file is absent the method returns null, and callers skip layout changes.
            var sv2Path = DevicePaths.Map("/usr/local/QUALETRO/CommandCenter");
            var wwwRootPath = "wwwroot";
            var edgePath = "edge";

            var layoutFilePath = Path.Combine(sv2Path, wwwRootPath, edgePath,
                "LayoutList.xml");

            var staticLayoutList = new List<ProcessorSourceLayoutList>();

            if (File.Exists(layoutFilePath))
            {
                try
                {
                    // Read and XML deserialization errors are caught and ignored, so a damaged
                    // file leaves the static layout list empty.
                    using (var fs = new FileStream(layoutFilePath, FileMode.Open, FileAccess.Read))
                    {
                        try
                        {
                            using (var reader = XmlReader.Create(fs))
                            {
                                // The file's root is deserialized as an array of layout lists,
                                // each with an aspect-ratio range and its own layouts.
                                var processorSourceLayoutListSerializer =
                                    new XmlSerializer(typeof(ProcessorSourceLayoutList[]));
                                var processorSourceLayoutList =
                                    processorSourceLayoutListSerializer.Deserialize(reader) as
                                        ProcessorSourceLayoutList[];
                                staticLayoutList.AddRange(processorSourceLayoutList);
                            }
                        }
                        catch (XmlException)
                        {
                        }
                        catch (InvalidOperationException)
                        {
                        }
                    }
                }
                catch (Exception)
                {
                }

                //gets best static aspect ratio layout list to use
                var bestMatchedLayout = FindBestMatchLayoutList(staticLayoutList, processorModule);

                //let's find the correct layout by input count and by role
                return FindMatchingLayout(bestMatchedLayout.Layouts, processorModule, layout);
            }

            return null;
        }

        /// <summary>
        /// Picks the layout list for the processor's aspect ratio. A list whose range contains the
        /// ratio has distance 0, and a later list that also contains the ratio replaces an earlier
        /// one. Otherwise the list with the smallest gap to its range wins. For example, a ratio of
        /// 1.778 is 0.278 from a list covering 1.2–1.5 and 0.122 from a list covering 1.9–2.5, so
        /// the second is chosen. Returns null for a null processor or an empty list.
        /// </summary>
        private ProcessorSourceLayoutList FindBestMatchLayoutList(List<ProcessorSourceLayoutList> staticList,
            AVProcessor processorModule)
        {
            if (processorModule == null)
            {
                return null;
            }

            ProcessorSourceLayoutList bestMatchLayoutList = null;
            double minAspectRatioDiff = double.MaxValue;
            // The ratio is frame width divided by frame height, for example 1920/1080 = 1.778.
            var processorApectRatio = (double)processorModule.Settings.FrameSize.Width /
                                      processorModule.Settings.FrameSize.Height;

            foreach (var layoutList in staticList)
            {
                if (processorApectRatio >= layoutList.MinimumAspectRatio &&
                    processorApectRatio <= layoutList.MaximumAspectRatio)
                {
                    minAspectRatioDiff = 0;
                    bestMatchLayoutList = layoutList;
                }
                else if (processorApectRatio < layoutList.MinimumAspectRatio)
                {
                    var ar = layoutList.MinimumAspectRatio - processorApectRatio;
                    // The strict comparison keeps the earlier list when two lists are the same
                    // distance away, and an out-of-range list never replaces a zero-distance
                    // match.
                    if (minAspectRatioDiff > ar)
                    {
                        minAspectRatioDiff = ar;
                        bestMatchLayoutList = layoutList;
                    }
                }
                else
                {
                    var ar = processorApectRatio - layoutList.MaximumAspectRatio;
                    if (minAspectRatioDiff > ar)
                    {
                        minAspectRatioDiff = ar;
                        bestMatchLayoutList = layoutList;
                    }
                }
            }

            return bestMatchLayoutList;
        }

        /// <summary>
        /// Returns the first layout whose item count equals the processor's current video source
        /// count. Single-item layouts match at once. Multi-item layouts match when every item's
        /// scaled rectangle equals some source's DestinationRegion. A four-item layout also matches
        /// when QuadView is requested. Returns null otherwise.
        /// </summary>
        private ProcessorSourceLayout FindMatchingLayout(List<ProcessorSourceLayout> layouts,
            AVProcessor processorModule, ProcessorLayout? layout)
        {
            var currentConnectedVideoSources =
                new List<IModule>(processorModule.Ins.Where(m => m is VideoProcessorSource));

            foreach (var l in layouts)
            {
                if (l.Items.Count == currentConnectedVideoSources.Count)
                {
                    if (l.Items.Count == 1)
                    {
                        return l;
                    }

                    // The set holds distinct source IDs whose region equals at least one scaled
                    // item rectangle. It must reach the item count for the layout to match on
                    // positions.
                    var roleMatchingSet = new HashSet<Guid>();
                    foreach (var item in l.Items)
                    {
                        var leftTopReference =
                            ScaleLayoutRectangleToFrameSize(item.Bounds,
                                l.WorkSurfaceSize,
                                processorModule);
                        foreach (var m in currentConnectedVideoSources)
                        {
                            var source = m as VideoProcessorSource;
                            if (leftTopReference == source!.Settings.DestinationRegion)
                            {
                                if (!roleMatchingSet.Contains(source.ModuleID))
                                {
                                    roleMatchingSet.Add(source.ModuleID);
                                }
                            }
                        }
                    }

                    if (roleMatchingSet.Count == l.Items.Count)
                    {
                        return l;
                    }
                    else if (l.Items.Count == 4 && layout == ProcessorLayout.QuadView)
                    {
                        return l;
                    }
                    else
                    {
                        continue;
                    }
                }
                else
                {
                    continue;
                }
            }

            return null;
        }

        /// <summary>
        /// Moves the processor's ancillary input to the given port. It acts only when the processor
        /// already has an ancillary capture on a different port. An existing AncillaryCapture on
        /// the target port is reused, or a new one is created and added. The old capture is only
        /// disconnected and stays in the module list.
        /// </summary>
        private void SwitchAncillaryCaptureIndex(AVProcessor processor, int index, Pipeline pipeline)
        {
            var ancillaryCapture = pipeline.Modules.FirstOrDefault(m =>
                m is AncillaryCapture && (m as AncillaryCapture).PortIndex == index) as AncillaryCapture;

            var ancillaryProcessorCapture =
                (processor as IInModules).Ins.Find(m => m is AncillaryCapture) as AncillaryCapture;

            if (ancillaryProcessorCapture != null)
            {
                if (ancillaryProcessorCapture.PortIndex != index)
                {
                    pipeline.Disconnect(ancillaryProcessorCapture, processor);

                    // When no ancillary capture exists on the target port, a new one is created
                    // with that PortIndex and added to the pipeline before it is connected.
                    if (ancillaryCapture == null)
                    {
                        ancillaryCapture = new AncillaryCapture();
                        ancillaryCapture.PortIndex = index;
                        pipeline.Modules.Add(ancillaryCapture);
                    }

                    pipeline.Connect(ancillaryCapture, processor);
                }
            }
        }

        #endregion
    }
}
