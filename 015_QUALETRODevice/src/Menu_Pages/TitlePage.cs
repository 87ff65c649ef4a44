using QUALETRO.Types;

using Utilities.Device;

namespace QUALETRO.Device.Menu_Pages
{
    internal class TitlePage : MenuPage
    {
        private IDevicePersistentInfo devicePersistentInfo;
        private Information deviceInfo;

        public TitlePage(string name, IDevicePersistentInfo inputPersistentInfo, Information deviceInfo)
            : base(name,false)
        {
            ShowOnlyChildInformation = true;
            devicePersistentInfo = inputPersistentInfo;
            this.deviceInfo = deviceInfo;
            this.Update();
        }

        /// <summary>
        /// This method populates the title page with Monarch EDGE and Encoder/Decoder
        /// information. 
        /// </summary>
        public void Update()
        {
            ScreenInformation[0] = "Matrox Monarch EDGE";

            if (deviceInfo.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder8Bit)
            {
                ScreenInformation[1] = "8 bit Encoder";
            }
            else if (deviceInfo.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder10Bit)
            {
                ScreenInformation[1] = "10 bit Encoder";
            }
            else if (deviceInfo.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder)
            {
                ScreenInformation[1] = "Decoder";
            }
            else if (deviceInfo.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoderDecoder)
            {
                ScreenInformation[1] = "Encoder/Decoder";
            }
        }

        public override void RefreshInformation()
        {
            ScreenInformation[0] = "Matrox Monarch EDGE";
            ScreenInformation[1] = string.Empty;

            if (deviceInfo.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder8Bit)
            {
                ScreenInformation[1] = "8 bit Encoder";
            }
            else if (deviceInfo.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder10Bit)
            {
                ScreenInformation[1] = "10 bit Encoder";
            }
            else if (deviceInfo.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder)
            {
                ScreenInformation[1] = "Decoder";
            }
            else if (deviceInfo.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoderDecoder)
            {
                ScreenInformation[1] = "Encoder/Decoder";
            }
        }

        /// <summary>
        /// Returns false unconditionally for this page, whatever its screen lines hold.
        /// </summary>
        public override bool FormatScreenLines()
        {
            return false;
        }
    }
}
