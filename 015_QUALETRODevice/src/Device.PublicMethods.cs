/*
 * Public surface of the device: audio gain, volume and mute setters, forwards to the pipeline
 * controller, service and storage queries, the IP-change handler and teardown. Each audio setter
 * first asks pipelineController to change the hardware. Only on success does it copy the value
 * into the shared DynamicSettings under syncDynamicSettings and call LazySaveDynamicSettings. Gain
 * and volume then read the driver's dB value back into information under syncInformation and call
 * DispatchInfoChanged. Dispose writes out a still-pending dynamic-settings save before tearing
 * down timers, event subscriptions, the LCD and the button LEDs.
 */
using log4net;
using QUALETRO.Device.Remoting;
using QUALETRO.Device.Remoting.Types;
using QUALETRO.Types;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using Utilities.Device;

namespace QUALETRO.Device
{
    public partial class Device : IDisposable, IUnitNetwork
    {
        #region Methods

        /// <summary>
        /// Hands over every buffered initialization log message exactly once and ends init logging;
        /// any later call gets an empty array.
        /// </summary>
        public LogMessage[] CompleteInitLog()
        {
            // The unlocked check is a cheap fast path; the flag is tested again inside the lock so
            // that only one of two racing callers takes the buffer and the other falls through to
            // the empty result.
            if (this.initLoggingInProgress)
            {
                lock (this.syncInitLog)
                {
                    if (this.initLoggingInProgress)
                    {
                        // Index 0 means every message buffered since logging started.
                        LogMessage[] ret = this.initLogs.GetDataSince(0);

                        this.initLoggingInProgress = false;
                        this.initLogIndex = 0;
                        // The buffer is dropped only after the flag is cleared, so no later caller
                        // reaches GetDataSince on a null buffer.
                        this.initLogs = null;

                        return ret;
                    }
                }
            }

            // An empty array rather than null, so callers can iterate without a null check.
            return new LogMessage[0];
        }

        /// <summary>
        /// Both conditions must hold: the device thread is flagged alive and setSettingsHung is not
        /// set; either one alone reports the device as not alive.
        /// </summary>
        public bool IsAlive()
        {
            return this.deviceThreadAlive && !this.setSettingsHung;
        }

        /// <summary>
        /// Dispose this device instance.
        /// </summary>
        public void Dispose()
        {
            // Runs the managed teardown path; repeated calls are absorbed by the disposed flag in
            // Dispose(bool).
            this.Dispose(true);
        }

