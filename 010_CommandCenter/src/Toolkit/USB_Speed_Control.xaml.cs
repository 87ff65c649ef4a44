/*
 * Shows the firmware's "USB Speed Optimization" setting as an Enabled/Disabled radio pair beside a
 * list of USB disk driver names taken from a native DLL, and writes a changed choice back through
 * the mainboard object. The constructor reads the firmware value and lets a pending choice saved
 * in an INI file override it. It then fills the device list, and only after that sets binital, so
 * the radio Checked handlers start enabling Apply. Apply writes and commits the setting, then
 * either restarts Windows or records the choice in the INI. bExpand and bdevice are shared by
 * SetBackground_Expand_Half and ShowUSBDevice, which use them to pick the width and one of four
 * background images.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Runtime.InteropServices;
using CommandCenter.Class;

namespace CommandCenter.Toolkit
{
    /// <summary>
    /// USB_Speed_Control.xaml 的互動邏輯
    /// </summary>
    public partial class USB_Speed_Control : UserControl
    {
        [DllImport("PelravelUsbViewDll.dll", CharSet = CharSet.Unicode)]
        public static extern void EnumerateHostControllers(out ulong iPlug);
        [DllImport("PelravelUsbViewDll.dll", CharSet = CharSet.Unicode)]
        public static extern void USBDiskDriversName([MarshalAs(UnmanagedType.BStr)]out string str);
        
        private MB.Mainboard sMB = null;
        /// <summary>
        /// Last firmware value known to this control; Apply compares the radio selection against it
        /// and updates it after each write.
        /// </summary>
        private string itemvalue = String.Empty;
        /// <summary>
        /// Set by a radio change after initialisation and cleared by Apply; rb_button_IsEanbled
        /// enables Apply only while it is true.
        /// </summary>
        private bool bchange = false;
        /// <summary>
        /// Stays false while the constructor checks the initial radio, so those Checked events do
        /// not count as user changes.
        /// </summary>
        private bool binital = false;
        /// <summary>
        /// Filled by GetBIOS through ref; false means the setting is absent, and the radios stay
        /// disabled.
        /// </summary>
        private bool bhase = false;
        private bool bExpand = true;
        /// <summary>
        /// True when ShowUSBDevice found at least one non-blank device name; it selects the "b"/"s"
        /// backgrounds rather than the "nb"/"ns" ones.
        /// </summary>
        private bool bdevice = false;
        private Class_INI read_INI=null;

        public USB_Speed_Control(MB.Mainboard _MB)
        {
            
            this.InitializeComponent();
            read_INI=new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            Background = new ImageBrush((ImageSource)FindResource("USB_b_BG"));
            sMB = _MB;
            // The returned text is compared against "Enabled" and "Disabled"; any other value
            // leaves both radios unchecked.
            itemvalue = sMB.GetBIOS("USB Speed Optimization", ref bhase);
            if (bhase) {
                string devicename = string.Empty;
                USBDiskDriversName(out devicename);
                string[] devicearray = new string[0];
                // A name string of length 0 or 1 leaves the array empty, so ShowUSBDevice reports
                // no devices and the radios are disabled.
                if(devicename.Length>1)
                    devicearray = devicename.Split('|');
                string readini = read_INI.IniReadValue("USB Speed", "Value");
                // A blank INI value means no choice is pending, so the firmware value decides.
                // Otherwise the saved choice wins: firmware "Disabled" with INI "Enabled" checks
                // rb_En.
                if (string.IsNullOrWhiteSpace(readini)) {
                    if(itemvalue.Equals("Enabled")){
                        rb_En.IsChecked=true;
                    }
                    if (itemvalue.Equals("Disabled")) {
                        rb_Dis.IsChecked = true;
                    }
                } else {
                    if(readini.Equals("Enabled")){
                        rb_En.IsChecked=true;
                    }
                    if (readini.Equals("Disabled")) {
                        rb_Dis.IsChecked = true;
                    }
                }
                // The radios stay usable only when at least one USB disk name was listed.
                if (!ShowUSBDevice(devicearray)) {
                    rb_En.IsEnabled = false;
                    rb_Dis.IsEnabled = false;
                }
                binital = true;
            }
            else {
                rb_En.IsEnabled = false;
                rb_Dis.IsEnabled = false;
            }
        }

        /// <summary>
        /// Switches between full width (936, device list visible) and half width (468, list
        /// hidden). The background depends on both this flag and the device flag from the last
        /// ShowUSBDevice call.
        /// </summary>
        public void SetBackground_Expand_Half(bool _bExpand)
        {
            bExpand = _bExpand;
            if (bExpand)
            {
                if(bdevice)
                    Background = new ImageBrush((ImageSource)FindResource("USB_b_BG"));
                else
                    Background = new ImageBrush((ImageSource)FindResource("USB_nb_BG"));
                Width = 936;
                USB_Device.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                if (bdevice)
                    Background = new ImageBrush((ImageSource)FindResource("USB_s_BG"));
                else
                    Background = new ImageBrush((ImageSource)FindResource("USB_ns_BG"));
                Width = 468;
                USB_Device.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        private void bt_Apply_Click(object sender, RoutedEventArgs e)
        {
            // Acts only when the selection differs from itemvalue, which holds the firmware value
            // read in the constructor or the value last written here.
            if ((rb_En.IsChecked == true && !itemvalue.Equals("Enabled")) || (rb_Dis.IsChecked == true && !itemvalue.Equals("Disabled")))
            {
                Mouse.OverrideCursor = Cursors.Wait;
                // The mainboard object receives the value first; the loop below then retries
                // SCEWinSetValue until it reports success.
                sMB.SetBIOS("USB Speed Optimization", rb_En.IsChecked == true ? "Enabled" : "Disabled", "1");
                itemvalue = rb_En.IsChecked == true ? "Enabled" : "Disabled";
                bchange = false;
                // The loop has no limit, so the UI thread blocks under the wait cursor until the
                // commit succeeds, waiting 100 ms between attempts.
                while (true)
                {
                    if (sMB.SCEWinSetValue())
                        break;
                    Thread.CurrentThread.Join(100);
                }
                Mouse.OverrideCursor = null;
                MessageBoxDlg ResetDlg = null;
                ResetDlg = new MessageBoxDlg("Please restart your computer to apply these changes.", 0);
                ResetDlg.ShowDialog();
                // A return value of 1 restarts at once and clears the pending INI entry. Any other
                // answer stores the choice so the next constructor shows it instead of the
                // firmware value.
                if (ResetDlg.ReturnValue() == 1)
                {
                    read_INI.IniWriteValue("USB Speed", "Value", "");
                    DoExitWin(2);
                }
                else
                {
                    read_INI.IniWriteValue("USB Speed", "Value", rb_En.IsChecked == true ? "Enabled" : "Disabled");
                }
            }
        }

        /// <summary>
        /// Enables the shutdown privilege on the current process token, which ExitWindowsEx
        /// requires, then asks Windows to exit using the given flag. The results stored in ok are
        /// not checked.
        /// </summary>
        private void DoExitWin(int flg)
        {
            bool ok;
            UsbNotification.TokPriv1Luid tp;

            IntPtr hproc = UsbNotification.GetCurrentProcess();
            IntPtr htok = IntPtr.Zero;
            ok = UsbNotification.OpenProcessToken(hproc, 40, ref htok);
            tp.Count = 1;
            tp.Luid = 0;
            tp.Attr = 2;
            ok = UsbNotification.LookupPrivilegeValue(null, "SeShutdownPrivilege", ref tp.Luid);
            ok = UsbNotification.AdjustTokenPrivileges(htok, false, ref tp, 0, IntPtr.Zero, IntPtr.Zero);
            ok = UsbNotification.ExitWindowsEx(flg, 0);
        }


        /// <summary>
        /// Both radio handlers only mark a pending change; they do nothing until the constructor
        /// has finished.
        /// </summary>
        private void rb_En_Checked(object sender, RoutedEventArgs e)
        {
            if (binital)
            {
                bchange = true;
                bt_Apply.IsEnabled = true;
            }
        }

        private void rb_Dis_Checked(object sender, RoutedEventArgs e)
        {
            if (binital)
            {
                bchange = true;
                bt_Apply.IsEnabled = true;
            }
        }

        /// <summary>
        /// The radios follow bEnabled, but Apply turns on only when a change is also pending, so
        /// re-enabling an untouched control keeps Apply off.
        /// </summary>
        public void rb_button_IsEanbled(bool bEnabled)
        {
            rb_En.IsEnabled = bEnabled;
            rb_Dis.IsEnabled = bEnabled;
            if (bchange && bEnabled)
                bt_Apply.IsEnabled = bEnabled;
            else
                bt_Apply.IsEnabled = false;
        }

        /// <summary>
        /// Joins the non-blank names with a newline after each one. For example, ["A","","B"] gives
        /// "A\nB\n" with a count of 2. The method sets bdevice, picks width and background from
        /// bExpand, and returns whether any device was found.
        /// </summary>
        public bool ShowUSBDevice(string[] device) {
            StringBuilder sb = new StringBuilder();
            int count = 0;
            foreach (string str in device) {
                if (!string.IsNullOrWhiteSpace(str))
                {
                    sb.Append(str);
                    sb.Append("\n");
                    count++;
                }
            }
            
            bdevice = count > 0;
            if (bExpand)
            {
                txt_Device.Text = sb.ToString();
                if (bdevice)
                    Background = new ImageBrush((ImageSource)FindResource("USB_b_BG"));
                else
                    Background = new ImageBrush((ImageSource)FindResource("USB_nb_BG"));
                Width = 936;
            }
            else
            {
                txt_Device.Text = sb.ToString();
                if (bdevice)
                    Background = new ImageBrush((ImageSource)FindResource("USB_s_BG"));
                else
                    Background = new ImageBrush((ImageSource)FindResource("USB_ns_BG"));
                Width = 468;
            }
            return bdevice;
        }

        /// <summary>
        /// Reports whether the firmware exposed the USB setting when the control was built.
        /// </summary>
        public bool bSupport()
        {
            return bhase;
        }
    }
}
