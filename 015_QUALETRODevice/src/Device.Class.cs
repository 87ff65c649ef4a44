using System;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using log4net;

namespace QUALETRO.Device
{
    /// <summary>
    /// Interface that provides the methods used to update the device settings.
    /// </summary>
    public interface IDevice
    {
        /// <summary>
        /// Event triggered by the process when the device information has been changed
        /// </summary>
        event EventHandler<Remoting.Types.InfoChangedEventArgs> InfoChanged;
        event EventHandler<Remoting.Types.StatisticsCreatedEventArgs> StatisticsCreated;
        event EventHandler<Remoting.Types.SettingsChangedEventArgs> SettingsChangedAutonomously;
        event EventHandler<Remoting.Types.LogChangedEventArgs> LogChanged;

        /// <summary>
        /// Information about the device, including model and serial number.
        /// </summary>
        QUALETRO.Types.Information Information { get; }

        /// <summary>
        /// The settings for this device and the pipeline of this device
        /// </summary>
        QUALETRO.Types.Settings Settings { get; }

        /// <summary>
        /// The device dynamic settings
        /// </summary>
        QUALETRO.Types.DynamicSettings DynamicSettings { get; }

        /// <summary>
        /// The factory default settings of the device.
        /// </summary>
        QUALETRO.Types.Settings DefaultSettings { get; }

        /// <summary>
        /// The factory default dynamic settings of the device.
        /// </summary>
        QUALETRO.Types.DynamicSettings DefaultDynamicSettings { get; }

        /// <summary>
        /// Typed as object, so callers must cast it. A public interface member cannot expose the
        /// internal IExternalStorage type without an accessibility error.
        /// </summary>
        object ExternalStorage { get; }

        /// <summary>
        /// Initialize device
        /// </summary>
        /// <returns>
        /// True on sucess
        /// Throws Exception if init error.  
        /// </returns>
        Task<bool> InitAsync();

        /// <summary>
        /// The the Init log 
        /// </summary>
        /// <returns></returns>
        Types.LogMessage[] CompleteInitLog();

        /// <summary>
        /// Disposes of resources.
        /// </summary>
        void Dispose();

        /// <summary>
        /// Ejects the specified id.
        /// </summary>
        /// <param name="id">Only for USB device. MACSCSI for 
        /// internal storage. Else "".</param>
        /// <returns>
        /// True on success.
        /// </returns>
        QUALETRO.Types.Result Eject(string id);

        /// <summary>
        /// Gets the network interface identifier.
        /// </summary>
        /// <returns>A Dictionary of Network Interface Id and their descriptions.</returns>
        System.Collections.Generic.Dictionary<QUALETRO.Types.NetworkInterfaceId, string> GetNetworkInterfaceId();

        /// <summary>
        /// Gets the unit address.
        /// </summary>
        /// <param name="interfaceId">The interface identifier.</param>
        /// <returns>The IP address assigned to the given the interface id.</returns>
        string GetUnitAddress(QUALETRO.Types.NetworkInterfaceId interfaceId);

        /// <summary>
        /// Grabs a frame.
        /// </summary>
        /// <param name="portIndex">The port id.</param>
        /// <param name="filePath">The file path where the frame will be saved.</param>
        /// <returns>Result.</returns>
        QUALETRO.Types.Result GrabVideoInputFrame(int portIndex, string filePath, Types.ImageFileFormat imageFileFormat);

        /// <summary>
        /// Determines whether this instance is alive.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is alive; otherwise, <c>false</c>.
        /// </returns>
        bool IsAlive();

        /// <summary>
        /// Determines whether [is remote port service active].
        /// </summary>
        /// <returns>System.Boolean.</returns>
        bool IsRS232ServiceActive();

        /// <summary>
        /// Sets the black burst settings.
        /// </summary>
        /// <param name="information">The information.</param>
        /// <returns>Any error that may have occured.</returns>
        bool SetBlackBurstSettings(QUALETRO.Types.GenlockSettings information);

        /// <summary>
        /// Sets the input gain.
        /// </summary>
        /// <param name="portIndex">Index of the port.</param>
        /// <param name="gain">The gain.</param>
        /// <returns>System.Tuple&lt;QUALETRO.Types.Result, System.Int32, QUALETRO.Types.DynamicSettings&gt;.</returns>
        System.Tuple<QUALETRO.Types.Result, int, QUALETRO.Types.DynamicSettings> SetInputGain(int portIndex, int gain);

        /// <summary>
        /// Set the input mute.
        /// </summary>
        /// <param name="portIndex">Input port index</param>
        /// <param name="enable">True to mute, false to unmute</param>
        /// <returns>System.Tuple&lt;QUALETRO.Types.Result, System.Boolean, QUALETRO.Types.DynamicSettings&gt;.</returns>
        System.Tuple<QUALETRO.Types.Result, bool, QUALETRO.Types.DynamicSettings> SetInputMute(int portIndex, bool enable);

