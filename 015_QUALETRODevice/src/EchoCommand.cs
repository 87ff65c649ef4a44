/*
 * Handles the serial command that turns echo on or off by writing the caller's flag through the
 * ref parameter. "On" and "Off" are compared ignoring case under the current culture. Any other
 * value, or an empty parameter, leaves echo unchanged and writes an error line.
 */
using System;
using QUALETRO.Types;


namespace QUALETRO.Device
{
    internal class EchoCommand : RS232CommandBase
    {
        public EchoCommand()
        {
            CommandAliases.Add("Echo");
            CommandAliases.Add("E");
        }

        public override bool Process(Pipeline pipeline, IUnitNetwork unitIPAddress, ref bool echo)
        {            
            if (Parameter != string.Empty)
            {
                if (String.Equals("On", Parameter, StringComparison.CurrentCultureIgnoreCase))
                {
                    echo = true;
                }
                else if (String.Equals("Off", Parameter, StringComparison.CurrentCultureIgnoreCase))
                {
                    echo = false;
                }
                else
                {
                    SerialPort.WriteLine("Error: Invalid parameter" + "\r");
                }
            }
            else
                SerialPort.WriteLine("Error: Missing parameter" + "\r");

            // Returns false even when echo changed, because no pipeline module was touched.
            return false;
        }
    }
}
