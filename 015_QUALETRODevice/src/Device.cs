/*
 * Applies a requested Settings object to the running device and returns the per-step results
 * together with a clone of the settings as they ended up. Changes are taken in a fixed order under
 * one async lock: friendly name and hostname file, EDID files, the media pipeline, both Ethernet
 * interfaces, time, then hardware and service switches. Each step updates the stored settings only
 * when it succeeds and appends a Result; steps that touch the network, audio or HDCP also ask for
 * a reboot. After an audit entry and a single save, any deferred IP changes and the reboot run on
 * a background task, while a timer is armed around the whole call and stopped at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Nito.AsyncEx;
using ServiceStack.Text;
using QUALETRO.Device.Utils;
using QUALETRO.Types;
using Utilities.Device;

namespace QUALETRO.Device
{
    /// <summary>
    /// Class responsible for device settings. This class initializes all dependency classes that handle pipeline controls, management
    /// and settings. Initializes encoder device in such a way so that it can be used to: get/set settings; start/stop streaming; and
    /// start/stop recording.
    /// </summary>
    public partial class Device : IDisposable, IUnitNetwork
    {
        /// <summary>
        /// Compares each part of updatedSettings with the stored settings field and acts only on
        /// parts that differ, so fields left equal to the current values cost nothing. The caller
        /// gets every Result produced (success or failure) and a clone of the stored settings,
        /// never the live object. Precondition: updatedSettings, its TimeSettings and, when the
        /// Ethernet block runs and the update carries an interface, the matching stored interface
        /// must be non-null, since they are dereferenced without checks.
        /// </summary>
        public async Task<Tuple<AggregateResult, Settings>> SetSettingsAsync(Settings updatedSettings, SettingsExtraData extraData, string userName, string ipAddress)
        {
            // Collects results from every step in the order the steps run; the pipeline's own
            // results are appended in one batch after the pipeline is applied.
            List<Result> results = new List<Result>();

            Settings oldSetting = new Settings();
            // Snapshot of the settings before any change, taken outside the lock and handed to
            // GenerateSettingsChangeAudit so the audit can compare old, requested and applied
            // values.
            settings.DeepClone(oldSetting);
            try
            {
                // Arms the timer as a single shot (period 0) before waiting for the lock, so time
                // spent queued behind another call counts toward SetSettingsTimeout. A timer that
                // is null or already disposed is ignored rather than failing the call.
                setSettingsTimer.Change(SetSettingsTimeout, 0);
            }
            catch (NullReferenceException) { }
            catch (ObjectDisposedException) { }

            //Having multiple credentials will prevent us from missing stream credentials as they may have the same privided name.
            Dictionary<string, Credentials> networkShareCredentials = extraData?.NetworkShareCredentials;
            // These two dictionaries are handed to the pipeline controller; both stay null when
            // extraData is null.
            Dictionary<string, Credentials> rtmpStreamCredentials = extraData?.RtmpStreamCredentials;
            if (extraData?.StreamCredentials != null)
            {
                // Merges the generic stream credentials into the RTMP ones. Because the RTMP
                // entries come first in the Concat and GroupBy keeps g.First(), an RTMP entry wins
                // on a duplicate key; for example RTMP {"a": x} plus stream {"a": y, "b": z} gives
                // {"a": x, "b": z}. When there are no RTMP credentials, the null-conditional chain
                // yields null and the stream credentials are used as they are.
                rtmpStreamCredentials = rtmpStreamCredentials
                    ?.Concat(extraData?.StreamCredentials)
                    .GroupBy(k => k.Key)
                    .ToDictionary(g => g.Key, g => g.First().Value)
                    ?? extraData.StreamCredentials;
            }

            // Serialises whole settings updates so two callers cannot interleave changes to the
            // shared settings object; disposing the lock handle also releases it when an exception
            // leaves the block.
            using (await this.settingsAsyncLock.LockAsync().ConfigureAwait(false))
            {
                // saveSettings triggers one SaveSettings at the end, and needReboot schedules the
                // background reboot task.
                bool saveSettings = false;
                bool needReboot = false;
                // These flags record IP changes that are not applied now but deferred to the
                // reboot task, after the settings have already been saved.
                var needLan1DisableIpv4 = false;
                var needLan2DisableIpv4 = false;
                var needLan1DisableIpv6 = false;
                var needLan2DisableIpv6 = false;
                var needLan1EnableIpv6 = false;
                var needLan2EnableIpv6 = false;

                Log.Debug("[Device/SetSettingsAsync] Updating friendly name...");

                // Set when the hostname file has already been written for the new name in this
                // call, so the friendly-name step below does not write it a second time.
                bool friendlyNameAsHostnameFileChanged = false;
                if (updatedSettings.RequestFriendlyNameAsHostname != settings.RequestFriendlyNameAsHostname)
                {
                    // The flag is stored even if writing the file fails; only the failure Result
                    // reports the problem.
                    settings.RequestFriendlyNameAsHostname = updatedSettings.RequestFriendlyNameAsHostname;
                    saveSettings = true;

                    if (settings.RequestFriendlyNameAsHostname)
                    {
                        try
                        {
                            // The file receives the requested friendly name before that name is
                            // validated below; a successful write means a reboot is needed for the
                            // hostname to take effect.
                            File.WriteAllText(FriendlyNameAsHostnameFile, updatedSettings.FriendlyName);
                            results.Add(new Result(ResultValue.Success, "Apply.RequestFriendlyNameAsHostname"));
                            friendlyNameAsHostnameFileChanged = true;
                            needReboot = true;
                        }
                        catch (IOException e)
                        {
                            // IO and access errors are reported as OperationFailed, while a
                            // SecurityException maps to AuthenticationPermissionDenied; none of
                            // them stops the remaining steps.
                            results.Add(new Result(ResultValue.OperationFailed, "SetSettingsAsync", e.ToString()));
                        }
                        catch (UnauthorizedAccessException e)
                        {
                            results.Add(new Result(ResultValue.OperationFailed, "SetSettingsAsync", e.ToString()));
                        }
                        catch (System.Security.SecurityException e)
                        {
                            results.Add(new Result(ResultValue.AuthenticationPermissionDenied, "SetSettingsAsync", e.ToString()));
                        }
                    }
                    else
                    {
                        results.Add(new Result(ResultValue.Success, "Apply.RequestFriendlyNameAsHostname"));
                    }
                }

                if (updatedSettings.FriendlyName != settings.FriendlyName)
                {
                    // A null, empty or whitespace-only name is rejected with InvalidParameters and
                    // the stored name is kept.
                    if (!string.IsNullOrWhiteSpace(updatedSettings.FriendlyName))
                    {
                        settings.FriendlyName = updatedSettings.FriendlyName;
                        saveSettings = true;

                        // Rewrites the hostname file only when hostname mode is already on and the
                        // step above has not just written it, for example when only the friendly
                        // name changed.
                        if (settings.RequestFriendlyNameAsHostname && !friendlyNameAsHostnameFileChanged)
                        {
                            try
                            {
                                File.WriteAllText(FriendlyNameAsHostnameFile, updatedSettings.FriendlyName);
                                results.Add(new Result(ResultValue.Success, "Apply.FriendlyName"));
                                needReboot = true;
                            }
                            catch (IOException e)
                            {
                                results.Add(new Result(ResultValue.OperationFailed, "SetSettingsAsync", e.ToString()));
                            }
                            catch (UnauthorizedAccessException e)
                            {
                                results.Add(new Result(ResultValue.OperationFailed, "SetSettingsAsync", e.ToString()));
                            }
                            catch (System.Security.SecurityException e)
                            {
                                results.Add(new Result(ResultValue.AuthenticationPermissionDenied, "SetSettingsAsync", e.ToString()));
                            }
                        }
                        else
                        {
                            results.Add(new Result(ResultValue.Success, "Apply.FriendlyName"));
                        }
                    }
                    else
                    {
                        results.Add(new Result(ResultValue.InvalidParameters, "Apply.FriendlyName"));
                    }
                }

                // Comparison uses the type's != operator; on a difference the stored value is
                // replaced by a DeepClone of the update.
                if (settings.ConnectorIdentifiers != updatedSettings.ConnectorIdentifiers)
                {
                    settings.ConnectorIdentifiers = updatedSettings.ConnectorIdentifiers.DeepClone() as ConnectorIdentifiers;
                    saveSettings = true;
                }

                // For each video capture module in the current pipeline, looks for modules in the
                // update with the same PortIndex; a port found only on one side is skipped.
                // Exceptions from these file operations are not caught here and leave the method.
                if (settings.Pipeline != null && settings.Pipeline.Modules != null)
                {
                    foreach (IModule irm in settings.Pipeline.Modules.Where(m => m is VideoCapture))
                    {
                        VideoCapture irvc = irm as VideoCapture;
                        foreach (IModule unirm in updatedSettings.Pipeline.Modules.Where(m => m is VideoCapture && ((VideoCapture)m).PortIndex == irvc.PortIndex))
                        {
                            VideoCapture unirvc = unirm as VideoCapture;

                            // An EDID override is written to a per-port file named by formatting
                            // EDIDOverrideFileFormat with the port index; a blank override deletes
                            // that file if it exists.
                            if (unirvc.Settings.EDIDOverride != irvc.Settings.EDIDOverride)
                            {
                                string filePath = string.Format(EDIDOverrideFileFormat, unirvc.PortIndex);
                                if (!string.IsNullOrWhiteSpace(unirvc.Settings.EDIDOverride))
                                {
                                    System.IO.File.WriteAllText(filePath, unirvc.Settings.EDIDOverride);
                                }
                                else
                                {
                                    if (File.Exists(filePath))
                                    {
                                        File.Delete(filePath);
                                    }
                                }

                                irvc.Settings.EDIDOverride = unirvc.Settings.EDIDOverride;
                                saveSettings = true;
                            }
                            // Pass-through is disabled by the mere existence of a marker file
                            // whose path is DisableEDIDPassThroughFile followed by the port
                            // number, e.g. port 2 appends "2". The file is created empty and
                            // closed at once; clearing the option deletes it.
                            if (unirvc.Settings.DisableEDIDPassThrough != irvc.Settings.DisableEDIDPassThrough)
                            {
                                if (unirvc.Settings.DisableEDIDPassThrough)
                                {
                                    if (!File.Exists(DisableEDIDPassThroughFile + unirvc.PortIndex))
                                    {
                                        File.Create(DisableEDIDPassThroughFile + unirvc.PortIndex).Dispose();
                                    }
                                }
                                else
                                {
                                    if (File.Exists(DisableEDIDPassThroughFile + unirvc.PortIndex))
                                    {
                                        File.Delete(DisableEDIDPassThroughFile + unirvc.PortIndex);
                                    }
                                }

                                // The stored capture settings are changed in place on the current
                                // pipeline object; it is replaced wholesale below only if the
                                // pipeline apply succeeds.
                                irvc.Settings.DisableEDIDPassThrough = unirvc.Settings.DisableEDIDPassThrough;
                                saveSettings = true;
                            }
                        }
                    }
                }

                Log.Debug("[Device/SetSettingsAsync] Applying Pipeline...");
                // The pipeline controller receives the requested pipeline, preview, both
                // credential sets and the interface information; recording is passed as disabled
                // when AllowRecording is false in the update, even though AllowRecording itself is
                // stored later.
                AggregateResult pipelineResult = await pipelineController.ApplyChangesAsync(
                    updatedSettings.Pipeline,
                    updatedSettings.LocalPreview,
                    networkShareCredentials,
                    rtmpStreamCredentials,
                    information.IsRecordingSupported,
                    !updatedSettings.AllowRecording,
                    information.EthernetInterface1,
                    information.EthernetInterface2,
                    false
                    ).ConfigureAwait(false); 
            
                // On failure the stored Pipeline and LocalPreview are kept as they were, while the
                // failure results are still added below.
                if (pipelineResult.IsSuccess)
                {
                    Log.Debug("[Device/SetSettingsAsync] Pipeline ApplyChangesAsync is successful.");
                    settings.Pipeline = updatedSettings.Pipeline.DeepClone() as QUALETRO.Types.Pipeline;
                    settings.LocalPreview = updatedSettings.LocalPreview.DeepClone() as QUALETRO.Types.EncoderLocalPreview;

                    // Refreshes the action button LED from the new pipeline, which must already be
                    // stored in settings.
                    UpdateActionButtonLED();
                    // Saves unless the controller reported exactly one result of SuccessNoChange;
                    // for example [SuccessNoChange] skips the save, while [Success] or any two
                    // results cause one.
                    if (pipelineResult.Results.Count != 1 || pipelineResult.Results.Peek().Value != ResultValue.SuccessNoChange)
                    {
                        saveSettings = true;
                    }

                    // Runs against the newly stored pipeline so recorder information for streamers
                    // and recorders no longer present can be dropped.
                    CleanupRecordersInfoOfDeletedStreamersAndRecorders(settings.Pipeline);
                }
                else
                {
                    Log.Debug("[Device/SetSettingsAsync] Pipeline ApplyChangesAsync failed: " + pipelineResult);
                }
                results.AddRange(pipelineResult.Results);

                // The flag becomes true as soon as any result collected so far is not a success,
                // and the loop stops at that result.
                bool allSuccess = false;
                foreach(Result res in results)
                {
                    if (!res.IsSuccess)
                    {
                        allSuccess = true; 
                        break;
                    }
                }

                // The Ethernet interfaces are changed only when no earlier step, pipeline
                // included, produced a failed result; otherwise both interfaces keep their stored
                // settings.
                if (allSuccess == false)
                {
                    // Ethernet interface 1
                    Log.Debug("[Device/SetSettingsAsync] Update Ethernet interface 1...");
                    if (updatedSettings.EthernetInterface1 != null)
                    {
                        Log.Debug($"New settings: {updatedSettings.EthernetInterface1}");
                        // A change of IpConfig or IPv4 mode is handled as a mode switch: with IPv4
                        // enabled, DHCP or static addressing is applied now; with IPv4 removed,
                        // disabling is deferred to the reboot task. A mode other than DHCP or
                        // Manual applies nothing here.
                        if (updatedSettings.EthernetInterface1.IpConfig != settings.EthernetInterface1.IpConfig || updatedSettings.EthernetInterface1.IPv4Mode != settings.EthernetInterface1.IPv4Mode)
                        {
                            if (updatedSettings.EthernetInterface1.IpConfig.HasFlag(IpConfig.IPv4))
                            {
                                if (updatedSettings.EthernetInterface1.IPv4Mode == IPv4Mode.DHCP)
                                {
                                    SetDHCP(updatedSettings.EthernetInterface1);
                                    saveSettings = true;
                                    needReboot = true;
                                }
                                else if (updatedSettings.EthernetInterface1.IPv4Mode == IPv4Mode.Manual)
                                {
                                    SetStaticIpAddress(updatedSettings.EthernetInterface1);
                                    saveSettings = true;
                                    needReboot = true;
                                }
                            }
                            else
                            {
                                needLan1DisableIpv4 = true;
                                saveSettings = true;
                                needReboot = true;
                            }
                        }
                        else if (updatedSettings.EthernetInterface1.IPv4Mode == IPv4Mode.Manual)
                        {
                            // Without a mode switch, static addressing is reapplied only when the
                            // address, mask or gateway changed.
                            if (updatedSettings.EthernetInterface1.Ipv4Address != settings.EthernetInterface1.Ipv4Address ||
                                updatedSettings.EthernetInterface1.Ipv4NetMask != settings.EthernetInterface1.Ipv4NetMask ||
                                updatedSettings.EthernetInterface1.Ipv4Gateway != settings.EthernetInterface1.Ipv4Gateway)
                            {
                                SetStaticIpAddress(updatedSettings.EthernetInterface1);
                                saveSettings = true;
                                needReboot = true;
                            }
                        }
                        // DNS servers are compared case-insensitively, but in Manual mode they are
                        // rewritten and a save is requested on every call, even when nothing
                        // changed.
                        if (!string.Equals(updatedSettings.EthernetInterface1.DnsServers, settings.EthernetInterface1.DnsServers, StringComparison.InvariantCultureIgnoreCase) || updatedSettings.EthernetInterface1.IPv4Mode == IPv4Mode.Manual)
                        {
                            SetDnsServers(updatedSettings.EthernetInterface1);
                            saveSettings = true;
                        }
                        // Same scheme for IPv6 as for IPv4 above, driven by the IPv6 flag and IPv6
                        // mode.
                        if (updatedSettings.EthernetInterface1.IpConfig != settings.EthernetInterface1.IpConfig || updatedSettings.EthernetInterface1.IPv6Mode != settings.EthernetInterface1.IPv6Mode)
                        {
                            if (updatedSettings.EthernetInterface1.IpConfig.HasFlag(IpConfig.IPv6))
                            {
                                if (updatedSettings.EthernetInterface1.IPv6Mode == IPv6Mode.DHCP)
                                {
                                    // DHCP is applied now only if IPv6 was already enabled in the
                                    // stored settings; turning IPv6 on from off is deferred to the
                                    // reboot task instead.
                                    if (settings.EthernetInterface1.IpConfig.HasFlag(IpConfig.IPv6))
                                    {
                                        SetIpv6DHCP(updatedSettings.EthernetInterface1);
                                        saveSettings = true;
                                        needReboot = true;
                                    }
                                    else
                                    {
                                        needLan1EnableIpv6 = true;
                                        saveSettings = true;
                                        needReboot = true;
                                    }
                                }
                                else if (updatedSettings.EthernetInterface1.IPv6Mode == IPv6Mode.Manual)
                                {
                                    SetStaticIpv6Address(updatedSettings.EthernetInterface1);
                                    saveSettings = true;
                                    needReboot = true;
                                }
                            }
                            else
                            {
                                needLan1DisableIpv6 = true;
                                saveSettings = true;
                                needReboot = true;
                            }
                        }
                        else if (updatedSettings.EthernetInterface1.IPv6Mode == IPv6Mode.Manual)
                        {
                            // Static IPv6 is reapplied when address, prefix length or gateway
                            // changed while the mode stayed Manual.
                            if (updatedSettings.EthernetInterface1.Ipv6Address != settings.EthernetInterface1.Ipv6Address ||
                                updatedSettings.EthernetInterface1.Ipv6NetPrefixLen != settings.EthernetInterface1.Ipv6NetPrefixLen ||
                                updatedSettings.EthernetInterface1.Ipv6Gateway != settings.EthernetInterface1.Ipv6Gateway)
                            {
                                SetStaticIpv6Address(updatedSettings.EthernetInterface1);
                                saveSettings = true;
                                needReboot = true;
                            }
                        }

                        // As with IPv4 DNS, Manual mode rewrites the IPv6 DNS servers on every
                        // call.
                        if (!string.Equals(updatedSettings.EthernetInterface1.Ipv6DnsServers, settings.EthernetInterface1.Ipv6DnsServers, StringComparison.InvariantCultureIgnoreCase) || updatedSettings.EthernetInterface1.IPv6Mode == IPv6Mode.Manual)
                        {
                            SetIpv6DnsServers(updatedSettings.EthernetInterface1);
                            saveSettings = true;
                        }

                        // The stored interface is replaced even if some of the calls above failed,
                        // since their outcomes are not checked.
                        settings.EthernetInterface1 = updatedSettings.EthernetInterface1.DeepClone() as EthernetInterface;
                    }

                    // Ethernet interface 2
                    Log.Debug("[Device/SetSettingsAsync] Update Ethernet interface 2...");
                    if (updatedSettings.EthernetInterface2 != null)
                    {
                        // Interface 2 follows exactly the same steps as interface 1 and sets the
                        // LAN2 deferred flags.
                        if (updatedSettings.EthernetInterface2.IpConfig != settings.EthernetInterface2.IpConfig || updatedSettings.EthernetInterface2.IPv4Mode != settings.EthernetInterface2.IPv4Mode)
                        {
                            if (updatedSettings.EthernetInterface2.IpConfig.HasFlag(IpConfig.IPv4))
                            {
                                if (updatedSettings.EthernetInterface2.IPv4Mode == IPv4Mode.DHCP)
                                {
                                    SetDHCP(updatedSettings.EthernetInterface2);
                                    saveSettings = true;
                                    needReboot = true;
                                }
                                else if (updatedSettings.EthernetInterface2.IPv4Mode == IPv4Mode.Manual)
                                {
                                    SetStaticIpAddress(updatedSettings.EthernetInterface2);
                                    saveSettings = true;
                                    needReboot = true;
                                }
                            }
                            else
                            {
                                needLan2DisableIpv4 = true;
                                saveSettings = true;
                                needReboot = true;
                            }
                        }
                        else if (updatedSettings.EthernetInterface2.IPv4Mode == IPv4Mode.Manual)
                        {
                            if (updatedSettings.EthernetInterface2.Ipv4Address != settings.EthernetInterface2.Ipv4Address ||
                                updatedSettings.EthernetInterface2.Ipv4NetMask != settings.EthernetInterface2.Ipv4NetMask ||
                                updatedSettings.EthernetInterface2.Ipv4Gateway != settings.EthernetInterface2.Ipv4Gateway)
                            {
                                SetStaticIpAddress(updatedSettings.EthernetInterface2);
                                saveSettings = true;
                                needReboot = true;
                            }
                        }

                        if (!string.Equals(updatedSettings.EthernetInterface2.DnsServers, settings.EthernetInterface2.DnsServers, StringComparison.InvariantCultureIgnoreCase) || updatedSettings.EthernetInterface2.IPv4Mode == IPv4Mode.Manual)
                        {
                            SetDnsServers(updatedSettings.EthernetInterface2);
                            saveSettings = true;
                        }

                        if (updatedSettings.EthernetInterface2.IpConfig != settings.EthernetInterface2.IpConfig || updatedSettings.EthernetInterface2.IPv6Mode != settings.EthernetInterface2.IPv6Mode)
                        {
                            if (updatedSettings.EthernetInterface2.IpConfig.HasFlag(IpConfig.IPv6))
                            {
                                if (updatedSettings.EthernetInterface2.IPv6Mode == IPv6Mode.DHCP)
                                {
                                    // Only when IPv6 was already on for interface 2 is DHCP
                                    // applied now; otherwise enabling is deferred.
                                    if (settings.EthernetInterface2.IpConfig.HasFlag(IpConfig.IPv6))
                                    {
                                        SetIpv6DHCP(updatedSettings.EthernetInterface2);
                                        saveSettings = true;
                                        needReboot = true;
                                    }
                                    else
                                    {
                                        needLan2EnableIpv6 = true;
                                        saveSettings = true;
                                        needReboot = true;
                                    }
                                }
                                else if (updatedSettings.EthernetInterface2.IPv6Mode == IPv6Mode.Manual)
                                {
                                    SetStaticIpv6Address(updatedSettings.EthernetInterface2);
                                    saveSettings = true;
                                    needReboot = true;
                                }
                            }
                            else
                            {
                                needLan2DisableIpv6 = true;
                                saveSettings = true;
                                needReboot = true;
                            }
                        }
                        else if (updatedSettings.EthernetInterface2.IPv6Mode == IPv6Mode.Manual)
                        {
                            if (updatedSettings.EthernetInterface2.Ipv6Address != settings.EthernetInterface2.Ipv6Address ||
                                updatedSettings.EthernetInterface2.Ipv6NetPrefixLen != settings.EthernetInterface2.Ipv6NetPrefixLen ||
                                updatedSettings.EthernetInterface2.Ipv6Gateway != settings.EthernetInterface2.Ipv6Gateway)
                            {
                                SetStaticIpv6Address(updatedSettings.EthernetInterface2);
                                saveSettings = true;
                                needReboot = true;
                            }
                        }

                        if (!string.Equals(updatedSettings.EthernetInterface2.Ipv6DnsServers, settings.EthernetInterface2.Ipv6DnsServers, StringComparison.InvariantCultureIgnoreCase) || updatedSettings.EthernetInterface2.IPv6Mode == IPv6Mode.Manual)
                        {
                            SetIpv6DnsServers(updatedSettings.EthernetInterface2);
                            saveSettings = true;
                        }

                        settings.EthernetInterface2 = updatedSettings.EthernetInterface2.DeepClone() as EthernetInterface;
                    }
                }

                Log.Debug("[Device/SetSettingsAsync] Updating Timezone...");
                // The zone actually in effect is read back after the change, so the stored value
                // reflects the device rather than the request; success adds no Result, only
                // failure does.
                if (updatedSettings.TimeSettings.TimeZone != settings.TimeSettings.TimeZone)
                {
                    try
                    {
                        DeviceTime.ChangeTimeZone(updatedSettings.TimeSettings.TimeZone);

                        settings.TimeSettings.TimeZone = DeviceTime.RetrieveTimeZone();
                        // This statement ensures that if a component (such as this device) uses the current culture to queue up DateTime properties
                        // such as DateCreated and CoordinatedUniversalDateCreated, then they align with the correct timezone.
                        System.Globalization.CultureInfo.CurrentCulture.ClearCachedData();
                        saveSettings = true;
                    }
                    catch (ExternalProcessException e)
                    {
                        // An external process failure leaves the stored time zone and culture
                        // cache untouched.
                        results.Add(new Result(ResultValue.OperationFailed, "Apply.TimeSettings.TimeZone", e.ToString()));
                    }
                }

                Log.Debug("[Device/SetSettingsAsync] Updating NTP...");
                // Either a changed enable flag or a changed address triggers the whole NTP
                // sequence.
                if (updatedSettings.TimeSettings.NTPServerEnabled != settings.TimeSettings.NTPServerEnabled || updatedSettings.TimeSettings.NTPServerAddress != settings.TimeSettings.NTPServerAddress)
                {
                    // The address is written first; a false return means the configuration could
                    // not be written, in which case the stored address is cleared and
                    // ResourceUnavailable is reported.
                    if (await DeviceTime.SetNTPServerAddressAsync(updatedSettings.TimeSettings.NTPServerAddress).ConfigureAwait(false))
                    {
                        try
                        {
                            // Switching NTP off before applying the requested state means an
                            // enabled service is turned off and on again rather than left running
                            // as it was.
                            DeviceTime.EnableNTP(false);
                            DeviceTime.EnableNTP(updatedSettings.TimeSettings.NTPServerEnabled);
                            // Both stored values are read back from the device instead of copied
                            // from the request.
                            settings.TimeSettings.NTPServerEnabled = DeviceTime.IsNtpEnabled();
                            settings.TimeSettings.NTPServerAddress = await DeviceTime.GetNTPServerAddressAsync().ConfigureAwait(false);
                            results.Add(new Result(ResultValue.Success, "Apply.TimeSettings.NTP"));
                            saveSettings = true;
                        }
                        catch (ExternalProcessException e)
                        {
                            results.Add(new Result(ResultValue.OperationFailed, "Apply.TimeSettings.NTP", e.ToString()));
                        }
                    }
                    else
                    {
                        settings.TimeSettings.NTPServerAddress = string.Empty;
                        results.Add(new Result(ResultValue.ResourceUnavailable, "Apply.TimeSettings.NTP", "/etc/systemd/timesyncd.conf not found."));
                    }
                }

                // The power button is only handled when the unit reports a low-level front end
                // component; the setter takes "enabled", hence the negation.
                if (information.Components.HasFlag(UnitComponents.HasLowLevelFrontEnd))
                {
                    if (updatedSettings.DisablePowerButton != settings.DisablePowerButton)
                    {
                        if (lowLevelFrontEnd.SetPowerButtonState(!updatedSettings.DisablePowerButton))
                        {
                            settings.DisablePowerButton = updatedSettings.DisablePowerButton;
                            results.Add(new Result(ResultValue.Success, "Apply.DisablePowerButton"));
                            saveSettings = true;
                        }
                        else
                        {
                            results.Add(new Result(ResultValue.OperationFailed, "Apply.DisablePowerButton"));
                        }
                    }
                }

                if (updatedSettings.DisableAudio != settings.DisableAudio)
                {
                    // Audio is enabled with the inverse of DisableAudio; a successful change also
                    // requests a reboot.
                    if (MasterAudio.Enable(!updatedSettings.DisableAudio))
                    {
                        settings.DisableAudio = updatedSettings.DisableAudio;
                        results.Add(new Result(ResultValue.Success, "Apply.DisableAudio"));
                        saveSettings = true;
                        needReboot = true;
                    }
                    else
                    {
                        results.Add(new Result(ResultValue.OperationFailed, "Apply.DisableAudio"));
                    }
                }

                // Wake-on-LAN is only handled on units with Ethernet and is stored only when the
                // front end accepts the new state.
                if (information.Components.HasFlag(UnitComponents.HasEthernet))
                {
                    if (updatedSettings.EnableWakeOnLan != settings.EnableWakeOnLan)
                    {
                        if (lowLevelFrontEnd.SetWakeOnLanState(updatedSettings.EnableWakeOnLan))
                        {
                            settings.EnableWakeOnLan = updatedSettings.EnableWakeOnLan;
                            results.Add(new Result(ResultValue.Success, "Apply.EnableWakeOnLan"));
                            saveSettings = true;
                        }
                        else
                        {
                            results.Add(new Result(ResultValue.OperationFailed, "Apply.EnableWakeOnLan"));
                        }
                    }
                }

                if (information.Components.HasFlag(UnitComponents.HasDeviceHDCPCapabilities))
                {
                    if (updatedSettings.EnableHDCP != settings.EnableHDCP)
                    {
                        try
                        {
                            // Any exception from the HDCP helper is reported as OperationFailed
                            // and leaves the stored flag unchanged; success requests a reboot.
                            sv2DeviceHDCPHelper.IsHDCPEnabled = updatedSettings.EnableHDCP;
                            settings.EnableHDCP = updatedSettings.EnableHDCP;
                            results.Add(new Result(ResultValue.Success, "Apply.EnableHDCP"));
                            saveSettings = true;
                            needReboot = true;
                        }
                        catch 
                        {
                            results.Add(new Result(ResultValue.OperationFailed, "Apply.EnableHDCP"));
                        }
                    }
                }

                // A requested policy of Unknown is ignored, so it can never overwrite a known
                // policy.
                if (updatedSettings.PowerRecoveryPolicy != settings.PowerRecoveryPolicy && updatedSettings.PowerRecoveryPolicy != PowerRecoveryPolicy.Unknown)
                {
                    if (lowLevelFrontEnd.SetPowerRecoveryPolicy(updatedSettings.PowerRecoveryPolicy))
                    {
                        settings.PowerRecoveryPolicy = updatedSettings.PowerRecoveryPolicy;
                        results.Add(new Result(ResultValue.Success, "Apply.SetPowerRecoveryBehavior"));
                        saveSettings = true;
                    }
                    else
                    {
                        results.Add(new Result(ResultValue.OperationFailed, "Apply.SetPowerRecoveryBehavior"));
                    }
                }

                // Only stored here; the pipeline call above already received the recording
                // permission from the update.
                if (updatedSettings.AllowRecording != settings.AllowRecording)
                {
                    settings.AllowRecording = updatedSettings.AllowRecording;
                    saveSettings = true;
                }

                // The tally pairing (token, addresses) and its live mode; the tally monitor thread follows them.
                if (updatedSettings.TallySettings != settings.TallySettings)
                {
                    // Stores a DeepClone of the update rather than the caller's object.
                    settings.TallySettings = updatedSettings.TallySettings.DeepClone() as TallySettings;
                    saveSettings = true;
                }

                // The black burst (genlock) output's state and format, as SetBlackBurstSettings keeps them.
                if (updatedSettings.GenlockSettings != settings.GenlockSettings)
                {
                    // Stores a DeepClone of the update rather than the caller's object.
                    settings.GenlockSettings = updatedSettings.GenlockSettings.DeepClone() as GenlockSettings;
                    saveSettings = true;
                }

                Log.Debug("[Device/SetSettingsAsync] Updating force reboot...");

                if (updatedSettings.AllowForceReboot != settings.AllowForceReboot)
                {
                    // The exit code of the service control command decides each step: 0 from
                    // "is-enabled" is required before anything else; otherwise the change fails
                    // and nothing is touched.
                    int clientIdQueryResult = DeviceHelper.ExecuteProcess(ServiceControlCommand, "is-enabled SolvitraResetOnLan");
                    if (clientIdQueryResult == 0)
                    {
                       if (updatedSettings.AllowForceReboot)
                        {
                            // Enabling writes the reset-on-LAN file, waits 100 ms, starts the
                            // service and, after another 200 ms, requires "is-active" to return 0
                            // before storing the new value.
                            WriteResetOnLanFile(updatedSettings.AllowForceReboot);
                            await Task.Delay(100).ConfigureAwait(false);
                            DeviceHelper.ExecuteProcess(ServiceControlCommand, "start SolvitraResetOnLan");
                            await Task.Delay(200).ConfigureAwait(false);
                            clientIdQueryResult = DeviceHelper.ExecuteProcess(ServiceControlCommand, "is-active SolvitraResetOnLan");
                            if (clientIdQueryResult == 0)
                            {
                                settings.AllowForceReboot = updatedSettings.AllowForceReboot;
                                results.Add(new Result(ResultValue.Success, "Apply.AllowForceReboot"));
                                saveSettings = true;
                            }
                            else
                            {
                                results.Add(new Result(ResultValue.OperationFailed, "Apply.AllowForceReboot"));
                            }
                        }
                        else
                        {
                            // Disabling deletes the file, stops the service and counts as success
                            // when "is-active" then returns a non-zero exit code.
                            File.Delete(ResetOnLanFilePath);
                            await Task.Delay(100).ConfigureAwait(false);
                            DeviceHelper.ExecuteProcess(ServiceControlCommand, "stop SolvitraResetOnLan");
                            await Task.Delay(200).ConfigureAwait(false);
                            clientIdQueryResult = DeviceHelper.ExecuteProcess(ServiceControlCommand, "is-active SolvitraResetOnLan");
                            if (clientIdQueryResult != 0)
                            {
                                settings.AllowForceReboot = updatedSettings.AllowForceReboot;
                                results.Add(new Result(ResultValue.Success, "Apply.AllowForceReboot"));
                                saveSettings = true;
                            }
                            else
                            {
                                results.Add(new Result(ResultValue.OperationFailed, "Apply.AllowForceReboot"));
                            }
                        }
                    }
                    else
                    {
                        results.Add(new Result(ResultValue.OperationFailed, "Apply.AllowForceReboot"));
                    }
                }

                // The RS232 result is always added; the stored settings change only when it
                // succeeds.
                if (updatedSettings.Rs232 != settings.Rs232)
                {
                    Result rs232SetResult = await SetRS232Settings(updatedSettings.Rs232).ConfigureAwait(false);
                    if (rs232SetResult.IsSuccess)
                    {
                        Log.Debug("[Device/SetSettingsAsync] RS232 SetRS232Settings is successful.");
                        settings.Rs232 = updatedSettings.Rs232.DeepClone() as Rs232Settings;
                        saveSettings = true;
                    }
                    else
                    {
                        Log.Debug("[Device/SetSettingsAsync] RS232 SetRS232Settings failed: " + rs232SetResult);
                    }
                    results.Add(rs232SetResult);
                }

                Log.Debug("[Device/SetSettingsAsync] Generating audit...");

                // The audit receives the snapshot from before the call, the requested settings and
                // the stored settings after all steps, so it can show what was asked for against
                // what was applied.
                GenerateSettingsChangeAudit(oldSetting, updatedSettings, settings, userName, ipAddress);

                // The LCD is sent the stored friendly name on every call, whether or not it
                // changed.
                if (lcdController != null)
                {
                    await lcdController.SetFriendlyNameAsync(settings.FriendlyName).ConfigureAwait(false);
                }

                // One save covers all steps; this happens before the reboot task starts, so the
                // reboot boots into the saved configuration.
                if (saveSettings)
                {
                    SaveSettings(settings);
                }

                // The task is started but not awaited, so the method returns its results while the
                // deferred changes and reboot still run in the background.
                if (needReboot)
                {
                    //Act upon direct changes
                    Task.Run(async () =>
                    {
                        // Waits one second before touching the network so the call can return
                        // first.
                        await Task.Delay(1000).ConfigureAwait(false);

                        //As the settings were already Saved above, reboot even if Enabling / Disabling of ipv6 fails.
                        if (needLan1EnableIpv6)
                        {
                            // Deferred IPv6 enables run first, then the IPv4 and IPv6 disables,
                            // each for the interface whose flag was set above.
                            SetIpv6DHCP(updatedSettings.EthernetInterface1);
                        }

                        if (needLan2EnableIpv6)
                        {
                            SetIpv6DHCP(updatedSettings.EthernetInterface2);
                        }
                        if (needLan1DisableIpv4)
                        {
                            DisableIpv4Address(updatedSettings.EthernetInterface1);
                        }

                        if (needLan2DisableIpv4)
                        {
                            DisableIpv4Address(updatedSettings.EthernetInterface2);
                        }

                        if (needLan1DisableIpv6)
                        {
                            DisableIpv6Address(updatedSettings.EthernetInterface1);
                        }

                        if (needLan2DisableIpv6)
                        {
                            DisableIpv6Address(updatedSettings.EthernetInterface2);
                        }

                        // Starts the reboot command asynchronously as the last step of the task.
                        DeviceHelper.ExecuteProcess(DevicePaths.Map("/usr/local/bin/SolvitraReboot"), string.Empty, ProcessStartType.Async);
                    });
                }
            }
            // stop the timer if it doesn't timeout
            try
            {
                // A due time of -1 disables the timer; as when arming it, a null or disposed timer
                // is ignored. Not reached when an exception leaves the method above.
                setSettingsTimer.Change(-1, 0);
            }
            catch (NullReferenceException) { }
            catch (ObjectDisposedException) { }

            // Results are wrapped in one AggregateResult; the settings are cloned so the caller
            // cannot change the device's stored copy.
            return new Tuple<AggregateResult,Settings>(new AggregateResult(results), settings.DeepClone() as Settings);
        }
    }
}
