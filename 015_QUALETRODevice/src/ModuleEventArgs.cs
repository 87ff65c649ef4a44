/*
 * Event argument types raised by device modules, in two separate families: ModuleEventArgs and its
 * subclasses identify a module by Guid, while XMSLModuleEventArgs and its subclasses identify it
 * by a UInt64 handle, and the two families share no base beyond EventArgs. Each constructor sets
 * its values once, and only some properties keep a public setter, so handlers can still change
 * those.
 */
using System;
using QUALETRO.Types;

namespace QUALETRO.Device
{
	#region Delegates & Event Arg Classes
	public class ModuleEventArgs : EventArgs
	{
		public ModuleEventArgs(Guid moduleID)
		{
			ModuleID = moduleID;
		}

		public Guid ModuleID { get; private set; }
	}

	public class StreamerActionEventArgs : ModuleEventArgs
	{
		/// <summary>
		/// The isProcessing argument is stored as IsActive; no separate processing flag is kept.
		/// </summary>
		public StreamerActionEventArgs(Guid moduleID, bool isProcessing) : base(moduleID) { IsActive = isProcessing; }

		public bool IsActive { get; set; }
	}

	public class StreamerEventArgs : ModuleEventArgs
	{
		/// <summary>
		/// isStreamSourceAddressUnavailable is optional and is false when callers omit it;
		/// ConnectionState is not among the parameters, so it holds its enum default until it is
		/// assigned after construction.
		/// </summary>
		public StreamerEventArgs(Guid moduleID, bool isActive, string serverURL, StreamingProtocol protocol, string sessionDescriptionProtocol, String friendlyName, global::QUALETRO.Types.Size frameSize, FrameRate frameRate, PixelFormat pixelFormat, bool isAudioPresent, AACProfile audioProfile,bool streamCredentialsExist, bool isStreamSourceAddressUnavailable = false) : base(moduleID)
		{
			IsActive = isActive;
			ServerURL = serverURL;
			Protocol = protocol;
			SessionDescriptionProtocol = sessionDescriptionProtocol;
			FriendlyName = friendlyName;
			FrameSize = frameSize;
			FrameRate = frameRate;
			PixelFormat = pixelFormat;
			IsAudioPresent = isAudioPresent;
			AACProfile = audioProfile;
			StreamCredentialsExist = streamCredentialsExist;
			IsStreamSourceAddressUnavailable = isStreamSourceAddressUnavailable;
		}

		public bool IsActive { get; set; }
		/// <summary>
		/// Unlike most of the other stream properties, ServerURL has a private setter, so only the
		/// constructor sets it.
		/// </summary>
		public string ServerURL { get; private set; }
		public StreamingProtocol Protocol { get; set; }
		public string SessionDescriptionProtocol { get; set; }
		public string FriendlyName { get; set; }
		public Size FrameSize { get; set; }
		public FrameRate FrameRate { get; set; }
		public PixelFormat PixelFormat { get; set; }
		public bool IsAudioPresent { get; set; }
		public AACProfile AACProfile { get; set; }
		public bool StreamCredentialsExist { get; set; }
		public bool IsStreamSourceAddressUnavailable { get; set; }
		/// <summary>A received stream's connection (a net client's); None for the others.</summary>
		public ConnectionState ConnectionState { get; set; }
	}

	/// <summary>
	/// One type carries both the open and the close case, told apart by IsOpening, with FilePath
	/// and FileDuration set either way.
	/// </summary>
	public class XMSLFileOpenClosedEventArgs : XMSLModuleEventArgs
	{
		public XMSLFileOpenClosedEventArgs(UInt64 moduleHandle, bool isOpening, string filePath, TimeSpan fileDuration) : base(moduleHandle)
		{
			IsOpening = isOpening;
			FilePath = filePath;
			FileDuration = fileDuration;
		}

		public bool IsOpening { get; private set; }
		public string FilePath { get; private set; }
		public TimeSpan FileDuration { get; private set; }
	}

	public class XMSLModuleReturnCodeEventArgs : XMSLModuleEventArgs
	{
		public XMSLModuleReturnCodeEventArgs(UInt64 moduleHandle, LowLevelReturnCode returnCode) : base(moduleHandle)
		{
			ReturnCode = returnCode;
		}

		public LowLevelReturnCode ReturnCode { get; private set; }
	}

	public class XMSLModuleEventArgs : EventArgs
	{
		public XMSLModuleEventArgs(UInt64 moduleHandle)
		{
			ModuleHandle = moduleHandle;
		}

		public UInt64 ModuleHandle { get; private set; }
	}

	/// <summary>
	/// IsReady, ServerURL and SessionProtocol have private setters, so handlers cannot change them.
	/// </summary>
	public class XMSLNetServerEventArgs : XMSLModuleEventArgs
	{
		public XMSLNetServerEventArgs(UInt64 moduleHandle, bool isReady, string serverURL, String sessionProtocol) : base(moduleHandle)
		{
			IsReady = isReady;
			ServerURL = serverURL;
			SessionProtocol = sessionProtocol;
		}

		public bool IsReady { get; private set; }
		public string ServerURL { get; private set; }
		public string SessionProtocol { get; private set; }
	}
	#endregion

}
