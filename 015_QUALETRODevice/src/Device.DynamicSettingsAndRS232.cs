/*
 * Applies and refreshes device runtime state. Dynamic audio settings are pushed to the pipeline
 * controller, and the dB values it reports are read back into the shared information object under
 * the syncInformation lock. Settings migration helpers give capture modules an action button and
 * replace MPEG2-TS streamers that have SRT enabled with SRT streamers. SetRS232Settings first
 * tears down whatever serial mode was running, then starts the requested one: an external process
 * checked through a status file, or an in-process thread on a SerialPort. Storage information is
 * rebuilt on demand or on a Unix signal, and listeners are notified only when it differs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using log4net;
using Mono.Unix;
using Mono.Unix.Native;
using QUALETRO.Types;
using Utilities.Device;

namespace QUALETRO.Device
{
	/// <summary>
	/// The public interface of All device objects.
	/// </summary>
	public partial class Device : IDisposable, IUnitNetwork
	{
		#region Constants, Readonly, Static Fields
		
		/// <summary>
		/// Values are raw 32-bit subsystem identifiers. Unknown is zero, so it is also the default
		/// of an unset field of this type.
		/// </summary>
		public enum SubSystemID : uint
		{
			Maevex6150DualAppliance = 0x0201102b,
			Maevex6150QuadAppliance = 0x0200102b,
			Unknown = 0,
			MonarchEdgeEncoder10Bit = 0x0600102b,
			MonarchEdgeEncoder8Bit = 0x0601102b,
			MonarchEdgeDecoder = 0x0602102b,
			MonarchEdgeEncoderDecoder = 0x0603102b,
		}
		private static readonly Log4netExt Log = new Log4netExt(LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
		private static readonly Log4netExt LogAudit = new Log4netExt(LogManager.GetLogger("AuditLogger"));
		#endregion
		#region Static Fields
		
		private static IDevice instance;
		#endregion
		
		#region Instance Methods
		
		/// <summary>
		/// Event handler called when NetworkShare status changed.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event.</param>
		void RecorderNetworkShareChangedHandler(object sender, EventArgs e)
		{
			// update internal info
			UpdateStorageInfo();
		}
		/// <summary>
		/// Planify a Device.SaveSettings() that will be executed after some little time.
		/// </summary>
		void LazySaveDynamicSettings()
		{
			// With no timer the call does nothing, so no save is scheduled. Toggling Enabled
			// restarts the countdown, so a burst of calls gives a single save after the last one.
			if (saveDynamicSettingsTimer != null)
			{
				// disable, then enable re-start the timer
				saveDynamicSettingsTimer.Enabled = false;
				saveDynamicSettingsTimer.Enabled = true;
			}
		}
		/// <summary>
		/// Applies the dynamic settings.
		/// </summary>
		void ApplyDynamicSettings()
		{
			// if DynamicSettings is null, leave
			if (DynamicSettings == null)
				return;
			// for each inputs settings
			foreach (InputDynamicSettings inputSettings in DynamicSettings.InputsSettings)
			{
				// Values are written first and then read back, so information holds the dB figure
				// the controller reports rather than a figure derived from settings. If the read
				// fails, information keeps its previous value.
				pipelineController.SetInputGain(inputSettings.PortIndex, inputSettings.Gain);
				pipelineController.SetInputMute(inputSettings.PortIndex, inputSettings.Mute);
				// A local copy is captured by the lambda below.
				int portIndex = inputSettings.PortIndex;
				int gain = 0;
				double gainInDb = 0;
				bool mute = false;
				var result = pipelineController.GetInputGainAndMute(portIndex, out gain, out gainInDb, out mute);
				if (result.IsSuccess)
				{
					// update information
					lock (syncInformation)
					{
						// Only analog audio inputs carry a dB gain. The first one on the matching
						// port is updated, and a port with no such entry is skipped.
						var inputInfo = information.InputsInformation.OfType<AnalogAudioInputInformation>().FirstOrDefault(i => i.PortIndex == portIndex);
						if (inputInfo != null)
						{
							inputInfo.CurrentGainInDb = gainInDb;
						}
					}
				}
			}
			// for each outputs settings
			foreach (OutputDynamicSettings outputSettings in DynamicSettings.OutputsSettings)
			{
				// Uses the same write-then-read-back pattern as the inputs, here for output volume
				// and mute.
				pipelineController.SetOutputVolume(outputSettings.PortIndex, outputSettings.Volume);
				pipelineController.SetOutputMute(outputSettings.PortIndex, outputSettings.Mute);
				int portIndex = outputSettings.PortIndex;
				int volume = 0;
				double volumeInDb = 0;
				bool mute = false;
				var result = pipelineController.GetOutputVolumeAndMute(portIndex, out volume, out volumeInDb, out mute);
				if (result.IsSuccess)
				{
					// update information
					lock (syncInformation)
					{
						var outputInfo = information.OutputsInformation.OfType<AnalogAudioOutputInformation>().FirstOrDefault(i => i.PortIndex == portIndex);
						if (outputInfo != null)
						{
							outputInfo.CurrentVolumeInDb = volumeInDb;
						}
					}
				}
			}
		}
		/// <summary>
		/// If action button hasn't already been affected to module settings, assign the first of them, so each input / output has a button (if they are enough button).
		/// </summary>
		/// <param name="settings">Settings.</param>
		void EnsureCaptureModuleActionButtonsAreValid(Settings settings)
		{
			// Null settings or a null pipeline leave everything unchanged.
			if (settings == null || settings.Pipeline == null)
				return;
			// Only modules whose ID is Invalid are changed, and each of them gets Button1. Several
			// capture modules can therefore end up on the same button.
			foreach (var videoCapture in settings.Pipeline.Modules.Where(m => m is VideoCapture))
			{
				var videoCaptureCasted = videoCapture as VideoCapture;
				if (videoCaptureCasted.Settings.ActionButtonID == ActionButtonID.Invalid)
					videoCaptureCasted.Settings.ActionButtonID = ActionButtonID.Button1;
			}
			// Audio capture modules get the same treatment as video captures.
			foreach (var videoCapture in settings.Pipeline.Modules.Where(m => m is AudioCapture))
			{
				var videoCaptureCasted = videoCapture as AudioCapture;
				if (videoCaptureCasted.Settings.ActionButtonID == ActionButtonID.Invalid)
					videoCaptureCasted.Settings.ActionButtonID = ActionButtonID.Button1;
			}
		}
		/// <summary>
		/// SRT support was added to QUALETRO-MV v3.0.0.
		/// This method when called try to convert an old MPEG2-TS stream with SRT enabled to an SRT stream.
		/// </summary>
		/// <param name="pipeline">Pipeline.</param>
		void UpgradeMpeg2TsSRTStreamToSRT(Pipeline pipeline)
		{
			// Matching streamers are collected first, so the module list is not being enumerated
			// while the next loop adds to it.
			var mpeg2TsSRTStreams = new List<Streamer<MPEG2TSSettings>>();
			foreach (var module in pipeline.Modules)
			{
				var mpeg2TsStreamer = module as Streamer<MPEG2TSSettings>;
				// Only MPEG2-TS streamers with EnableSRT set are converted. All other modules stay
				// as they are.
				if (mpeg2TsStreamer != null && mpeg2TsStreamer.Settings.EnableSRT)
					mpeg2TsSRTStreams.Add(module as Streamer<MPEG2TSSettings>);
			}
			foreach (var item in mpeg2TsSRTStreams)
			{
				// create an SRT stream
				var srtStreamer = new Streamer<SRTSettings>();
				// Only the settings the two types share are copied. Any SRT setting not listed
				// here keeps the new streamer's default.
				srtStreamer.Settings.ActionButtonID = item.Settings.ActionButtonID;
				srtStreamer.Settings.BasePort = item.Settings.BasePort;
				srtStreamer.Settings.FriendlyName = item.Settings.FriendlyName;
				srtStreamer.Settings.IsNetworkInterfaceIPv6 = item.Settings.IsNetworkInterfaceIPv6;
				srtStreamer.Settings.NetworkInterface = item.Settings.NetworkInterface;
				srtStreamer.Settings.StreamSourceAddress = item.Settings.StreamSourceAddress;
				srtStreamer.Settings.UserAction = item.Settings.UserAction;
				srtStreamer.Settings.RoutingScheme = item.Settings.RoutingScheme;
				srtStreamer.Settings.UnicastAddress = item.Settings.UnicastAddress;
				srtStreamer.Settings.IPv6UnicastAddress = item.Settings.IPv6UnicastAddress;
				srtStreamer.Settings.TimeToLive = item.Settings.TimeToLive;
				srtStreamer.Settings.Encryption = item.Settings.Encryption;
				srtStreamer.Settings.Latency = item.Settings.Latency;
				srtStreamer.Settings.Passphrase = item.Settings.Passphrase;
				// add the SRT stream
				pipeline.Modules.Add(srtStreamer);
				// connect its input to the same modules precedently connected
				pipeline.Connect(item.In, srtStreamer);
			}
			// Old streamers are removed only after every replacement is connected. Each new
			// streamer is wired from item.In while the old one still holds that link.
			foreach (var oldStream in mpeg2TsSRTStreams)
			{
				// remove link to and from it
				pipeline.DisconnectAndRemove(oldStream);
			}
		}
		#endregion

		/// <summary>
		/// Tracks one action button: its logical ID, the hardware IDs of its switch and LED,
		/// whether it is pressed, and the LED state last applied.
		/// </summary>
		class ActionButtonConfig
		{
			public ActionButtonID ActionButtonID { get; set; }
			public InterfaceHardwareID HardwareButtonID { get; set; }
			public InterfaceHardwareID HardwareButtonLEDID { get; set; }
			public bool IsPressed { get; set; }
			public LEDState CurrentLEDState { get; set; }
			/// <summary>
			/// Undefined is the first member, so it is the value of an unset state.
			/// </summary>
			public enum LEDState
			{
				Undefined,
				Off,
				On,
				Blink
			}
		}
		async Task<Result> SetRS232Settings(Rs232Settings settings)
		{
			var result = new Result(ResultValue.Success, "SetRS232Settings");

			// Any mode other than Transparent, or a disabled port, stops the forwarding thread and
			// closes the serial port.
			if (!settings.Enable || settings.Mode != RS232Mode.Transparent)
			{
				// Teardown runs when no cancellation is pending, which includes when no token
				// source exists.
				if (!(rs232CancelTokenSource?.IsCancellationRequested ?? false))
				{
					rs232CancelTokenSource?.Cancel();
					// Join waits for the thread to finish before the source is disposed, so the
					// thread never reads a disposed token.
					rs232Thread?.Join();
					rs232Thread = null;
					rs232CancelTokenSource?.Dispose();
					rs232CancelTokenSource = null;
				}
				if (rs232SerialPort?.IsOpen ?? false)
				{
					rs232SerialPort.Close();
				}
				rs232SerialPort = null;
				result = new Result(ResultValue.Success, "SetRS232Settings");
			}
			// Conduit and Tcp are served by an external process configured through a file. The old
			// status file is deleted first so a status left from an earlier run is not read as the
			// new one.
			if (settings.Enable && (settings.Mode == RS232Mode.Conduit || settings.Mode == RS232Mode.Tcp))
			{
				File.Delete(RS232StatusCodeFile);
				var isWritingRS232ConfigSuccessful = WriteRS232ConfigFile(settings);
				// The process is started only if the config file was written, because &&
				// short-circuits.
				if (isWritingRS232ConfigSuccessful && await StartRS232ProcessAsync().ConfigureAwait(false))
				{
					bool isWaitingForStatus = true;
					int sleepCount = 0;
					var statusCode = -1;
					// The file is polled up to 10 times with a 300 ms wait after each miss, so
					// about 3 s at most. If no status file appears, the result stays Success.
					while (isWaitingForStatus && sleepCount < 10)
					{
						if (File.Exists(RS232StatusCodeFile))
						{
							isWaitingForStatus = false;
							// The file must hold a single key=value pair. For example "<key> = 3"
							// splits into two parts; the key is trimmed and lowercased, and 3 is
							// parsed. Any other shape, or a different key, leaves the result
							// unchanged.
							string[] contents = File.ReadAllText(RS232StatusCodeFile).Split(new[] {"="}, StringSplitOptions.RemoveEmptyEntries);
							if (contents.Length == 2)
							{
								string key = contents[0].Trim().ToLowerInvariant();
								string value = contents[1].Trim();
								if (key == RS232ErrorCode && Int32.TryParse(value, out statusCode))
								{
									// Codes 1 to 5 all map to InvalidParameters. Code 0 and
									// unlisted codes keep the current result.
									switch (statusCode)
									{
										case 0:        // No error.
											break;
										case 1:
											result = new Result(ResultValue.InvalidParameters, "SetRS232SettingsAsync");
											break;
										case 2:
											result = new Result(ResultValue.InvalidParameters, "SetRS232SettingsAsync");
											break;
										case 3:
											result = new Result(ResultValue.InvalidParameters, "SetRS232SettingsAsync");
											break;
										case 4:
											result = new Result(ResultValue.InvalidParameters, "SetRS232SettingsAsync");
											break;
										case 5:
											result = new Result(ResultValue.InvalidParameters, "SetRS232SettingsAsync");
											break;
										default:
											break;
									}
								}
							}
						}

						// The delay is skipped once the file has been read, and the loop then
						// ends.
						if (isWaitingForStatus)
						{
							await Task.Delay(300).ConfigureAwait(false);
						}
						++sleepCount;
					}
				}
				else
				{
					result = new Result(ResultValue.OperationFailed, "SetRS232SettingsAsync");
				}
			}
			else if (await StopRS232ProcessAsync().ConfigureAwait(false))
			{
				// Every case that is not Conduit or Tcp (disabled, Transparent, NotSpecified)
				// stops the external process. The Transparent branch below may overwrite this
				// result.
				result = new Result(ResultValue.Success, "SetRS232Settings");
			}
			else
			{
				result = new Result(ResultValue.OperationFailed, "SetRS232Settings");
			}

			if (settings.Enable && settings.Mode == RS232Mode.Transparent)
			{
				// The forwarding thread ends (closing its port) before a new one starts: a thread
				// left reading a port closed under it throws when the next data comes.
				if (rs232Thread != null)
				{
					rs232CancelTokenSource?.Cancel();
					rs232Thread.Join();
					rs232Thread = null;
					rs232CancelTokenSource?.Dispose();
					rs232CancelTokenSource = null;
				}
				if (rs232SerialPort?.IsOpen ?? false)
				{
					rs232SerialPort.Close();
				}
				// A fresh token source is made if none exists or the last one was cancelled,
				// because a cancelled token cannot be reused.
				if (rs232CancelTokenSource?.IsCancellationRequested ?? true)
				{
					rs232CancelTokenSource = new CancellationTokenSource();
				}
				// The settings enums are cast directly to SerialPort's types, so their numeric
				// values must match Parity and StopBits.
				rs232SerialPort = new SerialPort(RS232SerialPortName, (int)settings.BaudRate, (Parity)settings.Parity, (int)settings.DataBits, (StopBits)settings.StopBits);
				rs232SerialPort.Open();
				// A null thread means forwarding did not start, and this is reported as
				// OperationFailed.
				rs232Thread = pipelineController.StartRS232Thread(rs232CancelTokenSource.Token, rs232SerialPort);
				if (rs232Thread != null)
				{
					result = new Result(ResultValue.Success, "SetRS232Settings");
				}
				else
				{
					result = new Result(ResultValue.OperationFailed, "SetRS232Settings");
				}
			}

			// With no forwarding mode asked, the port is the device's own command console.
			if (settings.Enable && settings.Mode == RS232Mode.NotSpecified)
			{
				// NotSpecified is not Transparent, so the teardown at the top of the method has
				// already run before these fields are replaced.
				rs232CancelTokenSource = new CancellationTokenSource();
				rs232SerialPort = new SerialPort(RS232SerialPortName, (int)settings.BaudRate, (Parity)settings.Parity, (int)settings.DataBits, (StopBits)settings.StopBits);
				rs232SerialPort.Open();
				pipelineController.StartRS232Thread(rs232SerialPort, rs232CancelTokenSource.Token);
			}

			return result;
		}

		/// <summary>
		/// Retrieves updated storage information
		/// </summary>
		void UpdateStorageInfo ()
		{
			// The new list is the refreshed external storage cache followed by the network share
			// entries. SequenceEqual compares in order, so a reordering also counts as a change.
			bool hasInfoChanged = false;
			var newInfo = new List<StorageInformation> ();
			externalStorage.Refresh ();
			newInfo.AddRange (externalStorage.GetStorageInfoCache());
			newInfo.AddRange (recorderNetworkShare.BuildStorageInfo ());
			lock (syncInformation) {
				if (
					Information.StoragesInformation == null 
					|| !Information.StoragesInformation.SequenceEqual (newInfo)
				) {
					Information.StoragesInformation = newInfo.ToArray ();
					hasInfoChanged = true;
				}
			}
			// Listeners are notified outside the lock, so they never run while syncInformation is
			// held.
			if (hasInfoChanged) {
				DispatchInfoChanged ();
			}
		}
		/// <summary>
		/// Observes signals in order to update network storage information and to disable or enable the LCD
		/// </summary>
		async void NetworkShareSignalObserver () {
			// The array order fixes the index WaitAny returns: 0 for SIGUSR1 (refresh storage), 1
			// for SIGUSR2 (LCD off), 2 for the first real-time signal (LCD on).
			UnixSignal[] signals = new UnixSignal[]
			{
				new UnixSignal (Signum.SIGUSR1),
				new UnixSignal (Signum.SIGUSR2),
				new UnixSignal (RealTimeSignum.MinValue)
			};
			// The loop never exits. WaitAny with an infinite timeout blocks the thread it runs on
			// until one of the signals arrives.
			while (true) {
				int index = UnixSignal.WaitAny (signals, Timeout.Infinite);
				switch (index) {
				case 0:
					UpdateStorageInfo ();
					break;
				case 1:
					await lcdController.EnableAsync (false);
					break;
				case 2:
					await lcdController.EnableAsync (true);
					break;
				}
			}
		}
	}
}
