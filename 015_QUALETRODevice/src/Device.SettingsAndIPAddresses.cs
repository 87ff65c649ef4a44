/*
 * Part of the Device class that keeps the encoder's configuration on disk, audits configuration
 * changes and moves network settings between the operating system and EthernetInterface objects.
 * Settings and DynamicSettings are written to and read back from JSON files. Settings also go
 * through an exclusion and pipeline freeze step before writing, and an unfreeze step after
 * reading. LoadNetworkSettings ranks the Ethernet adapters by MAC address to pick Lan1 and Lan2,
 * then copies each one's IPv4, IPv6 and DNS state from DeviceNetworkSettings. The instance setters
 * go the other way: each resolves an EthernetInterface's InterfaceID to a card interface name
 * through GetNetworkInterfaceId, then changes that card through DeviceNetworkSettings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ServiceStack;
using ServiceStack.Text;
using Utilities.Device;
using QUALETRO.Types;
using System.Text;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using log4net;
using Utilities.Internal.Shared;

namespace QUALETRO.Device
{
    /// <summary>
    /// Implements the full interface to the QUALETRO Encoder
    /// </summary>
    public partial class Device : IDisposable, IUnitNetwork
    {
        #region Static Methods

        /// <summary>
        /// Writes one audit entry listing every field that differs between the current settings and
        /// the requested ones. Each listed change is marked Success when the applied settings hold
        /// the requested value, otherwise Failure. For example, FriendlyName old "A", requested
        /// "B", applied "A" gives "FriendlyName changed with Failure : from: A to: B".
        /// </summary>
        private static void GenerateSettingsChangeAudit(Settings oldSettings, Settings settingsToUpdate, Settings newSettings, string userName, string ipAddress)
        {
            //Don't generate audit log with password otherwise audit log can be used to retrieve it
            string ok = "Success";
            string ko = "Failure";
            string successOrFailure = string.Empty;

            // When the Settings inequality operator reports no difference, the method returns
            // without logging anything.
            if (oldSettings != settingsToUpdate)
            {
                var message = new StringBuilder();
                message.AppendLine("[Audit] User '" + userName + "' from " + ipAddress + " tried to apply this list of new settings :");

                if (settingsToUpdate.FriendlyName != oldSettings.FriendlyName)
                {
                    successOrFailure = (settingsToUpdate.FriendlyName == newSettings.FriendlyName) ? ok : ko;
                    message.AppendLine("[Audit] FriendlyName changed with " + successOrFailure + " : from: " + oldSettings.FriendlyName + " to: " + settingsToUpdate.FriendlyName);
                }
                if (settingsToUpdate.ConnectorIdentifiers != oldSettings.ConnectorIdentifiers)
                {
                    successOrFailure = (settingsToUpdate.ConnectorIdentifiers == newSettings.ConnectorIdentifiers) ? ok : ko;
                    message.AppendLine("[Audit] ConnectorIdentifiers changed with " + successOrFailure + " :");
                    message.AppendLine(string.Format("[Audit]     From: {0}", oldSettings.ConnectorIdentifiers));
                    message.AppendLine(string.Format("[Audit]       To: {0}", settingsToUpdate.ConnectorIdentifiers));
                }

                // Handles both Ethernet interfaces through one call: index 0 takes the three
                // EthernetInterface1 snapshots and index 1 the EthernetInterface2 snapshots, and
                // the index is passed along with them.
                for (var i = 0; i < 2; i++)
                {
                    EthernetInterface oldEthernetInterface = null;
                    EthernetInterface ethernetInterfaceToUpdate = null;
                    EthernetInterface newEthernetInterface = null;
                    switch (i)
                    {
                        case 0:
                            oldEthernetInterface = oldSettings.EthernetInterface1;
                            ethernetInterfaceToUpdate = settingsToUpdate.EthernetInterface1;
                            newEthernetInterface = newSettings.EthernetInterface1;
                            break;

                        case 1:
                            oldEthernetInterface = oldSettings.EthernetInterface2;
                            ethernetInterfaceToUpdate = settingsToUpdate.EthernetInterface2;
                            newEthernetInterface = newSettings.EthernetInterface2;
                            break;
                    }

                    GenerateEthernetInterfaceSettingsChange(message, i, oldEthernetInterface, ethernetInterfaceToUpdate, newEthernetInterface);
                }

                // Modules are matched by ModuleID, not by position, so reordering the pipeline
                // alone produces no entries. A requested module with an old counterpart is logged
                // as changed only when Equals says they differ. One without a counterpart is
                // logged as added.
                foreach (var moduleToUpdate in settingsToUpdate.Pipeline.Modules)
                {
                    bool found = false;
                    // Only the first old module with this ID is considered; the break ends the
                    // loop after it whether or not a change was logged.
                    foreach (var moduleOld in oldSettings.Pipeline.Modules.Where(a => a.ModuleID == moduleToUpdate.ModuleID))
                    {
                        if (!moduleToUpdate.Equals(moduleOld))
                        {
                            // Starts as Failure so that a module missing from the applied settings
                            // counts as a failed change. A matching applied module then decides
                            // the outcome.
                            successOrFailure = ko;
                            foreach (var moduleNew in newSettings.Pipeline.Modules.Where(b => b.ModuleID == moduleToUpdate.ModuleID))
                            {
                                successOrFailure = (moduleToUpdate.Equals(moduleNew)) ? ok : ko;
                                break;
                            }

                            message.AppendLine(String.Format("[Audit] Pipeline.Modules {0} changed with {1}:", moduleToUpdate.GetType(), successOrFailure));
                            message.AppendLine(String.Format("[Audit]     From: {0}", moduleOld));
                            message.AppendLine(String.Format("[Audit]       To: {0}", moduleToUpdate));
                        }
                        found = true;
                        break;
                    }

                    // No old module shares this ID, so it is a new module. Its outcome is judged
                    // the same way, against the applied module with the same ID.
                    if (!found)
                    {
                        successOrFailure = ko;
                        foreach (var moduleNew in newSettings.Pipeline.Modules.Where(c => c.ModuleID == moduleToUpdate.ModuleID))
                        {
                            successOrFailure = (moduleToUpdate.Equals(moduleNew)) ? ok : ko;
                            break;
                        }

                        message.AppendLine(String.Format("[Audit] Pipeline.Modules {0} added with {1} : {2}", moduleToUpdate.GetType(), successOrFailure, moduleToUpdate));
                    }
                }

                // Any old module whose ID does not appear among the requested modules is reported
                // as removed.
                foreach (var moduleOld in oldSettings.Pipeline.Modules)
                {
                    if (!settingsToUpdate.Pipeline.Modules.Any(a => a.ModuleID == moduleOld.ModuleID))
                    {
                        message.AppendLine(String.Format("[Audit] Pipeline.Modules {0} removed with {1} : {2}", moduleOld.GetType(), successOrFailure, moduleOld));
                    }
                }

                if (settingsToUpdate.LocalPreview != oldSettings.LocalPreview)
                {
                    successOrFailure = (settingsToUpdate.LocalPreview == newSettings.LocalPreview) ? ok : ko;
                    message.AppendLine("[Audit] LocalPreview changed with " + successOrFailure + " :");
                    message.AppendLine(string.Format("[Audit]     From: {0}", oldSettings.LocalPreview));
                    message.AppendLine(string.Format("[Audit]       To: {0}", settingsToUpdate.LocalPreview));
                }
                if (settingsToUpdate.TimeSettings != oldSettings.TimeSettings)
                {
                    successOrFailure = (settingsToUpdate.TimeSettings == newSettings.TimeSettings) ? ok : ko;
                    message.AppendLine("[Audit] TimeSettings changed with " + successOrFailure + " :");
                    message.AppendLine(string.Format("[Audit]     From: {0}", oldSettings.TimeSettings));
                    message.AppendLine(string.Format("[Audit]       To: {0}", settingsToUpdate.TimeSettings));
                }

                if (settingsToUpdate.AllowRecording != oldSettings.AllowRecording)
                {
                    successOrFailure = (settingsToUpdate.AllowRecording == newSettings.AllowRecording) ? ok : ko;
                    message.AppendLine(string.Format("[Audit] AllowRecording changed with {0} : from: {1} to: {2}", successOrFailure, oldSettings.AllowRecording, settingsToUpdate.AllowRecording));
                }
                if (settingsToUpdate.AllowForceReboot != oldSettings.AllowForceReboot)
                {
                    successOrFailure = (settingsToUpdate.AllowForceReboot == newSettings.AllowForceReboot) ? ok : ko;
                    message.AppendLine(string.Format("[Audit] AllowForceReboot changed with {0} : from: {1} to: {2}", successOrFailure, oldSettings.AllowForceReboot, settingsToUpdate.AllowForceReboot));
                }
                if (settingsToUpdate.DisableAudio != oldSettings.DisableAudio)
                {
                    successOrFailure = (settingsToUpdate.DisableAudio == newSettings.DisableAudio) ? ok : ko;
                    message.AppendLine(string.Format("[Audit] DisableAudio changed with {0} : from: {1} to: {2}", successOrFailure, oldSettings.DisableAudio, settingsToUpdate.DisableAudio));
                }
                if (settingsToUpdate.DisablePowerButton != oldSettings.DisablePowerButton)
                {
                    successOrFailure = (settingsToUpdate.DisablePowerButton == newSettings.DisablePowerButton) ? ok : ko;
                    message.AppendLine(string.Format("[Audit] DisablePowerButton changed with {0} : from {1} to {2}", successOrFailure, oldSettings.DisablePowerButton, settingsToUpdate.DisablePowerButton));
                }
                if (settingsToUpdate.Rs232 != oldSettings.Rs232)
                {
                    successOrFailure = (settingsToUpdate.Rs232 == newSettings.Rs232) ? ok : ko;
                    message.AppendLine("[Audit] RS232 changed with " + successOrFailure + " :");
                    message.AppendLine(string.Format("[Audit]     From: {0}", oldSettings.Rs232));
                    message.AppendLine(string.Format("[Audit]       To: {0}", settingsToUpdate.Rs232));
                }
                if (settingsToUpdate.EnableWakeOnLan != oldSettings.EnableWakeOnLan)
                {
                    successOrFailure = (settingsToUpdate.EnableWakeOnLan == newSettings.EnableWakeOnLan) ? ok : ko;
                    message.AppendLine("[Audit] EnableWakeOnLan changed with " + successOrFailure + " : " + String.Format("from {0} to {1}", oldSettings.EnableWakeOnLan, settingsToUpdate.EnableWakeOnLan));
                }
                if (settingsToUpdate.EnableHDCP != oldSettings.EnableHDCP)
                {
                    successOrFailure = (settingsToUpdate.EnableHDCP == newSettings.EnableHDCP) ? ok : ko;
                    message.AppendLine("[Audit] EnableHDCP changed with " + successOrFailure + " : " + String.Format("from {0} to {1}", oldSettings.EnableHDCP, settingsToUpdate.EnableHDCP));
                }
                if (settingsToUpdate.RequestFriendlyNameAsHostname != oldSettings.RequestFriendlyNameAsHostname)
                {
                    successOrFailure = (settingsToUpdate.RequestFriendlyNameAsHostname == newSettings.RequestFriendlyNameAsHostname) ? ok : ko;
                    message.AppendLine("[Audit] RequestFriendlyNameAsHostname changed with " + successOrFailure + " : " + String.Format("from {0} to {1}", oldSettings.RequestFriendlyNameAsHostname, settingsToUpdate.RequestFriendlyNameAsHostname));
                }

                if (settingsToUpdate.PowerRecoveryPolicy != oldSettings.PowerRecoveryPolicy)
                {
                    successOrFailure = (settingsToUpdate.PowerRecoveryPolicy == newSettings.PowerRecoveryPolicy) ? ok : ko;
                    message.AppendLine("[Audit] PowerRecoveryPolicy changed with " + successOrFailure + ": " + String.Format("from {0} to {1}", oldSettings.PowerRecoveryPolicy, settingsToUpdate.PowerRecoveryPolicy));
                }

                // All lines go out in a single Info call, so one settings request appears as one
                // audit record rather than one record per field.
                LogAudit.Info(message.ToString());
            }
        }

        /// <summary>
        /// Fills the two out parameters from the machine's Ethernet adapters, ranked by MAC
        /// address. Either stays null when fewer adapters exist, and adapters beyond the second are
        /// ignored. interfaceMapping only gains entries: an existing Lan1 or Lan2 mapping is never
        /// replaced.
        /// </summary>
        private static void LoadNetworkSettings(out EthernetInterface ethernetInterface1, out EthernetInterface ethernetInterface2, ref Dictionary<NetworkInterfaceId, string> interfaceMapping)
        {
            ethernetInterface1 = null;
            ethernetInterface2 = null;

            var addresses = new List<Tuple<string, string, string>>();
            var nameToId = new Dictionary<string, NetworkInterfaceId>();

            // Only the adapter name (Item1) is read from these tuples further down. The list's
            // order, set by BuildOrderedNetworkInterfaces, decides which adapter becomes Lan1.
            foreach (var networkInterface in BuildOrderedNetworkInterfaces())
            {
                var ipv6 = string.Empty;
                var ipv6GW = string.Empty;

                var properties = networkInterface.GetIPProperties();

                foreach (var value in properties.UnicastAddresses)
                {
                    var address = value.Address;

                    if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                    {
                        ipv6 = address.ToString();
                    }
                }

                foreach (var value in properties.GatewayAddresses)
                {
                    var ip = value.Address;

                    if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                    {
                        ipv6GW = ip.ToString();
                    }
                }

                addresses.Add(Tuple.Create(networkInterface.Name, ipv6, ipv6GW));
            }

            // Example: adapters eth0 with MAC 001122334402 and eth1 with MAC 001122334401 sort as
            // eth1 then eth0. eth1 becomes Lan1 and eth0 becomes Lan2.
            if (addresses.Count > 0)
            {
                ethernetInterface1 = new EthernetInterface(NetworkInterfaceId.Lan1);

                // A mapping already present for Lan1 is kept, while nameToId below always follows
                // the current MAC order. Values are copied into the EthernetInterface objects
                // using nameToId, not interfaceMapping.
                if (!interfaceMapping.ContainsKey(NetworkInterfaceId.Lan1))
                {
                    interfaceMapping.Add(NetworkInterfaceId.Lan1, addresses[0].Item1);
                }

                if (!nameToId.ContainsKey(addresses[0].Item1))
                {
                    nameToId.Add(addresses[0].Item1, NetworkInterfaceId.Lan1);
                }
            }

            if (addresses.Count > 1)
            {
                ethernetInterface2 = new EthernetInterface(NetworkInterfaceId.Lan2);

                if (!interfaceMapping.ContainsKey(NetworkInterfaceId.Lan2))
                {
                    interfaceMapping.Add(NetworkInterfaceId.Lan2, addresses[1].Item1);
                }

                if (!nameToId.ContainsKey(addresses[1].Item1))
                {
                    nameToId.Add(addresses[1].Item1, NetworkInterfaceId.Lan2);
                }
            }

            // Walks the configured interfaces known to DeviceNetworkSettings and copies values
            // only into the Lan1 or Lan2 object whose adapter name matches.
            foreach (var networkInterface in DeviceNetworkSettings.GetNetworkInterfaces())
            {
                EthernetInterface currentEthInterface = null;

                NetworkInterfaceId interfaceId;
                // A configured interface whose name is not one of the two ranked adapters gets
                // Invalid, and the checks below skip it.
                if (!nameToId.TryGetValue(networkInterface.Ethernet.Interface, out interfaceId))
                {
                    interfaceId = NetworkInterfaceId.Invalid;
                }

                if (ethernetInterface1 != null && interfaceId == ethernetInterface1.InterfaceID)
                {
                    currentEthInterface = ethernetInterface1;
                }
                else if (ethernetInterface2 != null && interfaceId == ethernetInterface2.InterfaceID)
                {
                    currentEthInterface = ethernetInterface2;
                }
                else
                {
                    continue;
                }

                // IPv4 Section

                currentEthInterface.IpConfig = IpConfig.Off;

                // Maps the two method strings to IpConfig: IPv4 only on gives IPv4, IPv6 only on
                // gives IPv6, both on gives DualStack, and both off leaves the Off set just above.
                if (networkInterface.IPV4.Method != OFFText && networkInterface.IPV6.Method == OFFText)
                {
                    currentEthInterface.IpConfig = IpConfig.IPv4;
                }
                else if (networkInterface.IPV4.Method == OFFText && networkInterface.IPV6.Method != OFFText)
                {
                    currentEthInterface.IpConfig = IpConfig.IPv6;
                }
                else if (networkInterface.IPV4.Method != OFFText && networkInterface.IPV6.Method != OFFText)
                {
                    currentEthInterface.IpConfig = IpConfig.DualStack;
                }

                currentEthInterface.Ipv4Address = networkInterface.IPV4.Address;
                currentEthInterface.Ipv4Gateway = networkInterface.IPV4.Gateway;
                currentEthInterface.Ipv4NetMask = networkInterface.IPV4.Netmask;

                // An interface with IPv4 switched off still reports DHCP mode. Only a method other
                // than "dhcp" or off, such as a static setting, gives Manual.
                currentEthInterface.IPv4Mode = networkInterface.IPV4.Method == "dhcp" ||
                                               networkInterface.IPV4.Method == OFFText
                                                   ? IPv4Mode.DHCP
                                                   : IPv4Mode.Manual;

                // filter out and store the IPV4 dns servers
                currentEthInterface.DnsServers =
                    IPAddressStringHelper.FilterIpv4DnsServers(networkInterface.Nameserversettings.Nameservers);

                // IPv6 Section
                currentEthInterface.IsIPv6Available = true;

                currentEthInterface.Ipv6Address = networkInterface.IPV6.Address;
                currentEthInterface.Ipv6Gateway = networkInterface.IPV6.Gateway;

                uint netPrefix;
                // The prefix length is stored only when it parses as an unsigned integer. An empty
                // or non-numeric value leaves Ipv6NetPrefixLen as it was.
                if (uint.TryParse(networkInterface.IPV6.PrefixLength, out netPrefix))
                {
                    currentEthInterface.Ipv6NetPrefixLen = netPrefix;
                }

                // Mirrors the IPv4 rule: "auto" or off gives DHCP, and any other method gives
                // Manual.
                currentEthInterface.IPv6Mode = networkInterface.IPV6.Method == "auto" || networkInterface.IPV6.Method == OFFText ? IPv6Mode.DHCP : IPv6Mode.Manual;

                // filter out and store the IPV6 dns servers
                currentEthInterface.Ipv6DnsServers = IPAddressStringHelper.FilterIpv6DnsServers(networkInterface.Nameserversettings.Nameservers);

                // this is ugly but we only support one value at the moment
                currentEthInterface.DnsDomain = networkInterface.Domainsettings.Domains.Split(' ').First();
            }
        }

        /// <summary>
        /// Writes settings to SettingsFile as JSON. The exclusion flag and the pipeline freeze are
        /// applied to the object returned by DeepClone rather than to the settings passed in. The
        /// pipeline is frozen before ToJson so that it serializes in its frozen form.
        /// </summary>
        private static void SaveSettings(Settings settings)
        {
            Settings settingsToSave = settings.DeepClone(new Settings());

            // Avoid to store those data in Json file
            settingsToSave.SetExcludePropertiesFromSerialization(true);

            Pipeline pipeline = settingsToSave.Pipeline;
            (pipeline)?.FreezeForSerialization();

            File.WriteAllText(SettingsFile, settingsToSave.ToJson());
            // Runs sync after the write so the new file is flushed to storage before the method
            // returns.
            DeviceHelper.ExecuteProcess("sync", string.Empty);
        }

        /// <summary>
        /// Reverse of SaveSettings: deserializes SettingsFile and unfreezes the pipeline so it can
        /// be used again. The null-conditional operators skip the unfreeze when either the settings
        /// or their pipeline deserialized as null. A missing file makes File.ReadAllText throw.
        /// </summary>
        private static Settings LoadSettings()
        {
            Settings settings = File.ReadAllText(SettingsFile).FromJson<Settings>();
            (settings?.Pipeline)?.UnfreezeFromSerialization();
            return settings;
        }

        /// <summary>
        /// Same write-then-sync sequence as SaveSettings, but for DynamicSettings, with no property
        /// exclusion and no pipeline freezing.
        /// </summary>
        private static void SaveDynamicSettings(DynamicSettings settings)
        {
            DynamicSettings settingsToSave = settings.DeepClone(new DynamicSettings());

            File.WriteAllText(DynamicSettingsFile, settingsToSave.ToJson());
            DeviceHelper.ExecuteProcess("sync", string.Empty);
        }

        /// <summary>
        /// Plain JSON read of DynamicSettingsFile; there is no post-processing step, unlike
        /// LoadSettings.
        /// </summary>
        private static DynamicSettings LoadDynamicSettings()
        {
            return File.ReadAllText(DynamicSettingsFile).FromJson<DynamicSettings>();
        }

        /// <summary>
        /// Start gives On and any other action gives Off. When the current state is known and
        /// differs from that result, Blink is returned instead. Examples: Undefined+Start is On,
        /// On+Start is On, Off+Start is Blink, Blink+Stop is Blink.
        /// </summary>
        private static ActionButtonConfig.LEDState GetNewLEDState(UserAction userAction, ActionButtonConfig.LEDState currentLEDState)
        {
            var newLEDState = (userAction == UserAction.Start) ? ActionButtonConfig.LEDState.On : ActionButtonConfig.LEDState.Off;

            if (currentLEDState != ActionButtonConfig.LEDState.Undefined)
            {
                if (currentLEDState != newLEDState)
                {
                    newLEDState = ActionButtonConfig.LEDState.Blink;
                }
            }

            return newLEDState;
        }

        /// <summary>
        /// Build an ordered list of Ethernet network interfaces based on the mac address (ascending).
        /// </summary>
        /// <returns>a collection of network interfaces</returns>
        private static List<NetworkInterface> BuildOrderedNetworkInterfaces()
        {
            var interfaces = new List<NetworkInterface>();
            foreach (var networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (networkInterface.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                {
                    interfaces.Add(networkInterface);
                }
            }

            // Sorts by the textual form of the MAC address, so the ordering is fixed for given
            // hardware regardless of the order the OS lists adapters in.
            return new List<NetworkInterface>(interfaces.OrderBy(item => item.GetPhysicalAddress().ToString()));
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Replaces every entry of information.InputsInformation with an object matching the front
        /// end's hardware. Slots listed as analog audio inputs or as the microphone port become
        /// AnalogAudioInputInformation, and all other slots become SdiInputInformation with audio
        /// disabled. OutputsInformation is rebuilt only when analog outputs exist; otherwise it is
        /// left untouched.
        /// </summary>
        private void InitFixedInputInfo()
        {
            int inputCount = information.InputsInformation.Length;

            for (int index = 0; index < inputCount; index++)
            {
                // An analog audio or microphone port is described as an analog audio connector,
                // every other port as a video (SDI) connector.
                bool isAnalogPort = (lowLevelFrontEnd.HasAnalogAudioInputs && lowLevelFrontEnd.AnalogAudioInputPortIndices.Contains(index))
                    || (lowLevelFrontEnd.HasMicrophoneInput && index == lowLevelFrontEnd.MicrophoneInputPortIndex);
                // Every slot starts with audio Disabled and an empty format array. The branches
                // below overwrite these values for analog and microphone ports.
                information.InputsInformation[index] = isAnalogPort
                    ? new AnalogAudioInputInformation { PortIndex = index, AudioInputType = AudioSignalType.Disabled, SupportedAudioSamplingFormats = new AudioSamplingFormat[0] }
                    : (InputInformation)new SdiInputInformation { PortIndex = index, AudioInputType = AudioSignalType.Disabled, SupportedAudioSamplingFormats = new AudioSamplingFormat[0] };
                // The cast gives null for SDI slots, so the gain block below never touches them
                // even if a gain range is listed for their index.
                var analogInput = information.InputsInformation[index] as AnalogAudioInputInformation;
                // Analog line inputs are audio-only and advertise exactly one capture format, the
                // front end's preferred one.
                if (lowLevelFrontEnd.HasAnalogAudioInputs && lowLevelFrontEnd.AnalogAudioInputPortIndices.Contains(index))
                {
                    analogInput.AVSupport = AVCombination.Audio;
                    analogInput.AudioInputType = AudioSignalType.Analog;
                    analogInput.SupportedAudioSamplingFormats = new AudioSamplingFormat[1];
                    analogInput.SupportedAudioSamplingFormats[0] = NativeConverters.ToManaged(lowLevelFrontEnd.PreferredAnalogInputCaptureFormat);
                }
                else if (lowLevelFrontEnd.HasMicrophoneInput && index == lowLevelFrontEnd.MicrophoneInputPortIndex)
                {
                    // The microphone port is marked AudioAndVideo and advertises every capture
                    // format the front end supports, converted one by one. It gets an empty array
                    // if the front end lists none.
                    analogInput.AVSupport = AVCombination.AudioAndVideo;
                    analogInput.AudioInputType = AudioSignalType.Analog;

                    analogInput.SupportedAudioSamplingFormats = new AudioSamplingFormat[lowLevelFrontEnd.SupportedMicrophoneCaptureFormats.Length];

                    for (int formatIndex = 0; formatIndex < lowLevelFrontEnd.SupportedMicrophoneCaptureFormats.Length; formatIndex++)
                    {
                        analogInput.SupportedAudioSamplingFormats[formatIndex] =
                            NativeConverters.ToManaged(lowLevelFrontEnd.SupportedMicrophoneCaptureFormats[formatIndex]);
                    }
                }

                // A port counts as gain adjustable only when the front end lists a range for it.
                // Items 1 and 2 are the raw minimum and maximum, and Items 3 and 4 are the same
                // bounds in dB.
                if (analogInput != null && lowLevelFrontEnd.GainRangesByInputPortIndex.ContainsKey(index))
                {
                    var gainTuple = lowLevelFrontEnd.GainRangesByInputPortIndex[index];
                    analogInput.IsGainAdjustable = true;
                    analogInput.MinGain = gainTuple.Item1;
                    analogInput.MaxGain = gainTuple.Item2;
                    analogInput.MinGainInDb = gainTuple.Item3;
                    analogInput.MaxGainInDb = gainTuple.Item4;
                }
            }

            if (lowLevelFrontEnd.AnalogAudioOutputPortIndices.Length > 0)
            {
                // The output array length equals the number of analog output ports. Each entry
                // records the front end's real port number, which need not equal its position in
                // the array.
                information.OutputsInformation = new OutputInformation[lowLevelFrontEnd.AnalogAudioOutputPortIndices.Length];

                for (int outputIndex = 0; outputIndex < lowLevelFrontEnd.AnalogAudioOutputPortIndices.Length; outputIndex++)
                {
                    int portIndex = lowLevelFrontEnd.AnalogAudioOutputPortIndices[outputIndex];

                    var analogOutput = new AnalogAudioOutputInformation
                    {
                        PortIndex = portIndex,
                        AVSupport = AVCombination.AudioAndVideo,
                        AudioOutputType = AudioSignalType.Analog
                    };
                    information.OutputsInformation[outputIndex] = analogOutput;

                    // Follows the same tuple layout as the input gain ranges, keyed by port number
                    // rather than by output position.
                    if (lowLevelFrontEnd.VolumeRangesByOutputPortIndex.ContainsKey(portIndex))
                    {
                        var volumeRange = lowLevelFrontEnd.VolumeRangesByOutputPortIndex[portIndex];
                        analogOutput.IsVolumeAdjustable = true;
                        analogOutput.MinVolume = volumeRange.Item1;
                        analogOutput.MaxVolume = volumeRange.Item2;
                        analogOutput.MinVolumeInDb = volumeRange.Item3;
                        analogOutput.MaxVolumeInDb = volumeRange.Item4;
                    }
                }
            }
        }

        /// <summary>
        /// Like the other network setters below, this does nothing when the interface's ID has no
        /// card interface name in the mapping returned by GetNetworkInterfaceId.
        /// </summary>
        private void DisableIpv4Address(EthernetInterface interfaceToUpdate)
        {
            var interfaceId = GetNetworkInterfaceId();
            string cardInterface;
            if (interfaceId.TryGetValue(interfaceToUpdate.InterfaceID, out cardInterface))
            {
                DeviceNetworkSettings.DisableIPv4(cardInterface);
            }
        }

        /// <summary>
        /// Applies the address, netmask and gateway already stored on interfaceToUpdate. The values
        /// are passed through without checks here.
        /// </summary>
        private void SetStaticIpAddress(EthernetInterface interfaceToUpdate)
        {
            var interfaceId = GetNetworkInterfaceId();
            string cardInterface;
            if (interfaceId.TryGetValue(interfaceToUpdate.InterfaceID, out cardInterface))
            {
                DeviceNetworkSettings.SetStaticIP(
                    cardInterface,
                    interfaceToUpdate.Ipv4Address,
                    interfaceToUpdate.Ipv4NetMask,
                    interfaceToUpdate.Ipv4Gateway);
            }
        }

        private void SetDHCP(EthernetInterface interfaceToUpdate)
        {
            var interfaceId = GetNetworkInterfaceId();
            string dnsServers = (interfaceToUpdate.DnsServers + " " + interfaceToUpdate.Ipv6DnsServers).TrimEnd();
            string cardInterface;
            if (interfaceId.TryGetValue(interfaceToUpdate.InterfaceID, out cardInterface))
            {
                // clear any DNS servers from configuration file
                DeviceNetworkSettings.SetDNSServerNames(cardInterface, string.Empty);

                // switch to DHCP mode
                if (!DeviceNetworkSettings.SetDHCP(cardInterface))
                {
                    // preserve DNS servers that were cleared prior to switching to DHCP mode
                    // in case DHCP mode switch failed
                    DeviceNetworkSettings.SetDNSServerNames(cardInterface, dnsServers);
                }
            }
        }

        /// <summary>
        /// Refuses with OperationInvalid while IPv4 is in DHCP mode. Otherwise it writes the
        /// combined IPv4 and IPv6 server list to the card and reports Success or OperationFailed
        /// from the save status. An unmapped interface also gives OperationFailed.
        /// </summary>
        private Result SetDnsServers(EthernetInterface interfaceToUpdate)
        {
            if (interfaceToUpdate.IPv4Mode == IPv4Mode.DHCP)
            {
                return new Result(ResultValue.OperationInvalid, source: nameof(SetDnsServers),
                    details: "Cannot set the DNS addresses when the mode is DHCP");
            }

            var interfaceId = GetNetworkInterfaceId();
            string cardInterface = string.Empty;
            if (interfaceId.TryGetValue(interfaceToUpdate.InterfaceID, out cardInterface))
            {
                // IPv4 and IPv6 servers are written together as one space-separated value, so
                // setting DNS for either family rewrites both lists.
                var dnsServers = (interfaceToUpdate.DnsServers + " " + interfaceToUpdate.Ipv6DnsServers).TrimEnd();
                var saveStatus = DeviceNetworkSettings.SetDNSServerNames(cardInterface, dnsServers);

                if (saveStatus)
                {
                    return new Result(ResultValue.Success, source: nameof(SetDnsServers),
                        details: "DNS server addresses set");
                }

                return new Result(ResultValue.OperationFailed, source: nameof(SetDnsServers),
                    details: "DNS server addresses failed");
            }

            return new Result(ResultValue.OperationFailed, source: nameof(SetDnsServers),
                details: "DNS server addresses not set - unable to find " + cardInterface);
        }

        /// <summary>
        /// Counterpart of DisableIpv4Address for IPv6, with the same silent skip for an unmapped
        /// interface.
        /// </summary>
        private void DisableIpv6Address(EthernetInterface interfaceToUpdate)
        {
            var interfaceId = GetNetworkInterfaceId();
            string cardInterface;
            if (interfaceId.TryGetValue(interfaceToUpdate.InterfaceID, out cardInterface))
            {
                DeviceNetworkSettings.DisableIPv6(cardInterface);
            }
        }

        /// <summary>
        /// Uses the stored IPv6 address, prefix length and gateway. Ipv6NetPrefixLen is the value
        /// LoadNetworkSettings parsed, or whatever the caller set.
        /// </summary>
        private void SetStaticIpv6Address(EthernetInterface interfaceToUpdate)
        {
            var interfaceId = GetNetworkInterfaceId();
            string cardInterface;
            if (interfaceId.TryGetValue(interfaceToUpdate.InterfaceID, out cardInterface))
            {
                DeviceNetworkSettings.SetStaticIPv6(
                    cardInterface,
                    interfaceToUpdate.Ipv6Address,
                    interfaceToUpdate.Ipv6NetPrefixLen,
                    interfaceToUpdate.Ipv6Gateway);
            }
        }

        /// <summary>
        /// Same clear, switch and restore-on-failure sequence as SetDHCP, using the IPv6 DHCP
        /// switch. The captured list here is not trimmed.
        /// </summary>
        private void SetIpv6DHCP(EthernetInterface interfaceToUpdate)
        {
            var interfaceId = GetNetworkInterfaceId();
            string dnsServers = interfaceToUpdate.DnsServers + " " + interfaceToUpdate.Ipv6DnsServers;
            string cardInterface;
            if (interfaceId.TryGetValue(interfaceToUpdate.InterfaceID, out cardInterface))
            {
                // clear any DNS servers from configuration file
                DeviceNetworkSettings.SetDNSServerNames(cardInterface, string.Empty);

                // switch to DHCP mode
                if (!DeviceNetworkSettings.SetIpv6DHCP(cardInterface))
                {
                    // preserve DNS servers that were cleared prior to switching to DHCP mode
                    // in case DHCP mode switch failed
                    DeviceNetworkSettings.SetDNSServerNames(cardInterface, dnsServers);
                }
            }
        }

        /// <summary>
        /// IPv6 counterpart of SetDnsServers: it is refused while IPv6 is in DHCP mode. Like
        /// SetDnsServers, it writes the combined IPv4 and IPv6 list, because both share one
        /// nameserver setting on the card.
        /// </summary>
        private Result SetIpv6DnsServers(EthernetInterface interfaceToUpdate)
        {
            if (interfaceToUpdate.IPv6Mode == IPv6Mode.DHCP)
            {
                return new Result(ResultValue.OperationInvalid, source: nameof(SetDnsServers),
                    details: "Cannot set the DNS addresses when the mode is DHCP");
            }

            var interfaceId = GetNetworkInterfaceId();
            string cardInterface;
            if (interfaceId.TryGetValue(interfaceToUpdate.InterfaceID, out cardInterface))
            {
                var saveStatus = DeviceNetworkSettings.SetDNSServerNames(cardInterface, interfaceToUpdate.DnsServers + " " + interfaceToUpdate.Ipv6DnsServers);

                if (saveStatus)
                {
                    return new Result(ResultValue.Success, source: nameof(SetDnsServers),
                        details: "DNS server addresses set");
                }

                return new Result(ResultValue.OperationFailed, source: nameof(SetDnsServers),
                    details: "DNS server addresses set failed");
            }

            return new Result(ResultValue.OperationFailed, source: nameof(SetDnsServers),
                details: "DNS server addresses not set - unable to find " + cardInterface);
        }
        #endregion
    }
}
