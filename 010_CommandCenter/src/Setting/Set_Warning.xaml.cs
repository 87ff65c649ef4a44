/*
 * Reads a warning-settings text stream line by line and copies each recognised setting into two
 * arrays that the class keeps between calls. bPressStatus holds per-row enable flags and, for
 * temperatures, a flag for which unit was chosen. WarningValue holds the threshold numbers, with
 * -1.0 meaning no limit. A line is recognised by finding the text that
 * WarningyAttribute.GetEnumDescription returns for a WarningTextItem, and its number is the text
 * after "description = ". Once the stream is read and closed, a second pass pushes the arrays into
 * the scroll_ row controls, gating many fan and temperature rows on sMB.SystemInfor returning
 * non-blank text. Nothing here clears the arrays first, so any setting the stream does not mention
 * keeps whatever value the class already held.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace CommandCenter.Setting
{
    public partial class Set_Warning : Window
    {
        private void LoadValue(Stream st)
        {
            // Scratch strings reused by every loop pass. tmp holds the "description = " prefix
            // being stripped, and result holds the leftover number text.
            string line = "";
            string tmp = "";
            string result = "";

            // With this constructor, StreamReader still detects a byte order mark and switches
            // encoding if one is present. Without a mark, the text is decoded with
            // Encoding.Default, which on .NET Framework is the system ANSI code page.
            StreamReader reader = new StreamReader(st, System.Text.Encoding.Default);
            // ReadLine returns null only at end of stream. An empty stream skips the loop
            // completely, and the UI pass below then runs on the array contents left from earlier
            // calls or construction.
            while ((line = reader.ReadLine()) != null)
            {
                // Contains matches the description anywhere in the line, and the first branch in
                // this else-if chain whose description appears wins. A line holding two
                // descriptions is therefore handled only by the earlier branch, so reordering the
                // branches can change which setting a line feeds.
                if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.L_3V)))
                {
                    // A format item such as {0:s} applied to a string argument ignores the format
                    // part, so tmp is just the description text followed by " = ".
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.L_3V));
                    // Replace strips the prefix and Trim strips the surrounding spaces. For a line
                    // "<desc> = 3.1", result becomes "3.1". If the line uses different spacing,
                    // such as "<desc>=3.1", the prefix is not found, result keeps the whole line,
                    // and the conversion below throws.
                    result = line.Replace(tmp, "").Trim();

                    // For numbers, CompareTo(-1.0) > 0 is the same test as value > -1.0. A value
                    // of "0" counts as set and "-1" counts as unset. NaN compares below every
                    // number in CompareTo, so "NaN" also takes the unset branch.
                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        // The 3.3 V style pair uses enable flag 1, with the low limit stored at
                        // WarningValue[0] and the high limit at WarningValue[1].
                        bPressStatus[1] = true;
                        WarningValue[0] = StringToDouble(result);
                    }
                    else
                    {
                        // Only the low line of each voltage pair clears the enable flag. For an
                        // unset low limit, the row starts out disabled until the high line decides
                        // otherwise.
                        bPressStatus[1] = false;
                        WarningValue[0] = -1.0;
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.H_3V)))
                {
                    // The high line shares enable flag 1 with the low line and stores its limit at
                    // WarningValue[1].
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.H_3V));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        // A valid high limit enables the row even when the low limit was -1, so
                        // one set limit is enough. Trace: low "-1" then high "3.5" gives flag 1
                        // true, WarningValue[0] -1.0 and WarningValue[1] 3.5.
                        bPressStatus[1] = true;
                        WarningValue[1] = StringToDouble(result);
                    }
                    else
                    {
                        // The unset branch resets only the value and leaves flag 1 as the low line
                        // set it. With the high line first and the low line "-1" after it, the low
                        // line's clear wins and the row ends disabled.
                        WarningValue[1] = -1.0;
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.L_5V)))
                {
                    // Same low/high pattern as above, using enable flag 2 with WarningValue[2] for
                    // the low limit and WarningValue[3] for the high limit.
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.L_5V));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[2] = true;
                        WarningValue[2] = Convert.ToDouble(result);
                    }
                    else
                    {
                        bPressStatus[2] = false;
                        WarningValue[2] = -1.0;
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.H_5V)))
                {
                    // The high half of flag 2's pair stores its limit at WarningValue[3]. As with
                    // the other high lines, its unset branch leaves the flag untouched.
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.H_5V));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[2] = true;
                        WarningValue[3] = Convert.ToDouble(result);
                    }
                    else
                    {
                        WarningValue[3] = -1.0;
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.L_12V)))
                {
                    // Low/high pattern again, using enable flag 3 with WarningValue[4] and
                    // WarningValue[5].
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.L_12V));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[3] = true;
                        WarningValue[4] = Convert.ToDouble(result);
                    }
                    else
                    {
                        bPressStatus[3] = false;
                        WarningValue[4] = -1.0;
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.H_12V)))
                {
                    // High line for flag 3. It can only turn the row on, never off.
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.H_12V));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[3] = true;
                        WarningValue[5] = Convert.ToDouble(result);
                    }
                    else
                    {
                        WarningValue[5] = -1.0;
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.L_VCore)))
                {
                    // Low/high pattern using enable flag 4 with WarningValue[6] and
                    // WarningValue[7].
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.L_VCore));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[4] = true;
                        WarningValue[6] = Convert.ToDouble(result);
                    }
                    else
                    {
                        bPressStatus[4] = false;
                        WarningValue[6] = -1.0;
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.H_VCore)))
                {
                    // High line for flag 4, storing its limit at WarningValue[7].
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.H_VCore));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[4] = true;
                        WarningValue[7] = Convert.ToDouble(result);
                    }
                    else
                    {
                        WarningValue[7] = -1.0;
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.CPU_Fan)) && !line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.CPU_Fan2)))
                {
                    // Fan rows carry a single threshold instead of a low/high pair. This branch
                    // also refuses lines containing the CPU_Fan2 description. Without that check,
                    // a CPU_Fan2 line that also contains the CPU_Fan text would be caught here and
                    // overwrite flag 5 and WarningValue[8] instead of reaching its own branch.
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.CPU_Fan));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[5] = true;
                        WarningValue[8] = Convert.ToDouble(result);
                    }
                    else
                    {
                        bPressStatus[5] = false;
                        WarningValue[8] = -1.0;
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.CPU_Fan2)))
                {
                    // Second CPU fan uses enable flag 6 with WarningValue[9]. Like every
                    // single-threshold row, it both sets and clears its own flag.
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.CPU_Fan2));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[6] = true;
                        WarningValue[9] = Convert.ToDouble(result);
                    }
                    else
                    {
                        bPressStatus[6] = false;
                        WarningValue[9] = -1.0;
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.Sys1)))
                {
                    // The eight system fan settings Sys1 to Sys8 map in step: Sys(n) uses enable
                    // flag 6+n and WarningValue[9+n]. For example, Sys1 uses flag 7 with value 10,
                    // and Sys8 uses flag 14 with value 17.
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.Sys1));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[7] = true;
                        WarningValue[10] = Convert.ToDouble(result);
                    }
                    else
                    {
                        bPressStatus[7] = false;
                        WarningValue[10] = -1.0;
                    }

                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.Sys2)))
                {
                    // Sys2 uses flag 8 with WarningValue[11], following the Sys(n) mapping.
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.Sys2));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[8] = true;
                        WarningValue[11] = Convert.ToDouble(result);
                    }
                    else
                    {
                        bPressStatus[8] = false;
                        WarningValue[11] = -1.0;
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.Sys3)))
                {
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.Sys3));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[9] = true;
                        WarningValue[12] = Convert.ToDouble(result);
                    }
                    else
                    {
                        bPressStatus[9] = false;
                        WarningValue[12] = -1.0;
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.Sys4)))
                {
                    // Sys4 uses flag 10 with WarningValue[13].
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.Sys4));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[10] = true;
                        WarningValue[13] = Convert.ToDouble(result);
                    }
                    else
                    {
                        bPressStatus[10] = false;
                        WarningValue[13] = -1.0;
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.Sys5)))
                {
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.Sys5));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[11] = true;
                        WarningValue[14] = Convert.ToDouble(result);
                    }
                    else
                    {
                        bPressStatus[11] = false;
                        WarningValue[14] = -1.0;
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.Sys6)))
                {
                    // Sys6 uses flag 12 with WarningValue[15].
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.Sys6));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[12] = true;
                        WarningValue[15] = Convert.ToDouble(result);
                    }
                    else
                    {
                        bPressStatus[12] = false;
                        WarningValue[15] = -1.0;
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.Sys7)))
                {
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.Sys7));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[13] = true;
                        WarningValue[16] = Convert.ToDouble(result);
                    }
                    else
                    {
                        bPressStatus[13] = false;
                        WarningValue[16] = -1.0;
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.Sys8)))
                {
                    // Sys8 uses flag 14 with WarningValue[17], which closes the fan group.
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.Sys8));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[14] = true;
                        WarningValue[17] = Convert.ToDouble(result);
                    }
                    else
                    {
                        bPressStatus[14] = false;
                        WarningValue[17] = -1.0;
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.WFlow)))
                {
                    // WFlow uses enable flag 15 with WarningValue[18], following the same
                    // single-threshold set/clear pattern as the fans.
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.WFlow));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[15] = true;
                        WarningValue[18] = Convert.ToDouble(result);
                    }
                    else
                    {
                        bPressStatus[15] = false;
                        WarningValue[18] = -1.0;
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.CPU_Temp_C)))
                {
                    // Each temperature has a Celsius line and a Fahrenheit line that share one
                    // enable flag, plus a unit flag that is true for Celsius. For the n-th
                    // temperature, counting from 0 for CPU up to 12 for SYS10, the enable flag is
                    // 16+n, the unit flag is 29+n, the Celsius value sits at 19+2n and the
                    // Fahrenheit value at 20+2n. CPU gets flags 16/29 with values 19/20, and SYS10
                    // gets 28/41 with 43/44.
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.CPU_Temp_C));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[16] = true;
                        // The Celsius line marks the unit flag true in both of its branches, so a
                        // temperature ends up in Celsius unless a later valid Fahrenheit line
                        // switches it.
                        bPressStatus[29] = true; 
                        WarningValue[19] = Convert.ToDouble(result);
                    }
                    else
                    {
                        bPressStatus[16] = false;
                        bPressStatus[29] = true; 
                        WarningValue[19] = -1.0;
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.CPU_Temp_F)))
                {
                    // CPU Fahrenheit line. A valid value turns the row on, flips the unit flag to
                    // Fahrenheit and stores the limit at WarningValue[20].
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.CPU_Temp_F));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[16] = true;
                        bPressStatus[29] = false;
                        WarningValue[20] = Convert.ToDouble(result);
                    }
                    else
                    {
                        // An unset Fahrenheit value only resets things when the row is still
                        // disabled, so a valid Celsius limit read earlier survives. Trace: "C =
                        // 70" then "F = -1" leaves flag 16 true, flag 29 true and WarningValue[19]
                        // 70. Trace: "C = -1" then "F = 158" leaves flag 16 true, flag 29 false
                        // and WarningValue[20] 158. This depends on the Celsius line coming first
                        // in the stream.
                        if ( ! bPressStatus[16] )
                        {
                            // Inside this branch flag 16 is already false, so the row keeps its
                            // unset state, falls back to Celsius and has its Celsius value marked
                            // unset.
                            bPressStatus[16] = false;
                            bPressStatus[29] = true;
                            WarningValue[19] = -1.0;
                        }
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.CPU2_Temp_C)))
                {
                    // CPU2 temperature uses enable flag 17, unit flag 30 and values 21 for Celsius
                    // and 22 for Fahrenheit.
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.CPU2_Temp_C));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[17] = true;
                        bPressStatus[30] = true;
                        WarningValue[21] = Convert.ToDouble(result);
                    }
                    else
                    {
                        bPressStatus[17] = false;
                        bPressStatus[30] = true;
                        WarningValue[21] = -1.0;
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.CPU2_Temp_F)))
                {
                    // CPU2 Fahrenheit line follows the same rule: a valid value selects
                    // Fahrenheit, and an unset one only resets a row that is still disabled.
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.CPU2_Temp_F));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[17] = true;
                        bPressStatus[30] = false;
                        WarningValue[22] = Convert.ToDouble(result);
                    }
                    else
                    {
                        if (!bPressStatus[17])
                        {
                            bPressStatus[17] = false;
                            bPressStatus[30] = true;
                            WarningValue[21] = -1.0;
                        }
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS_Temp_C)))
                {
                    // SYS temperature uses enable flag 18, unit flag 31 and values 23 and 24.
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS_Temp_C));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[18] = true;
                        bPressStatus[31] = true;
                        WarningValue[23] = Convert.ToDouble(result);
                    }
                    else
                    {
                        bPressStatus[18] = false;
                        bPressStatus[31] = true;
                        WarningValue[23] = -1.0;
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS_Temp_F)))
                {
                    // SYS Fahrenheit line. In its unset case it touches WarningValue[23], not
                    // [24], because the reset targets the Celsius default.
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS_Temp_F));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[18] = true;
                        bPressStatus[31] = false;
                        WarningValue[24] = Convert.ToDouble(result);
                    }
                    else
                    {
                        if (!bPressStatus[18])
                        {
                            bPressStatus[18] = false;
                            bPressStatus[31] = true;
                            WarningValue[23] = -1.0;
                        }
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.NB_Temp_C)))
                {
                    // NB temperature uses enable flag 19, unit flag 32 and values 25 and 26.
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.NB_Temp_C));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[19] = true;
                        bPressStatus[32] = true;
                        WarningValue[25] = Convert.ToDouble(result);
                    }
                    else
                    {
                        bPressStatus[19] = false;
                        bPressStatus[32] = true;
                        WarningValue[25] = -1.0;
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.NB_Temp_F)))
                {
                    // NB Fahrenheit line, following the same keep-Celsius-if-enabled rule.
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.NB_Temp_F));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[19] = true;
                        bPressStatus[32] = false;
                        WarningValue[26] = Convert.ToDouble(result);
                    }
                    else
                    {
                        if (!bPressStatus[19])
                        {
                            bPressStatus[19] = false;
                            bPressStatus[32] = true;
                            WarningValue[25] = -1.0;
                        }
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS2_Temp_C)))
                {
                    // SYS2 temperature uses enable flag 20, unit flag 33 and values 27 and 28.
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS2_Temp_C));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[20] = true;
                        bPressStatus[33] = true;
                        WarningValue[27] = Convert.ToDouble(result);
                    }
                    else
                    {
                        bPressStatus[20] = false;
                        bPressStatus[33] = true;
                        WarningValue[27] = -1.0;
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS2_Temp_F)))
                {
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS2_Temp_F));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[20] = true;
                        bPressStatus[33] = false;
                        WarningValue[28] = Convert.ToDouble(result);
                    }
                    else
                    {
                        if (!bPressStatus[20])
                        {
                            bPressStatus[20] = false;
                            bPressStatus[33] = true;
                            WarningValue[27] = -1.0;
                        }
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS3_Temp_C)))
                {
                    // SYS3 temperature uses enable flag 21, unit flag 34 and values 29 and 30.
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS3_Temp_C));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[21] = true;
                        bPressStatus[34] = true;
                        WarningValue[29] = Convert.ToDouble(result);
                    }
                    else
                    {
                        bPressStatus[21] = false;
                        bPressStatus[34] = true;
                        WarningValue[29] = -1.0;
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS3_Temp_F)))
                {
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS3_Temp_F));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[21] = true;
                        bPressStatus[34] = false;
                        WarningValue[30] = Convert.ToDouble(result);
                    }
                    else
                    {
                        if (!bPressStatus[21])
                        {
                            bPressStatus[21] = false;
                            bPressStatus[34] = true;
                            WarningValue[29] = -1.0;
                        }
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS4_Temp_C)))
                {
                    // SYS4 temperature uses enable flag 22, unit flag 35 and values 31 and 32.
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS4_Temp_C));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[22] = true;
                        bPressStatus[35] = true;
                        WarningValue[31] = Convert.ToDouble(result);
                    }
                    else
                    {
                        bPressStatus[22] = false;
                        bPressStatus[35] = true;
                        WarningValue[31] = -1.0;
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS4_Temp_F)))
                {
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS4_Temp_F));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[22] = true;
                        bPressStatus[35] = false;
                        WarningValue[32] = Convert.ToDouble(result);
                    }
                    else
                    {
                        if (!bPressStatus[22])
                        {
                            bPressStatus[22] = false;
                            bPressStatus[35] = true;
                            WarningValue[31] = -1.0;
                        }
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS5_Temp_C)))
                {
                    // SYS5 temperature uses enable flag 23, unit flag 36 and values 33 and 34.
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS5_Temp_C));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[23] = true;
                        bPressStatus[36] = true;
                        WarningValue[33] = Convert.ToDouble(result);
                    }
                    else
                    {
                        bPressStatus[23] = false;
                        bPressStatus[36] = true;
                        WarningValue[33] = -1.0;
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS5_Temp_F)))
                {
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS5_Temp_F));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[23] = true;
                        bPressStatus[36] = false;
                        WarningValue[34] = Convert.ToDouble(result);
                    }
                    else
                    {
                        if (!bPressStatus[23])
                        {
                            bPressStatus[23] = false;
                            bPressStatus[36] = true;
                            WarningValue[33] = -1.0;
                        }
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS6_Temp_C)))
                {
                    // SYS6 temperature uses enable flag 24, unit flag 37 and values 35 and 36.
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS6_Temp_C));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[24] = true;
                        bPressStatus[37] = true;
                        WarningValue[35] = Convert.ToDouble(result);
                    }
                    else
                    {
                        bPressStatus[24] = false;
                        bPressStatus[37] = true;
                        WarningValue[35] = -1.0;
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS6_Temp_F)))
                {
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS6_Temp_F));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[24] = true;
                        bPressStatus[37] = false;
                        WarningValue[36] = Convert.ToDouble(result);
                    }
                    else
                    {
                        if (!bPressStatus[24])
                        {
                            bPressStatus[24] = false;
                            bPressStatus[37] = true;
                            WarningValue[35] = -1.0;
                        }
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS7_Temp_C)))
                {
                    // SYS7 temperature uses enable flag 25, unit flag 38 and values 37 and 38.
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS7_Temp_C));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[25] = true;
                        bPressStatus[38] = true;
                        WarningValue[37] = Convert.ToDouble(result);
                    }
                    else
                    {
                        bPressStatus[25] = false;
                        bPressStatus[38] = true;
                        WarningValue[37] = -1.0;
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS7_Temp_F)))
                {
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS7_Temp_F));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[25] = true;
                        bPressStatus[38] = false;
                        WarningValue[38] = Convert.ToDouble(result);
                    }
                    else
                    {
                        if (!bPressStatus[25])
                        {
                            bPressStatus[25] = false;
                            bPressStatus[38] = true;
                            WarningValue[37] = -1.0;
                        }
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS8_Temp_C)))
                {
                    // SYS8 temperature uses enable flag 26, unit flag 39 and values 39 and 40.
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS8_Temp_C));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[26] = true;
                        bPressStatus[39] = true;
                        WarningValue[39] = Convert.ToDouble(result);
                    }
                    else
                    {
                        bPressStatus[26] = false;
                        bPressStatus[39] = true;
                        WarningValue[39] = -1.0;
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS8_Temp_F)))
                {
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS8_Temp_F));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[26] = true;
                        bPressStatus[39] = false;
                        WarningValue[40] = Convert.ToDouble(result);
                    }
                    else
                    {
                        if (!bPressStatus[26])
                        {
                            bPressStatus[26] = false;
                            bPressStatus[39] = true;
                            WarningValue[39] = -1.0;
                        }
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS9_Temp_C)))
                {
                    // SYS9 temperature uses enable flag 27, unit flag 40 and values 41 and 42.
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS9_Temp_C));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[27] = true;
                        bPressStatus[40] = true;
                        WarningValue[41] = Convert.ToDouble(result);
                    }
                    else
                    {
                        bPressStatus[27] = false;
                        bPressStatus[40] = true;
                        WarningValue[41] = -1.0;
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS9_Temp_F)))
                {
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS9_Temp_F));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[27] = true;
                        bPressStatus[40] = false;
                        WarningValue[42] = Convert.ToDouble(result);
                    }
                    else
                    {
                        if (!bPressStatus[27])
                        {
                            bPressStatus[27] = false;
                            bPressStatus[40] = true;
                            WarningValue[41] = -1.0;
                        }
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS10_Temp_C)))
                {
                    // SYS10 temperature uses enable flag 28, unit flag 41 and values 43 and 44,
                    // the last entry of the 16+n / 29+n / 19+2n mapping.
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS10_Temp_C));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[28] = true;
                        bPressStatus[41] = true;
                        WarningValue[43] = Convert.ToDouble(result);
                    }
                    else
                    {
                        bPressStatus[28] = false;
                        bPressStatus[41] = true;
                        WarningValue[43] = -1.0;
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS10_Temp_F)))
                {
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS10_Temp_F));
                    result = line.Replace(tmp, "").Trim();

                    if (Convert.ToDouble(result).CompareTo(-1.0) > 0)
                    {
                        bPressStatus[28] = true;
                        bPressStatus[41] = false;
                        WarningValue[44] = Convert.ToDouble(result);
                    }
                    else
                    {
                        if (!bPressStatus[28])
                        {
                            bPressStatus[28] = false;
                            bPressStatus[41] = true;
                            WarningValue[43] = -1.0;
                        }
                    }
                }
                else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.Play_Sound)))
                {
                    // The sound setting is an on/off switch rather than a threshold, and it is
                    // stored as 1.0 or 0.0 instead of using -1.0 for unset.
                    tmp = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.Play_Sound));
                    result = line.Replace(tmp, "").Trim();

                    // Only an exact 1 turns sound on. "1.0" also counts, while "0", "2" and "-1"
                    // all switch it off.
                    if (Convert.ToDouble(result).CompareTo(1) == 0)
                    {
                        bPressStatus[46] = true;
                        // Unlike every other setting, this one updates its control during parsing
                        // instead of in the UI pass after the loop.
                        SetUIBtnStatus(tick_playsound, 2, 2);
                        WarningValue[45] = 1.0;
                    }
                    else
                    {
                        bPressStatus[46] = false;
                        SetUIBtnStatus(tick_playsound, 2, 0);
                        WarningValue[45] = 0.0; 
                    }
                }
            }

            // Closing the StreamReader also closes the underlying stream st, so the caller cannot
            // read st again after this call.
            reader.Close();

            // UI pass. For each row, the enable flag picks which boolean goes to Set_tick_click.
            // Only values above -1.0 are handed to the control, so an unset limit leaves whatever
            // text the control already showed.
            if (bPressStatus[1])
            {
                scroll_3V.Set_tick_click( true );
                if (WarningValue[0] > -1.0) scroll_3V.Set_low_key( WarningValue[0].ToString() );
                if (WarningValue[1] > -1.0) scroll_3V.Set_high_key( WarningValue[1].ToString() );
            }
            else scroll_3V.Set_tick_click(false);

            // The 5 V style row gets the same treatment, with its low and high limits written
            // independently.
            if (bPressStatus[2])
            {
                scroll_5V.Set_tick_click(true);
                if (WarningValue[2] > -1.0) scroll_5V.Set_low_key( WarningValue[2].ToString() );
                if (WarningValue[3] > -1.0) scroll_5V.Set_high_key( WarningValue[3].ToString() );
            }
            else scroll_5V.Set_tick_click(false);

            if (bPressStatus[3])
            {
                scroll_12V.Set_tick_click(true);
                if (WarningValue[4] > -1.0) scroll_12V.Set_low_key(WarningValue[4].ToString());
                if (WarningValue[5] > -1.0) scroll_12V.Set_high_key(WarningValue[5].ToString());
            }
            else scroll_12V.Set_tick_click(false);
            
            // The VCore row is handled the same way, and it is not gated on any sMB query.
            if (bPressStatus[4])
            {
                scroll_Vcore.Set_tick_click(true);
                if (WarningValue[6] > -1.0) scroll_Vcore.Set_low_key(WarningValue[6].ToString());
                if (WarningValue[7] > -1.0) scroll_Vcore.Set_high_key(WarningValue[7].ToString());
            }
            else scroll_Vcore.Set_tick_click(false);

            // The first CPU fan row is not gated on any sMB query, so it is always updated from
            // flag 5 and WarningValue[8].
            if (bPressStatus[5])
            {
                scroll_cpufan1.Set_tick_click(true);
                if (WarningValue[8] > -1.0) scroll_cpufan1.Set_key(WarningValue[8].ToString());
            }
            else scroll_cpufan1.Set_tick_click(false);
            // This row, and each gated row after it, is touched only when sMB.SystemInfor returns
            // non-blank text for its query. When that text is blank, the control is neither ticked
            // nor unticked, even if the stream held a setting for it.
            if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(60, 0)))
            {
                if (bPressStatus[6])
                {
                    scroll_cpufan2.Set_tick_click(true);
                    if (WarningValue[9] > -1.0) scroll_cpufan2.Set_key(WarningValue[9].ToString());
                }
                else scroll_cpufan2.Set_tick_click(false);
            }
            // System fan rows 1 to 8 are gated on consecutive SystemInfor queries 61 to 68 and
            // read flags 7 to 14 with WarningValue[10] to [17].
            if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(61, 0)))
            {
                if (bPressStatus[7])
                {
                    scroll_sysfan1.Set_tick_click(true);
                    if (WarningValue[10] > -1.0) scroll_sysfan1.Set_key(WarningValue[10].ToString());
                }
                else scroll_sysfan1.Set_tick_click(false);
            }
            if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(62, 0)))
            {
                if (bPressStatus[8])
                {
                    scroll_sysfan2.Set_tick_click(true);
                    if (WarningValue[11] > -1.0) scroll_sysfan2.Set_key(WarningValue[11].ToString());
                }
                else scroll_sysfan2.Set_tick_click(false);
            }
            if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(63, 0)))
            {
                if (bPressStatus[9])
                {
                    scroll_sysfan3.Set_tick_click(true);
                    if (WarningValue[12] > -1.0) scroll_sysfan3.Set_key(WarningValue[12].ToString());
                }
                else scroll_sysfan3.Set_tick_click(false);
            }
            // Fan row 4 reads flag 10 with WarningValue[13].
            if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(64, 0)))
            {
                if (bPressStatus[10])
                {
                    scroll_sysfan4.Set_tick_click(true);
                    if (WarningValue[13] > -1.0) scroll_sysfan4.Set_key(WarningValue[13].ToString());
                }
                else scroll_sysfan4.Set_tick_click(false);
            }
            if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(65, 0)))
            {
                if (bPressStatus[11])
                {
                    scroll_sysfan5.Set_tick_click(true);
                    if (WarningValue[14] > -1.0) scroll_sysfan5.Set_key(WarningValue[14].ToString());
                }
                else scroll_sysfan5.Set_tick_click(false);
            }
            if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(66, 0)))
            {
                if (bPressStatus[12])
                {
                    scroll_sysfan6.Set_tick_click(true);
                    if (WarningValue[15] > -1.0) scroll_sysfan6.Set_key(WarningValue[15].ToString());
                }
                else scroll_sysfan6.Set_tick_click(false);
            }
            if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(67, 0)))
            {
                if (bPressStatus[13])
                {
                    scroll_sysfan7.Set_tick_click(true);
                    if (WarningValue[16] > -1.0) scroll_sysfan7.Set_key(WarningValue[16].ToString());
                }
                else scroll_sysfan7.Set_tick_click(false);
            }
            // The last system fan row reads flag 14 with WarningValue[17].
            if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(68, 0)))
            {
                if (bPressStatus[14])
                {
                    scroll_sysfan8.Set_tick_click(true);
                    if (WarningValue[17] > -1.0) scroll_sysfan8.Set_key(WarningValue[17].ToString());
                }
                else scroll_sysfan8.Set_tick_click(false);
            }

            // Temperature rows pass a second argument to Set_key: true with the Celsius value when
            // the unit flag is set, false with the Fahrenheit value otherwise. The CPU row is not
            // gated on any sMB query.
            if (bPressStatus[16]) //cpu1
            {
                scroll_cputemp.Set_tick_click(true);
                // Trace: flag 29 true and WarningValue[19] 70 call Set_key("70", true). If flag 29
                // were false and WarningValue[20] 158, the call would be Set_key("158", false).
                // The value of the unused unit is ignored.
                if (bPressStatus[29])
                {
                    if (WarningValue[19] > -1.0) scroll_cputemp.Set_key(WarningValue[19].ToString(), true);
                }
                else
                {
                    if (WarningValue[20] > -1.0) scroll_cputemp.Set_key(WarningValue[20].ToString(), false);
                }
            }
            else scroll_cputemp.Set_tick_click(false);

            // The CPU2 row is updated only when SystemInfor query 93 returns non-blank text. It
            // reads flags 17/30 and values 21/22.
            if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(93, 0))) //cpu2
            {
                if (bPressStatus[17])
                {
                    scroll_cputemp2.Set_tick_click(true);
                    if (bPressStatus[30])
                    {
                        if (WarningValue[21] > -1.0) scroll_cputemp2.Set_key(WarningValue[21].ToString(), true);
                    }
                    else
                    {
                        if (WarningValue[22] > -1.0) scroll_cputemp2.Set_key(WarningValue[22].ToString(), false);
                    }
                }
                else scroll_cputemp2.Set_tick_click(false);
            }

            // The SYS temperature row is not gated, so it is always ticked or unticked from flag
            // 18.
            if (bPressStatus[18])
            {
                scroll_systemp.Set_tick_click(true);
                if (bPressStatus[31])
                {
                    if (WarningValue[23] > -1.0) scroll_systemp.Set_key(WarningValue[23].ToString(), true);
                }
                else
                {
                    if (WarningValue[24] > -1.0) scroll_systemp.Set_key(WarningValue[24].ToString(), false);
                }
            }
            else scroll_systemp.Set_tick_click(false);

            // The NB row is gated on query 83 and reads flags 19/32 with values 25/26.
            if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(83, 0)))
            {
                if (bPressStatus[19])
                {
                    scroll_nbtemp.Set_tick_click(true);
                    if (bPressStatus[32])
                    {
                        if (WarningValue[25] > -1.0) scroll_nbtemp.Set_key(WarningValue[25].ToString(), true);
                    }
                    else
                    {
                        if (WarningValue[26] > -1.0) scroll_nbtemp.Set_key(WarningValue[26].ToString(), false);
                    }
                }
                else scroll_nbtemp.Set_tick_click(false);
            }
            
            // SYS2 to SYS10 temperature rows are gated on consecutive queries 84 to 92. The n-th
            // row reads enable flag 16+n and unit flag 29+n.
            if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(84, 0)))
            {
                if (bPressStatus[20])
                {
                    scroll_systemp2.Set_tick_click(true);
                    if (bPressStatus[33])
                    {
                        if (WarningValue[27] > -1.0) scroll_systemp2.Set_key(WarningValue[27].ToString(), true);
                    }
                    else
                    {
                        if (WarningValue[28] > -1.0) scroll_systemp2.Set_key(WarningValue[28].ToString(), false);
                    }
                }
                else scroll_systemp2.Set_tick_click(false);
            }
            if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(85, 0)))
            {
                if (bPressStatus[21])
                {
                    scroll_systemp3.Set_tick_click(true);
                    if (bPressStatus[34])
                    {
                        if (WarningValue[29] > -1.0) scroll_systemp3.Set_key(WarningValue[29].ToString(), true);
                    }
                    else
                    {
                        if (WarningValue[30] > -1.0) scroll_systemp3.Set_key(WarningValue[30].ToString(), false);
                    }
                }
                else scroll_systemp3.Set_tick_click(false);
            }
            // The SYS4 row reads flags 22/35 with values 31/32.
            if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(86, 0)))
            {
                if (bPressStatus[22])
                {
                    scroll_systemp4.Set_tick_click(true);
                    if (bPressStatus[35])
                    {
                        if (WarningValue[31] > -1.0) scroll_systemp4.Set_key(WarningValue[31].ToString(), true);
                    }
                    else
                    {
                        if (WarningValue[32] > -1.0) scroll_systemp4.Set_key(WarningValue[32].ToString(), false);
                    }
                }
                else scroll_systemp4.Set_tick_click(false);
            }
            if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(87, 0)))
            {
                if (bPressStatus[23])
                {
                    scroll_systemp5.Set_tick_click(true);
                    if (bPressStatus[36])
                    {
                        if (WarningValue[33] > -1.0) scroll_systemp5.Set_key(WarningValue[33].ToString(), true);
                    }
                    else
                    {
                        if (WarningValue[34] > -1.0) scroll_systemp5.Set_key(WarningValue[34].ToString(), false);
                    }
                }
                else scroll_systemp5.Set_tick_click(false);
            }
            // The SYS6 row reads flags 24/37 with values 35/36.
            if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(88, 0)))
            {
                if (bPressStatus[24])
                {
                    scroll_systemp6.Set_tick_click(true);
                    if (bPressStatus[37])
                    {
                        if (WarningValue[35] > -1.0) scroll_systemp6.Set_key(WarningValue[35].ToString(), true);
                    }
                    else
                    {
                        if (WarningValue[36] > -1.0) scroll_systemp6.Set_key(WarningValue[36].ToString(), false);
                    }
                }
                else scroll_systemp6.Set_tick_click(false);
            }
            if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(89, 0)))
            {
                if (bPressStatus[25])
                {
                    scroll_systemp7.Set_tick_click(true);
                    if (bPressStatus[38])
                    {
                        if (WarningValue[37] > -1.0) scroll_systemp7.Set_key(WarningValue[37].ToString(), true);
                    }
                    else
                    {
                        if (WarningValue[38] > -1.0) scroll_systemp7.Set_key(WarningValue[38].ToString(), false);
                    }
                }
                else scroll_systemp7.Set_tick_click(false);
            }
            // The SYS8 row reads flags 26/39 with values 39/40.
            if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(90, 0)))
            {
                if (bPressStatus[26])
                {
                    scroll_systemp8.Set_tick_click(true);
                    if (bPressStatus[39])
                    {
                        if (WarningValue[39] > -1.0) scroll_systemp8.Set_key(WarningValue[39].ToString(), true);
                    }
                    else
                    {
                        if (WarningValue[40] > -1.0) scroll_systemp8.Set_key(WarningValue[40].ToString(), false);
                    }
                }
                else scroll_systemp8.Set_tick_click(false);
            }
            if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(91, 0)))
            {
                if (bPressStatus[27])
                {
                    scroll_systemp9.Set_tick_click(true);
                    if (bPressStatus[40])
                    {
                        if (WarningValue[41] > -1.0) scroll_systemp9.Set_key(WarningValue[41].ToString(), true);
                    }
                    else
                    {
                        if (WarningValue[42] > -1.0) scroll_systemp9.Set_key(WarningValue[42].ToString(), false);
                    }
                }
                else scroll_systemp9.Set_tick_click(false);
            }
            // Last gated row: SYS10 with flags 28/41 and values 43/44. When this finishes, every
            // control that passed its gate reflects the arrays as parsed.
            if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(92, 0)))
            {
                if (bPressStatus[28])
                {
                    scroll_systemp10.Set_tick_click(true);
                    if (bPressStatus[41])
                    {
                        if (WarningValue[43] > -1.0) scroll_systemp10.Set_key(WarningValue[43].ToString(), true);
                    }
                    else
                    {
                        if (WarningValue[44] > -1.0) scroll_systemp10.Set_key(WarningValue[44].ToString(), false);
                    }
                }
                else scroll_systemp10.Set_tick_click(false);
            }
		}
    }
}
