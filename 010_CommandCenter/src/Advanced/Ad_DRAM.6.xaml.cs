// Left out of the build: its other members are built from src/Built/Advanced/Ad_DRAM.6.xaml.cs; the members left here stand in Advanced/Ad_DRAM.6.2.xaml.cs.
using System;
using System.Linq;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Controls.Primitives;

using System.Drawing;
using Blue.Windows;

using System.ServiceProcess;//For XP

//My Class
using CommandCenter.MB;
using CommandCenter.DDR.Timing;

namespace CommandCenter.Advanced
{
    public partial class Ad_DRAM : Window
    {
        /// <summary>
        /// Timing selects which control to update. For every timing except Channel, Value is an
        /// index into that timing's range list and is also used as the combobox's SelectedIndex, so
        /// both must list the same entries in the same order.
        /// </summary>
        public void ResetSharedMemoryValue(int Timing, int Value)
        {
            Label lbl;
            ComboBox comboBox;
            switch (Timing)
            {
                case (int)MOTHERBOARD_VARIABLE.TIMING.Channel:
                    lbl = this.FindName("Channel_value") as Label;

                // On X299 the second pair of channels is labelled C/D when TwoDRAMVol is set. Any
                // value other than 0 or 1 means all channels.
                if (sMB.SystemInfor(101, 0) == "X299")
                {
                    if(MOTHERBOARD_VARIABLE.TwoDRAMVol)
                        lbl.Content = (Value == 0 ? "C" : (Value == 1 ? "D" : "All"));
                    else
                        lbl.Content = (Value == 0 ? "A" : (Value == 1 ? "B" : "All"));
                }
                else
                    lbl.Content = (Value == 0 ? "A" : (Value == 1 ? "B" : "AB"));

                    // These CPUs use a 1-based channel code (1..5 gives A, B, C, D, All). It
                    // overrides the text set above. A value outside 1..5 leaves the earlier text
                    // in place.
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                    {
                        switch (Value)
                        {
                            case 1:
                                lbl.Content = "A";
                                break;
                            case 2:
                                lbl.Content = "B";
                                break;
                            case 3:
                                lbl.Content = "C";
                                break;
                            case 4:
                                lbl.Content = "D";
                                break;
                            case 5:
                                lbl.Content = "All";
                                break;
                        }
                    }
                    comboBox = this.FindName("Channel_combobox") as ComboBox;
                    // HasWell matches by the numeric value of each entry, and other CPUs match by
                    // the label text. If nothing matches, the selection is left as it was. If
                    // several entries match, the last one wins.
                    for (int i = 0; i < timingrange.csChannel.Count; i++)
                    {
                        if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("HasWell"))
                        {
                            // The entry is parsed as a double and truncated to int before it is
                            // compared with Value.
                            int iCh = (int)Convert.ToDouble(timingrange.csChannel[i]);
                            if (iCh == Value)
                                comboBox.SelectedIndex = i;
                        }
                        else
                        {
                            if (timingrange.csChannel[i] == (string)lbl.Content)
                                comboBox.SelectedIndex = i;
                        }
                    }
                    break;
                case (int)MOTHERBOARD_VARIABLE.TIMING.CommandRate:
                    // CurrentSetting holds the numeric timing, not the index. The cast truncates
                    // any fractional part of the entry.
                    CurrentSetting[(int)MOTHERBOARD_VARIABLE.TIMING.CommandRate] = (int)Convert.ToDouble(timingrange.csCommandRate[Value]);
                    comboBox = this.FindName("CommandRate_combobox") as ComboBox;
                    comboBox.SelectedIndex = Value;
                    break;
                case (int)MOTHERBOARD_VARIABLE.TIMING.tCL:
                    CurrentSetting[(int)MOTHERBOARD_VARIABLE.TIMING.tCL] = (int)Convert.ToDouble(timingrange.cstCL[Value]);
                    comboBox = this.FindName("tCL_combobox") as ComboBox;
                    comboBox.SelectedIndex = Value;
                    break;
                case (int)MOTHERBOARD_VARIABLE.TIMING.tRCD:
                    CurrentSetting[(int)MOTHERBOARD_VARIABLE.TIMING.tRCD] = (int)Convert.ToDouble(timingrange.csTRCD[Value]);
                    comboBox = this.FindName("tRCD_combobox") as ComboBox;
                    comboBox.SelectedIndex = Value;
                    break;
                case (int)MOTHERBOARD_VARIABLE.TIMING.tRCDRD:
                    CurrentSetting[(int)MOTHERBOARD_VARIABLE.TIMING.tRCDRD] = (int)Convert.ToDouble(timingrange.csTRCDRD[Value]);
                    comboBox = this.FindName("tRCDRD_combobox") as ComboBox;
                    comboBox.SelectedIndex = Value;
                    break;
                case (int)MOTHERBOARD_VARIABLE.TIMING.tRCDWR:
                    CurrentSetting[(int)MOTHERBOARD_VARIABLE.TIMING.tRCDWR] = (int)Convert.ToDouble(timingrange.csTRCDWR[Value]);
                    comboBox = this.FindName("tRCDWR_combobox") as ComboBox;
                    comboBox.SelectedIndex = Value;
                    break;
                case (int)MOTHERBOARD_VARIABLE.TIMING.tRP:
                    CurrentSetting[(int)MOTHERBOARD_VARIABLE.TIMING.tRP] = (int)Convert.ToDouble(timingrange.csTRP[Value]);
                    comboBox = this.FindName("tRP_combobox") as ComboBox;
                    comboBox.SelectedIndex = Value;
                    break;
                case (int)MOTHERBOARD_VARIABLE.TIMING.tRAS:
                    CurrentSetting[(int)MOTHERBOARD_VARIABLE.TIMING.tRAS] = (int)Convert.ToDouble(timingrange.csTRAS[Value]);
                    comboBox = this.FindName("tRAS_combobox") as ComboBox;
                    comboBox.SelectedIndex = Value;
                    break;
                case (int)MOTHERBOARD_VARIABLE.TIMING.tWCL:
                    CurrentSetting[(int)MOTHERBOARD_VARIABLE.TIMING.tWCL] = (int)Convert.ToDouble(timingrange.cstWCL[Value]);
                    // tWCL is the only timing here that also shows its text in a value label.
                    lbl = this.FindName("tWCL_value") as Label;
                    lbl.Content = timingrange.cstWCL[Value];
                    comboBox = this.FindName("tWCL_combobox") as ComboBox;
                    comboBox.SelectedIndex = Value;
                    break;
                case (int)MOTHERBOARD_VARIABLE.TIMING.tCWL:
                    CurrentSetting[(int)MOTHERBOARD_VARIABLE.TIMING.tCWL] = (int)Convert.ToDouble(timingrange.cstWCL[Value]);
                    comboBox = this.FindName("tCWL_combobox") as ComboBox;
                    comboBox.SelectedIndex = Value;
                    break;
            }
        }
        /// <summary>
        /// Only HasWell CPUs fill these labels. For any other CPU nothing is read, and the labels
        /// keep their previous content.
        /// </summary>
        public void  SetStaticValue()
        {
            Label lbl=null;
            if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("HasWell"))
            {
                // Every read uses the current iChannel, so that field must already hold the wanted
                // channel. sValue ends up holding the last value read.
                sValue = sMB.GetTimingValue((int)MOTHERBOARD_VARIABLE.TIMING.tCL, iChannel);
                lbl = this.FindName("tCL_value") as Label;
                lbl.Content = sValue;
                sValue = sMB.GetTimingValue((int)MOTHERBOARD_VARIABLE.TIMING.tRCD, iChannel);
                lbl = this.FindName("tRCD_value") as Label;
                lbl.Content = sValue;
                sValue = sMB.GetTimingValue((int)MOTHERBOARD_VARIABLE.TIMING.tRP, iChannel);
                lbl = this.FindName("tRP_value") as Label;
                lbl.Content = sValue;
                sValue = sMB.GetTimingValue((int)MOTHERBOARD_VARIABLE.TIMING.tRAS, iChannel);
                lbl = this.FindName("tRAS_value") as Label;
                lbl.Content = sValue;
                sValue = sMB.GetTimingValue((int)MOTHERBOARD_VARIABLE.TIMING.tRFC, iChannel);
                lbl = this.FindName("tRFC_value") as Label;
                lbl.Content = sValue;
                sValue = sMB.GetTimingValue((int)MOTHERBOARD_VARIABLE.TIMING.tWR, iChannel);
                lbl = this.FindName("tWR_value") as Label;
                lbl.Content = sValue;
                sValue = sMB.GetTimingValue((int)MOTHERBOARD_VARIABLE.TIMING.tWTR, iChannel);
                lbl = this.FindName("tWTR_value") as Label;
                lbl.Content = sValue;
                sValue = sMB.GetTimingValue((int)MOTHERBOARD_VARIABLE.TIMING.tWTR_L, iChannel);
                lbl = this.FindName("tWTR_L_value") as Label;
                lbl.Content = sValue;
                sValue = sMB.GetTimingValue((int)MOTHERBOARD_VARIABLE.TIMING.tRRD, iChannel);
                lbl = this.FindName("tRRD_value") as Label;
                lbl.Content = sValue;
                sValue = sMB.GetTimingValue((int)MOTHERBOARD_VARIABLE.TIMING.tRRD_L, iChannel);
                lbl = this.FindName("tRRD_L_value") as Label;
                lbl.Content = sValue;
                sValue = sMB.GetTimingValue((int)MOTHERBOARD_VARIABLE.TIMING.tRTP, iChannel);
                lbl = this.FindName("tRTP_value") as Label;
                lbl.Content = sValue;
                sValue = sMB.GetTimingValue((int)MOTHERBOARD_VARIABLE.TIMING.tFAW, iChannel);
                lbl = this.FindName("tFAW_value") as Label;
                lbl.Content = sValue;
                sValue = sMB.GetTimingValue((int)MOTHERBOARD_VARIABLE.TIMING.tCWL, iChannel);
                lbl = this.FindName("tCWL_value") as Label;
                lbl.Content = sValue;
                sValue = sMB.GetTimingValue((int)MOTHERBOARD_VARIABLE.TIMING.tCKE, iChannel);
                lbl = this.FindName("tCKE_value") as Label;
                lbl.Content = sValue;
                sValue = sMB.GetTimingValue((int)MOTHERBOARD_VARIABLE.TIMING.tCCD, iChannel);
                lbl = this.FindName("tCCD_value") as Label;
                lbl.Content = sValue;
                sValue = sMB.GetTimingValue((int)MOTHERBOARD_VARIABLE.TIMING.tCCD_L, iChannel);
                lbl = this.FindName("tCCD_L_value") as Label;
                lbl.Content = sValue;
                sValue = sMB.GetTimingValue((int)MOTHERBOARD_VARIABLE.TIMING.tCCD_WR, iChannel);
                lbl = this.FindName("tCCD_WR_value") as Label;
                lbl.Content = sValue;
                sValue = sMB.GetTimingValue((int)MOTHERBOARD_VARIABLE.TIMING.tCCD_WR_L, iChannel);
                lbl = this.FindName("tCCD_WR_L_value") as Label;
                lbl.Content = sValue;
                sValue = sMB.GetTimingValue((int)MOTHERBOARD_VARIABLE.TIMING.tRDRDDR, iChannel);
                lbl = this.FindName("tRDRDDR_value") as Label;
                lbl.Content = sValue;
                sValue = sMB.GetTimingValue((int)MOTHERBOARD_VARIABLE.TIMING.tRDRDDD, iChannel);
                lbl = this.FindName("tRDRDDD_value") as Label;
                lbl.Content = sValue;
                sValue = sMB.GetTimingValue((int)MOTHERBOARD_VARIABLE.TIMING.tRDRDDS, iChannel);
                lbl = this.FindName("tRDRDDS_value") as Label;
                lbl.Content = sValue;
                sValue = sMB.GetTimingValue((int)MOTHERBOARD_VARIABLE.TIMING.tRDRDDS_L, iChannel);
                lbl = this.FindName("tRDRDDS_L_value") as Label;
                lbl.Content = sValue;
                sValue = sMB.GetTimingValue((int)MOTHERBOARD_VARIABLE.TIMING.tWRWRDR, iChannel);
                lbl = this.FindName("tWRWRDR_value") as Label;
                lbl.Content = sValue;
                sValue = sMB.GetTimingValue((int)MOTHERBOARD_VARIABLE.TIMING.tWRWRDD, iChannel);
                lbl = this.FindName("tWRWRDD_value") as Label;
                lbl.Content = sValue;
                sValue = sMB.GetTimingValue((int)MOTHERBOARD_VARIABLE.TIMING.tWRWRDS, iChannel);
                lbl = this.FindName("tWRWRDS_value") as Label;
                lbl.Content = sValue;
                sValue = sMB.GetTimingValue((int)MOTHERBOARD_VARIABLE.TIMING.tWRWRDS_L, iChannel);
                lbl = this.FindName("tWRWRDS_L_value") as Label;
                lbl.Content = sValue;
                sValue = sMB.GetTimingValue((int)MOTHERBOARD_VARIABLE.TIMING.tRDWRSR, iChannel);
                lbl = this.FindName("tRDWRSR_value") as Label;
                lbl.Content = sValue;
                sValue = sMB.GetTimingValue((int)MOTHERBOARD_VARIABLE.TIMING.tRDWRDR, iChannel);
                lbl = this.FindName("tRDWRDR_value") as Label;
                lbl.Content = sValue;
                sValue = sMB.GetTimingValue((int)MOTHERBOARD_VARIABLE.TIMING.tRDWRDD, iChannel);
                lbl = this.FindName("tRDWRDD_value") as Label;
                lbl.Content = sValue;
                sValue = sMB.GetTimingValue((int)MOTHERBOARD_VARIABLE.TIMING.tRDWRDS, iChannel);
                lbl = this.FindName("tRDWRDS_value") as Label;
                lbl.Content = sValue;
                sValue = sMB.GetTimingValue((int)MOTHERBOARD_VARIABLE.TIMING.tWRRDDR, iChannel);
                lbl = this.FindName("tWRRDDR_value") as Label;
                lbl.Content = sValue;
                sValue = sMB.GetTimingValue((int)MOTHERBOARD_VARIABLE.TIMING.tWRRDDD, iChannel);
                lbl = this.FindName("tWRRDDD_value") as Label;
                lbl.Content = sValue;
                sValue = sMB.GetTimingValue((int)MOTHERBOARD_VARIABLE.TIMING.tWRRDDS, iChannel);
                lbl = this.FindName("tWRRDDS_value") as Label;
                lbl.Content = sValue;
            }
        }
        #region for main Menu
        private void main_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // Mouse capture is released first because a window holding capture would keep the
            // mouse messages, and the caption drag would not start.
            ReleaseCapture();
            System.Windows.Point Point = e.GetPosition(this);
            // WPF positions are in 1/96-inch units, while the message expects device pixels. The
            // applied DPI converts them, for example Left 200 at 120 DPI gives MulDiv(200, 120,
            // 96) = 250 pixels.
            int DPIValue = CRegistry.GetRegDWORD(@"Control Panel\Desktop\WindowMetrics", "AppliedDPI", 0, Microsoft.Win32.RegistryHive.CurrentUser, false);
            int iX1 =MulDiv((int)this.Left, DPIValue, 96);
            int iY1 = MulDiv((int)this.Top, DPIValue, 96);
            int x = MulDiv((int)Point.X, DPIValue, 96);
            int y = MulDiv((int)Point.Y, DPIValue, 96);
            // Posting WM_NCLBUTTONDOWN with HTCAPTION (2) makes Windows treat the press as a press
            // on a title bar, so the borderless window follows the mouse as if its caption were
            // dragged.
            SendMessage(hwndSource.Handle, 0xA1, 0x02, MakeLParam(iX1 + x, iY1 + y));

        }
        #endregion

        #region For shutdown
        /// <summary>
        /// ExitWindowsEx needs the shutdown privilege enabled in the process token, so the token is
        /// opened, the privilege is looked up and enabled, and only then is the request made. flg
        /// is passed through unchanged as the ExitWindowsEx flags.
        /// </summary>
        private void DoExitWin(int flg)
        {
            bool ok; UsbNotification.TokPriv1Luid tp;
            IntPtr hproc = UsbNotification.GetCurrentProcess();
            IntPtr htok = IntPtr.Zero;
            ok = UsbNotification.OpenProcessToken(hproc, UsbNotification.TOKEN_ADJUST_PRIVILEGES | UsbNotification.TOKEN_QUERY, ref htok);
            // One privilege entry is being changed. Luid starts at zero and is filled in by the
            // lookup that follows.
            tp.Count = 1; tp.Luid = 0; tp.Attr = UsbNotification.SE_PRIVILEGE_ENABLED;
            ok = UsbNotification.LookupPrivilegeValue(null, UsbNotification.SE_SHUTDOWN_NAME, ref tp.Luid);
            ok = UsbNotification.AdjustTokenPrivileges(htok, false, ref tp, 0, IntPtr.Zero, IntPtr.Zero);
            ok = UsbNotification.ExitWindowsEx(flg, 0);
        }
        #endregion

        private ComboBoxItem Create_ComboBoxItem(string sContent)
        {
            ComboBoxItem item = new ComboBoxItem();
            item.Content = sContent;
            return item;
        }
    }
}
