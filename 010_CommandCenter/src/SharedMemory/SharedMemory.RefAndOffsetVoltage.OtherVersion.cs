/*
 * Fills the shared block's reference-voltage entries (RefVol1 to RefVol10) and voltage-offset
 * entries (VolOffset1 to VolOffset6) from what sMB reports for the board. Each entry follows the
 * same steps. If SystemInfor returns a non-empty name for its index, the entry gets a name, unit,
 * display format and index limits. It then gets a float table built from one of sMB.vt's integer
 * lists, plus the current and default values read through getVol and getVolDefault. TD_INIT_RefVOL
 * ends by setting binit4end, and TD_INIT_OffsetVOL ends by setting binit5end, each right after
 * writing its log line.
 */
namespace CommandCenter.SharedMemory
{
    using System;
    using System.IO.MemoryMappedFiles;
    using System.Windows.Controls;
    using System.Windows;
    using System.Windows.Threading;


    /// <summary>
    /// Shared Memory Class
    /// </summary>
    internal partial class SharedMemory
    {
        /// <summary>
        /// Shared Memory Activation
        /// </summary>
        private void TD_INIT_RefVOL()
        {
            // ivalue receives each initial reading from getVol by ref, and it is set back to 0
            // before each later block so one entry's reading does not carry into the next.
            int ivalue = 0;
            int i;
            // An empty name from SystemInfor means this entry is not offered, so the whole block
            // is skipped and RefVol1 keeps whatever it held before.
            if (sMB.SystemInfor(14, 0) != "")
            {
                // Only the " (V)" suffix is removed from the reported name. The offset entries
                // further down keep their names exactly as reported.
                gpSharedBlock.RefVol1.szSrcName = sMB.SystemInfor(14, 0).Replace(" (V)", ""); //電壓來源控制
                gpSharedBlock.RefVol1.szSrcUnits = "V";
                // The format uses C printf style with four decimals, so a table value of 1.25
                // would show as 1.2500.
                gpSharedBlock.RefVol1.szRecommendedFormat = "%2.4f"; //回授電壓格式(LCD顯示)
                gpSharedBlock.RefVol1.dwMinLimit = 0;
                // The upper limit is the last index of DDRRef, so the limits span exactly the
                // filled part of the table. With an empty list, Count - 1 is -1, and in an
                // unchecked context the cast turns it into uint.MaxValue.
                gpSharedBlock.RefVol1.dwMaxLimit = (uint)(sMB.vt.DDRRef.Count - 1);
                //電壓值真實儲存的地方
                gpSharedBlock.RefVol1.SrcAlldata = new float[2080];
                // The table always has 2080 slots. It is filled only when the list fits. Otherwise
                // no values are copied, slot 0 is written as 0, and all slots stay at the zero a
                // new float array starts with.
                if (2080 >= sMB.vt.DDRRef.Count)
                {
                    // Each raw entry is divided by 100000 and negative results are clamped to 0.
                    // For example, raw values [-500, 60000, 125000] give 0, 0.6 and 1.25 in slots
                    // 0 to 2, slots 3 and up stay 0, and dwMaxLimit becomes 2.
                    for (i = 0; i < sMB.vt.DDRRef.Count; i++)
                        gpSharedBlock.RefVol1.SrcAlldata[i] = (sMB.vt.DDRRef[i] / 100000.0f < 0.0f) ? 0.0f : sMB.vt.DDRRef[i] / 100000.0f;
                }
                else
                    gpSharedBlock.RefVol1.SrcAlldata[0] = 0.0f;
                //----- End -----

                sMB.getVol(14, ref ivalue, true); //讀初值
                //----目前實際電壓設定內容----
                gpSharedBlock.RefVol1.dwData = (uint)ivalue;
                // dwData and dwCurrentData both start from the same reading, so the entry begins
                // with no difference between them.
                gpSharedBlock.RefVol1.dwCurrentData = (uint)ivalue;
                //---------------------------

                gpSharedBlock.RefVol1.dwGroup = 1;
                // Each reference entry gets its own dwID. RefVol1 to RefVol10 use 11 to 20, except
                // that RefVol6 takes the value of the SECTION_EXTEND_SIZE constant.
                gpSharedBlock.RefVol1.dwID = 11;
                // The default is read with the same index (14) used for the name and the initial
                // value.
                gpSharedBlock.RefVol1.dwDefault = (uint)sMB.getVolDefault(14); //Default Value
            }

            // Reset so RefVol2 does not start from RefVol1's reading if getVol leaves ivalue
            // unchanged.
            ivalue = 0;
            if (sMB.SystemInfor(15, 0) != "")
            {
                gpSharedBlock.RefVol2.szSrcName = sMB.SystemInfor(15, 0).Replace(" (V)", "");
                gpSharedBlock.RefVol2.szSrcUnits = "V";
                gpSharedBlock.RefVol2.szRecommendedFormat = "%2.4f";
                gpSharedBlock.RefVol2.dwMinLimit = 0;
                // This first limit and the DDRRef fill below are the baseline. The AMD/X99 check
                // further down can replace both with DDRRef2.
                gpSharedBlock.RefVol2.dwMaxLimit = (uint)(sMB.vt.DDRRef.Count - 1);

                gpSharedBlock.RefVol2.SrcAlldata = new float[2080];
                // Same fit check and clamp as RefVol1, applied to the shared DDRRef list.
                if (2080 >= sMB.vt.DDRRef.Count)
                {
                    for (i = 0; i < sMB.vt.DDRRef.Count; i++)
                        gpSharedBlock.RefVol2.SrcAlldata[i] = (sMB.vt.DDRRef[i] / 100000.0f < 0.0f) ? 0.0f : sMB.vt.DDRRef[i] / 100000.0f;
                }
                else
                    gpSharedBlock.RefVol2.SrcAlldata[0] = 0.0f;

                //X99 範圍不一樣
                if ((sMB.SystemInfor(128, 0) == "AMD") || (sMB.SystemInfor(129, 0) == "X99"))
                {
                    // When SystemInfor(128) reports "AMD" or SystemInfor(129) reports "X99", the
                    // limit and table switch to DDRRef2. Slots are overwritten only up to
                    // DDRRef2.Count. If DDRRef had 10 entries and DDRRef2 has 6, slots 6 to 9 keep
                    // the DDRRef values, but dwMaxLimit becomes 5.
                    gpSharedBlock.RefVol2.dwMaxLimit = (uint)(sMB.vt.DDRRef2.Count - 1);
                    // If DDRRef2 is longer than 2080, only slot 0 is set to 0 here. The other
                    // slots keep what the DDRRef fill above wrote.
                    if (2080 >= sMB.vt.DDRRef2.Count)
                    {
                        for (i = 0; i < sMB.vt.DDRRef2.Count; i++)
                            gpSharedBlock.RefVol2.SrcAlldata[i] = (sMB.vt.DDRRef2[i] / 100000.0f < 0.0f) ? 0.0f : sMB.vt.DDRRef2[i] / 100000.0f;
                    }
                    else
                        gpSharedBlock.RefVol2.SrcAlldata[0] = 0.0f;
                }

                // The initial reading is taken after the table and limits are final, using the
                // same index (15) as the name lookup.
                sMB.getVol(15, ref ivalue, true); //讀初值
                gpSharedBlock.RefVol2.dwData = (uint)ivalue;
                gpSharedBlock.RefVol2.dwCurrentData = (uint)ivalue;
                gpSharedBlock.RefVol2.dwGroup = 1;
                // The IDs continue in order after RefVol1's 11.
                gpSharedBlock.RefVol2.dwID = 12;
                gpSharedBlock.RefVol2.dwDefault = (uint)sMB.getVolDefault(15);
            }

            ivalue = 0;
            // The name for the third entry is looked up by the constant EWX_FORCEIFHUNG, while its
            // initial value and default below are read with index 16.
            if (sMB.SystemInfor(EWX_FORCEIFHUNG, 0) != "")
            {
                gpSharedBlock.RefVol3.szSrcName = sMB.SystemInfor(EWX_FORCEIFHUNG, 0).Replace(" (V)", "");
                gpSharedBlock.RefVol3.szSrcUnits = "V";
                gpSharedBlock.RefVol3.szRecommendedFormat = "%2.4f";
                gpSharedBlock.RefVol3.dwMinLimit = 0;
                // As with RefVol2, this DDRRef-based limit and table are the baseline that the
                // AMD/X99 branch may replace.
                gpSharedBlock.RefVol3.dwMaxLimit = (uint)(sMB.vt.DDRRef.Count - 1);

                gpSharedBlock.RefVol3.SrcAlldata = new float[2080];
                if (2080 >= sMB.vt.DDRRef.Count)
                {
                    for (i = 0; i < sMB.vt.DDRRef.Count; i++)
                        gpSharedBlock.RefVol3.SrcAlldata[i] = (sMB.vt.DDRRef[i] / 100000.0f < 0.0f) ? 0.0f : sMB.vt.DDRRef[i] / 100000.0f;
                }
                else
                    gpSharedBlock.RefVol3.SrcAlldata[0] = 0.0f;

                //X99 範圍不一樣
                if ((sMB.SystemInfor(128, 0) == "AMD") || (sMB.SystemInfor(129, 0) == "X99"))
                {
                    // On AMD or X99 the third entry uses DDRRef3 for both its limit and its table.
                    // Slots past DDRRef3.Count keep the DDRRef values written above.
                    gpSharedBlock.RefVol3.dwMaxLimit = (uint)(sMB.vt.DDRRef3.Count - 1);
                    if (2080 >= sMB.vt.DDRRef3.Count)
                    {
                        for (i = 0; i < sMB.vt.DDRRef3.Count; i++)
                            gpSharedBlock.RefVol3.SrcAlldata[i] = (sMB.vt.DDRRef3[i] / 100000.0f < 0.0f) ? 0.0f : sMB.vt.DDRRef3[i] / 100000.0f;
                    }
                    else
                        gpSharedBlock.RefVol3.SrcAlldata[0] = 0.0f;
                }

                // Index 16 is used for the reading and the default even though the name came from
                // EWX_FORCEIFHUNG.
                sMB.getVol(16, ref ivalue, true); //讀初值
                gpSharedBlock.RefVol3.dwData = (uint)ivalue;
                gpSharedBlock.RefVol3.dwCurrentData = (uint)ivalue;
                gpSharedBlock.RefVol3.dwGroup = 1;
                gpSharedBlock.RefVol3.dwID = 13;
                gpSharedBlock.RefVol3.dwDefault = (uint)sMB.getVolDefault(16);
            }

            ivalue = 0;
            if (sMB.SystemInfor(17, 0) != "")
            {
                gpSharedBlock.RefVol4.szSrcName = sMB.SystemInfor(17, 0).Replace(" (V)", "");
                gpSharedBlock.RefVol4.szSrcUnits = "V";
                gpSharedBlock.RefVol4.szRecommendedFormat = "%2.4f";
                gpSharedBlock.RefVol4.dwMinLimit = 0;
                // RefVol4 uses the same two-stage fill as RefVol2 and RefVol3: DDRRef first, then
                // DDRRef4 when the AMD/X99 check matches.
                gpSharedBlock.RefVol4.dwMaxLimit = (uint)(sMB.vt.DDRRef.Count - 1);

                gpSharedBlock.RefVol4.SrcAlldata = new float[2080];
                if (2080 >= sMB.vt.DDRRef.Count)
                {
                    for (i = 0; i < sMB.vt.DDRRef.Count; i++)
                        gpSharedBlock.RefVol4.SrcAlldata[i] = (sMB.vt.DDRRef[i] / 100000.0f < 0.0f) ? 0.0f : sMB.vt.DDRRef[i] / 100000.0f;
                }
                else
                    gpSharedBlock.RefVol4.SrcAlldata[0] = 0.0f;

                //X99 範圍不一樣
                if ((sMB.SystemInfor(128, 0) == "AMD") || (sMB.SystemInfor(129, 0) == "X99"))
                {
                    // In the override, both the limit and the table come from DDRRef4, so the
                    // upper limit matches the last index DDRRef4 fills.
                    gpSharedBlock.RefVol4.dwMaxLimit = (uint)(sMB.vt.DDRRef4.Count - 1);

                    if (2080 >= sMB.vt.DDRRef4.Count)
                    {
                        for (i = 0; i < sMB.vt.DDRRef4.Count; i++)
                            gpSharedBlock.RefVol4.SrcAlldata[i] = (sMB.vt.DDRRef4[i] / 100000.0f < 0.0f) ? 0.0f : sMB.vt.DDRRef4[i] / 100000.0f;
                    }
                    else
                        gpSharedBlock.RefVol4.SrcAlldata[0] = 0.0f;
                }

                // The reading uses index 17, the same one used for the name lookup of this entry.
                sMB.getVol(17, ref ivalue, true); //讀初值
                gpSharedBlock.RefVol4.dwData = (uint)ivalue;
                gpSharedBlock.RefVol4.dwCurrentData = (uint)ivalue;
                gpSharedBlock.RefVol4.dwGroup = 1;
                gpSharedBlock.RefVol4.dwID = 14;
                gpSharedBlock.RefVol4.dwDefault = (uint)sMB.getVolDefault(17);
            }
            ivalue = 0;
            if (sMB.SystemInfor(18, 0) != "")
            {
                gpSharedBlock.RefVol5.szSrcName = sMB.SystemInfor(18, 0).Replace(" (V)", "");
                gpSharedBlock.RefVol5.szSrcUnits = "V";
                gpSharedBlock.RefVol5.szRecommendedFormat = "%2.4f";
                gpSharedBlock.RefVol5.dwMinLimit = 0;
                // From RefVol5 on, each entry has its own list from the start (DDRRef5 to
                // DDRRef10), with no AMD/X99 branch.
                gpSharedBlock.RefVol5.dwMaxLimit = (uint)(sMB.vt.DDRRef5.Count - 1);

                gpSharedBlock.RefVol5.SrcAlldata = new float[2080];
                if (2080 >= sMB.vt.DDRRef5.Count)
                {
                    // Same scaling as above. A raw value of 90000 becomes 0.9, and any negative
                    // raw value becomes 0.
                    for (i = 0; i < sMB.vt.DDRRef5.Count; i++)
                        gpSharedBlock.RefVol5.SrcAlldata[i] = (sMB.vt.DDRRef5[i] / 100000.0f < 0.0f) ? 0.0f : sMB.vt.DDRRef5[i] / 100000.0f;
                }
                else
                    gpSharedBlock.RefVol5.SrcAlldata[0] = 0.0f;

                // Index 18 ties this reading to the name read from SystemInfor(18).
                sMB.getVol(18, ref ivalue, true); //讀初值
                gpSharedBlock.RefVol5.dwData = (uint)ivalue;
                gpSharedBlock.RefVol5.dwCurrentData = (uint)ivalue;
                gpSharedBlock.RefVol5.dwGroup = 1;
                gpSharedBlock.RefVol5.dwID = 15;
                gpSharedBlock.RefVol5.dwDefault = (uint)sMB.getVolDefault(18);
            }
            ivalue = 0;
            if (sMB.SystemInfor(19, 0) != "")
            {
                gpSharedBlock.RefVol6.szSrcName = sMB.SystemInfor(19, 0).Replace(" (V)", "");
                gpSharedBlock.RefVol6.szSrcUnits = "V";
                gpSharedBlock.RefVol6.szRecommendedFormat = "%2.4f";
                gpSharedBlock.RefVol6.dwMinLimit = 0;
                // The limit comes from DDRRef6, the same list that fills this entry's table.
                gpSharedBlock.RefVol6.dwMaxLimit = (uint)(sMB.vt.DDRRef6.Count - 1);

                gpSharedBlock.RefVol6.SrcAlldata = new float[2080];
                if (2080 >= sMB.vt.DDRRef6.Count)
                {
                    for (i = 0; i < sMB.vt.DDRRef6.Count; i++)
                        gpSharedBlock.RefVol6.SrcAlldata[i] = (sMB.vt.DDRRef6[i] / 100000.0f < 0.0f) ? 0.0f : sMB.vt.DDRRef6[i] / 100000.0f;
                }
                else
                    gpSharedBlock.RefVol6.SrcAlldata[0] = 0.0f;

                sMB.getVol(19, ref ivalue, true); //讀初值
                gpSharedBlock.RefVol6.dwData = (uint)ivalue;
                gpSharedBlock.RefVol6.dwCurrentData = (uint)ivalue;
                gpSharedBlock.RefVol6.dwGroup = 1;
                // The ID is taken from the SECTION_EXTEND_SIZE constant rather than a literal.
                // Changing that constant changes this entry's ID too.
                gpSharedBlock.RefVol6.dwID = SECTION_EXTEND_SIZE;
                gpSharedBlock.RefVol6.dwDefault = (uint)sMB.getVolDefault(19);
            }
            ivalue = 0;
            if (sMB.SystemInfor(20, 0) != "")
            {
                gpSharedBlock.RefVol7.szSrcName = sMB.SystemInfor(20, 0).Replace(" (V)", "");
                gpSharedBlock.RefVol7.szSrcUnits = "V";
                gpSharedBlock.RefVol7.szRecommendedFormat = "%2.4f";
                gpSharedBlock.RefVol7.dwMinLimit = 0;
                // The limit and table for RefVol7 both come from DDRRef7.
                gpSharedBlock.RefVol7.dwMaxLimit = (uint)(sMB.vt.DDRRef7.Count - 1);

                gpSharedBlock.RefVol7.SrcAlldata = new float[2080];
                if (2080 >= sMB.vt.DDRRef7.Count)
                {
                    for (i = 0; i < sMB.vt.DDRRef7.Count; i++)
                        gpSharedBlock.RefVol7.SrcAlldata[i] = (sMB.vt.DDRRef7[i] / 100000.0f < 0.0f) ? 0.0f : sMB.vt.DDRRef7[i] / 100000.0f;
                }
                else
                    gpSharedBlock.RefVol7.SrcAlldata[0] = 0.0f;

                sMB.getVol(20, ref ivalue, true); //讀初值
                gpSharedBlock.RefVol7.dwData = (uint)ivalue;
                gpSharedBlock.RefVol7.dwCurrentData = (uint)ivalue;
                gpSharedBlock.RefVol7.dwGroup = 1;
                gpSharedBlock.RefVol7.dwID = 17;
                // Each getVolDefault index in this method matches its entry's getVol index.
                gpSharedBlock.RefVol7.dwDefault = (uint)sMB.getVolDefault(20);
            }
            ivalue = 0;
            if (sMB.SystemInfor(21, 0) != "")
            {
                gpSharedBlock.RefVol8.szSrcName = sMB.SystemInfor(21, 0).Replace(" (V)", "");
                gpSharedBlock.RefVol8.szSrcUnits = "V";
                gpSharedBlock.RefVol8.szRecommendedFormat = "%2.4f";
                gpSharedBlock.RefVol8.dwMinLimit = 0;
                // The limit and table for RefVol8 both come from DDRRef8.
                gpSharedBlock.RefVol8.dwMaxLimit = (uint)(sMB.vt.DDRRef8.Count - 1);

                gpSharedBlock.RefVol8.SrcAlldata = new float[2080];
                if (2080 >= sMB.vt.DDRRef8.Count)
                {
                    for (i = 0; i < sMB.vt.DDRRef8.Count; i++)
                        gpSharedBlock.RefVol8.SrcAlldata[i] = (sMB.vt.DDRRef8[i] / 100000.0f < 0.0f) ? 0.0f : sMB.vt.DDRRef8[i] / 100000.0f;
                }
                else
                    gpSharedBlock.RefVol8.SrcAlldata[0] = 0.0f;

                sMB.getVol(21, ref ivalue, true); //讀初值
                gpSharedBlock.RefVol8.dwData = (uint)ivalue;
                gpSharedBlock.RefVol8.dwCurrentData = (uint)ivalue;
                gpSharedBlock.RefVol8.dwGroup = 1;
                gpSharedBlock.RefVol8.dwID = 18;
                gpSharedBlock.RefVol8.dwDefault = (uint)sMB.getVolDefault(21);
            }
            ivalue = 0;
            if (sMB.SystemInfor(22, 0) != "")
            {
                gpSharedBlock.RefVol9.szSrcName = sMB.SystemInfor(22, 0).Replace(" (V)", "");
                gpSharedBlock.RefVol9.szSrcUnits = "V";
                gpSharedBlock.RefVol9.szRecommendedFormat = "%2.4f";
                gpSharedBlock.RefVol9.dwMinLimit = 0;
                // The limit and table for RefVol9 both come from DDRRef9.
                gpSharedBlock.RefVol9.dwMaxLimit = (uint)(sMB.vt.DDRRef9.Count - 1);

                gpSharedBlock.RefVol9.SrcAlldata = new float[2080];
                if (2080 >= sMB.vt.DDRRef9.Count)
                {
                    for (i = 0; i < sMB.vt.DDRRef9.Count; i++)
                        gpSharedBlock.RefVol9.SrcAlldata[i] = (sMB.vt.DDRRef9[i] / 100000.0f < 0.0f) ? 0.0f : sMB.vt.DDRRef9[i] / 100000.0f;
                }
                else
                    gpSharedBlock.RefVol9.SrcAlldata[0] = 0.0f;

                sMB.getVol(22, ref ivalue, true); //讀初值
                gpSharedBlock.RefVol9.dwData = (uint)ivalue;
                gpSharedBlock.RefVol9.dwCurrentData = (uint)ivalue;
                gpSharedBlock.RefVol9.dwGroup = 1;
                gpSharedBlock.RefVol9.dwID = 19;
                gpSharedBlock.RefVol9.dwDefault = (uint)sMB.getVolDefault(22);
            }
            ivalue = 0;
            if (sMB.SystemInfor(23, 0) != "")
            {
                gpSharedBlock.RefVol10.szSrcName = sMB.SystemInfor(23, 0).Replace(" (V)", "");
                gpSharedBlock.RefVol10.szSrcUnits = "V";
                gpSharedBlock.RefVol10.szRecommendedFormat = "%2.4f";
                gpSharedBlock.RefVol10.dwMinLimit = 0;
                // The last reference entry, RefVol10, uses DDRRef10 for its limit and table and
                // takes ID 20.
                gpSharedBlock.RefVol10.dwMaxLimit = (uint)(sMB.vt.DDRRef10.Count - 1);

                gpSharedBlock.RefVol10.SrcAlldata = new float[2080];
                if (2080 >= sMB.vt.DDRRef10.Count)
                {
                    for (i = 0; i < sMB.vt.DDRRef10.Count; i++)
                        gpSharedBlock.RefVol10.SrcAlldata[i] = (sMB.vt.DDRRef10[i] / 100000.0f < 0.0f) ? 0.0f : sMB.vt.DDRRef10[i] / 100000.0f;
                }
                else
                    gpSharedBlock.RefVol10.SrcAlldata[0] = 0.0f;

                sMB.getVol(23, ref ivalue, true); //讀初值
                gpSharedBlock.RefVol10.dwData = (uint)ivalue;
                gpSharedBlock.RefVol10.dwCurrentData = (uint)ivalue;
                gpSharedBlock.RefVol10.dwGroup = 1;
                gpSharedBlock.RefVol10.dwID = 20;
                gpSharedBlock.RefVol10.dwDefault = (uint)sMB.getVolDefault(23);
            }


            // The log line is written only after all ten blocks have run, whether or not each one
            // was filled.
            Class_LogMessage.WriteLog("SaredMemory-RefVol-ok", false);

            // The flag is set as the last step, so it turns true only after every reference entry
            // has been written.
            binit4end = true;
        }