        /// <summary>
        /// Set the gain for the specified input.
        /// </summary>
        /// <param name="portIndex">Input index</param>
        /// <param name="gain">New gain value</param>
        /// <returns>The result of the set operation and the resulting dynamic settings</returns>
        public Tuple<Result, int, DynamicSettings> SetInputGain(int portIndex, int gain)
        {
            // The hardware is changed first; the stored settings follow only if this call reports
            // success.
            Result result = this.pipelineController.SetInputGain(portIndex, gain);

            // Stays 0 when no input with this port index exists in DynamicSettings, or when
            // DynamicSettings or its input list is null.
            int ret = 0;

            bool saveInformation = false;
            lock (this.syncDynamicSettings)
            {
                // The null-conditional chain turns a missing settings object or list into null, so
                // the whole update is skipped. For example, portIndex 5 with inputs 0 and 1
                // configured gives null, and the method returns the controller's result, 0 and a
                // settings clone.
                InputDynamicSettings inputDynamicSettings = this.DynamicSettings?.InputsSettings?.FirstOrDefault(o => o.PortIndex == portIndex);
                if (inputDynamicSettings != null)
                {
                    if (result.IsSuccess)
                    {
                        inputDynamicSettings.Gain = gain;

                        // Persistence is deferred; Dispose writes the settings immediately if
                        // saveDynamicSettingsTimer is still enabled at shutdown.
                        this.LazySaveDynamicSettings();

                        // The flag carries the success out of the lock, so the driver read-back
                        // below runs without holding syncDynamicSettings.
                        saveInformation = true;
                    }

                    // After a failed set this is the previously stored gain, so the caller sees
                    // the value still recorded rather than the one requested.
                    ret = inputDynamicSettings.Gain;
                }
            }

            // Retrieve actual gain setting from device driver and update this.information struct if changed
            if (saveInformation)
            {
                bool muted;
                int hardwareGainSteps;
                double gainInDb;
                // Only the dB figure is used; the raw step count and mute state are discarded. If
                // the read fails, information is left unchanged and no info-changed dispatch
                // happens.
                if (this.pipelineController.GetInputGainAndMute(portIndex, out hardwareGainSteps, out gainInDb, out muted).IsSuccess)
                {
                    lock (this.syncInformation)
                    {
                        // OfType keeps only analog audio inputs, since only they carry
                        // CurrentGainInDb; another input type with the same port index is ignored.
                        var inputLocal = this.information.InputsInformation.OfType<AnalogAudioInputInformation>().FirstOrDefault(i => i.PortIndex == portIndex);
                        if (inputLocal != null)
                        {
                            inputLocal.CurrentGainInDb = gainInDb;
                        }
                    }

                    // Dispatched after syncInformation is released, and only when the read-back
                    // succeeded.
                    this.DispatchInfoChanged();
                }
            }

            // Returns a deep copy, so the caller's settings object is separate from the device's
            // shared one.
            return Tuple.Create(result, ret, this.DynamicSettings.DeepClone() as DynamicSettings);
        }

        /// <summary>
        /// Set the input mute enable/disable for the unit.
        /// </summary>
        /// <param name="portIndex">Mute index</param>
        /// <param name="enable">True to enable mute, false to disable</param>
        /// <returns>The result of the set operation and the resulting dynamic settings</returns>
        public Tuple<Result, bool, DynamicSettings> SetInputMute(int portIndex, bool enable)
        {
            // Same flow as SetInputGain, except there is no driver read-back and no info-changed
            // dispatch.
            Result result = this.pipelineController.SetInputMute(portIndex, enable);

            bool ret = false;

            lock (this.syncDynamicSettings)
            {
                InputDynamicSettings inputDynamicSettings = this.DynamicSettings?.InputsSettings?.FirstOrDefault(o => o.PortIndex == portIndex);
                if (inputDynamicSettings != null)
                {
                    if (result.IsSuccess)
                    {
                        inputDynamicSettings.Mute = enable;

                        this.LazySaveDynamicSettings();
                    }

                    // False when the port index is not found; otherwise the stored mute state,
                    // which is unchanged if the set failed.
                    ret = inputDynamicSettings.Mute;
                }
            }

            return Tuple.Create(result, ret, this.DynamicSettings.DeepClone() as DynamicSettings);
        }

        /// <summary>
        /// Set the volume for the specified output.
        /// </summary>
        /// <param name="portIndex">Output index</param>
        /// <param name="volume">New volume value</param>
        /// <returns>The result of the set operation and the resulting dynamic settings</returns>
        public Tuple<Result, int, DynamicSettings> SetOutputVolume(int portIndex, int volume)
        {
            // Mirrors SetInputGain for outputs: the hardware is set first, and the stored volume
            // is updated only on success.
            Result result = this.pipelineController.SetOutputVolume(portIndex, volume);

            int ret = 0;

            bool saveInformation = false;
            lock (this.syncDynamicSettings)
            {
                OutputDynamicSettings outputDynamicSettings = this.DynamicSettings?.OutputsSettings?.FirstOrDefault(o => o.PortIndex == portIndex);
                if (outputDynamicSettings != null)
                {
                    if (result.IsSuccess)
                    {
                        outputDynamicSettings.Volume = volume;

                        this.LazySaveDynamicSettings();

                        saveInformation = true;
                    }

                    // On failure this is the previously stored volume; it stays 0 if the port
                    // index is absent.
                    ret = outputDynamicSettings.Volume;
                }
            }

            // Retrieve actual volume setting from device driver and update this.information struct if changed
            if (saveInformation)
            {
                bool muted;
                int hardwareVolumeSteps;
                double volumeInDb;
                // Reads the driver's actual output level in dB; if this fails, information and
                // listeners are left untouched.
                if (this.pipelineController.GetOutputVolumeAndMute(portIndex, out hardwareVolumeSteps, out volumeInDb, out muted).IsSuccess)
                {
                    lock (this.syncInformation)
                    {
                        // Only analog audio outputs carry CurrentVolumeInDb; other output types
                        // are skipped by OfType.
                        var outputLocal = this.information.OutputsInformation.OfType<AnalogAudioOutputInformation>().FirstOrDefault(i => i.PortIndex == portIndex);
                        if (outputLocal != null)
                        {
                            outputLocal.CurrentVolumeInDb = volumeInDb;
                        }
                    }

                    this.DispatchInfoChanged();
                }
            }

            return Tuple.Create(result, ret, this.DynamicSettings.DeepClone() as DynamicSettings);
        }

