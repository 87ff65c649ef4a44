/*
 * Lets the user pick which network input stream feeds one output stream. RefreshInformation lists
 * a "(None)" entry plus one child per RTSP, SRT or MPEG2-TS streamer from the pipeline controller.
 * GetSelectedOption walks upstream from output stream index to its root modules and reads the
 * first network receiver's FriendlyName, which holds the chosen streamer's ModuleID, caching that
 * receiver in netReciever. ApplyCurrentOption relies on that cache, so IsCurrentOption must have
 * run first; it edits a deep clone of the device settings, swaps or updates the receiver, submits
 * the clone through Device.Instance and pushes the resulting pipeline back to the controller.
 */
using System;
using QUALETRO.Types;
using QUALETRO.Types.Decoder;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace QUALETRO.Device.Menu_Pages
{
    /// <summary>
    /// Main page for the stream settings
    /// </summary>
    internal class StreamSettingsPage : MenuPage
    {
        /// <summary>
        /// Output stream index passed to GetOutputStreamInfo to find the stream whose source this
        /// page selects.
        /// </summary>
        private uint index;
        private DeviceSettingsHelper settingsHelper;
        /// <summary>
        /// Receiver found upstream by the last GetSelectedOption call, or the replacement built by
        /// ApplyCurrentOption; null when no receiver was found, which makes ApplyCurrentOption
        /// return false.
        /// </summary>
        private IModule netReciever;
        private CancellationTokenSource cancelSource = new CancellationTokenSource();
        private PipelineController pipeline = null;

        public StreamSettingsPage(string name, uint index, DeviceSettingsHelper deviceSettingsHelper, RefreshScreenDelegate refreshScreenDelegate, PipelineController pipeline) : base(name,false)
        {
            this.index = index;
            this.settingsHelper = deviceSettingsHelper;
            this.refreshScreen = refreshScreenDelegate;
            this.pipeline = pipeline;
        }

        /// <summary>
        /// This is called when the page is entered or the refresh button
        /// is pressed.
        /// </summary>
        public override void RefreshInformation()
        {
            // Children are rebuilt from scratch on each refresh, so a stream no longer offered by
            // the pipeline drops out of the menu.
            List<IInModule> availableStreams = pipeline.GetListOfInputStreams();

            // clear all child nodes
            Children.Clear();
            // Generate pages for input streams
            var page = new MenuPage("(None)",false);
            Streamer<RTSPSettings> settings = new Streamer<RTSPSettings>();
            settings.ModuleID = System.Guid.Empty;
            settings.Settings.FriendlyName = "(None)";
            settings.Settings.StreamSourceAddress = @"rtsp://";
            page.PageModule = settings;
            AddChild(page);
            for (int i = 0; i < availableStreams.Count(); i++)
            {
                Streamer<RTSPSettings> rtspStreamer;
                Streamer<SRTSettings> srtStreamer;
                Streamer<MPEG2TSSettings> tsStreamer;
                // Exact type comparison: a subclass of these streamer types, or a streamer with
                // any other settings type, gets no page and only a console line.
                if(availableStreams[i].GetType() == typeof(Streamer<RTSPSettings>))
                {
                    rtspStreamer = availableStreams[i] as Streamer<RTSPSettings>;
                    var childPage = new MenuPage(rtspStreamer.Settings.FriendlyName, false);
                    childPage.PageModule = rtspStreamer;
                    AddChild(childPage);
                }
                else if (availableStreams[i].GetType() == typeof(Streamer<SRTSettings>))
                {
                    srtStreamer = availableStreams[i] as Streamer<SRTSettings>;
                    var childPage = new MenuPage(srtStreamer.Settings.FriendlyName, false);
                    childPage.PageModule = srtStreamer;
                    AddChild(childPage);
                }
                else if (availableStreams[i].GetType() == typeof(Streamer<MPEG2TSSettings>))
                {
                    tsStreamer = availableStreams[i] as Streamer<MPEG2TSSettings>;
                    var childPage = new MenuPage(tsStreamer.Settings.FriendlyName, false);
                    childPage.PageModule = tsStreamer;
                    AddChild(childPage);
                }
                else
                {
                    System.Console.WriteLine("null");
                }
                
            }
        }

        /// <summary>
        /// Calls GetSelectedOption, which blocks on the pipeline query and refreshes the
        /// netReciever cache as a side effect; the "(None)" entry is recognized by its name rather
        /// than its module.
        /// </summary>
        public override bool IsCurrentOption()
        {
            if(currentChildNode.Name.Contains("None"))
            {
                return GetSelectedOption() == System.Guid.Empty.ToString();
            }
            else
            {
                return GetSelectedOption() == currentChildNode.PageModule.ModuleID.ToString();
            }
        }

        public override bool ApplyCurrentOption()
        {
            // At most one of these casts succeeds, since the page module has a single runtime
            // type; it decides which receiver settings type the pipeline gets.
            Streamer<RTSPSettings> rtspStreamer = currentChildNode.PageModule as Streamer<RTSPSettings>;
            Streamer<MPEG2TSSettings> tsStreamer = currentChildNode.PageModule as Streamer<MPEG2TSSettings>;
            Streamer<SRTSettings> srtStreamer = currentChildNode.PageModule as Streamer<SRTSettings>;
            Streamer<RTPSettings> rtpStreamer = currentChildNode.PageModule as Streamer<RTPSettings>;

            // Work on a deep clone so the current settings stay untouched until SetSettingsAsync
            // applies the edited copy; the pipeline is unfrozen before its modules and connections
            // are changed.
            var deviceSettings = settingsHelper.DeviceSettings.DeepClone() as Settings;
            SettingsExtraData extraData = new SettingsExtraData();
            deviceSettings.Pipeline.UnfreezeFromSerialization();

            // Without a receiver found by an earlier GetSelectedOption there is nothing to
            // retarget, so nothing is submitted.
            if (netReciever == null)
            {
                return false;
            }
            // The cached receiver belongs to the pipeline read from the controller, not to the
            // clone, so its counterpart in the clone is looked up by ModuleID.
            var pipeElement = deviceSettings.Pipeline.Modules.FirstOrDefault(m => m.ModuleID == netReciever.ModuleID);
            if (pipeElement == null)
            {
                return false;
            }
            if (rtspStreamer != null)
            {
                NetReceiver<NetReceiverSettingsRTSP> netReceiver = pipeElement as NetReceiver<NetReceiverSettingsRTSP>;
                // When the existing receiver has another settings type it is replaced in place:
                // the new receiver is connected to the same downstream module the old one fed, and
                // the cache moves to it so later applies find it.
                if (netReceiver == null)
                {
                    var prevNoudle = (pipeElement as IOutModule).Out;
                    deviceSettings.Pipeline.Disconnect(pipeElement, prevNoudle);
                    deviceSettings.Pipeline.Modules.Remove(pipeElement);
                    netReceiver = new NetReceiver<NetReceiverSettingsRTSP>();
                    deviceSettings.Pipeline.Modules.Add(netReceiver);
                    deviceSettings.Pipeline.Connect(netReceiver, prevNoudle);
                    netReciever = netReceiver;
                }
                // FriendlyName stores the selected streamer's ModuleID as a string; a match means
                // this stream is already the source, so true is returned without submitting
                // settings.
                if (netReceiver.FriendlyName == rtspStreamer.ModuleID.ToString())
                {
                    return true;
                }
                netReceiver.FriendlyName = rtspStreamer.ModuleID.ToString();
                netReceiver.Settings.Uri = new Uri(rtspStreamer.Settings.StreamSourceAddress);

            }
            else if (tsStreamer != null)
            {

                // Same replace-or-update pattern as the RTSP branch, but addressing fields are
                // copied instead of a URI; the SRT branch copies only the unicast address and base
                // port.
                NetReceiver<NetReceiverSettingsMP2TS> netReceiver = pipeElement as NetReceiver<NetReceiverSettingsMP2TS>;
                if (netReceiver == null)
                {
                    var prevNoudle = (pipeElement as IOutModule).Out;
                    deviceSettings.Pipeline.Disconnect(pipeElement, prevNoudle);
                    deviceSettings.Pipeline.Modules.Remove(pipeElement);
                    netReceiver = new NetReceiver<NetReceiverSettingsMP2TS>();
                    deviceSettings.Pipeline.Modules.Add(netReceiver);
                    deviceSettings.Pipeline.Connect(netReceiver, prevNoudle);
                    netReciever = netReceiver;
                }
                if (netReceiver.FriendlyName == tsStreamer.ModuleID.ToString())
                {
                    return true;
                }
                netReceiver.FriendlyName = tsStreamer.ModuleID.ToString();

                netReceiver.Settings.MulticastAddress = tsStreamer.Settings.MulticastAddress;
                netReceiver.Settings.RoutingScheme = tsStreamer.Settings.RoutingScheme;
                netReceiver.Settings.UnicastAddress = tsStreamer.Settings.UnicastAddress;
                netReceiver.Settings.BasePort = tsStreamer.Settings.BasePort;
            }
            else if (srtStreamer != null)
            {
                NetReceiver<NetReceiverSettingsSRT> netReceiver = pipeElement as NetReceiver<NetReceiverSettingsSRT>;
                if (netReceiver == null)
                {
                    var prevNoudle = (pipeElement as IOutModule).Out;
                    deviceSettings.Pipeline.Disconnect(pipeElement, prevNoudle);
                    deviceSettings.Pipeline.Modules.Remove(pipeElement);
                    netReceiver = new NetReceiver<NetReceiverSettingsSRT>();
                    deviceSettings.Pipeline.Modules.Add(netReceiver);
                    deviceSettings.Pipeline.Connect(netReceiver, prevNoudle);
                    netReciever = netReceiver;
                }
                if (netReceiver.FriendlyName == srtStreamer.ModuleID.ToString())
                {
                    return true;
                }
                netReceiver.FriendlyName = srtStreamer.ModuleID.ToString();

                netReceiver.Settings.UnicastAddress = srtStreamer.Settings.UnicastAddress;
                netReceiver.Settings.BasePort = srtStreamer.Settings.BasePort;
            }
            else if (rtpStreamer != null)
            {
                NetReceiver<NetReceiverSettingsRTP> netReceiver = pipeElement as NetReceiver<NetReceiverSettingsRTP>;
                if (netReceiver == null)
                {
                    var prevNoudle = (pipeElement as IOutModule).Out;
                    deviceSettings.Pipeline.Disconnect(pipeElement, prevNoudle);
                    deviceSettings.Pipeline.Modules.Remove(pipeElement);
                    netReceiver = new NetReceiver<NetReceiverSettingsRTP>();
                    deviceSettings.Pipeline.Modules.Add(netReceiver);
                    deviceSettings.Pipeline.Connect(netReceiver, prevNoudle);
                    netReciever = netReceiver;
                }
                if (netReceiver.FriendlyName == rtpStreamer.ModuleID.ToString())
                {
                    return true;
                }
                netReceiver.FriendlyName = rtpStreamer.ModuleID.ToString();

                netReceiver.Settings.MulticastAddress = rtpStreamer.Settings.MulticastAddress;
                netReceiver.Settings.RoutingScheme = rtpStreamer.Settings.RoutingScheme;
                netReceiver.Settings.UnicastAddress = rtpStreamer.Settings.UnicastAddress;
                netReceiver.Settings.BasePort = rtpStreamer.Settings.BasePort;
                // The audio port is derived as two above the base port, for example base port 5000
                // gives audio port 5002.
                netReceiver.Settings.AudioPort = rtpStreamer.Settings.BasePort + 2; 
            }
            else
            {
                throw new ArgumentNullException("Error should not have occured");
            }

            // Blocks on the async call, attributing the update to user "Device" from "localhost";
            // Item2 is the returned Settings whose pipeline is used below.
            var result = Device.Instance.SetSettingsAsync(deviceSettings, extraData, "Device", "localhost").Result;
            
            // The returned pipeline is pushed to the controller before the result is checked, so
            // the controller receives it even when the update failed.
            pipeline.UpdateSettingsChangedAutonomouslyHandler(pipeline, new UpdatePipelineEventArgs(result.Item2.Pipeline.DeepClone() as Pipeline));
            if (!result.Item1.IsSuccess)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Depth-first walk toward the sources: a single In is followed, each of several Ins is
        /// followed in list order, and a module with neither is added as a root. For example, an
        /// output fed by an encoder fed by a mixer with Ins A and B yields A then B.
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
                foreach (var mIn in inModules.Ins)
                {
                    GetUpstreamRootModules(mIn, upstreamRootModules);
                }
            }
            else
            {
                upstreamRootModules.Add(module);
            }
        }

        /// <summary>
        /// Returns the FriendlyName of the first root that is a network receiver of one of four
        /// settings types, compared by exact type, and caches that receiver; with no such root it
        /// clears the cache and returns the empty GUID string, which selects the "(None)" entry.
        /// </summary>
        private string GetSelectedOption()
        {
            var module = pipeline.GetOutputStreamInfo(index,cancelSource.Token).Result;

            var upstreamRootModules = new List<IModule>();
            GetUpstreamRootModules(module, upstreamRootModules); 
            for (int i = 0; i < upstreamRootModules.Count(); i++)
            {
                if(upstreamRootModules[i].GetType() == typeof(NetReceiver<NetReceiverSettingsRTSP>))
                {
                    NetReceiver<NetReceiverSettingsRTSP> receiver = new NetReceiver<NetReceiverSettingsRTSP>(); 
                    receiver = upstreamRootModules[i] as NetReceiver<NetReceiverSettingsRTSP>;
                    netReciever = receiver;
                    return receiver.FriendlyName;
                }
                else if (upstreamRootModules[i].GetType() == typeof(NetReceiver<NetReceiverSettingsSRT>))
                {
                    NetReceiver<NetReceiverSettingsSRT> reciever = new NetReceiver<NetReceiverSettingsSRT>();
                    reciever = upstreamRootModules[i] as NetReceiver<NetReceiverSettingsSRT>;
                    netReciever = reciever;
                    return reciever.FriendlyName;
                }
                else if (upstreamRootModules[i].GetType() == typeof(NetReceiver<NetReceiverSettingsMP2TS>))
                {
                    NetReceiver<NetReceiverSettingsMP2TS> reciever = new NetReceiver<NetReceiverSettingsMP2TS>();
                    reciever = upstreamRootModules[i] as NetReceiver<NetReceiverSettingsMP2TS>;
                    netReciever = reciever;
                    return reciever.FriendlyName;
                }
                else if (upstreamRootModules[i].GetType() == typeof(NetReceiver<NetReceiverSettingsRTP>))
                {
                    NetReceiver<NetReceiverSettingsRTP> reciever = new NetReceiver<NetReceiverSettingsRTP>();
                    reciever = upstreamRootModules[i] as NetReceiver<NetReceiverSettingsRTP>;
                    netReciever = reciever;
                    return reciever.FriendlyName;
                }
            }
            netReciever = null;
            return System.Guid.Empty.ToString();
            
        }
    }


}
