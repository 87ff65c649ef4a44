/*
 * Confirmation page for a factory reset: choosing the child whose name contains "Yes" starts a
 * background task that waits a second and then runs the reset tool with "-fm", and the page then
 * shows a rebooting message.
 */
using System;
using System.Threading.Tasks;
using Utilities.Device;

namespace QUALETRO.Device.Menu_Pages
{
    class FactoryResetPage : MenuPage
    {
        bool isRebooting = false;

        public FactoryResetPage(string name)
            : base(name)
        {

        }

        public override MenuPage EnterButton()
        {
            if (currentChildNode.Name.Contains("Yes"))
            {
                isRebooting = true;
                // The task is not awaited, so EnterButton returns at once and the page stays
                // current while the reset runs.
                Task textUpdateTask = Task.Run(async () =>
                {
                    // This delay gives the soap call from webhost to devicemanager
                    // a chance to return before rebooting.  This is a bit of an
                    // in the dark hack.
                    await Task.Delay(1000).ConfigureAwait(false);
                    DeviceHelper.ExecuteProcess(DevicePaths.Map("/usr/local/bin/SolvitraResetCtrl"), "-fm", ProcessStartType.Synchronous);
                });
            }
            return this;
        }

        public override bool IsCurrentOption()
        {
            // The "Yes" child is reported as not the current option; any other child is.
            if (currentChildNode.Name.Contains("Yes"))
            {
                return false;
            }
            return true;
        }

        public override bool FormatScreenLines()
        {
            // After a reset has started, the two screen lines are replaced with the reboot message
            // and false is returned; otherwise the method returns true and leaves the lines
            // unchanged.
            if (isRebooting)
            {
                this.ScreenInformation[0] = "Rebooting...";
                this.ScreenInformation[1] = "Please wait";
                return false;
            }
            return true;
        }
    }
}
