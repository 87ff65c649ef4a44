/*
 * Runs as a background loop that polls a mapped shared-memory request block and applies the
 * requested overclocking, voltage, fan, LED and DRAM-timing settings to the board. On each pass it
 * copies the request struct out of memory. When the struct's set flag is up, it stops the
 * hardware-monitor worker, takes the communication lock to fetch a string of item tokens, and
 * walks the items in a fixed order, writing values through BIOS, CMOS, voltage, fan, GPIO and
 * timing calls. Handled items update the main shared block, a status code and sometimes one of two
 * reboot bit counters. Both blocks are then written back, queued BIOS changes are committed, a
 * restart prompt may be shown, and the monitor worker is rebuilt unless the side-window flag ends
 * the loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using CommandCenter.Class;
using CommandCenter.Common;
using System.Runtime.InteropServices;

namespace CommandCenter.SharedMemory
{
    partial class SharedMemory
    {
        /// <summary>
        /// Returns only through the side-window exit near the end. Each pass of the outer loop
        /// handles at most one request. It reads and writes class fields shared with the rest of
        /// the partial class, such as gpSharedBlock, gpSharedBlock_1, dwOverclocking, SetValue,
        /// bSetSCEWIN, csDDRItem and the two reboot counters. Those fields carry state from one
        /// step and one pass to the next rather than being per-call values.
        /// </summary>
        private void bw_OCOVMemory_DoWork(object sender, DoWorkEventArgs e)
        {
            //Expect the doubled Value:
            // OCGenie[0], BaseClock[1], CPURatio[2]
            //Obtain the index Value:
            // Channel[35], CmdRate[36], TCL[37], TRCD[38], TRP[39], TRAS[40], TWCL[41]        
            //If there are multiple add functions.You need the Sequence to Process it.

            #region // Check the Struct Request
            Boolean bunContinue = false;
            // bunContinue is declared outside this loop so that a refusal raised during the
            // OCGenie step lives on until the message box near the end of the same pass. It is
            // shown there once and cleared.
            while (true)
            {
                // While a request is being applied, the pass jumps straight back to the top. This
                // continue also skips the 300 ms and 500 ms waits further down, so the loop
                // repeats without pausing until the flag drops.
                if (bOCOVNowSetting)
                    continue;
                // Work happens only when the second mapping has a non-zero address. With a zero
                // pointer, the request read and the whole apply phase are skipped, and the pass
                // goes on to the BIOS commit, restart prompt and worker checks below.
                if (m_pMapAddr_1 != (IntPtr)0x0)
                {
                    // Gives the request struct a 48-entry settings array before its first read,
                    // the same 48 slots that dwOverclocking is reset across when a request
                    // arrives.
                    if (gpSharedBlock_1.OCOVSetting == null)
                        gpSharedBlock_1.OCOVSetting = new Single[48];

                    #region Try...Catch...
                    try
                    {
                        // Marshal.PtrToStructure copies the mapped bytes into a new managed
                        // OCOVSharedBlock. Edits to gpSharedBlock_1 therefore stay local until
                        // StructureToPtr writes the struct back at the end of the request.
                        gpSharedBlock_1 = (OCOVSharedBlock)Marshal.PtrToStructure(m_pMapAddr_1, typeof(OCOVSharedBlock));
                    }
                    catch (System.ArgumentNullException an)
                    {
                        // If the copy throws, the message is logged under the OCOV_ERROR key of
                        // the INI file. gpSharedBlock_1 keeps whatever it held from the previous
                        // pass, and those old contents drive the bOCOVSet check below.
                        read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", an.Message);
                    }
                    catch (System.ArgumentException ae)
                    {
                        // Argument errors from the copy are logged the same way, and the pass
                        // carries on with the old struct contents instead of retrying.
                        read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", ae.Message);
                    }
                    #endregion

                    // bOCOVSet is the request flag inside the mapped block. Everything up to the
                    // write-back runs only when it is raised. It is lowered below, so the copy
                    // written back tells the requester the request was taken.
                    if (gpSharedBlock_1.bOCOVSet)
                    {
                        //close the dowork thread
                        bOCOVNowSetting = true;
                        // The monitor worker is asked to cancel and is then disposed, so it is not
                        // polling hardware while settings change.
                        bw_HWMonitor.CancelAsync();
                        bw_HWMonitor.Dispose();
                        // Setting the reference to null is what lets the block at the end of the
                        // loop detect the stop and build a fresh worker.
                        bw_HWMonitor = null;
                        //re-initial the overclocking variable
                        for (int i = 0; i < 48; i++)
                            dwOverclocking[i] = -1;
                        //Detail state
                        gpSharedBlock_1.dwStatus = 0;
                        // Status starts at 0 for the request (set just above), and each handled
                        // item later sets 1 or 3. Clearing bOCOVSet here means the written-back
                        // copy reports the request as taken even if every item fails.
                        gpSharedBlock_1.bOCOVSet = false;
                        // bDefault starts false for each request and turns true only when the
                        // token string carries the id0601 marker. Several items then apply a value
                        // only when it differs from what the main block already records.
                        bDefault = false;
                        string HostPath = read_INI.IniReadValue("PATH", "RemotePath");
                        // Waits for the shared communication lock. Each failed LockRead.Take is
                        // followed by Join(1) on the current thread, which times out after 1 ms
                        // and so acts as a short sleep. The loop ends only once the lock is taken,
                        // with no upper limit on tries.
                        while (true)
                        {
                            if (LockRead.Take(ref LockRead.Class_Comm))
                            {
                                // With the lock held, the service client is told to run its
                                // WM_WRITE_BIOS command.
                                ServiceClient serviceClient = new ServiceClient("MSICOMM_CC");
                                serviceClient.Execute(ServiceCommand.WM_WRITE_BIOS);
                                // The RemoteID/ID value from the INI file is then read into
                                // readline. The item checks below search this string for tokens
                                // such as id3=.
                                readline = read_INI.IniReadValue("RemoteID", "ID");
                                break;
                            }
                            Thread.CurrentThread.Join(1);
                        }
                        // Releases the lock by clearing the flag that Take set. It sits after the
                        // wait loop, so it runs once per request.
                        LockRead.Class_Comm = false;

                        // An empty token string skips every item. Nothing is applied, status stays
                        // 0, and only the write-back of gpSharedBlock_1 below runs.
                        if (readline != "")
                        {
                            // The marker is found by substring search, so it may sit anywhere in
                            // readline.
                            if (readline.IndexOf("id0601=") != -1)
                            {
                                bDefault = true;
                            }                            
                            #region FIX_OCGenie
                            // Each item is found with IndexOf on its token including the equals
                            // sign, so id1= is not matched inside id11= or id21=. Items run in the
                            // fixed order of this method, and each has its own try/catch, so a
                            // failure in one still lets the later ones run.
                            if (readline.IndexOf("id0=") != -1)
                            {
                                try
                                {
                                    Boolean bRet = false;
                                    Boolean bSetOCGenie = false;
                                    // With bDefault set, OCGenie is applied only when the
                                    // requested value differs from OCGenie.dwData. Otherwise it is
                                    // always applied. Throughout this block, OCOVSetting[0] equal
                                    // to 1 picks the enable-side values and any other value picks
                                    // the disable side.
                                    if (bDefault)
                                        bSetOCGenie = (gpSharedBlock.OCGenie.dwData != (uint)gpSharedBlock_1.OCOVSetting[0]) ? true : false;
                                    else
                                        bSetOCGenie = true;
                                    if (bSetOCGenie)
                                    {
                                        // Branch for the CPU string tested here. Inside it, the
                                        // chipset checks pick one of three ways to write the
                                        // setting.
                                        if (sMB.SystemInfor((Int32)DataConvert.SystemInfo.CPU) == "AMD")
                                        {
                                            #region AMD
                                            // On the board whose ID matches this number, the CPU
                                            // service's TDP must lie between 64 and 66 inclusive
                                            // and the max-ratio lock must be off. A TDP of 95 is
                                            // above 66, so bunContinue is set, the rest of this
                                            // branch is skipped, bRet stays false and no reboot
                                            // bit is added.
                                            if (sMB.getMBID() == 7721)
                                            {
                                                Int32 iTDP = Class_MSICPUService.getTDP();
                                                if (iTDP < 64 || iTDP > 66 || sMB.LockMAXCPURatio())
                                                    bunContinue = true;
                                            }
                                            // When refused, OCGenie data in the main block is left
                                            // unchanged, but dwOverclocking[0] and status 3 are
                                            // still set after this branch.
                                            if (!bunContinue)
                                            {
                                                Boolean bIsenable = false;
                                                String sOCGenie = "";
                                                sOCGenie = sMB.GetBIOS("CPU Base Frequency (MHz)", ref bIsenable);
                                                // Chipset names are matched by substring, and the
                                                // first matching branch wins. The final else covers
                                                // every chipset not listed.
                                                if (sMB.SystemInfor((Int32)DataConvert.SystemInfo.Chipset).IndexOf("Hudson") != -1)
                                                {
                                                    // Each of the three BIOS items gets either its
                                                    // enable-side text or Auto/Disabled, keyed on
                                                    // OCOVSetting[0] being 1.
                                                    sMB.SetBIOS("OC Genie", (gpSharedBlock_1.OCOVSetting[0] == 1) ? "Enabled" : "Disabled", "");
                                                    sMB.SetBIOS("Adjust Internal Core Clock", (gpSharedBlock_1.OCOVSetting[0] == 1) ? "110 MHz" : "Auto", "");
                                                    // SetBIOS reports whether the value was accepted. If
                                                    // the first DRAM voltage string is refused, a second
                                                    // spelling is tried, and its result is not checked.
                                                    if (sMB.SetBIOS("DRAM Voltage", (gpSharedBlock_1.OCOVSetting[0] == 1) ? "1.601000 V" : "Auto", ""))
                                                    { }
                                                    else
                                                        sMB.SetBIOS("DRAM Voltage", (gpSharedBlock_1.OCOVSetting[0] == 1) ? "1.590 V" : "Auto", "");
                                                    // bSetSCEWIN defers the BIOS commit. After the
                                                    // request, one WriteBIOS call covers every queued
                                                    // SetBIOS and SetBIOSC change, and the flag is
                                                    // cleared.
                                                    bSetSCEWIN = true;
                                                }
                                                else if (sMB.SystemInfor((Int32)DataConvert.SystemInfo.Chipset).IndexOf("A8") != -1  ||
                                                    sMB.SystemInfor((Int32)DataConvert.SystemInfo.Chipset).IndexOf("A7") != -1 ||
                                                    sMB.SystemInfor((Int32)DataConvert.SystemInfo.Chipset).IndexOf("A5") != -1)
                                                {
                                                    // This chipset branch first switches control to the
                                                    // BIOS options and writes the OCGenie item. It
                                                    // touches turbo, GPU frequency and CPU ratio only
                                                    // when the max CPU ratio is not locked.
                                                    sMB.SetBIOS("OC Genie Function Control", "By BIOS Options", "");
                                                    sMB.SetBIOS("OC Genie", (gpSharedBlock_1.OCOVSetting[0] == 1) ? "Enabled" : "Disabled", "");
                                                    Boolean MaxCpuRatio = sMB.LockMAXCPURatio();
                                                    if (!MaxCpuRatio)
                                                    {
                                                        // Enabling turns the turbo item off; disabling
                                                        // returns it to Auto.
                                                        sMB.SetBIOSC("AMD Turbo Core Technology", (gpSharedBlock_1.OCOVSetting[0] == 1) ? "Disabled" : "Auto", "Overclocking");
                                                        List<String> csDDRItem = new List<String>();
                                                        List<String> csDDRItem1 = new List<String>();
                                                        List<String> lsIntegiter = new List<String>();
                                                        String sCurrentItem = "";
                                                        Boolean bSetBIOS = false;
                                                        lsIntegiter.Clear();
                                                        // GetBIOSC fills csDDRItem1 with the selectable
                                                        // option strings of the GPU frequency item. The
                                                        // first 30 are copied, so a list shorter than 30
                                                        // throws here, and the outer catch logs code 5
                                                        // without touching OCGenie data.
                                                        sCurrentItem = sMB.GetBIOSC(ref csDDRItem1, "Adjust GPU Engine Frequency", "Overclocking", ref bSetBIOS, "", "");
                                                        for (Int32 i = 0; i < 30; i++)
                                                        {
                                                            lsIntegiter.Add(csDDRItem1[i]); 
                                                        }
                                                        Int32 iCount = 0;
                                                        // The current GPU frequency is read and truncated to
                                                        // an integer string; for example, 760.4 becomes
                                                        // "760".
                                                        float fDefault = sMB.getVol((Int32)VoltageStatusType.GPUFREQ, ref iCount, false);
                                                        Int32 iSelect = 0;
                                                        String sdefault = String.Format("{0}", (Int32)fDefault);
                                                        if (lsIntegiter.Count > 0)
                                                        {
                                                            // Finds the last option whose text contains that
                                                            // string. There is no break, so with options 400,
                                                            // 760 and 1760 and the text "760", iSelect ends at 2
                                                            // because "1760" also contains it. With no match,
                                                            // iSelect stays 0.
                                                            for (Int32 i = 0; i < lsIntegiter.Count; i++)
                                                            {
                                                                if (lsIntegiter[i].IndexOf(sdefault) != -1)
                                                                   iSelect = i;
                                                            }
                                                        }
                                                        // Enabling picks the option two steps above the
                                                        // match, so iSelect 5 selects entry 7. That index
                                                        // must stay below 30 or lsIntegiter throws.
                                                        // Disabling writes Auto.
                                                        sMB.SetBIOSC("Adjust GPU Engine Frequency", (gpSharedBlock_1.OCOVSetting[0] == 1) ? lsIntegiter[iSelect + 2] : "Auto", "Overclocking");
                                                        // The same stepped index is passed on in lowercase
                                                        // hexadecimal; for example, iSelect 14 gives 16 and
                                                        // the text "10". Disabling passes "0".
                                                        sMB.SetFM2GPU("Adjust GPU Engine Frequency", (gpSharedBlock_1.OCOVSetting[0] == 1) ? String.Format("{0:x}", iSelect + 2) : "0", "");
                                                        // The local csDDRItem is filled with the choices for
                                                        // voltage type 5, and getVolDefault gives the
                                                        // default's index. Enabling writes the entry three
                                                        // above it, so default index 10 writes entry 13;
                                                        // disabling writes entry 10 itself.
                                                        sMB.getVolCount(5, ref csDDRItem);
                                                        Int32 iDefault2 = (Int32)sMB.getVolDefault(5);
                                                        sMB.SetBIOSC("Adjust CPU Ratio", (gpSharedBlock_1.OCOVSetting[0] == 1) ? csDDRItem[iDefault2 + 3] : csDDRItem[iDefault2], "Overclocking", "0");
                                                        bSetSCEWIN = true;
                                                    }
                                                    // When disabling, a CMOS byte is read and bit 6
                                                    // tested: (iOut & 0x40) >> 6 is 1 when that bit is
                                                    // set, so 0x4C gives 0x40 and then 1. Only a clear
                                                    // bit leads to the direct CMOS write. Otherwise
                                                    // setCMOSFunc(4, 1) runs, as it does when enabling.
                                                    if (gpSharedBlock_1.OCOVSetting[0] != 1)
                                                    {
                                                        Int32 iOut = sMB.Class_PELRAVELCommService.readCMOS(0x72, 0xE4);
                                                        if ((((byte)iOut) & 0x40) >> 6 == 0)
                                                            sMB.Class_PELRAVELCommService.writeCMOS(0x72, 0xE5, 0x40);
                                                        else
                                                            sMB.setCMOSFunc(4, 1);
                                                    }
                                                    else
                                                        sMB.setCMOSFunc(4, 1);
                                                }
                                                else
                                                {
                                                    // All other chipsets write the OCGenie BIOS item.
                                                    // When disabling, the conditional inside always
                                                    // yields 0 for setCMOSFunc(0, …), since the enable
                                                    // case takes the else and calls setCMOSFunc(4, 1).
                                                    sMB.SetBIOS("OC Genie", (gpSharedBlock_1.OCOVSetting[0] == 1) ? "Enabled" : "Disabled", "");
                                                    if (gpSharedBlock_1.OCOVSetting[0] != 1)
                                                    {
                                                        sMB.setCMOSFunc(0, (byte)((gpSharedBlock_1.OCOVSetting[0] == 1) ? 1 : 0));
                                                    }
                                                    else
                                                        sMB.setCMOSFunc(4, 1);
                                                    bSetSCEWIN = true;
                                                }
                                                // Reached only when this vendor branch was not
                                                // refused. The main block records the request in
                                                // both dwData and dwCurrentData, bRet allows a
                                                // reboot bit, and SetValue flags that something was
                                                // applied.
                                                gpSharedBlock.OCGenie.dwData = (uint)gpSharedBlock_1.OCOVSetting[0];
                                                gpSharedBlock.OCGenie.dwCurrentData = gpSharedBlock.OCGenie.dwData;
                                                bRet = true;
                                                SetValue = true;
                                            }
                                            #endregion
                                        }
                                        else if (sMB.SystemInfor((Int32)DataConvert.SystemInfo.Chipset) == "Intel X79 Express" ||
                                            sMB.SystemInfor((Int32)DataConvert.SystemInfo.Chipset) == "X79")
                                        {
                                            // Chipset matched by either of two names. OCGenie is
                                            // driven through the BIOS mode item plus two control
                                            // items, and setCMOSFunc(4, 1) is called for both
                                            // enable and disable.
                                            sMB.SetBIOS("BIOS mode for AP", (gpSharedBlock_1.OCOVSetting[0] == 1) ? "OCGenieII Mode" : "Standard Mode", "");
                                            sMB.SetBIOS("OC Genie Button Operation", "Disabled", "");
                                            sMB.SetBIOS("OC Genie Function Control", "By BIOS Options", "");
                                            sMB.setCMOSFunc(4, 1);
                                            gpSharedBlock.OCGenie.dwData = (uint)gpSharedBlock_1.OCOVSetting[0];
                                            gpSharedBlock.OCGenie.dwCurrentData = gpSharedBlock.OCGenie.dwData;
                                            bRet = true;
                                            // The empty statement means WriteBIOS is skipped when
                                            // any of the tokens id36, id41, id29, id30, id31 or
                                            // id32 is present. Otherwise the BIOS is committed
                                            // here at once rather than through bSetSCEWIN.
                                            if (readline.IndexOf("id36=") != -1 ||
                                                readline.IndexOf("id41=") != -1 ||
                                                readline.IndexOf("id29=") != -1 ||
                                                readline.IndexOf("id30=") != -1 ||
                                                readline.IndexOf("id31=") != -1 ||
                                                readline.IndexOf("id32=") != -1)
                                                ;
                                            else
                                                sMB.WriteBIOS();
                                            SetValue = true;
                                        }
                                        else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell"))
                                        {
                                            // CPU family matched through
                                            // MOTHERBOARD_VARIABLE.CPU_Name: only the CMOS
                                            // function 5 byte is written, 1 to enable and 0 to
                                            // disable, with no BIOS change.
                                            sMB.setCMOSFunc(5, (byte)((gpSharedBlock_1.OCOVSetting[0] == 1) ? 1 : 0));
                                            gpSharedBlock.OCGenie.dwData = (uint)gpSharedBlock_1.OCOVSetting[0];
                                            gpSharedBlock.OCGenie.dwCurrentData = gpSharedBlock.OCGenie.dwData;
                                            bRet = true;
                                            SetValue = true;
                                        }
                                        else
                                        {
                                            // Remaining systems use CMOS function 5 when
                                            // SystemInfor reports a non-empty Genie mode.
                                            // Otherwise they write the same three BIOS items as
                                            // the chipset branch above, followed by an immediate
                                            // WriteBIOS. setCMOSFunc(4, 1) follows in both cases.
                                            if (sMB.SystemInfor((Int32)DataConvert.SystemInfo.Genie_Mode) != "")
                                                sMB.setCMOSFunc(5, (byte)((gpSharedBlock_1.OCOVSetting[0] == 1) ? 1 : 0));
                                            else
                                            {
                                                sMB.SetBIOS("BIOS mode for AP", (gpSharedBlock_1.OCOVSetting[0] == 1) ? "OCGenieII Mode" : "Standard Mode", "");
                                                sMB.SetBIOS("OC Genie Button Operation", "Disabled", "");
                                                sMB.SetBIOS("OC Genie Function Control", "By BIOS Options", "");
                                                sMB.WriteBIOS();
                                            }
                                            sMB.setCMOSFunc(4, 1);
                                            gpSharedBlock.OCGenie.dwData = (uint)gpSharedBlock_1.OCOVSetting[0];
                                            gpSharedBlock.OCGenie.dwCurrentData = gpSharedBlock.OCGenie.dwData;
                                            bRet = true;
                                            SetValue = true;
                                        }
                                        // The reported slot is 1 or 0 whichever branch ran,
                                        // including the refused one.
                                        dwOverclocking[0] = (float)((gpSharedBlock_1.OCOVSetting[0] == 1) ? 1 : 0);
                                        if (bRet)
                                        {
                                            // Adds the OCGenie reboot bit, 4, to the second
                                            // counter on the board with this ID and version, and
                                            // to the general counter elsewhere. Both counters are
                                            // decoded by the message switches at the end of the
                                            // pass and reset to 0 there.
                                            if (sMB.getMBID() == 7793 && sMB.getMBVER() == 1)
                                                iAMDRebootCount += 4;
                                            else
                                                iRebootCount += 4;
                                        }
                                        // Status 3 is set whenever the apply path ran, refused or
                                        // not. Status 1 in the else means bDefault was on and the
                                        // value was unchanged.
                                        gpSharedBlock_1.dwStatus = 3;
                                    }
                                    else
                                        gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    // Any exception in this item, such as a short option list or
                                    // an index past the end, is logged as code 5. dwStatus then
                                    // keeps the value it had before the failing step.
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "5");
                                }
                            }
                            #endregion
                            #region BaseClock
                            if (readline.IndexOf("id1=") != -1)
                            {
                                try
                                {
                                    Double dNewFSB = 0;
                                    // The current CPU clock is compared directly with
                                    // OCOVSetting[1], and only a difference leads to a change. The
                                    // setting is then used as a position in the vt.FSB list.
                                    if (sMB.getCPUClock(false) != gpSharedBlock_1.OCOVSetting[1])
                                    {
                                        if (sMB.SystemInfor((Int32)DataConvert.SystemInfo.Chipset) == "Intel X79 Express" ||
                                            sMB.SystemInfor((Int32)DataConvert.SystemInfo.Chipset) == "X79")
                                        {
                                            // The float setting is converted to double and
                                            // truncated to an int index, so 3.7 picks FSB[3]. An
                                            // index outside the list throws and is logged as code
                                            // 6.
                                            dNewFSB = sMB.vt.FSB[(Int32)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[1])];
                                            // The result of SetCPUClock_SM decides the status: 3
                                            // on success, 1 on failure.
                                            Boolean breturn = SetCPUClock_SM(dNewFSB);
                                            if (breturn)
                                                gpSharedBlock_1.dwStatus = 3;
                                            else
                                                gpSharedBlock_1.dwStatus = 1;
                                            // The result is passed on to SetCPUClock_SM1 together
                                            // with the same clock, so that call knows whether the
                                            // first one succeeded.
                                            SetCPUClock_SM1(dNewFSB, breturn);
                                            dwOverclocking[1] = (float)dNewFSB;
                                            // Maps the clock back to its list position and stores
                                            // that position in BaseClock. The search stops at the
                                            // first equal entry, so with duplicate clocks the
                                            // earliest index is stored.
                                            for (Int32 i = 0; i < sMB.vt.FSB.Count; i++)
                                            {
                                                if (dNewFSB == sMB.vt.FSB[i])
                                                {
                                                    gpSharedBlock.BaseClock.dwData = (uint)i;
                                                    gpSharedBlock.BaseClock.dwCurrentData = gpSharedBlock.BaseClock.dwData;
                                                    break;
                                                }
                                            }
                                            SetValue = true;
                                        }
                                        else
                                        {
                                            gpSharedBlock_1.dwStatus = 1;//no reboot is necessary on SB
                                            dNewFSB = sMB.vt.FSB[(Int32)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[1])];
                                            // On other chipsets the clock is written through
                                            // setCPUClock, and its result is not checked.
                                            sMB.setCPUClock(dNewFSB);
                                            dwOverclocking[1] = (float)dNewFSB;
                                            for (Int32 i = 0; i < sMB.vt.FSB.Count; i++)
                                            {
                                                if (dNewFSB == sMB.vt.FSB[i])
                                                {
                                                    gpSharedBlock.BaseClock.dwData = (uint)i;
                                                    gpSharedBlock.BaseClock.dwCurrentData = gpSharedBlock.BaseClock.dwData;
                                                    break;
                                                }
                                            }
                                            SetValue = true;
                                        }
                                    }
                                }
                                catch
                                {
                                    // A failure is logged as code 6. If it happens before the
                                    // position search, BaseClock in the main block keeps its old
                                    // data.
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "6");
                                }
                            }
                            #endregion
                            #region CPURatio
                            if (readline.IndexOf("id2=") != -1)
                            {
                                try
                                {
                                    Boolean bSetCPUratio = false;
                                    // With bDefault set, the ratio is applied only when it differs
                                    // from CPURatio.dwDefault, the default position, rather than
                                    // from the current one.
                                    if (bDefault)
                                        bSetCPUratio = (gpSharedBlock.CPURatio.dwDefault != (uint)gpSharedBlock_1.OCOVSetting[2]) ? true : false;
                                    else
                                        bSetCPUratio = true;
                                    // When the request equals the default, two keys are written to
                                    // the CPU configuration INI file and the thread waits 200 ms.
                                    // Within this block, SetValue names the local INI object, not
                                    // the class flag.
                                    if (!bSetCPUratio)
                                    {
                                        Class_INI SetValue = new Class_INI("C:\\PELRAVEL\\Command Center\\MSICPU.cfg");
                                        SetValue.IniWriteValue("SETVALUE", "DefaultCPURatio", "1");
                                        SetValue.IniWriteValue("SETVALUE", "REQ_RATIO", "on");
                                        Thread.CurrentThread.Join(200);
                                        // Only dwCurrentData is updated on this path; dwData keeps
                                        // its previous value.
                                        gpSharedBlock.CPURatio.dwCurrentData = (uint)gpSharedBlock_1.OCOVSetting[2];
                                        gpSharedBlock_1.dwStatus = 1;
                                    }
                                    else
                                    {
                                        Single ftemp = 0;
                                        List<String> sMutilper = new List<String>();
                                        // The last entry of the type-5 choice list is parsed as
                                        // the maximum ratio. An empty list or a non-numeric last
                                        // entry throws and is logged as code 7.
                                        sMB.getVolCount(5, ref sMutilper);
                                        float fMax_Ratio = (float)Convert.ToDouble(sMutilper[sMutilper.Count - 1]);
                                        float fCurrentRatio = sMB.getCPUsetMutilper();
                                        // The set multiplier is used only when it lies above 0 and
                                        // at most the maximum. Otherwise the multiplier from
                                        // getCPUMutilper is used; for example, a set value of 0
                                        // falls back.
                                        float fRatio = ((fCurrentRatio > 0 && fCurrentRatio <= fMax_Ratio) ? fCurrentRatio : sMB.getCPUMutilper());
                                        // The request plus one is compared with the current ratio,
                                        // so a request of 35 is skipped when the ratio is already
                                        // 36. In that case nothing is written and dwStatus stays
                                        // 0.
                                        if (fRatio != gpSharedBlock_1.OCOVSetting[2] + 1)
                                        {
                                            // The ratio to apply is taken from the main block's
                                            // SrcAlldata list at the requested position and
                                            // reported through dwOverclocking[2].
                                            ftemp = gpSharedBlock.CPURatio.SrcAlldata[(Int32)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[2])];
                                            dwOverclocking[2] = ftemp;
                                            bool bRebootCPURatio = false;
                                            //Primary check core
                                            if (GetCurrentCoreFrequency != null &&
                                                GetCurrentCoreFrequency.Count > 0)
                                                GetCurrentCoreFrequency.Clear();
                                            // The per-core frequency list for CPUCore cores is
                                            // refreshed before any comparison; an old list with
                                            // entries is cleared first.
                                            GetCurrentCoreFrequency = sMB.GetCurrentCoreFrequency(CPUCore);

                                            // For any CPU string other than the one tested, the
                                            // ratio is written at once with status 1. This check
                                            // does not exclude the family check below, so one of
                                            // the next two branches also runs on those systems.
                                            if (sMB.SystemInfor((Int32)DataConvert.SystemInfo.CPU) != "Intel")
                                            {
                                                sMB.setCPUMutilper(ftemp, false);
                                                gpSharedBlock_1.dwStatus = 1;
                                            }
                                            
                                            // For the family matched by CPU_Name, every core gets
                                            // the same ratio: a list of CPUCore copies of ftemp
                                            // goes to setCoreCPUMutilper, with no reboot.
                                            if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell"))
                                            {
                                                List<Single> fRatio2 = new List<Single>();
                                                if (GetCurrentCoreFrequency != null &&
                                                    GetCurrentCoreFrequency.Count > 0)
                                                    GetCurrentCoreFrequency.Clear();
                                                GetCurrentCoreFrequency = sMB.GetCurrentCoreFrequency(CPUCore);
                                                for (Int32 i = 0; i < CPUCore; i++)
                                                    fRatio2.Add(ftemp);
                                                sMB.setCoreCPUMutilper(fRatio2);
                                                gpSharedBlock_1.dwStatus = 1;
                                                Int32 proctemp = 0;
                                                // After a 100 ms wait, the PCH voltage position is
                                                // read back into Vol2, the same slot the id6 item
                                                // fills.
                                                Thread.CurrentThread.Join(100);
                                                sMB.getVol((Int32)VoltageStatusType.PCHVOLT, ref proctemp);
                                                gpSharedBlock.Vol2.dwData = (uint)proctemp;
                                                gpSharedBlock.Vol2.dwCurrentData = (uint)proctemp;
                                            }
                                            else
                                            {
                                                // Otherwise the new ratio is compared with the last
                                                // entry of the per-core list, at index CPUCore - 1.
                                                // A ratio at or below it is set in the OS. A higher
                                                // ratio enables the BIOS option, defers the BIOS
                                                // commit and asks for a reboot with status 3.
                                                if (ftemp <= Convert.ToDouble(GetCurrentCoreFrequency[CPUCore - 1]))
                                                {
                                                    sMB.setCPUMutilper(ftemp, false);
                                                    gpSharedBlock_1.dwStatus = 1;
                                                }
                                                else
                                                {
                                                    sMB.SetBIOS("Adjust CPU Ratio in OS", "Enabled", "");
                                                    bSetSCEWIN = true;
                                                    //need to reboot
                                                    bRebootCPURatio = true;
                                                    gpSharedBlock_1.dwStatus = 3;
                                                }
                                            }

                                            // A reboot adds 1, the CPURatio bit, to the general
                                            // counter and leaves the CPURatio position untouched.
                                            if (bRebootCPURatio)
                                            {
                                                iRebootCount++;
                                            }
                                            else
                                            {
                                                // Otherwise CPURatio is pointed at the matching
                                                // position among the first 80 entries of SrcAlldata.
                                                // There is no break, so the last equal entry wins,
                                                // and SrcAlldata needs at least 80 entries or this
                                                // throws.
                                                for (Int32 i = 0; i < 80; i++)
                                                {
                                                    if (ftemp == gpSharedBlock.CPURatio.SrcAlldata[i])
                                                    {
                                                        gpSharedBlock.CPURatio.dwData = (uint)i;
                                                        gpSharedBlock.CPURatio.dwCurrentData = gpSharedBlock.CPURatio.dwData;
                                                    }
                                                }
                                            }
                                            // SetValue is the class flag again here, since the
                                            // local INI object belongs only to the other branch.
                                            SetValue = true;
                                        }
                                    }
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "7");
                                }

                            }
                            #endregion
                            #region CPU VCore
                            if (readline.IndexOf("id3=") != -1)
                            {
                                try
                                {
                                    // getVol returns the present core voltage and writes its
                                    // position into iCount. setVol runs only when that value
                                    // differs from the vt.Vol1 entry at the requested position,
                                    // and it receives the request as a position, truncated to int.
                                    Int32 iCount = 0;
                                    if (sMB.getVol((Int32)VoltageStatusType.COREVOLT, ref iCount) != sMB.vt.Vol1[(Int32)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[3])])
                                        sMB.setVol((Int32)VoltageStatusType.COREVOLT, (Int32)gpSharedBlock_1.OCOVSetting[3]);
                                    // The voltage is read again after any write, so
                                    // dwOverclocking[3] holds what the hardware reports. The
                                    // position read back goes to RingRatio in the main block.
                                    dwOverclocking[3] = sMB.getVol((Int32)VoltageStatusType.COREVOLT, ref iCount);
                                    SetValue = true;
                                    gpSharedBlock.RingRatio.dwData = (uint)iCount;
                                    gpSharedBlock.RingRatio.dwCurrentData = gpSharedBlock.RingRatio.dwData;
                                    gpSharedBlock_1.dwStatus = 1;
                                    // After a 100 ms wait, the IO voltage position is read into
                                    // Vol3, the same slot the id7 item fills.
                                    Thread.CurrentThread.Join(100);
                                    Int32 ring = 0;
                                    sMB.getVol((Int32)VoltageStatusType.IOVOLT, ref ring);
                                    gpSharedBlock.Vol3.dwData = (uint)ring;
                                    gpSharedBlock.Vol3.dwCurrentData = (uint)ring;
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "8");
                                }
                            }
                            #endregion
                            #region GPUCore
                            if (readline.IndexOf("id4=") != -1)
                            {
                                try
                                {
                                    Int32 iCount = 0;
                                    Single ftemp = 0;
                                    String sGPURatio = "";
                                    Boolean bSetGPURatio = false;
                                    // With bDefault set, the GPU ratio is applied only when the
                                    // request differs from GPURatio.dwCurrentData; otherwise it is
                                    // always applied.
                                    if (bDefault)
                                        bSetGPURatio = (gpSharedBlock.GPURatio.dwCurrentData != (uint)gpSharedBlock_1.OCOVSetting[4]) ? true : false;
                                    else
                                        bSetGPURatio = true;
                                    if (bSetGPURatio)
                                    {
                                        // An empty desktop series string selects the BIOS path;
                                        // anything else selects the CMOS path.
                                        if (sMB.SystemInfor((Int32)DataConvert.SystemInfo.Desktop_Series) == "")
                                        {
                                            Boolean bIsenable = false;
                                            // The current GT ratio text from the BIOS is parsed as
                                            // a number, so a non-numeric value throws and is
                                            // logged as code 8. The request is a position in
                                            // vt.GPURatio, and the BIOS item is written only when
                                            // the value there differs.
                                            sGPURatio = sMB.GetBIOS("GT Ratio", ref bIsenable);
                                            ftemp = (Single)Convert.ToDouble(sGPURatio);
                                            iCount = (Int32)gpSharedBlock_1.OCOVSetting[4];
                                            sGPURatio = String.Format("{0}", sMB.vt.GPURatio[iCount]);
                                            if (ftemp != sMB.vt.GPURatio[iCount])
                                            {
                                                sMB.SetBIOS("GT Ratio", sGPURatio, "");
                                                bSetSCEWIN = true;
                                            }
                                            SetValue = true;
                                        }
                                        else
                                        {
                                            // CMOS path: the first entry of the GPU voltage choice
                                            // list becomes the lowest value accepted below.
                                            List<String> csDDRItem = new List<String>();
                                            sMB.getVolCount((Int32)VoltageStatusType.GPUVOLT, ref csDDRItem);
                                            String sbios = "";
                                            // getCMOSFunc(2) gives the current value. When it
                                            // reads 0, the value is rebuilt as twice the
                                            // vt.GPURatio entry at the position getVol reports,
                                            // and the getVol result itself is overwritten.
                                            ftemp = sMB.getCMOSFunc(2, ref sbios);
                                            Int32 iCount1 = 0;
                                            if (ftemp == 0)
                                            {
                                                ftemp = sMB.getVol((Int32)VoltageStatusType.GPUVOLT, ref iCount1);
                                                ftemp = sMB.vt.GPURatio[iCount1] * 2;
                                            }
                                            // Raises the current value to the first list entry
                                            // when it is lower; for example, 4 with a first entry
                                            // of 6 becomes 6. The raised value is then compared
                                            // with the requested entry.
                                            ftemp = (ftemp < (Single)Convert.ToDouble(csDDRItem[0])) ? (Single)Convert.ToDouble(csDDRItem[0]) : ftemp;
                                            iCount = (Int32)gpSharedBlock_1.OCOVSetting[4];
                                            if (ftemp != sMB.vt.GPURatio[iCount])
                                            {
                                                // The requested ratio is cast to a byte for
                                                // setCMOSFunc(2), so it has to fit 0 to 255 to be
                                                // written as given.
                                                sMB.setCMOSFunc(2, (Byte)(sMB.vt.GPURatio[iCount]));
                                            }
                                            SetValue = true;
                                        }
                                        dwOverclocking[4] = sMB.vt.GPURatio[iCount];
                                        gpSharedBlock.GPURatio.dwData = (uint)iCount;
                                        gpSharedBlock.GPURatio.dwCurrentData = gpSharedBlock.GPURatio.dwData;
                                        // Unlike the other reboot bits, the GPURatio bit 16 is set
                                        // with OR, so repeated requests in one pass leave it at
                                        // 16. This path sets no status, so dwStatus keeps its
                                        // earlier value.
                                        iRebootCount = iRebootCount | 16;
                                    }
                                    else
                                        gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    // Shares code 8 with the core voltage item, so the log alone
                                    // does not tell the two apart.
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "8");
                                }
                            }
                            #endregion
                            #region SA(System Agent)
                            if (readline.IndexOf("id5=") != -1)
                            {
                                try
                                {
                                    // SA item: same read, compare, write and read-back pattern as
                                    // the core item, using vt.Vol1 and the SA voltage type. The
                                    // position read back is stored in Vol1.
                                    Int32 iCount = 0;
                                    if (sMB.getVol((Int32)VoltageStatusType.CPUSAVOLT, ref iCount) != sMB.vt.Vol1[(Int32)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[5])])
                                        sMB.setVol((Int32)VoltageStatusType.CPUSAVOLT, (Int32)gpSharedBlock_1.OCOVSetting[5]);
                                    dwOverclocking[5] = sMB.getVol((Int32)VoltageStatusType.CPUSAVOLT, ref iCount);
                                    SetValue = true;
                                    gpSharedBlock.Vol1.dwData = (uint)iCount;
                                    gpSharedBlock.Vol1.dwCurrentData = gpSharedBlock.Vol1.dwData;
                                    gpSharedBlock_1.dwStatus = 1;
                                    // On the board with this ID and version, the SA change adds 1
                                    // to the second reboot counter and raises status to 3.
                                    if (sMB.getMBID() == 7793 && sMB.getMBVER() == 1)
                                    {
                                        iAMDRebootCount++;
                                        gpSharedBlock_1.dwStatus = 3;
                                    }
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "9");
                                }
                            }

                            #endregion
                            #region PCH
                            if (readline.IndexOf("id6=") != -1)
                            {
                                try
                                {
                                    // PCH item: compares with vt.Vol2 and stores the read-back
                                    // position in Vol2.
                                    Int32 iCount = 0;
                                    if (sMB.getVol((Int32)VoltageStatusType.PCHVOLT, ref iCount) != sMB.vt.Vol2[(Int32)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[6])])
                                        sMB.setVol((Int32)VoltageStatusType.PCHVOLT, (Int32)gpSharedBlock_1.OCOVSetting[6]);
                                    dwOverclocking[6] = sMB.getVol((Int32)VoltageStatusType.PCHVOLT, ref iCount);
                                    SetValue = true;
                                    gpSharedBlock.Vol2.dwData = (uint)iCount;
                                    gpSharedBlock.Vol2.dwCurrentData = gpSharedBlock.Vol2.dwData;
                                    gpSharedBlock_1.dwStatus = 1;
                                    // On the same board, the PCH change adds 2 to the second
                                    // counter. SA plus PCH gives 3, which the first message switch
                                    // reports as two changed settings.
                                    if (sMB.getMBID() == 7793 && sMB.getMBVER() == 1)
                                    {
                                        iAMDRebootCount += 2;
                                        gpSharedBlock_1.dwStatus = 3;
                                    }
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "10");
                                }

                            }
                            #endregion
                            #region VCCIO
                            if (readline.IndexOf("id7=") != -1)
                            {
                                try
                                {
                                    // IO voltage item: table vt.Vol3, read-back position in Vol3,
                                    // status 1, no reboot, error code 11.
                                    Int32 iCount = 0;
                                    if (sMB.getVol((Int32)VoltageStatusType.IOVOLT, ref iCount) != sMB.vt.Vol3[(Int32)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[7])])
                                        sMB.setVol((Int32)VoltageStatusType.IOVOLT, (Int32)gpSharedBlock_1.OCOVSetting[7]);
                                    dwOverclocking[7] = sMB.getVol((Int32)VoltageStatusType.IOVOLT, ref iCount);
                                    SetValue = true;
                                    gpSharedBlock.Vol3.dwData = (uint)iCount;
                                    gpSharedBlock.Vol3.dwCurrentData = gpSharedBlock.Vol3.dwData;
                                    gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "11");
                                }
                            }
                            #endregion
                            #region VCCSA
                            if (readline.IndexOf("id8=") != -1)
                            {
                                try
                                {
                                    // Second SA voltage type: table vt.Vol4, slot Vol4, error code
                                    // 12.
                                    Int32 iCount = 0;
                                    if (sMB.getVol((Int32)VoltageStatusType.CPUSAVOLT2, ref iCount) != sMB.vt.Vol4[(Int32)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[8])])
                                        sMB.setVol((Int32)VoltageStatusType.CPUSAVOLT2, (Int32)gpSharedBlock_1.OCOVSetting[8]);
                                    dwOverclocking[8] = sMB.getVol((Int32)VoltageStatusType.CPUSAVOLT2, ref iCount);
                                    SetValue = true;
                                    gpSharedBlock.Vol4.dwData = (uint)iCount;
                                    gpSharedBlock.Vol4.dwCurrentData = gpSharedBlock.Vol4.dwData;
                                    gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "12");
                                }
                            }
                            #endregion
                            #region VCCSTLL
                            if (readline.IndexOf("id9=") != -1)
                            {
                                try
                                {
                                    // VCCSTLL type: table vt.Vol5, slot Vol5, error code 13.
                                    Int32 iCount = 0;
                                    if (sMB.getVol((Int32)VoltageStatusType.VCCSTLL, ref iCount) != sMB.vt.Vol5[(Int32)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[9])])
                                        sMB.setVol((Int32)VoltageStatusType.VCCSTLL, (Int32)gpSharedBlock_1.OCOVSetting[9]);
                                    dwOverclocking[9] = sMB.getVol((Int32)VoltageStatusType.VCCSTLL, ref iCount);
                                    SetValue = true;
                                    gpSharedBlock.Vol5.dwData = (uint)iCount;
                                    gpSharedBlock.Vol5.dwCurrentData = gpSharedBlock.Vol5.dwData;
                                    gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "13");
                                }
                            }
                            #endregion
                            #region VTT
                            if (readline.IndexOf("id10=") != -1)
                            {
                                try
                                {
                                    // DRAMSU type: table vt.Vol6, slot Vol6, error code 14.
                                    Int32 iCount = 0;
                                    if (sMB.getVol((Int32)VoltageStatusType.DRAMSU, ref iCount) != sMB.vt.Vol6[(Int32)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[10])])
                                        sMB.setVol((Int32)VoltageStatusType.DRAMSU, (Int32)gpSharedBlock_1.OCOVSetting[10]);
                                    dwOverclocking[10] = sMB.getVol((Int32)VoltageStatusType.DRAMSU, ref iCount);
                                    SetValue = true;
                                    gpSharedBlock.Vol6.dwData = (uint)iCount;
                                    gpSharedBlock.Vol6.dwCurrentData = gpSharedBlock.Vol6.dwData;
                                    gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "14");
                                }
                            }
                            #endregion
                            #region DDR Voltage
                            if (readline.IndexOf("id11=") != -1)
                            {
                                try
                                {
                                    // DRAM voltage item: compares with vt.DDRRef and stores the
                                    // position in RefVol1; error code 15.
                                    Int32 iCount = 0;
                                    if (sMB.getVol((Int32)VoltageStatusType.DRAMVOLT, ref iCount) != sMB.vt.DDRRef[(Int32)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[11])])
                                        sMB.setVol((Int32)VoltageStatusType.DRAMVOLT, (Int32)gpSharedBlock_1.OCOVSetting[11]);
                                    dwOverclocking[11] = sMB.getVol((Int32)VoltageStatusType.DRAMVOLT, ref iCount);
                                    SetValue = true;
                                    gpSharedBlock.RefVol1.dwData = (uint)iCount;
                                    gpSharedBlock.RefVol1.dwCurrentData = gpSharedBlock.RefVol1.dwData;
                                    gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "15");
                                }
                            }
                            if (readline.IndexOf("id12=") != -1)
                            {
                                try
                                {
                                    Int32 iCount = 0;
                                    // Items 12 to 14 choose their comparison table by CPU string.
                                    // The vendor tested here uses DDRRef2, DDRRef3 or DDRRef4,
                                    // while every other vendor compares with DDRRef, the same
                                    // table as item 11. setVol receives the request position
                                    // either way.
                                    if (sMB.SystemInfor((Int32)DataConvert.SystemInfo.CPU) == "AMD")
                                    {
                                        if (sMB.getVol((Int32)VoltageStatusType.DRAMAB, ref iCount) != sMB.vt.DDRRef2[(Int32)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[12])])
                                            sMB.setVol((Int32)VoltageStatusType.DRAMAB, (Int32)gpSharedBlock_1.OCOVSetting[12]);
                                    }
                                    else                                  
                                    {
                                        if (sMB.getVol((Int32)VoltageStatusType.DRAMAB, ref iCount) != sMB.vt.DDRRef[(Int32)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[12])])
                                            sMB.setVol((Int32)VoltageStatusType.DRAMAB, (Int32)gpSharedBlock_1.OCOVSetting[12]);
                                    }
                                    dwOverclocking[12] = sMB.getVol((Int32)VoltageStatusType.DRAMAB, ref iCount);
                                    SetValue = true;
                                    gpSharedBlock.RefVol2.dwData = (uint)iCount;
                                    gpSharedBlock.RefVol2.dwCurrentData = gpSharedBlock.RefVol2.dwData;
                                    gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    // Logged as code 15, the same code as item 11.
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "15");
                                }
                            }
                            if (readline.IndexOf("id13=") != -1)
                            {
                                try
                                {
                                    Int32 iCount = 0;
                                    // Same vendor split as item 12, with DDRRef3 for the tested
                                    // vendor; the result goes to RefVol3 and failures log code 16.
                                    if (sMB.SystemInfor((Int32)DataConvert.SystemInfo.CPU) == "AMD")
                                    {
                                        if (sMB.getVol((Int32)VoltageStatusType.DRAMCD, ref iCount) != sMB.vt.DDRRef3[(Int32)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[13])])
                                            sMB.setVol((Int32)VoltageStatusType.DRAMCD, (Int32)gpSharedBlock_1.OCOVSetting[13]);
                                    }
                                    else
                                    {
                                        if (sMB.getVol((Int32)VoltageStatusType.DRAMCD, ref iCount) != sMB.vt.DDRRef[(Int32)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[13])])
                                            sMB.setVol((Int32)VoltageStatusType.DRAMCD, (Int32)gpSharedBlock_1.OCOVSetting[13]);
                                    }
                                    dwOverclocking[13] = sMB.getVol((Int32)VoltageStatusType.DRAMCD, ref iCount);
                                    SetValue = true;
                                    gpSharedBlock.RefVol3.dwData = (uint)iCount;
                                    gpSharedBlock.RefVol3.dwCurrentData = gpSharedBlock.RefVol3.dwData;
                                    gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "16");
                                }
                            }
                            if (readline.IndexOf("id14=") != -1)
                            {
                                try
                                {
                                    Int32 iCount = 0;
                                    // Same vendor split with DDRRef4; the result goes to RefVol4
                                    // and failures log code 17.
                                    if (sMB.SystemInfor((Int32)DataConvert.SystemInfo.CPU) == "AMD")
                                    {
                                        if (sMB.getVol((Int32)VoltageStatusType.DRAMAD, ref iCount) != sMB.vt.DDRRef4[(Int32)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[14])])
                                            sMB.setVol((Int32)VoltageStatusType.DRAMAD, (Int32)gpSharedBlock_1.OCOVSetting[14]);
                                    }
                                    else
                                    {
                                        if (sMB.getVol((Int32)VoltageStatusType.DRAMAD, ref iCount) != sMB.vt.DDRRef[(Int32)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[14])])
                                            sMB.setVol((Int32)VoltageStatusType.DRAMAD, (Int32)gpSharedBlock_1.OCOVSetting[14]);
                                    }
                                    dwOverclocking[14] = sMB.getVol((Int32)VoltageStatusType.DRAMAD, ref iCount);
                                    SetValue = true;
                                    gpSharedBlock.RefVol4.dwData = (uint)iCount;
                                    gpSharedBlock.RefVol4.dwCurrentData = gpSharedBlock.RefVol4.dwData;
                                    gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "17");
                                }
                            }
                            if (readline.IndexOf("id15=") != -1)
                            {
                                try
                                {
                                    Int32 iCount = 0;
                                    // Items 15 to 20 each pair one voltage type with its own
                                    // table, DDRRef5 to DDRRef10, with no vendor split. The
                                    // read-back position goes to RefVol5 to RefVol10, and failures
                                    // log codes 18 to 23.
                                    if (sMB.getVol((Int32)VoltageStatusType.DRAM_VDD2, ref iCount) != sMB.vt.DDRRef5[(Int32)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[15])])
                                        sMB.setVol((Int32)VoltageStatusType.DRAM_VDD2, (Int32)gpSharedBlock_1.OCOVSetting[15]);
                                    dwOverclocking[15] = sMB.getVol((Int32)VoltageStatusType.DRAM_VDD2, ref iCount);
                                    SetValue = true;
                                    gpSharedBlock.RefVol5.dwData = (uint)iCount;
                                    gpSharedBlock.RefVol5.dwCurrentData = gpSharedBlock.RefVol5.dwData;
                                    gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "18");
                                }
                            }
                            if (readline.IndexOf("id16=") != -1)
                            {
                                try
                                {
                                    Int32 iCount = 0;
                                    // NBVDDP_DRAM_VTTP type with table DDRRef6 and slot RefVol6.
                                    if (sMB.getVol((Int32)VoltageStatusType.NBVDDP_DRAM_VTTP, ref iCount) != sMB.vt.DDRRef6[(Int32)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[16])])
                                        sMB.setVol((Int32)VoltageStatusType.NBVDDP_DRAM_VTTP, (Int32)gpSharedBlock_1.OCOVSetting[16]);
                                    dwOverclocking[16] = sMB.getVol((Int32)VoltageStatusType.NBVDDP_DRAM_VTTP, ref iCount);
                                    SetValue = true;
                                    gpSharedBlock.RefVol6.dwData = (uint)iCount;
                                    gpSharedBlock.RefVol6.dwCurrentData = gpSharedBlock.RefVol6.dwData;
                                    gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "19");
                                }
                            }
                            if (readline.IndexOf("id17=") != -1)
                            {
                                try
                                {
                                    Int32 iCount = 0;
                                    // nbVDDA_DRAM_VREF type with table DDRRef7 and slot RefVol7.
                                    if (sMB.getVol((Int32)VoltageStatusType.nbVDDA_DRAM_VREF, ref iCount) != sMB.vt.DDRRef7[(Int32)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[17])])
                                        sMB.setVol((Int32)VoltageStatusType.nbVDDA_DRAM_VREF, (Int32)gpSharedBlock_1.OCOVSetting[17]);
                                    dwOverclocking[17] = sMB.getVol((Int32)VoltageStatusType.nbVDDA_DRAM_VREF, ref iCount);
                                    SetValue = true;
                                    gpSharedBlock.RefVol7.dwData = (uint)iCount;
                                    gpSharedBlock.RefVol7.dwCurrentData = gpSharedBlock.RefVol7.dwData;
                                    gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "20");
                                }
                            }
                            if (readline.IndexOf("id18=") != -1)
                            {
                                try
                                {
                                    Int32 iCount = 0;
                                    // nbVDDT_DRAM_ABCD type with table DDRRef8 and slot RefVol8.
                                    if (sMB.getVol((Int32)VoltageStatusType.nbVDDT_DRAM_ABCD, ref iCount) != sMB.vt.DDRRef8[(Int32)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[18])])
                                        sMB.setVol((Int32)VoltageStatusType.nbVDDT_DRAM_ABCD, (Int32)gpSharedBlock_1.OCOVSetting[18]);
                                    dwOverclocking[18] = sMB.getVol((Int32)VoltageStatusType.nbVDDT_DRAM_ABCD, ref iCount);
                                    SetValue = true;
                                    gpSharedBlock.RefVol8.dwData = (uint)iCount;
                                    gpSharedBlock.RefVol8.dwCurrentData = gpSharedBlock.RefVol8.dwData;
                                    gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "21");
                                }
                            }
                            if (readline.IndexOf("id19=") != -1)
                            {
                                try
                                {
                                    Int32 iCount = 0;
                                    // SB_VDDR5Q type with table DDRRef9 and slot RefVol9.
                                    if (sMB.getVol((Int32)VoltageStatusType.SB_VDDR5Q, ref iCount) != sMB.vt.DDRRef9[(Int32)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[19])])
                                        sMB.setVol((Int32)VoltageStatusType.SB_VDDR5Q, (Int32)gpSharedBlock_1.OCOVSetting[19]);
                                    dwOverclocking[19] = sMB.getVol((Int32)VoltageStatusType.SB_VDDR5Q, ref iCount);
                                    SetValue = true;
                                    gpSharedBlock.RefVol9.dwData = (uint)iCount;
                                    gpSharedBlock.RefVol9.dwCurrentData = gpSharedBlock.RefVol9.dwData;
                                    gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "22");
                                }
                            }
                            if (readline.IndexOf("id20=") != -1)
                            {
                                try
                                {
                                    Int32 iCount = 0;
                                    // SB_VDDPHY type with table DDRRef10 and slot RefVol10.
                                    if (sMB.getVol((Int32)VoltageStatusType.SB_VDDPHY, ref iCount) != sMB.vt.DDRRef10[(Int32)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[20])])
                                        sMB.setVol((Int32)VoltageStatusType.SB_VDDPHY, (Int32)gpSharedBlock_1.OCOVSetting[20]);
                                    dwOverclocking[20] = sMB.getVol((Int32)VoltageStatusType.SB_VDDPHY, ref iCount);
                                    SetValue = true;
                                    gpSharedBlock.RefVol10.dwData = (uint)iCount;
                                    gpSharedBlock.RefVol10.dwCurrentData = gpSharedBlock.RefVol10.dwData;
                                    gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "23");
                                }
                            }
                            #endregion
                            #region Offset
                            if (readline.IndexOf("id21=") != -1)
                            {
                                try
                                {
                                    Int32 iCount = 0;
                                    // Offset items 21 to 26 follow the same pattern with tables
                                    // VolOffset1 to VolOffset6 and slots VolOffset1 to VolOffset6,
                                    // logging codes 24 to 29.
                                    if (sMB.getVol((Int32)VoltageStatusType.CORE_VOLTAGE_OFFSET, ref iCount) != sMB.vt.VolOffset1[(Int32)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[21])])
                                        sMB.setVol((Int32)VoltageStatusType.CORE_VOLTAGE_OFFSET, (Int32)gpSharedBlock_1.OCOVSetting[21]);
                                    dwOverclocking[21] = sMB.getVol((Int32)VoltageStatusType.CORE_VOLTAGE_OFFSET, ref iCount);
                                    SetValue = true;
                                    gpSharedBlock.VolOffset1.dwData = (uint)iCount;
                                    gpSharedBlock.VolOffset1.dwCurrentData = gpSharedBlock.VolOffset1.dwData;
                                    gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "24");
                                }
                            }
                            if (readline.IndexOf("id22=") != -1)
                            {
                                try
                                {
                                    Int32 iCount = 0;
                                    // DRAM offset: table VolOffset2, slot VolOffset2.
                                    if (sMB.getVol((Int32)VoltageStatusType.DRAM_VOLTAGE_OFFSET, ref iCount) != sMB.vt.VolOffset2[(Int32)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[22])])
                                        sMB.setVol((Int32)VoltageStatusType.DRAM_VOLTAGE_OFFSET, (Int32)gpSharedBlock_1.OCOVSetting[22]);
                                    dwOverclocking[22] = sMB.getVol((Int32)VoltageStatusType.DRAM_VOLTAGE_OFFSET, ref iCount);
                                    SetValue = true;
                                    gpSharedBlock.VolOffset2.dwData = (uint)iCount;
                                    gpSharedBlock.VolOffset2.dwCurrentData = gpSharedBlock.VolOffset2.dwData;
                                    gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "25");
                                }
                            }
                            if (readline.IndexOf("id23=") != -1)
                            {
                                try
                                {
                                    // The GPU offset is applied only when fGPUFreq is above zero.
                                    // Otherwise the item does nothing and leaves dwStatus and
                                    // dwOverclocking[23] as they were, which is -1 from the reset.
                                    if (fGPUFreq > 0)
                                    {
                                        Int32 iCount = 0;
                                        if (sMB.getVol((Int32)VoltageStatusType.GPU_VOLTAGE_OFFSET, ref iCount) != sMB.vt.VolOffset3[(Int32)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[23])])
                                            sMB.setVol((Int32)VoltageStatusType.GPU_VOLTAGE_OFFSET, (Int32)gpSharedBlock_1.OCOVSetting[23]);
                                        dwOverclocking[23] = sMB.getVol((Int32)VoltageStatusType.GPU_VOLTAGE_OFFSET, ref iCount);
                                        SetValue = true;
                                        gpSharedBlock.VolOffset3.dwData = (uint)iCount;
                                        gpSharedBlock.VolOffset3.dwCurrentData = gpSharedBlock.VolOffset3.dwData;
                                        gpSharedBlock_1.dwStatus = 1;
                                    }
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "26");
                                }
                            }
                            if (readline.IndexOf("id24=") != -1)
                            {
                                try
                                {
                                    Int32 iCount = 0;
                                    // Cache offset: table VolOffset4, slot VolOffset4.
                                    if (sMB.getVol((Int32)VoltageStatusType.CACHE_VOLTAGE_OFFSET, ref iCount) != sMB.vt.VolOffset4[(Int32)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[24])])
                                        sMB.setVol((Int32)VoltageStatusType.CACHE_VOLTAGE_OFFSET, (Int32)gpSharedBlock_1.OCOVSetting[24]);
                                    dwOverclocking[24] = sMB.getVol((Int32)VoltageStatusType.CACHE_VOLTAGE_OFFSET, ref iCount);
                                    SetValue = true;
                                    gpSharedBlock.VolOffset4.dwData = (uint)iCount;
                                    gpSharedBlock.VolOffset4.dwCurrentData = gpSharedBlock.VolOffset4.dwData;
                                    gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "27");
                                }
                            }
                            if (readline.IndexOf("id25=") != -1)
                            {
                                try
                                {
                                    Int32 iCount = 0;
                                    // SA offset: table VolOffset5, slot VolOffset5.
                                    if (sMB.getVol((Int32)VoltageStatusType.SA_VOLTAGE_OFFSET, ref iCount) != sMB.vt.VolOffset5[(Int32)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[25])])
                                        sMB.setVol((Int32)VoltageStatusType.SA_VOLTAGE_OFFSET, (Int32)gpSharedBlock_1.OCOVSetting[25]);
                                    dwOverclocking[25] = sMB.getVol((Int32)VoltageStatusType.SA_VOLTAGE_OFFSET, ref iCount);
                                    SetValue = true;
                                    gpSharedBlock.VolOffset5.dwData = (uint)iCount;
                                    gpSharedBlock.VolOffset5.dwCurrentData = gpSharedBlock.VolOffset5.dwData;
                                    gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "28");
                                }
                            }
                            if (readline.IndexOf("id26=") != -1)
                            {
                                try
                                {
                                    Int32 iCount = 0;
                                    // VDDNB offset: table VolOffset6, slot VolOffset6.
                                    if (sMB.getVol((Int32)VoltageStatusType.VDDNB_VOLTAGE_OFFSET, ref iCount) != sMB.vt.VolOffset6[(Int32)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[26])])
                                        sMB.setVol((Int32)VoltageStatusType.VDDNB_VOLTAGE_OFFSET, (Int32)gpSharedBlock_1.OCOVSetting[26]);
                                    dwOverclocking[26] = sMB.getVol((Int32)VoltageStatusType.VDDNB_VOLTAGE_OFFSET, ref iCount);
                                    SetValue = true;
                                    gpSharedBlock.VolOffset6.dwData = (uint)iCount;
                                    gpSharedBlock.VolOffset6.dwCurrentData = gpSharedBlock.VolOffset6.dwData;
                                    gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "29");
                                }
                            }
                            #endregion

                            #region CPU Fan Control
                            // itemp is shared by all fan items. Each fan slot in dwOverclocking is
                            // first set to 99, and that value stays as the report when the fan's
                            // token is absent.
                            itemp = 0;
                            dwOverclocking[27] = 99;
                            if (readline.IndexOf("id27=") != -1)
                            {
                                try
                                {
                                    // Fan modes 0, 1 and 2 report 50, 75 and 100 and pass the mode
                                    // reversed to setFanControl. Mode 0 becomes 0 + 2 = 2, mode 1
                                    // stays 1, and mode 2 becomes 2 - 2 = 0.
                                    itemp = (Int32)gpSharedBlock_1.OCOVSetting[27];
                                    // A value outside 0 to 2 matches no case. Fan data is left
                                    // unchanged and the slot keeps 99, yet SetValue and status 1
                                    // are still set.
                                    switch (itemp)
                                    {
                                        case 0:
                                            gpSharedBlock.CPUFanControl.dwData = 0;
                                            dwOverclocking[27] = 50;
                                            sMB.setFanControl((Int32)SensorType.CPUCITCFAN, (Int32)gpSharedBlock_1.OCOVSetting[27] + 2);
                                            break;
                                        case 1:
                                            gpSharedBlock.CPUFanControl.dwData = 1;
                                            dwOverclocking[27] = 75;
                                            sMB.setFanControl((Int32)SensorType.CPUCITCFAN, (Int32)gpSharedBlock_1.OCOVSetting[27]);
                                            break;
                                        case 2:
                                            gpSharedBlock.CPUFanControl.dwData = 2;
                                            dwOverclocking[27] = 100;
                                            sMB.setFanControl((Int32)SensorType.CPUCITCFAN, (Int32)gpSharedBlock_1.OCOVSetting[27] - 2);
                                            break;
                                    }
                                    // dwCurrentData copies dwData after the switch, so an
                                    // unmatched mode copies the old value.
                                    SetValue = true;
                                    gpSharedBlock.CPUFanControl.dwCurrentData = gpSharedBlock.CPUFanControl.dwData;
                                    gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "30");
                                }

                            }
                            #endregion
                            #region CPU Fan2 Control
                            // The second CPU fan uses the same mode mapping on the CPUFAN2 sensor,
                            // with slot 28 and error code 31.
                            dwOverclocking[28] = 99;
                            if (readline.IndexOf("id28=") != -1)
                            {
                                try
                                {
                                    itemp = (Int32)gpSharedBlock_1.OCOVSetting[28];
                                    switch (itemp)
                                    {
                                        case 0:
                                            gpSharedBlock.CPUFan2Control.dwData = 0;
                                            dwOverclocking[28] = 50;
                                            sMB.setFanControl((Int32)SensorType.CPUFAN2, (Int32)gpSharedBlock_1.OCOVSetting[28] + 2);
                                            break;
                                        case 1:
                                            gpSharedBlock.CPUFan2Control.dwData = 1;
                                            dwOverclocking[28] = 75;
                                            sMB.setFanControl((Int32)SensorType.CPUFAN2, (Int32)gpSharedBlock_1.OCOVSetting[28]);
                                            break;
                                        case 2:
                                            gpSharedBlock.CPUFan2Control.dwData = 2;
                                            dwOverclocking[28] = 100;
                                            sMB.setFanControl((Int32)SensorType.CPUFAN2, (Int32)gpSharedBlock_1.OCOVSetting[28] - 2);
                                            break;
                                    }
                                    SetValue = true;
                                    gpSharedBlock.CPUFan2Control.dwCurrentData = gpSharedBlock.CPUFan2Control.dwData;
                                    gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "31");
                                }
                            }
                            #endregion
                            #region System1 Fan Control
                            // System fan 1 uses the same mapping on slot 29, error code 32.
                            dwOverclocking[29] = 99;
                            if (readline.IndexOf("id29=") != -1)
                            {
                                try
                                {
                                    itemp = (Int32)gpSharedBlock_1.OCOVSetting[29];
                                    switch (itemp)
                                    {
                                        case 0:
                                            gpSharedBlock.SYSFan1Control.dwData = 0;
                                            dwOverclocking[29] = 50;
                                            sMB.setFanControl((Int32)SensorType.SYSTEM1FAN, (Int32)gpSharedBlock_1.OCOVSetting[29] + 2);
                                            break;
                                        case 1:
                                            gpSharedBlock.SYSFan1Control.dwData = 1;
                                            dwOverclocking[29] = 75;
                                            sMB.setFanControl((Int32)SensorType.SYSTEM1FAN, (Int32)gpSharedBlock_1.OCOVSetting[29]);
                                            break;
                                        case 2:
                                            gpSharedBlock.SYSFan1Control.dwData = 2;
                                            dwOverclocking[29] = 100;
                                            sMB.setFanControl((Int32)SensorType.SYSTEM1FAN, (Int32)gpSharedBlock_1.OCOVSetting[29] - 2);
                                            break;
                                    }
                                    SetValue = true;
                                    gpSharedBlock.SYSFan1Control.dwCurrentData = gpSharedBlock.SYSFan1Control.dwData;
                                    gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "32");
                                }
                            }
                            #endregion
                            #region System2 Fan Control
                            dwOverclocking[30] = 99;
                            if (readline.IndexOf("id30=") != -1)
                            {
                                try
                                {
                                    itemp = (Int32)gpSharedBlock_1.OCOVSetting[30];
                                    // Here the slot is first set to the raw mode, so a mode
                                    // outside 0 to 2 is reported as itself instead of 99.
                                    dwOverclocking[30] = (float)itemp;
                                    switch (itemp)
                                    {
                                        case 0:
                                            gpSharedBlock.SYSFan2Control.dwData = 0;
                                            dwOverclocking[30] = 50;
                                            sMB.setFanControl((Int32)SensorType.SYSTEM2FAN, (Int32)gpSharedBlock_1.OCOVSetting[30] + 2);
                                            break;
                                        case 1:
                                            gpSharedBlock.SYSFan2Control.dwData = 1;
                                            dwOverclocking[30] = 75;
                                            sMB.setFanControl((Int32)SensorType.SYSTEM2FAN, (Int32)gpSharedBlock_1.OCOVSetting[30]);
                                            break;
                                        case 2:
                                            gpSharedBlock.SYSFan2Control.dwData = 2;
                                            dwOverclocking[30] = 100;
                                            sMB.setFanControl((Int32)SensorType.SYSTEM2FAN, (Int32)gpSharedBlock_1.OCOVSetting[30] - 2);
                                            break;
                                    }
                                    SetValue = true;
                                    gpSharedBlock.SYSFan2Control.dwCurrentData = gpSharedBlock.SYSFan2Control.dwData;
                                    gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "33");
                                }
                            }
                            #endregion
                            #region System3 Fan Control
                            // System fan 3 keeps the 99 preset for unmatched modes, like fans 27
                            // to 29.
                            dwOverclocking[31] = 99;
                            if (readline.IndexOf("id31=") != -1)
                            {
                                try
                                {
                                    itemp = (Int32)gpSharedBlock_1.OCOVSetting[31];
                                    switch (itemp)
                                    {
                                        case 0:
                                            gpSharedBlock.SYSFan3Control.dwData = 0;
                                            dwOverclocking[31] = 50;
                                            sMB.setFanControl((Int32)SensorType.SYSTEM3FAN, (Int32)gpSharedBlock_1.OCOVSetting[31] + 2);
                                            break;
                                        case 1:
                                            gpSharedBlock.SYSFan3Control.dwData = 1;
                                            dwOverclocking[31] = 75;
                                            sMB.setFanControl((Int32)SensorType.SYSTEM3FAN, (Int32)gpSharedBlock_1.OCOVSetting[31]);
                                            break;
                                        case 2:
                                            gpSharedBlock.SYSFan3Control.dwData = 2;
                                            dwOverclocking[31] = 100;
                                            sMB.setFanControl((Int32)SensorType.SYSTEM3FAN, (Int32)gpSharedBlock_1.OCOVSetting[31] - 2);
                                            break;
                                    }
                                    SetValue = true;
                                    gpSharedBlock.SYSFan3Control.dwCurrentData = gpSharedBlock.SYSFan3Control.dwData;
                                    gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "34");
                                }
                            }
                            #endregion
                            #region System4 Fan Control
                            dwOverclocking[32] = 99;
                            if (readline.IndexOf("id32=") != -1)
                            {
                                try
                                {
                                    itemp = (Int32)gpSharedBlock_1.OCOVSetting[32];
                                    // As with system fan 2, the raw mode is stored first and
                                    // replaced by 50, 75 or 100 only for modes 0 to 2.
                                    dwOverclocking[32] = (float)itemp;
                                    switch (itemp)
                                    {
                                        case 0:
                                            gpSharedBlock.SYSFan4Control.dwData = 0;
                                            dwOverclocking[32] = 50;
                                            sMB.setFanControl((Int32)SensorType.SYSTEM4FAN, (Int32)gpSharedBlock_1.OCOVSetting[32] + 2);
                                            break;
                                        case 1:
                                            gpSharedBlock.SYSFan4Control.dwData = 1;
                                            dwOverclocking[32] = 75;
                                            sMB.setFanControl((Int32)SensorType.SYSTEM4FAN, (Int32)gpSharedBlock_1.OCOVSetting[32]);
                                            break;
                                        case 2:
                                            gpSharedBlock.SYSFan4Control.dwData = 2;
                                            dwOverclocking[32] = 100;
                                            sMB.setFanControl((Int32)SensorType.SYSTEM4FAN, (Int32)gpSharedBlock_1.OCOVSetting[32] - 2);
                                            break;
                                    }
                                    SetValue = true;
                                    gpSharedBlock.SYSFan4Control.dwCurrentData = gpSharedBlock.SYSFan4Control.dwData;
                                    gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "35");
                                }
                            }
                            #endregion
                            #region System5 Fan Control
                            dwOverclocking[33] = 99;
                            if (readline.IndexOf("id33=") != -1)
                            {
                                try
                                {
                                    itemp = (Int32)gpSharedBlock_1.OCOVSetting[33];
                                    // Same raw-mode reporting as system fans 2 and 4.
                                    dwOverclocking[33] = (float)itemp;
                                    switch (itemp)
                                    {
                                        case 0:
                                            gpSharedBlock.SYSFan5Control.dwData = 0;
                                            dwOverclocking[33] = 50;
                                            sMB.setFanControl((Int32)SensorType.SYSTEM5FAN, (Int32)gpSharedBlock_1.OCOVSetting[33] + 2);
                                            break;
                                        case 1:
                                            gpSharedBlock.SYSFan5Control.dwData = 1;
                                            dwOverclocking[33] = 75;
                                            sMB.setFanControl((Int32)SensorType.SYSTEM5FAN, (Int32)gpSharedBlock_1.OCOVSetting[33]);
                                            break;
                                        case 2:
                                            gpSharedBlock.SYSFan5Control.dwData = 2;
                                            dwOverclocking[33] = 100;
                                            sMB.setFanControl((Int32)SensorType.SYSTEM5FAN, (Int32)gpSharedBlock_1.OCOVSetting[33] - 2);
                                            break;
                                    }
                                    SetValue = true;
                                    gpSharedBlock.SYSFan5Control.dwCurrentData = gpSharedBlock.SYSFan5Control.dwData;
                                    gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "36");
                                }
                            }
                            #endregion
                            #region LED Control
                            if (readline.IndexOf("id34=") != -1)
                            {
                                try
                                {
                                    // LED state is sent through GPIO writes: one fixed pin for the
                                    // CPU string tested here. On other systems there is one write
                                    // per non-empty PCI ID entry, so with both entries empty no
                                    // GPIO is written, yet LEDAll is still updated.
                                    if (sMB.SystemInfor((Int32)DataConvert.SystemInfo.CPU) == "Intel")
                                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x05, 0x01, (Int32)gpSharedBlock_1.OCOVSetting[34]);
                                    else
                                    {
                                        if (sMB.SystemInfor((Int32)DataConvert.SystemInfo.PCI_ID_2) != "")
                                            Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x02, 0x07, (Int32)gpSharedBlock_1.OCOVSetting[34]);
                                        if (sMB.SystemInfor((Int32)DataConvert.SystemInfo.PCI_ID_3) != "")
                                            Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x00, 0x01, (Int32)gpSharedBlock_1.OCOVSetting[34]);
                                    }
                                    SetValue = true;
                                    gpSharedBlock.LEDAll.dwData = (uint)gpSharedBlock_1.OCOVSetting[34];
                                    gpSharedBlock.LEDAll.dwCurrentData = gpSharedBlock.LEDAll.dwData;
                                    dwOverclocking[34] = (float)gpSharedBlock.LEDAll.dwData;
                                    gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "37");
                                }
                            }
                            #endregion
                            #region DDR Command
                            // The timing choice list and DIMM flags are rebuilt from range 0 on
                            // every request, whether or not a timing token is present. Each timing
                            // item below refills csDDRItem with its own range before indexing it.
                            csDDRItem.Clear();
                            bDIMM.Clear();
                            sMB.GetTimingRange(0, ref csDDRItem, ref bDIMM);
                            // bRebootDDR records whether any timing was written as text; it
                            // triggers one commit call after all timing items.
                            Boolean bRebootDDR = false;
                            if (readline.IndexOf("id35=") != -1)
                            {
                                try
                                {
                                    // The channel changes only when the request differs from the
                                    // current channel position. The reported slot receives the
                                    // SrcAlldata value at that position, and SetChannel plus
                                    // ShowTiming switch the timing view to it. Status 1 is set
                                    // even when nothing changed.
                                    if (gpSharedBlock.Channel.dwCurrentData != (uint)gpSharedBlock_1.OCOVSetting[35])
                                    {
                                        dwOverclocking[35] = gpSharedBlock.Channel.SrcAlldata[(Int32)gpSharedBlock_1.OCOVSetting[35]];
                                        gpSharedBlock.Channel.dwData = (uint)gpSharedBlock_1.OCOVSetting[35];
                                        gpSharedBlock.Channel.dwCurrentData = gpSharedBlock.Channel.dwData;
                                        isyncchannel = (Int32)gpSharedBlock.Channel.dwData;
                                        sMB.SetChannel(isyncchannel);
                                        ShowTiming();
                                        SetValue = true;
                                    }
                                    gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "38");
                                }

                            }
                            #endregion
                            #region CMD
                            if (readline.IndexOf("id36=") != -1)
                            {
                                try
                                {
                                    Boolean bSetCmdRate = false;
                                    // bDefault compares with CommandRate.dwData. When the value
                                    // differs, or bDefault is off, GetRange(1) fills the choices
                                    // for timing code 1, and an empty list skips the item without
                                    // setting a status.
                                    if (bDefault)
                                        bSetCmdRate = (gpSharedBlock.CommandRate.dwData != (uint)gpSharedBlock_1.OCOVSetting[36]) ? true : false;
                                    else
                                        bSetCmdRate = true;
                                    if (bSetCmdRate)
                                    {
                                        Class_MSIDDRService.GetRange(1, ref csDDRItem, ref bDIMM);
                                        if (csDDRItem.Count > 0)
                                        {
                                            // When the first SrcAlldata entry of Channel is below
                                            // 6, the timing is written as text, with position 0
                                            // meaning Auto, followed by a DDR commit and status 3.
                                            if ((Int32)gpSharedBlock.Channel.SrcAlldata[0] < 6)
                                            {
                                                SetDRAMTiming(1, ((gpSharedBlock_1.OCOVSetting[36] == 0) ? "Auto" : csDDRItem[(Int32)gpSharedBlock_1.OCOVSetting[36]]));
                                                gpSharedBlock.CommandRate.dwData = (uint)gpSharedBlock_1.OCOVSetting[36];
                                                gpSharedBlock.CommandRate.dwCurrentData = gpSharedBlock.CommandRate.dwData;
                                                bRebootDDR = true;
                                                gpSharedBlock_1.dwStatus = 3;
                                            }
                                            // This family check is separate from the one above, so
                                            // on that family both writes may run. It passes the
                                            // numeric value and the current channel's SrcAlldata
                                            // value, so the chosen entry must parse as a number or
                                            // the item logs code 39.
                                            if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell"))
                                            {
                                                SetDRAMTiming(1, (Int32)Convert.ToDouble(csDDRItem[(Int32)gpSharedBlock_1.OCOVSetting[36]]), (Int32)gpSharedBlock.Channel.SrcAlldata[(Int32)gpSharedBlock.Channel.dwCurrentData]);
                                                gpSharedBlock.CommandRate.dwData = (uint)gpSharedBlock_1.OCOVSetting[36];
                                                gpSharedBlock.CommandRate.dwCurrentData = gpSharedBlock.CommandRate.dwData;
                                                bRebootDDR = true;
                                                gpSharedBlock_1.dwStatus = 3;
                                            }
                                            SetValue = true;
                                            // The reported slot holds the request position, not
                                            // the timing value.
                                            dwOverclocking[36] = gpSharedBlock_1.OCOVSetting[36];
                                        }
                                    }
                                    else
                                        gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "39");
                                }
                            }
                            #endregion
                            #region CL
                            if (readline.IndexOf("id37=") != -1)
                            {
                                try
                                {
                                    Boolean bSetTCL = false;
                                    if (bDefault)
                                        bSetTCL = (gpSharedBlock.TCL.dwData != (uint)gpSharedBlock_1.OCOVSetting[37]) ? true : false;
                                    else
                                        bSetTCL = true;
                                    if (bSetTCL)
                                    {
                                        // Timing code 2 is used for both the range and the write,
                                        // so the two codes must stay equal for the position to
                                        // mean the same entry.
                                        Class_MSIDDRService.GetRange(2, ref csDDRItem, ref bDIMM);
                                        if (csDDRItem.Count > 0)
                                        {
                                            // Three-way choice. Below 6 on the chipset named here,
                                            // the numeric value is written with status 1 and no
                                            // commit. Below 6 elsewhere, text is written with a
                                            // commit and status 3. On the CPU family the numeric
                                            // value is written with a commit; on all others it is
                                            // numeric with status 1.
                                            if ((Int32)gpSharedBlock.Channel.SrcAlldata[0] < 6)
                                            {
                                                if (sMB.SystemInfor((Int32)DataConvert.SystemInfo.Chipset) == "X99")
                                                {
                                                    SetDRAMTiming(2, (Int32)Convert.ToDouble(csDDRItem[(Int32)gpSharedBlock_1.OCOVSetting[37]]), (Int32)gpSharedBlock.Channel.SrcAlldata[(Int32)gpSharedBlock.Channel.dwCurrentData]);
                                                    gpSharedBlock.TCL.dwData = (uint)gpSharedBlock_1.OCOVSetting[37];
                                                    gpSharedBlock.TCL.dwCurrentData = gpSharedBlock.TCL.dwData;
                                                    gpSharedBlock_1.dwStatus = 1;
                                                }
                                                else
                                                {
                                                    SetDRAMTiming(2, ((gpSharedBlock_1.OCOVSetting[37] == 0) ? "Auto" : csDDRItem[(Int32)gpSharedBlock_1.OCOVSetting[37]]));
                                                    gpSharedBlock.TCL.dwData = (uint)gpSharedBlock_1.OCOVSetting[37];
                                                    gpSharedBlock.TCL.dwCurrentData = gpSharedBlock.TCL.dwData;
                                                    bRebootDDR = true;
                                                    gpSharedBlock_1.dwStatus = 3;
                                                }
                                            }
                                            else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell"))
                                            {
                                                // The numeric path has no Auto case, so position 0
                                                // must hold a number in csDDRItem, or the item logs
                                                // code 40.
                                                SetDRAMTiming(2, (Int32)Convert.ToDouble(csDDRItem[(Int32)gpSharedBlock_1.OCOVSetting[37]]), (Int32)gpSharedBlock.Channel.SrcAlldata[(Int32)gpSharedBlock.Channel.dwCurrentData]);
                                                gpSharedBlock.TCL.dwData = (uint)gpSharedBlock_1.OCOVSetting[37];
                                                gpSharedBlock.TCL.dwCurrentData = gpSharedBlock.TCL.dwData;
                                                bRebootDDR = true;
                                                gpSharedBlock_1.dwStatus = 3;
                                            }
                                            else
                                            {
                                                SetDRAMTiming(2, (Int32)Convert.ToDouble(csDDRItem[(Int32)gpSharedBlock_1.OCOVSetting[37]]), (Int32)gpSharedBlock.Channel.SrcAlldata[(Int32)gpSharedBlock.Channel.dwCurrentData]);
                                                gpSharedBlock.TCL.dwData = (uint)gpSharedBlock_1.OCOVSetting[37];
                                                gpSharedBlock.TCL.dwCurrentData = gpSharedBlock.TCL.dwData;
                                                gpSharedBlock_1.dwStatus = 1;
                                            }
                                            SetValue = true;
                                            dwOverclocking[37] = gpSharedBlock_1.OCOVSetting[37];
                                        }
                                    }
                                    else
                                        gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "40");
                                }
                            }
                            #endregion
                            #region tRCD
                            if (readline.IndexOf("id38=") != -1)
                            {
                                try
                                {
                                    Boolean bSettRCD = false;
                                    if (bDefault)
                                        bSettRCD = (gpSharedBlock.TRCD.dwData != (uint)gpSharedBlock_1.OCOVSetting[38]) ? true : false;
                                    else
                                        bSettRCD = true;
                                    if (bSettRCD)
                                    {
                                        // tRCD uses timing code 3 with the same three-way choice
                                        // as CL and logs code 41.
                                        Class_MSIDDRService.GetRange(3, ref csDDRItem, ref bDIMM);
                                        if (csDDRItem.Count > 0)
                                        {
                                            if ((Int32)gpSharedBlock.Channel.SrcAlldata[0] < 6)
                                            {
                                                if (sMB.SystemInfor((Int32)DataConvert.SystemInfo.Chipset) == "X99")
                                                {
                                                    SetDRAMTiming(3, (Int32)Convert.ToDouble(csDDRItem[(Int32)gpSharedBlock_1.OCOVSetting[38]]), (Int32)gpSharedBlock.Channel.SrcAlldata[(Int32)gpSharedBlock.Channel.dwCurrentData]);
                                                    gpSharedBlock.TRCD.dwData = (uint)gpSharedBlock_1.OCOVSetting[38];
                                                    gpSharedBlock.TRCD.dwCurrentData = gpSharedBlock.TRCD.dwData;
                                                    gpSharedBlock_1.dwStatus = 1;
                                                }
                                                else
                                                {
                                                    SetDRAMTiming(3, ((gpSharedBlock_1.OCOVSetting[38] == 0) ? "Auto" : csDDRItem[(Int32)gpSharedBlock_1.OCOVSetting[38]]));
                                                    gpSharedBlock.TRCD.dwData = (uint)gpSharedBlock_1.OCOVSetting[38];
                                                    gpSharedBlock.TRCD.dwCurrentData = gpSharedBlock.TRCD.dwData;
                                                    bRebootDDR = true;
                                                    gpSharedBlock_1.dwStatus = 3;
                                                }
                                            }
                                            else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell"))
                                            {
                                                SetDRAMTiming(3, (Int32)Convert.ToDouble(csDDRItem[(Int32)gpSharedBlock_1.OCOVSetting[38]]), (Int32)gpSharedBlock.Channel.SrcAlldata[(Int32)gpSharedBlock.Channel.dwCurrentData]);
                                                gpSharedBlock.TRCD.dwData = (uint)gpSharedBlock_1.OCOVSetting[38];
                                                gpSharedBlock.TRCD.dwCurrentData = gpSharedBlock.TRCD.dwData;
                                                bRebootDDR = true;
                                                gpSharedBlock_1.dwStatus = 3;
                                            }
                                            else
                                            {
                                                SetDRAMTiming(3, (Int32)Convert.ToDouble(csDDRItem[(Int32)gpSharedBlock_1.OCOVSetting[38]]), (Int32)gpSharedBlock.Channel.SrcAlldata[(Int32)gpSharedBlock.Channel.dwCurrentData]);
                                                gpSharedBlock.TRCD.dwData = (uint)gpSharedBlock_1.OCOVSetting[38];
                                                gpSharedBlock.TRCD.dwCurrentData = gpSharedBlock.TRCD.dwData;
                                                gpSharedBlock_1.dwStatus = 1;
                                            }
                                            SetValue = true;
                                            dwOverclocking[38] = gpSharedBlock_1.OCOVSetting[38];
                                        }
                                    }
                                    else
                                        gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "41");
                                }
                            }
                            #endregion
                            #region tRP
                            if (readline.IndexOf("id39=") != -1)
                            {
                                try
                                {
                                    Boolean bSettRP = false;
                                    if (bDefault)
                                        bSettRP = (gpSharedBlock.TRP.dwData != (uint)gpSharedBlock_1.OCOVSetting[39]) ? true : false;
                                    else
                                        bSettRP = true;
                                    if (bSettRP)
                                    {
                                        // tRP uses timing code 6 for both range and write, with
                                        // the same three-way choice, and logs code 42.
                                        Class_MSIDDRService.GetRange(6, ref csDDRItem, ref bDIMM);
                                        if (csDDRItem.Count > 0)
                                        {
                                            if ((Int32)gpSharedBlock.Channel.SrcAlldata[0] < 6)
                                            {
                                                if (sMB.SystemInfor((Int32)DataConvert.SystemInfo.Chipset) == "X99")
                                                {
                                                    SetDRAMTiming(6, (Int32)Convert.ToDouble(csDDRItem[(Int32)gpSharedBlock_1.OCOVSetting[39]]), (Int32)gpSharedBlock.Channel.SrcAlldata[(Int32)gpSharedBlock.Channel.dwCurrentData]);
                                                    gpSharedBlock.TRP.dwData = (uint)gpSharedBlock_1.OCOVSetting[39];
                                                    gpSharedBlock.TRP.dwCurrentData = gpSharedBlock.TRP.dwData;
                                                    gpSharedBlock_1.dwStatus = 1;
                                                }
                                                else
                                                {
                                                    SetDRAMTiming(6, ((gpSharedBlock_1.OCOVSetting[39] == 0) ? "Auto" : csDDRItem[(Int32)gpSharedBlock_1.OCOVSetting[39]]));
                                                    gpSharedBlock.TRP.dwData = (uint)gpSharedBlock_1.OCOVSetting[39];
                                                    gpSharedBlock.TRP.dwCurrentData = gpSharedBlock.TRP.dwData;
                                                    bRebootDDR = true;
                                                    gpSharedBlock_1.dwStatus = 3;
                                                }
                                            }
                                            else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell"))
                                            {
                                                SetDRAMTiming(6, (Int32)Convert.ToDouble(csDDRItem[(Int32)gpSharedBlock_1.OCOVSetting[39]]), (Int32)gpSharedBlock.Channel.SrcAlldata[(Int32)gpSharedBlock.Channel.dwCurrentData]);
                                                gpSharedBlock.TRP.dwData = (uint)gpSharedBlock_1.OCOVSetting[39];
                                                gpSharedBlock.TRP.dwCurrentData = gpSharedBlock.TRP.dwData;
                                                bRebootDDR = true;
                                                gpSharedBlock_1.dwStatus = 3;
                                            }
                                            else
                                            {
                                                SetDRAMTiming(6, (Int32)Convert.ToDouble(csDDRItem[(Int32)gpSharedBlock_1.OCOVSetting[39]]), (Int32)gpSharedBlock.Channel.SrcAlldata[(Int32)gpSharedBlock.Channel.dwCurrentData]);
                                                gpSharedBlock.TRP.dwData = (uint)gpSharedBlock_1.OCOVSetting[39];
                                                gpSharedBlock.TRP.dwCurrentData = gpSharedBlock.TRP.dwData;
                                                gpSharedBlock_1.dwStatus = 1;
                                            }

                                            SetValue = true;
                                            dwOverclocking[39] = gpSharedBlock_1.OCOVSetting[39];
                                        }
                                    }
                                    else
                                        gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "42");
                                }
                            }
                            #endregion
                            #region tRAS
                            if (readline.IndexOf("id40=") != -1)
                            {
                                try
                                {
                                    Boolean bSettRAS = false;
                                    if (bDefault)
                                        bSettRAS = (gpSharedBlock.TRAS.dwData != (uint)gpSharedBlock_1.OCOVSetting[40]) ? true : false;
                                    else
                                        bSettRAS = true;
                                    if (bSettRAS)
                                    {
                                        // tRAS uses timing code 7 the same way and logs code 43.
                                        Class_MSIDDRService.GetRange(7, ref csDDRItem, ref bDIMM);
                                        if (csDDRItem.Count > 0)
                                        {
                                            if ((Int32)gpSharedBlock.Channel.SrcAlldata[0] < 6)
                                            {
                                                if (sMB.SystemInfor((Int32)DataConvert.SystemInfo.Chipset) == "X99")
                                                {
                                                    SetDRAMTiming(7, (Int32)Convert.ToDouble(csDDRItem[(Int32)gpSharedBlock_1.OCOVSetting[40]]), (Int32)gpSharedBlock.Channel.SrcAlldata[(Int32)gpSharedBlock.Channel.dwCurrentData]);
                                                    gpSharedBlock.TRAS.dwData = (uint)gpSharedBlock_1.OCOVSetting[40];
                                                    gpSharedBlock.TRAS.dwCurrentData = gpSharedBlock.TRAS.dwData;
                                                    gpSharedBlock_1.dwStatus = 1;
                                                }
                                                else
                                                {
                                                    SetDRAMTiming(7, ((gpSharedBlock_1.OCOVSetting[40] == 0) ? "Auto" : csDDRItem[(Int32)gpSharedBlock_1.OCOVSetting[40]]));
                                                    gpSharedBlock.TRAS.dwData = (uint)gpSharedBlock_1.OCOVSetting[40];
                                                    gpSharedBlock.TRAS.dwCurrentData = gpSharedBlock.TRAS.dwData;
                                                    bRebootDDR = true;
                                                    gpSharedBlock_1.dwStatus = 3;
                                                }
                                            }
                                            else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell"))
                                            {
                                                SetDRAMTiming(7, (Int32)Convert.ToDouble(csDDRItem[(Int32)gpSharedBlock_1.OCOVSetting[40]]), (Int32)gpSharedBlock.Channel.SrcAlldata[(Int32)gpSharedBlock.Channel.dwCurrentData]);
                                                gpSharedBlock.TRAS.dwData = (uint)gpSharedBlock_1.OCOVSetting[40];
                                                gpSharedBlock.TRAS.dwCurrentData = gpSharedBlock.TRAS.dwData;
                                                bRebootDDR = true;
                                                gpSharedBlock_1.dwStatus = 3;
                                            }
                                            else
                                            {
                                                SetDRAMTiming(7, (Int32)Convert.ToDouble(csDDRItem[(Int32)gpSharedBlock_1.OCOVSetting[40]]), (Int32)gpSharedBlock.Channel.SrcAlldata[(Int32)gpSharedBlock.Channel.dwCurrentData]);
                                                gpSharedBlock.TRAS.dwData = (uint)gpSharedBlock_1.OCOVSetting[40];
                                                gpSharedBlock.TRAS.dwCurrentData = gpSharedBlock.TRAS.dwData;
                                                gpSharedBlock_1.dwStatus = 1;
                                            }
                                            SetValue = true;
                                            dwOverclocking[40] = gpSharedBlock_1.OCOVSetting[40];
                                        }
                                    }
                                    else
                                        gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "43");
                                }
                            }
                            #endregion
                            #region tWCL
                            if (readline.IndexOf("id41=") != -1)
                            {
                                try
                                {
                                    Boolean bSettWCL = false;
                                    if (bDefault)
                                        bSettWCL = (gpSharedBlock.TWCL.dwData != (uint)gpSharedBlock_1.OCOVSetting[41]) ? true : false;
                                    else
                                        bSettWCL = true;
                                    if (bSettWCL)
                                    {
                                        // tWCL uses timing code 8 and, like the command rate, has
                                        // two independent checks instead of the three-way choice;
                                        // failures log code 44.
                                        Class_MSIDDRService.GetRange(8, ref csDDRItem, ref bDIMM);
                                        if (csDDRItem.Count > 0)
                                        {
                                            if ((Int32)gpSharedBlock.Channel.SrcAlldata[0] < 6)
                                            {
                                                SetDRAMTiming(8, ((gpSharedBlock_1.OCOVSetting[41] == 0) ? "Auto" : csDDRItem[(Int32)gpSharedBlock_1.OCOVSetting[41]]));
                                                gpSharedBlock.TWCL.dwData = (uint)gpSharedBlock_1.OCOVSetting[41];
                                                gpSharedBlock.TWCL.dwCurrentData = gpSharedBlock.TWCL.dwData;
                                                bRebootDDR = true;
                                                gpSharedBlock_1.dwStatus = 3;
                                            }
                                            if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell"))
                                            {
                                                SetDRAMTiming(8, (Int32)Convert.ToDouble(csDDRItem[(Int32)gpSharedBlock_1.OCOVSetting[41]]), (Int32)gpSharedBlock.Channel.SrcAlldata[(Int32)gpSharedBlock.Channel.dwCurrentData]);
                                                gpSharedBlock.TWCL.dwData = (uint)gpSharedBlock_1.OCOVSetting[41];
                                                gpSharedBlock.TWCL.dwCurrentData = gpSharedBlock.TWCL.dwData;
                                                bRebootDDR = true;
                                                gpSharedBlock_1.dwStatus = 3;
                                            }
                                            SetValue = true;
                                            dwOverclocking[41] = gpSharedBlock_1.OCOVSetting[41];
                                        }
                                    }
                                    else
                                        gpSharedBlock_1.dwStatus = 1;
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "44");
                                }
                            }
                            #endregion
                            // One SetDRAMTiming(0, "NULL") call follows any text-path timing
                            // write, after all timing items have run. A failure is logged as code
                            // 45.
                            if (bRebootDDR)
                            {
                                try
                                {
                                    SetDRAMTiming(0, "NULL");
                                }
                                catch
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "45");
                                }
                            }

                            try
                            {
                                // The main block, updated by every applied item, is copied back to
                                // its own mapping. Passing true frees the old unmanaged contents
                                // first, and only ArgumentException is caught here.
                                Marshal.StructureToPtr(gpSharedBlock, m_pMapAddr, true);
                            }
                            catch (System.ArgumentException ae)
                            {
                                read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", ae.Message);
                            }
                            // 300 ms pause after applying, before the request block is returned.
                            Thread.CurrentThread.Join(300);
                        }
                        #region Return the Block
                        try
                        {
                            // gpSharedBlock_1 goes back to its mapping with bOCOVSet cleared and
                            // the final dwStatus, so the requester sees the result. This also runs
                            // when the token string was empty.
                            Marshal.StructureToPtr(gpSharedBlock_1, m_pMapAddr_1, true);
                        }
                        catch (System.ArgumentException ae)
                        {
                            read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", ae.Message);
                        }
                        // Clearing the guard lets the next pass read requests again.
                        bOCOVNowSetting = false;
                        #endregion
                    }
                }
                #endregion
                // Every pass waits 300 ms here and 500 ms further down, so an idle round takes
                // about 800 ms.
                Thread.CurrentThread.Join(300);
                #region HRB
                String message = "";
                // One WriteBIOS call covers every BIOS item queued with bSetSCEWIN during this
                // pass.
                if (bSetSCEWIN)
                {
                    sMB.WriteBIOS();
                    bSetSCEWIN = false;
                }
                // The second counter is read as bits: 1 is reported as CPU Voltage and comes from
                // the SA item, 2 as CPU-NB Voltage from the PCH item, and 4 as OC Genie. Cases 3,
                // 5, 6 and 7 name the combinations, so SA plus OCGenie gives 1 + 4 = 5.
                switch (iAMDRebootCount)
                {
                    case 1:
                        message = "You need to restart your computer before the CPU Voltage settings get complete.\nRestart now?";
                        break;
                    case 2:
                        message = "You need to restart your computer before the CPU-NB Voltage settings get complete.\nRestart now?";
                        break;
                    case 4:
                        message = "You need to restart your computer before the OC Genie settings get complete.\nRestart now?";
                        break;
                    // 3 is 1 + 2, both voltage bits from the SA and PCH items on the matched
                    // board.
                    case 3:
                        message = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}.\nClick OK to reboot your computer.\n\nRestart now?", "CPU Voltage", "CPU-NB Voltage");
                        break;
                    case 5:
                        message = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}.\nClick OK to reboot your computer.\n\nRestart now?", "CPU Voltage", "OC Genie");
                        break;
                    case 6:
                        message = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}.\nClick OK to reboot your computer.\n\nRestart now?", "CPU-NB Voltage", "OC Genie");
                        break;
                    // 7 is 1 + 2 + 4, all three bits of the second counter.
                    case 7:
                        message = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}.\nClick OK to reboot your computer.\n\nRestart now?", "CPU Voltage", "CPU-NB Voltage", "OC Genie");
                        break;
                }
                // Reset right after decoding, so the next pass starts from zero.
                iAMDRebootCount = 0;
                // The general counter is decoded the same way, with bits 1 CPU Ratio, 2 Base
                // Clock, 4 OC Genie, 8 DRAM Timing and 16 GT Ratio. Any value with a case replaces
                // the message from the first switch. For example, OCGenie (4) plus GPURatio (16)
                // gives 20, which names those two settings.
                switch (iRebootCount)
                {
                    // Only the CPURatio bit, set when a ratio above the last per-core frequency
                    // needed the BIOS option; the text says Cancel keeps the ratio adjustable.
                    case 1:
                        message = "You need to restart your computer before the settings get complete.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?";
                        break;
                    case 2:
                        message = "You need to restart your computer before the Base Clock settings get complete.\nRestart now?";
                        break;
                    // 4 alone is the OCGenie bit from a successful OCGenie apply.
                    case 4:
                        message = "You need to restart your computer before the OC Genie settings get complete.\nRestart now?";
                        break;
                    case 8:
                        message = "You need to restart your computer before the DRAM Timing settings get complete.\n\nRestart now?";
                        break;
                    case 3:
                        message = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?", "CPU Ratio", "Base Clock");
                        break;
                    case 5:
                        message = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?", "CPU Ratio", "OC Genie");
                        break;
                    case 9:
                        message = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?", "CPU Ratio", "DRAM Timing");
                        break;
                    case 6:
                        message = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}.\nClick OK to reboot your computer.\n\nRestart now?", "Base Clock", "OC Genie");
                        break;
                    case 10:
                        message = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}.\nClick OK to reboot your computer.\n\nRestart now?", "Base Clock", "DRAM Timing");
                        break;
                    case 12:
                        message = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}.\nClick OK to reboot your computer.\n\nRestart now?", "OC Genie", "DRAM Timing");
                        break;
                    case 7:
                        message = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?", "CPU Ratio", "Base Clock", "OC Genie");
                        break;
                    case 11:
                        message = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?", "CPU Ratio", "Base Clock", "DRAM Timing");
                        break;
                    case 13:
                        message = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?", "CPU Ratio", "OC Genie", "DRAM Timing");
                        break;
                    case 14:
                        message = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}.\nClick OK to reboot your computer.\n\nRestart now?", "Base Clock", "OC Genie", "DRAM Timing");
                        break;
                    case 15:
                        message = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}, {3}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?", "CPU Ratio", "Base Clock", "OC Genie", "DRAM Timing");
                        break;
                    // 16 alone is the GPURatio bit set by the id4 item.
                    case 16:
                        message = "You need to restart your computer before the GT Ratio settings get complete.\n\nRestart now?";
                        break;
                    // 17 is 16 + 1, GPURatio together with a ratio reboot.
                    case 17:
                        message = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?", "CPU Ratio", "GT Ratio");
                        break;                    
                    case 18:
                        message = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?", "Base Clock", "GT Ratio");
                        break;                    
                    case 20:
                        message = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?", "OC Genie", "GT Ratio");
                        break;
                    case 24:
                        message = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?", "DRAM Timing", "GT Ratio");
                        break;
                    case 19:
                        message = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?", "CPU Ratio", "Base Clock", "GT Ratio");
                        break;
                    case 21:
                        message = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?", "CPU Ratio", "OC Genie", "GT Ratio");
                        break;
                    case 25:
                        message = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?", "CPU Ratio", "DRAM Timing", "GT Ratio");
                        break;
                    case 22:
                        message = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}.\nClick OK to reboot your computer.\n\nRestart now?", "Base Clock", "OC Genie", "GT Ratio");
                        break;
                    case 26:
                        message = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}.\nClick OK to reboot your computer.\n\nRestart now?", "Base Clock", "DRAM Timing", "GT Ratio");
                        break;
                    case 28:
                        message = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}.\nClick OK to reboot your computer.\n\nRestart now?", "OC Genie", "DRAM Timing", "GT Ratio");
                        break;
                    // 23 is 16 + 4 + 2 + 1.
                    case 23:
                        message = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}, {3}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?", "CPU Ratio", "Base Clock", "OC Genie", "GT Ratio");
                        break;
                    case 27:
                        message = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}, {3}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?", "CPU Ratio", "Base Clock", "DRAM Timing", "GT Ratio");
                        break;
                    case 29:
                        message = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}, {3}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?", "CPU Ratio", "OC Genie", "DRAM Timing", "GT Ratio");
                        break;
                    case 30:
                        message = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}, {3}.\nClick OK to reboot your computer.\n\nRestart now?", "Base Clock", "OC Genie", "DRAM Timing", "GT Ratio");
                        break;
                    // 31 is 1 + 2 + 4 + 8 + 16, every bit of the general counter.
                    case 31:
                        message = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}, {3},{4}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?", "CPU Ratio", "Base Clock", "OC Genie", "DRAM Timing", "GT Ratio");
                        break;
                }
                // Cleared like the other counter, whether or not a message was built.
                iRebootCount = 0;
                // The refusal from the OCGenie TDP check is shown as a plain message box before
                // any restart prompt and then cleared.
                if (bunContinue)
                {
                    MessageBox.Show("OC Genie supports 65W K-series APU only!", "PELRAVEL Command Center");
                    bunContinue = false;
                }
                // An empty message means no reboot value matched a case. OK on the prompt calls
                // DoExitWin(2); Cancel leaves the settings pending. An error while showing the box
                // is logged as code 46.
                if (message != "")
                {
                    try
                    {
                        if(MessageBox.Show(message, "PELRAVEL Command Center", MessageBoxButton.OKCancel)== MessageBoxResult.OK)
                        {
                            DoExitWin(2);
                        }
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "46");
                    }
                }
                // 500 ms pause before the side-window check.
                Thread.CurrentThread.Join(500);

                #region bSideWindow Close       
                // When the side-window flag is set, the shared memory is closed and the method
                // returns, ending the worker. This is the only exit from the loop.
                if (MOTHERBOARD_VARIABLE.bsidewindow)
                {
                    CloseSharedMemory();
                    return;
                }
                else
                {
                    // Resumed the System Devices function when AP opened
                    if (bw_HWMonitor == null)
                    {
                        // The monitor worker is rebuilt only when it is null, which happens after
                        // a request stopped it. It reports progress, accepts cancellation and runs
                        // bw_HWMonitor_DoWork again.
                        bw_HWMonitor = new BackgroundWorker();
                        bw_HWMonitor.WorkerReportsProgress = true;
                        bw_HWMonitor.WorkerSupportsCancellation = true;
                        bw_HWMonitor.DoWork += new DoWorkEventHandler(bw_HWMonitor_DoWork);
                        bw_HWMonitor.RunWorkerAsync();
                    }
                }
                #endregion
                #endregion
            }
        }
    }
}