        /// <summary>
        /// Set the output mute enable/disable for the unit.
        /// </summary>
        /// <param name="portIndex">Mute index</param>
        /// <param name="enable">True to enable mute, false to disable</param>
        /// <returns>The result of the set operation and the resulting dynamic settings</returns>
        public Tuple<Result, bool, DynamicSettings> SetOutputMute(int portIndex, bool enable)
        {
            // Like SetInputMute for outputs: the stored mute changes only on success, and there is
            // no information update or dispatch.
            Result result = this.pipelineController.SetOutputMute(portIndex, enable);

            bool ret = false;

            lock (this.syncDynamicSettings)
            {
                OutputDynamicSettings outputDynamicSettings = this.DynamicSettings?.OutputsSettings?.FirstOrDefault(o => o.PortIndex == portIndex);
                if (outputDynamicSettings != null)
                {
                    if (result.IsSuccess)
                    {
                        outputDynamicSettings.Mute = enable;

                        this.LazySaveDynamicSettings();
                    }

                    ret = outputDynamicSettings.Mute;
                }
            }

            return Tuple.Create(result, ret, this.DynamicSettings.DeepClone() as DynamicSettings);
        }

        /// <summary>
        /// Determines whether the QUALETRO RS232 service is active.
        /// </summary>
        /// <returns>True if RS232 service is active.</returns>
        public bool IsRS232ServiceActive()
        {
            string strOut;
            string err;
            // Runs ServiceControlCommand synchronously, asking for the ActiveState property of the
            // remote-serial unit, and captures its standard output.
            DeviceHelper.ExecuteProcess(ServiceControlCommand, @"show qualetro_remote-serial -p ActiveState", ProcessStartType.Synchronous, out strOut, false, out err);

            // A substring test: output "ActiveState=inactive" does not contain
            // "ActiveState=active", so it yields false.
            return strOut.Contains("ActiveState=active");
        }

        /// <summary>
        /// Ejects the identified external storage and returns that result; with no externalStorage
        /// it fails at once without touching any storage.
        /// </summary>
        public Result Eject(string id)
        {
            if (this.externalStorage != null)
            {
                // UpdateStorageInfo runs whatever this result is, so storage information is
                // refreshed even after a failed eject.
                Result result = this.externalStorage.Eject(id);
                // The drive unmounted, the storages the device reports no longer list it.
                UpdateStorageInfo();
                return result;
            }

            return new Result(ResultValue.OperationFailed, "Eject", "externalStorage is null");
        }

