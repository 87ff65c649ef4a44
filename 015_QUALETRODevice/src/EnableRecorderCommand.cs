/*
 * Handles the serial command that starts recorder modules chosen by module ID or by file name
 * prefix. Process scans the pipeline's Recorder modules and sets UserAction to Start on each one
 * that matches. It then writes a confirmation or an error line to SerialPort and returns whether
 * any recorder matched. Parameter is set only by IsAMatch, so IsAMatch has to run before Process.
 */
using System.Linq;
using QUALETRO.Types;

namespace QUALETRO.Device
{
    internal class EnableRecorderCommand : RS232CommandBase
    {
        public EnableRecorderCommand()
        {
            CommandAliases.Add("Enable Recorder");
            CommandAliases.Add("ER");
        }

        public override bool Process(Pipeline pipeline, IUnitNetwork unitIPAddress, ref bool echo)
        {
            bool handled = false;

            if (Parameter != string.Empty)
            {
                var recorders = pipeline.Modules.Where(m => m is Recorder).Select(m => m as Recorder);
                foreach (var recorder in recorders)
                {
                    if (recorder != null)
                    {
                        // The loop does not stop at the first match, so every recorder whose ID
                        // string or prefix equals Parameter is started, including two recorders
                        // that share a prefix. The comparison is exact and case sensitive.
                        if (recorder.ModuleID.ToString() == Parameter ||
                            recorder.Settings.FileNamePrefix == Parameter)
                        {
                            recorder.Settings.UserAction = UserAction.Start;
                            handled = true;
                        }
                    }
                }

                if (handled)
                    SerialPort.WriteLine("Enabling Recorder: " + Parameter + "\r");
                else
                    SerialPort.WriteLine("Error: No recorder module found with the specified GUID or FileNamePrefix\r");
            }
            else
                SerialPort.WriteLine("Error: Missing parameter" + "\r");

            return handled;
        }
    }
}
