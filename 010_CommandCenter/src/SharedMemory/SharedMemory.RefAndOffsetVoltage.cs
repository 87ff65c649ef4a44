/*
 * Copies reference-voltage and offset-voltage settings from the board data held in sMB into slots
 * of the shared block gpSharedBlock. A slot is filled only when sMB.SystemInfor returns a
 * non-empty name for its index. A filled slot gets a unit, a format string, a 0 to Count-1 range,
 * a 2080-entry float table built from a list in sMB.vt (scaled down by 100000 and clamped at
 * zero), the reading from getVol, the default from getVolDefault, group 1 and a fixed ID.
 * TD_INIT_RefVOL covers indices 17–26 and then sets binit4end. TD_INIT_OffsetVOL covers indices
 * 27–32 and then sets binit5end. Its third slot also depends on getVol(1), whose result is kept in
 * the field fGPUFreq.
 */
using System;
using System.Linq;
using CommandCenter.CPU;
using CommandCenter.MB;

namespace CommandCenter.SharedMemory
{
    internal partial class SharedMemory
    {
        /// <summary>
        /// Fills RefVol1 to RefVol10 from SystemInfor indices 17 to 26, one block per slot. A slot
        /// whose name is empty is skipped and keeps whatever the shared block already held. RefVol1
        /// reads the DDRRef list and RefVol5 to RefVol10 read their own numbered lists. RefVol2 to
        /// RefVol4 start from DDRRef and switch to their own list when DDRRef is empty or when the
        /// strings at indices 100/101 match.
        /// </summary>
        private void TD_INIT_RefVOL()
        {
            // icurvol receives each slot's reading from getVol. It is set back to 0 before every
            // later slot, so each slot starts from 0 rather than from the previous slot's reading.
            int icurvol = 0;

            // An empty name skips the whole block, so none of RefVol1's fields are written and the
            // getVol/getVolDefault calls for index 17 are not made.
            if (sMB.SystemInfor(17, 0) != "")
            {
                // The " (V)" suffix is dropped because the unit is stored separately in
                // szSrcUnits. A name such as "A (V)" is stored as "A".
                gpSharedBlock.RefVol1.szSrcName = sMB.SystemInfor(17, 0).Replace(" (V)", "");
                gpSharedBlock.RefVol1.szSrcUnits = "V";
                // "%2.4f" is a printf-style format, so a table value of 1.2 is shown with four
                // decimals as 1.2000.
                gpSharedBlock.RefVol1.szRecommendedFormat = "%2.4f";
                gpSharedBlock.RefVol1.dwMinLimit = 0;
                // The range matches the table positions filled below. With 13 list entries the
                // maximum is 12.
                gpSharedBlock.RefVol1.dwMaxLimit = (uint)(sMB.vt.DDRRef.Count - 1);
                // The table is always 2080 floats whatever the list length, and positions past the
                // list's count keep the 0.0f they get when the array is created.
                gpSharedBlock.RefVol1.SrcAlldata = new float[2080];
                // A list longer than 2080 entries is not copied at all. The else branch writes
                // only entry 0, which is already 0, so the whole table stays zero while dwMaxLimit
                // still follows the full count.
                if (2080 >= sMB.vt.DDRRef.Count)
                {
                    // Each entry is divided by 100000 and any negative result is stored as 0. For
                    // example, 120000 becomes 1.2f, and -5000 would give -0.05, which is stored as
                    // 0.0f.
                    for (int ista = 0; ista < sMB.vt.DDRRef.Count; ista++)
                        gpSharedBlock.RefVol1.SrcAlldata[ista] = sMB.vt.DDRRef[ista] / 100000.0f < 0.0f ? 0.0f : (sMB.vt.DDRRef[ista] / 100000.0f);
                }
                else
                    gpSharedBlock.RefVol1.SrcAlldata[0] = 0.0f;
                // getVol for index 17 writes this slot's reading into icurvol through the ref
                // parameter. Its return value is not used here.
                sMB.getVol(17, ref icurvol, true);

                // dwData and dwCurrentData are both set from the same reading, so right after init
                // the two fields agree.
                gpSharedBlock.RefVol1.dwData = (uint)icurvol;
                gpSharedBlock.RefVol1.dwCurrentData = (uint)icurvol;
                // Every slot in both methods uses group 1. IDs follow the SystemInfor index minus
                // 6, so index 17 gets ID 11 and index 26 gets ID 20.
                gpSharedBlock.RefVol1.dwGroup = 1;
                gpSharedBlock.RefVol1.dwID = 11;
                // The default is read for the same index as the name and the current value, and is
                // cast to uint the same way.
                gpSharedBlock.RefVol1.dwDefault = (uint)sMB.getVolDefault(17);
            }

            // Set back to 0 so RefVol2 does not start from RefVol1's reading.
            icurvol = 0;
            // tempcount is reused by RefVol2, RefVol3 and RefVol4 to hold whichever list count
            // decides their range.
            int tempcount;
            if (sMB.SystemInfor(18, 0) != "")
            {
                gpSharedBlock.RefVol2.szSrcName = sMB.SystemInfor(18, 0).Replace(" (V)", "");
                gpSharedBlock.RefVol2.szSrcUnits = "V";
                gpSharedBlock.RefVol2.szRecommendedFormat = "%2.4f";
                gpSharedBlock.RefVol2.dwMinLimit = 0;
                // The limit falls back to DDRRef2 only when DDRRef is empty, and the table below
                // follows the same list. So when DDRRef has entries, both the range and the
                // values come from the shared list.
                tempcount = sMB.vt.DDRRef.Count == 0 ? sMB.vt.DDRRef2.Count : sMB.vt.DDRRef.Count;
                // When both lists are empty, tempcount is 0 and the limit is set to 0 instead of 0
                // - 1. With 20 DDRRef entries the limit is 19.
                gpSharedBlock.RefVol2.dwMaxLimit = (uint)(tempcount == 0 ? 0 : tempcount - 1);

                // The table is first filled from the shared DDRRef list, exactly as for RefVol1.
                gpSharedBlock.RefVol2.SrcAlldata = new float[2080];
                if (2080 >= sMB.vt.DDRRef.Count)
                {
                    for (int ista = 0; ista < sMB.vt.DDRRef.Count; ista++)
                        gpSharedBlock.RefVol2.SrcAlldata[ista] = sMB.vt.DDRRef[ista] / 100000.0f < 0.0f ? 0.0f : (sMB.vt.DDRRef[ista] / 100000.0f);
                }
                else
                    gpSharedBlock.RefVol2.SrcAlldata[0] = 0.0f;
                // DDRRef2 fills the table only when DDRRef has no entries. In that case the loop
                // above wrote nothing, so the table holds just DDRRef2's values. If DDRRef2 has
                // more than 2080 entries this step is skipped and the table stays zero.
                if (sMB.vt.DDRRef.Count == 0 && 2080 >= sMB.vt.DDRRef2.Count)
                {
                    for (int ista = 0; ista < sMB.vt.DDRRef2.Count; ista++)
                        gpSharedBlock.RefVol2.SrcAlldata[ista] = sMB.vt.DDRRef2[ista] / 100000.0f < 0.0f ? 0.0f : (sMB.vt.DDRRef2[ista] / 100000.0f);
                }
                // When either platform string matches its literal, DDRRef2 decides both the range
                // and the table, even if DDRRef has entries. This step runs after the two loops
                // above, so it has the last word.
                if (sMB.SystemInfor(100, 0) == "AMD" || sMB.SystemInfor(101, 0) == "X99")
                {
                    // This replaces the limit taken from tempcount. With 8 DDRRef2 entries the
                    // limit is 7, whatever DDRRef's size.
                    gpSharedBlock.RefVol2.dwMaxLimit = (uint)(sMB.vt.DDRRef2.Count - 1);
                    // Only the first DDRRef2.Count positions are overwritten. With 20 DDRRef
                    // entries and 8 DDRRef2 entries, positions 8–19 keep the DDRRef values copied
                    // earlier. If DDRRef2 has more than 2080 entries, all the DDRRef values stay.
                    if (2080 >= sMB.vt.DDRRef2.Count)
                    {
                        for (int ista = 0; ista < sMB.vt.DDRRef2.Count; ista++)
                            gpSharedBlock.RefVol2.SrcAlldata[ista] = sMB.vt.DDRRef2[ista] / 100000.0f < 0.0f ? 0.0f : (sMB.vt.DDRRef2[ista] / 100000.0f);
                    }
                    else
                        gpSharedBlock.RefVol2.SrcAlldata[0] = 0.0f;
                }

                // The reading is taken after the name, range and table are set, and is stored
                // unchanged as a uint.
                sMB.getVol(18, ref icurvol, true);

                gpSharedBlock.RefVol2.dwData = (uint)icurvol;
                gpSharedBlock.RefVol2.dwCurrentData = (uint)icurvol;
                gpSharedBlock.RefVol2.dwGroup = 1;
                // Index 18 maps to ID 12.
                gpSharedBlock.RefVol2.dwID = 12;
                gpSharedBlock.RefVol2.dwDefault = (uint)sMB.getVolDefault(18);
            }

            icurvol = 0;
            // RefVol3 repeats RefVol2's steps with index 19, DDRRef3 as its own list and ID 13.
            if (sMB.SystemInfor(19, 0) != "")
            {
                gpSharedBlock.RefVol3.szSrcName = sMB.SystemInfor(19, 0).Replace(" (V)", "");
                gpSharedBlock.RefVol3.szSrcUnits = "V";
                gpSharedBlock.RefVol3.szRecommendedFormat = "%2.4f";
                gpSharedBlock.RefVol3.dwMinLimit = 0;
                // The range follows DDRRef when it has entries, otherwise DDRRef3.
                tempcount = sMB.vt.DDRRef.Count == 0 ? sMB.vt.DDRRef3.Count : sMB.vt.DDRRef.Count;
                gpSharedBlock.RefVol3.dwMaxLimit = (uint)(tempcount == 0 ? 0 : tempcount - 1);

                gpSharedBlock.RefVol3.SrcAlldata = new float[2080];
                if (2080 >= sMB.vt.DDRRef.Count)
                {
                    for (int ista = 0; ista < sMB.vt.DDRRef.Count; ista++)
                        gpSharedBlock.RefVol3.SrcAlldata[ista] = sMB.vt.DDRRef[ista] / 100000.0f < 0.0f ? 0.0f : (sMB.vt.DDRRef[ista] / 100000.0f);
                }
                else
                    gpSharedBlock.RefVol3.SrcAlldata[0] = 0.0f;
                // DDRRef3 fills the table only when DDRRef is empty and DDRRef3 fits in 2080
                // entries.
                if (sMB.vt.DDRRef.Count == 0 && 2080 >= sMB.vt.DDRRef3.Count)
                {
                    for (int ista = 0; ista < sMB.vt.DDRRef3.Count; ista++)
                        gpSharedBlock.RefVol3.SrcAlldata[ista] = sMB.vt.DDRRef3[ista] / 100000.0f < 0.0f ? 0.0f : (sMB.vt.DDRRef3[ista] / 100000.0f);
                }
                // The same platform strings let DDRRef3 override the range and the first
                // DDRRef3.Count table entries.
                if (sMB.SystemInfor(100, 0) == "AMD" || sMB.SystemInfor(101, 0) == "X99")
                {
                    gpSharedBlock.RefVol3.dwMaxLimit = (uint)(sMB.vt.DDRRef3.Count - 1);
                    if (2080 >= sMB.vt.DDRRef3.Count)
                    {
                        for (int ista = 0; ista < sMB.vt.DDRRef3.Count; ista++)
                            gpSharedBlock.RefVol3.SrcAlldata[ista] = sMB.vt.DDRRef3[ista] / 100000.0f < 0.0f ? 0.0f : (sMB.vt.DDRRef3[ista] / 100000.0f);
                    }
                    else
                        gpSharedBlock.RefVol3.SrcAlldata[0] = 0.0f;
                }

                sMB.getVol(19, ref icurvol, true);

                gpSharedBlock.RefVol3.dwData = (uint)icurvol;
                gpSharedBlock.RefVol3.dwCurrentData = (uint)icurvol;
                gpSharedBlock.RefVol3.dwGroup = 1;
                gpSharedBlock.RefVol3.dwID = 13;
                gpSharedBlock.RefVol3.dwDefault = (uint)sMB.getVolDefault(19);
            }

            icurvol = 0;
            // RefVol4 repeats the same steps with index 20, DDRRef4 and ID 14.
            if (sMB.SystemInfor(20, 0) != "")
            {
                gpSharedBlock.RefVol4.szSrcName = sMB.SystemInfor(20, 0).Replace(" (V)", "");
                gpSharedBlock.RefVol4.szSrcUnits = "V";
                gpSharedBlock.RefVol4.szRecommendedFormat = "%2.4f";
                gpSharedBlock.RefVol4.dwMinLimit = 0;
                // The range falls back to DDRRef4's count only when DDRRef is empty.
                tempcount = sMB.vt.DDRRef.Count == 0 ? sMB.vt.DDRRef4.Count : sMB.vt.DDRRef.Count;
                gpSharedBlock.RefVol4.dwMaxLimit = (uint)(tempcount == 0 ? 0 : tempcount - 1);

                gpSharedBlock.RefVol4.SrcAlldata = new float[2080];
                if (2080 >= sMB.vt.DDRRef.Count)
                {
                    for (int ista = 0; ista < sMB.vt.DDRRef.Count; ista++)
                        gpSharedBlock.RefVol4.SrcAlldata[ista] = sMB.vt.DDRRef[ista] / 100000.0f < 0.0f ? 0.0f : (sMB.vt.DDRRef[ista] / 100000.0f);
                }
                else
                    gpSharedBlock.RefVol4.SrcAlldata[0] = 0.0f;
                if (sMB.vt.DDRRef.Count == 0 && 2080 >= sMB.vt.DDRRef4.Count)
                {
                    for (int ista = 0; ista < sMB.vt.DDRRef4.Count; ista++)
                        gpSharedBlock.RefVol4.SrcAlldata[ista] = sMB.vt.DDRRef4[ista] / 100000.0f < 0.0f ? 0.0f : (sMB.vt.DDRRef4[ista] / 100000.0f);
                }
                // The platform match makes DDRRef4 decide RefVol4's range and leading table
                // entries.
                if (sMB.SystemInfor(100, 0) == "AMD" || sMB.SystemInfor(101, 0) == "X99")
                {
                    gpSharedBlock.RefVol4.dwMaxLimit = (uint)(sMB.vt.DDRRef4.Count - 1);
                    if (2080 >= sMB.vt.DDRRef4.Count)
                    {
                        for (int ista = 0; ista < sMB.vt.DDRRef4.Count; ista++)
                            gpSharedBlock.RefVol4.SrcAlldata[ista] = sMB.vt.DDRRef4[ista] / 100000.0f < 0.0f ? 0.0f : (sMB.vt.DDRRef4[ista] / 100000.0f);
                    }
                    else
                        gpSharedBlock.RefVol4.SrcAlldata[0] = 0.0f;
                }

                sMB.getVol(20, ref icurvol, true);

                gpSharedBlock.RefVol4.dwData = (uint)icurvol;
                gpSharedBlock.RefVol4.dwCurrentData = (uint)icurvol;
                gpSharedBlock.RefVol4.dwGroup = 1;
                gpSharedBlock.RefVol4.dwID = 14;
                gpSharedBlock.RefVol4.dwDefault = (uint)sMB.getVolDefault(20);
            }

            icurvol = 0;
            // From RefVol5 onward each slot reads only its own numbered list (DDRRef5 for index
            // 21). There is no DDRRef fallback and no platform override.
            if (sMB.SystemInfor(21, 0) != "")
            {
                gpSharedBlock.RefVol5.szSrcName = sMB.SystemInfor(21, 0).Replace(" (V)", "");
                gpSharedBlock.RefVol5.szSrcUnits = "V";
                gpSharedBlock.RefVol5.szRecommendedFormat = "%2.4f";
                gpSharedBlock.RefVol5.dwMinLimit = 0;
                // The range comes from DDRRef5 alone, so 6 entries give a maximum of 5.
                gpSharedBlock.RefVol5.dwMaxLimit = (uint)(sMB.vt.DDRRef5.Count - 1);

                gpSharedBlock.RefVol5.SrcAlldata = new float[2080];
                // The same 2080-entry rule applies: a longer DDRRef5 leaves the table all zeros.
                if (2080 >= sMB.vt.DDRRef5.Count)
                {
                    for (int ista = 0; ista < sMB.vt.DDRRef5.Count; ista++)
                        gpSharedBlock.RefVol5.SrcAlldata[ista] = sMB.vt.DDRRef5[ista] / 100000.0f < 0.0f ? 0.0f : (sMB.vt.DDRRef5[ista] / 100000.0f);
                }
                else
                    gpSharedBlock.RefVol5.SrcAlldata[0] = 0.0f;

                sMB.getVol(21, ref icurvol, true);

                gpSharedBlock.RefVol5.dwData = (uint)icurvol;
                gpSharedBlock.RefVol5.dwCurrentData = (uint)icurvol;
                gpSharedBlock.RefVol5.dwGroup = 1;
                gpSharedBlock.RefVol5.dwID = 15;
                // Index 21 maps to ID 15 and its default comes from getVolDefault(21).
                gpSharedBlock.RefVol5.dwDefault = (uint)sMB.getVolDefault(21); 
            }
                
            icurvol = 0;
            // RefVol6 to RefVol10 follow RefVol5's steps with indices 22–26, lists DDRRef6 to
            // DDRRef10 and IDs 16 to 20.
            if (sMB.SystemInfor(22, 0) != "")
            {
                gpSharedBlock.RefVol6.szSrcName = sMB.SystemInfor(22, 0).Replace(" (V)", "");
                gpSharedBlock.RefVol6.szSrcUnits = "V";
                gpSharedBlock.RefVol6.szRecommendedFormat = "%2.4f";
                gpSharedBlock.RefVol6.dwMinLimit = 0;
                gpSharedBlock.RefVol6.dwMaxLimit = (uint)(sMB.vt.DDRRef6.Count - 1);

                gpSharedBlock.RefVol6.SrcAlldata = new float[2080];
                if (2080 >= sMB.vt.DDRRef6.Count)
                {
                    for (int ista = 0; ista < sMB.vt.DDRRef6.Count; ista++)
                        gpSharedBlock.RefVol6.SrcAlldata[ista] = sMB.vt.DDRRef6[ista] / 100000.0f < 0.0f ? 0.0f : (sMB.vt.DDRRef6[ista] / 100000.0f);
                }
                else
                    gpSharedBlock.RefVol6.SrcAlldata[0] = 0.0f;

                sMB.getVol(22, ref icurvol, true);

                gpSharedBlock.RefVol6.dwData = (uint)icurvol;
                gpSharedBlock.RefVol6.dwCurrentData = (uint)icurvol;
                gpSharedBlock.RefVol6.dwGroup = 1;
                gpSharedBlock.RefVol6.dwID = 16;
                gpSharedBlock.RefVol6.dwDefault = (uint)sMB.getVolDefault(22); 
            }
                
            icurvol = 0;
            // RefVol7 uses index 23, DDRRef7 and ID 17.
            if (sMB.SystemInfor(23, 0) != "")
            {
                gpSharedBlock.RefVol7.szSrcName = sMB.SystemInfor(23, 0).Replace(" (V)", "");
                gpSharedBlock.RefVol7.szSrcUnits = "V";
                gpSharedBlock.RefVol7.szRecommendedFormat = "%2.4f";
                gpSharedBlock.RefVol7.dwMinLimit = 0;
                gpSharedBlock.RefVol7.dwMaxLimit = (uint)(sMB.vt.DDRRef7.Count - 1);

                gpSharedBlock.RefVol7.SrcAlldata = new float[2080];
                if (2080 >= sMB.vt.DDRRef7.Count)
                {
                    for (int ista = 0; ista < sMB.vt.DDRRef7.Count; ista++)
                        gpSharedBlock.RefVol7.SrcAlldata[ista] = sMB.vt.DDRRef7[ista] / 100000.0f < 0.0f ? 0.0f : (sMB.vt.DDRRef7[ista] / 100000.0f);
                }
                else
                    gpSharedBlock.RefVol7.SrcAlldata[0] = 0.0f;

                sMB.getVol(23, ref icurvol, true);

                gpSharedBlock.RefVol7.dwData = (uint)icurvol;
                gpSharedBlock.RefVol7.dwCurrentData = (uint)icurvol;
                gpSharedBlock.RefVol7.dwGroup = 1;
                gpSharedBlock.RefVol7.dwID = 17;
                gpSharedBlock.RefVol7.dwDefault = (uint)sMB.getVolDefault(23); 
            }
                
            icurvol = 0;
            // RefVol8 uses index 24, DDRRef8 and ID 18.
            if (sMB.SystemInfor(24, 0) != "")
            {
                gpSharedBlock.RefVol8.szSrcName = sMB.SystemInfor(24, 0).Replace(" (V)", "");
                gpSharedBlock.RefVol8.szSrcUnits = "V";
                gpSharedBlock.RefVol8.szRecommendedFormat = "%2.4f";
                gpSharedBlock.RefVol8.dwMinLimit = 0;
                gpSharedBlock.RefVol8.dwMaxLimit = (uint)(sMB.vt.DDRRef8.Count - 1);

                gpSharedBlock.RefVol8.SrcAlldata = new float[2080];
                if (2080 >= sMB.vt.DDRRef8.Count)
                {
                    for (int ista = 0; ista < sMB.vt.DDRRef8.Count; ista++)
                        gpSharedBlock.RefVol8.SrcAlldata[ista] = sMB.vt.DDRRef8[ista] / 100000.0f < 0.0f ? 0.0f : (sMB.vt.DDRRef8[ista] / 100000.0f);
                }
                else
                    gpSharedBlock.RefVol8.SrcAlldata[0] = 0.0f;

                sMB.getVol(24, ref icurvol, true);

                gpSharedBlock.RefVol8.dwData = (uint)icurvol;
                gpSharedBlock.RefVol8.dwCurrentData = (uint)icurvol;
                gpSharedBlock.RefVol8.dwGroup = 1;
                gpSharedBlock.RefVol8.dwID = 18;
                gpSharedBlock.RefVol8.dwDefault = (uint)sMB.getVolDefault(24); 
            }
                
            icurvol = 0; 
            // RefVol9 uses index 25, DDRRef9 and ID 19.
            if (sMB.SystemInfor(25, 0) != "")
            {
                gpSharedBlock.RefVol9.szSrcName = sMB.SystemInfor(25, 0).Replace(" (V)", "");
                gpSharedBlock.RefVol9.szSrcUnits = "V";
                gpSharedBlock.RefVol9.szRecommendedFormat = "%2.4f";
                gpSharedBlock.RefVol9.dwMinLimit = 0;
                gpSharedBlock.RefVol9.dwMaxLimit = (uint)(sMB.vt.DDRRef9.Count - 1);

                gpSharedBlock.RefVol9.SrcAlldata = new float[2080];
                if (2080 >= sMB.vt.DDRRef9.Count)
                {
                    for (int ista = 0; ista < sMB.vt.DDRRef9.Count; ista++)
                        gpSharedBlock.RefVol9.SrcAlldata[ista] = sMB.vt.DDRRef9[ista] / 100000.0f < 0.0f ? 0.0f : (sMB.vt.DDRRef9[ista] / 100000.0f);
                }
                else
                    gpSharedBlock.RefVol9.SrcAlldata[0] = 0.0f;

                sMB.getVol(25, ref icurvol, true);

                gpSharedBlock.RefVol9.dwData = (uint)icurvol;
                gpSharedBlock.RefVol9.dwCurrentData = (uint)icurvol;
                gpSharedBlock.RefVol9.dwGroup = 1;
                gpSharedBlock.RefVol9.dwID = 19;
                gpSharedBlock.RefVol9.dwDefault = (uint)sMB.getVolDefault(25); 
            }
                
            icurvol = 0;
            // RefVol10, the last reference slot, uses index 26, DDRRef10 and ID 20.
            if (sMB.SystemInfor(26, 0) != "")
            {
                gpSharedBlock.RefVol10.szSrcName = sMB.SystemInfor(26, 0).Replace(" (V)", "");
                gpSharedBlock.RefVol10.szSrcUnits = "V";
                gpSharedBlock.RefVol10.szRecommendedFormat = "%2.4f";
                gpSharedBlock.RefVol10.dwMinLimit = 0;
                gpSharedBlock.RefVol10.dwMaxLimit = (uint)(sMB.vt.DDRRef10.Count - 1);

                gpSharedBlock.RefVol10.SrcAlldata = new float[2080];
                if (2080 >= sMB.vt.DDRRef10.Count)
                {
                    for (int ista = 0; ista < sMB.vt.DDRRef10.Count; ista++)
                        gpSharedBlock.RefVol10.SrcAlldata[ista] = sMB.vt.DDRRef10[ista] / 100000.0f < 0.0f ? 0.0f : (sMB.vt.DDRRef10[ista] / 100000.0f);
                }
                else
                    gpSharedBlock.RefVol10.SrcAlldata[0] = 0.0f;

                sMB.getVol(26, ref icurvol, true);

                gpSharedBlock.RefVol10.dwData = (uint)icurvol;
                gpSharedBlock.RefVol10.dwCurrentData = (uint)icurvol;
                gpSharedBlock.RefVol10.dwGroup = 1;
                gpSharedBlock.RefVol10.dwID = 20;
                gpSharedBlock.RefVol10.dwDefault = (uint)sMB.getVolDefault(26); 
            }
                
            // The log entry is written once after all ten slots, whether or not any slot was
            // filled.
            Class_LogMessage.WriteLog("SaredMemory-RefVol-ok", false);
            // binit4end marks the reference pass as finished. It is set even when every slot was
            // skipped.
            binit4end = true;
        }