        /// <summary>
        /// This function will write a single video input frame to a file.  The application layer will
        /// specify the input index, JPEG or BMP file type, and the filename.
        /// </summary>
        /// <param name="portIndex">The zero based index into the DynamicSettings.InputSettings array</param>
        /// <param name="filePath">File path, including filename and extension</param>
        /// <param name="imageFileFormat">Either JPEG or BMP file type</param>
        /// <returns>Result of whether the grab failed or succeeded</returns>
        public Result GrabVideoInputFrame(int portIndex, string filePath, ImageFileFormat imageFileFormat)
        {
            // Rejects indices outside 0 to InputCount-1 before reaching the pipeline. With
            // InputCount 2, indices 0 and 1 pass and 2 returns InvalidParameters.
            if (portIndex < 0 || portIndex >= this.information.InputCount)
            {
                return new Result(ResultValue.InvalidParameters, "Device");
            }

            return this.pipelineController.GrapVideoInputFrame(portIndex, filePath, imageFileFormat);
        }

        /// <summary>
        /// These three methods pass straight through to pipelineController, with no checks or state
        /// of their own.
        /// </summary>
        public Result SetUserAction(Guid moduleID, UserAction userAction)
        {
            return this.pipelineController.SetUserAction(moduleID, userAction);
        }

        public Tuple<Result, UserAction> GetUserAction(Guid moduleID)
        {
            return this.pipelineController.GetUserAction(moduleID);
        }

        public List<StartableModuleInfo> GetStartableModulesInfo()
        {
            return this.pipelineController.GetStartableModulesInfo();
        }

