/*
 * Asks for reboot confirmation. When the selected child is a Yes option, it starts the reboot
 * program after a one-second delay and switches the display to a waiting message.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Utilities.Device;

namespace QUALETRO.Device.Menu_Pages
{
    class RebootPage : MenuPage
    {
        private bool isRebooting = false;
        public RebootPage(string name) :
               base (name, false)
        {

        }

        public override MenuPage EnterButton()
        {
            if (currentChildNode.Name.Contains("Yes"))
            {
                isRebooting = true;
                // Runs in the background, so EnterButton returns at once, and the second passes
                // before the process is started.
                Task.Run(async () =>
                {
                    await Task.Delay(1000).ConfigureAwait(false);
                    DeviceHelper.ExecuteProcess(DevicePaths.Map("/usr/local/bin/SolvitraReboot"), string.Empty, ProcessStartType.Synchronous);
                });
            }

            return this;
        }
        public override bool IsCurrentOption()
        {
            // Any child other than a Yes option is reported as current.
            if (currentChildNode.Name.Contains("Yes"))
            {
                return false;
            }

            return true;
        }

        public override bool FormatScreenLines()
        {
            if (isRebooting)
            {
                // Once isRebooting is set, both lines are replaced on each call and never
                // restored.
                this.ScreenInformation[0] = "Rebooting...";
                this.ScreenInformation[1] = "Please wait";
                return false;
            }

            return true;
        }
    }
}
