/*
 * Drives a panel that shows and changes the BIOS option "USB Speed Optimization" through the
 * Mainboard object, lists USB disks reported by a native DLL, and offers a reboot to apply a
 * change. The constructor reads the BIOS value, but a choice saved in MSICTL.cfg under [USB Speed]
 * Value takes precedence when selecting a radio button. That way a change applied without
 * rebooting still shows on the next load. Apply writes the BIOS value, then either reboots and
 * clears the saved choice or stores it. Two flags, bExpand and bdevice, select one of four
 * backgrounds and a width of 936 or 468.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Threading;
using System.Windows.Threading;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using CommandCenter.MB;
using CommandCenter.Class;
using System.Security.Principal;
using System.Management;

namespace CommandCenter.Toolkit
{
    /// <summary>
    /// USB_Speed_Control.OtherVersion.xaml 的互動邏輯
    /// </summary>
    public partial class USB_Speed_Control : UserControl
    {
        /// <summary>
        /// Native helpers from PelravelUsbViewDll.dll; USBDiskDriversName returns the disk names
        /// joined by '|'.
        /// </summary>
        [DllImport("PelravelUsbViewDll.dll", CharSet = CharSet.Unicode)]
        static public extern void EnumerateHostControllers(out UInt64 iPlug);

        /// <summary>
        /// The DLL returns a single BSTR; the constructor splits it on '|' into disk names.
        /// </summary>
        [DllImport("PelravelUsbViewDll.dll", CharSet = CharSet.Unicode)]
        static public extern void USBDiskDriversName([MarshalAs(UnmanagedType.BStr)] out String str);
        /// <summary>
        /// itemvalue holds the BIOS value last read or applied, and Apply compares against it.
        /// bhase is filled by GetBIOS, and bdevice is set by ShowUSBDevice and read when choosing
        /// backgrounds.
        /// </summary>
        Mainboard sMB = null;
        String itemvalue = String.Empty; // get bios data
        Boolean bchange = false; // if change data
        Boolean binital = false; //(false)is initial finish
        Boolean bhase = false;  // if have this bios option
        Boolean bExpand = true; //(true)WhatPanel is show
        Boolean bdevice = false;
        Class.Class_INI read_INI = null;

        public USB_Speed_Control(Mainboard _MB)
        {
            InitializeComponent();

            read_INI = new Class.Class_INI("C:\\PELRAVEL\\Command Center\\MSICTL.cfg");

            this.Background = new ImageBrush(this.FindResource("USB_b_BG") as ImageSource);

            sMB = _MB;
            itemvalue = sMB.GetBIOS("USB Speed Optimization", ref bhase);
            if (bhase)
            {
                string strUSBDrivers;
                USBDiskDriversName(out strUSBDrivers);

                string[] UsbDevice = { };

                // A result of zero or one character leaves the list empty, so no device is shown
                // and the radios are disabled below.
                if (strUSBDrivers.Length > 1)
                {
                    UsbDevice = strUSBDrivers.Split('|');
                }

                // A non-blank saved value wins over the BIOS value; text other than Enabled or
                // Disabled checks neither button.
                string strtemp = read_INI.IniReadValue("USB Speed", "Value");
                if (string.IsNullOrWhiteSpace(strtemp))
                {
                    if (itemvalue.Equals("Enabled"))
                    {
                        rb_En.IsChecked = true;
                    }

                    if (itemvalue.Equals("Disabled"))
                    {
                        rb_Dis.IsChecked = true;
                    }
                }
                else
                {
                    if (strtemp.Equals("Enabled"))
                    {
                        rb_En.IsChecked = true;
                    }

                    if (strtemp.Equals("Disabled"))
                    {
                        rb_Dis.IsChecked = true;
                    }
                }



                if (!ShowUSBDevice(UsbDevice))
                {
                    rb_En.IsEnabled = false;
                    rb_Dis.IsEnabled = false;
                }
                // Set only after the radios are preset, so the Checked handlers that fire during
                // setup neither mark a change nor enable Apply.
                binital = true;
            }
            else
            {
                // Without the BIOS option both choices stay disabled and binital stays false, so
                // the radios can never enable Apply.
                rb_En.IsEnabled = false;
                rb_Dis.IsEnabled = false;
            }
        }

        /// <summary>
        /// The background depends on bdevice from the most recent ShowUSBDevice call, so that call
        /// must have run for the image to match the device list.
        /// </summary>
        public void SetBackground_Expand_Half(bool _bExpand)
        {
            bExpand = _bExpand;
            if (bExpand == true)
            {
                if (bdevice == true)
                    this.Background = new ImageBrush(this.FindResource("USB_b_BG") as ImageSource);
                else
                    this.Background = new ImageBrush(this.FindResource("USB_nb_BG") as ImageSource);
                this.Width = 936;
                USB_Device.Visibility = Visibility.Visible;
            }
            else
            {
                if (bdevice == true)
                    this.Background = new ImageBrush(this.FindResource("USB_s_BG") as ImageSource);
                else
                    this.Background = new ImageBrush(this.FindResource("USB_ns_BG") as ImageSource);

                this.Width = 468;
                USB_Device.Visibility = Visibility.Hidden;
            }
        }

        private void bt_Apply_Click(object sender, RoutedEventArgs e)
        {
            // Only applies when the choice differs from the BIOS value last read or written;
            // itemvalue is updated after each write.
            if ((rb_En.IsChecked == true && !itemvalue.Equals("Enabled")) // 目前設定與BIOS不同
                || (rb_Dis.IsChecked == true && !itemvalue.Equals("Disabled")))
            { // 且目前設定為啟用或停用   
                Mouse.OverrideCursor = Cursors.Wait;
                // SetBIOS stages the new value, then SCEWinSetValue is retried every 100 ms until
                // it returns true. The UI thread is blocked, with the wait cursor shown, the whole
                // time.
                sMB.SetBIOS("USB Speed Optimization",
                            rb_En.IsChecked == true ? "Enabled" : "Disabled",
                            "1");
                bchange = false;
                while (true)
                {
                    if (sMB.SCEWinSetValue())
                    {
                        break;
                    }
                    System.Threading.Thread.CurrentThread.Join(100);
                }
                Mouse.OverrideCursor = null;
                itemvalue = rb_En.IsChecked == true ? "Enabled" : "Disabled";

                //重開機
                MessageBoxDlg dlg1 = new MessageBoxDlg("Please restart your computer to apply these changes.", MOTHERBOARD_VARIABLE.Image_Path, MOTHERBOARD_VARIABLE.image_extension, 0);

                dlg1.ShowDialog();
                // On OK the saved choice is cleared, because the reboot makes the BIOS value
                // current; otherwise it is kept so the next load shows the pending setting.
                if (dlg1.ReturnValue() == 1)
                { //Button OK is check.
                    read_INI.IniWriteValue("USB Speed", "Value", "");
                    DoExitWin(UsbNotification.EWX_REBOOT);
                }
                else
                {
                    read_INI.IniWriteValue("USB Speed", "Value", rb_En.IsChecked == true ? "Enabled" : "Disabled");
                }                
            }
        }

        /// <summary>
        /// Enables SE_SHUTDOWN_NAME on this process's token, which ExitWindowsEx needs for a
        /// reboot, then calls ExitWindowsEx with flg.
        /// </summary>
        private void DoExitWin(int flg)
        {
            bool ok;
            UsbNotification.TokPriv1Luid tp;
            IntPtr hproc = UsbNotification.GetCurrentProcess();
            IntPtr htok = IntPtr.Zero;
            ok = UsbNotification.OpenProcessToken(hproc, UsbNotification.TOKEN_ADJUST_PRIVILEGES | UsbNotification.TOKEN_QUERY, ref htok);
            tp.Count = 1;
            tp.Luid = 0;
            tp.Attr = UsbNotification.SE_PRIVILEGE_ENABLED;
            ok = UsbNotification.LookupPrivilegeValue(null, UsbNotification.SE_SHUTDOWN_NAME, ref tp.Luid);
            ok = UsbNotification.AdjustTokenPrivileges(htok, false, ref tp, 0, IntPtr.Zero, IntPtr.Zero);
            ok = UsbNotification.ExitWindowsEx(flg, 0);
        }


        /// <summary>
        /// Ignored until binital is true; after that, any selection marks a pending change and
        /// enables Apply.
        /// </summary>
        private void rb_En_Checked(object sender, RoutedEventArgs e)
        {
            if (binital)
            {
                bchange = true;
                bt_Apply.IsEnabled = true;
            }
        }

        /// <summary>
        /// Mirrors rb_En_Checked for the Disabled choice.
        /// </summary>
        private void rb_Dis_Checked(object sender, RoutedEventArgs e)
        {
            if (binital)
            {
                bchange = true;
                bt_Apply.IsEnabled = true;
            }
        }

        /// <summary>
        /// Apply is re-enabled only when a change is pending and the controls are being enabled;
        /// disabling always turns Apply off.
        /// </summary>
        public void rb_button_IsEanbled(Boolean bEnabled)
        {
            rb_En.IsEnabled = bEnabled;
            rb_Dis.IsEnabled = bEnabled;
            if (bchange && bEnabled)
                bt_Apply.IsEnabled = bEnabled;
            else
                bt_Apply.IsEnabled = false;
        }

        

        /// <summary>
        /// Joins non-blank names one per line: {"A", "", "B"} gives "A\nB\n" and returns true,
        /// while an all-blank array gives empty text and false. Unlike SetBackground_Expand_Half,
        /// it leaves USB_Device visibility unchanged.
        /// </summary>
        public bool ShowUSBDevice(string[] device)
        {            
            string strUSBDevice = "";
            int itemp = 0;
            foreach (string sTemp in device)
            {
                if (!string.IsNullOrWhiteSpace(sTemp))
                {
                    strUSBDevice += sTemp;
                    strUSBDevice += "\n";
                    itemp++;
                }
            }
            bdevice = (itemp > 0) ? true : false;          
            if (bExpand == true)
            {
                txt_Device.Text = strUSBDevice;
                if (bdevice == true)
                    this.Background = new ImageBrush(this.FindResource("USB_b_BG") as ImageSource);
                else
                    this.Background = new ImageBrush(this.FindResource("USB_nb_BG") as ImageSource);
                this.Width = 936;              
            }
            else
            {
                txt_Device.Text = strUSBDevice;
                if (bdevice == true)
                    this.Background = new ImageBrush(this.FindResource("USB_s_BG") as ImageSource);
                else
                    this.Background = new ImageBrush(this.FindResource("USB_ns_BG") as ImageSource);
                this.Width = 468;
            }
            return bdevice;
        }

        /// <summary>
        /// True only when GetBIOS reported the USB Speed Optimization option during construction.
        /// </summary>
        public bool bSupport()
        {
            return bhase;
        }
    }
}
