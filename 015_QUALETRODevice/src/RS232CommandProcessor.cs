/*
 * Holds two serial commands. Reboot schedules an external reboot script and returns at once, and
 * Help writes the usage text for the listed commands. Both return false and change no pipeline
 * module.
 */
using System.Collections.Generic;
using System.IO.Ports;
using System.Security.Cryptography;
using System.Threading.Tasks;
using QUALETRO.Types;
using Utilities.Device;


namespace QUALETRO.Device
{
    internal class RebootCommand : RS232CommandBase
    {
        public RebootCommand()
        {
            CommandAliases.Add("Reboot");
        }

        public override bool Process(Pipeline pipeline, IUnitNetwork unitIPAddress, ref bool echo)
        {
            try
            {
                // The script runs on a pool thread one second later, so Process returns without
                // waiting for it.
                Task.Run(async () =>
                {
                    await Task.Delay(1000).ConfigureAwait(false);
                    DeviceHelper.ExecuteProcess(DevicePaths.Map("/usr/local/bin/SolvitraReboot"), string.Empty, ProcessStartType.BASH);
                });
            }
            catch (System.Exception e)
            {
                // The {0} placeholder takes the exception's full ToString text, including its
                // stack trace.
                SerialPort.WriteLine(string.Format("Error: reboot initialization failed. Reboot command processing threw an exception: {0}\r", e));
            }

            return false;
        }
    }

    internal class HelpCommand : RS232CommandBase
    {
        public HelpCommand()
        {
            CommandAliases.Add("Help");
            CommandAliases.Add("?");
        }

        public override bool Process(Pipeline pipeline, IUnitNetwork unitIPAddress, ref bool echo)
        {
            // The help text is fixed. A new command class needs its own lines added here, each
            // ending in \r as the other commands' output does.
            SerialPort.WriteLine("Commands usage (not case sensitive):\r");
            SerialPort.WriteLine("Echo (or E) [On/Off]\r");
            SerialPort.WriteLine("    Echo the passed-in content written to the port back to the sender\r");
            SerialPort.WriteLine("    ex: Echo On\r");
            SerialPort.WriteLine("List Streamers (or LS)\r");
            SerialPort.WriteLine("    List each streamer module's GUID, enabled state, friendly name, and URL.\r");
            SerialPort.WriteLine("Enable Streamer (or ES) [streamer module GUID]\r");
            SerialPort.WriteLine("Disable Streamer (or DS) [Streamer module GUID]\r");
            SerialPort.WriteLine("List Recorders (or LR)\r");
            SerialPort.WriteLine("    List each recorder module's GUID, enabled state, recording path, \r");
            SerialPort.WriteLine("    file name prefix and file format\r");
            SerialPort.WriteLine("Enable Recorder (or ER) [GUID or FileNamePrefix]\r");
            SerialPort.WriteLine("Disable Recorder (or DR) (GUID or FileNamePrefix)\r");
            SerialPort.WriteLine("Reboot\r");
            return false;
        }
    }
}
