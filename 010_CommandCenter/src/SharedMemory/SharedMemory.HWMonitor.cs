/*
 * Runs a polling loop that reads clocks, ratios, voltages, fan modes and speeds, temperatures and
 * per-core frequencies through sMB, and turns each reading into a field of the shared
 * gpSharedBlock structure. Most readings are gated on sMB.SystemInfor returning a non-empty
 * string; the rest are gated on a list having entries or a value being positive. Items that fail
 * their gate keep whatever value they last held. Each reading sits in its own try block: a failure
 * writes a numeric code to the HWMT_ERROR key through read_INI, and the pass moves on. After every
 * pass the whole structure is copied to m_pMapAddr and the loop waits about three seconds. It then
 * stops on bStopSHMemory at the top of the next pass, or closes the shared memory and exits when
 * MOTHERBOARD_VARIABLE.bsidewindow is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using CommandCenter.MB;
using CommandCenter.Class;
using System.Threading;
using System.ComponentModel;

namespace CommandCenter.SharedMemory
{
    partial class SharedMemory
    {
        /// <summary>
        /// Has the signature of a BackgroundWorker DoWork handler, so the loop runs on a worker
        /// thread rather than the UI thread. It never finishes on its own. It leaves only through
        /// the two return statements or through an exception that none of its catch blocks handle,
        /// such as a non-ArgumentException raised by the final copy to m_pMapAddr.
        /// </summary>
        private void bw_HWMonitor_DoWork(object sender, DoWorkEventArgs e)
        {
            #region WHILE
            // Each pass refreshes every supported item in gpSharedBlock, publishes the structure
            // once, then waits. No step inside a pass breaks out early, so one slow or failing
            // reading does not stop the readings after it.
            while (true)
            {
                // The stop flag is only checked here. A request set mid-pass takes effect after
                // the rest of the pass and the three-second wait, up to a full cycle later. This
                // exit does not call CloseSharedMemory, unlike the exit at the bottom of the loop.
                if (bStopSHMemory) return;
                #region Motherboard Clock

                // Get Clock Info
                if (sMB.SystemInfor(4, 0) != "")
                {
                    // The multiplier read with argument false is matched against the first 83
                    // entries of CPURatio.SrcAlldata. The index of the match, not the multiplier
                    // itself, becomes dwData, so readers of the shared block see a list position.
                    try
                    {
                        double flocal_Clock = sMB.getCPUMutilper(false);


                        // The match is exact double equality: a reading of 36.0 matches only an
                        // entry holding exactly 36.0. If several entries are equal, the last index
                        // wins; with no match, dwData keeps its previous value. An array shorter
                        // than 83 entries makes the indexer throw, and that failure is reported
                        // under code 0.
                        for (int iItr = 0; iItr < 83; iItr++)
                        {
                            if (flocal_Clock == gpSharedBlock.CPURatio.SrcAlldata[iItr])
                                gpSharedBlock.CPURatio.dwData = Convert.ToUInt32(iItr);
                        }
                    }
                    catch
                    {
                        // Every catch in this method overwrites the same HWMT_ERROR key, so only
                        // the code of the most recent failure survives. The value written tells
                        // which block failed, not why it failed.
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "0");

                    }
                   

                }


                // The GPU ratio is refreshed only when SystemInfor(1, 0) is non-empty. Its
                // frequency comes from sMB.CPU.getGPUFrequency rather than from getVol, which the
                // GPU frequency block near the end uses instead.
                if (sMB.SystemInfor(1, 0) != "")
                {
                    #region GPU Clock
                    try
                    {
                        // Get GPU Freq
                        float GPUClock = sMB.CPU.getGPUFrequency();
                        int CurrGPURatio;
                        // The cast binds to GPUClock before the division, so the float is
                        // truncated first and integer division follows. For example, 1175.6
                        // becomes 1175, and 1175 / 50 gives 23: the frequency in whole steps of
                        // 50, rounded down.
                        CurrGPURatio = (int)GPUClock / 50;
                     
                        // The step count is stored as the position p in GPURatio where it matches,
                        // so the shared value is a list index. The last matching position wins,
                        // and no match leaves the previous index in place.
                        for (int p = 0; p < sMB.vt.GPURatio.Count; p++)
                        {
                            if (CurrGPURatio == sMB.vt.GPURatio[p])
                            {
                                gpSharedBlock.GPURatio.dwData = Convert.ToUInt32(p);
                            }

                        }

                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "0.5");
                    }


                    #endregion
                }

                // The ring ratio is the integer that getVol index 3 writes through its ref
                // argument, stored directly. Unlike the CPU and GPU ratios above, it is not looked
                // up in a list.
                if (sMB.SystemInfor(3, 0) != "")
                {
                    #region Ring Clock
                    try
                    {
                        int RingRatio = 0;
                        // The return value of getVol is ignored here; only the value filled
                        // through ref is used.
                        sMB.getVol(3, ref RingRatio, true);

                        // Convert.ToUInt32 throws OverflowException for a negative int. A negative
                        // ratio therefore lands in the catch with code 1, and RingRatio.dwData
                        // keeps its earlier value.
                        gpSharedBlock.RingRatio.dwData = Convert.ToUInt32(RingRatio);

                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "1");
                    }
                    #endregion
                }

                // Base clock selection resolves to an index into the FSB list, stored in
                // BaseClock.dwData. The raw clock is published separately as BCLK in the clock
                // section near the end of the pass.
                if (sMB.SystemInfor(5, 0) != "")
                {
                    #region Mainboard BCLK     
                    try
                    {
                        // Holds the BIOS setting text only for boards that match the test below.
                        // For any other board it stays empty and is never read.
                        string AI33_Tow_BLCK = "";
                        //Compare From BaseClock 
                        float currBaseClock = (float)sMB.getCPUClock(true);
                        // SystemInfor(101, 0) is compared with two literals. Only on a match does
                        // the code read the base clock setting from BIOS in addition to the
                        // measured clock.
                        if (sMB.SystemInfor(101, 0) == "Intel X79 Express" || sMB.SystemInfor(101, 0) == "X79")
                        {
                            //Read Value From BIOS
                            List<string> GetBLCKOpts = new List<string>();
                            string GetBLCKValue = "";
                            bool isBlckExist = false;

                            // The option is looked up first under one name, and isBlckExist is set
                            // by ref. When it comes back false, the result of a second lookup
                            // under the alternate option name is used instead. GetBLCKOpts is
                            // filled by ref but not read afterwards in this method.
                            GetBLCKValue = sMB.GetBIOSC(ref GetBLCKOpts, "CPU Base Clock (MHz)", "Overclocking", ref isBlckExist, "1", "1", 1);

                            if (isBlckExist)
                                AI33_Tow_BLCK = GetBLCKValue;
                            else
                                AI33_Tow_BLCK = sMB.GetBIOSC(ref GetBLCKOpts, "CPU Base Frequency [10kHz]", "Overclocking", ref isBlckExist, "1", "1", 1);
                        }
                        // Walks every entry of the FSB list and stores the index of a match in
                        // BaseClock.dwData. Later matches overwrite earlier ones, and without any
                        // match the previous index remains.
                        for (int iBclkItr = 0; iBclkItr < sMB.vt.FSB.Count; iBclkItr++)
                        {
                            //Read Value Form BIOS and X79
                            //If BIOS Set Auto
                            if (sMB.SystemInfor(101, 0) == "Intel X79 Express" || sMB.SystemInfor(101, 0) == "X79")
                            {
                                // A BIOS value of exactly "Auto" writes index 0 on every
                                // iteration, so the result is 0 whatever the list holds. The
                                // continue skips both numeric comparisons for that entry.
                                if (AI33_Tow_BLCK == "Auto")
                                {
                                    gpSharedBlock.BaseClock.dwData = 0;
                                    continue;
                                }

                                //Convert BIOS Value to double and compare with clock list
                                if (StringToDouble(AI33_Tow_BLCK).CompareTo(sMB.vt.FSB[iBclkItr]) == 0)
                                {
                                    // The BIOS text, parsed by StringToDouble, equals this entry
                                    // exactly, so its index is stored. The continue skips the
                                    // measured-clock test below for this entry.
                                    gpSharedBlock.BaseClock.dwData = Convert.ToUInt32(iBclkItr);
                                    continue;
                                }

                                //If Value is the same, display the value.
                                if (sMB.getCPUClock(false).CompareTo(sMB.vt.FSB[iBclkItr]) == 0)
                                {
                                    // Reached when the BIOS value did not match this entry. The
                                    // measured clock from getCPUClock(false), read again on every
                                    // iteration, is compared instead, so an entry can be selected
                                    // from either source.
                                    gpSharedBlock.BaseClock.dwData = Convert.ToUInt32(iBclkItr);
                                }
                            }
                            else
                            {
                                // Other boards compare the clock read once before the loop with
                                // getCPUClock(true), narrowed to float. CompareTo returns 0 only
                                // on exact equality: a reading of 100.0 matches an entry of 100.0,
                                // but 99.98 matches nothing and leaves dwData unchanged.
                                if (currBaseClock.CompareTo(sMB.vt.FSB[iBclkItr]) == 0)
                                {
                                    gpSharedBlock.BaseClock.dwData = Convert.ToUInt32(iBclkItr);
                                }
                            }



                        }
                    }
                    catch
                    {

                        // Any failure while reading the BIOS options, parsing the text or
                        // comparing clocks ends the whole base clock block and is reported under
                        // code 2.
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "2");
                    }
                    #endregion
                }

                #endregion

                #region Mainboard Volltage                
                // Volval is shared by every voltage block below. It is reset to 0 before each
                // getVol call, so a call that does not assign its ref argument leaves 0 rather
                // than the previous block's reading.
                int Volval = 0;
                // The Vol1 to Vol6 blocks are gated on the size of the matching list rather than
                // on SystemInfor. Each passes getVol an index from 6 to 11 and stores the integer
                // returned through ref, not the method's return value.
                if (sMB.vt.Vol1.Count > 0)
                {
                    try
                    {
                        Volval = 0;
                        sMB.getVol(6, ref Volval, true);

                        // A negative Volval makes Convert.ToUInt32 throw, so that reading is
                        // reported under this block's code and dwData keeps its earlier value. The
                        // same holds for every dwData conversion in the voltage section.
                        gpSharedBlock.Vol1.dwData = Convert.ToUInt32(Volval);
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "3");
                    }
                }

                // Vol2 follows the Vol1 pattern. An empty Vol2 list skips the read entirely and
                // writes no error code, so a missing item cannot be told apart from an unchanged
                // one.
                if (sMB.vt.Vol2.Count > 0)
                {
                    try
                    {
                        Volval = 0;
                        sMB.getVol(7, ref Volval, true);

                        gpSharedBlock.Vol2.dwData = Convert.ToUInt32(Volval);

                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "4");
                    }

                }

                if (sMB.vt.Vol3.Count > 0)
                {
                    try
                    {
                        Volval = 0;
                        sMB.getVol(8, ref Volval, true);

                        gpSharedBlock.Vol3.dwData = Convert.ToUInt32(Volval);

                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "5");
                    }
                }

                if (sMB.vt.Vol4.Count > 0)
                {
                    try
                    {
                        Volval = 0;
                        sMB.getVol(9, ref Volval, true);

                        gpSharedBlock.Vol4.dwData = Convert.ToUInt32(Volval);

                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "6");
                    }
                }

                if (sMB.vt.Vol5.Count > 0)
                {
                    try
                    {
                        Volval = 0;
                        sMB.getVol(10, ref Volval, true);

                        gpSharedBlock.Vol5.dwData = Convert.ToUInt32(Volval);

                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "7");
                    }
                }

                // Vol6 is the last of the list-gated voltages; the blocks after it switch to
                // SystemInfor gates.
                if (sMB.vt.Vol6.Count > 0)
                {
                    try
                    {
                        Volval = 0;
                        sMB.getVol(11, ref Volval, true);

                        gpSharedBlock.Vol6.dwData = Convert.ToUInt32(Volval);


                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "8");
                    }
                }


                // From here on, the SystemInfor index and the getVol index are the same number: 17
                // through 26 for RefVol1 to RefVol10, then 27 through 32 for VolOffset1 to
                // VolOffset6.
                if (sMB.SystemInfor(17, 0) != "")
                {
                    try
                    {
                        Volval = 0;
                        sMB.getVol(17, ref Volval, true);
                        gpSharedBlock.RefVol1.dwData = Convert.ToUInt32(Volval);
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "9");
                    }
                }

                if (sMB.SystemInfor(18, 0) != "")
                {
                    try
                    {
                        Volval = 0;
                        sMB.getVol(18, ref Volval, true);
                        gpSharedBlock.RefVol2.dwData = Convert.ToUInt32(Volval);

                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "10");
                    }
                }

                if (sMB.SystemInfor(19, 0) != "")
                {
                    try
                    {
                        Volval = 0;
                        sMB.getVol(19, ref Volval, true);
                        gpSharedBlock.RefVol3.dwData = Convert.ToUInt32(Volval);


                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "11");
                    }
                }

                if (sMB.SystemInfor(20, 0) != "")
                {
                    try
                    {
                        Volval = 0;
                        sMB.getVol(20, ref Volval, true);
                        gpSharedBlock.RefVol4.dwData = Convert.ToUInt32(Volval);

                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "12");
                    }
                }

                if (sMB.SystemInfor(21, 0) != "")
                {
                    try
                    {
                        Volval = 0;
                        sMB.getVol(21, ref Volval, true);
                        gpSharedBlock.RefVol5.dwData = Convert.ToUInt32(Volval);


                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "13");
                    }
                }

                if (sMB.SystemInfor(22, 0) != "")
                {
                    try
                    {
                        Volval = 0;
                        sMB.getVol(22, ref Volval, true);
                        gpSharedBlock.RefVol6.dwData = Convert.ToUInt32(Volval);

                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "14");
                    }
                }

                if (sMB.SystemInfor(23, 0) != "")
                {
                    try
                    {
                        Volval = 0;
                        sMB.getVol(23, ref Volval, true);
                        gpSharedBlock.RefVol7.dwData = Convert.ToUInt32(Volval);


                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "15");
                    }
                }

                if (sMB.SystemInfor(24, 0) != "")
                {
                    try
                    {
                        Volval = 0;
                        sMB.getVol(24, ref Volval, true);
                        gpSharedBlock.RefVol8.dwData = Convert.ToUInt32(Volval);

                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "16");
                    }
                }

                if (sMB.SystemInfor(25, 0) != "")
                {
                    try
                    {
                        Volval = 0;
                        sMB.getVol(25, ref Volval, true);
                        gpSharedBlock.RefVol9.dwData = Convert.ToUInt32(Volval);

                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "17");
                    }
                }

                if (sMB.SystemInfor(26, 0) != "")
                {
                    try
                    {
                        Volval = 0;
                        sMB.getVol(26, ref Volval, true);
                        gpSharedBlock.RefVol10.dwData = Convert.ToUInt32(Volval);


                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "18");
                    }
                }

                // The offset fields are filled exactly like the RefVol fields: the integer written
                // through ref is converted to an unsigned dwData.
                if (sMB.SystemInfor(27, 0) != "")
                {
                    try
                    {
                        Volval = 0;
                        sMB.getVol(27, ref Volval, true);
                        gpSharedBlock.VolOffset1.dwData = Convert.ToUInt32(Volval);

                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "19");
                    }
                }

                if (sMB.SystemInfor(28, 0) != "")
                {
                    try
                    {
                        Volval = 0;
                        sMB.getVol(28, ref Volval, true);
                        gpSharedBlock.VolOffset2.dwData = Convert.ToUInt32(Volval);

                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "20");
                    }
                }

                //Check GPU Frequency is exist
                if (sMB.SystemInfor(29, 0) != "")
                {
                    // Besides SystemInfor(29, 0), VolOffset3 also requires the fGPUFreq field to
                    // be positive. This method never sets fGPUFreq. When it is 0 or less, nothing
                    // is read, no error code is written, and the old value stays.
                    try
                    {
                        //If GPU Frequency is not 0mhz
                        if (fGPUFreq > 0)
                        {
                            Volval = 0;
                            sMB.getVol(29, ref Volval, true);
                            gpSharedBlock.VolOffset3.dwData = Convert.ToUInt32(Volval);
                        }
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "21");
                    }

                }

                // VolOffset4 to VolOffset6 have no fGPUFreq condition, unlike VolOffset3 above.
                if (sMB.SystemInfor(30, 0) != "")
                {
                    try
                    {
                        Volval = 0;
                        sMB.getVol(30, ref Volval, true);
                        gpSharedBlock.VolOffset4.dwData = Convert.ToUInt32(Volval);

                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "22");
                    }
                }

                if (sMB.SystemInfor(31, 0) != "")
                {
                    try
                    {
                        Volval = 0;
                        sMB.getVol(31, ref Volval, true);
                        gpSharedBlock.VolOffset5.dwData = Convert.ToUInt32(Volval);

                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "23");
                    }
                }

                if (sMB.SystemInfor(32, 0) != "")
                {
                    try
                    {
                        Volval = 0;
                        sMB.getVol(32, ref Volval, true);
                        gpSharedBlock.VolOffset6.dwData = Convert.ToUInt32(Volval);

                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "24");
                    }
                }

                #endregion

                #region Motherboard Fan Control

                // Fan control uses the SystemInfor indexes 59 to 65. For 59 and 61 to 64, a second
                // index (50 to 54 in turn) must also return an empty string before control is
                // read. The blocks for 60 and 65 have no such second test.
                if (sMB.SystemInfor(59, 0) != "" && sMB.SystemInfor(50, 0) == "")
                {
                    try
                    {
                        int iFanTemp;
                        int fanmode = 0;
                        // CPUFanSpeed is a field shared by all seven fan-control blocks. Each
                        // block resets it and lets getFanControl fill it by ref, so after this
                        // region it holds the speed from the last block that ran.
                        CPUFanSpeed = 0;
                        // GetFanMode is negated, so isEnable is true when GetFanMode returns
                        // false, as the trailing remark notes.
                        bool isEnable = !sMB.GetFanMode(59); //0=True,1=False

                        // getFanControl returns a mode number that the steps below map to the 0 to
                        // 3 code stored in CPUFanControl.
                        fanmode = sMB.getFanControl(59, ref CPUFanSpeed);

                        // When enabled, mode 4 becomes 3 and every other mode is incremented. When
                        // disabled, mode 4 stays 4 and every other mode is incremented. The
                        // compound assignment also changes fanmode, which is not read afterwards.
                        if (isEnable)
                            iFanTemp = (fanmode == 4) ? 3 : (fanmode + 1);
                        else
                            iFanTemp = fanmode += (fanmode == 4) ? 0 : 1;

                        // Traced: mode 0 goes to 1 then stores 2, mode 1 goes to 2 then stores 1,
                        // mode 2 goes to 3 then stores 0, and mode 3 goes to 4 then stores 3,
                        // whatever isEnable is. Mode 4 stores 0 when enabled (3 falls to default)
                        // and 3 when disabled. Any other mode stores 0.
                        switch (iFanTemp)
                        {
                            case 4:
                                gpSharedBlock.CPUFanControl.dwData = 3;
                                break;
                            case 1:
                                gpSharedBlock.CPUFanControl.dwData = 2;
                                break;
                            case 2:
                                gpSharedBlock.CPUFanControl.dwData = 1;
                                break;
                            default:
                                gpSharedBlock.CPUFanControl.dwData = 0;
                                break;

                        }
                    }
                    catch
                    {

                        // Failures in GetFanMode or getFanControl for this fan are reported under
                        // code 25, and CPUFanControl keeps its previous code.
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "25");
                    }
                }

                // This block has no second SystemInfor test, so CPU fan 2 control is read whenever
                // index 60 is non-empty. The mode mapping is identical to the block above.
                if (sMB.SystemInfor(60, 0) != "")
                {
                    try
                    {
                        int iFanTemp;
                        int fanmode = 0;
                        CPUFanSpeed = 0;
                        bool isEnable = !sMB.GetFanMode(60); //0=True,1=False

                        fanmode = sMB.getFanControl(60, ref CPUFanSpeed);

                        if (isEnable)
                            iFanTemp = (fanmode == 4) ? 3 : (fanmode + 1);
                        else
                            iFanTemp = fanmode += (fanmode == 4) ? 0 : 1;

                        switch (iFanTemp)
                        {
                            case 4:
                                gpSharedBlock.CPUFan2Control.dwData = 3;
                                break;
                            case 1:
                                gpSharedBlock.CPUFan2Control.dwData = 2;
                                break;
                            case 2:
                                gpSharedBlock.CPUFan2Control.dwData = 1;
                                break;
                            default:
                                gpSharedBlock.CPUFan2Control.dwData = 0;
                                break;

                        }
                    }
                    catch
                    {

                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "26");
                    }
                }


                // SYS fan 1 control needs index 61 non-empty and index 51 empty. The result is
                // stored as the same 0 to 3 code, in SYSFan1Control.
                if (sMB.SystemInfor(61, 0) != "" && sMB.SystemInfor(51, 0) == "")
                {
                    try
                    {
                        int iFanTemp;
                        int fanmode = 0;
                        CPUFanSpeed = 0;
                        bool isEnable = !sMB.GetFanMode(61); //0=True,1=False

                        fanmode = sMB.getFanControl(61, ref CPUFanSpeed);

                        if (isEnable)
                            iFanTemp = (fanmode == 4) ? 3 : (fanmode + 1);
                        else
                            iFanTemp = fanmode += (fanmode == 4) ? 0 : 1;

                        switch (iFanTemp)
                        {
                            case 4:
                                gpSharedBlock.SYSFan1Control.dwData = 3;
                                break;
                            case 1:
                                gpSharedBlock.SYSFan1Control.dwData = 2;
                                break;
                            case 2:
                                gpSharedBlock.SYSFan1Control.dwData = 1;
                                break;
                            default:
                                gpSharedBlock.SYSFan1Control.dwData = 0;
                                break;

                        }



                    }
                    catch
                    {

                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "27");
                    }
                }

                // SYS fans 2 to 4, here and in the next two blocks, each pair their own index with
                // a second index (52, 53, 54) that must be empty. Otherwise they repeat the
                // mapping of the CPU fan block.
                if (sMB.SystemInfor(62, 0) != "" && sMB.SystemInfor(52, 0) == "")
                {
                    try
                    {
                        int iFanTemp;
                        int fanmode = 0;
                        CPUFanSpeed = 0;
                        bool isEnable = !sMB.GetFanMode(62); //0=True,1=False

                        fanmode = sMB.getFanControl(62, ref CPUFanSpeed);

                        if (isEnable)
                            iFanTemp = (fanmode == 4) ? 3 : (fanmode + 1);
                        else
                            iFanTemp = fanmode += (fanmode == 4) ? 0 : 1;

                        switch (iFanTemp)
                        {
                            case 4:
                                gpSharedBlock.SYSFan2Control.dwData = 3;
                                break;
                            case 1:
                                gpSharedBlock.SYSFan2Control.dwData = 2;
                                break;
                            case 2:
                                gpSharedBlock.SYSFan2Control.dwData = 1;
                                break;
                            default:
                                gpSharedBlock.SYSFan2Control.dwData = 0;
                                break;

                        }
                    }
                    catch
                    {

                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "28");
                    }
                }


                if (sMB.SystemInfor(63, 0) != "" && sMB.SystemInfor(53, 0) == "")
                {
                    try
                    {
                        int iFanTemp;
                        int fanmode = 0;
                        CPUFanSpeed = 0;
                        bool isEnable = !sMB.GetFanMode(63); //0=True,1=False

                        fanmode = sMB.getFanControl(63, ref CPUFanSpeed);
                        if (isEnable)
                            iFanTemp = (fanmode == 4) ? 3 : (fanmode + 1);
                        else
                            iFanTemp = fanmode += (fanmode == 4) ? 0 : 1;

                        switch (iFanTemp)
                        {
                            case 4:
                                gpSharedBlock.SYSFan3Control.dwData = 3;
                                break;
                            case 1:
                                gpSharedBlock.SYSFan3Control.dwData = 2;
                                break;
                            case 2:
                                gpSharedBlock.SYSFan3Control.dwData = 1;
                                break;
                            default:
                                gpSharedBlock.SYSFan3Control.dwData = 0;
                                break;
                        }
                    }
                    catch
                    {

                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "29");
                    }
                }


                if (sMB.SystemInfor(64, 0) != "" && sMB.SystemInfor(54, 0) == "")
                {
                    try
                    {
                        int iFanTemp;
                        int fanmode = 0;
                        CPUFanSpeed = 0;
                        bool isEnable = !sMB.GetFanMode(64); //0=True,1=False

                        fanmode = sMB.getFanControl(64, ref CPUFanSpeed);

                        if (isEnable)
                            iFanTemp = (fanmode == 4) ? 3 : (fanmode + 1);
                        else
                            iFanTemp = fanmode += (fanmode == 4) ? 0 : 1;

                        switch (iFanTemp)
                        {
                            case 4:
                                gpSharedBlock.SYSFan4Control.dwData = 3;
                                break;
                            case 1:
                                gpSharedBlock.SYSFan4Control.dwData = 2;
                                break;
                            case 2:
                                gpSharedBlock.SYSFan4Control.dwData = 1;
                                break;
                            default:
                                gpSharedBlock.SYSFan4Control.dwData = 0;
                                break;

                        }
                    }
                    catch
                    {

                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "30");
                    }
                }

                // Like CPU fan 2, SYS fan 5 has no second gate. Because it comes last, it is the
                // final writer of CPUFanSpeed in each pass when its index is non-empty.
                if (sMB.SystemInfor(65, 0) != "")
                {
                    try
                    {
                        int iFanTemp;
                        int fanmode = 0;
                        CPUFanSpeed = 0;
                        bool isEnable = !sMB.GetFanMode(65); //0=True,1=False

                        fanmode = sMB.getFanControl(65, ref CPUFanSpeed);

                        if (isEnable)
                            iFanTemp = (fanmode == 4) ? 3 : (fanmode + 1);
                        else
                            iFanTemp = fanmode += (fanmode == 4) ? 0 : 1;

                        switch (iFanTemp)
                        {
                            case 4:
                                gpSharedBlock.SYSFan5Control.dwData = 3;
                                break;
                            case 1:
                                gpSharedBlock.SYSFan5Control.dwData = 2;
                                break;
                            case 2:
                                gpSharedBlock.SYSFan5Control.dwData = 1;
                                break;
                            default:
                                gpSharedBlock.SYSFan5Control.dwData = 0;
                                break;
                        }
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "31");
                    }
                }
                #endregion

                #region Motherboard Temperature

                // Temperatures go into fData exactly as getTemp returns them, using the same index
                // as the gate. Unlike the dwData fields, these are floating readings, not list
                // indexes.
                if (sMB.SystemInfor(81, 0) != "")
                {
                    try
                    {
                        gpSharedBlock.CPUTemp.fData = sMB.getTemp(81, true);
                    }
                    catch
                    {

                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "33");
                    }
                }

                if (sMB.SystemInfor(82, 0) != "")
                {
                    try
                    {
                        gpSharedBlock.SYSTemp.fData = sMB.getTemp(82, true);
                    }

                    catch
                    {

                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "34");
                    }
                }

                if (sMB.SystemInfor(83, 0) != "")
                {
                    try
                    {
                        gpSharedBlock.NBTemp.fData = sMB.getTemp(83, true);
                    }
                    catch
                    {

                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "35");
                    }
                }
                #endregion

                #region Motherboard Fan Speed

                // Fan speeds use the same indexes 59 to 65 as fan control but without the second
                // empty-string tests. Speeds are therefore published even for fans whose control
                // block was skipped.
                if (sMB.SystemInfor(59, 0) != "")
                {
                    try
                    {
                        // Each fan has its own getter, called with argument false. The float
                        // result goes straight into fData with no conversion, so no overflow case
                        // arises here.
                        gpSharedBlock.CPUFan.fData = sMB.getCPUFan(false);
                    }
                    catch
                    {

                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "36");
                    }
                }

                if (sMB.SystemInfor(60, 0) != "")
                {
                    try
                    {
                        gpSharedBlock.CPUFan2.fData = sMB.getCPUFan2(false);
                    }
                    catch
                    {

                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "37");
                    }
                }


                if (sMB.SystemInfor(61, 0) != "")
                {
                    try
                    {
                        gpSharedBlock.SysFan1.fData = sMB.getSYSFan1(false);
                    }
                    catch
                    {

                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "38");
                    }
                }

                if (sMB.SystemInfor(62, 0) != "")
                {
                    try
                    {
                        gpSharedBlock.SysFan2.fData = sMB.getSYSFan2(false);
                    }
                    catch
                    {

                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "39");
                    }
                }


                if (sMB.SystemInfor(63, 0) != "")
                {
                    try
                    {
                        gpSharedBlock.SysFan3.fData = sMB.getSYSFan3(false);
                    }
                    catch
                    {

                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "40");
                    }
                }

                if (sMB.SystemInfor(64, 0) != "")
                {
                    try
                    {
                        gpSharedBlock.SysFan4.fData = sMB.getSYSFan4(false);
                    }
                    catch
                    {

                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "41");
                    }
                }

                if (sMB.SystemInfor(65, 0) != "")
                {
                    try
                    {
                        gpSharedBlock.SysFan5.fData = sMB.getSYSFan5(false);
                    }
                    catch
                    {

                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "42");
                    }
                }

                #endregion

                #region Voltage

                #region Sensor Volt

                // Each sensor getter is called twice: once for the positive test, which sits
                // outside the try, and again inside it for the stored value. A reading of 0 or
                // less is not published and leaves the previous fData.
                if (sMB.getCPUSensorVolt(true) > 0)
                {
                    try
                    {
                        gpSharedBlock.CPUSensorVolt.fData = sMB.getCPUSensorVolt(true);
                    }
                    catch
                    {

                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "43");
                    }
                }


                // The 3.3, 5 and 12 volt sensor blocks repeat the same two-call pattern with codes
                // 44 to 46.
                if (sMB.get33SensorVolt(true) > 0)
                {
                    try
                    {
                        gpSharedBlock.V33SensorVolt.fData = sMB.get33SensorVolt(true);
                    }
                    catch
                    {

                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "44");
                    }
                }


                if (sMB.get5SensorVolt(true) > 0)
                {
                    try
                    {
                        gpSharedBlock.V5SensorVolt.fData = sMB.get5SensorVolt(true);
                    }
                    catch
                    {

                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "45");
                    }
                }


                if (sMB.get12SensorVolt(true) > 0)
                {
                    try
                    {
                        gpSharedBlock.V12SensorVolt.fData = sMB.get12SensorVolt(true);
                    }
                    catch
                    {

                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "46");
                    }
                }
                #endregion

                #region Monitor Volt

                // Monitor voltages store the float that getVol returns rather than the integer it
                // fills through ref. Volval is still reset because it must be passed by ref.
                if (sMB.SystemInfor(42, 0) != "")
                {
                    try
                    {
                        float Volfval = 0;
                        Volval = 0;

                        // Repeats the outer SystemInfor test with the same arguments. The HMVol5
                        // to HMVol7 blocks below make the read without this inner test.
                        if (sMB.SystemInfor(42, 0) != "")
                        {
                            Volfval = sMB.getVol(42, ref Volval, true);
                            gpSharedBlock.HMVol1.fData = Volfval;
                        }
                    }
                    catch
                    {

                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "48");
                    }
                }

                if (sMB.SystemInfor(43, 0) != "")
                {
                    try
                    {
                        float Volfval = 0;
                        Volval = 0;

                        if (sMB.SystemInfor(43, 0) != "")
                        {
                            Volfval = sMB.getVol(43, ref Volval, true);
                            gpSharedBlock.HMVol2.fData = Volfval;
                        }
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "49");
                    }
                }
                if (sMB.SystemInfor(44, 0) != "")
                {
                    try
                    {
                        float Volfval = 0;
                        Volval = 0;

                        if (sMB.SystemInfor(44, 0) != "")
                        {
                            Volfval = sMB.getVol(44, ref Volval, true);
                            gpSharedBlock.HMVol3.fData = Volfval;
                        }
                    }
                    catch
                    {

                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "50");
                    }
                }

                if (sMB.SystemInfor(45, 0) != "")
                {
                    try
                    {
                        float Volfval = 0;
                        Volval = 0;

                        if (sMB.SystemInfor(45, 0) != "")
                        {
                            Volfval = sMB.getVol(45, ref Volval, true);
                            gpSharedBlock.HMVol4.fData = Volfval;
                        }
                    }
                    catch
                    {

                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "51");
                    }
                }

                // From here the inner check is absent, but the outer gate already gives the same
                // condition, so HMVol5 is read under the same rule as HMVol1.
                if (sMB.SystemInfor(46, 0) != "")
                {
                    try
                    {
                        float Volfval = 0;
                        Volval = 0;


                        Volfval = sMB.getVol(46, ref Volval, true);
                        gpSharedBlock.HMVol5.fData = Volfval;

                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "52");
                    }
                }

                if (sMB.SystemInfor(47, 0) != "")
                {
                    try
                    {
                        float Volfval = 0;
                        Volval = 0;

                        Volfval = sMB.getVol(47, ref Volval, true);
                        gpSharedBlock.HMVol6.fData = Volfval;

                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "53");
                    }
                }

                if (sMB.SystemInfor(48, 0) != "")
                {
                    try
                    {
                        float Volfval = 0;
                        Volval = 0;

                        Volfval = sMB.getVol(48, ref Volval, true);
                        gpSharedBlock.HMVol7.fData = Volfval;

                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "54");
                    }
                }
                // When the text for index 47 contains "PLL", the reading already stored in HMVol6
                // is taken again through getVol index 47 and also published as CPUPLL. The two
                // fields can differ slightly because they come from separate calls.
                if (sMB.SystemInfor(47, 0).IndexOf("PLL") != -1)
                {
                    try
                    {
                        float Volfval = 0;
                        Volval = 0;

                        Volfval = sMB.getVol(47, ref Volval, true);
                        gpSharedBlock.CPUPLL.fData = Volfval;
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "55");
                    }
                }
                #endregion
                #endregion

                #region ClockInfo
                // This region publishes raw values, as opposed to the list indexes written earlier
                // in the pass. BCLK gets the clock from getCPUClock(false), narrowed from double
                // to float.
                if (sMB.SystemInfor(5, 0) != "")
                {
                    try
                    {
                        gpSharedBlock.BCLK.fData = (float)sMB.getCPUClock(false);
                    }
                    catch
                    {

                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "56");
                    }
                }

                // getCPUMutilper is called with true here, while the ratio lookup at the top of
                // the pass called it with false. The two results go to different fields: MCPURatio
                // here, CPURatio earlier.
                if (sMB.SystemInfor(4, 0) != "")
                {
                    try
                    {
                        gpSharedBlock.MCPURatio.fData = sMB.getCPUMutilper(true);
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "57");
                    }
                }

                if (sMB.SystemInfor(3, 0) != "")
                {
                    try
                    {
                        // The ring multiplier comes from getRingMutilper, not from getVol index 3,
                        // which filled RingRatio earlier in the pass.
                        gpSharedBlock.MRingRatio.fData = sMB.getRingMutilper(true);
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "58");
                    }
                }

                if (sMB.SystemInfor(1, 0) != "")
                {
                    try
                    {
                        // When SystemInfor(100, 0) equals this literal, the GPU frequency is
                        // published only while fGPUFreq is positive. For any other value it is
                        // read unconditionally, using the float that getVol index 1 returns.
                        if (sMB.SystemInfor(100, 0) == "Intel")
                        {
                            if (fGPUFreq > 0)
                            {
                                Volval = 0;
                                gpSharedBlock.GPUFrequency.fData = sMB.getVol(1, ref Volval, true);
                            }
                        }
                        else
                        {
                            Volval = 0;
                            gpSharedBlock.GPUFrequency.fData = sMB.getVol(1, ref Volval, true);
                        }
                    }
                    catch
                    {

                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "59");
                    }
                }

                // Per-core frequencies are read for every vendor string except the one excluded
                // here.
                if (sMB.SystemInfor(100, 0) != "AMD")
                {
                    try
                    {
                        // Empties the list from the previous pass before the reference is replaced
                        // by the list that sMB.GetCurrentCoreFrequency returns. A null or already
                        // empty list is left alone.
                        if (GetCurrentCoreFrequency != null && GetCurrentCoreFrequency.Count > 0)
                            GetCurrentCoreFrequency.Clear();

                        // CPUCore is passed to the call and also bounds how many fields are filled
                        // below.
                        GetCurrentCoreFrequency = sMB.GetCurrentCoreFrequency(CPUCore);

                        // Each test stores one more core. With CPUCore 6, the fields _0 through _5
                        // get entries 0 to 5 and the other fields keep their values. At most 32
                        // cores are published, so entries past index 31 are ignored. If the list
                        // holds fewer entries than CPUCore, the first missing index throws, the
                        // earlier cores stay written, and code 60 is recorded.
                        if (CPUCore >= 1)
                        {
                            gpSharedBlock.CPUCoreFrequency_0.fData = Convert.ToSingle(GetCurrentCoreFrequency[0]);
                        }
                        if (CPUCore >= 2)
                        {
                            gpSharedBlock.CPUCoreFrequency_1.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[1]);
                        }
                        if (CPUCore >= 3)
                        {
                            gpSharedBlock.CPUCoreFrequency_2.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[2]);
                        }
                        if (CPUCore >= 4)
                        {
                            gpSharedBlock.CPUCoreFrequency_3.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[3]);
                        }
                        if (CPUCore >= 5)
                        {
                            gpSharedBlock.CPUCoreFrequency_4.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[4]);
                        }
                        if (CPUCore >= 6)
                        {
                            gpSharedBlock.CPUCoreFrequency_5.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[5]);
                        }
                        if (CPUCore >= 7)
                        {
                            gpSharedBlock.CPUCoreFrequency_6.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[6]);
                        }
                        if (CPUCore >= 8)
                        {
                            gpSharedBlock.CPUCoreFrequency_7.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[7]);
                        }
                        if (CPUCore >= 9)
                        {
                            gpSharedBlock.CPUCoreFrequency_8.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[8]);
                        }
                        if (CPUCore >= 10)
                        {
                            gpSharedBlock.CPUCoreFrequency_9.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[9]);
                        }
                        if (CPUCore >= 11)
                        {
                            gpSharedBlock.CPUCoreFrequency_10.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[10]);
                        }
                        if (CPUCore >= 12)
                        {
                            gpSharedBlock.CPUCoreFrequency_11.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[11]);
                        }
                        if (CPUCore >= 13)
                        {
                            gpSharedBlock.CPUCoreFrequency_12.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[12]);
                        }
                        if (CPUCore >= 14)
                        {
                            gpSharedBlock.CPUCoreFrequency_13.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[13]);
                        }
                        if (CPUCore >= 15)
                        {
                            gpSharedBlock.CPUCoreFrequency_14.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[14]);
                        }
                        if (CPUCore >= 16)
                        {
                            gpSharedBlock.CPUCoreFrequency_15.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[15]);
                        }
                        if (CPUCore >= 17)
                        {
                            gpSharedBlock.CPUCoreFrequency_16.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[16]);
                        }
                        if (CPUCore >= 18)
                        {
                            gpSharedBlock.CPUCoreFrequency_17.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[17]);
                        }
                        if (CPUCore >= 19)
                        {
                            gpSharedBlock.CPUCoreFrequency_18.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[18]);
                        }
                        if (CPUCore >= 20)
                        {
                            gpSharedBlock.CPUCoreFrequency_19.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[19]);
                        }
                        if (CPUCore >= 21)
                        {
                            gpSharedBlock.CPUCoreFrequency_20.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[20]);
                        }
                        if (CPUCore >= 22)
                        {
                            gpSharedBlock.CPUCoreFrequency_21.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[21]);
                        }
                        if (CPUCore >= 23)
                        {
                            gpSharedBlock.CPUCoreFrequency_22.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[22]);
                        }
                        if (CPUCore >= 24)
                        {
                            gpSharedBlock.CPUCoreFrequency_23.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[23]);
                        }
                        if (CPUCore >= 25)
                        {
                            gpSharedBlock.CPUCoreFrequency_24.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[24]);
                        }
                        if (CPUCore >= 26)
                        {
                            gpSharedBlock.CPUCoreFrequency_25.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[25]);
                        }
                        if (CPUCore >= 27)
                        {
                            gpSharedBlock.CPUCoreFrequency_26.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[26]);
                        }
                        if (CPUCore >= 28)
                        {
                            gpSharedBlock.CPUCoreFrequency_27.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[27]);
                        }
                        if (CPUCore >= 29)
                        {
                            gpSharedBlock.CPUCoreFrequency_28.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[28]);
                        }
                        if (CPUCore >= 30)
                        {
                            gpSharedBlock.CPUCoreFrequency_29.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[29]);
                        }
                        if (CPUCore >= 31)
                        {
                            gpSharedBlock.CPUCoreFrequency_30.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[30]);
                        }
                        if (CPUCore >= 32)
                        {
                            gpSharedBlock.CPUCoreFrequency_31.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[31]);
                        }
                    }
                    catch
                    {
                        // Any failure in the core block, whether in the call itself or in a
                        // conversion, is reported under this single code. It does not identify
                        // which core failed.
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "60");

                    }





                }
            
                #endregion


                try
                {
                    // Copies the managed gpSharedBlock into the unmanaged memory at m_pMapAddr, so
                    // readers of that memory see this pass's values all at once. The true argument
                    // makes the marshaller release substructures held by the old contents before
                    // overwriting them.
                    Marshal.StructureToPtr(gpSharedBlock, m_pMapAddr, true);
                }
                catch(ArgumentException ex)
                {
                    // Only ArgumentException is caught here, and its full text, not a numeric
                    // code, is written to the same key. Any other exception from the copy leaves
                    // DoWork.
                    read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", ex.ToString());
                }

                // A thread joining itself cannot finish waiting for itself, so this call simply
                // blocks for the 3000 ms timeout between passes.
                System.Threading.Thread.CurrentThread.Join(3000);
                // Checked after the wait. When the flag is set, the mapping is closed before the
                // handler returns, so no further copy to m_pMapAddr follows CloseSharedMemory.
                if (MOTHERBOARD_VARIABLE.bsidewindow)
                {

                    CloseSharedMemory();
                    return;
                }
            }
            #endregion
        }

    }

}
