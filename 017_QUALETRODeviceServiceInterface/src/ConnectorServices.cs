/*
 * Serves the REST endpoints for a device's physical connectors. GET handlers read cached device
 * information and settings from DeviceContextHelper.Instance and turn them into connector lists
 * with hypermedia links. PUT handlers validate a request, edit a settings copy or the pending
 * temporary settings, and either store the result as temporary settings or push it to the device
 * through ApplyNewSettings. The PendingChanges flag on each request chooses between those two
 * paths. The analog audio PUT handlers also call private mute, gain and volume handlers that talk
 * to the remote device directly and refresh the cached dynamic settings. Helper methods walk
 * module connections upstream and downstream, map output modes onto the active frame-rate family,
 * and rebuild the network receiver that feeds an SDI output.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using log4net;
using ServiceStack;
using ServiceStack.Host;
using System.Text.RegularExpressions;
using QUALETRO.Types;
using QUALETRO.Types.Decoder;
using Context = QUALETRO.Types.Context;
using Solnerel.WebServiceHost.Utils;
using QUALETRO.WebServiceModel;
using QUALETRO.Device.Remoting.Utils;
using Utilities.Device;
using QUALETRO.Device.Remoting.Types;
using static QUALETRO.Types.Decoder.LocalVideoOutHelper;
using static QUALETRO.Types.Decoder.NetReceiverHelper;

namespace QUALETRO.Device.ServiceInterface
{
    /// <summary>
    /// ServiceStack's ClientCanSwapTemplates lets a client choose the HTML view or template through
    /// the request, overriding the DefaultView attributes placed on the individual handlers below.
    /// </summary>
    [ClientCanSwapTemplates]
    public class ConnectorServices : Service
    {
        #region GET

        /// <summary>
        /// Retrieve the hyper link for each connectors.
        /// </summary>
        /// <param name="request">Embedded web service request.</param>
        /// <returns>Web service response.</returns>
        [DefaultView("ConnectorResponse")]
        public object Get(GetConnectorsRequest request)
        {
            // Every handler logs the request URL on entry and logs the HTTP status and result on
            // exit in the same bracketed format, so both lines of one call can be matched in the
            // log.
            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] - {request.GetType().Name} performed");

            // The response's Links and per-type index lists start empty; the loops below fill them
            // in connector order.
            var response = new GetConnectorsResponse();
            // Only Info is filled on this context; settings are not needed because this listing
            // depends on hardware information alone.
            var context = new Context();

            // The fixed input and output collection links come first. Links therefore end up
            // ordered as input, output, each input port, each output port, and finally parent.
            response.Links.Add(new RestResourceLink
            {
                Rel = "input",
                Href = "/api/" + request.Version + "/connectors/input",
            });

            response.Links.Add(new RestResourceLink
            {
                Rel = "output",
                Href = "/api/" + request.Version + "/connectors/output",
            });

            // Get information
            context.Info = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out var infoMark);

            // Input connectors
            for (int i = 0; i < context.Info.InputCount; i++)
            {
                // Inputs are read by position from 0 up to InputCount, so InputCount must not
                // exceed the length of InputsInformation. Types without a case add nothing. For
                // example, an SDI input with PortIndex 1 adds 1 to SdiInputIndex and a link ending
                // in /connectors/input/sdi/1.
                switch (context.Info.InputsInformation[i].Type)
                {
                    // Each case records the port number in the list for its type and adds a
                    // matching per-port link with rel "connectors".
                    case ConnectorsType.Sdi:
                        response.SdiInputIndex.Add(context.Info.InputsInformation[i].PortIndex);
                        response.Links.Add(new RestResourceLink
                        {
                            Rel = "connectors",
                            Href = "/api/" + request.Version + "/connectors/input/sdi/" + context.Info.InputsInformation[i].PortIndex
                        });
                        break;
                    case ConnectorsType.Genlock:
                        response.GenlockInputIndex.Add(context.Info.InputsInformation[i].PortIndex);
                        response.Links.Add(new RestResourceLink
                        {
                            Rel = "connectors",
                            Href = "/api/" + request.Version + "/connectors/input/genlock/" + context.Info.InputsInformation[i].PortIndex
                        });
                        break;
                    case ConnectorsType.AnalogAudio:
                        response.AnalogAudioInputIndex.Add(context.Info.InputsInformation[i].PortIndex);
                        response.Links.Add(new RestResourceLink
                        {
                            Rel = "connectors",
                            Href = "/api/" + request.Version + "/connectors/input/analogAudio/" + context.Info.InputsInformation[i].PortIndex
                        });
                        break;
                }
            }
            // Output connectors
            foreach (var outputInformation in context.Info.OutputsInformation)
            {
                // Outputs are read with foreach over the whole list rather than by OutputCount.
                // DisplayPort is handled only on the output side, so it has a case here but not in
                // the input switch.
                switch (outputInformation.Type)
                {
                    case ConnectorsType.Sdi:
                        response.SdiOutputIndex.Add(outputInformation.PortIndex);
                        response.Links.Add(new RestResourceLink
                        {
                            Rel = "connectors",
                            Href = "/api/" + request.Version + "/connectors/output/sdi/" + outputInformation.PortIndex
                        });
                        break;
                    case ConnectorsType.Genlock:
                        response.GenlockOutputIndex.Add(outputInformation.PortIndex);
                        response.Links.Add(new RestResourceLink
                        {
                            Rel = "connectors",
                            Href = "/api/" + request.Version + "/connectors/output/genlock/" + outputInformation.PortIndex
                        });
                        break;
                    case ConnectorsType.AnalogAudio:
                        response.AnalogAudioOutputIndex.Add(outputInformation.PortIndex);
                        response.Links.Add(new RestResourceLink
                        {
                            Rel = "connectors",
                            Href = "/api/" + request.Version + "/connectors/output/analogAudio/" + outputInformation.PortIndex
                        });
                        break;
                    case ConnectorsType.DisplayPort:
                        response.DisplayPortOutputIndex.Add(outputInformation.PortIndex);
                        response.Links.Add(new RestResourceLink
                        {
                            Rel = "connectors",
                            Href = "/api/" + request.Version + "/connectors/output/displayPort/" + outputInformation.PortIndex
                        });
                        break;
                }
            }
            // The parent link points at the API version root and is added after all per-port
            // links.
            response.Links.Add(new RestResourceLink
            {
                Rel = "parent",
                Href = "/api/" + request.Version,
            });

            // The listing always reports success, because building it cannot fail on a missing
            // port; an empty device simply yields empty index lists.
            response.Result = new AggregateResult(ResultValue.Success, nameof(GetConnectorsResponse));

            // The exit log reports 200 together with the result value; this handler has no other
            // status to report.
            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
            return response;
        }

        /// <summary>
        /// Retrieve the hyper link for each input connector.
        /// </summary>
        /// <param name="request">Embedded web service request.</param>
        /// <returns>Web service response.</returns>
        public object Get(GetInputConnectorsRequest request)
        {
            // Same entry log as the combined listing, keyed by the request type name.
            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] - {request.GetType().Name} performed");
            
            // Only the input index lists and links of this response type are filled.
            var response = new GetInputConnectorsResponse();
            var context = new Context();

            // Get information
            context.Info = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out var infoMark);

            // Input connectors
            foreach (var inputInformation in context.Info.InputsInformation)
            {
                // Same per-type mapping as the input half of the combined listing, but iterated
                // with foreach over the whole InputsInformation list.
                switch (inputInformation.Type)
                {
                    case ConnectorsType.Sdi:
                        response.SdiInputIndex.Add(inputInformation.PortIndex);
                        response.Links.Add(new RestResourceLink
                        {
                            Rel = "connectors",
                            Href = "/api/" + request.Version + "/connectors/input/sdi/" + inputInformation.PortIndex
                        });
                        break;
                    case ConnectorsType.Genlock:
                        response.GenlockInputIndex.Add(inputInformation.PortIndex);
                        response.Links.Add(new RestResourceLink
                        {
                            Rel = "connectors",
                            Href = "/api/" + request.Version + "/connectors/input/genlock/" + inputInformation.PortIndex
                        });
                        break;
                    case ConnectorsType.AnalogAudio:
                        response.AnalogAudioInputIndex.Add(inputInformation.PortIndex);
                        response.Links.Add(new RestResourceLink
                        {
                            Rel = "connectors",
                            Href = "/api/" + request.Version + "/connectors/input/analogAudio/" + inputInformation.PortIndex
                        });
                        break;
                }
            }
            // On the 10-bit encoder subsystem with a nonzero PinIndex, a genlock input at port 0
            // is reported in addition to whatever InputsInformation lists. The genlock GET and PUT
            // handlers test the same condition.
            if (context.Info.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder10Bit && context.Info.PinIndex != 0)
            {
                // The added entry uses the fixed port 0 for both the index list and the link,
                // ending in /connectors/input/genlock/0.
                response.GenlockInputIndex.Add(0);
                response.Links.Add(new RestResourceLink
                {
                    Rel = "connectors",
                    Href = "/api/" + request.Version + "/connectors/input/genlock/" + 0
                });
            }
            // The parent of the input collection is the connectors collection, one level up.
            response.Links.Add(new RestResourceLink
            {
                Rel = "parent",
                Href = "/api/" + request.Version + "/connectors",
            });

            // The result is labelled with the combined listing's response name, and is always a
            // success.
            response.Result = new AggregateResult(ResultValue.Success, nameof(GetConnectorsResponse));

            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
            return response;
        }

        /// <summary>
        /// Retrieve the hyper link for each output connector.
        /// </summary>
        /// <param name="request">Embedded web service request.</param>
        /// <returns>Web service response.</returns>
        public object Get(GetOutputConnectorsRequest request)
        {
            // Entry log for the output-only listing.
            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] - {request.GetType().Name} performed");

            // Only the output index lists and links of this response type are filled.
            var response = new GetOutputConnectorsResponse();
            var context = new Context();

            // Get information
            context.Info = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out var infoMark);

            // Output connectors
            foreach (var outputInformation in context.Info.OutputsInformation)
            {
                // Same per-type mapping as the output half of the combined listing, covering SDI,
                // genlock, analog audio and DisplayPort.
                switch (outputInformation.Type)
                {
                    case ConnectorsType.Sdi:
                        response.SdiOutputIndex.Add(outputInformation.PortIndex);
                        response.Links.Add(new RestResourceLink
                        {
                            Rel = "connectors",
                            Href = "/api/" + request.Version + "/connectors/output/sdi/" + outputInformation.PortIndex
                        });
                        break;
                    case ConnectorsType.Genlock:
                        response.GenlockOutputIndex.Add(outputInformation.PortIndex);
                        response.Links.Add(new RestResourceLink
                        {
                            Rel = "connectors",
                            Href = "/api/" + request.Version + "/connectors/output/genlock/" + outputInformation.PortIndex
                        });
                        break;
                    case ConnectorsType.AnalogAudio:
                        response.AnalogAudioOutputIndex.Add(outputInformation.PortIndex);
                        response.Links.Add(new RestResourceLink
                        {
                            Rel = "connectors",
                            Href = "/api/" + request.Version + "/connectors/output/analogAudio/" + outputInformation.PortIndex
                        });
                        break;
                    case ConnectorsType.DisplayPort:
                        response.DisplayPortOutputIndex.Add(outputInformation.PortIndex);
                        response.Links.Add(new RestResourceLink
                        {
                            Rel = "connectors",
                            Href = "/api/" + request.Version + "/connectors/output/displayPort/" + outputInformation.PortIndex
                        });
                        break;
                }
            }
            // The parent link here points at the API version root.
            response.Links.Add(new RestResourceLink
            {
                Rel = "parent",
                Href = "/api/" + request.Version,
            });

            // Always a success; a device with no outputs returns empty lists.
            response.Result = new AggregateResult(ResultValue.Success, nameof(GetConnectorsResponse));

            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
            return response;
        }

        /// <summary>
        /// Retrieve genlock input connectors.
        /// </summary>
        /// <param name="request">Embedded web service request.</param>
        /// <returns>Web service response.</returns>
        [DefaultView("GenlockConnectorResponse")]
        public object Get(GetGenlockInputConnectorsRequest request)
        {
            // Entry log; PortIndex -1 on this request means the collection form was requested
            // rather than a single port.
            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] - {request.GetType().Name} performed");

            // GenlockInputSettings stays null unless a genlock input is found or the 10-bit
            // encoder case below applies.
            var response = new GetGenlockInputConnectorsResponse();
            var context = new Context();

            // Get information
            context.Info = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out var infoMark);
            // Get context
            context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.InfoMark, out var settingsMark);

            var index = 0;
            // The loop walks inputs by position up to InputCount.
            for (var i = 0; i < context.Info.InputCount; ++i, ++index)
            {
                if (context.Info.InputsInformation[i].Type == ConnectorsType.Genlock)
                {
                    // Each genlock input overwrites GenlockInputSettings, so when several exist
                    // the last one in InputsInformation wins. The frame-rate family and the lock
                    // and external flags come from the shared settings, not from the port; only
                    // PortIndex is port-specific.
                    response.GenlockInputSettings = new GenlockInputInformation
                    {
                        FramerateFamily = context.Settings.Pipeline.FramerateFamily,
                        IsLocked = context.Settings.GenlockSettings.IsLocked,
                        UseExternal = context.Settings.GenlockSettings.UseExternal,
                        PortIndex = context.Info.InputsInformation[i].PortIndex
                    };
                }
            }
            // This runs after the loop, so on the 10-bit encoder with a nonzero PinIndex it
            // replaces anything the loop found with a port-0 entry built from the same settings
            // fields.
            if (context.Info.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder10Bit && context.Info.PinIndex != 0)
            {
                response.GenlockInputSettings = new GenlockInputInformation()
                {
                    FramerateFamily = context.Settings.Pipeline.FramerateFamily,
                    IsLocked = context.Settings.GenlockSettings.IsLocked,
                    UseExternal = context.Settings.GenlockSettings.UseExternal,
                    PortIndex = 0
                };
            }
            // The parent link is added only in the collection form (PortIndex -1).
            if (request.PortIndex == -1)
            {
                response.Links.Add(new RestResourceLink
                {
                    Rel = "parent",
                    Href = "/api/" + request.Version + "/connectors",
                });
            }

            // A 404 is returned only when a specific port was asked for and no genlock input was
            // found at all. The requested PortIndex is not compared with the found port, and in
            // the collection form a null GenlockInputSettings still yields success.
            if (response.GenlockInputSettings == null && request.PortIndex != -1)
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, nameof(GetGenlockInputConnectorsResponse), "Invalid or missing connectorID.");

                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", isErrorMessage: true);
                // HttpResult wraps the response body so the client gets both the failure result
                // and the 404 status with a description.
                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing connectorID." };
            }

            // Success path: the response carries the genlock settings and, in the collection form,
            // the parent link.
            response.Result = new AggregateResult(ResultValue.Success, nameof(GetGenlockInputConnectorsResponse));

            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
            return response;
        }

        /// <summary>
        /// Retrieve genlock output connectors.
        /// </summary>
        /// <param name="request">Embedded web service request.</param>
        /// <returns>Web service response.</returns>
        [DefaultView("GenlockConnectorResponse")]
        public object Get(GetGenlockOutputConnectorsRequest request)
        {
            // Entry log for the genlock output query.
            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] - {request.GetType().Name} performed");

            // GenlockOutputInformation stays null unless a genlock output exists.
            var response = new GetGenlockOutputConnectorsResponse();
            var context = new Context();

            // Get information
            context.Info = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out var infoMark);
            // Get context
            context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.InfoMark, out var settingsMark);

            var index = 0;
            // Outputs are walked by position up to OutputCount.
            for (var i = 0; i < context.Info.OutputCount; ++i, ++index)
            {
                if (context.Info.OutputsInformation[i].Type == ConnectorsType.Genlock)
                {
                    // DeepClone keeps the response from sharing the cached information object. The
                    // "as" cast yields null if the stored entry is not a GenlockOutputInformation.
                    // When several genlock outputs exist, the last one wins.
                    response.GenlockOutputInformation = context.Info.OutputsInformation[i].DeepClone() as GenlockOutputInformation;
                }
            }
            // As with the input variant, the parent link appears only when PortIndex is -1.
            if (request.PortIndex == -1)
            {
                response.Links.Add(new RestResourceLink
                {
                    Rel = "parent",
                    Href = "/api/" + request.Version + "/connectors",
                });
            }

            // The 404 applies only to a specific-port request that found no genlock output; the
            // port number itself is not matched.
            if (response.GenlockOutputInformation == null && request.PortIndex != -1)
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, nameof(GetGenlockOutputConnectorsResponse), "Invalid or missing connectorID.");

                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", isErrorMessage: true);
                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing connectorID." };
            }

            // Success with whatever genlock output information was found.
            response.Result = new AggregateResult(ResultValue.Success, nameof(GetGenlockOutputConnectorsResponse));

            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
            return response;
        }

        /// <summary>
        /// Retrieve SDI input(s).
        /// </summary>
        /// <param name="request">Embedded web service request.</param>
        /// <returns>Web service response.</returns>
        [DefaultView("SdiConnectorResponse")]
        public object Get(GetSdiInputsRequest request)
        {
            // Entry log; this handler builds full SDI input connector objects rather than bare
            // indexes.
            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] - {request.GetType().Name} performed");

            var response = new GetSdiInputConnectorsResponse();
            var context = new Context();

            // Get information
            context.Info = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out var infoMark);

            // PendingChanges reads the not-yet-applied temporary settings, so a client can preview
            // edits. Otherwise the cached settings are deep-cloned before use.
            if (request.PendingChanges)
            {
                context.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out var settingsMark).DeepClone() as Settings;
            }

            var index = 0;
            // Inputs are walked by position; the position i is also the key used for the friendly
            // name lookup below.
            for (int i = 0; i < context.Info.InputCount; ++i, ++index)
            {
                // Only SDI inputs become connectors; other types are skipped without a link.
                if (context.Info.InputsInformation[i].Type == ConnectorsType.Sdi)
                {
                    var newConnector = new SdiInputConnectors();
                    newConnector.Direction = ConnectorsDirection.Input;
                    newConnector.Type = context.Info.InputsInformation[i].Type;
                    newConnector.PortIndex = context.Info.InputsInformation[i].PortIndex;
                    // The input information is deep-cloned because the EnableRawCapture and
                    // EnablePreviews flags are written into it below and must not alter the cached
                    // copy.
                    newConnector.InputInfo = context.Info.InputsInformation[i].DeepClone() as SdiInputInformation;
                    // The friendly name is looked up by the input's position i in the list, with
                    // true selecting the input-side identifiers.
                    newConnector.FriendlyName = context.Settings.ConnectorIdentifiers.GetIdentifierForPort(i, true);
                    // Raw capture reflects the PCM mode of the AudioCapture module whose PortIndex
                    // equals the connector's port. When no such module exists, the
                    // null-conditional chain falls back to false.
                    AudioCapture audioCapture = context.Settings.Pipeline.Modules.FirstOrDefault(m => (m as AudioCapture)?.PortIndex == newConnector.PortIndex) as AudioCapture;
                    newConnector.InputInfo.EnableRawCapture = audioCapture?.Settings.EnablePCMMode ?? false;
                    // Previews mirror the periodic-snapshot flag of the VideoCapture module on the
                    // same port, again false when the module is missing.
                    VideoCapture videoCapture = context.Settings.Pipeline.Modules.FirstOrDefault(m => (m as VideoCapture)?.PortIndex == newConnector.PortIndex) as VideoCapture;
                    newConnector.InputInfo.EnablePreviews = videoCapture?.Settings.EnablePeriodicSnapshot ?? false;
                    if (newConnector.InputInfo.EnablePreviews)
                    {
                        // The preview URL is built from the port number. For example, port 2 gives
                        // /files/previews/FullSizeSnapshot2.png. It is set only when previews are
                        // enabled, so otherwise it keeps its default.
                        newConnector.InputInfo.PreviewURL = $"/files/previews/FullSizeSnapshot{newConnector.PortIndex}.png";
                    }
                    // The collection form (-1) adds every SDI input, each with a per-port link. A
                    // specific PortIndex adds only the matching input and gives it a parent link
                    // to the SDI input collection.
                    if (request.PortIndex == -1)
                    {
                        response.Connectors.Add(newConnector);
                        response.Links.Add(new RestResourceLink
                        {
                            Rel = "connectors",
                            Href = "/api/" + request.Version + "/connectors/sdi/input/" + newConnector.PortIndex
                        });
                    }
                    else if (newConnector.PortIndex == request.PortIndex)
                    {
                        response.Connectors.Add(newConnector);
                        response.Links.Add(new RestResourceLink
                        {
                            Rel = "parent",
                            Href = "/api/" + request.Version + "/connectors/sdi/input",
                        });
                    }
                }
            }
            // The parent link of the collection points at the connectors resource.
            if (request.PortIndex == -1)
            {
                response.Links.Add(new RestResourceLink
                {
                    Rel = "parent",
                    Href = "/api/" + request.Version + "/connectors",
                });
            }

            // An empty list is a 404 only for a specific-port request; the collection form on a
            // device with no SDI inputs returns success with no connectors.
            if (response.Connectors.IsEmpty() && request.PortIndex != -1)
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, nameof(GetSdiInputConnectorsResponse), "Invalid or missing connectorID.");

                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", isErrorMessage: true);
                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing connectorID." };
            }

            // Success result once at least one connector matched or the collection form was used.
            response.Result = new AggregateResult(ResultValue.Success, nameof(GetSdiInputConnectorsResponse));

            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
            return response;
        }

        /// <summary>
        /// Retrieve output SDI(s).
        /// </summary>
        /// <param name="request">Embedded web service request.</param>
        /// <returns>Web service response.</returns>
        [DefaultView("SdiConnectorResponse")]
        public object Get(GetSdiOutputsRequest request)
        {
            // Entry log for SDI outputs; each connector also reports which network stream feeds
            // it.
            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] - {request.GetType().Name} performed");

            var response = new GetSdiOutputConnectorsResponse();
            var context = new Context();


            // Get information
            context.Info = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out var infoMark);

            // The same choice between temporary settings and a deep-cloned copy of the stored
            // settings as the SDI input query.
            if (request.PendingChanges)
            {
                context.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out var settingsMark).DeepClone() as Settings;
            }

            var index = 0;
            // Outputs are walked by position up to OutputCount; non-SDI outputs are skipped.
            for (int i = 0; i < context.Info.OutputCount; ++i, ++index)
            {
                if (context.Info.OutputsInformation[i].Type == ConnectorsType.Sdi)
                {
                    var newConnector = new SdiOutputConnectors();
                    newConnector.Direction = ConnectorsDirection.Output;
                    newConnector.Type = context.Info.OutputsInformation[i].Type;
                    newConnector.PortIndex = context.Info.OutputsInformation[i].PortIndex;
                    // The output information is deep-cloned so the fields set below do not write
                    // into the cached device information.
                    newConnector.OutputInfo = context.Info.OutputsInformation[i].DeepClone() as SdiOutputInformation;
                    // The friendly name uses the output's position i, with false selecting the
                    // output-side identifiers.
                    newConnector.FriendlyName = context.Settings.ConnectorIdentifiers.GetIdentifierForPort(i, false);
                    // UnfreezeFromSerialization is called on the pipeline before its modules and
                    // connections are searched, as every handler in this class does before using
                    // the pipeline. Here it runs once per SDI output.
                    context.Settings.Pipeline.UnfreezeFromSerialization();
                    // The LocalVideoOut module on the connector's port is required, because its
                    // Settings are read on the next line without a null check.
                    LocalVideoOut localVideoOut = context.Settings.Pipeline.Modules.Find(m => (m as LocalVideoOut)?.PortIndex == newConnector.PortIndex) as LocalVideoOut;
                    // The module's settings object is attached to the response directly rather
                    // than copied.
                    newConnector.OutputInfo.OutputSettings = localVideoOut.Settings;

                    // Find the root upstream module.
                    var upstreamRootModules = new List<IModule>();
                    // This collects the modules at the head of every input chain feeding the video
                    // output.
                    GetUpstreamRootModules(localVideoOut, upstreamRootModules);

                    // GetUpstreamRootModules always appends at least the starting module, so the
                    // list is never empty and currentRootModule is never null. Only the first root
                    // is reported.
                    var currentRootModule = upstreamRootModules.FirstOrDefault();
                    // A NetReceiver's FriendlyName holds the ModuleID of the streamer it was built
                    // from (see CreateNetReceiverFromStream), so InputStreamGUID names the source
                    // stream. For any other root type, InputStreamGUID keeps its default.
                    if (currentRootModule is NetReceiver<NetReceiverSettingsMP2TS>)
                    {
                        newConnector.OutputInfo.InputStreamGUID = (currentRootModule as NetReceiver<NetReceiverSettingsMP2TS>).FriendlyName;
                    }
                    else if (currentRootModule is NetReceiver<NetReceiverSettingsSRT>)
                    {
                        newConnector.OutputInfo.InputStreamGUID = (currentRootModule as NetReceiver<NetReceiverSettingsSRT>).FriendlyName;
                    }
                    else if (currentRootModule is NetReceiver<NetReceiverSettingsRTSP>)
                    {
                        newConnector.OutputInfo.InputStreamGUID = (currentRootModule as NetReceiver<NetReceiverSettingsRTSP>).FriendlyName;
                    }
                    else if (currentRootModule is NetReceiver<NetReceiverSettingsRTP>)
                    {
                        newConnector.OutputInfo.InputStreamGUID = (currentRootModule as NetReceiver<NetReceiverSettingsRTP>).FriendlyName;
                    }
                    // The root module's id is written in "N" format: 32 hex digits with no
                    // hyphens.
                    newConnector.OutputInfo.NetReceiverModuleID = currentRootModule.ModuleID.ToString("N");

                    // The collection form adds every SDI output with a per-port link. A specific
                    // PortIndex adds only the matching output, with a parent link.
                    if (request.PortIndex == -1)
                    {
                        response.Connectors.Add(newConnector);
                        response.Links.Add(new RestResourceLink
                        {
                            Rel = "connectors",
                            Href = "/api/" + request.Version + "/connectors/sdi/output/" + newConnector.PortIndex
                        });
                    }
                    else if (newConnector.PortIndex == request.PortIndex)
                    {
                        response.Connectors.Add(newConnector);
                        response.Links.Add(new RestResourceLink
                        {
                            Rel = "parent",
                            Href = "/api/" + request.Version + "/connectors/sdi/output",
                        });
                    }
                }
            }
            // The parent link appears only in the collection form.
            if (request.PortIndex == -1)
            {
                response.Links.Add(new RestResourceLink
                {
                    Rel = "parent",
                    Href = "/api/" + request.Version + "/connectors",
                });
            }

            // A 404 is returned only when a specific port was requested and not found.
            if (response.Connectors.IsEmpty() && request.PortIndex != -1)
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, nameof(GetSdiOutputConnectorsResponse), "Invalid or missing connectorID.");

                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", isErrorMessage: true);
                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing connectorID." };
            }

            // Success with the assembled output connectors.
            response.Result = new AggregateResult(ResultValue.Success, nameof(GetSdiOutputConnectorsResponse));

            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
            return response;
        }

        /// <summary>
        /// Retrieve display port output(s).
        /// </summary>
        /// <param name="request">Embedded web service request.</param>
        /// <returns>Web service response.</returns>
        [DefaultView("DisplayPortConnectorResponse")]
        public object Get(GetDisplayPortConnectorsRequest request)
        {
            // Entry log for DisplayPort outputs.
            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] - {request.GetType().Name} performed");

            var response = new GetDisplayPortConnectorsResponse();
            var context = new Context();

            // Get information
            context.Info = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out var infoMark);
            // Decoder-subsystem devices are rejected with 400 before any outputs are read.
            if (context.Info.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder)
            {
                response.Result = new AggregateResult(ResultValue.OperationInvalid, nameof(GetDisplayPortConnectorsResponse), "API Not supported on a decoder device.");

                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", isErrorMessage: true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }
            var index = 0;
            // Outputs are walked by position up to OutputCount; only DisplayPort outputs become
            // connectors.
            for (int i = 0; i < context.Info.OutputCount; ++i, ++index)
            {
                if (context.Info.OutputsInformation[i].Type == ConnectorsType.DisplayPort)
                {
                    var newConnector = new DisplayPortConnectors();
                    newConnector.Direction = ConnectorsDirection.Output;
                    newConnector.Type = context.Info.OutputsInformation[i].Type;
                    newConnector.PortIndex = context.Info.OutputsInformation[i].PortIndex;
                    // DisplayPort is output-only here, so InputInfo is explicitly null and
                    // OutputInfo holds a deep clone of the cached information.
                    newConnector.InputInfo = null;
                    newConnector.OutputInfo = context.Info.OutputsInformation[i].DeepClone() as DisplayPortOutputInformation;
                    // The collection form lists every DisplayPort output with a link; a specific
                    // PortIndex keeps only the match and adds a parent link.
                    if (request.PortIndex == -1)
                    {
                        response.Connectors.Add(newConnector);
                        response.Links.Add(new RestResourceLink
                        {
                            Rel = "connectors",
                            Href = "/api/" + request.Version + "/connectors/output/displayPort/" + newConnector.PortIndex
                        });
                    }
                    else if (newConnector.PortIndex == request.PortIndex)
                    {
                        response.Connectors.Add(newConnector);
                        response.Links.Add(new RestResourceLink
                        {
                            Rel = "parent",
                            Href = "/api/" + request.Version + "/connectors/output/displayPort"
                        });
                    }
                }
            }
            // The parent link to the connectors collection is added in the collection form only.
            if (request.PortIndex == -1)
            {
                response.Links.Add(new RestResourceLink
                {
                    Rel = "parent",
                    Href = "/api/" + request.Version + "/connectors",
                });
            }

            // Here the 404 is raised only when the collection form finds no DisplayPort output. A
            // specific port that matches nothing returns success with an empty Connectors list.
            if (response.Connectors.IsEmpty() && request.PortIndex == -1)
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, nameof(GetDisplayPortConnectorsResponse), "Invalid or missing connectorID.");

                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", isErrorMessage: true);
                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing connectorID." };
            }

            // Success result for the DisplayPort query.
            response.Result = new AggregateResult(ResultValue.Success, nameof(GetDisplayPortConnectorsResponse));

            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
            return response;
        }

        /// <summary>
        /// Retrieve analog audio input(s).
        /// </summary>
        /// <param name="request">Embedded web service request.</param>
        /// <returns>Web service response.</returns>
        [DefaultView("AnalogAudioConnectorResponse")]
        public object Get(GetAnalogAudioInputConnectorsRequest request)
        {
            // Entry log for analog audio inputs.
            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] - {request.GetType().Name} performed");

            var response = new GetAnalogAudioInputConnectorsResponse();
            var context = new Context();

            // Get information
            context.Info = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out var infoMark);
            // As with DisplayPort, the decoder subsystem gets 400 "API Not supported" before
            // inputs are inspected.
            if (context.Info.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder)
            {
                response.Result = new AggregateResult(ResultValue.OperationInvalid, nameof(GetAnalogAudioInputConnectorsResponse), "API Not supported on a decoder device.");

                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", isErrorMessage: true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }
            var index = 0;
            // Inputs are walked by position up to InputCount.
            for (int i = 0; i < context.Info.InputCount; ++i, ++index)
            {
                if (context.Info.InputsInformation[i].Type == ConnectorsType.AnalogAudio)
                {
                    // Each analog audio input becomes a connector with InputInfo cloned from the
                    // cache and OutputInfo null.
                    var newConnector = new AnalogAudioConnectors();
                    newConnector.Direction = ConnectorsDirection.Input;
                    newConnector.Type = context.Info.InputsInformation[i].Type;
                    newConnector.PortIndex = context.Info.InputsInformation[i].PortIndex;
                    newConnector.InputInfo = context.Info.InputsInformation[i].DeepClone() as AnalogAudioInputInformation;
                    newConnector.OutputInfo = null;
                    // The collection form adds every analog input with a link; a specific
                    // PortIndex keeps only the matching one with a parent link.
                    if (request.PortIndex == -1)
                    {
                        response.Connectors.Add(newConnector);
                        response.Links.Add(new RestResourceLink
                        {
                            Rel = "connectors",
                            Href = "/api/" + request.Version + "/connectors/input/analogAudio/" + newConnector.PortIndex
                        });
                    }
                    else if (newConnector.PortIndex == request.PortIndex)
                    {
                        response.Connectors.Add(newConnector);
                        response.Links.Add(new RestResourceLink
                        {
                            Rel = "parent",
                            Href = "/api/" + request.Version + "/connectors/input/analogAudio"
                        });
                    }
                }
            }
            if (request.PortIndex == -1)
            {
                response.Links.Add(new RestResourceLink
                {
                    Rel = "parent",
                    Href = "/api/" + request.Version + "/connectors",
                });
            }

            // The 404 fires only for the collection form with no analog inputs; a missing specific
            // port yields success with an empty list.
            if (response.Connectors.IsEmpty() && request.PortIndex == -1)
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, nameof(GetAnalogAudioInputConnectorsResponse), "Invalid or missing connectorID.");

                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", isErrorMessage: true);
                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing connectorID." };
            }

            // Success result for analog audio inputs.
            response.Result = new AggregateResult(ResultValue.Success, nameof(GetAnalogAudioInputConnectorsResponse));

            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
            return response;
        }

        /// <summary>
        /// Retrieve analog audio output(s).
        /// </summary>
        /// <param name="request">Embedded web service request.</param>
        /// <returns>Web service response.</returns>
        [DefaultView("AnalogAudioConnectorResponse")]
        public object Get(GetAnalogAudioOutputConnectorsRequest request)
        {
            // Entry log for analog audio outputs.
            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] - {request.GetType().Name} performed");

            var response = new GetAnalogAudioOutputConnectorsResponse();
            var context = new Context();

            // Get information
            context.Info = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out var infoMark);
            // Decoder devices are rejected with 400, as in the input variant.
            if (context.Info.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder)
            {
                response.Result = new AggregateResult(ResultValue.OperationInvalid, nameof(GetAnalogAudioOutputConnectorsResponse), "API Not supported on a decoder device.");

                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", isErrorMessage: true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }
            var index = 0;
            // Outputs are walked by position up to OutputCount.
            for (int i = 0; i < context.Info.OutputCount; ++i, ++index)
            {
                if (context.Info.OutputsInformation[i].Type == ConnectorsType.AnalogAudio)
                {
                    // Each analog audio output becomes a connector with InputInfo null and a
                    // deep-cloned OutputInfo.
                    var newConnector = new AnalogAudioConnectors();
                    newConnector.Direction = ConnectorsDirection.Output;
                    newConnector.Type = context.Info.OutputsInformation[i].Type;
                    newConnector.PortIndex = context.Info.OutputsInformation[i].PortIndex;
                    newConnector.InputInfo = null;
                    newConnector.OutputInfo = context.Info.OutputsInformation[i].DeepClone() as AnalogAudioOutputInformation;
                    // Same collection-versus-single-port handling of connectors and links as the
                    // other connector queries.
                    if (request.PortIndex == -1)
                    {
                        response.Connectors.Add(newConnector);
                        response.Links.Add(new RestResourceLink
                        {
                            Rel = "connectors",
                            Href = "/api/" + request.Version + "/connectors/output/analogAudio/" + newConnector.PortIndex
                        });
                    }
                    else if (newConnector.PortIndex == request.PortIndex)
                    {
                        response.Connectors.Add(newConnector);
                        response.Links.Add(new RestResourceLink
                        {
                            Rel = "parent",
                            Href = "/api/" + request.Version + "/connectors/output/analogAudio"
                        });
                    }
                }
            }
            if (request.PortIndex == -1)
            {
                response.Links.Add(new RestResourceLink
                {
                    Rel = "parent",
                    Href = "/api/" + request.Version + "/connectors",
                });
            }

            // As in the input variant, the 404 fires only in the collection form with an empty
            // result.
            if (response.Connectors.IsEmpty() && request.PortIndex == -1)
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, nameof(GetAnalogAudioOutputConnectorsResponse), "Invalid or missing connectorID.");

                Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", isErrorMessage: true);
                return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Invalid or missing connectorID." };
            }

            // Success result for analog audio outputs.
            response.Result = new AggregateResult(ResultValue.Success, nameof(GetAnalogAudioOutputConnectorsResponse));

            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
            return response;
        }

        #endregion

        #region PUT

        /// <summary>
        /// Update a new genlock input settings.
        /// </summary>
        /// <param name="request">Embedded web service request.</param>
        /// <returns>Web service response.</returns>
        [Authenticate, RequiredPermission("CanApply")]
        public object Put(SetGenlockInputConnectorsRequest request)
        {
            // ToSafeJson serializes the request body into the entry log, so the PUT log shows the
            // submitted values.
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] {request.ToSafeJson<SetGenlockInputConnectorsRequest>()} - {request.GetType().Name} performed");

            var response = new SetGenlockInputConnectorsResponse();
            // Get information
            var information = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out var infoMark).DeepClone() as Information;
            // Settings start null and are loaded from one of two sources just below.
            Settings settings = null;
            // PendingChanges edits the temporary settings object directly. Otherwise a deep clone
            // of the stored settings is edited and later sent to the device.
            if (request.PendingChanges)
            {
                settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out var settingsMark).DeepClone() as Settings;
            }
            // Only the decoder and encoder-decoder subsystems, or the 10-bit encoder with a
            // nonzero PinIndex (the same case in which the GET handlers report genlock port 0),
            // accept this request. Every other device gets 501 before any setting is touched.
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder || information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoderDecoder ||
                (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder10Bit && information.PinIndex != 0))
            {
                // The external genlock flag is taken from the request only on the decoder and
                // encoder-decoder subsystems; the 10-bit encoder path ignores request.UseExternal.
                if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder || information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoderDecoder)
                {
                    settings.GenlockSettings.UseExternal = request.UseExternal;
                }
                // Only these three exact strings are accepted as a frame-rate family. For example,
                // "25/50" passes, while "50" or "25/50 " falls to the default case.
                switch (request.FramerateFamily)
                {
                    case "25/50":
                    case "29.97/59.94":
                    case "30/60":
                        // SetFramerateFamily stores the family and moves each LocalVideoOut forced
                        // mode that doesn't fit the new family to the nearest resolution that
                        // does.
                        SetFramerateFamily(ref settings, request.FramerateFamily);
                        break;
                    default:
                        // An unknown family ends the request with 400 before anything is stored or
                        // applied.
                        response.Result = new AggregateResult(ResultValue.InvalidParameters, "Invalid framerate family");
                        Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", isErrorMessage: true);
                        return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Invalid framerate family" };
                }
                // Update new settings
                if (request.PendingChanges)
                {
                    // Pending changes only replace the temporary settings; nothing reaches the
                    // device until they are applied.
                    DeviceContextHelper.Instance.UpdateTempSettings(settings);
                    response.Result = new AggregateResult(ResultValue.Success, nameof(SetGenlockInputConnectorsRequest), "Temporary settings update");
                }
                else
                {
                    // An empty SettingsExtraData is passed, so only the settings object carries
                    // the change.
                    SettingsExtraData settingsExtraData = new SettingsExtraData();
                    // ApplyNewSettings pushes the settings to the remote device and refreshes the
                    // cache; its AggregateResult becomes the response result as-is.
                    response.Result = ApplyNewSettings(settings, settingsExtraData, nameof(SetGenlockInputConnectorsRequest));
                }
            }
            else
            {
                // Unsupported subsystems get 501 with "Not implemented yet" as the result detail.
                response.Result = new AggregateResult(ResultValue.OperationInvalid, "Not implemented yet");
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotImplemented}, Description : {response.Result.Value}, {response.Result.Details}", isErrorMessage: true);
                return new HttpResult(response, HttpStatusCode.NotImplemented) { StatusDescription = "Invalid parameter(s)." };
            }

            // The exit log reports 200 with the result value; on this path the result is a success
            // for pending edits, or whatever ApplyNewSettings returned.
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
            return response;
        }
        
        /// <summary>
        /// Update a new genlock output settings.
        /// </summary>
        /// <param name="request">Embedded web service request.</param>
        /// <returns>Web service response.</returns>
        [Authenticate, RequiredPermission("CanApply")]
        public object Put(SetGenlockOutputConnectorsRequest request)
        {
            // Entry log with the serialized request body.
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] {request.ToSafeJson<SetGenlockOutputConnectorsRequest>()} - {request.GetType().Name} performed");

            var response = new SetGenlockOutputConnectorsResponse();
            // The genlock output settings come straight from the request's OutputInfo. No stored
            // settings are read or modified on this path.
            GenlockSettings genlockSettings = new GenlockSettings() { IsEnabled = request.OutputInfo.IsEnabled, GenlockResolution = request.OutputInfo.Resolution };

            // The black-burst settings go directly to the remote device. Its boolean answer is the
            // only success signal, and no cache is updated here.
            bool success = WebServiceUtils.RemoteDevice.SetBlackBurstSettings(genlockSettings);

            if (success)
            {
                // A true answer from the device becomes a success result.
                response.Result = new AggregateResult(ResultValue.Success, "Genlock set.");
            }
            else
            {
                // A false answer is reported as an unsupported resolution with 400, whatever the
                // device's reason.
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "Genlock resolution not supported.");
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", isErrorMessage: true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Genlock resolution not supported." };
            }

            // Exit log for the successful genlock output update.
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
            return response;
        }

        /// <summary>
        /// Update a new SDI input settings.
        /// </summary>
        /// <param name="request">Embedded web service request.</param>
        /// <returns>Web service response.</returns>
        [Authenticate, RequiredPermission("CanApply")]
        public object Put(SetSdiInputConnectorsRequest request)
        {
            // Entry log with the serialized SDI input request body.
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] {request.ToSafeJson<SetSdiInputConnectorsRequest>()} - {request.GetType().Name} performed");

            // The response's Result stays null unless a check fails or some setting actually
            // changes.
            var response = new SetSdiInputConnectorsResponse();
            // Get information
            var information = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out var infoMark).DeepClone() as Information;

            // Verify the friendlyName
            if (string.IsNullOrWhiteSpace(request.Connector.FriendlyName))
            {
                // A null, empty or whitespace-only friendly name is rejected with status 410 Gone
                // before any settings are loaded.
                response.Result = new AggregateResult(ResultValue.OperationInvalid, nameof(SetSdiInputConnectorsRequest),
                                                      "The friendly name can't be empty.");

                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.Gone}, Description : {response.Result.Value}, {response.Result.Details}", isErrorMessage: true);
                return new HttpResult(response, HttpStatusCode.Gone) { StatusDescription = "The friendly name can't be empty." };
            }
            else if (request.Connector.FriendlyName.IndexOfAny(@"\:<>|*?/""".ToCharArray()) > -1)
            {
                // Any one of backslash, colon, less-than, greater-than, pipe, asterisk, question
                // mark, slash or double quote rejects the name. For example, "Cam/1" fails and
                // "Cam 1" passes.
                response.Result = new AggregateResult(ResultValue.OperationInvalid, nameof(SetSdiInputConnectorsRequest),
                                                      "The friendly name contains one or more invalid characters.");

                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.Gone}, Description : {response.Result.Value}, {response.Result.Details}", isErrorMessage: true);
                return new HttpResult(response, HttpStatusCode.Gone) { StatusDescription = "The friendly name contains one or more invalid characters." };
            }

            Settings settings = null;
            if (request.PendingChanges)
            {
                settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out var settingsMark).DeepClone() as Settings;
            }

            // The edits below are made on context.Settings, which is loaded separately from the
            // settings variable above with the same temporary-versus-cloned choice.
            Context context = new Context();

            if (request.PendingChanges)
            {
                context.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out var settingsMark).DeepClone() as Settings;
            }

            // Get settings
            SettingsExtraData settingsExtraData = new SettingsExtraData();
            // The pipeline is taken from the context settings, so changes to its modules are part
            // of what gets stored or applied.
            Pipeline pipeline = context.Settings.Pipeline;
            // The pipeline is unfrozen before its module list is queried, as in the other
            // handlers.
            pipeline.UnfreezeFromSerialization();

            // update records whether anything differs from the current settings. Storing or
            // applying happens only when it is true.
            bool update = false;
            // The video capture is found by the requested port. The audio and ancillary captures
            // are then found by the video capture's port, and they are null when it is missing.
            VideoCapture videoCapture = pipeline.Modules.FirstOrDefault(m => (m as VideoCapture)?.PortIndex == request.Connector.PortIndex) as VideoCapture;
            AudioCapture audioCapture = videoCapture == null ? null : pipeline.Modules.FirstOrDefault(m => (m as AudioCapture)?.PortIndex == videoCapture.PortIndex) as AudioCapture;
            AncillaryCapture ancillaryCapture = videoCapture == null ? null : pipeline.Modules.FirstOrDefault(m => (m as AncillaryCapture)?.PortIndex == videoCapture.PortIndex) as AncillaryCapture;
            // Both a video and an audio capture are required on the port; an ancillary capture is
            // optional. A port without them gets 400.
            if (videoCapture == null || audioCapture == null)
            {
                response.Result = new AggregateResult(ResultValue.OperationInvalid, nameof(SetSdiInputConnectorsRequest),
                                                      $"The input port index is invalid");

                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", isErrorMessage: true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "The input port index is invalid" };
            }
            // These two checks run in sequence: a running capture with IsEnabled false becomes
            // Stop, and a stopped capture with IsEnabled true becomes Start. A capture in any
            // other UserAction state is left unchanged.
            if (videoCapture.Settings.UserAction == UserAction.Start && !request.Connector.InputInfo.IsEnabled)
            {
                update = true;
                videoCapture.Settings.UserAction = UserAction.Stop;
            }
            if (videoCapture.Settings.UserAction == UserAction.Stop && request.Connector.InputInfo.IsEnabled)
            {
                update = true;
                videoCapture.Settings.UserAction = UserAction.Start;
            }
            // The friendly name comparison is exact and case-sensitive, so "cam 1" versus "Cam 1"
            // counts as a change.
            if (!context.Settings.ConnectorIdentifiers.GetIdentifierForPort(videoCapture.PortIndex, true).Equals(request.Connector.FriendlyName))
            {
                update = true;
                context.Settings.ConnectorIdentifiers.SetIdentifierForPort(videoCapture.PortIndex, request.Connector.FriendlyName, true);
            }
            // The previews flag maps onto the video capture's periodic snapshot setting.
            if (request.Connector.InputInfo.EnablePreviews != videoCapture.Settings.EnablePeriodicSnapshot)
            {
                update = true;
                videoCapture.Settings.EnablePeriodicSnapshot = request.Connector.InputInfo.EnablePreviews;
            }
            // Changing raw capture sets PCM mode first, because HasInvalidDownstreamModules
            // inspects the chain only while PCM mode is on.
            if (audioCapture.Settings.EnablePCMMode != request.Connector.InputInfo.EnableRawCapture)
            {
                update = true;
                audioCapture.Settings.EnablePCMMode = request.Connector.InputInfo.EnableRawCapture;
                // If raw capture would feed an encoder or an RTP or RTMP streamer, PCM mode is
                // reverted and the request fails with 400. No other edit is stored or applied,
                // even ones already made on this copy.
                if (HasInvalidDownstreamModules(audioCapture))
                {
                    audioCapture.Settings.EnablePCMMode = false;
                    response.Result = new AggregateResult(ResultValue.OperationInvalid, nameof(SetSdiInputConnectorsRequest),
                                                      $"Audio capture has invalid downstream modules. Raw Capture cannot have Recording or streaming (RTSP, RTMP, RTP)");

                    Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", isErrorMessage: true);
                    return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Audio capture has invalid downstream modules" };
                }
            }

            // Update new settings
            if (update)
            {
                // Once anything changed, the audio and ancillary captures are set to follow the
                // video capture's Start or Stop state, so the port's modules run together.
                if (audioCapture != null)
                {
                    audioCapture.Settings.UserAction = videoCapture.Settings.UserAction;
                }
                if (ancillaryCapture != null)
                {
                    ancillaryCapture.Settings.UserAction = videoCapture.Settings.UserAction;
                }
                // Pending changes go into the temporary settings; otherwise the edited copy is
                // applied to the device.
                if (request.PendingChanges)
                {
                    DeviceContextHelper.Instance.UpdateTempSettings(context.Settings);
                    response.Result = new AggregateResult(ResultValue.Success, nameof(SetSdiInputConnectorsRequest), "Temporary settings update");
                }
                else
                {
                    // An empty SettingsExtraData accompanies the edited settings.
                    response.Result = ApplyNewSettings(context.Settings, settingsExtraData, nameof(SetSdiInputConnectorsRequest));
                }
            }

            // The null-conditional on Result is needed because Result is still null when no field
            // differed from the current settings.
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result?.Value}");

            return response;
        }

        /// <summary>
        /// Update a new SDI output settings.
        /// </summary>
        /// <param name="request">Embedded web service request.</param>
        /// <returns>Web service response.</returns>
        [Authenticate, RequiredPermission("CanApply")]
        public object Put(SetSdiOutputConnectorsRequest request)
        {
            // Entry log with the serialized SDI output request body.
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] {request.ToSafeJson<SetSdiOutputConnectorsRequest>()} - {request.GetType().Name} performed");

            var response = new SetSdiOutputConnectorsResponse();
            // Get information
            var information = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out var infoMark).DeepClone() as Information;

            // Verify the friendlyName
            if (string.IsNullOrWhiteSpace(request.Connector.FriendlyName))
            {
                // The friendly name is validated exactly as in the SDI input update: empty or
                // whitespace gives 410, and any of the listed characters gives 410.
                response.Result = new AggregateResult(ResultValue.OperationInvalid, nameof(SetSdiInputConnectorsRequest),
                                                      "The friendly name can't be empty.");

                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.Gone}, Description : {response.Result.Value}, {response.Result.Details}", isErrorMessage: true);
                return new HttpResult(response, HttpStatusCode.Gone) { StatusDescription = "The friendly name can't be empty." };
            }
            else if (request.Connector.FriendlyName.IndexOfAny(@"\:<>|*?/""".ToCharArray()) > -1)
            {
                response.Result = new AggregateResult(ResultValue.OperationInvalid, nameof(SetSdiInputConnectorsRequest),
                                                      "The friendly name contains one or more invalid characters.");

                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.Gone}, Description : {response.Result.Value}, {response.Result.Details}", isErrorMessage: true);
                return new HttpResult(response, HttpStatusCode.Gone) { StatusDescription = "The friendly name contains one or more invalid characters." };
            }

            // The settings come from the temporary copy or a deep clone of the stored settings,
            // depending on PendingChanges.
            Settings settings = null;
            if (request.PendingChanges)
            {
                settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out var settingsMark).DeepClone() as Settings;
            }
            // Get settings
            Pipeline pipeline = settings.Pipeline;
            // The pipeline is unfrozen before its modules are searched and rewired below.
            pipeline.UnfreezeFromSerialization();

            // LINQ First throws when no module matches, so the requested port must have a
            // LocalVideoOut in the pipeline.
            LocalVideoOut localVideoOut = settings.Pipeline.Modules.First(m => (m as LocalVideoOut)?.PortIndex == request.Connector.PortIndex) as LocalVideoOut;
            if (localVideoOut != null)
            {
                // The requested forced mode is translated into the pipeline's current frame-rate
                // family. For example, with family "29.97/59.94", "1080p60" becomes "1080p59".
                var forcedMode = FormatOutputFormat(request.Connector.OutputInfo.OutputSettings.ForcedVideoOutMode,
                    settings.Pipeline.FramerateFamily);
                // A mode that FormatOutputFormat doesn't recognize for the family comes back null
                // and is rejected with 400 before any module is changed.
                if (forcedMode == null)
                {
                    response.Result = new AggregateResult(ResultValue.FormatNotSupported, nameof(SetSdiInputConnectorsRequest), "Invalid resolution");

                    Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", isErrorMessage: true);
                    return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Invalid resolution" };
                }

                // Set requested mode from the client     
                localVideoOut.Settings.ForcedVideoOutMode = forcedMode;
                // The remaining output settings are copied field by field from the request onto
                // the existing module, so settings not listed keep their current values.
                localVideoOut.Settings.UserAction = request.Connector.OutputInfo.OutputSettings.UserAction;
                localVideoOut.Settings.OutputMode = request.Connector.OutputInfo.OutputSettings.OutputMode;
                localVideoOut.Settings.FollowInputSource = request.Connector.OutputInfo.OutputSettings.FollowInputSource;
                localVideoOut.Settings.UseFixedLatency = request.Connector.OutputInfo.OutputSettings.UseFixedLatency;
                localVideoOut.Settings.FixedLatency = request.Connector.OutputInfo.OutputSettings.FixedLatency;

                // The LocalAudioOut on the same port, if any, is enabled exactly when the video
                // output's UserAction is Start.
                var localAudioOut = settings.Pipeline.Modules.FirstOrDefault(m => (m as LocalAudioOut)?.PortIndex == request.Connector.PortIndex) as LocalAudioOut;
                if (localAudioOut != null)
                {
                    localAudioOut.Settings.Enable = request.Connector.OutputInfo.OutputSettings.UserAction == UserAction.Start;
                }

                // InputStreamGUID must be a GUID string. The GET handler reports it in "N" format,
                // which this constructor accepts, while null or malformed text makes the
                // constructor throw.
                var inputStreamGuid = new Guid(request.Connector.OutputInfo.InputStreamGUID);
                // The stream is found by ModuleID among all pipeline modules, not only among
                // streamers.
                IModule inputStream = settings.Pipeline.Modules.Find(m => m.ModuleID == inputStreamGuid);

                // inputStreamGuid == Guid.Empty means 'None' inputs. Do not report error for this case.
                if (inputStream == null && inputStreamGuid != Guid.Empty)
                {
                    // A non-empty id that matches no module is reported as 404 before the pipeline
                    // is rewired.
                    response.Result = new AggregateResult(ResultValue.FormatNotSupported, nameof(SetSdiInputConnectorsRequest), "Input stream not found");

                    Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotFound}, Description : {response.Result.Value}, {response.Result.Details}", isErrorMessage: true);
                    return new HttpResult(response, HttpStatusCode.NotFound) { StatusDescription = "Input stream not found" };
                }

                // Find the root upstream module.
                var upstreamModulesOfVideoOut = new List<IModule>();
                // The current chain feeding the video output is walked to its root, so the
                // existing receiver or decoder at the head can be replaced.
                GetUpstreamRootModules(localVideoOut, upstreamModulesOfVideoOut);

                // Create a new module as NetReceiver. 
                IModule newNetReceiver = CreateNetReceiverFromStream(inputStream);

                // Get the current root module. 
                IModule currentRootModule = upstreamModulesOfVideoOut.FirstOrDefault();
                // outputUpstreamModule becomes the module the new receiver connects into.
                IModule outputUpstreamModule = null;

                // If current root module is AVDecoder, set the upstream module to the current root module
                // Else if current root module is NetReceiver, move ahead by one level and set the upstream
                // module to the output of the NetReceiver, then delete the NetReceiver.
                // This is because AVDecoder module doesnt have an output field and all the outputs are routed to local
                // sinks LocalVideoOut and LocalAudioOut.
                // NetReceiver will have output modules available which needs to be connected with new NetReceiver based
                // on requested StreamID
                if (currentRootModule is AVDecoder)
                {
                    outputUpstreamModule = currentRootModule;
                }
                else if (currentRootModule is NetReceiver<NetReceiverSettingsRTSP> ||
                         currentRootModule is NetReceiver<NetReceiverSettingsSRT> ||
                         currentRootModule is NetReceiver<NetReceiverSettingsMP2TS> ||
                         currentRootModule is NetReceiver<NetReceiverSettingsRTP>)
                {
                    // The old receiver's downstream module is read before the receiver is
                    // disconnected and removed, since removal loses that link.
                    outputUpstreamModule = (currentRootModule as IOutModule)?.Out;
                    settings.Pipeline.Disconnect(currentRootModule, outputUpstreamModule);
                    settings.Pipeline.Modules.Remove(currentRootModule);
                }

                // Add new NetReceiver module to the pipeline modules list
                // New NetReceiver will then get displayed on the GUI
                settings.Pipeline.Modules.Add(newNetReceiver);

                // Connect new NetReceiver to the next module in the pipeline.
                // If AVDecoder use that, else use the NetReceiver output modules
                settings.Pipeline.Connect(newNetReceiver, outputUpstreamModule);

                // The output-side friendly name is rewritten only when it differs exactly from the
                // stored one.
                if (!settings.ConnectorIdentifiers.GetIdentifierForPort(localVideoOut.PortIndex, false).Equals(request.Connector.FriendlyName))
                {
                    settings.ConnectorIdentifiers.SetIdentifierForPort(localVideoOut.PortIndex, request.Connector.FriendlyName, false);
                }

                // Ancillary data is connected only for SRT and MPEG-2 TS receivers, and only when
                // the output mode is AudioVideoAndVanc. Every other combination stops any existing
                // ancillary output.
                bool connectAncillaryData = false;
                if (newNetReceiver is NetReceiver<NetReceiverSettingsSRT> || newNetReceiver is NetReceiver<NetReceiverSettingsMP2TS>)
                {
                    connectAncillaryData = localVideoOut.Settings.OutputMode == OutputCombination.AudioVideoAndVanc;
                }
                // This will remove and add LocalAncillaryOut to pipeline modules based on settings since the upstream module has changed
                ConnectAncillaryDataToOutput(newNetReceiver, connectAncillaryData, settings.Pipeline);

                // Update new settings
                if (request.PendingChanges)
                {
                    // Pending changes store the rewired pipeline as temporary settings.
                    DeviceContextHelper.Instance.UpdateTempSettings(settings);
                    response.Result = new AggregateResult(ResultValue.Success, nameof(SetSdiInputConnectorsRequest), "Temporary settings update");
                }
                else
                {
                    // null is passed as extra data here, unlike the other handlers, which pass an
                    // empty SettingsExtraData.
                    response.Result = ApplyNewSettings(settings, null, nameof(SetSdiInputConnectorsRequest));
                }
            }
            else
            {
                // This branch reports an invalid port index with 400.
                response.Result = new AggregateResult(ResultValue.FormatNotSupported, nameof(SetSdiInputConnectorsRequest), "Invalid port index");

                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", isErrorMessage: true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Invalid port index" };
            }

            // Exit log for a successful SDI output update.
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
            return response;
        }

        /// <summary>
        /// Update a new display port output settings.
        /// </summary>
        /// <param name="request">Embedded web service request.</param>
        /// <returns>Web service response.</returns>
        [Authenticate, RequiredPermission("CanApply")]
        public object Put(SetDisplayPortConnectorsRequest request)
        {
            // Entry log with the serialized DisplayPort request body.
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] {request.ToSafeJson<SetDisplayPortConnectorsRequest>()} - {request.GetType().Name} performed");

            var response = new SetDisplayPortConnectorsResponse();
            // Get information
            var information = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out var infoMark).DeepClone() as Information;

            // Decoder-subsystem devices reject the DisplayPort update with 400.
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder)
            {
                response.Result = new AggregateResult(ResultValue.OperationInvalid, nameof(SetDisplayPortConnectorsRequest), "API Not supported on a decoder device.");
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", isErrorMessage: true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }
            // Only an output-direction DisplayPort connector is accepted; any other direction or
            // type gets 501.
            if (request.Connector.Direction == ConnectorsDirection.Output && request.Connector.Type == ConnectorsType.DisplayPort)
            {
                // The context is used here only as a holder for the settings being edited.
                Context context = new Context();

                if (request.PendingChanges)
                {
                    // Pending edits change the temporary settings object in place; otherwise a
                    // deep clone is edited.
                    context.Settings = DeviceContextHelper.Instance.GetTempSettings();
                }
                else
                {
                    context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out var settingsMark).DeepClone() as Settings;
                }

                // Get settings
                SettingsExtraData settingsExtraData = new SettingsExtraData();
                // The DisplayPort output is represented by the settings' LocalPreview object,
                // which is edited in place on the chosen settings copy.
                EncoderLocalPreview encoderLocalPreview = context.Settings.LocalPreview;

                // update becomes true only if the enabled state or the audio source differs from
                // the stored values.
                var update = false;

                // The audio source port must lie between -1 and 4 inclusive. For example, 5 or -2
                // returns 400. Result is still null at that point, so the log shows an empty
                // description.
                if (request.Connector.OutputInfo.AudioSourcePortIndex > 4 || request.Connector.OutputInfo.AudioSourcePortIndex < -1)
                {
                    Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result?.Value}, Invalid port index");
                    return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Invalid port index" };
                }
                // The enabled flag is copied only when it differs.
                if (request.Connector.OutputInfo.IsEnabled != encoderLocalPreview.IsEnabled)
                {
                    update = true;
                    encoderLocalPreview.IsEnabled = request.Connector.OutputInfo.IsEnabled;
                }
                // A changed audio source also sets IncludeAudio: -1 turns audio off, and any port
                // from 0 to 4 turns it on. For example, 2 means include audio from port 2.
                if (request.Connector.OutputInfo.AudioSourcePortIndex != encoderLocalPreview.AudioInputPortIndex)
                {
                    update = true;
                    encoderLocalPreview.AudioInputPortIndex = request.Connector.OutputInfo.AudioSourcePortIndex;
                    if (encoderLocalPreview.AudioInputPortIndex == -1)
                    {
                        encoderLocalPreview.IncludeAudio = false;
                    }
                    else
                    {
                        encoderLocalPreview.IncludeAudio = true;
                    }
                }

                // Update new settings
                if (update)
                {
                    // Pending changes store the edited settings as temporary settings; otherwise
                    // they are applied to the device.
                    if (request.PendingChanges)
                    {
                        DeviceContextHelper.Instance.UpdateTempSettings(context.Settings);
                        response.Result = new AggregateResult(ResultValue.Success, nameof(SetDisplayPortConnectorsResponse), "Temporary settings update");
                    }
                    else
                    {
                        // ApplyNewSettings' aggregate result becomes the response result and is
                        // checked below.
                        response.Result = ApplyNewSettings(context.Settings, settingsExtraData, nameof(SetDisplayPortConnectorsResponse));
                    }
                }
            }
            else
            {
                // Requests that are not output DisplayPort connectors get 501 with "Not
                // implemented yet".
                response.Result = new AggregateResult(ResultValue.OperationInvalid, "Not implemented yet");
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.NotImplemented}, Description : {response.Result.Value}, {response.Result.Details}", isErrorMessage: true);
                return new HttpResult(response, HttpStatusCode.NotImplemented) { StatusDescription = "Not implemented yet." };
            }

            // A failed apply becomes 400. A null Result, meaning nothing changed, skips this check
            // and returns 200.
            if (response.Result != null && !response.Result.IsSuccess)
            {
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, Unable to apply settings");
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Unable to apply settings" };
            }

            // Exit log; Result may be null when nothing changed.
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result?.Value}");
            return response;
        }

        /// <summary>
        /// Update a new analog audio input settings.
        /// </summary>
        /// <param name="request">Embedded web service request.</param>
        /// <returns>Web service response.</returns>
        [Authenticate, RequiredPermission("CanApply")]
        public object Put(SetAnalogAudioInputConnectorsRequest request)
        {
            // Entry log with the serialized analog audio input request body.
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] {request.ToSafeJson<SetAnalogAudioInputConnectorsRequest>()} - {request.GetType().Name} performed");

            var response = new SetAnalogAudioInputConnectorsResponse();
            // Result is seeded with an empty AggregateResult so that the early failure logs below,
            // and the Results.Push calls later, have an object to use.
            response.Result = new AggregateResult();
            Context context = new Context();
            // The cloned information is used only for the subsystem check.
            Information information = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out var infoMark).DeepClone() as Information;
            // Decoder devices reject the analog input update with 400.
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder)
            {
                response.Result = new AggregateResult(ResultValue.OperationInvalid, nameof(SetAnalogAudioInputConnectorsRequest), "API Not supported on a decoder device.");
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", isErrorMessage: true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }
            // The uncloned cached information supplies the gain limits read below.
            context.Info = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out var info);

            if (request.PendingChanges)
            {
                context.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                // Without PendingChanges, a deep clone of the stored settings is edited.
                context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out var settingsMark).DeepClone() as Settings;
            }
            SettingsExtraData settingsExtraData = new SettingsExtraData();
            Pipeline pipeline = context.Settings.Pipeline;
            // The pipeline is unfrozen before its modules are searched.
            pipeline.UnfreezeFromSerialization();

            // Get current up stream settings
            AnalogAudioInputInformation analogAudioInformation = context.Info.InputsInformation[request.PortIndex].DeepClone() as AnalogAudioInputInformation;
            // The first AnalogAudioCapture module in the pipeline is taken; First throws if there
            // is none. A single analog capture per pipeline is assumed by this lookup.
            AnalogAudioCapture analogAudio = pipeline.Modules.First(m => m is AnalogAudioCapture) as AnalogAudioCapture;

            // Starting with min 1 and max 0 makes min greater than max, which is the not-found
            // marker tested below unless a matching input overwrites both values.
            double minGainInDecibel = 1d;
            double maxGainInDecibel = 0d;
            for (int i = 0; i < context.Info.InputCount; ++i)
            {
                // The input must be analog audio and sit at position request.PortIndex in
                // InputsInformation; the position, not the port number stored in the entry, is
                // compared.
                if (context.Info.InputsInformation[i].Type == ConnectorsType.AnalogAudio && i == request.PortIndex)
                {
                    var analogInputInfo = context.Info.InputsInformation[i].DeepClone() as AnalogAudioInputInformation;
                    minGainInDecibel = analogInputInfo.MinGainInDb;
                    maxGainInDecibel = analogInputInfo.MaxGainInDb;
                }
            }
            // With no matching analog input the sentinel survives and the request ends with 400.
            if (minGainInDecibel > maxGainInDecibel)
            {
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, Analog audio connector information not found.");
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Analog audio connector information not found." };
            }

            // The port number sent in the connector body must equal the analog capture module's
            // port; otherwise the request is rejected further down.
            if (analogAudio.PortIndex == request.Connector.PortIndex)
            {
                // The limits are inclusive. For example, with a range of -12 to 12 dB, a gain of
                // 12 passes and 13 returns 400 before anything changes.
                if (request.Connector.InputInfo.CurrentGainInDb < minGainInDecibel ||
                    request.Connector.InputInfo.CurrentGainInDb > maxGainInDecibel)
                {
                    response.Result = new AggregateResult(ResultValue.InvalidParameters, "Volume not within decibel limits.");

                    Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", isErrorMessage: true);
                    return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Volume not within decibel limits." };
                }
                // IsEnabled maps directly to Start or Stop on the capture module.
                if (request.Connector.InputInfo.IsEnabled)
                {
                    analogAudio.Settings.UserAction = UserAction.Start;
                }
                else
                {
                    analogAudio.Settings.UserAction = UserAction.Stop;
                }

                // Update new settings
                if (request.PendingChanges)
                {
                    // Pending changes update the temporary settings; otherwise the edited copy is
                    // applied to the device.
                    DeviceContextHelper.Instance.UpdateTempSettings(context.Settings);
                    response.Result = new AggregateResult(ResultValue.Success, nameof(SetAnalogAudioInputConnectorsRequest), "Temporary settings update");
                }
                else
                {
                    response.Result = ApplyNewSettings(context.Settings, settingsExtraData, nameof(SetAnalogAudioInputConnectorsRequest));
                }

                // Mute is always sent after the settings are stored, through the private
                // in-process handler.
                SetInputMuteRequest setInputMuteRequest = new SetInputMuteRequest();
                setInputMuteRequest.PortIndex = analogAudio.PortIndex;
                setInputMuteRequest.Mute = request.Connector.InputInfo.IsAudioMute;
                // The private Put is called directly in this process, and its result is added to
                // this response's aggregate.
                var setInputMuteResponse = Put(setInputMuteRequest) as SetInputMuteResponse;
                response.Result.Results.Push(setInputMuteResponse.Result);

                // Gain is sent only when the input is not muted.
                if (!request.Connector.InputInfo.IsAudioMute)
                {
                    SetInputGainRequest setInputGainRequest = new SetInputGainRequest();
                    setInputGainRequest.PortIndex = analogAudio.PortIndex;
                    // The decibel value is parsed from its text, so a value that is not a whole
                    // number, such as 2.5, fails to parse and leaves 0.
                    int.TryParse(request.Connector.InputInfo.CurrentGainInDb.ToString(), out var gainInDecibels);
                    // The gain sent to the device is offset by the magnitude of the MinGainInDb
                    // supplied in the request. For example, a minimum of -12 and a current gain of
                    // 6 give 12 + 6 = 18.
                    gainInDecibels = (int)Math.Abs(request.Connector.InputInfo.MinGainInDb) + gainInDecibels;
                    setInputGainRequest.Gain = gainInDecibels;
                    var setInputGainResponse = Put(setInputGainRequest) as SetInputGainResponse;
                    response.Result.Results.Push(setInputGainResponse.Result);
                }
                // Any failed sub-result, whether from the settings apply, mute or gain, turns the
                // whole request into a 400.
                if (!AggregateResult.AreAllSuccess(response.Result.InArray()))
                {
                    Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, Unable to update the analog audio connector.");
                    return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Unable to update the analog audio connector." };
                }
            }
            else
            {
                // A connector port that doesn't match the analog capture module returns 400 "The
                // port index doesn't match.".
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "The port index doesn't match.");

                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", isErrorMessage: true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "The port index doesn't match." };
            }

            // Exit log for a successful analog input update.
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
            return response;
        }

        /// <summary>
        /// Update a new analog audio output settings.
        /// </summary>
        /// <param name="request">Embedded web service request.</param>
        /// <returns>Web service response.</returns>
        [Authenticate, RequiredPermission("CanApply")]
        public object Put(SetAnalogAudioOutputConnectorsRequest request)
        {
            // Entry log with the serialized analog audio output request body.
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] {request.ToSafeJson<SetAnalogAudioOutputConnectorsRequest>()} - {request.GetType().Name} performed");

            var response = new SetAnalogAudioOutputConnectorsResponse();
            // Result is seeded so that sub-results can be pushed onto it later.
            response.Result = new AggregateResult();
            var context = new Context();
            // The cloned information is used only to check the subsystem.
            Information information = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out var infoMark).DeepClone() as Information;
            // Decoder devices reject the analog output update with 400.
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder)
            {
                response.Result = new AggregateResult(ResultValue.OperationInvalid, nameof(SetAnalogAudioInputConnectorsRequest), "API Not supported on a decoder device.");
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", isErrorMessage: true);
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "API Not supported on a decoder device." };
            }
            // The cached information is stored on the context alongside the settings.
            context.Info = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out var info);

            if (request.PendingChanges)
            {
                // Pending edits change the temporary settings in place; otherwise a deep clone is
                // edited.
                context.Settings = DeviceContextHelper.Instance.GetTempSettings();
            }
            else
            {
                context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out var settingsMark).DeepClone() as Settings;
            }
            SettingsExtraData settingsExtraData = new SettingsExtraData();
            Pipeline pipeline = context.Settings.Pipeline;
            // The pipeline is unfrozen before the analog output's connections are read and
            // changed.
            pipeline.UnfreezeFromSerialization();

            // Get current up stream settings
            AnalogAudioOutput analogAudio = pipeline.Modules.First(m => m is AnalogAudioOutput) as AnalogAudioOutput;

            // -5 marks "no source connected". It can't equal any accepted source value (-1 to 4),
            // so an unconnected output always goes through the update branch.
            var index = -5;
            if (analogAudio.In != null)
            {
                // The source module is found by the id of the analog output's current input.
                IModule inputModule = pipeline.Modules.First(m => m.ModuleID == analogAudio.In.ModuleID);
                // The current source is disconnected before the comparison, so the new source, if
                // any, is connected to a free input.
                pipeline.Disconnect(analogAudio.In, analogAudio);
                // The current source's capture port becomes the comparison value.
                index = Pipeline.GetCapturePortIndex(inputModule); //CAUTION: AV Streaming upstream modules doesn't have in connection
            }
            // Settings are stored only when the requested source differs from the current one. For
            // example, current source port 1 with request 3 reconnects and saves, while a request
            // for 1 saves nothing.
            if (index != request.Connector.OutputInfo.AudioSourcePortIndex)
            {
                // Ports 0 to 4 select the first audio capture module on that port. If none exists,
                // the output stays disconnected but the settings are still stored.
                if (request.Connector.OutputInfo.AudioSourcePortIndex >= 0 && request.Connector.OutputInfo.AudioSourcePortIndex <= 4)
                {
                    var inputModule = pipeline.Modules.FirstOrDefault(m => Pipeline.IsAnAudioCaptureModule(m) &&
                                                                           Pipeline.GetCapturePortIndex(m) == request.Connector.OutputInfo.AudioSourcePortIndex);
                    if (inputModule != null)
                    {
                        pipeline.Connect(inputModule, analogAudio);
                    }
                }
                else if (request.Connector.OutputInfo.AudioSourcePortIndex != -1)
                {
                    // Values outside -1 to 4 are rejected with 400. A value of -1 leaves the
                    // output disconnected and stores that.
                    response.Result = new AggregateResult(ResultValue.InvalidParameters, "Invalid audio source port index.");

                    Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", isErrorMessage: true);
                    return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Invalid audio source port index." };
                }

                // Update new settings
                if (request.PendingChanges)
                {
                    // Pending changes update the temporary settings; otherwise the settings are
                    // applied to the device.
                    DeviceContextHelper.Instance.UpdateTempSettings(context.Settings);
                    response.Result = new AggregateResult(ResultValue.Success, nameof(SetAnalogAudioInputConnectorsRequest), "Temporary settings update");
                }
                else
                {
                    response.Result = ApplyNewSettings(context.Settings, settingsExtraData, nameof(SetAnalogAudioInputConnectorsRequest));
                }
            }

            // Mute is sent on every call, whether or not the source changed.
            SetOutputMuteRequest setOutputMuteRequest = new SetOutputMuteRequest();
            setOutputMuteRequest.PortIndex = analogAudio.PortIndex;
            setOutputMuteRequest.Mute = request.Connector.OutputInfo.IsAudioMute;
            var setOutputMuteResponse = Put(setOutputMuteRequest) as SetOutputMuteResponse;
            // The mute result is collected with any earlier apply result in the response's
            // Results.
            response.Result.Results.Push(setOutputMuteResponse.Result);

            // Volume is sent only when the output is not muted.
            if (!request.Connector.OutputInfo.IsAudioMute)
            {
                SetOutputVolumeRequest setOutputVolumeRequest = new SetOutputVolumeRequest();
                setOutputVolumeRequest.PortIndex = analogAudio.PortIndex;
                // As with input gain, the decibel text must parse as a whole number, or 0 is used.
                int.TryParse(request.Connector.OutputInfo.CurrentVolumeInDb.ToString(), out var volumeInDecibels);
                // The device volume is MaxVolume plus the decibel value. For example, with a
                // maximum of 20 and -6 dB, 14 is sent.
                volumeInDecibels = request.Connector.OutputInfo.MaxVolume + volumeInDecibels;
                setOutputVolumeRequest.Volume = volumeInDecibels;
                var setOutputVolumeResponse = Put(setOutputVolumeRequest) as SetOutputVolumeResponse;
                response.Result.Results.Push(setOutputVolumeResponse.Result);
            }
            // A new AggregateResult is built from the collected sub-results so that IsSuccess
            // reflects all of them.
            response.Result = new AggregateResult(response.Result.Results);
            // Any failed sub-result makes the whole request a 400.
            if (!response.Result.IsSuccess)
            {
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, Unable to update the analog audio connector.");
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Unable to update the analog audio connector." };
            }

            // Exit log for a successful analog output update.
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}");
            return response;
        }

        #endregion

        #region SVSI

        /// <summary>
        /// Set the device's input gain.
        /// </summary>
        /// <param name="request">Embedded web service request.</param>
        /// <returns>Web service response.</returns>
        [Authenticate, RequiredPermission("CanApply")]
        private object Put(SetInputGainRequest request)
        {
            // These private handlers are reached only through the in-process calls from the analog
            // audio PUT handlers in this class.
            var response = new SetInputGainResponse();
            // The result starts as OperationFailed and is replaced by the device's answer or by an
            // exception mapping.
            Result result = new Result(ResultValue.OperationFailed, nameof(SetInputGainRequest));

            var retries = false;
            do
            {
                try
                {
                    // EnsureInitDone must succeed before the remote device is called.
                    if (WebServiceUtils.EnsureInitDone())
                    {
                        // The device returns a tuple of the result, the gain it actually applied,
                        // and an optional dynamic-settings snapshot.
                        Tuple<Result, int, DynamicSettings> tuple = WebServiceUtils.RemoteDevice.SetInputGain(request.PortIndex, request.Gain);
                        result = tuple.Item1;
                        response.PortIndex = request.PortIndex;
                        // The response reports the gain the device applied, which is the tuple's
                        // second item.
                        response.Gain = tuple.Item2;

                        if (tuple.Item3 != null)
                        {
                            // A returned dynamic-settings snapshot refreshes the cached copy, so
                            // later context reads see the new gain.
                            DeviceContextHelper.Instance.UpdateDynamicSettingsData(tuple.Item3);
                        }
                        // The full context is rebuilt from the caches that were just refreshed and
                        // attached to the response.
                        var contextResponse = (ContextResponse)Get(new ContextRequest());
                        response.Context = contextResponse.Context;
                    }
                    else
                    {
                        Log.Error($"EnsureInitDone() failed while handling SetInputGainRequest.", "Put");
                        response.Result = new Result(ResultValue.ResourceUnavailable, nameof(SetInputGainRequest));
                    }

                    retries = false;
                }
                catch (InvalidOperationException ex)
                {
                    // InvalidOperationException becomes an OperationInvalid result carrying the
                    // exception message, instead of propagating.
                    result = new Result(ResultValue.OperationInvalid, nameof(SetInputGainRequest), ex.Message);
                }
                catch (ExternalProcessException ex)
                {
                    // ExternalProcessException becomes an OperationFailed result with the message.
                    result = new Result(ResultValue.OperationFailed, nameof(SetInputGainRequest), ex.Message);
                }
                catch (Exception ex)
                {
                    // Any other exception is logged and rethrown to the caller.
                    Log.Error($"Exception occurred in SetInputGainRequest handling", ex, "Put");
                    throw;
                }
            } while (retries);

            // The local result, not any Result set inside the loop, becomes the response result.
            response.Result = result;
            return response;
        }

        /// <summary>
        /// Set the device's input mute mode.
        /// </summary>
        /// <param name="request">Embedded web service request.</param>
        /// <returns>Web service response.</returns>
        [Authenticate, RequiredPermission("CanApply")]
        private object Put(SetInputMuteRequest request)
        {
            // Input mute follows the same device-call pattern as input gain, but does not attach a
            // refreshed context.
            var response = new SetInputMuteResponse();
            Result result = new Result(ResultValue.OperationFailed, nameof(SetInputMuteRequest));

            var retries = false;
            do
            {
                try
                {
                    if (WebServiceUtils.EnsureInitDone())
                    {
                        // The tuple carries the result, the mute state the device reports, and
                        // optional dynamic settings.
                        Tuple<Result, bool, DynamicSettings> tuple = WebServiceUtils.RemoteDevice.SetInputMute(request.PortIndex, request.Mute);
                        result = tuple.Item1;
                        response.PortIndex = request.PortIndex;
                        response.Mute = tuple.Item2;

                        if (tuple.Item3 != null)
                        {
                            // Dynamic settings returned by the device refresh the cache.
                            DeviceContextHelper.Instance.UpdateDynamicSettingsData(tuple.Item3);
                        }
                    }
                    else
                    {
                        Log.Error($"EnsureInitDone() failed while handling SetInputMuteRequest.", "Put");
                        response.Result = new Result(ResultValue.ResourceUnavailable, nameof(SetInputMuteRequest));
                    }

                    retries = false;
                }
                catch (InvalidOperationException ex)
                {
                    // Exception mapping is the same as for gain: invalid operation gives
                    // OperationInvalid, and external process failure gives OperationFailed.
                    result = new Result(ResultValue.OperationInvalid, nameof(SetInputMuteRequest), ex.Message);
                }
                catch (ExternalProcessException ex)
                {
                    result = new Result(ResultValue.OperationFailed, nameof(SetInputMuteRequest), ex.Message);
                }
                catch (Exception ex)
                {
                    // Unexpected exceptions are logged and rethrown.
                    Log.Error($"Exception occurred in SetInputMuteRequest handling", ex, "Put");
                    throw;
                }
            } while (retries);

            // The response carries the device's result or the mapped failure.
            response.Result = result;
            return response;
        }

        /// <summary>
        /// Set the device's output volume.
        /// </summary>
        /// <param name="request">Embedded web service request.</param>
        /// <returns>Web service response.</returns>
        [Authenticate, RequiredPermission("CanApply")]
        private object Put(SetOutputVolumeRequest request)
        {
            // Output volume mirrors the input gain flow, including the refreshed context in the
            // response.
            var response = new SetOutputVolumeResponse();
            Result result = new Result(ResultValue.OperationFailed, nameof(SetOutputVolumeRequest));

            var retries = false;
            do
            {
                try
                {
                    if (WebServiceUtils.EnsureInitDone())
                    {
                        // The device returns the result, the volume it applied, and optional
                        // dynamic settings.
                        Tuple<Result, int, DynamicSettings> tuple = WebServiceUtils.RemoteDevice.SetOutputVolume(request.PortIndex, request.Volume);
                        result = tuple.Item1;
                        response.PortIndex = request.PortIndex;
                        response.Volume = tuple.Item2;

                        if (tuple.Item3 != null)
                        {
                            DeviceContextHelper.Instance.UpdateDynamicSettingsData(tuple.Item3);
                        }
                        // The context is rebuilt from the refreshed caches after the volume
                        // change.
                        var contextResponse = (ContextResponse)Get(new ContextRequest());
                        response.Context = contextResponse.Context;
                    }
                    else
                    {
                        Log.Error($"EnsureInitDone() failed while handling SetOutputVolumeRequest.", "Put");
                        response.Result = new Result(ResultValue.ResourceUnavailable, nameof(SetOutputVolumeRequest));
                    }

                    retries = false;
                }
                catch (InvalidOperationException ex)
                {
                    // Known exception types become failure results rather than escaping.
                    result = new Result(ResultValue.OperationInvalid, nameof(SetOutputVolumeRequest), ex.Message);
                }
                catch (ExternalProcessException ex)
                {
                    result = new Result(ResultValue.OperationFailed, nameof(SetOutputVolumeRequest), ex.Message);
                }
                catch (Exception ex)
                {
                    // Unlike its siblings, this log call formats the whole exception text into the
                    // message itself.
                    Log.Error($"Exception occurred in {nameof(SetOutputVolumeRequest)} handling: {Environment.NewLine}{ex.ToString()}", "Put");
                    throw;
                }
            } while (retries);

            response.Result = result;
            return response;
        }

        /// <summary>
        /// Set the device's output mute mode.
        /// </summary>
        /// <param name="request">Embedded web service request.</param>
        /// <returns>Web service response.</returns>
        [Authenticate, RequiredPermission("CanApply")]
        private object Put(SetOutputMuteRequest request)
        {
            // Output mute mirrors input mute: a device call, a cache refresh, and no context in
            // the response.
            var response = new SetOutputMuteResponse();
            Result result = new Result(ResultValue.OperationFailed, nameof(SetOutputMuteRequest));

            var retries = false;
            do
            {

                try
                {
                    if (WebServiceUtils.EnsureInitDone())
                    {
                        // The tuple holds the result, the reported mute state, and optional
                        // dynamic settings.
                        Tuple<Result, bool, DynamicSettings> tuple = WebServiceUtils.RemoteDevice.SetOutputMute(request.PortIndex, request.Mute);
                        result = tuple.Item1;
                        response.PortIndex = request.PortIndex;
                        response.Mute = tuple.Item2;

                        if (tuple.Item3 != null)
                        {
                            // Returned dynamic settings refresh the cache.
                            DeviceContextHelper.Instance.UpdateDynamicSettingsData(tuple.Item3);
                        }
                    }
                    else
                    {
                        Log.Error($"EnsureInitDone() failed while handling SetOutputMuteRequest.", "Put");
                        response.Result = new Result(ResultValue.ResourceUnavailable, nameof(SetOutputMuteRequest));
                    }

                    retries = false;
                }
                catch (InvalidOperationException ex)
                {
                    // Known exception types are mapped to failure results.
                    result = new Result(ResultValue.OperationInvalid, nameof(SetOutputMuteRequest), ex.Message);
                }
                catch (ExternalProcessException ex)
                {
                    result = new Result(ResultValue.OperationFailed, nameof(SetOutputMuteRequest), ex.Message);
                }
                catch (Exception ex)
                {
                    // Other exceptions are logged and rethrown.
                    Log.Error($"Exception occurred in SetOutputMuteRequest handling", ex, "Put");
                    throw;
                }
            } while (retries);

            response.Result = result;
            return response;
        }
        #endregion

        #region _helper_methods

        /// <summary>
        /// Pushes a complete settings object to the remote device and returns the device's
        /// aggregate result. Failures in the device call propagate as exceptions after being
        /// logged.
        /// </summary>
        public AggregateResult ApplyNewSettings(Settings settings, SettingsExtraData extraData, string nameOfClass)
        {
            // result stays null only if the try block exits without assigning it, which can't
            // happen without an exception.
            AggregateResult result = null;

            var retries = false;
            do
            {
                try
                {
                    // Without a finished initialization, nothing is sent and ResourceUnavailable
                    // is returned instead.
                    if (WebServiceUtils.EnsureInitDone())
                    {
                        // The session's user name and the caller's remote IP are passed with the
                        // settings to the device.
                        var session = SessionAs<AuthUserSession>();
                        Tuple<AggregateResult, Settings> tuple = WebServiceUtils.RemoteDevice.SetSettings(settings, extraData, session.UserName, Request.RemoteIp);
                        result = tuple.Item1;
                        // Settings echoed back by the device replace the cached settings; when
                        // none come back, the cache is left as it was.
                        if (tuple.Item2 != null)
                        {
                            DeviceContextHelper.Instance.UpdateSettingsData(tuple.Item2);
                        }
                    }
                    else
                    {
                        Log.Error($"EnsureInitDone() failed while handling {nameOfClass}.", "ApplyNewSettings");
                        // nameOfClass only labels the failure result and the log message.
                        result = new AggregateResult(ResultValue.ResourceUnavailable, nameOfClass);
                    }

                    retries = false;
                }
                catch (Exception ex)
                {
                    // The message and then the stack trace are logged before the exception is
                    // rethrown unchanged.
                    Log.Error($"Exception occurred in {nameOfClass} handling", ex, "ApplyNewSettings");
                    Log.Error(ex.StackTrace, "ApplyNewSettings");
                    throw;
                }
            } while (retries);

            return result;
        }

        /// <summary>
        /// A single static logger is shared by every request handled by this service class.
        /// </summary>
        private static readonly Log4netExt Log = new Log4netExt(LogManager.GetLogger(typeof(ConnectorServices)));

        /// <summary>
        /// Walks input links upstream from module and appends every chain head, meaning a module
        /// with no inputs, depth-first. A single In takes priority over an Ins list. The list
        /// always receives at least one module, and a module reachable by two paths is appended
        /// once per path.
        /// </summary>
        private static void GetUpstreamRootModules(IModule module, List<IModule> upstreamRootModules)
        {
            var inModule = module as IInModule;
            var inModules = module as IInModules;
            if (inModule?.In != null)
            {
                GetUpstreamRootModules(inModule.In, upstreamRootModules);
            }
            else if (inModules?.Ins?.Count > 0)
            {
                foreach (var upstreamModule in inModules.Ins)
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
        /// Get dynamic settings.
        /// </summary>
        /// <param name="request">Context request.</param>
        /// <returns>Response for context.</returns>
        private object Get(ContextRequest request)
        {
            // Builds a full context snapshot from the caches; only the gain and volume handlers
            // use it, after a device change.
            var response = new ContextResponse();
            var context = new Context();

            // Each part is read with the request's marks, and the returned marks are copied into
            // General below.
            context.Info = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out var infoMark);
            context.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out var settingsMark);
            context.DynamicSettings = DeviceContextHelper.Instance.GetDynamicSettings(request.BootMark, request.DynamicSettingsMark, out var dynamicSettingsMark);
            context.Statistics = DeviceContextHelper.Instance.GetStatistics(request.BootMark, request.StatisticsMark, out var statisticsMark);
            context.Log = DeviceContextHelper.Instance.GetLog(request.BootMark, request.LogMark, out var logMark);

            // The marks in General let a client tell which parts of the context it already has.
            context.General.InfoMark = infoMark;
            context.General.SettingsMark = settingsMark;
            context.General.DynamicSettingsMark = dynamicSettingsMark;
            context.General.StatisticsMark = statisticsMark;
            // The boot and user-account marks come from the helper's current values rather than
            // from the calls above.
            context.General.BootMark = DeviceContextHelper.Instance.BootMark;
            // GeneralMark is always 0 here.
            context.General.GeneralMark = 0;
            context.General.UserAccountMark = DeviceContextHelper.Instance.UserAccountMark;
            context.General.LogMark = logMark;

            // The response carries the current UTC time and the local time zone's offset at this
            // moment.
            context.General.UtcTime = new SystemTime(DateTime.UtcNow);
            context.General.UtcOffset = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);

            response.Context = context;
            return response;
        }

        /// <summary>
        /// Set framerate family
        /// </summary>
        /// <param name="settings">Settings data.</param>
        private void SetFramerateFamily(ref Settings settings, string framerate)
        {
            // Stores the frame-rate family and moves each LocalVideoOut forced mode that falls
            // outside that family to the nearest mode that fits. For example, switching to "25/50"
            // when an output is forced to a 60 fps mode gives a quotient of 60, which lands in the
            // 30/60 group and fails to match. The mode is then looked up again near 50 fps.
            settings.Pipeline.FramerateFamily = framerate;
            foreach (var module in settings.Pipeline.Modules.Where(m => m is LocalVideoOut))
            {
                LocalVideoOut localVideoOut = module as LocalVideoOut;
                // The forced mode string is parsed into video parameters to get its frame-rate
                // fraction.
                VideoParameters videoParameter = localVideoOut.Settings.ForcedVideoOutMode.GetVideoParameterFromString();
                var frameRateMatched = false;
                // The case labels are whole numbers, so a fractional rate such as 30000/1001 must
                // reduce to 29 to land in the 29.97/59.94 group. Rates outside the listed values
                // never match and are always moved.
                switch (videoParameter.Mode.FrameRate.Numerator / videoParameter.Mode.FrameRate.Denominator)
                {
                    case 25:
                    case 50:
                        if (framerate == "25/50")
                            frameRateMatched = true;
                        break;
                    case 23:
                    case 29:
                    case 59:
                        if (framerate == "29.97/59.94")
                            frameRateMatched = true;
                        break;
                    case 24:
                    case 30:
                    case 60:
                        if (framerate == "30/60")
                            frameRateMatched = true;
                        break;
                }
                if (!frameRateMatched)
                {
                    // The target rate defaults to 60 for "30/60", and becomes 50 for "25/50" or 59
                    // for "29.97/59.94".
                    var currentFramerate = 60;
                    if (framerate == "25/50")
                    {
                        currentFramerate = 50;
                    }
                    else if (framerate == "29.97/59.94")
                    {
                        currentFramerate = 59;
                    }
                    // The forced mode is replaced by the nearest resolution at the target rate.
                    var forcedMode = localVideoOut.Settings.ForcedVideoOutMode.FindNeareastMatchingResolution(currentFramerate);
                    localVideoOut.Settings.ForcedVideoOutMode = forcedMode;
                }
            }
        }

        /// <summary>
        /// Maps an output mode string onto the given frame-rate family, keeping resolution and scan
        /// type and swapping the rate. For example, "1080i30" under "25/50" becomes "1080i25". An
        /// unlisted mode or family returns null, and the SDI output update turns that into a 400.
        /// </summary>
        private string FormatOutputFormat(string requestedMode, string framerateFamily)
        {
            string formattedMode = null;
            // Under 25/50, both the 23/24 and 29/30 rates fold to 25 and the 59/60 rates fold to
            // 50.
            if (framerateFamily == "25/50")
            {
                // If provided format is 1080p23, 1080p24, 1080p29 or 1080p30 then format appropriately
                if (requestedMode == "1080p23" || requestedMode == "1080p24" ||
                    requestedMode == "1080p29" || requestedMode == "1080p30")
                {
                    formattedMode = "1080p25";
                }
                else if (requestedMode == "1080i29" || requestedMode == "1080i30")
                {
                    formattedMode = "1080i25";
                }
                else if (requestedMode == "720p59" || requestedMode == "720p60")
                {
                    formattedMode = "720p50";
                }
                else if (requestedMode == "1080p59" || requestedMode == "1080p60")
                {
                    formattedMode = "1080p50";
                }
                else if (requestedMode == "2160p59" || requestedMode == "2160p60")
                {
                    formattedMode = "2160p50";
                }
                else if (requestedMode == "1080p25" || requestedMode == "1080p50" || requestedMode == "1080i25" ||
                         requestedMode == "2160p50" || requestedMode == "720p50")
                {
                    // Set as is if requested format is 25, 50
                    formattedMode = requestedMode;
                }
            }
            else if (framerateFamily == "29.97/59.94")
            {
                // Under 29.97/59.94, 1080p24 maps to 1080p23, 25 and 30 map to 29, and 50 and 60
                // map to 59.
                if (requestedMode == "1080p24")
                {
                    formattedMode = "1080p23";
                }
                else if (requestedMode == "720p50" || requestedMode == "720p60")
                {
                    formattedMode = "720p59";
                }
                else if (requestedMode == "1080p25" || requestedMode == "1080p30")
                {
                    formattedMode = "1080p29";
                }
                else if (requestedMode == "1080p50" || requestedMode == "1080p60")
                {
                    formattedMode = "1080p59";
                }
                else if (requestedMode == "1080i25" || requestedMode == "1080i30")
                {
                    formattedMode = "1080i29";
                }
                else if (requestedMode == "2160p50" || requestedMode == "2160p60")
                {
                    formattedMode = "2160p59";
                }
                else if (requestedMode == "1080p23" || requestedMode == "1080p29" || requestedMode == "1080i29" ||
                         requestedMode == "1080p59" || requestedMode == "2160p59" || requestedMode == "720p59")
                {
                    // Set as is
                    formattedMode = requestedMode;
                }
            }
            else if (framerateFamily == "30/60")
            {
                // Under 30/60, 1080p23 maps to 1080p24, 25 and 29 map to 30, and 50 and 59 map to
                // 60.
                if (requestedMode == "1080p23")
                {
                    formattedMode = "1080p24";
                }
                else if (requestedMode == "720p50" || requestedMode == "720p59")
                {
                    formattedMode = "720p60";
                }
                else if (requestedMode == "1080p25" || requestedMode == "1080p29")
                {
                    formattedMode = "1080p30";
                }
                else if (requestedMode == "1080p50" || requestedMode == "1080p59")
                {
                    formattedMode = "1080p60";
                }
                else if (requestedMode == "1080i25" || requestedMode == "1080i29")
                {
                    formattedMode = "1080i30";
                }
                else if (requestedMode == "2160p50" || requestedMode == "2160p59")
                {
                    formattedMode = "2160p60";
                }
                else if (requestedMode == "1080p24" || requestedMode == "1080p30" || requestedMode == "1080i30" ||
                         requestedMode == "1080p60" || requestedMode == "2160p60" || requestedMode == "720p60")
                {
                    // Set as is
                    formattedMode = requestedMode;
                }
            }
            // formattedMode is still null if the family is unknown or no rule above matched.
            return formattedMode;
        }

        /// <summary>
        /// Creates a receiver of the matching protocol for a streamer and copies that streamer's
        /// network settings. FriendlyName is set to the streamer's ModuleID in "N" format, which
        /// the SDI output query later reports as InputStreamGUID. A null input gives an RTSP
        /// placeholder named with an all-zero GUID. Any other module type returns null.
        /// </summary>
        private IModule CreateNetReceiverFromStream(IModule inputStream)
        {
            IModule newNetReceiver = null;
            if (inputStream is Streamer<RTSPSettings>)
            {
                newNetReceiver = new NetReceiver<NetReceiverSettingsRTSP>();
                var rtspNetReceiver = newNetReceiver as NetReceiver<NetReceiverSettingsRTSP>;
                var rtspStreamer = inputStream as Streamer<RTSPSettings>;
                rtspNetReceiver.FriendlyName = rtspStreamer.ModuleID.ToString("N");
                // The RTSP receiver's URI is built from the streamer's source address; the Uri
                // constructor throws if that text is not a valid URI.
                rtspNetReceiver.Settings.Uri = new Uri(rtspStreamer.Settings.StreamSourceAddress);
                rtspNetReceiver.Settings.NetworkInterface = rtspStreamer.Settings.NetworkInterface;
                rtspNetReceiver.Settings.RoutingScheme = rtspStreamer.Settings.RoutingScheme;
                rtspNetReceiver.Settings.MulticastAddress = rtspStreamer.Settings.MulticastAddress;
            }
            else if (inputStream is Streamer<MPEG2TSSettings>)
            {
                newNetReceiver = new NetReceiver<NetReceiverSettingsMP2TS>();
                var mp2tsNetReceiver = newNetReceiver as NetReceiver<NetReceiverSettingsMP2TS>;
                var mp2tsStreamer = inputStream as Streamer<MPEG2TSSettings>;
                mp2tsNetReceiver.FriendlyName = mp2tsStreamer.ModuleID.ToString("N");
                // For MPEG-2 TS, the interface, multicast and unicast addresses, routing scheme
                // and base port are copied.
                mp2tsNetReceiver.Settings.NetworkInterface = mp2tsStreamer.Settings.NetworkInterface;
                mp2tsNetReceiver.Settings.MulticastAddress = mp2tsStreamer.Settings.MulticastAddress;
                mp2tsNetReceiver.Settings.RoutingScheme = mp2tsStreamer.Settings.RoutingScheme;
                mp2tsNetReceiver.Settings.UnicastAddress = mp2tsStreamer.Settings.UnicastAddress;
                mp2tsNetReceiver.Settings.BasePort = mp2tsStreamer.Settings.BasePort;
            }
            else if (inputStream is Streamer<SRTSettings>)
            {
                newNetReceiver = new NetReceiver<NetReceiverSettingsSRT>();
                var srtNetReceiver = newNetReceiver as NetReceiver<NetReceiverSettingsSRT>;
                var srtStreamer = inputStream as Streamer<SRTSettings>;
                srtNetReceiver.FriendlyName = srtStreamer.ModuleID.ToString("N");
                srtNetReceiver.Settings.NetworkInterface = srtStreamer.Settings.NetworkInterface;
                srtNetReceiver.Settings.UnicastAddress = srtStreamer.Settings.UnicastAddress;
                srtNetReceiver.Settings.BasePort = srtStreamer.Settings.BasePort;
                // The encryption setting is cast to a key length; the existing note lists the
                // values the receiver expects.
                srtNetReceiver.Settings.EncryptionKeyLength = (uint)srtStreamer.Settings.Encryption; // Need to send 0, 16, 24, or 32
                srtNetReceiver.Settings.Passphrase = srtStreamer.Settings.Passphrase;
                srtNetReceiver.Settings.SrtMode = srtStreamer.Settings.SrtMode;
                srtNetReceiver.Settings.Latency = srtStreamer.Settings.Latency;
            }
            else if (inputStream is Streamer<RTPSettings>)
            {
                newNetReceiver = new NetReceiver<NetReceiverSettingsRTP>();
                var rtpNetReceiver = newNetReceiver as NetReceiver<NetReceiverSettingsRTP>;
                var rtpStreamer = inputStream as Streamer<RTPSettings>;
                rtpNetReceiver.FriendlyName = rtpStreamer.ModuleID.ToString("N");
                rtpNetReceiver.Settings.NetworkInterface = rtpStreamer.Settings.NetworkInterface;
                rtpNetReceiver.Settings.MulticastAddress = rtpStreamer.Settings.MulticastAddress;
                rtpNetReceiver.Settings.RoutingScheme = rtpStreamer.Settings.RoutingScheme;
                rtpNetReceiver.Settings.UnicastAddress = rtpStreamer.Settings.UnicastAddress;
                rtpNetReceiver.Settings.BasePort = rtpStreamer.Settings.BasePort;
                // RTP audio is placed two ports above the base port. For example, a base port of
                // 5000 gives an audio port of 5002.
                rtpNetReceiver.Settings.AudioPort = rtpStreamer.Settings.BasePort + 2;
            }
            else if (inputStream == null)
            {
                // There is no input, maybe None has been selected in UI
                newNetReceiver = new NetReceiver<NetReceiverSettingsRTSP>();
                var rtspNetReceiver = newNetReceiver as NetReceiver<NetReceiverSettingsRTSP>;
                // The placeholder's name is the all-zero GUID, matching the Guid.Empty "None" case
                // in the SDI output update.
                rtspNetReceiver.FriendlyName = Guid.Empty.ToString("N");
                rtspNetReceiver.Settings.Uri = new Uri("rtsp://");
            }
            return newNetReceiver;
        }

        /// <summary>
        /// Makes the ancillary output that hangs off a receiver's chain match the connect flag.
        /// When connecting with no ancillary output at the end of the chain, one is created on the
        /// video output's port and wired to the receiver's direct output. It then copies the video
        /// output's UserAction and forced mode; when not connecting, an existing ancillary output
        /// is set to Stop.
        /// </summary>
        private void ConnectAncillaryDataToOutput(IModule netReceiver, bool connect, Pipeline pipeline)
        {
            List<IModule> downstreamLastModules = new List<IModule>();
            // All end modules downstream of the receiver are collected, so the existing ancillary
            // and video outputs can be found among them.
            GetDownstreamLastModules(netReceiver, downstreamLastModules);
            LocalAncillaryOut localAncillaryOut = downstreamLastModules.FirstOrDefault(m => m is LocalAncillaryOut) as LocalAncillaryOut;
            LocalVideoOut localVideoOut = downstreamLastModules.FirstOrDefault(m => m is LocalVideoOut) as LocalVideoOut;
            if (localAncillaryOut == null && connect)
            {
                localAncillaryOut = new LocalAncillaryOut();
                // The new ancillary output takes the video output's port, which requires a
                // LocalVideoOut among the downstream end modules.
                localAncillaryOut.PortIndex = localVideoOut.PortIndex; // Match the max port index
                var outputModule = (netReceiver as IOutModule)?.Out;
                // The new module is added and connected only when the receiver has a direct output
                // module.
                if(outputModule != null) //Validate
                {
                    pipeline.Modules.Add(localAncillaryOut); //Add to pipeline, Pipeline sorts by connection index
                    pipeline.Connect(outputModule, localAncillaryOut); //Connect here
                }
            }
            if (connect && localAncillaryOut != null) // Were connecting and there's an output
            {
                // When connecting, the ancillary output mirrors the video output's run state and
                // forced mode, so both change together.
                localAncillaryOut.Settings.UserAction = localVideoOut.Settings.UserAction;
                localAncillaryOut.Settings.ForcedVideoOutMode = localVideoOut.Settings.ForcedVideoOutMode;
            }
            else if (localAncillaryOut != null) // Were disconnecting and there's an output, disable 
            {
                // When not connecting, the ancillary output is kept but stopped.
                localAncillaryOut.Settings.UserAction = UserAction.Stop;
            }
        }

        /// <summary>
        /// Mirrors GetUpstreamRootModules in the other direction: follows a single Out, or else
        /// each entry of Outs, and appends modules with no outputs. A module reachable by two paths
        /// is appended once per path.
        /// </summary>
        private void GetDownstreamLastModules(IModule module, List<IModule> downstreamLastModules)
        {
            var outModule = module as IOutModule;
            var outModules = module as IOutModules;
            if (outModule?.Out != null)
            {
                GetDownstreamLastModules(outModule.Out, downstreamLastModules);
            }
            else if (outModules?.Outs?.Count > 0)
            {
                foreach (var downstreamModule in outModules.Outs)
                {
                    GetDownstreamLastModules(downstreamModule, downstreamLastModules);
                }
            }
            else
            {
                downstreamLastModules.Add(module);
            }
        }

        /// <summary>
        /// Reports whether an audio capture in PCM mode feeds an encoder or an RTP or RTMP
        /// streamer. It walks three fixed levels below the capture: each audio output, that
        /// output's Out, each of its Outs, and finally those modules' Outs. It returns false at
        /// once when PCM mode is off.
        /// </summary>
        private bool HasInvalidDownstreamModules(AudioCapture audioCapture)
        {
            bool hasEncoder = false;

            if(audioCapture.Settings.EnablePCMMode)
            {
                foreach (IModule localAudio in audioCapture.Outs) //LocalAudioOut por instead of Decoder
                {
                    IModule localVideo = (localAudio as IOutModule).Out;
                    foreach (IModule sdiOut in (localVideo as IOutModules).Outs)
                    {
                        List<IModule> downstreamModules = (sdiOut as IOutModules).Outs;
                        // An Encoder or an RTP or RTMP streamer at that depth counts as invalid
                        // for raw capture.
                        var query = downstreamModules.Where(module => module is Encoder || module is Streamer<RTPSettings> || module is Streamer<RTMPSettings>);
                        if(query.Any())
                        {
                            hasEncoder = true;
                            // break leaves only the inner loop; the outer loop keeps going, but
                            // the result stays true.
                            break;
                        }
                    }
                }
            }
            return hasEncoder;
        }

        #endregion
    }
}