        /// <summary>
        /// Fills VolOffset1 to VolOffset6 from SystemInfor and getVol indices 24 to 29, with IDs 21
        /// to 26. Each entry uses its own VolOffset list in sMB.vt, scaled and clamped the same way
        /// as the reference tables.
        /// </summary>
        private void TD_INIT_OffsetVOL()
        {
            // Unlike the reference method, ivalue is not reset between blocks here. Each block
            // depends on getVol writing its reading into ivalue.
            int ivalue = 0;
            int i;
            if (sMB.SystemInfor(24, 0) != "")
            {
                // The name is stored exactly as reported, with no suffix removed.
                gpSharedBlock.VolOffset1.szSrcName = sMB.SystemInfor(24, 0);
                gpSharedBlock.VolOffset1.szSrcUnits = "V";
                gpSharedBlock.VolOffset1.szRecommendedFormat = "%2.4f";
                gpSharedBlock.VolOffset1.dwMinLimit = 0;
                // The upper limit is the last index of VolOffset1, so the limits cover the filled
                // part of the table. An empty list wraps to uint.MaxValue in an unchecked context.
                gpSharedBlock.VolOffset1.dwMaxLimit = (uint)(sMB.vt.VolOffset1.Count - 1);

                gpSharedBlock.VolOffset1.SrcAlldata = new float[2080];
                if (2080 >= sMB.vt.VolOffset1.Count)
                {
                    // Negative offsets are clamped to 0 here as well. A raw -2000 becomes 0 and a
                    // raw 5000 becomes 0.05.
                    for (i = 0; i < sMB.vt.VolOffset1.Count; i++)
                        gpSharedBlock.VolOffset1.SrcAlldata[i] = (sMB.vt.VolOffset1[i] / 100000.0f < 0.0f) ? 0.0f : sMB.vt.VolOffset1[i] / 100000.0f;
                }
                else
                    gpSharedBlock.VolOffset1.SrcAlldata[0] = 0.0f;

                // The reading and the default both use index 24, the same as the name lookup.
                sMB.getVol(24, ref ivalue, true); //讀初值
                gpSharedBlock.VolOffset1.dwData = (uint)ivalue;
                gpSharedBlock.VolOffset1.dwCurrentData = (uint)ivalue;
                gpSharedBlock.VolOffset1.dwGroup = 1;
                gpSharedBlock.VolOffset1.dwID = 21;
                gpSharedBlock.VolOffset1.dwDefault = (uint)sMB.getVolDefault(24);
            }

            if (sMB.SystemInfor(25, 0) != "")
            {
                gpSharedBlock.VolOffset2.szSrcName = sMB.SystemInfor(25, 0);
                gpSharedBlock.VolOffset2.szSrcUnits = "V";
                gpSharedBlock.VolOffset2.szRecommendedFormat = "%2.4f";
                gpSharedBlock.VolOffset2.dwMinLimit = 0;
                // VolOffset2 follows the same steps, using the VolOffset2 list and index 25.
                gpSharedBlock.VolOffset2.dwMaxLimit = (uint)(sMB.vt.VolOffset2.Count - 1);

                gpSharedBlock.VolOffset2.SrcAlldata = new float[2080];
                if (2080 >= sMB.vt.VolOffset2.Count)
                {
                    for (i = 0; i < sMB.vt.VolOffset2.Count; i++)
                        gpSharedBlock.VolOffset2.SrcAlldata[i] = (sMB.vt.VolOffset2[i] / 100000.0f < 0.0f) ? 0.0f : sMB.vt.VolOffset2[i] / 100000.0f;
                }
                else
                    gpSharedBlock.VolOffset2.SrcAlldata[0] = 0.0f;

                sMB.getVol(25, ref ivalue, true); //讀初值
                gpSharedBlock.VolOffset2.dwData = (uint)ivalue;
                gpSharedBlock.VolOffset2.dwCurrentData = (uint)ivalue;
                gpSharedBlock.VolOffset2.dwGroup = 1;
                gpSharedBlock.VolOffset2.dwID = 22;
                gpSharedBlock.VolOffset2.dwDefault = (uint)sMB.getVolDefault(25);
            }
            if (sMB.SystemInfor(26, 0) != "")
            {
                // VolOffset3 needs a second condition: getVol with index 1 must return a positive
                // result, which is kept in fGPUFreq. This call also passes ivalue by ref, and the
                // getVol(26) call below reads again before ivalue is stored.
                fGPUFreq = sMB.getVol(1, ref ivalue, true);
                // If the result is zero or negative, VolOffset3 is left untouched even though
                // SystemInfor(26) gave a name.
                if (fGPUFreq > 0)
                {
                    gpSharedBlock.VolOffset3.szSrcName = sMB.SystemInfor(26, 0);
                    gpSharedBlock.VolOffset3.szSrcUnits = "V";
                    gpSharedBlock.VolOffset3.szRecommendedFormat = "%2.4f";
                    gpSharedBlock.VolOffset3.dwMinLimit = 0;
                    gpSharedBlock.VolOffset3.dwMaxLimit = (uint)(sMB.vt.VolOffset3.Count - 1);

                    gpSharedBlock.VolOffset3.SrcAlldata = new float[2080];
                    if (2080 >= sMB.vt.VolOffset3.Count)
                    {
                        for (i = 0; i < sMB.vt.VolOffset3.Count; i++)
                            gpSharedBlock.VolOffset3.SrcAlldata[i] = (sMB.vt.VolOffset3[i] / 100000.0f < 0.0f) ? 0.0f : sMB.vt.VolOffset3[i] / 100000.0f;
                    }
                    else
                        gpSharedBlock.VolOffset3.SrcAlldata[0] = 0.0f;

                    // The initial value comes from index 26, after the table is built, and is
                    // stored in both data fields.
                    sMB.getVol(26, ref ivalue, true); //讀初值
                    gpSharedBlock.VolOffset3.dwData = (uint)ivalue;
                    gpSharedBlock.VolOffset3.dwCurrentData = (uint)ivalue;
                    gpSharedBlock.VolOffset3.dwGroup = 1;
                    gpSharedBlock.VolOffset3.dwID = 23;
                    gpSharedBlock.VolOffset3.dwDefault = (uint)sMB.getVolDefault(26);
                }
            }
            if (sMB.SystemInfor(27, 0) != "")
            {
                gpSharedBlock.VolOffset4.szSrcName = sMB.SystemInfor(27, 0);
                gpSharedBlock.VolOffset4.szSrcUnits = "V";
                gpSharedBlock.VolOffset4.szRecommendedFormat = "%2.4f";
                gpSharedBlock.VolOffset4.dwMinLimit = 0;
                // VolOffset4 uses its own list and index 27, with no extra gate.
                gpSharedBlock.VolOffset4.dwMaxLimit = (uint)(sMB.vt.VolOffset4.Count - 1);

                gpSharedBlock.VolOffset4.SrcAlldata = new float[2080];
                if (2080 >= sMB.vt.VolOffset4.Count)
                {
                    for (i = 0; i < sMB.vt.VolOffset4.Count; i++)
                        gpSharedBlock.VolOffset4.SrcAlldata[i] = (sMB.vt.VolOffset4[i] / 100000.0f < 0.0f) ? 0.0f : sMB.vt.VolOffset4[i] / 100000.0f;
                }
                else
                    gpSharedBlock.VolOffset4.SrcAlldata[0] = 0.0f;

                sMB.getVol(27, ref ivalue, true); //讀初值
                gpSharedBlock.VolOffset4.dwData = (uint)ivalue;
                gpSharedBlock.VolOffset4.dwCurrentData = (uint)ivalue;
                gpSharedBlock.VolOffset4.dwGroup = 1;
                gpSharedBlock.VolOffset4.dwID = 24;
                gpSharedBlock.VolOffset4.dwDefault = (uint)sMB.getVolDefault(27);
            }
            if (sMB.SystemInfor(28, 0) != "")
            {
                gpSharedBlock.VolOffset5.szSrcName = sMB.SystemInfor(28, 0);
                gpSharedBlock.VolOffset5.szSrcUnits = "V";
                gpSharedBlock.VolOffset5.szRecommendedFormat = "%2.4f";
                gpSharedBlock.VolOffset5.dwMinLimit = 0;
                // VolOffset5 uses its own list and index 28.
                gpSharedBlock.VolOffset5.dwMaxLimit = (uint)(sMB.vt.VolOffset5.Count - 1);

                gpSharedBlock.VolOffset5.SrcAlldata = new float[2080];
                if (2080 >= sMB.vt.VolOffset5.Count)
                {
                    for (i = 0; i < sMB.vt.VolOffset5.Count; i++)
                        gpSharedBlock.VolOffset5.SrcAlldata[i] = (sMB.vt.VolOffset5[i] / 100000.0f < 0.0f) ? 0.0f : sMB.vt.VolOffset5[i] / 100000.0f;
                }
                else
                    gpSharedBlock.VolOffset5.SrcAlldata[0] = 0.0f;

                sMB.getVol(28, ref ivalue, true); //讀初值
                gpSharedBlock.VolOffset5.dwData = (uint)ivalue;
                gpSharedBlock.VolOffset5.dwCurrentData = (uint)ivalue;
                gpSharedBlock.VolOffset5.dwGroup = 1;
                gpSharedBlock.VolOffset5.dwID = 25;
                gpSharedBlock.VolOffset5.dwDefault = (uint)sMB.getVolDefault(28);
            }
            if (sMB.SystemInfor(29, 0) != "")
            {
                gpSharedBlock.VolOffset6.szSrcName = sMB.SystemInfor(29, 0);
                gpSharedBlock.VolOffset6.szSrcUnits = "V";
                gpSharedBlock.VolOffset6.szRecommendedFormat = "%2.4f";
                gpSharedBlock.VolOffset6.dwMinLimit = 0;
                // VolOffset6 uses its own list and index 29, and it is the last offset entry.
                gpSharedBlock.VolOffset6.dwMaxLimit = (uint)(sMB.vt.VolOffset6.Count - 1);

                gpSharedBlock.VolOffset6.SrcAlldata = new float[2080];
                if (2080 >= sMB.vt.VolOffset6.Count)
                {
                    for (i = 0; i < sMB.vt.VolOffset6.Count; i++)
                        gpSharedBlock.VolOffset6.SrcAlldata[i] = (sMB.vt.VolOffset6[i] / 100000.0f < 0.0f) ? 0.0f : sMB.vt.VolOffset6[i] / 100000.0f;
                }
                else
                    gpSharedBlock.VolOffset6.SrcAlldata[0] = 0.0f;

                sMB.getVol(29, ref ivalue, true); //讀初值
                gpSharedBlock.VolOffset6.dwData = (uint)ivalue;
                gpSharedBlock.VolOffset6.dwCurrentData = (uint)ivalue;
                gpSharedBlock.VolOffset6.dwGroup = 1;
                gpSharedBlock.VolOffset6.dwID = 26;
                gpSharedBlock.VolOffset6.dwDefault = (uint)sMB.getVolDefault(29);
            }
            // The log line is written after all six offset blocks, including any that were
            // skipped.
            Class_LogMessage.WriteLog("SaredMemory-OffsetVol-ok", false);
            // Set last, so binit5end becomes true only once every offset entry has been processed.
            binit5end = true;
        }
    };
}
