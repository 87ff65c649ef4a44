/*
 * Handles the serial command that stops one streamer module chosen by its module ID. Process keeps
 * only the pipeline modules that pass StreamerHelper.IsAStreamerModule and finds the one whose
 * ModuleID string equals Parameter. It sets that module's settings UserAction to Stop through a
 * type test on six streamer settings kinds, then reports the outcome on SerialPort. The return
 * value tells whether a streamer was stopped.
 */
using System.Linq;
using QUALETRO.Types;


namespace QUALETRO.Device
{
    internal class DisableStreamerCommand : RS232CommandBase
    {
        public DisableStreamerCommand()
        {
            CommandAliases.Add("Disable Streamer");
            CommandAliases.Add("DS");
        }

        public override bool Process(Pipeline pipeline, IUnitNetwork unitIPAddress, ref bool echo)
        {
            bool handled = false;

            if (Parameter != string.Empty)
            {
                var streamers = pipeline.Modules.Where(m => StreamerHelper.IsAStreamerModule(m));
                foreach (var module in streamers)
                {
                    // Only the module ID is accepted here, while the recorder commands also match
                    // a file name prefix. The test compares ModuleID.ToString() exactly, so case
                    // and format must agree.
                    if (module.ModuleID.ToString() == Parameter)
                    {
                        // Settings is reached through each closed Streamer<T> type in turn. A
                        // streamer of a settings type not listed here can match the ID but leaves
                        // handled false, so the search goes on and the error line is written.
                        if (module is Streamer<RTSPSettings> rsspStreamer)
                        {
                            rsspStreamer.Settings.UserAction = UserAction.Stop;
                            handled = true;
                        }
                        else if (module is Streamer<RTPSettings> rtpStreamer)
                        {
                            rtpStreamer.Settings.UserAction = UserAction.Stop;
                            handled = true;
                        }
                        else if (module is Streamer<MPEG2TSSettings> mpeg2Streamer)
                        {
                            mpeg2Streamer.Settings.UserAction = UserAction.Stop;
                            handled = true;
                        }
                        else if (module is Streamer<SRTSettings> srtStreamer)
                        {
                            srtStreamer.Settings.UserAction = UserAction.Stop;
                            handled = true;
                        }
                        else if (module is Streamer<HLSSettings> hlsStreamer)
                        {
                            hlsStreamer.Settings.UserAction = UserAction.Stop;
                            handled = true;
                        }
                        else if (module is Streamer<RTMPSettings> rtmpStreamer)
                        {
                            rtmpStreamer.Settings.UserAction = UserAction.Stop;
                            handled = true;
                        }
                        // Leaves the loop after the first stopped streamer, so one command changes
                        // at most one module.
                        if (handled)
                            break;
                    }
                }

                if (handled)
                    SerialPort.WriteLine("Disabling Streamer: " + Parameter + "\r");
                else
                    SerialPort.WriteLine("Error: No streamer module found with the specified GUID\r");
            }
            else
                SerialPort.WriteLine("Error: Missing parameter\r");

            return handled;
        }
    }
}