        /// <summary>
        /// Fills VolOffset1 to VolOffset6 from SystemInfor indices 27 to 32 with IDs 21 to 26,
        /// reading lists VolOffset1 to VolOffset6 from sMB.vt. Unlike the reference pass, names are
        /// stored without removing a " (V)" suffix, and icurvol is not set back to 0 between slots.
        /// The third slot also needs a positive result from getVol(1).
        /// </summary>
        private void TD_INIT_OffsetVOL()
        {
            // icurvol is set to 0 only here. Each slot then stores whatever value icurvol holds
            // after its own getVol call.
            int icurvol = 0;

            // An empty name skips VolOffset1 entirely, leaving its fields as they were.
            if (sMB.SystemInfor(27, 0) != "")
            {
                // The name is stored exactly as SystemInfor returns it.
                gpSharedBlock.VolOffset1.szSrcName = sMB.SystemInfor(27, 0);
                gpSharedBlock.VolOffset1.szSrcUnits = "V";
                gpSharedBlock.VolOffset1.szRecommendedFormat = "%2.4f";
                gpSharedBlock.VolOffset1.dwMinLimit = 0;
                // With 9 VolOffset1 entries the range is 0 to 8.
                gpSharedBlock.VolOffset1.dwMaxLimit = (uint)(sMB.vt.VolOffset1.Count - 1);

                gpSharedBlock.VolOffset1.SrcAlldata = new float[2080];
                // Lists over 2080 entries are not copied, and the table stays all zeros.
                if (2080 >= sMB.vt.VolOffset1.Count)
                {
                    for (int ista = 0; ista < sMB.vt.VolOffset1.Count; ista++)
                        gpSharedBlock.VolOffset1.SrcAlldata[ista] = sMB.vt.VolOffset1[ista] / 100000.0f < 0.0f ? 0.0f : (sMB.vt.VolOffset1[ista] / 100000.0f);
                }
                else
                    gpSharedBlock.VolOffset1.SrcAlldata[0] = 0.0f;

                // The reading for index 27 goes into icurvol and is then stored in both data
                // fields.
                sMB.getVol(27, ref icurvol, true);

                gpSharedBlock.VolOffset1.dwData = (uint)icurvol;
                gpSharedBlock.VolOffset1.dwCurrentData = (uint)icurvol;
                gpSharedBlock.VolOffset1.dwGroup = 1;
                // Index 27 maps to ID 21, continuing right after RefVol10's ID 20.
                gpSharedBlock.VolOffset1.dwID = 21;
                gpSharedBlock.VolOffset1.dwDefault = (uint)sMB.getVolDefault(27); 
            }

            // VolOffset2 repeats the steps with index 28, its own list and ID 22.
            if (sMB.SystemInfor(28, 0) != "")
            {
                gpSharedBlock.VolOffset2.szSrcName = sMB.SystemInfor(28, 0);
                gpSharedBlock.VolOffset2.szSrcUnits = "V";
                gpSharedBlock.VolOffset2.szRecommendedFormat = "%2.4f";
                gpSharedBlock.VolOffset2.dwMinLimit = 0;
                gpSharedBlock.VolOffset2.dwMaxLimit = (uint)(sMB.vt.VolOffset2.Count - 1);

                gpSharedBlock.VolOffset2.SrcAlldata = new float[2080];
                if (2080 >= sMB.vt.VolOffset2.Count)
                {
                    for (int ista = 0; ista < sMB.vt.VolOffset2.Count; ista++)
                        gpSharedBlock.VolOffset2.SrcAlldata[ista] = sMB.vt.VolOffset2[ista] / 100000.0f < 0.0f ? 0.0f : (sMB.vt.VolOffset2[ista] / 100000.0f);
                }
                else
                    gpSharedBlock.VolOffset2.SrcAlldata[0] = 0.0f;

                sMB.getVol(28, ref icurvol, true);

                gpSharedBlock.VolOffset2.dwData = (uint)icurvol;
                gpSharedBlock.VolOffset2.dwCurrentData = (uint)icurvol;
                gpSharedBlock.VolOffset2.dwGroup = 1;
                gpSharedBlock.VolOffset2.dwID = 22;
                gpSharedBlock.VolOffset2.dwDefault = (uint)sMB.getVolDefault(28); 
            }

            // VolOffset3 is filled only when the name at index 29 is non-empty and getVol(1)
            // returns a positive value.
            if (sMB.SystemInfor(29, 0) != "")
            {
                // The return value of getVol(1) is stored in the field fGPUFreq, so that field is
                // updated even when the slot is then skipped. The call also takes icurvol by ref,
                // so icurvol may change before getVol(29) runs.
                fGPUFreq = sMB.getVol(1, ref icurvol, true);
                // A result of zero or below leaves VolOffset3 untouched: no name, range or table
                // is written.
                if (fGPUFreq > 0.0f)
                {
                    gpSharedBlock.VolOffset3.szSrcName = sMB.SystemInfor(29, 0);
                    gpSharedBlock.VolOffset3.szSrcUnits = "V";
                    gpSharedBlock.VolOffset3.szRecommendedFormat = "%2.4f";
                    gpSharedBlock.VolOffset3.dwMinLimit = 0;
                    gpSharedBlock.VolOffset3.dwMaxLimit = (uint)(sMB.vt.VolOffset3.Count - 1);

                    gpSharedBlock.VolOffset3.SrcAlldata = new float[2080];
                    if (2080 >= sMB.vt.VolOffset3.Count)
                    {
                        for (int ista = 0; ista < sMB.vt.VolOffset3.Count; ista++)
                            gpSharedBlock.VolOffset3.SrcAlldata[ista] = sMB.vt.VolOffset3[ista] / 100000.0f < 0.0f ? 0.0f : (sMB.vt.VolOffset3[ista] / 100000.0f);
                    }
                    else
                        gpSharedBlock.VolOffset3.SrcAlldata[0] = 0.0f;

                    // getVol(29) runs after getVol(1), so the value stored in dwData is the one
                    // this call writes.
                    sMB.getVol(29, ref icurvol, true);

                    gpSharedBlock.VolOffset3.dwData = (uint)icurvol;
                    gpSharedBlock.VolOffset3.dwCurrentData = (uint)icurvol;
                    gpSharedBlock.VolOffset3.dwGroup = 1;
                    // Index 29 maps to ID 23, following the same index-minus-6 pattern.
                    gpSharedBlock.VolOffset3.dwID = 23;
                    gpSharedBlock.VolOffset3.dwDefault = (uint)sMB.getVolDefault(29); 
                }
            }

            // VolOffset4 repeats the standard steps with index 30 and ID 24.
            if (sMB.SystemInfor(30, 0) != "")
            {
                gpSharedBlock.VolOffset4.szSrcName = sMB.SystemInfor(30, 0);
                gpSharedBlock.VolOffset4.szSrcUnits = "V";
                gpSharedBlock.VolOffset4.szRecommendedFormat = "%2.4f";
                gpSharedBlock.VolOffset4.dwMinLimit = 0;
                gpSharedBlock.VolOffset4.dwMaxLimit = (uint)(sMB.vt.VolOffset4.Count - 1);

                gpSharedBlock.VolOffset4.SrcAlldata = new float[2080];
                if (2080 >= sMB.vt.VolOffset4.Count)
                {
                    for (int ista = 0; ista < sMB.vt.VolOffset4.Count; ista++)
                        gpSharedBlock.VolOffset4.SrcAlldata[ista] = sMB.vt.VolOffset4[ista] / 100000.0f < 0.0f ? 0.0f : (sMB.vt.VolOffset4[ista] / 100000.0f);
                }
                else
                    gpSharedBlock.VolOffset4.SrcAlldata[0] = 0.0f;

                sMB.getVol(30, ref icurvol, true);

                gpSharedBlock.VolOffset4.dwData = (uint)icurvol;
                gpSharedBlock.VolOffset4.dwCurrentData = (uint)icurvol;
                gpSharedBlock.VolOffset4.dwGroup = 1;
                gpSharedBlock.VolOffset4.dwID = 24;
                gpSharedBlock.VolOffset4.dwDefault = (uint)sMB.getVolDefault(30); 
            }

            // VolOffset5 uses index 31 and ID 25, with the same range and table rules.
            if (sMB.SystemInfor(31, 0) != "")
            {
                gpSharedBlock.VolOffset5.szSrcName = sMB.SystemInfor(31, 0);
                gpSharedBlock.VolOffset5.szSrcUnits = "V";
                gpSharedBlock.VolOffset5.szRecommendedFormat = "%2.4f";
                gpSharedBlock.VolOffset5.dwMinLimit = 0;
                gpSharedBlock.VolOffset5.dwMaxLimit = (uint)(sMB.vt.VolOffset5.Count - 1);
                gpSharedBlock.VolOffset5.SrcAlldata = new float[2080];
                if (2080 >= sMB.vt.VolOffset5.Count)
                {
                    for (int ista = 0; ista < sMB.vt.VolOffset5.Count; ista++)
                        gpSharedBlock.VolOffset5.SrcAlldata[ista] = sMB.vt.VolOffset5[ista] / 100000.0f < 0.0f ? 0.0f : (sMB.vt.VolOffset5[ista] / 100000.0f);
                }
                else
                    gpSharedBlock.VolOffset5.SrcAlldata[0] = 0.0f;

                sMB.getVol(31, ref icurvol, true);

                gpSharedBlock.VolOffset5.dwData = (uint)icurvol;
                gpSharedBlock.VolOffset5.dwCurrentData = (uint)icurvol;
                gpSharedBlock.VolOffset5.dwGroup = 1;
                gpSharedBlock.VolOffset5.dwID = 25;
                gpSharedBlock.VolOffset5.dwDefault = (uint)sMB.getVolDefault(31); 
            }

            // VolOffset6 uses index 32 and ID 26, the last slot filled by either method.
            if (sMB.SystemInfor(32, 0) != "")
            {
                gpSharedBlock.VolOffset6.szSrcName = sMB.SystemInfor(32, 0);
                gpSharedBlock.VolOffset6.szSrcUnits = "V";
                gpSharedBlock.VolOffset6.szRecommendedFormat = "%2.4f";
                gpSharedBlock.VolOffset6.dwMinLimit = 0;
                gpSharedBlock.VolOffset6.dwMaxLimit = (uint)(sMB.vt.VolOffset6.Count - 1);

                gpSharedBlock.VolOffset6.SrcAlldata = new float[2080];
                if (2080 >= sMB.vt.VolOffset6.Count)
                {
                    for (int ista = 0; ista < sMB.vt.VolOffset6.Count; ista++)
                        gpSharedBlock.VolOffset6.SrcAlldata[ista] = sMB.vt.VolOffset6[ista] / 100000.0f < 0.0f ? 0.0f : (sMB.vt.VolOffset6[ista] / 100000.0f);
                }
                else
                    gpSharedBlock.VolOffset6.SrcAlldata[0] = 0.0f;

                sMB.getVol(32, ref icurvol, true);

                gpSharedBlock.VolOffset6.dwData = (uint)icurvol;
                gpSharedBlock.VolOffset6.dwCurrentData = (uint)icurvol;
                gpSharedBlock.VolOffset6.dwGroup = 1;
                gpSharedBlock.VolOffset6.dwID = 26;
                gpSharedBlock.VolOffset6.dwDefault = (uint)sMB.getVolDefault(32); 
            }
            // Logged once after all six offset slots, whether or not any were filled.
            Class_LogMessage.WriteLog("SaredMemory-OffsetVol-ok", false);

            // binit5end marks the offset pass as finished. Like binit4end, it is set even when no
            // slot was filled.
            binit5end = true;
        }



    }
}
