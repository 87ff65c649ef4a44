/*
 * Loads warning thresholds from a fixed text file into MainWindow's shared WarningValue array:
 * slots 0 to 17 hold limits and slot 18 holds a sound flag. Each line of the file is checked
 * against the description text of each MainWarningItem. On a match, the "Description = " prefix is
 * stripped and the rest is parsed as a double. Voltage keys are always checked. Fan and
 * temperature keys are only checked when mb.SystemInfor with a given code returns a non-empty
 * string. Any slot whose key is absent, guarded off or not reached keeps the value it held before
 * the call; a missing file changes nothing.
 */
using System;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.ServiceProcess;
using CommandCenter.MB;
using System.Windows.Controls.Primitives;
using Microsoft.Win32;
using System.Windows.Media.Effects;
using System.IO;

namespace CommandCenter
{
    public partial class MainWindow
    {
        public void ReadWarningValue()
        {
            // The empty catch swallows every exception, whether from file I/O, parsing or
            // indexing. A failure part-way through leaves slots already parsed in place and later
            // slots unchanged, and the caller gets no signal that reading stopped early.
            try
            {
                //讀取Ini的預警值 如沒有被設定值為-1
                if (System.IO.File.Exists("C:\\PELRAVEL\\Command Center\\Warning.wr"))
                {
                    // ReadAllLines replaces this 32-element array with its own, so LineStr.Length
                    // is the file's line count, not 32.
                    string[] LineStr = new string[32];
                    LineStr = System.IO.File.ReadAllLines("C:\\PELRAVEL\\Command Center\\Warning.wr");
                    // head and Value are scratch strings that every branch below reuses; they
                    // carry nothing between lines.
                    string head = "";
                    string Value = "";
                    // If the file has fewer than 32 lines and none is empty, reading LineStr[i]
                    // past the last line throws IndexOutOfRangeException. The catch absorbs it, so
                    // the scan ends with whatever slots were set so far.
                    int i = 0;
                    // Lines are scanned in file order until the first empty line or the 32nd line. Any
                    // lines after that are never read.
                    while (LineStr[i] != "")
                    {
                        // IndexOf is a substring test, so the key text may appear anywhere in the
                        // line. A line containing more than one description reaches more than one
                        // block.
                        if (LineStr[i].IndexOf(MainItemAttribute.GetEnumDescription(MainWarningItem.L_3V)) > -1)
                        {
                            head = string.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainWarningItem.L_3V));
                            // Replace removes every occurrence of head, and Trim strips the
                            // surrounding whitespace; for example, "  Key = 3.1 " becomes "3.1".
                            Value = LineStr[i].Replace(head, "").Trim();
                            if (Convert.ToDouble(Value).CompareTo(-1) > 0) WarningValue[0] = Convert.ToDouble(Value);
                            else WarningValue[0] = -1;
                        }
                        // Same parse rule as above, stored in slot 1. Slots 0 to 7 take the low
                        // and high pairs for 3V, 5V, 12V and VCore in that order.
                        if (LineStr[i].IndexOf(MainItemAttribute.GetEnumDescription(MainWarningItem.H_3V)) > -1)
                        {
                            head = string.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainWarningItem.H_3V));
                            Value = LineStr[i].Replace(head, "").Trim();
                            if (Convert.ToDouble(Value).CompareTo(-1) > 0) WarningValue[1] = Convert.ToDouble(Value);
                            else WarningValue[1] = -1;
                        }
                        if (LineStr[i].IndexOf(MainItemAttribute.GetEnumDescription(MainWarningItem.L_5V)) > -1)
                        {
                            head = string.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainWarningItem.L_5V));
                            Value = LineStr[i].Replace(head, "").Trim();
                            if (Convert.ToDouble(Value).CompareTo(-1) > 0) WarningValue[2] = Convert.ToDouble(Value);
                            else WarningValue[2] = -1;
                        }
                        if (LineStr[i].IndexOf(MainItemAttribute.GetEnumDescription(MainWarningItem.H_5V)) > -1)
                        {
                            head = string.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainWarningItem.H_5V));
                            Value = LineStr[i].Replace(head, "").Trim();
                            if (Convert.ToDouble(Value).CompareTo(-1) > 0) WarningValue[3] = Convert.ToDouble(Value);
                            else WarningValue[3] = -1;
                        }
                        if (LineStr[i].IndexOf(MainItemAttribute.GetEnumDescription(MainWarningItem.L_12V)) > -1)
                        {
                            head = string.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainWarningItem.L_12V));
                            Value = LineStr[i].Replace(head, "").Trim();
                            if (Convert.ToDouble(Value).CompareTo(-1) > 0) WarningValue[4] = Convert.ToDouble(Value);
                            else WarningValue[4] = -1;
                        }
                        if (LineStr[i].IndexOf(MainItemAttribute.GetEnumDescription(MainWarningItem.H_12V)) > -1)
                        {
                            head = string.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainWarningItem.H_12V));
                            Value = LineStr[i].Replace(head, "").Trim();
                            if (Convert.ToDouble(Value).CompareTo(-1) > 0) WarningValue[5] = Convert.ToDouble(Value);
                            else WarningValue[5] = -1;
                        }
                        // VCore low and high go to slots 6 and 7, the last of the unguarded
                        // voltage entries.
                        if (LineStr[i].IndexOf(MainItemAttribute.GetEnumDescription(MainWarningItem.L_VCore)) > -1)
                        {
                            head = string.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainWarningItem.L_VCore));
                            Value = LineStr[i].Replace(head, "").Trim();
                            if (Convert.ToDouble(Value).CompareTo(-1) > 0) WarningValue[6] = Convert.ToDouble(Value);
                            else WarningValue[6] = -1;
                        }
                        if (LineStr[i].IndexOf(MainItemAttribute.GetEnumDescription(MainWarningItem.H_VCore)) > -1)
                        {
                            head = string.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainWarningItem.H_VCore));
                            Value = LineStr[i].Replace(head, "").Trim();
                            if (Convert.ToDouble(Value).CompareTo(-1) > 0) WarningValue[7] = Convert.ToDouble(Value);
                            else WarningValue[7] = -1;
                        }
                        // The CPU fan key is only examined when mb.SystemInfor(53, 0) returns a
                        // non-empty string. Otherwise slot 8 keeps its prior value even if the
                        // file holds an entry for it. This guard call is made again for every line
                        // scanned.
                        if (mb.SystemInfor(53, 0) != "")
                        {
                            if (LineStr[i].IndexOf(MainItemAttribute.GetEnumDescription(MainWarningItem.CPU_Fan)) > -1)
                            {
                                head = string.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainWarningItem.CPU_Fan));
                                Value = LineStr[i].Replace(head, "").Trim();
                                if (Convert.ToDouble(Value).CompareTo(-1) > 0) WarningValue[8] = Convert.ToDouble(Value);
                                else WarningValue[8] = -1;
                            }
                        }
                        // Sys1 through Sys5 map to slots 9 to 13, each behind its own SystemInfor
                        // code from 55 to 59, with the same parse rule.
                        if (mb.SystemInfor(55, 0) != "")
                        {
                            if (LineStr[i].IndexOf(MainItemAttribute.GetEnumDescription(MainWarningItem.Sys1)) > -1)
                            {
                                head = string.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainWarningItem.Sys1));
                                Value = LineStr[i].Replace(head, "").Trim();
                                if (Convert.ToDouble(Value).CompareTo(-1) > 0) WarningValue[9] = Convert.ToDouble(Value);
                                else WarningValue[9] = -1;
                            }
                        }
                        if (mb.SystemInfor(56, 0) != "")
                        {
                            if (LineStr[i].IndexOf(MainItemAttribute.GetEnumDescription(MainWarningItem.Sys2)) > -1)
                            {
                                head = string.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainWarningItem.Sys2));
                                Value = LineStr[i].Replace(head, "").Trim();
                                if (Convert.ToDouble(Value).CompareTo(-1) > 0) WarningValue[10] = Convert.ToDouble(Value);
                                else WarningValue[10] = -1;
                            }
                        }
                        if (mb.SystemInfor(57, 0) != "")
                        {
                            if (LineStr[i].IndexOf(MainItemAttribute.GetEnumDescription(MainWarningItem.Sys3)) > -1)
                            {
                                head = string.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainWarningItem.Sys3));
                                Value = LineStr[i].Replace(head, "").Trim();
                                if (Convert.ToDouble(Value).CompareTo(-1) > 0) WarningValue[11] = Convert.ToDouble(Value);
                                else WarningValue[11] = -1;
                            }
                        }
                        if (mb.SystemInfor(58, 0) != "")
                        {
                            if (LineStr[i].IndexOf(MainItemAttribute.GetEnumDescription(MainWarningItem.Sys4)) > -1)
                            {
                                head = string.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainWarningItem.Sys4));
                                Value = LineStr[i].Replace(head, "").Trim();
                                if (Convert.ToDouble(Value).CompareTo(-1) > 0) WarningValue[12] = Convert.ToDouble(Value);
                                else WarningValue[12] = -1;
                            }
                        }
                        if (mb.SystemInfor(59, 0) != "")
                        {
                            if (LineStr[i].IndexOf(MainItemAttribute.GetEnumDescription(MainWarningItem.Sys5)) > -1)
                            {
                                head = string.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainWarningItem.Sys5));
                                Value = LineStr[i].Replace(head, "").Trim();
                                if (Convert.ToDouble(Value).CompareTo(-1) > 0) WarningValue[13] = Convert.ToDouble(Value);
                                else WarningValue[13] = -1;
                            }
                        }
                        // A single guard, code 121, covers both the Celsius and Fahrenheit CPU
                        // keys, slots 14 and 15. Both keys are tested against the same line.
                        if (mb.SystemInfor(121, 0) != "")
                        {
                            if (LineStr[i].IndexOf(MainItemAttribute.GetEnumDescription(MainWarningItem.CPU_Temp_C)) > -1)
                            {
                                head = string.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainWarningItem.CPU_Temp_C));
                                Value = LineStr[i].Replace(head, "").Trim();
                                if (Convert.ToDouble(Value).CompareTo(-1) > 0) WarningValue[14] = Convert.ToDouble(Value);
                                else WarningValue[14] = -1;
                            }
                            // The Fahrenheit value is parsed separately from the Celsius one;
                            // neither is derived from the other here.
                            if (LineStr[i].IndexOf(MainItemAttribute.GetEnumDescription(MainWarningItem.CPU_Temp_F)) > -1)
                            {
                                head = string.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainWarningItem.CPU_Temp_F));
                                Value = LineStr[i].Replace(head, "").Trim();
                                if (Convert.ToDouble(Value).CompareTo(-1) > 0) WarningValue[15] = Convert.ToDouble(Value);
                                else WarningValue[15] = -1;
                            }
                        }
                        // Code 122 guards the Celsius and Fahrenheit system temperature keys,
                        // slots 16 and 17, in the same way as the CPU pair.
                        if (mb.SystemInfor(122, 0) != "")
                        {
                            if (LineStr[i].IndexOf(MainItemAttribute.GetEnumDescription(MainWarningItem.SYS_Temp_C)) > -1)
                            {
                                head = string.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainWarningItem.SYS_Temp_C));
                                Value = LineStr[i].Replace(head, "").Trim();
                                if (Convert.ToDouble(Value).CompareTo(-1) > 0) WarningValue[16] = Convert.ToDouble(Value);
                                else WarningValue[16] = -1;
                            }
                            if (LineStr[i].IndexOf(MainItemAttribute.GetEnumDescription(MainWarningItem.SYS_Temp_F)) > -1)
                            {
                                head = string.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainWarningItem.SYS_Temp_F));
                                Value = LineStr[i].Replace(head, "").Trim();
                                if (Convert.ToDouble(Value).CompareTo(-1) > 0) WarningValue[17] = Convert.ToDouble(Value);
                                else WarningValue[17] = -1;
                            }
                        }
                        // The sound flag has no guard, so it is read whatever the SystemInfor
                        // calls return.
                        if (LineStr[i].IndexOf(MainItemAttribute.GetEnumDescription(MainWarningItem.Play_Sound)) > -1)
                        {
                            head = string.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainWarningItem.Play_Sound));
                            Value = LineStr[i].Replace(head, "").Trim();
                            // Only a value numerically equal to 1 sets the flag: "1" or "1.0" give
                            // 1, while "0", "2" or "0.5" give 0. A non-numeric value throws
                            // instead and ends the scan.
                            if (Convert.ToDouble(Value).CompareTo(1) == 0) WarningValue[18] = 1;
                            else WarningValue[18] = 0;
                        }
                        // The scan ends after index 31, the 32nd line.
                        if (i < 31) i++;
                        else break;
                    }
                }
            }
            catch { }
        }
    }
}
