/*
 * Fills the DRAM timing window's labels and combo boxes from a chosen index or from firmware
 * timing readings, reads chosen timings back from the combo boxes, and holds window and system
 * helpers. ResetSharedMemoryValue turns one timing index into label text and a combo box
 * selection, and for every case but the channel also into a number stored in CurrentSetting.
 * SetStaticValue picks a timing source by CPU name and fills the read-only labels for the current
 * iChannel. Every control is found by name at run time, so each name string must match an element
 * in the window's XAML. DoExitWin enables the shutdown privilege on the process token before
 * asking Windows to exit.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.IO;
using CommandCenter;
using CommandCenter.Class;


namespace CommandCenter.Advanced
{
    /// <summary>
    /// Interaction logic for Ad_DRAM.xaml
    /// </summary>
    public partial class Ad_DRAM : Window
    {
        // Declare the structures used by Windows API 
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct TokPriv1Luid
        {
            /// <summary>
            /// Sequential layout with Pack = 1 places a 4-byte count, an 8-byte LUID and a 4-byte
            /// attribute word with no padding. That matches the native TOKEN_PRIVILEGES block with
            /// one privilege entry, which AdjustTokenPrivileges reads by reference.
            /// </summary>
            public int Count;
            public long Luid;
            public int Attr;
        }

        /// <summary>
        /// Timing picks the control pair to update. For the channel, Value is a channel code; for
        /// every other case it is an index into that timing's list of allowed values in
        /// timingrange. A Timing with no case changes nothing, and a control name missing from the
        /// XAML leaves a null that fails on the first assignment.
        /// </summary>
        public void ResetSharedMemoryValue(int Timing, int Value)
        {
            Label label;
            ComboBox combobox;

            int iCount;
            int iNumber;

            switch (Timing)
            {
                case (int)DRAMTIMING.eChannel:
                    label = this.FindName("Channel_value") as Label;

                    // Default mapping: 0 gives A, 1 gives B, and any other value, such as 2, gives
                    // AB.
                    switch (Value)
                    {
                        case 0:
                            label.Content = "A";
                            break;
                        case 1:
                            label.Content = "B";
                            break;
                        default:
                            label.Content = "AB";
                            break;
                    }

                    // The X99 override runs after the default mapping. Value 1 turns B into A, 2
                    // gives B and so on up to 4 as D. Value 0 keeps the A set above and 5 keeps
                    // AB.
                    if (!(sMB.SystemInfor((int)SYSINFO.SYSINFO_CPUID, 0).IndexOf("X99") == -1))
                    {
                        switch (Value)
                        {
                            case 1:
                                label.Content = "A";
                                break;
                            case 2:
                                label.Content = "B";
                                break;
                            case 3:
                                label.Content = "C";
                                break;
                            case 4:
                                label.Content = "D";
                                break;
                        }
                    }
                    else if (!(sMB.SystemInfor((int)SYSINFO.SYSINFO_CPUID, 0).IndexOf("X79") == -1))
                    {
                        // On X79 the label shows the raw number, so Value 3 shows 3.
                        label.Content = Value.ToString();
                    }

                    combobox = this.FindName("Channel_combobox") as ComboBox;
                    // Selects the entry that matches the channel. If several entries match, the
                    // last one wins; if none match, the previous selection stays.
                    for (iCount = 0; iCount < timingrange.csChannel.Count; iCount++)
                    {
                        if (!(sMB.SystemInfor((int)SYSINFO.SYSINFO_CPUID, 0).IndexOf("X99") == -1))
                        {
                            iNumber = (int)Convert.ToDouble(timingrange.csChannel[iCount]);
                            if (iNumber == Value)
                                combobox.SelectedIndex = iCount;
                        }
                        else
                        {
                            // Label.Content holds a string in every case, including the number
                            // text set for "X79", so this cast is safe.
                            if (timingrange.csChannel[iCount] == (string)label.Content)
                                combobox.SelectedIndex = iCount;
                        }
                    }

                    break;

                case (int)DRAMTIMING.eCommnadRate:
                    // The list entry goes to the label as text and to this timing's CurrentSetting
                    // slot as a number, parsed through double and truncated to int. For example,
                    // with a list of 5, 6, 7, Value 1 stores 6, shows 6 and selects index 1. An
                    // out-of-range Value throws from the indexer before any control changes.
                    CurrentSetting[1] = (int)Convert.ToDouble(timingrange.csCommandRate[Value]);
                    label = this.FindName("CommandRate_value") as Label;
                    label.Content = timingrange.csCommandRate[Value];

                    combobox = this.FindName("CommandRate_combobox") as ComboBox;
                    combobox.SelectedIndex = Value;


                    break;

                case (int)DRAMTIMING.eTCL:
                    // The pattern is the same as the command rate case, with slot 2. Slot numbers
                    // do not follow timing order: tRAS uses 7 and tRP uses 6.
                    CurrentSetting[2] = (int)Convert.ToDouble(timingrange.cstCL[Value]);
                    label = this.FindName("tCL_value") as Label;
                    label.Content = timingrange.cstCL[Value];

                    combobox = this.FindName("tCL_combobox") as ComboBox;
                    combobox.SelectedIndex = Value;


                    break;

                case (int)DRAMTIMING.eTRCD:
                    CurrentSetting[3] = (int)Convert.ToDouble(timingrange.csTRCD[Value]);
                    label = this.FindName("tRCD_value") as Label;
                    label.Content = timingrange.csTRCD[Value];

                    combobox = this.FindName("tRCD_combobox") as ComboBox;
                    combobox.SelectedIndex = Value;
                    
                    break;

                case (int)DRAMTIMING.eTRAS:
                    CurrentSetting[7] = (int)Convert.ToDouble(timingrange.csTRAS[Value]);
                    label = this.FindName("tRAS_value") as Label;
                    label.Content = timingrange.csTRAS[Value];

                    combobox = this.FindName("tRAS_combobox") as ComboBox;
                    combobox.SelectedIndex = Value;
                    
                    break;

                case (int)DRAMTIMING.eTRP:
                    CurrentSetting[6] = (int)Convert.ToDouble(timingrange.csTRP[Value]);
                    label = this.FindName("tRP_value") as Label;
                    label.Content = timingrange.csTRP[Value];

                    combobox = this.FindName("tRP_combobox") as ComboBox;
                    combobox.SelectedIndex = Value;
                    
                    break;

                case (int)DRAMTIMING.eTWCL:
                    // tWCL lands in slot 16, so each case's slot index has to be kept exactly as
                    // written.
                    CurrentSetting[16] = (int)Convert.ToDouble(timingrange.cstWCL[Value]);
                    label = this.FindName("tWCL_value") as Label;
                    label.Content = timingrange.cstWCL[Value];

                    combobox = this.FindName("tWCL_combobox") as ComboBox;
                    combobox.SelectedIndex = Value;
                    
                    break;
            }
        }

        /// <summary>
        /// Chooses one of two sources by an exact, case-sensitive match on the CPU name; any other
        /// name changes no label. Labels that the running branch does not list keep their earlier
        /// content.
        /// </summary>
        public void SetStaticValue()
        {
            Label label = null;
            String channelschannel = "";


            if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("SandyBridge_EP"))
            {
                // iChannel 5 selects the shared section title. Any other number builds a
                // per-channel title, so iChannel 2 reads from "Channel 2 DRAM Configuration". That
                // title is the section key passed with each timing name.
                if (iChannel == 5)
                    channelschannel = "Advanced DRAM Configuration";
                else
                    channelschannel = String.Format("Channel {0} DRAM Configuration", iChannel);


                // Each timing is looked up by its display name within the chosen section, and the
                // result becomes the label content directly.
                label = this.FindName("CommandRate_value") as Label;
                label.Content = Class_MSIBIOSDataService.GetTimingValue("Command Rate", channelschannel);

                label = this.FindName("tCL_value") as Label;
                label.Content = Class_MSIBIOSDataService.GetTimingValue("tCL", channelschannel);

                label = this.FindName("tRCD_value") as Label;
                label.Content = Class_MSIBIOSDataService.GetTimingValue("tRCD", channelschannel);

                label = this.FindName("tRP_value") as Label;
                label.Content = Class_MSIBIOSDataService.GetTimingValue("tRP", channelschannel);

                label = this.FindName("tRAS_value") as Label;
                label.Content = Class_MSIBIOSDataService.GetTimingValue("tRAS", channelschannel);

                label = this.FindName("tRFC_value") as Label;
                label.Content = Class_MSIBIOSDataService.GetTimingValue("tRFC", channelschannel);

                label = this.FindName("tWR_value") as Label;
                label.Content = Class_MSIBIOSDataService.GetTimingValue("tWR", channelschannel);
                label = this.FindName("tWTR_value") as Label;
                label.Content = Class_MSIBIOSDataService.GetTimingValue("tWTR", channelschannel);

                label = this.FindName("tRRD_value") as Label;
                label.Content = Class_MSIBIOSDataService.GetTimingValue("tRRD", channelschannel);
                label = this.FindName("tRTP_value") as Label;
                label.Content = Class_MSIBIOSDataService.GetTimingValue("tRTP", channelschannel);
                label = this.FindName("tFAW_value") as Label;
                label.Content = Class_MSIBIOSDataService.GetTimingValue("tFAW", channelschannel);

                label = this.FindName("tWCL_value") as Label;
                label.Content = Class_MSIBIOSDataService.GetTimingValue("tWCL", channelschannel);
                label = this.FindName("tCKE_value") as Label;
                label.Content = Class_MSIBIOSDataService.GetTimingValue("tCKE", channelschannel);
                label = this.FindName("tRTL_value") as Label;
                label.Content = Class_MSIBIOSDataService.GetTimingValue("tRTL", channelschannel);
                label = this.FindName("tXP_value") as Label;
                label.Content = Class_MSIBIOSDataService.GetTimingValue("tXP", channelschannel);

                label = this.FindName("tRRDR_value") as Label;
                label.Content = Class_MSIBIOSDataService.GetTimingValue("tRRDR", channelschannel);
                label = this.FindName("tRRDD_value") as Label;
                label.Content = Class_MSIBIOSDataService.GetTimingValue("tRRDD", channelschannel);
                label = this.FindName("tWWDR_value") as Label;
                label.Content = Class_MSIBIOSDataService.GetTimingValue("tWWDR", channelschannel);
                label = this.FindName("tWWDD_value") as Label;
                label.Content = Class_MSIBIOSDataService.GetTimingValue("tWWDD", channelschannel);
                label = this.FindName("tRWDRDD_value") as Label;
                label.Content = Class_MSIBIOSDataService.GetTimingValue("tRWDRDD", channelschannel);
                label = this.FindName("tWRDRDD_value") as Label;
                label.Content = Class_MSIBIOSDataService.GetTimingValue("tWRDRDD", channelschannel);
                label = this.FindName("tRWSR_value") as Label;
                label.Content = Class_MSIBIOSDataService.GetTimingValue("tRWSR", channelschannel);

            }
			if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell_EP"))
			{
                // This branch reads through sMB by timing enum and channel. Each result passes
                // through the sValue field, so sValue holds the tWRRDDR reading when the method
                // returns.
                sValue = sMB.GetTimingValue((int)DRAMTIMING.eTCL, iChannel);
                label = this.FindName("tCL_value") as Label;
                label.Content = sValue;

                sValue = sMB.GetTimingValue((int)DRAMTIMING.eTRCD, iChannel);
                label = this.FindName("tRCD_value") as Label;
                label.Content = sValue;

                sValue = sMB.GetTimingValue((int)DRAMTIMING.eTRP, iChannel);
                label = this.FindName("tRP_value") as Label;
                label.Content = sValue;

                sValue = sMB.GetTimingValue((int)DRAMTIMING.eTRAS, iChannel);
                label = this.FindName("tRAS_value") as Label;
                label.Content = sValue;

                sValue = sMB.GetTimingValue((int)DRAMTIMING.eTRFC, iChannel);
                label = this.FindName("tRFC_value") as Label;
                label.Content = sValue;

                sValue = sMB.GetTimingValue((int)DRAMTIMING.eTWR, iChannel);
                label = this.FindName("tWR_value") as Label;
                label.Content = sValue;

                sValue = sMB.GetTimingValue((int)DRAMTIMING.eTWTR, iChannel);
                label = this.FindName("tWTR_value") as Label;
                label.Content = sValue;

                sValue = sMB.GetTimingValue((int)DRAMTIMING.eTRRD, iChannel);
                label = this.FindName("tRRD_value") as Label;
                label.Content = sValue;

                sValue = sMB.GetTimingValue((int)DRAMTIMING.eTRTP, iChannel);
                label = this.FindName("tRTP_value") as Label;
                label.Content = sValue;

                sValue = sMB.GetTimingValue((int)DRAMTIMING.eTFAW, iChannel);
                label = this.FindName("tFAW_value") as Label;
                label.Content = sValue;

                // These five label names appear only in this branch, so the window needs elements
                // for the names used by both branches.
                sValue = sMB.GetTimingValue((int)DRAMTIMING.eteRDRDDR, iChannel);
                label = this.FindName("tRDRDDR_value") as Label;
                label.Content = sValue;

                sValue = sMB.GetTimingValue((int)DRAMTIMING.eteRDRDDD, iChannel);
                label = this.FindName("tRDRDDD_value") as Label;
                label.Content = sValue;

                sValue = sMB.GetTimingValue((int)DRAMTIMING.eteWRWRDR, iChannel);
                label = this.FindName("tWRWRDR_value") as Label;
                label.Content = sValue;

                sValue = sMB.GetTimingValue((int)DRAMTIMING.eteWRWRDD, iChannel);
                label = this.FindName("tWRWRDD_value") as Label;
                label.Content = sValue;

                sValue = sMB.GetTimingValue((int)DRAMTIMING.eteWRRDDR, iChannel);
                label = this.FindName("tWRRDDR_value") as Label;
                label.Content = sValue;
			}
        }
        /// <summary>
        /// Returns the text the combo box shows for the given timing, which is the selected entry's
        /// text for a non-editable box. Timing values with no case here, such as the channel,
        /// return an empty string. Callers get the displayed text, not an index or a parsed number.
        /// </summary>
        public string GetX79TimingValue(int Timing)
        {
            ComboBox combobox = null;

            String svalue = "";

            switch (Timing)
            {
                case (int)DRAMTIMING.eCommnadRate:
                    combobox = this.FindName("CommandRate_combobox") as ComboBox;
                    svalue = combobox.Text;
                    break;
                case (int)DRAMTIMING.eTCL:
                    combobox = this.FindName("tCL_combobox") as ComboBox;
                    svalue = combobox.Text;
                    break;
                case (int)DRAMTIMING.eTRCD:
                    combobox = this.FindName("tRCD_combobox") as ComboBox;
                    svalue = combobox.Text;
                    break;
                case (int)DRAMTIMING.eTRP:
                    combobox = this.FindName("tRP_combobox") as ComboBox;
                    svalue = combobox.Text;
                    break;
                case (int)DRAMTIMING.eTRAS:
                    combobox = this.FindName("tRAS_combobox") as ComboBox;
                    svalue = combobox.Text;
                    break;
                case (int)DRAMTIMING.eTRFC:
                    combobox = this.FindName("tRFC_combobox") as ComboBox;
                    svalue = combobox.Text;
                    break;
                case (int)DRAMTIMING.eTWR:
                    combobox = this.FindName("tWR_combobox") as ComboBox;
                    svalue = combobox.Text;
                    break;
                case (int)DRAMTIMING.eTWTR:
                    combobox = this.FindName("tWTR_combobox") as ComboBox;
                    svalue = combobox.Text;
                    break;
                case (int)DRAMTIMING.eTRRD:
                    combobox = this.FindName("tRRD_combobox") as ComboBox;
                    svalue = combobox.Text;
                    break;
                case (int)DRAMTIMING.eTRTP:
                    combobox = this.FindName("tRTP_combobox") as ComboBox;
                    svalue = combobox.Text;
                    break;
                case (int)DRAMTIMING.eTFAW:
                    combobox = this.FindName("tFAW_combobox") as ComboBox;
                    svalue = combobox.Text;
                    break;
                case (int)DRAMTIMING.eTWCL:
                    combobox = this.FindName("tWCL_combobox") as ComboBox;
                    svalue = combobox.Text;
                    break;
                case (int)DRAMTIMING.eTCKE:
                    combobox = this.FindName("tCKE_combobox") as ComboBox;
                    svalue = combobox.Text;
                    break;

                case (int)DRAMTIMING.eTRTL:
                    combobox = this.FindName("tRTL_combobox") as ComboBox;
                    svalue = combobox.Text;
                    break;


                case (int)DRAMTIMING.eTXP:
                    combobox = this.FindName("tXP_combobox") as ComboBox;
                    svalue = combobox.Text;
                    break;

                case (int)DRAMTIMING.eTRRDR:
                    combobox = this.FindName("tRRDR_combobox") as ComboBox;
                    svalue = combobox.Text;
                    break;

                case (int)DRAMTIMING.eTRRDD:
                    combobox = this.FindName("tRRDD_combobox") as ComboBox;
                    svalue = combobox.Text;
                    break;

                case (int)DRAMTIMING.eTWWDR:
                    combobox = this.FindName("tWWDR_combobox") as ComboBox;
                    svalue = combobox.Text;
                    break;

                case (int)DRAMTIMING.eTWWDD:
                    combobox = this.FindName("tWWDD_combobox") as ComboBox;
                    svalue = combobox.Text;
                    break;

                case (int)DRAMTIMING.eTRWDRDD:
                    combobox = this.FindName("tRWDRDD_combobox") as ComboBox;
                    svalue = combobox.Text;
                    break;

                case (int)DRAMTIMING.eTWRDRDD:
                    combobox = this.FindName("tWRDRDD_combobox") as ComboBox;
                    svalue = combobox.Text;
                    break;

                case (int)DRAMTIMING.eTRWSR:
                    combobox = this.FindName("tRWSR_combobox") as ComboBox;
                    svalue = combobox.Text;
                    break;
            }            
            return svalue;
        }

        /// <summary>
        /// Passes the press to the base handler, then lets the user drag the window. DragMove needs
        /// the left button held, and it is held when this event fires.
        /// </summary>
        private void main_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            DragMove();
        }
        #region HFRSIsInstall
        /// <summary>
        /// Returns true as soon as the uninstall registry entry names a file that exists. Otherwise
        /// it falls back to a fixed executable path, and returns false when both checks fail.
        /// </summary>
        internal static bool Share_TrendMicroSafeSync_IsInstall()
        {
            bool Active = false;
            String TrendMicroSafeSyncProgram = Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + @"\Trend Micro SafeSync\HrfsClient.exe";
            RegistryKey reg = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Uninstall\HFRS_is1");

            String Reg_UninstallString = "";
            String sPath;
            if (reg != null)
            {
                if (reg.GetValue("UninstallString") != null)
                {
                    // The uninstall string is tested as a path exactly as stored. A value that
                    // includes quotes or arguments fails File.Exists, and the method moves on to
                    // the path check.
                    Reg_UninstallString = reg.GetValue("UninstallString").ToString();
                    sPath = Reg_UninstallString;
                    if (sPath != null)
                    {
                        if (File.Exists(sPath) == true)
                        {
                            Active = true;
                            return Active;
                        }
                    }
                }
            }

            // A 32-bit process on a 64-bit system gets the Program Files (x86) folder from
            // GetFolderPath, and the replace points the path at the 64-bit folder. It changes
            // nothing when that text is absent. Only the Replace belongs to the if, so the file
            // check below runs on every system.
            if (Environment.Is64BitOperatingSystem)
                TrendMicroSafeSyncProgram = TrendMicroSafeSyncProgram.Replace("Program Files (x86)", "Program Files");
                if (File.Exists(TrendMicroSafeSyncProgram))
                {
                    Active = true;
                }
                return Active;
        }
        #endregion
        #region HFRSIsLogin
        /// <summary>
        /// Returns true only when the Login value under the current user's key exists and its text
        /// is not empty. A missing key or value gives false.
        /// </summary>
        internal static bool Share_TrendMicroSafeSync_IsLogin()
        {
            bool IsLogin = false;
            //Read registry for Login
            RegistryKey reg_Login = Registry.CurrentUser.OpenSubKey(@"Software\Humyo\RFRA\CurrentUser");
            String sLogin = null;
            if (reg_Login != null)
            {
                if (reg_Login.GetValue("Login") != null)
                {
                    sLogin = reg_Login.GetValue("Login").ToString();
                    if (sLogin != null && sLogin != "") IsLogin = true;
                }
            }
            return IsLogin;
        }
        #endregion

        #region sessionStatus
        /// <summary>
        /// Returns the sessionStatus value as text, or an empty string when the key or the value is
        /// missing, so callers never receive null.
        /// </summary>
        public static String Get_sessionStatus()
        {
            String sessionStatus =  String.Empty;
            //Read registry for Login
            RegistryKey reg_Login = Registry.CurrentUser.OpenSubKey(@"Software\Humyo\RFRA");
            if (reg_Login != null)
            {
                if (reg_Login.GetValue("sessionStatus") != null) 
                sessionStatus = reg_Login.GetValue("sessionStatus").ToString();
            }
            return sessionStatus;
        }

        #region Reboot
        /// <summary>
        /// flg is passed unchanged to ExitWindowsEx as its exit mode. The steps must run in this
        /// order: open the process token, look up the shutdown privilege's LUID, enable it, then
        /// request the exit. ExitWindowsEx needs that privilege enabled to shut down or restart.
        /// </summary>
        private void DoExitWin(int flg)
        {
            bool ok;
            TokPriv1Luid tp;
            IntPtr hproc = GetCurrentProcess();
            IntPtr htok = IntPtr.Zero;
            ok = OpenProcessToken(hproc,
                0x00000020 | 0x00000008, ref htok);
            // Count 1 tells AdjustTokenPrivileges to read exactly the one LUID and attribute pair
            // that follows in the struct. The LUID starts at 0 and is filled in by the lookup
            // below.
            tp.Count = 1;
            tp.Luid = 0;
            tp.Attr = 0x00000002;
            ok = LookupPrivilegeValue(null,
                SE_SHUTDOWN_NAME, ref tp.Luid);
            // Passing false for the disable-all flag changes only the listed privilege. A zero
            // buffer length with null pointers skips returning the previous state.
            ok = AdjustTokenPrivileges(htok, false,
                ref tp, 0, IntPtr.Zero, IntPtr.Zero);
            ok = ExitWindowsEx(flg, 0);
        }
        #endregion
        #endregion
        /// <summary>
        /// Builds an item with the given text, styled from application resources for the
        /// Gaming_MPower and Gaming_Series board types. Every other type keeps the default item
        /// style, and a missing style key makes FindResource throw.
        /// </summary>
        private ComboBoxItem Create_ComboBoxItem(string sContent)
        {
            ComboBoxItem item = new ComboBoxItem();

            switch(MOTHERBOARD_VARIABLE.mb_type)
            {
                case SPECIAL_MB_TYPE.Gaming_MPower:
                    item.Style = Application.Current.FindResource("ComboBoxItem_MPower") as Style;
                    break;
                case SPECIAL_MB_TYPE.Gaming_Series:
                    item.Style = Application.Current.FindResource("ComboBoxItem_GamingSeries") as Style;
                    break;
            }

            item.Content = sContent;
            return item;
        }
    }
}