        /// <summary>
        /// Sets the latency logs.
        /// </summary>
        /// <param name="totalLatencyEnabled">if set to <c>true</c> [total latency log enabled].</param>
        /// <param name="videoEncoderLatencyEnabled">if set to <c>true</c> [video encoder latency log enabled].</param>
        /// <param name="audioEncoderLatencyEnabled">if set to <c>true</c> [audio encoder latency log enabled].</param>
        /// <param name="videoDecoderLatencyEnabled">if set to <c>true</c> [video decoder latency log enabled].</param>
        /// <param name="audioDecoderLatencyEnabled">if set to <c>true</c> [audio decoder latency log enabled].</param>
        /// <returns>True on success.</returns>
        bool SetLatencyLogs(bool totalLatencyEnabled, bool videoEncoderLatencyEnabled, bool audioEncoderLatencyEnabled, bool videoDecoderLatencyEnabled, bool audioDecoderLatencyEnabled);


        /// <summary>
        /// Sets the log level.
        /// </summary>
        /// <param name="logLevel">The log level.</param>
        /// <returns>True on success.</returns>
        bool SetLogLevel(uint logLevel);

        /// <summary>
        /// Sets the output audio mute state.
        /// </summary>
        /// <param name="portIndex">Index of the port.</param>
        /// <param name="enable">The enable.</param>
        /// <returns>System.Tuple&lt;QUALETRO.Types.Result, System.Boolean, QUALETRO.Types.DynamicSettings&gt;.</returns>
        System.Tuple<QUALETRO.Types.Result, bool, QUALETRO.Types.DynamicSettings> SetOutputMute(int portIndex, bool enable);

        /// <summary>
        /// Sets the output volume.
        /// </summary>
        /// <param name="portIndex">Index of the port.</param>
        /// <param name="volume">The volume.</param>
        /// <returns>System.Tuple&lt;QUALETRO.Types.Result, System.Int32, QUALETRO.Types.DynamicSettings&gt;.</returns>
        System.Tuple<QUALETRO.Types.Result, int, QUALETRO.Types.DynamicSettings> SetOutputVolume(int portIndex, int volume);

        /// <summary>
        /// Sets the settings.
        /// </summary>
        /// <param name="updatedSettings">The updated settings.</param>
        /// <param name="extraData">The extra settings data.</param>
        /// <param name="userName">The user making the update</param>
        /// <param name="ipAddress">The IP address the update comes from</param>
        /// <returns>System.Tuple&lt;QUALETRO.Types.AggregateResult, QUALETRO.Types.Settings&gt;.</returns>
        Task<System.Tuple<QUALETRO.Types.AggregateResult, QUALETRO.Types.Settings>> SetSettingsAsync(QUALETRO.Types.IDeviceSettings updatedSettings, QUALETRO.Types.SettingsExtraData extraData, string userName, string ipAddress);
        /// <summary>
        /// Sets the synchronize settings.
        /// </summary>
        /// <param name="settings">The settings.</param>
        /// <returns>Result.</returns>
        System.Tuple<QUALETRO.Types.Result, QUALETRO.Types.DynamicSettings> SetSyncSettings(QUALETRO.Types.SyncGroupDynamicSettings settings);

        /// <summary>
        /// Sets the state of the tally.
        /// </summary>
        /// <param name="index">Index of the stream to apply the tally.</param>
        /// <param name="enabled">if set to <c>true</c> [enabled].</param>
        /// <returns></returns>
        QUALETRO.Types.Result SetTallyState(int index, bool enabled);

        /// <summary>
        /// Unlike StartUnixSignalsHandlerThread, this returns no Thread, so callers cannot join or
        /// inspect the started thread.
        /// </summary>
        void StartDeviceThread();

        /// <summary>
        /// Returns no Thread handle either, so the caller cannot join the monitor thread.
        /// </summary>
        void StartTallyMonitorThread();

        /// <summary>
        /// Starts the unix signals handler thread.
        /// </summary>
        Thread StartUnixSignalsHandlerThread();

        /// <summary>
        /// Refreshes display logo and persistent information (if changed)
        /// </summary>
        /// <returns>
        /// Result object
        /// </returns>
        QUALETRO.Types.Result UpdateLogoInformation();

        /// <summary>
        /// Send the event that an entry to the device log has been made. 
        /// </summary>
        /// <param name="logMessage">Log message.</param>
        void DispatchLogChanged(string logMessage);
        bool IsVideoSignalPresent(int portIndex);
        bool IsConnectionState(Guid guid, Types.ConnectionState connectionState);
        QUALETRO.Types.Result SetUserAction(Guid moduleID, Types.UserAction userAction);
        System.Tuple<QUALETRO.Types.Result, Types.UserAction> GetUserAction(Guid moduleID);
        System.Collections.Generic.List<Utilities.Device.StartableModuleInfo> GetStartableModulesInfo();
        Remoting.Types.StreamPrivateInformationList GetStreamPrivateInformationList();
    }
}
