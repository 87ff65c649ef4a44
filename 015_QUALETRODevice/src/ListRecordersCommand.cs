/*
 * Writes one line per Recorder module to SerialPort, giving its ID, enabled state, recording path,
 * file name prefix and file format. When no recorder exists it writes "No recorder" instead. The
 * heading appears only when echo is on, and the method returns false because it changes no module.
 */
using System.Linq;
using QUALETRO.Types;


namespace QUALETRO.Device
{
    internal class ListRecordersCommand : RS232CommandBase
    {
        public ListRecordersCommand()
        {
            CommandAliases.Add("List Recorders");
            CommandAliases.Add("LR");
        }

        public override bool Process(Pipeline pipeline, IUnitNetwork unitIPAddress, ref bool echo)
        {
            if (pipeline.Modules.Any(m => m is Recorder))
            {
                if (echo)
                    SerialPort.WriteLine("Listing Recorders:" + "\r");

                var recorders = pipeline.Modules.Where(m => m is Recorder).Select(m => m as Recorder);
                foreach (var recorder in recorders)
                {
                    if (recorder != null)
                    {
                        SerialPort.Write($@"GUID: {recorder.ModuleID}, ");
                        // A recorder is shown as Enabled only when UserAction is Start, and any
                        // other value prints as Disabled. Both texts are ten characters long, so
                        // the fields that follow line up.
                        SerialPort.Write(recorder.Settings.UserAction == UserAction.Start ? @"Enabled,  " : @"Disabled, ");
                        SerialPort.Write(recorder.Settings.RecordingPath + ", " + recorder.Settings.FileNamePrefix);
                        SerialPort.WriteLine($", {recorder.Settings.FileFormat}\r");
                    }
                }
            }
            else
                SerialPort.WriteLine("No recorder" + "\r");

            return false;
        }
    }
}
