/*
 * Shows the device serial number as a fixed label line and a value line, re-read from persistent
 * info each time RefreshInformation runs.
 */
using Utilities.Device;

namespace QUALETRO.Device.Menu_Pages
{
    class SerialPage : MenuPage
    {
        private IDevicePersistentInfo devicePersistent;
        public SerialPage(string name, IDevicePersistentInfo inputPersistentInfo) :
               base(name, false)
        {
            devicePersistent = inputPersistentInfo;
        }

        public override void RefreshInformation()
        {
            this.ScreenInformation[0] = "Serial Number:";
            this.ScreenInformation[1] = devicePersistent.SerialNumber;
        } 
    }
}
