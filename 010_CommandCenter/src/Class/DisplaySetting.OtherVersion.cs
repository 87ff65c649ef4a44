/*
 * Checks the primary screen's size and, when it is narrower than 1024 pixels, asks Windows through
 * user32 to switch the display mode, then logs the switch. The switch reads the current mode into
 * a DEVMODE struct, overwrites the size and frequency, and passes the struct back. A separate
 * check reports whether the GPU chip name from a WMI helper contains one of several vendor names.
 */
namespace CommandCenter.Class
{
    using System;


    using System.Runtime.InteropServices;

    using System.Windows.Media.Animation;
    using System.Windows.Interop;

    using System.Windows.Forms;
    using System.Data.SQLite;
    using System.Media;
    public class DisplaySetting
    {

        /// <summary>
        /// Bit flags for DEVMODE.dmFields, combined with OR to mark which members carry values the
        /// driver should read.
        /// </summary>
        public const int DM_DISPLAYFREQUENCY = 0x400000;
        public const int DM_BITSPERPEL = 0x40000;
        public const int DM_PELSWIDTH = 0x80000;
        public const int DM_PELSHEIGHT = 0x100000;

        /// <summary>
        /// With dwFlags 0, ChangeDisplaySettings changes the current mode dynamically and returns a
        /// status code, where 0 means success.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ChangeDisplaySettings")]
        private static extern int ChangeDisplaySettings([System.Runtime.InteropServices.In] ref DEVMODE lpDevMode, int dwFlags);

        /// <summary>
        /// A null device name selects the display the calling thread runs on, and modeNum -1 asks
        /// for the current settings rather than one entry of the mode list.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "EnumDisplaySettings")]
        private static extern bool EnumDisplaySettings(
                 string deviceName, int modeNum, ref DEVMODE devMode);

        void changeDisplaySetting(int intWidth, int intHeight, int intFrequency)
        {
            Int32 listStatus = 0;
            DEVMODE dm = new DEVMODE();

            // dmSize must be set before either API call so that Windows knows how large the struct
            // is; here it is taken from the marshalled managed layout.
            dm.dmSize = (short)Marshal.SizeOf(typeof(DEVMODE));
            // This fills dm with the current mode of the primary display, so members not overwritten
            // below carry values the driver already accepts.
            EnumDisplaySettings(null, -1, ref dm);

            dm.dmPelsWidth = intWidth;
            dm.dmPelsHeight = intHeight;
            dm.dmDisplayFrequency = intFrequency;
            // ChangeDisplaySettings reads only the members whose flags are set in dmFields.
            dm.dmFields = DM_BITSPERPEL | DM_PELSWIDTH | DM_PELSHEIGHT;

            listStatus = ChangeDisplaySettings(ref dm, 0);

        }

        /// <summary>
        /// Only the width is compared. For example, 800x600 gives 800 &lt; 1024 and triggers the
        /// change, while 1280x720 does not, even though its height is below 768.
        /// </summary>
        public void DetectCurrentDisplay_OR_change_1024_768()
        {
            int screenWidth = Screen.PrimaryScreen.Bounds.Width;
            int screenHeight = Screen.PrimaryScreen.Bounds.Height;

            if (screenWidth < 1024)
            {
                changeDisplaySetting(1024, 768, 32);
                Class.Class_LogMessage.WriteLog("changeDisplaySetting 1024_768", false);
            }

        }

       

        /// <summary>
        /// The name is upper-cased so the matching ignores case. It returns true when the name
        /// contains any listed vendor substring, for example "Intel(R) HD Graphics", and false for
        /// an empty name.
        /// </summary>
        public bool Detect_InstallVGADriver()
        {
            bool blnHasVGADriver = false;
            Class_MSIWMIService clsPELRAVEL_WMI = new Class_MSIWMIService();
            string vgaINformation = clsPELRAVEL_WMI.get_GPUChipName();
            if (vgaINformation.ToUpper().IndexOf("ATI") > -1)
            {
                blnHasVGADriver = true;

            }
            else if (vgaINformation.ToUpper().IndexOf("AMD") > -1)
            {
                blnHasVGADriver = true;
            }
            else if (vgaINformation.ToUpper().IndexOf("INTEL") > -1)
            {
                blnHasVGADriver = true;
            }
            else if ((vgaINformation.ToUpper().IndexOf("NVIDIA") > -1) || (vgaINformation.ToUpper().IndexOf("ATI") > -1))
            {
                blnHasVGADriver = true;
            }
            else if ((vgaINformation.ToUpper().IndexOf("MICROSOFT") > -1))
            {
                blnHasVGADriver = true;
            }

            return blnHasVGADriver;
        }


        /// <summary>
        /// The field order and sizes must match the native DEVMODE because the struct is passed by
        /// ref. The display fields for position, orientation and fixed output sit where the printer
        /// fields of the native union would be.
        /// </summary>
        private struct DEVMODE
        {
            private const int CCHDEVICENAME = 32;
            private const int CCHFORMNAME = 32;

            /// <summary>
            /// ByValTStr with SizeConst marshals the name as a fixed 32-character buffer inside the
            /// struct.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCHDEVICENAME)]
            public string dmDeviceName;
            public short dmSpecVersion;
            public short dmDriverVersion;
            public short dmSize;
            public short dmDriverExtra;
            public int dmFields;

            public int dmPositionX;
            public int dmPositionY;
            public DMDO dmDisplayOrientation;
            public int dmDisplayFixedOutput;

            public short dmColor;
            public short dmDuplex;
            public short dmYResolution;
            public short dmTTOption;
            public short dmCollate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCHFORMNAME)]
            public string dmFormName;
            public short dmLogPixels;
            public int dmBitsPerPel;
            public int dmPelsWidth;
            public int dmPelsHeight;

            public int dmDisplayFlags;
            public int dmDisplayFrequency;

            public int dmICMMethod;
            public int dmICMIntent;
            public int dmMediaType;
            public int dmDitherType;
            public int dmReserved1;
            public int dmReserved2;

            public int dmPanningWidth;
            public int dmPanningHeight;
        };


        /// <summary>
        /// Values for dmDisplayOrientation, giving the rotation in 90-degree steps from the
        /// default.
        /// </summary>
        public enum DMDO
        {
            DEFAULT = 0,
            D90 = 1,
            D180 = 2,
            D270 = 3
        }

    }
}
