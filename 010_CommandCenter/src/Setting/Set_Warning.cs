// Left out of the build: its other members are built from src/Built/Setting/Set_Warning.cs; the members left here stand in Setting/Set_Warning.2.xaml.cs (UIBtn_MouseUp), Set_Warning.3.xaml.cs (UIBtnLabel_MouseUp) and Set_Warning.4.xaml.cs (MainWindow_SourceInitialized).
using CommandCenter.Class;
using CommandCenter.MB;
using CommandCenter.Toolkit;
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace CommandCenter.Setting
{
    /// <summary>
    /// Set_Warning.xaml 的互動邏輯
    /// </summary>
    public partial class Set_Warning : Window
    {      
				#region - MouseLeftButton Click -
        /// <summary>
        /// Acts on release and dispatches on the Tag string of the image; press, enter and leave
        /// are handled separately.
        /// </summary>
        private void UIBtn_MouseUp(object sender, MouseButtonEventArgs e)
        {            
            Image aImg = sender as Image;
            if (aImg == null) return;
            string strObjName = aImg.Tag as string;            
            // Logs every release, including releases on images whose Tag matches no case.
            WriteLog.Write_Log("Set_Warning(UIBtn_MouseUp)strObjName=" + strObjName + "\n");
            switch (strObjName)
            {
                case "Close":
                    SetUIBtnStatus(aImg, 3, 0);
                    this.Close();
                    break;
                // Toggling the sound changes only the arrays and does not enable Apply. The new
                // state reaches the file the next time Apply runs.
                case "tick_playsound":
                    if (this.bPressStatus[46])
                    {
                        this.bPressStatus[46] = false;
                        SetUIBtnStatus(tick_playsound, 2, 0);
                        // Kept as 0 or 1 so the writer can emit it as an integer that the loader
                        // compares with 1.
                        this.WarningValue[(int)WarningItem.PlaySound * 2] = 0;
                    }
                    else
                    {
                        this.bPressStatus[46] = true;
                        SetUIBtnStatus(tick_playsound, 2, 2);
                        this.WarningValue[(int)WarningItem.PlaySound * 2] = 1;
                    }
                    break;                         
                // The select-all state lives only in these arrays; the writer below has no entry
                // for it.
                case "tick_showall":
                    if (this.bPressStatus[47])
                    {
                        this.bPressStatus[47] = false;
                        SetUIBtnStatus(tick_showall, 2, 0);
                        this.WarningValue[(int)WarningItem.Show_All * 2] = 0;
                    }
                    else
                    {
                        this.bPressStatus[47] = true;
                        SetUIBtnStatus(tick_showall, 2, 2);
                        this.WarningValue[(int)WarningItem.Show_All * 2] = 1;
                    }
                    break;
            }
        }
        #endregion

        #region - UIBtnLabel_MouseLeftButtonUp -
        /// <summary>
        /// ApplyBtn MouseLeftButtonUp
        /// </summary>
        private void UIBtnLabel_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ApplyBtn aBtn = sender as ApplyBtn;
            if (aBtn == null) return;
            // Disabled buttons ignore clicks, so Apply does nothing while it is greyed out.
            if (aBtn.IsDisable() == true) return;
            // Branches compare Name rather than the instance, so each ApplyBtn needs a distinct
            // Name. These are separate ifs, so at most one branch acts only as long as the names
            // differ.
            if (aBtn.Name == Btn_Default.Name)
            {
                // Default resets the sound and the rows in memory and enables Apply; nothing
                // reaches the file until Apply is pressed.
                this.bPressStatus[46] = false;
                SetUIBtnStatus(tick_playsound, 2, 0);
                this.WarningValue[(int)WarningItem.PlaySound * 2] = 0;
                this.SetResetItem();
                this.Btn_Apply.SetDisable(false);
            }
            if (aBtn.Name == Btn_Apply.Name)
            {
                // Every row, including the null ones for undetected sensors, goes through
                // SetWarningItem before the file is rebuilt from WarningValue.
                SetWarningItem(Set_Warning.WarningItem._3V, this.scroll_3V);
                SetWarningItem(Set_Warning.WarningItem._5V, this.scroll_5V);
                SetWarningItem(Set_Warning.WarningItem._12V, this.scroll_12V);
                SetWarningItem(Set_Warning.WarningItem.Vcore, this.scroll_Vcore);
                SetWarningItem(Set_Warning.WarningItem.CPUFan, this.scroll_cpufan1);
                SetWarningItem(Set_Warning.WarningItem.CPUFan2, this.scroll_cpufan2);
                SetWarningItem(Set_Warning.WarningItem.SysFan1, this.scroll_sysfan1);
                SetWarningItem(Set_Warning.WarningItem.SysFan2, this.scroll_sysfan2);
                SetWarningItem(Set_Warning.WarningItem.SysFan3, this.scroll_sysfan3);
                SetWarningItem(Set_Warning.WarningItem.SysFan4, this.scroll_sysfan4);
                SetWarningItem(Set_Warning.WarningItem.SysFan5, this.scroll_sysfan5);
                SetWarningItem(Set_Warning.WarningItem.SysFan6, this.scroll_sysfan6);
                SetWarningItem(Set_Warning.WarningItem.SysFan7, this.scroll_sysfan7);
                SetWarningItem(Set_Warning.WarningItem.SysFan8, this.scroll_sysfan8);
                SetWarningItem(Set_Warning.WarningItem.CPUTemp, this.scroll_cputemp);
                SetWarningItem(Set_Warning.WarningItem.CPUTemp2, this.scroll_cputemp2);
                SetWarningItem(Set_Warning.WarningItem.SYSTemp, this.scroll_systemp);
                SetWarningItem(Set_Warning.WarningItem.NBTemp, this.scroll_nbtemp);
                SetWarningItem(Set_Warning.WarningItem.SYSTemp2, this.scroll_systemp2);
                SetWarningItem(Set_Warning.WarningItem.SYSTemp3, this.scroll_systemp3);
                SetWarningItem(Set_Warning.WarningItem.SYSTemp4, this.scroll_systemp4);
                SetWarningItem(Set_Warning.WarningItem.SYSTemp5, this.scroll_systemp5);
                SetWarningItem(Set_Warning.WarningItem.SYSTemp6, this.scroll_systemp6);
                SetWarningItem(Set_Warning.WarningItem.SYSTemp7, this.scroll_systemp7);
                SetWarningItem(Set_Warning.WarningItem.SYSTemp8, this.scroll_systemp8);
                SetWarningItem(Set_Warning.WarningItem.SYSTemp9, this.scroll_systemp9);
                SetWarningItem(Set_Warning.WarningItem.SYSTemp10, this.scroll_systemp10);

                // File.Create truncates the existing file, so the new file holds only the entries
                // written below, and a disabled row simply has no line. This is outside any try,
                // so an IO error here propagates out of the click handler.
                FileStream aFile = File.Create(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\Warning.wr");
                // Same encoding as the loader, so keys and values read back unchanged on the same
                // machine.
                StreamWriter sw = new StreamWriter(aFile, System.Text.Encoding.Default);
                // A value is written only when it lies strictly between -1 and 5. For example, 0
                // and 4.5 are written, while -1 and 5 are left out, and on the next load those
                // slots then stay at -1.
                if ((this.WarningValue[(int)WarningItem._3V * 2] > -1) && (this.WarningValue[(int)WarningItem._3V * 2] < 5))
                {
                    // Each entry is a '#' line followed by "key = value". The extra "\r\n" after
                    // WriteLine's own newline leaves a blank line between entries.
                    sw.WriteLine(string.Format("# {0:s}", "3.3V Low Quiet Key"));
                    // Convert.ToString uses the current culture, so the decimal separator written
                    // here has to match the one the loader parses with.
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.L_3V)) + Convert.ToString(this.WarningValue[(int)WarningItem._3V * 2]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem._3V * 2 + 1] > -1) && (this.WarningValue[(int)WarningItem._3V * 2 + 1] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "3.3V High Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.H_3V)) + Convert.ToString(this.WarningValue[(int)WarningItem._3V * 2 + 1]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem._5V * 2] > -1) && (this.WarningValue[(int)WarningItem._5V * 2] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "5.0V Low Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.L_5V)) + Convert.ToString(this.WarningValue[(int)WarningItem._5V * 2]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem._5V * 2 + 1] > -1) && (this.WarningValue[(int)WarningItem._5V * 2 + 1] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "5.0V High Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.H_5V)) + Convert.ToString(this.WarningValue[(int)WarningItem._5V * 2 + 1]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem._12V * 2] > -1) && (this.WarningValue[(int)WarningItem._12V * 2] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "12.0V Low Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.L_12V)) + Convert.ToString(this.WarningValue[(int)WarningItem._12V * 2]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem._12V * 2 + 1] > -1) && (this.WarningValue[(int)WarningItem._12V * 2 + 1] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "12.0V High Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.H_12V)) + Convert.ToString(this.WarningValue[(int)WarningItem._12V * 2 + 1]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.Vcore * 2] > -1) && (this.WarningValue[(int)WarningItem.Vcore * 2] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "Vcore Low Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.L_VCore)) + Convert.ToString(this.WarningValue[(int)WarningItem.Vcore * 2]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.Vcore * 2 + 1] > -1) && (this.WarningValue[(int)WarningItem.Vcore * 2 + 1] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "Vcore High Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.H_VCore)) + Convert.ToString(this.WarningValue[(int)WarningItem.Vcore * 2 + 1]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.CPUFan * 2] > -1) && (this.WarningValue[(int)WarningItem.CPUFan * 2] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", WarningyAttribute.GetEnumDescription(WarningTextItem.CPU_Fan) + " Low Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.CPU_Fan)) + Convert.ToString(this.WarningValue[(int)WarningItem.CPUFan * 2]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.CPUFan2 * 2] > -1) && (this.WarningValue[(int)WarningItem.CPUFan2 * 2] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", WarningyAttribute.GetEnumDescription(WarningTextItem.CPU_Fan2) + " Low Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.CPU_Fan2)) + Convert.ToString(this.WarningValue[(int)WarningItem.CPUFan2 * 2]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.SysFan1 * 2] > -1) && (this.WarningValue[(int)WarningItem.SysFan1 * 2] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "SYS Low Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.Sys1)) + Convert.ToString(this.WarningValue[(int)WarningItem.SysFan1 * 2]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.SysFan2 * 2] > -1) && (this.WarningValue[(int)WarningItem.SysFan2 * 2] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "SYS 2 Low Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.Sys2)) + Convert.ToString(this.WarningValue[(int)WarningItem.SysFan2 * 2]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.SysFan3 * 2] > -1) && (this.WarningValue[(int)WarningItem.SysFan3 * 2] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "SYS 3 Low Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.Sys3)) + Convert.ToString(this.WarningValue[(int)WarningItem.SysFan3 * 2]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.SysFan4 * 2] > -1) && (this.WarningValue[(int)WarningItem.SysFan4 * 2] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "SYS 4 Low Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.Sys4)) + Convert.ToString(this.WarningValue[(int)WarningItem.SysFan4 * 2]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.SysFan5 * 2] > -1) && (this.WarningValue[(int)WarningItem.SysFan5 * 2] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "SYS 5 Low Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.Sys5)) + Convert.ToString(this.WarningValue[(int)WarningItem.SysFan5 * 2]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.SysFan6 * 2] > -1) && (this.WarningValue[(int)WarningItem.SysFan6 * 2] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "SYS 6 Low Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.Sys6)) + Convert.ToString(this.WarningValue[(int)WarningItem.SysFan6 * 2]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.SysFan7 * 2] > -1) && (this.WarningValue[(int)WarningItem.SysFan7 * 2] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "SYS 7 Low Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.Sys7)) + Convert.ToString(this.WarningValue[(int)WarningItem.SysFan7 * 2]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.SysFan8 * 2] > -1) && (this.WarningValue[(int)WarningItem.SysFan8 * 2] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "SYS 8 Low Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.Sys8)) + Convert.ToString(this.WarningValue[(int)WarningItem.SysFan8 * 2]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.WFlow * 2] > -1) && (this.WarningValue[(int)WarningItem.WFlow * 2] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "WS Flow Low Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.WFlow)) + Convert.ToString(this.WarningValue[(int)WarningItem.WFlow * 2]) + "\r\n");
                }
                // For temperature rows the first slot of the pair is written under the Celsius key
                // and the second under the Fahrenheit key.
                if ((this.WarningValue[(int)WarningItem.CPUTemp * 2] > -1) && (this.WarningValue[(int)WarningItem.CPUTemp * 2] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "CPU Temp C High Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.CPU_Temp_C)) + Convert.ToString(this.WarningValue[(int)WarningItem.CPUTemp * 2]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.CPUTemp * 2 + 1] > -1) && (this.WarningValue[(int)WarningItem.CPUTemp * 2 + 1] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "CPU Temp F High Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.CPU_Temp_F)) + Convert.ToString(this.WarningValue[(int)WarningItem.CPUTemp * 2 + 1]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.CPUTemp2 * 2] > -1) && (this.WarningValue[(int)WarningItem.CPUTemp2 * 2] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "CPU 2 Temp C High Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.CPU2_Temp_C)) + Convert.ToString(this.WarningValue[(int)WarningItem.CPUTemp2 * 2]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.CPUTemp2 * 2 + 1] > -1) && (this.WarningValue[(int)WarningItem.CPUTemp2 * 2 + 1] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "CPU 2 Temp F High Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.CPU2_Temp_F)) + Convert.ToString(this.WarningValue[(int)WarningItem.CPUTemp2 * 2 + 1]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.SYSTemp * 2] > -1) && (this.WarningValue[(int)WarningItem.SYSTemp * 2] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "SYS Temp C High Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS_Temp_C)) + Convert.ToString(this.WarningValue[(int)WarningItem.SYSTemp * 2]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.SYSTemp * 2 + 1] > -1) && (this.WarningValue[(int)WarningItem.SYSTemp * 2 + 1] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "SYS Temp F High Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS_Temp_F)) + Convert.ToString(this.WarningValue[(int)WarningItem.SYSTemp * 2 + 1]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.NBTemp * 2] > -1) && (this.WarningValue[(int)WarningItem.NBTemp * 2] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "NB Temp Temp C High Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.NB_Temp_C)) + Convert.ToString(this.WarningValue[(int)WarningItem.NBTemp * 2]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.NBTemp * 2 + 1] > -1) && (this.WarningValue[(int)WarningItem.NBTemp * 2 + 1] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "NB Temp F High Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.NB_Temp_F)) + Convert.ToString(this.WarningValue[(int)WarningItem.NBTemp * 2 + 1]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.SYSTemp2 * 2] > -1) && (this.WarningValue[(int)WarningItem.SYSTemp2 * 2] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "SYS 2 Temp C High Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS2_Temp_C)) + Convert.ToString(this.WarningValue[(int)WarningItem.SYSTemp2 * 2]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.SYSTemp2 * 2 + 1] > -1) && (this.WarningValue[(int)WarningItem.SYSTemp2 * 2 + 1] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "SYS 2 Temp F High Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS2_Temp_F)) + Convert.ToString(this.WarningValue[(int)WarningItem.SYSTemp2 * 2 + 1]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.SYSTemp3 * 2] > -1) && (this.WarningValue[(int)WarningItem.SYSTemp3 * 2] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "SYS 3 Temp C High Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS3_Temp_C)) + Convert.ToString(this.WarningValue[(int)WarningItem.SYSTemp3 * 2]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.SYSTemp3 * 2 + 1] > -1) && (this.WarningValue[(int)WarningItem.SYSTemp3 * 2 + 1] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "SYS 3 Temp F High Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS3_Temp_F)) + Convert.ToString(this.WarningValue[(int)WarningItem.SYSTemp3 * 2 + 1]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.SYSTemp4 * 2] > -1) && (this.WarningValue[(int)WarningItem.SYSTemp4 * 2] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "SYS 4 Temp C High Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS4_Temp_C)) + Convert.ToString(this.WarningValue[(int)WarningItem.SYSTemp4 * 2]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.SYSTemp4 * 2 + 1] > -1) && (this.WarningValue[(int)WarningItem.SYSTemp4 * 2 + 1] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "SYS 4 Temp F High Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS4_Temp_F)) + Convert.ToString(this.WarningValue[(int)WarningItem.SYSTemp4 * 2 + 1]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.SYSTemp5 * 2] > -1) && (this.WarningValue[(int)WarningItem.SYSTemp5 * 2] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "SYS 5 Temp C High Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS5_Temp_C)) + Convert.ToString(this.WarningValue[(int)WarningItem.SYSTemp5 * 2]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.SYSTemp5 * 2 + 1] > -1) && (this.WarningValue[(int)WarningItem.SYSTemp5 * 2 + 1] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "SYS 5 Temp F High Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS5_Temp_F)) + Convert.ToString(this.WarningValue[(int)WarningItem.SYSTemp5 * 2 + 1]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.SYSTemp6 * 2] > -1) && (this.WarningValue[(int)WarningItem.SYSTemp6 * 2] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "SYS 6 Temp C High Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS6_Temp_C)) + Convert.ToString(this.WarningValue[(int)WarningItem.SYSTemp6 * 2]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.SYSTemp6 * 2 + 1] > -1) && (this.WarningValue[(int)WarningItem.SYSTemp6 * 2 + 1] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "SYS 6 Temp F High Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS6_Temp_F)) + Convert.ToString(this.WarningValue[(int)WarningItem.SYSTemp6 * 2 + 1]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.SYSTemp7 * 2] > -1) && (this.WarningValue[(int)WarningItem.SYSTemp7 * 2] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "SYS 7 Temp C High Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS7_Temp_C)) + Convert.ToString(this.WarningValue[(int)WarningItem.SYSTemp7 * 2]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.SYSTemp7 * 2 + 1] > -1) && (this.WarningValue[(int)WarningItem.SYSTemp7 * 2 + 1] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "SYS 7 Temp F High Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS7_Temp_F)) + Convert.ToString(this.WarningValue[(int)WarningItem.SYSTemp7 * 2 + 1]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.SYSTemp8 * 2] > -1) && (this.WarningValue[(int)WarningItem.SYSTemp8 * 2] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "SYS 8 Temp C High Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS8_Temp_C)) + Convert.ToString(this.WarningValue[(int)WarningItem.SYSTemp8 * 2]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.SYSTemp8 * 2 + 1] > -1) && (this.WarningValue[(int)WarningItem.SYSTemp8 * 2 + 1] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "SYS 8 Temp F High Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS8_Temp_F)) + Convert.ToString(this.WarningValue[(int)WarningItem.SYSTemp8 * 2 + 1]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.SYSTemp9 * 2] > -1) && (this.WarningValue[(int)WarningItem.SYSTemp9 * 2] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "SYS 9 Temp C High Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS9_Temp_C)) + Convert.ToString(this.WarningValue[(int)WarningItem.SYSTemp9 * 2]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.SYSTemp9 * 2 + 1] > -1) && (this.WarningValue[(int)WarningItem.SYSTemp9 * 2 + 1] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "SYS 9 Temp F High Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS9_Temp_F)) + Convert.ToString(this.WarningValue[(int)WarningItem.SYSTemp9 * 2 + 1]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.SYSTemp10 * 2] > -1) && (this.WarningValue[(int)WarningItem.SYSTemp10 * 2] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "SYS 10 Temp C High Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS10_Temp_C)) + Convert.ToString(this.WarningValue[(int)WarningItem.SYSTemp10 * 2]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.SYSTemp10 * 2 + 1] > -1) && (this.WarningValue[(int)WarningItem.SYSTemp10 * 2 + 1] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "SYS 10 Temp F High Quiet Key"));
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS10_Temp_F)) + Convert.ToString(this.WarningValue[(int)WarningItem.SYSTemp10 * 2 + 1]) + "\r\n");
                }
                if ((this.WarningValue[(int)WarningItem.PlaySound * 2] > -1) && (this.WarningValue[(int)WarningItem.WFlow * 2] < 5))
                {
                    sw.WriteLine(string.Format("# {0:s}", "Play Sound Key"));
                    // Written as an integer, so the line holds 0 or 1 and never a decimal.
                    sw.WriteLine(string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.Play_Sound)) + Convert.ToString((int)this.WarningValue[(int)WarningItem.PlaySound * 2]) + "\r\n");
                }
                // StreamWriter.Close flushes the text and also closes aFile, so the second Close
                // has no further effect.
                sw.Close();
                aFile.Close();

                // Reached only after the file was written and closed; an exception above leaves
                // Apply enabled.
                Btn_Apply.SetDisable(true);
            }
            if (aBtn.Name == Btn_Save.Name)
            {
                // Save copies the file as it is on disk, so edits not yet applied are not in the
                // copy.
                string strCurrent=MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\Warning.wr";
                FileInfo aFile = new FileInfo(strCurrent);
                // The copy is named Warning_ plus a yyyyMMdd_HHmmss stamp and .wr, in the same
                // folder. Overwrite is true, so two saves within the same second replace each
                // other.
                string strTimestamp = string.Format("{0:yyyyMMdd_HHmmss}.wr", DateTime.Now);                
                // With no current file, Save does nothing and reports nothing.
                if (aFile.Exists)
                {
                    File.Copy(strCurrent, MOTHERBOARD_VARIABLE.strWindir + string.Format(@"PELRAVEL\Command Center\Warning_{0:s}", strTimestamp), true);                
                }
            }
        }
        #endregion

        #region - Event - MainWindow_SourceInitialized -
        /// <summary>
        /// Runs once the window handle exists; before SourceInitialized the handle is zero.
        /// WS_EX_APPWINDOW gives the window its own taskbar button.
        /// </summary>
        private void MainWindow_SourceInitialized(object sender, EventArgs e)
        {
            IntPtr handle = new System.Windows.Interop.WindowInteropHelper(this).Handle;
            // The extended style fits in 32 bits, so narrowing the returned IntPtr to int keeps
            // every flag.
            int exStyle = (int)GetWindowLong(handle, (int)GetWindowLongFields.GWL_EXSTYLE);
            exStyle |= (int)ExtendedWindowStyles.WS_EX_APPWINDOW;
            SetWindowLong(handle, (int)GetWindowLongFields.GWL_EXSTYLE, (IntPtr)exStyle);
        }
        #endregion
    }
}
