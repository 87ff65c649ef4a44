/*
 * Reads a saved DRAM timing profile from a stream of "NAME = value" text lines and applies it to
 * this window: for each key it knows, it selects the matching entry in that key's ComboBox and
 * stores a numeric form of the value in CurrentSetting. A value's raw text is looked up in a
 * timingrange collection to pick the box entry, then turned into an int by mapping "Auto" to 0,
 * deleting uppercase T characters and parsing. Which keys are accepted depends on state checked
 * for each line: the string from sMB.SystemInfor(129, 0) gates CommandRate and tWCL, and
 * MOTHERBOARD_VARIABLE.CPU_Name picks one of three sets of turnaround keys, each written to its
 * own CurrentSetting slots. The method reads to the end of the stream and then closes the reader,
 * which also closes the stream.
 */
using CommandCenter.DDR.Timing;
using System;
using System.Windows;
using System.Windows.Controls;
using System.ServiceProcess;
using System.Windows.Threading;

using System.IO;
using System.Text;
using System.Globalization;
using System.Windows.Markup;


namespace CommandCenter.Advanced
{
    public partial class Ad_DRAM : Window
    {
        /// <summary>
        /// Fills the timing ComboBoxes and CurrentSetting from st. A key the profile does not
        /// contain leaves its box and slot as they were, so a partial profile overwrites only what
        /// it names, and an empty stream changes nothing. CurrentSetting must be long enough for
        /// the slots used on the current path, up to index 64 on the "HasWell_EP" path. The window
        /// must hold a ComboBox under each name used below whenever that key's value is found in
        /// its range list. Lines that match no key are skipped silently.
        /// </summary>
        private void LoadValue(Stream st)
        {
            // Overwritten by every ReadLine in the loop condition, so its starting value is never
            // used.
            string strLine = "";
            // Position of the raw value in the key's range collection; -1 means no entry matched
            // and the box selection is not touched.
            int index = 0;
            // Reused for every key. In most blocks it is rewritten in place from the raw text to
            // the numeric text, so the ComboBox lookup has to come before the "Auto" and T
            // rewrites; the HasWell blocks keep it raw and work on a separate strNum.
            string strValue = "";

            // Encoding.Default is the platform's default encoding, not one detected from the data,
            // so a profile saved in another encoding can give key or value text that no longer
            // matches. The reader is closed at the end of the method.
            System.IO.StreamReader file = new System.IO.StreamReader(st, Encoding.Default);
            // Reassigned for each key from FindName; the as-cast gives null when no element of
            // that name exists or the element is not a ComboBox.
            System.Windows.Controls.ComboBox cb;

            // Only serves as the out target of int.TryParse; its starting value is never read.
            int i = 0;

            // Each line is tested against every key allowed in the current board and CPU case.
            // Apart from CommandRate there is no early exit, and matching is by substring, so
            // leading text is allowed: "  TRAS = 36" contains "TRAS =", Replace leaves "  36", and
            // Trim gives "36".
            while ((strLine = file.ReadLine()) != null)
            {

                // Evaluated again for every line. CommandRate is read only when the returned
                // string does not contain "X99"; otherwise a CommandRate line falls through and
                // matches none of the other keys.
                if (sMB.SystemInfor(129, 0).IndexOf("X99") == -1)
                {
                    if (strLine.IndexOf("CommandRate =") > -1)
                    {
                        // Replace deletes the key text and Trim removes the spaces around the
                        // value, so "CommandRate = 2T" leaves "2T".
                        strValue = strLine.Replace("CommandRate =", "").Trim();
                        cb = this.FindName("CommandRate_combobox") as System.Windows.Controls.ComboBox;
                        // The lookup uses the raw text, so range entries must be spelled exactly
                        // as the file writes them, including any T suffix or "Auto". If the value
                        // is absent, the box keeps its current selection but the numeric slot
                        // below is still set.
                        index = timingrange.csCommandRate.IndexOf(strValue);
                        // SelectedIndex is set only on a match, so a missing ComboBox (cb null)
                        // matters only when the value was found in the list.
                        if (index > -1)
                            cb.SelectedIndex = index;

                        // "Auto" is stored as 0 in the numeric slot; the ComboBox still gets the
                        // "Auto" entry chosen by the lookup above.
                        if (strValue == "Auto")
                            strValue = "0";

                        // Every uppercase T is removed, not only a trailing one: "2T" becomes "2".
                        // A lowercase t is left in place.
                        if (strValue.IndexOf("T") != -1)
                        {
                            strValue = strValue.Replace("T", "");
                            strValue = strValue.Trim();
                        }
                        this.CurrentSetting[1] = int.TryParse(strValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strValue);
                        // continue skips all remaining key tests for this line; no later block
                        // does this, so their lines are still checked against the keys that
                        // follow.
                        continue;
                    }
                }

                // TCL is read on every board and CPU. Its value goes to CurrentSetting[2], the
                // slot the save writes as TCL.
                if (strLine.IndexOf("TCL =") > -1)
                {
                    // Example: "TCL = 16" leaves "16"; the box gets the position of "16" in cstCL,
                    // and slot 2 becomes 16.
                    strValue = strLine.Replace("TCL =", "").Trim();
                    cb = this.FindName("tCL_combobox") as System.Windows.Controls.ComboBox;
                    // Range lists are specific to each key, so the same text can sit at different
                    // positions in different boxes.
                    index = timingrange.cstCL.IndexOf(strValue);
                    if (index > -1)
                        cb.SelectedIndex = index;

                    if (index > -1) cb.SelectedIndex = index;

                    if (strValue == "Auto")
                        strValue = "0";

                    if (strValue.IndexOf("T") != -1)
                    {
                        strValue = strValue.Replace("T", "");
                        strValue = strValue.Trim();
                    }
                    // The same conversion as for CommandRate; a TCL of "Auto" stores 0 here.
                    this.CurrentSetting[2] = int.TryParse(strValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strValue);
                }
                // The blocks from here through TFAW repeat the TCL steps and differ only in key
                // text, box, range list and slot: TRCD to 3, TRP to 6, TRAS to 7, TRFC to 8, TWR
                // to 9, TWTR to 10, TRRD to 12, TRTP to 14, TFAW to 15. This method never writes
                // slots 0, 4, 5, 11, 13, 17 or 21 to 36.
                if (strLine.IndexOf("TRCD =") > -1)
                {
                    strValue = strLine.Replace("TRCD =", "").Trim();
                    cb = this.FindName("tRCD_combobox") as System.Windows.Controls.ComboBox;
                    index = timingrange.csTRCD.IndexOf(strValue);
                    if (index > -1)
                        cb.SelectedIndex = index;

                    if (strValue == "Auto")
                        strValue = "0";

                    if (strValue.IndexOf("T") != -1)
                    {
                        strValue = strValue.Replace("T", "");
                        strValue = strValue.Trim();
                    }
                    // Example: "TRCD = Auto" selects the "Auto" entry if csTRCD has one, and slot
                    // 3 becomes 0.
                    this.CurrentSetting[3] = int.TryParse(strValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strValue);
                }
                // The key text includes " =", so a "TRTP = ..." line does not match here: its
                // characters run R, T, P rather than R, P.
                if (strLine.IndexOf("TRP =") > -1)
                {
                    strValue = strLine.Replace("TRP =", "").Trim();
                    cb = this.FindName("tRP_combobox") as System.Windows.Controls.ComboBox;
                    index = timingrange.csTRP.IndexOf(strValue);
                    if (index > -1)
                        cb.SelectedIndex = index;

                    if (strValue == "Auto")
                        strValue = "0";

                    if (strValue.IndexOf("T") != -1)
                    {
                        strValue = strValue.Replace("T", "");
                        strValue = strValue.Trim();
                    }
                    // TRP goes to slot 6; slots 4 and 5 are skipped in this sequence.
                    this.CurrentSetting[6] = int.TryParse(strValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strValue);
                }
                if (strLine.IndexOf("TRAS =") > -1)
                {
                    strValue = strLine.Replace("TRAS =", "").Trim();
                    cb = this.FindName("tRAS_combobox") as System.Windows.Controls.ComboBox;
                    index = timingrange.csTRAS.IndexOf(strValue);
                    if (index > -1)
                        cb.SelectedIndex = index;

                    if (strValue == "Auto")
                        strValue = "0";

                    if (strValue.IndexOf("T") != -1)
                    {
                        strValue = strValue.Replace("T", "");
                        strValue = strValue.Trim();
                    }
                    // TRAS goes to slot 7.
                    this.CurrentSetting[7] = int.TryParse(strValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strValue);
                }
                if (strLine.IndexOf("TRFC =") > -1)
                {
                    strValue = strLine.Replace("TRFC =", "").Trim();
                    cb = this.FindName("tRFC_combobox") as System.Windows.Controls.ComboBox;
                    index = timingrange.csTRFC.IndexOf(strValue);
                    if (index > -1)
                        cb.SelectedIndex = index;

                    if (strValue == "Auto")
                        strValue = "0";

                    if (strValue.IndexOf("T") != -1)
                    {
                        strValue = strValue.Replace("T", "");
                        strValue = strValue.Trim();
                    }
                    // Example: "TRFC = 270" stores 270 in slot 8; the parse has no upper limit
                    // apart from int range.
                    this.CurrentSetting[8] = int.TryParse(strValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strValue);
                }
                // Because the match includes the space and "=", lines such as "TWRWR = 6" or "TWTR
                // = 4" do not contain "TWR =" and do not hit this block.
                if (strLine.IndexOf("TWR =") > -1)
                {
                    strValue = strLine.Replace("TWR =", "").Trim();
                    cb = this.FindName("tWR_combobox") as System.Windows.Controls.ComboBox;
                    index = timingrange.csTWR.IndexOf(strValue);
                    if (index > -1)
                        cb.SelectedIndex = index;

                    if (strValue == "Auto")
                        strValue = "0";

                    if (strValue.IndexOf("T") != -1)
                    {
                        strValue = strValue.Replace("T", "");
                        strValue = strValue.Trim();
                    }
                    // TWR goes to slot 9.
                    this.CurrentSetting[9] = int.TryParse(strValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strValue);
                }
                if (strLine.IndexOf("TWTR =") > -1)
                {
                    strValue = strLine.Replace("TWTR =", "").Trim();
                    cb = this.FindName("tWTR_combobox") as System.Windows.Controls.ComboBox;
                    index = timingrange.csTWTR.IndexOf(strValue);
                    if (index > -1)
                        cb.SelectedIndex = index;

                    if (strValue == "Auto")
                        strValue = "0";

                    if (strValue.IndexOf("T") != -1)
                    {
                        strValue = strValue.Replace("T", "");
                        strValue = strValue.Trim();
                    }
                    // TWTR goes to slot 10, and slot 11 is left out of the sequence.
                    this.CurrentSetting[10] = int.TryParse(strValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strValue);
                }
                // "TRRDR =" and "TRRDD =" lines do not contain "TRRD =", because R or D follows
                // the D, so they reach only their own blocks further down.
                if (strLine.IndexOf("TRRD =") > -1)
                {
                    strValue = strLine.Replace("TRRD =", "").Trim();
                    cb = this.FindName("tRRD_combobox") as System.Windows.Controls.ComboBox;
                    index = timingrange.csTRRD.IndexOf(strValue);
                    if (index > -1)
                        cb.SelectedIndex = index;

                    if (strValue == "Auto")
                        strValue = "0";

                    if (strValue.IndexOf("T") != -1)
                    {
                        strValue = strValue.Replace("T", "");
                        strValue = strValue.Trim();
                    }

                    // TRRD goes to slot 12.
                    this.CurrentSetting[12] = int.TryParse(strValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strValue);
                }


                if (strLine.IndexOf("TRTP =") > -1)
                {
                    strValue = strLine.Replace("TRTP =", "").Trim();
                    cb = this.FindName("tRTP_combobox") as System.Windows.Controls.ComboBox;
                    index = timingrange.csTRTP.IndexOf(strValue);
                    if (index > -1)
                        cb.SelectedIndex = index;

                    if (strValue == "Auto")
                        strValue = "0";

                    if (strValue.IndexOf("T") != -1)
                    {
                        strValue = strValue.Replace("T", "");
                        strValue = strValue.Trim();
                    }
                    // TRTP goes to slot 14.
                    this.CurrentSetting[14] = int.TryParse(strValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strValue);
                }
                if (strLine.IndexOf("TFAW =") > -1)
                {
                    strValue = strLine.Replace("TFAW =", "").Trim();
                    cb = this.FindName("tFAW_combobox") as System.Windows.Controls.ComboBox;
                    index = timingrange.csTFAW.IndexOf(strValue);
                    if (index > -1)
                        cb.SelectedIndex = index;

                    if (strValue == "Auto")
                        strValue = "0";

                    if (strValue.IndexOf("T") != -1)
                    {
                        strValue = strValue.Replace("T", "");
                        strValue = strValue.Trim();
                    }
                    // TFAW is the last key read on every board and CPU; it goes to slot 15.
                    this.CurrentSetting[15] = int.TryParse(strValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strValue);
                }

                // The same check as for CommandRate, repeated for this line, so tWCL is read only
                // when the system string does not contain "X99".
                if (sMB.SystemInfor(129, 0).IndexOf("X99") == -1)
                {
                    // Matching is case-sensitive, so the key must be written "tWCL" with a
                    // lowercase t; "TWCL =" would not match.
                    if (strLine.IndexOf("tWCL =") > -1)
                    {
                        strValue = strLine.Replace("tWCL =", "").Trim();
                        cb = this.FindName("tWCL_combobox") as System.Windows.Controls.ComboBox;
                        index = timingrange.cstWCL.IndexOf(strValue);
                        if (index > -1)
                            cb.SelectedIndex = index;

                        if (strValue == "Auto")
                            strValue = "0";

                        if (strValue.IndexOf("T") != -1)
                        {
                            strValue = strValue.Replace("T", "");
                            strValue = strValue.Trim();
                        }
                        // tWCL goes to slot 16. Unlike CommandRate, the loop carries on testing
                        // this line against the later keys.
                        this.CurrentSetting[16] = int.TryParse(strValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strValue);
                    }
                }

                // tCKE, tRTL and tXP are read only when CPU_Name is neither "HasWell" nor
                // "HasWell_EP". Equals is exact and case-sensitive, so any other spelling counts
                // as a different CPU.
                if (!MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell") && !MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell_EP"))
                {
                    if (strLine.IndexOf("tCKE =") > -1)
                    {
                        strValue = strLine.Replace("tCKE =", "").Trim();
                        cb = this.FindName("tCKE_combobox") as System.Windows.Controls.ComboBox;
                        index = timingrange.cstCKE.IndexOf(strValue);
                        if (index > -1)
                            cb.SelectedIndex = index;

                        if (strValue == "Auto")
                            strValue = "0";

                        if (strValue.IndexOf("T") != -1)
                        {
                            strValue = strValue.Replace("T", "");
                            strValue = strValue.Trim();
                        }
                        // tCKE goes to slot 18; slot 17 is not written.
                        this.CurrentSetting[18] = int.TryParse(strValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strValue);
                    }


                    // tRTL goes to slot 19 and follows the same Auto and T steps.
                    if (strLine.IndexOf("tRTL =") > -1)
                    {
                        strValue = strLine.Replace("tRTL =", "").Trim();
                        cb = this.FindName("tRTL_combobox") as System.Windows.Controls.ComboBox;
                        index = timingrange.cstCKE.IndexOf(strValue);
                        if (index > -1)
                            cb.SelectedIndex = index;

                        if (strValue == "Auto")
                            strValue = "0";

                        if (strValue.IndexOf("T") != -1)
                        {
                            strValue = strValue.Replace("T", "");
                            strValue = strValue.Trim();
                        }
                        this.CurrentSetting[19] = int.TryParse(strValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strValue);
                    }

                    // tXP goes to slot 20, the last of the three slots filled only on non-HasWell
                    // CPUs.
                    if (strLine.IndexOf("tXP =") > -1)
                    {
                        strValue = strLine.Replace("tXP =", "").Trim();
                        cb = this.FindName("tXP_combobox") as System.Windows.Controls.ComboBox;
                        index = timingrange.cstCKE.IndexOf(strValue);
                        if (index > -1)
                            cb.SelectedIndex = index;

                        if (strValue == "Auto")
                            strValue = "0";

                        if (strValue.IndexOf("T") != -1)
                        {
                            strValue = strValue.Replace("T", "");
                            strValue = strValue.Trim();
                        }
                        this.CurrentSetting[20] = int.TryParse(strValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strValue);
                    }
                }

                // For each line, CPU_Name picks exactly one of three key sets. "HasWell_EP" reads
                // the X99-suffixed keys and the TWRDR family into slots 56 to 64; any name other
                // than "HasWell" reads keys checked against the "2" range lists into slots 37 to
                // 43; "HasWell" reads the TRDRD family into slots 44 to 55. A key from a set that
                // was not picked is ignored.
                if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell_EP"))
                {
                    // In this set the key and ComboBox names differ. TRRDR_X99 fills
                    // tRDRDDR_combobox, the same box the HasWell branch fills from TRDRDDR, but
                    // the number goes to slot 56 here instead of 45.
                    if (strLine.IndexOf("TRRDR_X99 =") > -1)
                    {
                        strValue = strLine.Replace("TRRDR_X99 =", "").Trim();
                        cb = this.FindName("tRDRDDR_combobox") as System.Windows.Controls.ComboBox;
                        index = timingrange.csTRRDR_X99.IndexOf(strValue);
                        if (index > -1)
                            cb.SelectedIndex = index;

                        if (strValue == "Auto")
                            strValue = "0";

                        if (strValue.IndexOf("T") != -1)
                        {
                            strValue = strValue.Replace("T", "");
                            strValue = strValue.Trim();
                        }
                        // Example: "TRRDR_X99 = 5" selects "5" from csTRRDR_X99 and sets slot 56
                        // to 5.
                        this.CurrentSetting[56] = int.TryParse(strValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strValue);
                    }
                    // TRRDD_X99 fills tRDRDDD_combobox and slot 57.
                    if (strLine.IndexOf("TRRDD_X99 =") > -1)
                    {
                        strValue = strLine.Replace("TRRDD_X99 =", "").Trim();
                        cb = this.FindName("tRDRDDD_combobox") as System.Windows.Controls.ComboBox;
                        index = timingrange.csTRRDD_X99.IndexOf(strValue);
                        if (index > -1)
                            cb.SelectedIndex = index;

                        if (strValue == "Auto")
                            strValue = "0";

                        if (strValue.IndexOf("T") != -1)
                        {
                            strValue = strValue.Replace("T", "");
                            strValue = strValue.Trim();
                        }
                        this.CurrentSetting[57] = int.TryParse(strValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strValue);
                    }
                    // TWWDR_X99 and TWWDD_X99 fill tWRWRDR_combobox and tWRWRDD_combobox, which
                    // the HasWell branch also uses, at slots 58 and 59 instead of 48 and 49.
                    if (strLine.IndexOf("TWWDR_X99 =") > -1)
                    {
                        strValue = strLine.Replace("TWWDR_X99 =", "").Trim();
                        cb = this.FindName("tWRWRDR_combobox") as System.Windows.Controls.ComboBox;
                        index = timingrange.csTWWDR_X99.IndexOf(strValue);
                        if (index > -1)
                            cb.SelectedIndex = index;

                        if (strValue == "Auto")
                            strValue = "0";

                        if (strValue.IndexOf("T") != -1)
                        {
                            strValue = strValue.Replace("T", "");
                            strValue = strValue.Trim();
                        }
                        this.CurrentSetting[58] = int.TryParse(strValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strValue);
                    }
                    if (strLine.IndexOf("TWWDD_X99 =") > -1)
                    {
                        strValue = strLine.Replace("TWWDD_X99 =", "").Trim();
                        cb = this.FindName("tWRWRDD_combobox") as System.Windows.Controls.ComboBox;
                        index = timingrange.csTWWDD_X99.IndexOf(strValue);
                        if (index > -1)
                            cb.SelectedIndex = index;

                        if (strValue == "Auto")
                            strValue = "0";

                        if (strValue.IndexOf("T") != -1)
                        {
                            strValue = strValue.Replace("T", "");
                            strValue = strValue.Trim();
                        }
                        this.CurrentSetting[59] = int.TryParse(strValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strValue);
                    }
                    // Slots in this set do not follow the order of the blocks: TWRDR to 62, TRWDR
                    // to 60, TRWDD to 61, TRWSR_X99 to 64, TWRDD to 63.
                    if (strLine.IndexOf("TWRDR =") > -1)
                    {
                        strValue = strLine.Replace("TWRDR =", "").Trim();
                        // The box name comes from the read/write naming used elsewhere in the
                        // window: TWRDR fills tWRRDDR_combobox, which the HasWell branch fills
                        // from TWRRDDR.
                        cb = this.FindName("tWRRDDR_combobox") as System.Windows.Controls.ComboBox;
                        index = timingrange.csTWRDR.IndexOf(strValue);
                        if (index > -1)
                            cb.SelectedIndex = index;

                        if (strValue == "Auto")
                            strValue = "0";

                        if (strValue.IndexOf("T") != -1)
                        {
                            strValue = strValue.Replace("T", "");
                            strValue = strValue.Trim();
                        }
                        this.CurrentSetting[62] = int.TryParse(strValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strValue);
                    }
                    if (strLine.IndexOf("TRWDR =") > -1)
                    {
                        strValue = strLine.Replace("TRWDR =", "").Trim();
                        cb = this.FindName("tRDWRDR_combobox") as System.Windows.Controls.ComboBox;
                        index = timingrange.csTRWDR.IndexOf(strValue);
                        if (index > -1)
                            cb.SelectedIndex = index;

                        if (strValue == "Auto")
                            strValue = "0";

                        if (strValue.IndexOf("T") != -1)
                        {
                            strValue = strValue.Replace("T", "");
                            strValue = strValue.Trim();
                        }
                        // TRWDR is stored in slot 60, two below TWRDR even though its block comes
                        // after it.
                        this.CurrentSetting[60] = int.TryParse(strValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strValue);
                    }
                    if (strLine.IndexOf("TRWDD =") > -1)
                    {
                        strValue = strLine.Replace("TRWDD =", "").Trim();
                        cb = this.FindName("tRDWRDD_combobox") as System.Windows.Controls.ComboBox;
                        index = timingrange.csTRWDD.IndexOf(strValue);
                        if (index > -1)
                            cb.SelectedIndex = index;

                        if (strValue == "Auto")
                            strValue = "0";

                        if (strValue.IndexOf("T") != -1)
                        {
                            strValue = strValue.Replace("T", "");
                            strValue = strValue.Trim();
                        }
                        this.CurrentSetting[61] = int.TryParse(strValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strValue);
                    }


                    // tRWSR_combobox is also the box the non-HasWell branch fills from TRWSR, at
                    // slot 43; on this path the number goes to slot 64.
                    if (strLine.IndexOf("TRWSR_X99 =") > -1)
                    {
                        strValue = strLine.Replace("TRWSR_X99 =", "").Trim();
                        cb = this.FindName("tRWSR_combobox") as System.Windows.Controls.ComboBox;
                        index = timingrange.csTRWSR_X99.IndexOf(strValue);
                        if (index > -1)
                            cb.SelectedIndex = index;

                        if (strValue == "Auto")
                            strValue = "0";

                        if (strValue.IndexOf("T") != -1)
                        {
                            strValue = strValue.Replace("T", "");
                            strValue = strValue.Trim();
                        }
                        this.CurrentSetting[64] = int.TryParse(strValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strValue);
                    }
                    if (strLine.IndexOf("TWRDD =") > -1)
                    {
                        strValue = strLine.Replace("TWRDD =", "").Trim();
                        cb = this.FindName("tWRRDDD_combobox") as System.Windows.Controls.ComboBox;
                        index = timingrange.csTWRDD.IndexOf(strValue);
                        if (index > -1)
                            cb.SelectedIndex = index;

                        if (strValue == "Auto")
                            strValue = "0";

                        if (strValue.IndexOf("T") != -1)
                        {
                            strValue = strValue.Replace("T", "");
                            strValue = strValue.Trim();
                        }
                        // TWRDD goes to slot 63, the last slot this branch writes before
                        // TRWSR_X99's 64.
                        this.CurrentSetting[63] = int.TryParse(strValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strValue);
                    }

                }
                else if (!MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell"))
                {
                    // Reached for every CPU name other than the two HasWell names. Keys are
                    // checked against the "2" range lists and stored in slots 37 to 43 in block
                    // order: TRRDR, TRRDD, TWWDR, TWWDD, TRWDRDD, TWRDRDD, TRWSR.
                    if (strLine.IndexOf("TRRDR =") > -1)
                    {
                        strValue = strLine.Replace("TRRDR =", "").Trim();
                        cb = this.FindName("tRRDR_combobox") as System.Windows.Controls.ComboBox;
                        index = timingrange.csTRRDR2.IndexOf(strValue);
                        if (index > -1)
                            cb.SelectedIndex = index;

                        if (strValue == "Auto")
                            strValue = "0";

                        if (strValue.IndexOf("T") != -1)
                        {
                            strValue = strValue.Replace("T", "");
                            strValue = strValue.Trim();
                        }
                        // Example: "TRRDR = 6T" selects "6T" in csTRRDR2 and sets slot 37 to 6.
                        this.CurrentSetting[37] = int.TryParse(strValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strValue);
                    }
                    if (strLine.IndexOf("TRRDD =") > -1)
                    {
                        strValue = strLine.Replace("TRRDD =", "").Trim();
                        cb = this.FindName("tRRDD_combobox") as System.Windows.Controls.ComboBox;
                        index = timingrange.csTRRDD2.IndexOf(strValue);
                        if (index > -1)
                            cb.SelectedIndex = index;

                        if (strValue == "Auto")
                            strValue = "0";

                        if (strValue.IndexOf("T") != -1)
                        {
                            strValue = strValue.Replace("T", "");
                            strValue = strValue.Trim();
                        }
                        this.CurrentSetting[38] = int.TryParse(strValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strValue);
                    }
                    if (strLine.IndexOf("TWWDR =") > -1)
                    {
                        strValue = strLine.Replace("TWWDR =", "").Trim();
                        cb = this.FindName("tWWDR_combobox") as System.Windows.Controls.ComboBox;
                        index = timingrange.csTWWDR2.IndexOf(strValue);
                        if (index > -1)
                            cb.SelectedIndex = index;

                        if (strValue == "Auto")
                            strValue = "0";

                        if (strValue.IndexOf("T") != -1)
                        {
                            strValue = strValue.Replace("T", "");
                            strValue = strValue.Trim();
                        }
                        this.CurrentSetting[39] = int.TryParse(strValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strValue);
                    }
                    if (strLine.IndexOf("TWWDD =") > -1)
                    {
                        strValue = strLine.Replace("TWWDD =", "").Trim();
                        cb = this.FindName("tWWDD_combobox") as System.Windows.Controls.ComboBox;
                        index = timingrange.csTWWDD2.IndexOf(strValue);
                        if (index > -1)
                            cb.SelectedIndex = index;

                        if (strValue == "Auto")
                            strValue = "0";

                        if (strValue.IndexOf("T") != -1)
                        {
                            strValue = strValue.Replace("T", "");
                            strValue = strValue.Trim();
                        }
                        this.CurrentSetting[40] = int.TryParse(strValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strValue);
                    }


                    // "TRWDRDD =" contains no shorter key from this branch, because each key here
                    // ends in its own letters followed by " =".
                    if (strLine.IndexOf("TRWDRDD =") > -1)
                    {
                        strValue = strLine.Replace("TRWDRDD =", "").Trim();
                        cb = this.FindName("tRWDRDD_combobox") as System.Windows.Controls.ComboBox;
                        index = timingrange.csTRWDRDD2.IndexOf(strValue);
                        if (index > -1)
                            cb.SelectedIndex = index;

                        if (strValue == "Auto")
                            strValue = "0";

                        if (strValue.IndexOf("T") != -1)
                        {
                            strValue = strValue.Replace("T", "");
                            strValue = strValue.Trim();
                        }
                        this.CurrentSetting[41] = int.TryParse(strValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strValue);
                    }
                    if (strLine.IndexOf("TWRDRDD =") > -1)
                    {
                        strValue = strLine.Replace("TWRDRDD =", "").Trim();
                        cb = this.FindName("tWRDRDD_combobox") as System.Windows.Controls.ComboBox;
                        index = timingrange.csTWRDRDD2.IndexOf(strValue);
                        if (index > -1)
                            cb.SelectedIndex = index;

                        if (strValue == "Auto")
                            strValue = "0";

                        if (strValue.IndexOf("T") != -1)
                        {
                            strValue = strValue.Replace("T", "");
                            strValue = strValue.Trim();
                        }
                        this.CurrentSetting[42] = int.TryParse(strValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strValue);
                    }
                    // TRWSR fills slot 43, the highest slot on this path.
                    if (strLine.IndexOf("TRWSR =") > -1)
                    {
                        strValue = strLine.Replace("TRWSR =", "").Trim();
                        cb = this.FindName("tRWSR_combobox") as System.Windows.Controls.ComboBox;
                        index = timingrange.csTRWSR2.IndexOf(strValue);
                        if (index > -1)
                            cb.SelectedIndex = index;

                        if (strValue == "Auto")
                            strValue = "0";

                        if (strValue.IndexOf("T") != -1)
                        {
                            strValue = strValue.Replace("T", "");
                            strValue = strValue.Trim();
                        }
                        this.CurrentSetting[43] = int.TryParse(strValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strValue);
                    }
                }
                else
                {
                    // Only "HasWell" reaches this branch. These blocks build the numeric text in a
                    // separate strNum and keep strValue raw, so the slot can be set before the box
                    // lookup and the lookup still sees the original text. The result is the same
                    // as the other blocks' steps. Example: "TRDRD = 4T" gives strNum "4", slot 44
                    // becomes 4, and "4T" is looked up in csTRDRD.
                    if (strLine.IndexOf("TRDRD =") > -1)
                    {
                        strValue = strLine.Replace("TRDRD =", "").Trim();
                        // "Auto" is tested against the whole value before any T is removed, which
                        // matches the order of the separate steps in the other blocks.
                        string strNum = strValue == "Auto" ? "0" : strValue.Replace("T", "").Trim();
                        // The same two-stage parse as elsewhere, so a value neither call accepts
                        // throws here before the ComboBox is touched.
                        this.CurrentSetting[44] = int.TryParse(strNum, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strNum);
                        cb = this.FindName("tRDRD_combobox") as System.Windows.Controls.ComboBox;
                        index = timingrange.csTRDRD.IndexOf(strValue);
                        if (index > -1)
                            cb.SelectedIndex = index;
                    }
                    // The remaining HasWell keys fill consecutive slots in block order: TRDRDDR
                    // 45, TRDRDDD 46, TWRWR 47, TWRWRDR 48, TWRWRDD 49, TWRRD 50, TWRRDDR 51,
                    // TWRRDDD 52, TRDWR 53, TRDWRDR 54, TRDWRDD 55.
                    if (strLine.IndexOf("TRDRDDR =") > -1)
                    {
                        strValue = strLine.Replace("TRDRDDR =", "").Trim();
                        string strNum = strValue == "Auto" ? "0" : strValue.Replace("T", "").Trim();
                        this.CurrentSetting[45] = int.TryParse(strNum, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strNum);

                        cb = this.FindName("tRDRDDR_combobox") as System.Windows.Controls.ComboBox;
                        index = timingrange.csTRDRDDR.IndexOf(strValue);
                        if (index > -1)
                            cb.SelectedIndex = index;

                    }
                    if (strLine.IndexOf("TRDRDDD =") > -1)
                    {
                        strValue = strLine.Replace("TRDRDDD =", "").Trim();
                        string strNum = strValue == "Auto" ? "0" : strValue.Replace("T", "").Trim();
                        this.CurrentSetting[46] = int.TryParse(strNum, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strNum);
                        cb = this.FindName("tRDRDDD_combobox") as System.Windows.Controls.ComboBox;
                        index = timingrange.csTRDRDDD.IndexOf(strValue);
                        if (index > -1)
                            cb.SelectedIndex = index;
                    }
                    // A "TWRWR =" line does not contain "TWR =", so the TWR block above does not
                    // also pick it up.
                    if (strLine.IndexOf("TWRWR =") > -1)
                    {
                        strValue = strLine.Replace("TWRWR =", "").Trim();
                        string strNum = strValue == "Auto" ? "0" : strValue.Replace("T", "").Trim();
                        this.CurrentSetting[47] = int.TryParse(strNum, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strNum);
                        cb = this.FindName("tWRWR_combobox") as System.Windows.Controls.ComboBox;
                        index = timingrange.csTWRWR.IndexOf(strValue);
                        if (index > -1)
                            cb.SelectedIndex = index;
                    }
                    if (strLine.IndexOf("TWRWRDR =") > -1)
                    {
                        strValue = strLine.Replace("TWRWRDR =", "").Trim();
                        string strNum = strValue == "Auto" ? "0" : strValue.Replace("T", "").Trim();
                        this.CurrentSetting[48] = int.TryParse(strNum, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strNum);
                        cb = this.FindName("tWRWRDR_combobox") as System.Windows.Controls.ComboBox;
                        index = timingrange.csTWRWRDR.IndexOf(strValue);
                        if (index > -1)
                            cb.SelectedIndex = index;
                    }
                    if (strLine.IndexOf("TWRWRDD =") > -1)
                    {
                        strValue = strLine.Replace("TWRWRDD =", "").Trim();
                        string strNum = strValue == "Auto" ? "0" : strValue.Replace("T", "").Trim();
                        this.CurrentSetting[49] = int.TryParse(strNum, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strNum);
                        cb = this.FindName("tWRWRDD_combobox") as System.Windows.Controls.ComboBox;
                        index = timingrange.csTWRWRDD.IndexOf(strValue);
                        if (index > -1)
                            cb.SelectedIndex = index;
                    }
                    // "TWRRD =" does not match the longer "TWRRDDR =" and "TWRRDDD =" lines,
                    // because D follows its final D there.
                    if (strLine.IndexOf("TWRRD =") > -1)
                    {
                        strValue = strLine.Replace("TWRRD =", "").Trim();
                        string strNum = strValue == "Auto" ? "0" : strValue.Replace("T", "").Trim();
                        this.CurrentSetting[50] = int.TryParse(strNum, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strNum);
                        cb = this.FindName("tWRRD_combobox") as System.Windows.Controls.ComboBox;
                        index = timingrange.csTWRRD.IndexOf(strValue);
                        if (index > -1)
                            cb.SelectedIndex = index;
                    }
                    if (strLine.IndexOf("TWRRDDR =") > -1)
                    {
                        strValue = strLine.Replace("TWRRDDR =", "").Trim();
                        string strNum = strValue == "Auto" ? "0" : strValue.Replace("T", "").Trim();
                        this.CurrentSetting[51] = int.TryParse(strNum, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strNum);
                        cb = this.FindName("tWRRDDR_combobox") as System.Windows.Controls.ComboBox;
                        index = timingrange.csTWRRDDR.IndexOf(strValue);
                        if (index > -1)
                            cb.SelectedIndex = index;
                    }
                    if (strLine.IndexOf("TWRRDDD =") > -1)
                    {
                        strValue = strLine.Replace("TWRRDDD =", "").Trim();
                        string strNum = strValue == "Auto" ? "0" : strValue.Replace("T", "").Trim();
                        this.CurrentSetting[52] = int.TryParse(strNum, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strNum);
                        cb = this.FindName("tWRRDDD_combobox") as System.Windows.Controls.ComboBox;
                        index = timingrange.csTWRRDDD.IndexOf(strValue);
                        if (index > -1)
                            cb.SelectedIndex = index;
                    }

                    // TRDWR and its DR and DD variants end the HasWell set, at slots 53 to 55.
                    if (strLine.IndexOf("TRDWR =") > -1)
                    {
                        strValue = strLine.Replace("TRDWR =", "").Trim();
                        string strNum = strValue == "Auto" ? "0" : strValue.Replace("T", "").Trim();
                        this.CurrentSetting[53] = int.TryParse(strNum, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strNum);
                        cb = this.FindName("tRDWR_combobox") as System.Windows.Controls.ComboBox;
                        index = timingrange.csTRDWR.IndexOf(strValue);
                        if (index > -1)
                            cb.SelectedIndex = index;
                    }
                    if (strLine.IndexOf("TRDWRDR =") > -1)
                    {
                        strValue = strLine.Replace("TRDWRDR =", "").Trim();
                        string strNum = strValue == "Auto" ? "0" : strValue.Replace("T", "").Trim();
                        this.CurrentSetting[54] = int.TryParse(strNum, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strNum);
                        cb = this.FindName("tRDWRDR_combobox") as System.Windows.Controls.ComboBox;
                        index = timingrange.csTRDWRDR.IndexOf(strValue);
                        if (index > -1)
                            cb.SelectedIndex = index;
                    }
                    if (strLine.IndexOf("TRDWRDD =") > -1)
                    {
                        strValue = strLine.Replace("TRDWRDD =", "").Trim();
                        string strNum = strValue == "Auto" ? "0" : strValue.Replace("T", "").Trim();
                        // TRDWRDD goes to slot 55, the highest slot written on the HasWell path.
                        this.CurrentSetting[55] = int.TryParse(strNum, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(strNum);
                        cb = this.FindName("tRDWRDD_combobox") as System.Windows.Controls.ComboBox;
                        index = timingrange.csTRDWRDD.IndexOf(strValue);
                        if (index > -1)
                            cb.SelectedIndex = index;
                    }
                }
            }
            // Closing the StreamReader also closes the stream it wraps, so st cannot be read again
            // after the load returns.
            file.Close();
        }
    }
}
