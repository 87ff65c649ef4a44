/*
 * Adjusts the primary display mode through the Win32 display-settings calls, and checks whether
 * the GPU name from Class_MSIWMIService contains one of five vendor words.
 * DetectCurrentDisplay_OR_change_1024_768 looks at the primary screen width and, when it is too
 * narrow, passes 1024 by 768 to changeDisplaySetting. That method reads the current mode into a
 * DEVMODE, overwrites the size fields and applies the result. DEVMODE is marshalled by field order
 * and size, so its layout must keep matching the native structure. Disposal only sets a flag.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Management;
using System.Runtime.InteropServices;


namespace CommandCenter.Class
{
    public class DisplaySetting : IDisposable
    {
        //設定色彩深度像素點需要用到的常數
        public const int DM_DISPLAYFREQUENCY = 0x400000;
        public const int DM_BITSPERPEL = 0x40000;
        public const int DM_PELSWIDTH = 0x80000;
        public const int DM_PELSHEIGHT = 0x100000;        

        //顯示器螢幕方向
        public enum DMDO
        {
            //0度
            DEFAULT = 0,
            //90度
            D90 = 1,
            //180度
            D180 = 2,
            //270度
            D270 = 3
        };

        private bool isDisposed = false;

        //設定顯示器解析度、更新率與色彩深度的方法
        [DllImport("user32.dll")]
        static extern int ChangeDisplaySettings([In] ref DEVMODE lpDevMode, int dwFlags);

        /// <summary>
        /// Like ChangeDisplaySettings above, this is declared without a CharSet, so both imports
        /// bind to the ANSI entry points; this matches the 32-character ByValTStr name fields.
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool EnumDisplaySettings(string deviceName, int modeNum, ref DEVMODE devMode);

        //允許變更顯示器初始化設定結構方法
        private struct DEVMODE
        {
            /// <summary>
            /// These constants fix both name fields at 32 characters, the fixed length the native
            /// structure reserves.
            /// </summary>
            private const int CCHDEVICENAME = 32;
            private const int CCHFORMNAME = 32;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCHDEVICENAME)]
            public string dmDeviceName;
            public short dmSpecVersion;
            public short dmDriverVersion;
            public short dmSize;
            public short dmDriverExtra;
            public int dmFields;
            public int dmPositionX;
            public int dmPositionY;
            /// <summary>
            /// DMDO is an int-based enum, so it occupies the same four bytes as the native
            /// orientation field.
            /// </summary>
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

        }

        public DisplaySetting()
        {
        }

        ~DisplaySetting()
        {
            Dispose(false);
        }

        private void changeDisplaySetting(int intWidth, int intHeight, int intFrequency)
        {
            long result = 0;

            DEVMODE dm = new DEVMODE();
            // Win32 reads dmSize to know which structure size it was given, so this must be set
            // before EnumDisplaySettings fills the rest.
            dm.dmSize = (short)Marshal.SizeOf(typeof(DEVMODE));
            // Fills dm from the current mode of the display device, so fields not set below keep the
            // driver's values.
            EnumDisplaySettings(null, -1, ref dm);

            // The size is set again after the fill, so ChangeDisplaySettings receives this
            // struct's size whatever the fill wrote there.
            dm.dmSize = (short)Marshal.SizeOf(typeof(DEVMODE));
            dm.dmPelsWidth = intWidth;
            dm.dmPelsHeight = intHeight;
            dm.dmDisplayFrequency = intFrequency;
            // The DM_ constants are bit flags telling ChangeDisplaySettings which fields to apply:
            // here bits per pixel, width and height. dmBitsPerPel still holds the enumerated
            // value, so the current colour depth is re-applied.
            dm.dmFields = DM_BITSPERPEL | DM_PELSWIDTH | DM_PELSHEIGHT;

            // Flag 0 changes the mode for the current session at once without storing it. The
            // return code is only kept in result.
            result = ChangeDisplaySettings(ref dm, 0);
        }

        public void DetectCurrentDisplay_OR_change_1024_768()
        {
            // Only the width is tested. An 800 by 600 screen gives 800 < 1024 and triggers the
            // switch, while 1280 by 720 stays unchanged even though its height is under 768.
            if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width < 1024)//當螢幕解析度小於 1024 X 768時, 強制把螢幕改為 1024 X 768
            {
                this.changeDisplaySetting(1024, 768, 32);
                Class_LogMessage.WriteLog("change Display Setting 1024_768", false);
            }
        }

        public bool Detect_InstallVGADriver()
        {
            bool bAnswer = false;
            Class_MSIWMIService pMSIWMIService = new Class_MSIWMIService();
            string GPUChipName = pMSIWMIService.get_GPUChipName();
            // ToUpper makes each match case-insensitive. Any single hit returns true, so the order
            // of the checks does not change the result: "NVIDIA GeForce" gives true, while an
            // empty name matches nothing and gives false.
            if (GPUChipName.ToUpper().IndexOf("ATI") > -1)
                bAnswer = true;
            else if (GPUChipName.ToUpper().IndexOf("AMD") > -1)
                bAnswer = true;
            else if (GPUChipName.ToUpper().IndexOf("INTEL") > -1)
                bAnswer = true;
            else if (GPUChipName.ToUpper().IndexOf("NVIDIA") > -1)
                bAnswer = true;
            else if (GPUChipName.ToUpper().IndexOf("MICROSOFT") > -1)
                bAnswer = true;
            return bAnswer;
        }

        protected virtual void Dispose(bool Diposing)
        {
            // The flag makes a second call do nothing, whether it comes from Dispose or from the
            // finalizer.
            if (!isDisposed)
            {
                if (Diposing)
                {

                }
                isDisposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization stops ~DisplaySetting from calling Dispose(false) later on
            // an object that is already disposed.
            GC.SuppressFinalize(this);
        }
    }
}
