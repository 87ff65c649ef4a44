/*
 * Writes one line per streamer module to SerialPort with its ID, enabled state and friendly name.
 * RTSP and HLS streamers also get a URL built from the unit's address on the streamer's network
 * interface. Modules that pass IsAStreamerModule but use another settings type are skipped without
 * output. Unlike the recorder listing, nothing but the optional heading is written when no
 * streamer exists, and the method returns false.
 */
using System.Linq;
using QUALETRO.Types;


namespace QUALETRO.Device
{
    internal class ListStreamersCommand : RS232CommandBase
    {
        /// <summary>
        /// Both state texts are padded to ten characters so the columns that follow line up.
        /// </summary>
        private const string EnabledText = "Enabled,  ";

        private const string DisabledText = "Disabled, ";

        public ListStreamersCommand()
        {
            CommandAliases.Add("List Streamers");
            CommandAliases.Add("LS");
        }

        public override bool Process(Pipeline pipeline, IUnitNetwork unitIPAddress, ref bool echo)
        {
            // The heading is written only when echo is on, but the streamer lines are written
            // either way.
            if (echo)
                SerialPort.WriteLine("Listing Streamers:" + "\r");

            var streamers = pipeline.Modules.Where(m => StreamerHelper.IsAStreamerModule(m));
            foreach (var module in streamers)
            {
                if (module is Streamer<RTSPSettings> rsspStreamer)
                {
                    SerialPort.Write($@"GUID: {rsspStreamer.ModuleID}, ");
                    SerialPort.Write(rsspStreamer.Settings.UserAction == UserAction.Start ? EnabledText : DisabledText);
                    SerialPort.Write(rsspStreamer.Settings.FriendlyName + @", rtsp://" + unitIPAddress.GetUnitAddress(rsspStreamer.Settings.NetworkInterface));
                    SerialPort.WriteLine($":{rsspStreamer.Settings.RTSPPort}/{rsspStreamer.Settings.PathSuffix}\r");
                }
                else if (module is Streamer<RTPSettings> rtpStreamer)
                {
                    SerialPort.Write($@"GUID: {rtpStreamer.ModuleID}, ");
                    SerialPort.Write(rtpStreamer.Settings.UserAction == UserAction.Start ? EnabledText : DisabledText);
                    // RTP, MPEG2TS, SRT and RTMP streamers print only the friendly name, with no
                    // URL.
                    SerialPort.WriteLine(rtpStreamer.Settings.FriendlyName + "\r");
                }
                else if (module is Streamer<MPEG2TSSettings> mpeg2Streamer)
                {
                    SerialPort.Write($@"GUID: {mpeg2Streamer.ModuleID}, ");
                    SerialPort.Write(mpeg2Streamer.Settings.UserAction == UserAction.Start ? EnabledText : DisabledText);
                    SerialPort.WriteLine(mpeg2Streamer.Settings.FriendlyName + "\r");
                }
                else if (module is Streamer<SRTSettings> srtStreamer)
                {
                    SerialPort.Write($@"GUID: {srtStreamer.ModuleID}, ");
                    SerialPort.Write(srtStreamer.Settings.UserAction == UserAction.Start ? EnabledText : DisabledText);
                    SerialPort.WriteLine(srtStreamer.Settings.FriendlyName + "\r");
                }
                else if (module is Streamer<HLSSettings> hlsStreamer)
                {
                    SerialPort.Write($@"GUID: {hlsStreamer.ModuleID}, ");
                    SerialPort.Write(hlsStreamer.Settings.UserAction == UserAction.Start ? EnabledText : DisabledText);
                    SerialPort.Write(hlsStreamer.Settings.FriendlyName + @", http://" + unitIPAddress.GetUnitAddress(hlsStreamer.Settings.NetworkInterface));
                    SerialPort.WriteLine(@"/live/" + hlsStreamer.Settings.HlsMaster + "\r");
                }
                else if (module is Streamer<RTMPSettings> rtmpStreamer)
                {
                    SerialPort.Write($@"GUID: {rtmpStreamer.ModuleID}, ");
                    SerialPort.Write(rtmpStreamer.Settings.UserAction == UserAction.Start ? EnabledText : DisabledText);
                    SerialPort.WriteLine(rtmpStreamer.Settings.FriendlyName + "\r");
                }
            }

            return false;
        }
    }
}