        public StreamPrivateInformationList GetStreamPrivateInformationList()
        {
#pragma warning disable RCS1046
            // Blocks the calling thread until the asynchronous call finishes; a fault surfaces
            // wrapped in an AggregateException from Result.
            return this.pipelineController.GetStreamPrivateInformationListAsync().Result;
#pragma warning restore RCS1046
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Handles an IP change on a network interface by refreshing network information and
        /// settings, then resetting the pipeline's connection on that interface.
        /// </summary>
        internal void OnIPChange(object source, IPChangedEventArgs ipData)
        {
            // Polls once a second until initialization completes, blocking whichever thread raised
            // the event until then.
            while (!this.initialized)
            {
                Thread.Sleep(1000);
            }

            // Network information is refreshed before listeners are told that it changed.
            this.InitNetworkInfo(false);

            this.DispatchInfoChanged();

            // Load network settings
            this.interfaceMapping.Clear();
            EthernetInterface eth1;
            EthernetInterface eth2;

            // interfaceMapping was emptied just above and is rebuilt here, along with both
            // interfaces' settings.
            LoadNetworkSettings(out eth1, out eth2, ref this.interfaceMapping);

            this.settings.EthernetInterface1 = eth1;
            this.settings.EthernetInterface2 = eth2;

            // Settings listeners are notified only after both Ethernet interface settings have
            // been replaced.
            this.DispatchSettingsChangedAutonomously();

            // Terminate xmsl connection on interface
            NetworkInterfaceId id = NetworkInterfaceId.Unknown;
            // Reverse lookup from the changed interface's name to its id; the first match wins,
            // and no match leaves Unknown, which skips the pipeline work.
            foreach (KeyValuePair<NetworkInterfaceId, string> p in this.interfaceMapping)
            {
                if (p.Value == ipData.InterfaceName)
                {
                    id = p.Key;
                    break;
                }
            }

            if (id != NetworkInterfaceId.Unknown)
            {
                // Runs in the background so the handler returns at once; the disconnect is awaited
                // before ApplyChangesAsync re-applies the pipeline with the current settings and
                // information.
                Task.Run(async () =>
                {
                    await this.pipelineController.DisconnectXmslNetServerOnInterfaceAsync(id).ConfigureAwait(false);
                    await this.pipelineController.ApplyChangesAsync(this.settings.Pipeline, this.settings.LocalPreview, null, null, this.information.IsRecordingSupported, !this.settings.AllowRecording, this.information.EthernetInterface1, this.information.EthernetInterface2, true).ConfigureAwait(false);
                });
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Dispose the device resources
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // The disposed flag makes every call after the first a no-op.
            if (!this.disposed)
            {
                if (disposing)
                {
                    this.netInterfaceMonitor.Stop();

                    if (this.saveDynamicSettingsTimer != null)
                    {
                        // An enabled timer means a save is still pending, so the settings are
                        // written synchronously before the timer is destroyed and the change is
                        // kept.
                        if (this.saveDynamicSettingsTimer.Enabled)
                        {
                            this.saveDynamicSettingsTimer.Enabled = false;

                            SaveDynamicSettings(this.DynamicSettings);
                        }

                        this.saveDynamicSettingsTimer.Dispose();
                        this.saveDynamicSettingsTimer = null;
                    }

                    // Detaching every handler stops the pipeline controller from calling back into
                    // this device during and after teardown.
                    if (this.pipelineController != null)
                    {
                        // Unsubscribe from pipelineController
                        this.pipelineController.NetServerStateChanged -= this.NetServerStateChangedHandler;
                        this.pipelineController.StreamActionChanged -= this.StreamActionChangedHandler;
                        this.pipelineController.InputSignalChanged -= this.InputSignalChangedHandler;
                        this.pipelineController.RecorderStateChanged -= this.RecorderStateChangedHandler;
                        this.pipelineController.AudioSettingsOverridden -= this.AudioSettingsOverriddenHandler;
                        this.pipelineController.UpdateSettingsChangedAutonomously -= this.UpdateSettingsChangedAutonomouslyHandlerAsync;
                        this.pipelineController.PassthroughChanged -= this.PassthroughChangedHandler;
                    }

                    if (this.recorderNetworkShare != null)
                    {
                        // Both network-share handlers are removed so share or credential changes
                        // no longer reach this device.
                        this.recorderNetworkShare.NetworkShareChanged -= this.RecorderNetworkShareChangedHandler;
                        this.recorderNetworkShare.CredentialsChanged -= this.RecorderNetworkShareCredentialsChangedHandler;
                    }

                    // Unsubscribe from the low level front end
                    if (this.lowLevelFrontEnd != null)
                    {
                        this.lowLevelFrontEnd.ButtonStateChanged -= this.ButtonStateChangedHandler;
                    }

                    // dispose of the LCD
                    if (this.lcdController != null)
                    {
                        this.lcdController.Dispose();
                        this.lcdController = null;
                    }
                    // Turn off the buttons at program shutdown
                    // This wil prevent the Record button light from staying on when program shuts down
                    foreach (ActionButtonConfig cfg in this.actionButtonConfigList)
                    {
                        // Applied to every configured action button, using its hardware LED id.
                        NativeMethods.Xmsl_SetUserLedState(this.lowLevelFrontEnd.SessionHandle, NativeConverters.ToNative(cfg.HardwareButtonLEDID), 1000, 0, false);
                    }

                    // Shutdown the Device thread alive timer
                    if (this.deviceThreadAliveTimer != null)
                    {
                        this.deviceThreadAliveTimer.Dispose();
                        this.deviceThreadAliveTimer = null;
                    }

                    if (this.cancelSourceLogStatistics != null)
                    {
                        // Cancel is signalled before the source is disposed, so work watching the
                        // token sees the cancellation.
                        this.cancelSourceLogStatistics.Cancel();
                        this.cancelSourceLogStatistics.Dispose();
                        this.cancelSourceLogStatistics = null;
                    }

                    if (this.setSettingsTimer != null)
                    {
                        this.setSettingsTimer.Dispose();
                        this.setSettingsTimer = null;
                    }
                }

                // Set on both paths, so a later call with disposing true does not tear down again.
                this.disposed = true;
            }
        }

        /// <summary>
        /// Set the RS232 settings of the device.
        /// </summary>
        /// <param name="settings">The RS323 settings</param>
        protected async Task<Result> SetRS232SettingsAsync(Rs232Settings settings)
        {
            // Holds the JSON form of the settings: it is both sent to the service and, on success,
            // written to the settings file.
            byte[] deserializedBytes;

            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(Rs232Settings));

            using (MemoryStream stream = new MemoryStream())
            {
                // DataContractJsonSerializer writes the settings object as JSON into the memory
                // stream.
                serializer.WriteObject(stream, settings);

                deserializedBytes = stream.ToArray();
            }

            // Sends the JSON to the RS232 service and waits for its integer reply, which is read
            // as a ResultValue code.
            int result = await DeviceMessageSender.SendMessageWaitResponseAsync(
                QUALETRO.Device.Constants.Rs232DeviceAndPath,
                QUALETRO.Device.Constants.Rs232ServiceName,
                0,
                deserializedBytes).ConfigureAwait(false);

            ResultValue retVal = (ResultValue)result;

            if (retVal == ResultValue.Success)
            {
                // The settings file is written only after the service accepts the settings, so a
                // rejected change leaves the saved file as it was.
                File.WriteAllBytes(QUALETRO.Device.Constants.Rs232SettingsFile, deserializedBytes);
            }

            return new Result(retVal);
        }

        /// <summary>
        /// Appends audit lines for each of eight IPv4 and IPv6 fields where the requested value
        /// differs from the old one. For each such field it writes three lines: the field name with
        /// Success or Failure, then From and To. Success means the settings after the update match
        /// the request. For example, old address A, requested B and new B gives "Success, From: A,
        /// To: B"; if the new address is still A it gives "Failure". ethernetIndex is zero-based
        /// and printed plus one, so index 0 appears as EthernetInterface1.
        /// </summary>
        private static void GenerateEthernetInterfaceSettingsChange(StringBuilder auditText, int ethernetIndex, EthernetInterface oldEthernetInterfaceSettings, EthernetInterface ethernetInterfaceSettingsToUpdate, EthernetInterface newEthernetInterfaceSettings)
        {
            string successString = "Success";
            string failureString = "Failure";
            string changedString = string.Empty;

            // A null request appends nothing, since no change was asked for on this interface.
            if (ethernetInterfaceSettingsToUpdate != null)
            {
                if (ethernetInterfaceSettingsToUpdate.IPv4Mode != oldEthernetInterfaceSettings.IPv4Mode)
                {
                    changedString = ethernetInterfaceSettingsToUpdate.IPv4Mode == newEthernetInterfaceSettings.IPv4Mode ? successString : failureString;
                    auditText.AppendLine($"[Audit] EthernetInterface{ethernetIndex + 1} : IPv4Mode changed with {changedString} :");
                    auditText.AppendLine($"[Audit]     From: {oldEthernetInterfaceSettings.IPv4Mode.ToString()}");
                    auditText.AppendLine($"[Audit]       To: {ethernetInterfaceSettingsToUpdate.IPv4Mode.ToString()}");
                }

                if (ethernetInterfaceSettingsToUpdate.Ipv4Address != oldEthernetInterfaceSettings.Ipv4Address)
                {
                    changedString = ethernetInterfaceSettingsToUpdate.Ipv4Address == newEthernetInterfaceSettings.Ipv4Address ? successString : failureString;
                    auditText.AppendLine($"[Audit] EthernetInterface{ethernetIndex + 1} : Ipv4Address changed with {changedString} :");
                    auditText.AppendLine($"[Audit]     From: {oldEthernetInterfaceSettings.Ipv4Address.ToString()}");
                    auditText.AppendLine($"[Audit]       To: {ethernetInterfaceSettingsToUpdate.Ipv4Address.ToString()}");
                }

                if (ethernetInterfaceSettingsToUpdate.Ipv4NetMask != oldEthernetInterfaceSettings.Ipv4NetMask)
                {
                    changedString = ethernetInterfaceSettingsToUpdate.Ipv4NetMask == newEthernetInterfaceSettings.Ipv4NetMask ? successString : failureString;
                    auditText.AppendLine($"[Audit] EthernetInterface{ethernetIndex + 1} : Ipv4NetMask changed with {changedString} :");
                    auditText.AppendLine($"[Audit]     From: {oldEthernetInterfaceSettings.Ipv4NetMask.ToString()}");
                    auditText.AppendLine($"[Audit]       To: {ethernetInterfaceSettingsToUpdate.Ipv4NetMask.ToString()}");
                }

                if (ethernetInterfaceSettingsToUpdate.Ipv4Gateway != oldEthernetInterfaceSettings.Ipv4Gateway)
                {
                    changedString = ethernetInterfaceSettingsToUpdate.Ipv4Gateway == newEthernetInterfaceSettings.Ipv4Gateway ? successString : failureString;
                    auditText.AppendLine($"[Audit] EthernetInterface{ethernetIndex + 1} : Ipv4Gateway changed with {changedString} :");
                    auditText.AppendLine($"[Audit]     From: {oldEthernetInterfaceSettings.Ipv4Gateway.ToString()}");
                    auditText.AppendLine($"[Audit]       To: {ethernetInterfaceSettingsToUpdate.Ipv4Gateway.ToString()}");
                }

                if (ethernetInterfaceSettingsToUpdate.IPv6Mode != oldEthernetInterfaceSettings.IPv6Mode)
                {
                    changedString = ethernetInterfaceSettingsToUpdate.IPv6Mode == newEthernetInterfaceSettings.IPv6Mode ? successString : failureString;
                    auditText.AppendLine($"[Audit] EthernetInterface{ethernetIndex + 1} : IPv6Mode changed with {changedString} :");
                    auditText.AppendLine($"[Audit]     From: {oldEthernetInterfaceSettings.IPv6Mode.ToString()}");
                    auditText.AppendLine($"[Audit]       To: {ethernetInterfaceSettingsToUpdate.IPv6Mode.ToString()}");
                }

                if (ethernetInterfaceSettingsToUpdate.Ipv6Address != oldEthernetInterfaceSettings.Ipv6Address)
                {
                    changedString = ethernetInterfaceSettingsToUpdate.Ipv6Address == newEthernetInterfaceSettings.Ipv6Address ? successString : failureString;
                    auditText.AppendLine($"[Audit] EthernetInterface{ethernetIndex + 1} : Ipv6Address changed with {changedString} :");
                    auditText.AppendLine($"[Audit]     From: {oldEthernetInterfaceSettings.Ipv6Address.ToString()}");
                    auditText.AppendLine($"[Audit]       To: {ethernetInterfaceSettingsToUpdate.Ipv6Address.ToString()}");
                }

                if (ethernetInterfaceSettingsToUpdate.Ipv6NetPrefixLen != oldEthernetInterfaceSettings.Ipv6NetPrefixLen)
                {
                    changedString = ethernetInterfaceSettingsToUpdate.Ipv6NetPrefixLen == newEthernetInterfaceSettings.Ipv6NetPrefixLen ? successString : failureString;
                    auditText.AppendLine($"[Audit] EthernetInterface{ethernetIndex + 1} : Ipv6NetPrefixLen changed with {changedString} :");
                    auditText.AppendLine($"[Audit]     From: {oldEthernetInterfaceSettings.Ipv6NetPrefixLen.ToString()}");
                    auditText.AppendLine($"[Audit]       To: {ethernetInterfaceSettingsToUpdate.Ipv6NetPrefixLen.ToString()}");
                }

                if (ethernetInterfaceSettingsToUpdate.Ipv6Gateway != oldEthernetInterfaceSettings.Ipv6Gateway)
                {
                    changedString = ethernetInterfaceSettingsToUpdate.Ipv6Gateway == newEthernetInterfaceSettings.Ipv6Gateway ? successString : failureString;
                    auditText.AppendLine($"[Audit] EthernetInterface{ethernetIndex + 1} : Ipv6Gateway changed with {changedString} :");
                    auditText.AppendLine($"[Audit]     From: {oldEthernetInterfaceSettings.Ipv6Gateway.ToString()}");
                    auditText.AppendLine($"[Audit]       To: {ethernetInterfaceSettingsToUpdate.Ipv6Gateway.ToString()}");
                }
            }
        }
        #endregion
    }
}
