/*
 * ServiceStack request and response DTOs for the REST API that lists, creates, updates, deletes,
 * starts and stops recorder modules on an encoder, and that also sets network share credentials
 * and lists recording destinations. Each request class is bound to one or more route templates:
 * path segments fill Version and the GUID properties, PendingChanges comes from the query string,
 * and the remaining fields come from the body. IReturn<T> on each request names its response type,
 * so a typed ServiceStack client knows what to deserialize. Every request also has BootMark and
 * SettingsMark, which its constructor sets to zero and which [IgnoreDataMember] keeps out of
 * serialization. Most responses wrap an AggregateResult.
 */
using System;
using System.Collections.Generic;
using ServiceStack;
using QUALETRO.Types;
using System.Runtime.Serialization;
using ServiceStack.DataAnnotations;

namespace QUALETRO.WebServiceModel.RealRestAPI
{
    /// <summary>
    /// One DTO serves two GET routes. On the shorter route no RecorderGUID segment is bound, so the
    /// property keeps the Guid.Empty set in the constructor. That empty value is what separates a
    /// request for the whole list from a request for one recorder.
    /// </summary>
    [ServiceStack.Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/recorders",
        "GET",
        Summary="Get the list of the recorders on an encoder module")]
    [ServiceStack.Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/recorders/{RecorderGUID}",
        "GET",
        Summary="Get a specific recoder module")]
    [ServiceStack.Tag("Recorder module")]
    [ServiceStack.Tag("Encoder")]
	public class GetRecorderRequest : IReturn<GetRecorderResponse>, IApiVersion, IPendingChanges
	{
		/// <summary>
		/// [IgnoreDataMember] keeps this mark out of the serialized contract, so a client cannot
		/// send it in the body or read it back. It starts at zero from the constructor and can only
		/// be set in code after binding.
		/// </summary>
		[IgnoreDataMember]
		public long BootMark { get; set; }
		[IgnoreDataMember]
		public long SettingsMark { get; set; }

        /// <summary>
        /// The constructor gives the two marks a known starting value of zero. It makes
        /// RecorderGUID explicitly Guid.Empty so that the list route, which has no recorder
        /// segment, leaves a predictable sentinel.
        /// </summary>
        public GetRecorderRequest()
        {
            BootMark = 0;
            SettingsMark = 0;
            RecorderGUID = Guid.Empty;
        }

        /// <summary>
        /// Version is read from the first route segment; for example, /api/v1.6/... gives "v1.6".
        /// It is the member that IApiVersion exposes on every request in this file.
        /// </summary>
        [ApiMemberAttribute(Description = "API version, current version is \"v1.6\"", ParameterType = "path", DataType="string", IsRequired = true)]
        public string Version { get; set; }

        [ApiMemberAttribute(Description = "GUID representing the processor module ID", IsRequired = true, ParameterType = "path")]
        public Guid ProcessorGUID { get; set; }

        [ApiMemberAttribute(Description = "GUID representing the encoder module ID", IsRequired = true, ParameterType = "path")]
        public Guid EncoderGUID { get; set; }

        /// <summary>
        /// The Route value limits this parameter's documentation to the longer template. On that
        /// template it is filled from the final path segment, and on the shorter one it stays
        /// empty.
        /// </summary>
        [ApiMemberAttribute(Description = "GUID representing the recorder module ID", IsRequired = false, ParameterType = "path", Route="/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/recorders/{RecorderGUID}")]
        public Guid RecorderGUID { get; set; }

        /// <summary>
        /// This is a plain bool, so it is false when the query string omits it. It becomes true
        /// only with something like ?PendingChanges=true, and it picks the pending copy of the
        /// settings instead of the applied one.
        /// </summary>
        [ApiMemberAttribute(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
	}

	/// <summary>
	/// The response derives from LinkedResponse, so any members of that base class come along with
	/// the recorder list.
	/// </summary>
	public class GetRecorderResponse : LinkedResponse
	{
        public GetRecorderResponse()
        {
            // The list is created up front, so a response with no recorders serializes as an empty
            // array rather than null.
            Recorders = new List<Recorder>();
        }

        /// <summary>
        /// It holds every recorder on the encoder for the list route, or the single requested
        /// recorder for the route that carries a RecorderGUID.
        /// </summary>
        [ApiMemberAttribute(Description = "List of recorder modules present on the encoder or the requested recorder")]
        public List<Recorder> Recorders { get; set; }
    }

    /// <summary>
    /// Add uses POST on the collection route only. It has no RecorderGUID member because the
    /// recorder does not exist yet, and its identity comes back in AddRecorderResponse.
    /// </summary>
    [ServiceStack.Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/recorders",
        "POST",
        Summary="Create a new recorder on the encoder")]
    [ServiceStack.Tag("Recorder module")]
    [ServiceStack.Tag("Encoder")]
    public class AddRecorderRequest : IReturn<AddRecorderResponse>, IApiVersion, IPendingChanges
	{
		[IgnoreDataMember]
		public long BootMark { get; set; }
		[IgnoreDataMember]
		public long SettingsMark { get; set; }

        public AddRecorderRequest()
        {
            BootMark = 0;
            SettingsMark = 0;
        }

        [ApiMemberAttribute(Description = "API version, current version is \"v1.6\"", ParameterType = "path", DataType="string", IsRequired = true)]
        public string Version { get; set; }

        [ApiMemberAttribute(Description = "GUID representing the processor module ID", IsRequired = true, ParameterType = "path")]
        public Guid ProcessorGUID { get; set; }

        [ApiMemberAttribute(Description = "GUID representing the encoder module ID", IsRequired = true, ParameterType = "path")]
        public Guid EncoderGUID { get; set; }

        /// <summary>
        /// The new recorder's configuration arrives in the request body as a RecorderSettings
        /// object, not as a full Recorder. It is marked not required and nothing initializes it, so
        /// it is null when the body omits it.
        /// </summary>
        [ApiMemberAttribute(Description = "New recorder module settings", IsRequired = false, ParameterType = "body")]
        public RecorderSettings RecorderSettings { get; set; }

        [ApiMemberAttribute(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
	}

	/// <summary>
	/// The response returns the created Recorder along with the AggregateResult of the device
	/// operations. It has no constructor, so either property can be null if it is never assigned.
	/// </summary>
	public class AddRecorderResponse
	{
        [ApiMemberAttribute(Description = "Newly created module")]
        public Recorder Recorder { get; set; }

        [ApiMemberAttribute(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
	}

    /// <summary>
    /// Update is a PUT on the single-recorder route. The target is identified by the path GUIDs,
    /// and the new state comes from the Recorder object in the body.
    /// </summary>
    [ServiceStack.Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/recorders/{RecorderGUID}",
        "PUT",
        Summary="Update the settings of a recorder")]
    [ServiceStack.Tag("Recorder module")]
    [ServiceStack.Tag("Encoder")]
    public class UpdateRecorderRequest : IReturn<UpdateRecorderResponse>, IApiVersion, IPendingChanges
	{
		[IgnoreDataMember]
		public long BootMark { get; set; }
		[IgnoreDataMember]
		public long SettingsMark { get; set; }

        public UpdateRecorderRequest()
        {
            BootMark = 0;
            SettingsMark = 0;
        }

        [ApiMemberAttribute(Description = "API version, current version is \"v1.6\"", ParameterType = "path", DataType="string", IsRequired = true)]
        public string Version { get; set; }

        [ApiMemberAttribute(Description = "GUID representing the processor module ID", IsRequired = true, ParameterType = "path")]
        public Guid ProcessorGUID { get; set; }

        [ApiMemberAttribute(Description = "GUID representing the encoder module ID", IsRequired = true, ParameterType = "path")]
        public Guid EncoderGUID { get; set; }

        [ApiMemberAttribute(Description = "GUID representing the recorder module ID", IsRequired = true, ParameterType = "path")]
        public Guid RecorderGUID { get; set; }

        /// <summary>
        /// Update takes a whole Recorder, which differs from the RecorderSettings object that Add
        /// accepts.
        /// </summary>
        [ApiMemberAttribute(Description = "Encoder module to update", IsRequired = true, ParameterType = "body")]
        public Recorder Recorder { get; set; }

        [ApiMemberAttribute(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
	}

	/// <summary>
	/// This response, and the Delete, Start, Stop and network share responses below, carry only an
	/// AggregateResult. That result reports the outcome of the operations run on the device.
	/// </summary>
	public class UpdateRecorderResponse
	{
        [ApiMemberAttribute(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
	}

    /// <summary>
    /// Delete uses the same route template as GET and PUT for one recorder, and only the DELETE
    /// verb selects this DTO. It carries no body, only path identifiers and the PendingChanges
    /// flag.
    /// </summary>
    [ServiceStack.Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/recorders/{RecorderGUID}",
        "DELETE",
        Summary="Delete a recorder")]
    [ServiceStack.Tag("Recorder module")]
    [ServiceStack.Tag("Encoder")]
    public class DeleteRecorderRequest : IReturn<DeleteRecorderResponse>, IApiVersion, IPendingChanges
	{
		[IgnoreDataMember]
		public long BootMark { get; set; }
		[IgnoreDataMember]
		public long SettingsMark { get; set; }

        public DeleteRecorderRequest()
        {
            BootMark = 0;
            SettingsMark = 0;
        }

        [ApiMemberAttribute(Description = "API version, current version is \"v1.6\"", ParameterType = "path", DataType="string", IsRequired = true)]
        public string Version { get; set; }

        [ApiMemberAttribute(Description = "GUID representing the processor module ID", IsRequired = true, ParameterType = "path")]
        public Guid ProcessorGUID { get; set; }

        [ApiMemberAttribute(Description = "GUID representing the encoder module ID", IsRequired = true, ParameterType = "path")]
        public Guid EncoderGUID { get; set; }

        [ApiMemberAttribute(Description = "GUID representing the recorder module ID", IsRequired = true, ParameterType = "path")]
        public Guid RecorderGUID { get; set; }

        [ApiMemberAttribute(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
	}

	public class DeleteRecorderResponse
	{
        [ApiMemberAttribute(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
	}

    /// <summary>
    /// Start uses a PUT on the recorder route with a fixed /start suffix, so the action comes from
    /// the path and not from body data. The request holds identifiers and the PendingChanges flag
    /// only.
    /// </summary>
    [ServiceStack.Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/recorders/{RecorderGUID}/start",
        "PUT",
        Summary="Start the recoder module if it wasn't enabled")]
    [ServiceStack.Tag("Recorder module")]
    [ServiceStack.Tag("Encoder")]
    public class StartRecorderRequest : IReturn<StartRecorderResponse>, IApiVersion, IPendingChanges
	{
		[IgnoreDataMember]
		public long BootMark { get; set; }
		[IgnoreDataMember]
		public long SettingsMark { get; set; }

        public StartRecorderRequest()
        {
            BootMark = 0;
            SettingsMark = 0;
        }

        [ApiMemberAttribute(Description = "API version, current version is \"v1.6\"", ParameterType = "path", DataType="string", IsRequired = true)]
        public string Version { get; set; }

        [ApiMemberAttribute(Description = "GUID representing the processor module ID", IsRequired = true, ParameterType = "path")]
        public Guid ProcessorGUID { get; set; }

        [ApiMemberAttribute(Description = "GUID representing the encoder module ID", IsRequired = true, ParameterType = "path")]
        public Guid EncoderGUID { get; set; }

        [ApiMemberAttribute(Description = "GUID representing the recorder module ID", IsRequired = true, ParameterType = "path")]
        public Guid RecorderGUID { get; set; }

        [ApiMemberAttribute(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
	}

	public class StartRecorderResponse
	{
        [ApiMemberAttribute(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
	}

    /// <summary>
    /// Stop mirrors Start exactly, differing only in the /stop suffix. A caller switches between
    /// the two by changing that last segment.
    /// </summary>
    [ServiceStack.Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/recorders/{RecorderGUID}/stop",
        "PUT",
        Summary="Stop the recorder module if it was running")]
    [ServiceStack.Tag("Recorder module")]
    [ServiceStack.Tag("Encoder")]
    public class StopRecorderRequest : IReturn<StopRecorderResponse>, IApiVersion, IPendingChanges
	{
		[IgnoreDataMember]
		public long BootMark { get; set; }
		[IgnoreDataMember]
		public long SettingsMark { get; set; }

        public StopRecorderRequest()
        {
            BootMark = 0;
            SettingsMark = 0;
        }

        [ApiMemberAttribute(Description = "API version, current version is \"v1.6\"", ParameterType = "path", DataType="string", IsRequired = true)]
        public string Version { get; set; }

        [ApiMemberAttribute(Description = "GUID representing the processor module ID", IsRequired = true, ParameterType = "path")]
        public Guid ProcessorGUID { get; set; }

        [ApiMemberAttribute(Description = "GUID representing the encoder module ID", IsRequired = true, ParameterType = "path")]
        public Guid EncoderGUID { get; set; }

        [ApiMemberAttribute(Description = "GUID representing the recorder module ID", IsRequired = true, ParameterType = "path")]
        public Guid RecorderGUID { get; set; }

        [ApiMemberAttribute(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
	}

	public class StopRecorderResponse
	{
        [ApiMemberAttribute(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
	}

    /// <summary>
    /// This route sits under /api/{Version} without any processor or encoder segment, so the
    /// credentials are not tied to a particular module. The class does not implement
    /// IPendingChanges and has no PendingChanges flag. As the route Notes say, sending a Path with
    /// null Credentials removes the share.
    /// </summary>
    [ServiceStack.Route("/api/{Version}/networkshare",
        "PUT",
        Summary="Set the credentials for a network share",
        Notes="To remove a network share, set the path with a null Credentials")]
    [ServiceStack.Tag("Recorder module")]
    [ServiceStack.Tag("Encoder")]
    public class SetNetworkShareCredentialsRequest : IReturn<SetNetworkShareCredentialsResponse>, IApiVersion
    {
		[IgnoreDataMember]
		public long BootMark { get; set; }
		[IgnoreDataMember]
		public long SettingsMark { get; set; }

        public SetNetworkShareCredentialsRequest()
        {
            BootMark = 0;
            SettingsMark = 0;
        }

        [ApiMemberAttribute(Description = "API version, current version is \"v1.6\"", ParameterType = "path", DataType="string", IsRequired = true)]
        public string Version { get; set; }

        /// <summary>
        /// Path and Credentials are both read from the request body. Only Version comes from the
        /// URL.
        /// </summary>
        [ApiMemberAttribute(Description = "Network share path", IsRequired = true, ParameterType = "body", DataType="string")]
        public string Path { get; set; }

        [ApiMemberAttribute(Description = "Credentials for the network share", IsRequired = true, ParameterType = "body")]
        public Credentials Credentials { get; set; }
    }

	public class SetNetworkShareCredentialsResponse
	{
        [ApiMemberAttribute(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
	}
    
    /// <summary>
    /// Listing destinations needs only the API version. It has no module GUIDs and no
    /// PendingChanges flag, so the list is not scoped to a particular encoder.
    /// </summary>
    [ServiceStack.Route("/api/{Version}/recorderdestinations",
        "GET",
        Summary="Get the list of available record destinations")]
    [ServiceStack.Tag("Recorder module")]
    [ServiceStack.Tag("Encoder")]
    public class GetRecordDestinationsRequest : IReturn<GetRecordDestinationsResponse>, IApiVersion
    {
		[IgnoreDataMember]
		public long BootMark { get; set; }
		[IgnoreDataMember]
		public long SettingsMark { get; set; }

        public GetRecordDestinationsRequest()
        {
            BootMark = 0;
            SettingsMark = 0;
        }

        [ApiMemberAttribute(Description = "API version, current version is \"v1.6\"", ParameterType = "path", DataType="string", IsRequired = true)]
        public string Version { get; set; }
    }
    
	/// <summary>
	/// This response pairs the AggregateResult with the list of destinations.
	/// </summary>
	public class GetRecordDestinationsResponse
	{
        [ApiMemberAttribute(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }

        public GetRecordDestinationsResponse()
        {
            // The destination list is created up front, so when the device reports no destinations
            // the client receives an empty array rather than null. Result is not initialized and
            // stays null unless it is assigned.
            RecordingDestinations = new List<StorageInformation>();
        }

        [ApiMemberAttribute(Description = "List of available recording destinations")]
        public List<StorageInformation> RecordingDestinations { get; set; }
	}
}
