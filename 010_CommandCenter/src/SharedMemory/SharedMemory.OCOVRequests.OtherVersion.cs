/*
 * Runs a background polling loop that watches a second shared-memory block for a settings request
 * and applies the requested clock, ratio, voltage, fan and DRAM timing items to the board. When
 * the request flag in gpSharedBlock_1 is set, the loop stops the hardware-monitor worker and reads
 * the list of items to apply from the RemoteID INI entry. It handles each "idN=" token using the
 * value in OCOVSetting[N], recording results in dwOverclocking and in the main gpSharedBlock, then
 * writes both blocks back to their mappings. Items that cannot take effect at once add bit values
 * to iRebootCount or iAMDRebootCount, and DRAM timings are committed in a single final call. At
 * the end of every pass, queued BIOS writes are flushed, the summed counters choose a restart
 * prompt, and the monitor worker is recreated until bStopSHMemory or bsidewindow ends the loop.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Management;
using System.Threading;
using System.Windows;
using System.IO;
using System.ServiceProcess;
using System.Security.Principal;
using CommandCenter.Common;
using CommandCenter.Class;
#endregion

namespace CommandCenter.SharedMemory
{
    internal partial class SharedMemory
    {
        /// <summary>
        /// Worker body with no return value; it loops until one of two exits. It returns when
        /// bStopSHMemory is seen at the top of a pass, or when bsidewindow is set after a pass's
        /// prompts. Every pass, including idle ones, waits at least 300 ms plus 500 ms in its tail,
        /// so a new request is picked up within about that time plus processing. Everything it
        /// reads and writes is class state shared with the rest of the partial class: both mapped
        /// blocks and their managed copies, the reboot counters, the BIOS-write flag, the result
        /// array and the monitor worker.
        /// </summary>
        private void bw_OCOVMemory_DoWork(object sender, DoWorkEventArgs e)
        {
            bool Disable_OCOV = false;
            // One pass of this loop is one poll: read the request block, apply it if flagged, then
            // run the common tail that flushes BIOS writes, prompts for a restart and revives the
            // monitor worker.
            while (true)
            {
                // The stop flag is only checked here, at the top of a pass. A stop raised during
                // an apply therefore lets the whole pass finish, including any restart prompt,
                // before the method returns, and the monitor-restart check later in the pass keeps
                // the worker from being recreated.
                if (this.bStopSHMemory)//stop
                    return;



                // The block is read only while bOCOVNowSetting is false. This method sets it true
                // just before applying a request and false again after writing the request block
                // back, so the flag brackets exactly one apply.
                if (!bOCOVNowSetting)
                {
                    // A zero address means the request block is not mapped. The pass then skips
                    // every read and write of it and goes straight to the common tail.
                    if (m_pMapAddr_1 != IntPtr.Zero)
                    {
                        // Gives OCOVSetting a 48-element array before the read, so the field is
                        // not null even when PtrToStructure throws below and the previous snapshot
                        // is kept. The size matches the 48 result slots reset at the start of an
                        // apply.
                        if (gpSharedBlock_1.OCOVSetting == null)
                            gpSharedBlock_1.OCOVSetting = new float[48];

                        // The read copies the whole mapped block into the managed gpSharedBlock_1
                        // on every pass. The request flag, the setting values and dwStatus all
                        // come from this snapshot; later changes are made to the copy and only
                        // become visible to the other side when it is written back at the end of
                        // the apply.
                        try
                        {
                            gpSharedBlock_1 = (OCOVSharedBlock)Marshal.PtrToStructure(m_pMapAddr_1, typeof(OCOVSharedBlock));
                        }
                        catch (ArgumentNullException ex)
                        {
                            // A failed read stores the exception text under the OCOV_ERROR key and
                            // the pass continues with whatever gpSharedBlock_1 held before. If
                            // that older copy still has bOCOVSet set, the request is handled from
                            // the old values.
                            read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", ex.Message);
                        }
                        catch (ArgumentException ex)
                        {
                            read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", ex.Message);
                        }



                        // bOCOVSet is the request flag written by the other user of the mapping.
                        // When it is false the rest of the block is ignored on this pass.
                        if (gpSharedBlock_1.bOCOVSet)
                        {
                            // Marks the apply as running, then cancels, disposes and drops the
                            // hardware-monitor worker so it is out of the way while settings are
                            // written. The worker is created again in the tail of the pass, and
                            // only when bw_HWMonitor is still null at that point.
                            bOCOVNowSetting = true;
                            bw_HWMonitor.CancelAsync();
                            bw_HWMonitor.Dispose();
                            bw_HWMonitor = null;

                            // Every one of the 48 result slots starts at -1. A slot that still
                            // holds -1 after the apply marks an item that was not requested, not
                            // changed, or failed before its result was recorded. The fan slots are
                            // set to 99 later whether or not their fan was requested.
                            for (int i = 0; i < 48; i++)
                                dwOverclocking[i] = -1;

                            // dwStatus restarts at 0 and the request flag is cleared, but only in
                            // the local copy. Both reach the shared block when gpSharedBlock_1 is
                            // written back after all items are handled, so the requester sees the
                            // flag drop and the final status together. bDefault is recomputed from
                            // the item line on every request.
                            gpSharedBlock_1.dwStatus = 0;
                            gpSharedBlock_1.bOCOVSet = false;
                            bDefault = false;

                            string sPath_Temp = read_INI.IniReadValue("PATH", "RemotePath");
                            // Inside the LockRead.Class_Comm lock, the communication service is
                            // asked to run WM_SET_BIOSB when its service reports Running, and then
                            // the RemoteID/ID INI entry is read into the readline field. The lock
                            // keeps these two steps from interleaving with other code that takes
                            // the same lock object.
                            lock (LockRead.Class_Comm)
                            {
                                ServiceClient cc = new ServiceClient("MSICOMM_CC");
                                if (cc.status == ServiceControllerStatus.Running)
                                    cc.Execute(ServiceCommand.WM_SET_BIOSB);                                

                                readline = read_INI.IniReadValue("RemoteID", "ID");

                            }
                            // An empty item line means nothing to apply. All item blocks and the
                            // main-block write-back are skipped, but the request block is still
                            // written back with bOCOVSet false and dwStatus 0.
                            if (readline != "")
                            {
                                // The "id0601=" token switches on compare-before-write mode. With
                                // bDefault true, items 0, 2, 4 and 36 to 41 are written only when
                                // the request differs from the stored value. Without the token,
                                // those items are always written.
                                if (readline.IndexOf("id0601=") != -1)
                                    bDefault = true;

                                // Each token "idN=" found anywhere in the line selects item N, and
                                // OCOVSetting[N] supplies its value or table index. The trailing
                                // "=" keeps "id1=" from matching inside "id11=". Items run in the
                                // fixed order of these blocks whatever order the tokens appear in
                                // the line.
                                if (readline.IndexOf("id0=") != -1)//OC Genie
                                {
                                    // Each item has its own try/catch that writes a numbered code
                                    // to the OCOV_ERROR key, so an exception in one item never
                                    // stops the items after it.
                                    try
                                    {
                                        bool bRestart = false;
                                        bool bChangeGenie = false;
                                        // In compare mode, item 0 is rewritten only when
                                        // OCGenie.dwData differs from the requested value.
                                        // Otherwise only status 1 is reported for this item.
                                        if (bDefault)
                                            bChangeGenie = !(gpSharedBlock.OCGenie.dwData == (uint)gpSharedBlock_1.OCOVSetting[0]);
                                        else
                                            bChangeGenie = true;

                                        if (bChangeGenie)
                                        {
                                            // GameBoost stage 1 boards get a two-state write
                                            // through CMOS function 5: 1 when the request is
                                            // exactly 1, else 0, and that 1 or 0 is recorded.
                                            // Other stages pass the request cast to byte through
                                            // CMOS function 6 and record the raw value. For
                                            // example, a request of 3 writes 0 on stage 1 and 3 on
                                            // other stages.
                                            if (MOTHERBOARD_VARIABLE.Gameboost_Stage.Equals(GameBoost_Stage.Stage_1))
                                            {
                                                sMB.setCMOSFunc(5, (gpSharedBlock_1.OCOVSetting[0] == 1) ? (byte)1 : (byte)0, false);
                                                dwOverclocking[(int)OCOV_item.ITEM_OCGENIE] = (gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_OCGENIE] == 1) ? (byte)1 : (byte)0;
                                            }
                                            else
                                            {
                                                sMB.setCMOSFunc(6, (byte)gpSharedBlock_1.OCOVSetting[0], false);
                                                dwOverclocking[(int)OCOV_item.ITEM_OCGENIE] = gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_OCGENIE];
                                            }

                                            // The main block is updated right away, so the
                                            // reported value already shows the request even though
                                            // the change still waits for the restart counted
                                            // below.
                                            gpSharedBlock.OCGenie.dwData = (uint)gpSharedBlock_1.OCOVSetting[0];
                                            gpSharedBlock.OCGenie.dwCurrentData = gpSharedBlock.OCGenie.dwData;                                                                              
                                            bRestart = true;
                                            SetValue = true;

                                            if (bRestart)
                                            {
                                                // A change to item 0 always adds 4, the GameBoost
                                                // bit in both prompt tables. The board ID/version
                                                // match sends it to iAMDRebootCount; every other
                                                // board sends it to iRebootCount.
                                                if (sMB.getMBID() == 7793 && sMB.getMBVER() == 1)
                                                    iAMDRebootCount+=4;
                                                else
                                                    iRebootCount += 4;
                                            }
                                            // Status 3 is used on paths whose effect waits for a
                                            // restart or for the batched DRAM commit. Status 1 is
                                            // used on paths that wrote directly or needed no
                                            // change. Later items overwrite dwStatus, so the value
                                            // sent back is the one assigned by the last item that
                                            // set one.
                                            gpSharedBlock_1.dwStatus = 3;
                                        }
                                        else
                                        {
                                            gpSharedBlock_1.dwStatus = 1;
                                        }
                                    }
                                    catch
                                    {
                                        // Any exception in item 0 is swallowed after writing code
                                        // 5. Each later item follows the same pattern with its own
                                        // code, and items 3 and 4 share code 8 and items 11 and 12
                                        // share code 15.
                                        read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "5");
                                    }                                    
                                }

                                if (readline.IndexOf("id1=") != -1)//Base Clock
                                {
                                    try
                                    {
                                        // The requested value is compared directly with
                                        // getCPUClock(true). When they differ, it is converted to
                                        // an index into sMB.vt.FSB, and the table entry at that
                                        // index is the clock that is set and recorded.
                                        double dNewFSB = 0;
                                        if (sMB.getCPUClock(true) != gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_BASECLOCK])
                                        {
                                            gpSharedBlock_1.dwStatus = 1;
                                            dNewFSB = sMB.vt.FSB[(int)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_BASECLOCK])];
                                            // When setCPUClock returns true, 2 (the Base Clock
                                            // bit) is added to iRebootCount. The recorded result
                                            // is the table value either way.
                                            if (sMB.setCPUClock(dNewFSB, ""))
                                                iRebootCount += 2;

                                            dwOverclocking[(int)OCOV_item.ITEM_BASECLOCK] = ((float)dNewFSB);

                                            // Finds the FSB index of the entry nearest dNewFSB by
                                            // ordering the whole list by distance and stopping at
                                            // the first index whose entry equals that nearest
                                            // value. For example, FSB {100, 101, 102} with dNewFSB
                                            // 102 gives nearest 102, found at i = 2, so
                                            // BaseClock.dwData becomes 2. Because LINQ OrderBy is
                                            // stable, a tie picks the earlier entry.
                                            for (int i = 0; i < sMB.vt.FSB.Count; i++)
                                            {
                                                if (sMB.vt.FSB.OrderBy(x => (float)Math.Abs(x - dNewFSB)).First() == sMB.vt.FSB[i])
                                                {
                                                    gpSharedBlock.BaseClock.dwData = (uint)i;
                                                    gpSharedBlock.BaseClock.dwCurrentData = gpSharedBlock.BaseClock.dwData;
                                                    break;
                                                }
                                            }
                                            SetValue = true;
                                        }
                                    }
                                    catch
                                    {
                                        read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "6");
                                    } 
                                }

                                if (readline.IndexOf("id2=") != -1)//CPURatio
                                {
                                    try
                                    {
                                        // In compare mode, a request equal to CPURatio.dwDefault
                                        // takes the reset path instead of writing a multiplier.
                                        bool bChangeRatio = false;
                                        if (bDefault)
                                            bChangeRatio = !(gpSharedBlock.CPURatio.dwDefault == (uint)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_CPURATIO]);
                                        else
                                            bChangeRatio = true;

                                        if (!bChangeRatio)
                                        {
                                            // Reset path: two keys in the CPU cfg file under
                                            // strWindir flag a default-ratio request. After a 200
                                            // ms wait, the requested index is reported as current
                                            // with status 1. No multiplier is written and no
                                            // restart is counted here.
                                            Class_INI cpu_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICPU.cfg");
                                            cpu_INI.IniWriteValue("SETVALUE", "DefaultCPURatio", "1");

                                            cpu_INI.IniWriteValue("SETVALUE", "REQ_RATIO", "on");
                                            Thread.CurrentThread.Join(200);
                                            gpSharedBlock.CPURatio.dwCurrentData = (uint)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_CPURATIO];
                                            gpSharedBlock_1.dwStatus = 1;
                                        }
	                                    else
                                        {
                                            bool bflag = false;
                                            float fReget = 0;
                                            List<string> sCPUMutilper = new List<string>();
                                            // getVolCount(4) fills the list of selectable
                                            // multipliers as strings, and its last entry is parsed
                                            // as the upper bound dCount. An empty list makes the
                                            // index -1 and throws, so the item ends with code 7
                                            // before anything is written.
                                            sMB.getVolCount(4, ref sCPUMutilper);
                                            float dCount = (float)StringToDouble(sCPUMutilper[sCPUMutilper.Count - 1]);

                                            float fset = sMB.getCPUsetMutilper(true);
                                            // The set multiplier is used only inside (0, dCount];
                                            // outside that range the live multiplier from
                                            // getCPUMutilper is used. For example, with dCount 50,
                                            // fset 0 falls back to the live value and fset 45 is
                                            // used as is.
                                            float fCPUMutilper = fset > 0 && fset <= dCount ? fset : sMB.getCPUMutilper(true);

                                            // The chosen multiplier is compared with the requested
                                            // index plus one. For example, a request of 35 is
                                            // skipped when the multiplier reads 36. An equal value
                                            // skips the whole write and leaves dwStatus and
                                            // SetValue as earlier items left them.
                                            if (fCPUMutilper != gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_CPURATIO]+1)
                                            {
                                                // fReget is the multiplier stored at the requested
                                                // index of CPURatio.SrcAlldata. It is the value
                                                // written to the hardware and recorded in
                                                // dwOverclocking.
                                                fReget = gpSharedBlock.CPURatio.SrcAlldata[(int)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_CPURATIO])];
                                                dwOverclocking[(int)OCOV_item.ITEM_CPURATIO] = fReget;
                                                bool bRestart = false;

                                                // The per-core frequency list is cleared and fetched
                                                // again for CPUCore cores. The final branch below
                                                // compares fReget against this list's last entry.
                                                if (GetCurrentCoreFrequency != null && GetCurrentCoreFrequency.Count > 0)
                                                    GetCurrentCoreFrequency.Clear();
                                                GetCurrentCoreFrequency = sMB.GetCurrentCoreFrequency((int)CPUCore);

                                                // Three strategies follow. When SystemInfor(100, 0)
                                                // differs from the compared literal, a
                                                // verify-and-fallback path runs. When CPU_Name
                                                // passes either name check, a per-core write runs.
                                                // Otherwise a direct write runs, with a BIOS option
                                                // plus restart when the limit is exceeded.
                                                if (sMB.SystemInfor(100, 0) != "Intel")
                                                {
                                                    bool bRatioSet = true;
                                                    // When sNBVender matches, the multiplier is written,
                                                    // given 1.5 s to settle and read back. A read-back
                                                    // that differs from fReget marks the write as not
                                                    // taken and triggers the HPET.txt check. When
                                                    // sNBVender does not match, bRatioSet stays true and
                                                    // only status 1 is set.
                                                    if (MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"))
                                                    {
                                                        sMB.setCPUMutilper(fReget, false, false);
                                                        Thread.CurrentThread.Join(1500);
                                                        float tmpRatio = sMB.getCPUsetMutilper(true);
                                                        if (tmpRatio != fReget)
                                                            bRatioSet = false;

                                                        if (!bRatioSet)
                                                        {
                                                            string sHPETPath = MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\HPET.txt";
                                                            // The file is read only when it exists and
                                                            // IsFileLocked reports it free. Any line containing
                                                            // "Already" sets bflag, which later decides between
                                                            // a retry write and a restart.
                                                            if (File.Exists(sHPETPath) && !Class_LogMessage.IsFileLocked(sHPETPath))
                                                            {
                                                                using (StreamReader reader = new StreamReader(sHPETPath, Encoding.Default))
                                                                {
                                                                    string sLine;
                                                                    while ((sLine = reader.ReadLine()) != null)
                                                                    {
                                                                        if (sLine.Contains("Already"))
                                                                            bflag = true;
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // If the file is missing or locked, the control
                                                                // service is asked to run WM_GET_BIOS when it is
                                                                // Running. The file is then polled up to 101 times
                                                                // with 100 ms waits, about 10 s, and scanned once at
                                                                // the first readable copy. If it never becomes
                                                                // readable, bflag stays false.
                                                                ServiceClient ctl = new ServiceClient("MSICTL_CC");
                                                                if (ctl.status == ServiceControllerStatus.Running)
                                                                    ctl.Execute(ServiceCommand.WM_GET_BIOS);

                                                                for (int iWait = 0; iWait <= 100; iWait++)
                                                                {
                                                                    if (File.Exists(sHPETPath) && !Class_LogMessage.IsFileLocked(sHPETPath))
                                                                    {
                                                                        using (StreamReader reader = new StreamReader(sHPETPath, Encoding.Default))
                                                                        {
                                                                            string sLine;
                                                                            while ((sLine = reader.ReadLine()) != null)
                                                                            {
                                                                                if (sLine.Contains("Already"))
                                                                                    bflag = true;
                                                                            }
                                                                        }
                                                                        break;
                                                                    }
                                                                    Thread.CurrentThread.Join(100);
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // An unconfirmed write adds 16 to iAMDRebootCount
                                                    // when no "Already" line was seen; otherwise
                                                    // setCPUMutilper is called again with its second
                                                    // argument true. Status is 1 in both cases, and a
                                                    // restart is signalled only through the counter.
                                                    if (!bRatioSet)
                                                    {
                                                        if (!bflag)
                                                            iAMDRebootCount += 16;
                                                        else
                                                            sMB.setCPUMutilper(fReget, true, false);
                                                    }
                                                    gpSharedBlock_1.dwStatus = 1;
                                                }
                                                else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell") || MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake"))
                                                {                                                    
                                                    // Builds one entry per core, all equal to fReget, so
                                                    // setCoreCPUMutilper gives every core the same
                                                    // multiplier. For example, CPUCore 4 and fReget 40
                                                    // give {40, 40, 40, 40}. A CPUCore of 0 passes an
                                                    // empty list.
                                                    List<float> fltList = new List<float>();
                                                    
                                                    if (GetCurrentCoreFrequency != null && GetCurrentCoreFrequency.Count > 0)
                                                        GetCurrentCoreFrequency.Clear();

                                                    GetCurrentCoreFrequency = sMB.GetCurrentCoreFrequency((int)CPUCore);

                                                    for (int i = 0; i < CPUCore; i++)
                                                        fltList.Add(fReget);

                                                    sMB.setCoreCPUMutilper(fltList);
                                                    gpSharedBlock_1.dwStatus = 1;
                                                    // Only when CPU_Name equals the compared literal
                                                    // exactly: after a 100 ms wait, voltage channel 7 is
                                                    // read and its ref value is stored in both Vol2
                                                    // fields.
                                                    if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell"))
                                                    {
                                                        Thread.CurrentThread.Join(100);
                                                        int voltemp = 0;
                                                        sMB.getVol(7, ref voltemp, true);
                                                        gpSharedBlock.Vol2.dwData = (uint)voltemp;
                                                        gpSharedBlock.Vol2.dwCurrentData = (uint)voltemp;
                                                    }
                                                }
                                                else
                                                {
                                                    // A direct write is allowed while fReget does not
                                                    // exceed the last per-core entry, at index CPUCore -
                                                    // 1. Above that limit, the BIOS option is enabled,
                                                    // bSetSCEWIN queues WriteBIOS for the end of the
                                                    // pass, and a restart with status 3 is requested. A
                                                    // CPUCore of 0 makes the index -1, and the item ends
                                                    // with code 7.
                                                    if (fReget <= Convert.ToDouble(GetCurrentCoreFrequency[CPUCore - 1]))
                                                    {
                                                        sMB.setCPUMutilper(fReget, true, false);
                                                        gpSharedBlock_1.dwStatus = 1;
                                                    }
                                                    else
                                                    {
                                                        sMB.SetBIOS("Adjust CPU Ratio in OS", "Enabled", "1");
                                                        bSetSCEWIN = true;
                                                        bRestart = true;
                                                        gpSharedBlock_1.dwStatus = 3;
                                                    }

                                                }
                                                // A deferred ratio adds 1, the CPU Ratio bit, to
                                                // iRebootCount, and the shared index is left for
                                                // later. Otherwise SrcAlldata is scanned from 0 to
                                                // dwMaxLimit inclusive for entries equal to fReget,
                                                // and the last equal entry sets dwData and
                                                // dwCurrentData. No match leaves them unchanged.
                                                if (bRestart)
                                                {
                                                    iRebootCount++;
                                                }
                                                else
                                                {
                                                    for (int i = 0; i <= gpSharedBlock.CPURatio.dwMaxLimit; i++)
                                                    {
                                                        if (fReget == gpSharedBlock.CPURatio.SrcAlldata[i])
                                                        {
                                                            gpSharedBlock.CPURatio.dwData = (uint)i;
                                                            gpSharedBlock.CPURatio.dwCurrentData = gpSharedBlock.CPURatio.dwData;
                                                        }
                                                    }
                                                }

                                                SetValue = true;
                                            }


                                        }
                                    }
                                    catch
                                    {
                                        read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "7");
                                    }
                                }


                                //voltage
                                if (readline.IndexOf("id3=") != -1)//VDDC
                                {
                                    try
                                    {
                                        // Item 3 uses the pattern shared by most voltage items. It
                                        // reads the control, compares the reading with the table
                                        // entry at the requested index, and calls setVol only when
                                        // they differ. It then reads the control again, so that
                                        // dwOverclocking and the shared fields hold the value
                                        // actually reached. getVol also returns an integer through
                                        // its ref argument, and that integer is what goes into
                                        // dwData.
                                        int itemp = 0;
                                        // setVol receives the truncated index, not the table
                                        // value. For example, a request of 4 compares the reading
                                        // with vt.Vol1[4] and passes 4 to setVol.
                                        if (sMB.getVol((int)SetFunc.V_CPU_Vcc_Ctrl, ref itemp, true) != sMB.vt.Vol1[(int)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[3])])
                                            sMB.setVol((int)SetFunc.V_CPU_Vcc_Ctrl, (int)gpSharedBlock_1.OCOVSetting[3]);

                                        dwOverclocking[3] = sMB.getVol((int)SetFunc.V_CPU_Vcc_Ctrl, ref itemp, true);
                                        SetValue = true;

                                        // The ref value from the read-back goes into both
                                        // RingRatio fields. After a 100 ms wait, channel 8 is read
                                        // and its ref value is stored in both Vol3 fields, and
                                        // item 7 overwrites them later in the pass if it is also
                                        // requested.
                                        gpSharedBlock.RingRatio.dwData = (uint)itemp;
                                        gpSharedBlock.RingRatio.dwCurrentData = gpSharedBlock.RingRatio.dwData;

                                        gpSharedBlock_1.dwStatus = 1;
                                        Thread.CurrentThread.Join(100);
                                        int itempVol1 = 0;
                                        sMB.getVol(8, ref itempVol1, true);
                                        gpSharedBlock.Vol3.dwData = (uint)itempVol1;
                                        gpSharedBlock.Vol3.dwCurrentData = (uint)itempVol1;

                                    }
                                    catch
                                    {
                                        read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "8");
                                    }   
                                }

                                if (readline.IndexOf("id4=") != -1)//VDDCI
                                {
                                    try
                                    {
                                        int itemp = 0;
                                        
                                        bool bChangeGPURatio = false;


                                                
                                        // Compare mode for item 4 checks GPURatio.dwCurrentData,
                                        // while items 0, 2 and 36 to 41 check dwData or dwDefault.
                                        if (bDefault)
                                            bChangeGPURatio = !(gpSharedBlock.GPURatio.dwCurrentData == (uint)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_GPURATIO]);
                                        else
                                            bChangeGPURatio = true;

                                        if (bChangeGPURatio)
                                        {
                                            // An empty SystemInfor(110, 0) selects the BIOS path.
                                            // The "GT Ratio" option is read and parsed, and only a
                                            // differing table value is queued with SetBIOS and
                                            // flagged so WriteBIOS runs once at the end of the
                                            // pass.
                                            if (sMB.SystemInfor(110, 0) == "")
                                            {
                                                bool bsetbios = false;
                                                string vbios = sMB.GetBIOS("GT Ratio", ref bsetbios);
                                                float fVddci = (float)StringToDouble(vbios);
                                                itemp = (int)gpSharedBlock_1.OCOVSetting[4];
                                                // The formatted table value uses the current
                                                // culture, and so does the later parse of the
                                                // read-back, because both go through string.Format
                                                // and StringToDouble.
                                                vbios = string.Format("{0}", sMB.vt.GPURatio[itemp]);

                                                if (fVddci != sMB.vt.GPURatio[itemp])
                                                {
                                                    sMB.SetBIOS("GT Ratio", vbios, "1");
                                                    bSetSCEWIN = true;
                                                }
                                                SetValue = true;
                                            }
                                            else
                                            {

                                                // Otherwise CMOS function 2 supplies the current
                                                // value. A zero reading falls back to the GPU
                                                // voltage ref index and doubles the GPURatio entry
                                                // there. The result is then raised to at least the
                                                // first allowed value from getVolCount. For example,
                                                // CMOS 0, index 3 and GPURatio[3] = 5 give 10, and a
                                                // first allowed value of 12 lifts it to 12.
                                                List<string> temp2 = new List<string>();
                                                sMB.getVolCount((int)SetFunc.V_GPU_Vcc_Ctrl, ref temp2);
                                                string temp6 = "";
                                                float dVddci = sMB.getCMOSFunc(2, ref temp6, true);
                                                int temp5 = 0;
                                                if (dVddci == 0)
                                                {
                                                    dVddci = sMB.getVol((int)SetFunc.V_GPU_Vcc_Ctrl, ref temp5, true);
                                                    dVddci = sMB.vt.GPURatio[temp5] * 2;
                                                }
                                                dVddci = dVddci < (float)StringToDouble(temp2[0]) ? (float)StringToDouble(temp2[0]) : dVddci;

                                                itemp = (int)gpSharedBlock_1.OCOVSetting[4];
                                                if (dVddci != sMB.vt.GPURatio[itemp])
                                                {
                                                    // The new ratio is cast to byte for CMOS function 2,
                                                    // which drops any fraction of the table value.
                                                    sMB.setCMOSFunc(2, (byte)sMB.vt.GPURatio[itemp], false);
                                                }
                                                SetValue = true;
                                            }
                                            // Both paths leave itemp holding the requested index.
                                            // The recorded result is therefore the table entry,
                                            // and the shared index is the request itself.
                                            dwOverclocking[4] = sMB.vt.GPURatio[itemp];
                                            gpSharedBlock.GPURatio.dwData = (uint)itemp;
                                            gpSharedBlock.GPURatio.dwCurrentData = gpSharedBlock.GPURatio.dwData;


                                            // Any change requested for item 4 adds 16, the GT
                                            // Ratio bit, to iRebootCount, whether or not a write
                                            // was issued. dwStatus is not assigned on this path
                                            // and keeps the value left by earlier items.
                                            iRebootCount += 16;
                                        }
                                        else
                                            gpSharedBlock_1.dwStatus = 1;
                                    }
                                    catch
                                    {
                                        read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "8");
                                    }
                                }

                                if (readline.IndexOf("id5=") != -1)//Vcore
                                {
                                    try
                                    {
                                        int itemp = 0;

                                        // Same read, compare, write and read-back pattern on the
                                        // Vcore control, using table vt.Vol1 and the shared Vol1
                                        // fields.
                                        if (sMB.getVol((int)SetFunc.V_CPU_Vcore_Ctrl, ref itemp, true) != sMB.vt.Vol1[(int)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[5])])
                                            sMB.setVol((int)SetFunc.V_CPU_Vcore_Ctrl, (int)gpSharedBlock_1.OCOVSetting[5]);

                                        dwOverclocking[5] = sMB.getVol((int)SetFunc.V_CPU_Vcore_Ctrl, ref itemp, true);
                                        SetValue = true;

                                        gpSharedBlock.Vol1.dwData = (uint)itemp;
                                        gpSharedBlock.Vol1.dwCurrentData = gpSharedBlock.Vol1.dwData;

                                        gpSharedBlock_1.dwStatus = 1;
                                        // On the board ID/version match, the change also adds 1
                                        // (the CPU voltage bit) to iAMDRebootCount and reports
                                        // status 3 instead of 1.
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

                                if (readline.IndexOf("id6=") != -1)//CPU_NB
                                {
                                    try
                                    {
                                        int itemp = 0;

                                        // Same pattern on the CPU-NB control with table vt.Vol2,
                                        // writing the Vol2 fields. Item 2's per-core path may also
                                        // have written Vol2 earlier in the pass.
                                        if (sMB.getVol((int)SetFunc.V_CPU_NB_Ctrl, ref itemp, true) != sMB.vt.Vol2[(int)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[6])])
                                            sMB.setVol((int)SetFunc.V_CPU_NB_Ctrl, (int)gpSharedBlock_1.OCOVSetting[6]);

                                        dwOverclocking[6] = sMB.getVol((int)SetFunc.V_CPU_NB_Ctrl, ref itemp, true);
                                        SetValue = true;

                                        gpSharedBlock.Vol2.dwData = (uint)itemp;
                                        gpSharedBlock.Vol2.dwCurrentData = gpSharedBlock.Vol2.dwData;

                                        gpSharedBlock_1.dwStatus = 1;
                                        // On the same board check, the change adds 2 (the CPU-NB
                                        // voltage bit). Together with item 5 the counter reaches
                                        // 3, and the tail prompt names both voltages.
                                        if (sMB.getMBID() == 7793 && sMB.getMBVER() == 1)
                                        {
                                            iAMDRebootCount+=2;
                                            gpSharedBlock_1.dwStatus = 3;
                                        }
                                    }
                                    catch
                                    {
                                        read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "10");
                                    }
                                }

                                if (readline.IndexOf("id7=") != -1)//CPU_GT
                                {
                                    try
                                    {
                                        int itemp = 0;

                                        // Same pattern on the CPU GT control, table vt.Vol3. When
                                        // item 3 also ran, this replaces the Vol3 values it
                                        // stored.
                                        if (sMB.getVol((int)SetFunc.V_CPU_GT_Ctrl, ref itemp, true) != sMB.vt.Vol3[(int)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[7])])
                                            sMB.setVol((int)SetFunc.V_CPU_GT_Ctrl, (int)gpSharedBlock_1.OCOVSetting[7]);

                                        dwOverclocking[7] = sMB.getVol((int)SetFunc.V_CPU_GT_Ctrl, ref itemp, true);
                                        SetValue = true;

                                        gpSharedBlock.Vol3.dwData = (uint)itemp;
                                        gpSharedBlock.Vol3.dwCurrentData = gpSharedBlock.Vol3.dwData;
                                        gpSharedBlock_1.dwStatus = 1;
                                    }
                                    catch
                                    {
                                        read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "11");
                                    }
                                }

                                if (readline.IndexOf("id8=") != -1)//DRAM
                                {
                                    try
                                    {
                                        int itemp = 0;


                                        // DRAM voltage control, table vt.Vol4, shared Vol4. An
                                        // index past the end of the table throws on the lookup, so
                                        // the item is skipped with code 12 before setVol is
                                        // called.
                                        if (sMB.getVol((int)SetFunc.V_DRAM_Vol, ref itemp, true) != sMB.vt.Vol4[(int)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[8])])
                                            sMB.setVol((int)SetFunc.V_DRAM_Vol, (int)gpSharedBlock_1.OCOVSetting[8]);

                                        dwOverclocking[8] = sMB.getVol((int)SetFunc.V_DRAM_Vol, ref itemp, true);
                                        SetValue = true;

                                        gpSharedBlock.Vol4.dwData = (uint)itemp;
                                        gpSharedBlock.Vol4.dwCurrentData = gpSharedBlock.Vol4.dwData;
                                        gpSharedBlock_1.dwStatus = 1;
                                    }
                                    catch
                                    {
                                        read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "12");
                                    }
                                }

                                if (readline.IndexOf("id9=") != -1)//CPU_PLL_
                                {
                                    try
                                    {
                                        int itemp = 0;

                                        // CPU PLL control, table vt.Vol5, shared Vol5. Status 1 is
                                        // reported whether or not setVol was called, because an
                                        // already matching reading counts as applied.
                                        if (sMB.getVol((int)SetFunc.V_PLL_Cpu_Ctrl, ref itemp, true) != sMB.vt.Vol5[(int)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[9])])
                                            sMB.setVol((int)SetFunc.V_PLL_Cpu_Ctrl, (int)gpSharedBlock_1.OCOVSetting[9]);

                                        dwOverclocking[9] = sMB.getVol((int)SetFunc.V_PLL_Cpu_Ctrl, ref itemp, true);
                                        SetValue = true;

                                        gpSharedBlock.Vol5.dwData = (uint)itemp;
                                        gpSharedBlock.Vol5.dwCurrentData = gpSharedBlock.Vol5.dwData;
                                        gpSharedBlock_1.dwStatus = 1;
                                    }
                                    catch
                                    {
                                        read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "13");
                                    }
                                }

                                if (readline.IndexOf("id10=") != -1)//GT_PLL_
                                {
                                    try
                                    {
                                        int itemp = 0;

                                        // GT PLL control, table vt.Vol6, shared Vol6. The recorded
                                        // result is always the second reading, so a setVol that
                                        // did not reach the target shows up in dwOverclocking.
                                        if (sMB.getVol((int)SetFunc.V_PLL_Gt_Ctrl, ref itemp, true) != sMB.vt.Vol6[(int)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[10])])
                                            sMB.setVol((int)SetFunc.V_PLL_Gt_Ctrl, (int)gpSharedBlock_1.OCOVSetting[10]);

                                        dwOverclocking[10] = sMB.getVol((int)SetFunc.V_PLL_Gt_Ctrl, ref itemp, true);
                                        SetValue = true;

                                        gpSharedBlock.Vol6.dwData = (uint)itemp;
                                        gpSharedBlock.Vol6.dwCurrentData = gpSharedBlock.Vol6.dwData;
                                        gpSharedBlock_1.dwStatus = 1;
                                    }
                                    catch
                                    {
                                        read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "14");
                                    }
                                }
                                if (readline.IndexOf("id11=") != -1)//DRAM REF1
                                {
                                    try
                                    {
                                        int itemp = 0;

                                        // V_D_VTT_Ctrl with the shared DDRRef table, writing the
                                        // RefVol1 fields.
                                        if (sMB.getVol((int)SetFunc.V_D_VTT_Ctrl, ref itemp, true) != sMB.vt.DDRRef[(int)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[11])])
                                            sMB.setVol((int)SetFunc.V_D_VTT_Ctrl, (int)gpSharedBlock_1.OCOVSetting[11]);

                                        dwOverclocking[11] = sMB.getVol((int)SetFunc.V_D_VTT_Ctrl, ref itemp, true);
                                        SetValue = true;

                                        gpSharedBlock.RefVol1.dwData = (uint)itemp;
                                        gpSharedBlock.RefVol1.dwCurrentData = gpSharedBlock.RefVol1.dwData;
                                        gpSharedBlock_1.dwStatus = 1;
                                    }
                                    catch
                                    {
                                        read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "15");
                                    }
                                }

                                if (readline.IndexOf("id12=") != -1)//DRAM REF2
                                {
                                    try
                                    {
                                        int itemp = 0;
                                        // The table depends on SystemInfor(100, 0): a match with
                                        // the compared literal uses DDRRef2, and any other value
                                        // uses the common DDRRef. The control and the RefVol2
                                        // target are the same either way.
                                        if (sMB.SystemInfor(100, 0) == "AMD")
                                        {
                                            if (sMB.getVol((int)SetFunc.V_D_VCCSA_Ctrl, ref itemp, true) != sMB.vt.DDRRef2[(int)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[12])])
                                                sMB.setVol((int)SetFunc.V_D_VCCSA_Ctrl, (int)gpSharedBlock_1.OCOVSetting[12]);
                                        }
                                        else
                                        {
                                            if (sMB.getVol((int)SetFunc.V_D_VCCSA_Ctrl, ref itemp, true) != sMB.vt.DDRRef[(int)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[12])])
                                                sMB.setVol((int)SetFunc.V_D_VCCSA_Ctrl, (int)gpSharedBlock_1.OCOVSetting[12]);
                                        }
                                        dwOverclocking[12] = sMB.getVol((int)SetFunc.V_D_VCCSA_Ctrl, ref itemp, true);
                                        SetValue = true;

                                        gpSharedBlock.RefVol2.dwData = (uint)itemp;
                                        gpSharedBlock.RefVol2.dwCurrentData = gpSharedBlock.RefVol2.dwData;
                                        gpSharedBlock_1.dwStatus = 1;
                                    }
                                    catch
                                    {
                                        read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "15");
                                    }
                                }


                                if (readline.IndexOf("id13=") != -1)//DRAM REF3
                                {
                                    try
                                    {
                                        int itemp = 0;
                                        // Same vendor switch for V_D_VPP_Ctrl: DDRRef3 on a match,
                                        // otherwise DDRRef. Results go to RefVol3.
                                        if (sMB.SystemInfor(100, 0) == "AMD")
                                        {
                                            if (sMB.getVol((int)SetFunc.V_D_VPP_Ctrl, ref itemp, true) != sMB.vt.DDRRef3[(int)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[13])])
                                                sMB.setVol((int)SetFunc.V_D_VPP_Ctrl, (int)gpSharedBlock_1.OCOVSetting[13]);
                                        }
                                        else
                                        {
                                            if (sMB.getVol((int)SetFunc.V_D_VPP_Ctrl, ref itemp, true) != sMB.vt.DDRRef[(int)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[13])])
                                                sMB.setVol((int)SetFunc.V_D_VPP_Ctrl, (int)gpSharedBlock_1.OCOVSetting[13]);
                                        }
                                        dwOverclocking[13] = sMB.getVol((int)SetFunc.V_D_VPP_Ctrl, ref itemp, true);
                                        SetValue = true;

                                        gpSharedBlock.RefVol3.dwData = (uint)itemp;
                                        gpSharedBlock.RefVol3.dwCurrentData = gpSharedBlock.RefVol3.dwData;
                                        gpSharedBlock_1.dwStatus = 1;
                                    }
                                    catch
                                    {
                                        read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "16");
                                    }
                                }

                                if (readline.IndexOf("id14=") != -1)//DRAM REF4
                                {
                                    try
                                    {
                                        int itemp = 0;
                                        // Same vendor switch for V_Software_Vol_Ctrl: DDRRef4 on a
                                        // match, otherwise DDRRef. Results go to RefVol4.
                                        if (sMB.SystemInfor(100, 0) == "AMD")
                                        {
                                            if (sMB.getVol((int)SetFunc.V_Software_Vol_Ctrl, ref itemp, true) != sMB.vt.DDRRef4[(int)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[14])])
                                                sMB.setVol((int)SetFunc.V_Software_Vol_Ctrl, (int)gpSharedBlock_1.OCOVSetting[14]);
                                        }
                                        else
                                        {
                                            if (sMB.getVol((int)SetFunc.V_Software_Vol_Ctrl, ref itemp, true) != sMB.vt.DDRRef[(int)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[14])])
                                                sMB.setVol((int)SetFunc.V_Software_Vol_Ctrl, (int)gpSharedBlock_1.OCOVSetting[14]);
                                        }
                                        dwOverclocking[14] = sMB.getVol((int)SetFunc.V_Software_Vol_Ctrl, ref itemp, true);
                                        SetValue = true;

                                        gpSharedBlock.RefVol4.dwData = (uint)itemp;
                                        gpSharedBlock.RefVol4.dwCurrentData = gpSharedBlock.RefVol4.dwData;
                                        gpSharedBlock_1.dwStatus = 1;
                                    }
                                    catch
                                    {
                                        read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "17");
                                    }
                                }

                                if (readline.IndexOf("id15=") != -1)//DRAM REF5
                                {
                                    try
                                    {
                                        int itemp = 0;

                                        // V_Hardware_Vol_Ctrl with table DDRRef5 on every board,
                                        // writing RefVol5.
                                        if (sMB.getVol((int)SetFunc.V_Hardware_Vol_Ctrl, ref itemp, true) != sMB.vt.DDRRef5[(int)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[15])])
                                            sMB.setVol((int)SetFunc.V_Hardware_Vol_Ctrl, (int)gpSharedBlock_1.OCOVSetting[15]);

                                        dwOverclocking[15] = sMB.getVol((int)SetFunc.V_Hardware_Vol_Ctrl, ref itemp, true);
                                        SetValue = true;

                                        gpSharedBlock.RefVol5.dwData = (uint)itemp;
                                        gpSharedBlock.RefVol5.dwCurrentData = gpSharedBlock.RefVol5.dwData;
                                        gpSharedBlock_1.dwStatus = 1;
                                    }
                                    catch
                                    {
                                        read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "18");
                                    }
                                }

                                if (readline.IndexOf("id16=") != -1)//DRAM REF6
                                {
                                    try
                                    {
                                        int itemp = 0;

                                        // V_Both_Dimm_Vol_Ctrl with table DDRRef6, writing
                                        // RefVol6.
                                        if (sMB.getVol((int)SetFunc.V_Both_Dimm_Vol_Ctrl, ref itemp, true) != sMB.vt.DDRRef6[(int)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[16])])
                                            sMB.setVol((int)SetFunc.V_Both_Dimm_Vol_Ctrl, (int)gpSharedBlock_1.OCOVSetting[16]);

                                        dwOverclocking[16] = sMB.getVol((int)SetFunc.V_Both_Dimm_Vol_Ctrl, ref itemp, true);
                                        SetValue = true;

                                        gpSharedBlock.RefVol6.dwData = (uint)itemp;
                                        gpSharedBlock.RefVol6.dwCurrentData = gpSharedBlock.RefVol6.dwData;
                                        gpSharedBlock_1.dwStatus = 1;
                                    }
                                    catch
                                    {
                                        read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "19");
                                    }
                                }

                                if (readline.IndexOf("id17=") != -1)//DRAM REF7
                                {
                                    try
                                    {
                                        int itemp = 0;

                                        // V_CPU_SA_Ctrl with table DDRRef7, writing RefVol7.
                                        if (sMB.getVol((int)SetFunc.V_CPU_SA_Ctrl, ref itemp, true) != sMB.vt.DDRRef7[(int)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[17])])
                                            sMB.setVol((int)SetFunc.V_CPU_SA_Ctrl, (int)gpSharedBlock_1.OCOVSetting[17]);

                                        dwOverclocking[17] = sMB.getVol((int)SetFunc.V_CPU_SA_Ctrl, ref itemp, true);
                                        SetValue = true;

                                        gpSharedBlock.RefVol7.dwData = (uint)itemp;
                                        gpSharedBlock.RefVol7.dwCurrentData = gpSharedBlock.RefVol7.dwData;
                                        gpSharedBlock_1.dwStatus = 1;
                                    }
                                    catch
                                    {
                                        read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "20");
                                    }
                                }

                                if (readline.IndexOf("id18=") != -1)//DRAM REF8
                                {
                                    try
                                    {
                                        int itemp = 0;

                                        // V_Reserved with table DDRRef8, writing RefVol8.
                                        if (sMB.getVol((int)SetFunc.V_Reserved, ref itemp, true) != sMB.vt.DDRRef8[(int)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[18])])
                                            sMB.setVol((int)SetFunc.V_Reserved, (int)gpSharedBlock_1.OCOVSetting[18]);

                                        dwOverclocking[18] = sMB.getVol((int)SetFunc.V_Reserved, ref itemp, true);
                                        SetValue = true;

                                        gpSharedBlock.RefVol8.dwData = (uint)itemp;
                                        gpSharedBlock.RefVol8.dwCurrentData = gpSharedBlock.RefVol8.dwData;
                                        gpSharedBlock_1.dwStatus = 1;
                                    }
                                    catch
                                    {
                                        read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "21");
                                    }
                                }

                                if (readline.IndexOf("id19=") != -1)//DRAM REF9
                                {
                                    try
                                    {
                                        int itemp = 0;

                                        // V_Alternate_Dimm_Ctrl with table DDRRef9, writing
                                        // RefVol9.
                                        if (sMB.getVol((int)SetFunc.V_Alternate_Dimm_Ctrl, ref itemp, true) != sMB.vt.DDRRef9[(int)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[19])])
                                            sMB.setVol((int)SetFunc.V_Alternate_Dimm_Ctrl, (int)gpSharedBlock_1.OCOVSetting[19]);

                                        dwOverclocking[19] = sMB.getVol((int)SetFunc.V_Alternate_Dimm_Ctrl, ref itemp, true);
                                        SetValue = true;

                                        gpSharedBlock.RefVol9.dwData = (uint)itemp;
                                        gpSharedBlock.RefVol9.dwCurrentData = gpSharedBlock.RefVol9.dwData;
                                        gpSharedBlock_1.dwStatus = 1;
                                    }
                                    catch
                                    {
                                        read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "22");
                                    }
                                }

                                if (readline.IndexOf("id20=") != -1)//DRAM REF10
                                {
                                    try
                                    {
                                        int itemp = 0;

                                        // V_Processor_Vol with table DDRRef10, writing RefVol10.
                                        if (sMB.getVol((int)SetFunc.V_Processor_Vol, ref itemp, true) != sMB.vt.DDRRef10[(int)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[20])])
                                            sMB.setVol((int)SetFunc.V_Processor_Vol, (int)gpSharedBlock_1.OCOVSetting[20]);

                                        dwOverclocking[20] = sMB.getVol((int)SetFunc.V_Processor_Vol, ref itemp, true);
                                        SetValue = true;

                                        gpSharedBlock.RefVol10.dwData = (uint)itemp;
                                        gpSharedBlock.RefVol10.dwCurrentData = gpSharedBlock.RefVol10.dwData;
                                        gpSharedBlock_1.dwStatus = 1;
                                    }
                                    catch
                                    {
                                        read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "23");
                                    }
                                }

                                if (readline.IndexOf("id21=") != -1)//VDDC Offset
                                {
                                    try
                                    {
                                        int itemp = 0;

                                        // Offset items 21 to 26 follow the same pattern against
                                        // tables VolOffset1 to VolOffset6. Here
                                        // V_COREVID_OffsetVol writes VolOffset1.
                                        if (sMB.getVol((int)SetFunc.V_COREVID_OffsetVol, ref itemp, true) != sMB.vt.VolOffset1[(int)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[21])])
                                            sMB.setVol((int)SetFunc.V_COREVID_OffsetVol, (int)gpSharedBlock_1.OCOVSetting[21]);

                                        dwOverclocking[21] = sMB.getVol((int)SetFunc.V_COREVID_OffsetVol, ref itemp, true);
                                        SetValue = true;

                                        gpSharedBlock.VolOffset1.dwData = (uint)itemp;
                                        gpSharedBlock.VolOffset1.dwCurrentData = gpSharedBlock.VolOffset1.dwData;
                                        gpSharedBlock_1.dwStatus = 1;
                                    }
                                    catch
                                    {
                                        read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "24");
                                    }
                                }

                                if (readline.IndexOf("id22=") != -1)//VDDCI Offset
                                {
                                    try
                                    {
                                        int itemp = 0;

                                        // V_UNCORE_OffsetVol against VolOffset2, writing the
                                        // VolOffset2 fields.
                                        if (sMB.getVol((int)SetFunc.V_UNCORE_OffsetVol, ref itemp, true) != sMB.vt.VolOffset2[(int)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[22])])
                                            sMB.setVol((int)SetFunc.V_UNCORE_OffsetVol, (int)gpSharedBlock_1.OCOVSetting[22]);

                                        dwOverclocking[22] = sMB.getVol((int)SetFunc.V_UNCORE_OffsetVol, ref itemp, true);
                                        SetValue = true;

                                        gpSharedBlock.VolOffset2.dwData = (uint)itemp;
                                        gpSharedBlock.VolOffset2.dwCurrentData = gpSharedBlock.VolOffset2.dwData;
                                        gpSharedBlock_1.dwStatus = 1;
                                    }
                                    catch
                                    {
                                        read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "25");
                                    }
                                }

                                if (readline.IndexOf("id23=") != -1)//VDDCI_GPU Offset
                                {
                                    try
                                    {
                                        // Item 23 runs only while fGPUFreq is positive. Otherwise
                                        // the token is ignored with no status change, no result
                                        // and no error code.
                                        if (fGPUFreq > 0)
                                        {
                                            int itemp = 0;

                                            if (sMB.getVol((int)SetFunc.V_GPU_OffsetVol, ref itemp, true) != sMB.vt.VolOffset3[(int)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[23])])
                                                sMB.setVol((int)SetFunc.V_GPU_OffsetVol, (int)gpSharedBlock_1.OCOVSetting[23]);

                                            dwOverclocking[23] = sMB.getVol((int)SetFunc.V_GPU_OffsetVol, ref itemp, true);
                                            SetValue = true;

                                            gpSharedBlock.VolOffset3.dwData = (uint)itemp;
                                            gpSharedBlock.VolOffset3.dwCurrentData = gpSharedBlock.VolOffset3.dwData;
                                            gpSharedBlock_1.dwStatus = 1;
                                        }
                                    }
                                    catch
                                    {
                                        read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "26");
                                    }
                                }

                                if (readline.IndexOf("id24=") != -1)//CPU_NB_Offset
                                {
                                    try
                                    {
                                        int itemp = 0;

                                        // V_CPU_NB_OffsetVol against VolOffset4, writing the
                                        // VolOffset4 fields.
                                        if (sMB.getVol((int)SetFunc.V_CPU_NB_OffsetVol, ref itemp, true) != sMB.vt.VolOffset4[(int)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[24])])
                                            sMB.setVol((int)SetFunc.V_CPU_NB_OffsetVol, (int)gpSharedBlock_1.OCOVSetting[24]);

                                        dwOverclocking[24] = sMB.getVol((int)SetFunc.V_CPU_NB_OffsetVol, ref itemp, true);
                                        SetValue = true;

                                        gpSharedBlock.VolOffset4.dwData = (uint)itemp;
                                        gpSharedBlock.VolOffset4.dwCurrentData = gpSharedBlock.VolOffset4.dwData;
                                        gpSharedBlock_1.dwStatus = 1;
                                    }
                                    catch
                                    {
                                        read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "27");
                                    }
                                }

                                if (readline.IndexOf("id25=") != -1)//CPU_GT_Offset
                                {
                                    try
                                    {
                                        int itemp = 0;

                                        // V_CPU_GT_OffsetVol against VolOffset5, writing the
                                        // VolOffset5 fields.
                                        if (sMB.getVol((int)SetFunc.V_CPU_GT_OffsetVol, ref itemp, true) != sMB.vt.VolOffset5[(int)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[25])])
                                            sMB.setVol((int)SetFunc.V_CPU_GT_OffsetVol, (int)gpSharedBlock_1.OCOVSetting[25]);

                                        dwOverclocking[25] = sMB.getVol((int)SetFunc.V_CPU_GT_OffsetVol, ref itemp, true);
                                        SetValue = true;

                                        gpSharedBlock.VolOffset5.dwData = (uint)itemp;
                                        gpSharedBlock.VolOffset5.dwCurrentData = gpSharedBlock.VolOffset5.dwData;
                                        gpSharedBlock_1.dwStatus = 1;
                                    }
                                    catch
                                    {
                                        read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "28");
                                    }
                                }

                                if (readline.IndexOf("id26=") != -1)//DRAM_Offset
                                {
                                    try
                                    {
                                        int itemp = 0;

                                        // V_DRAM_OffsetVol against VolOffset6, writing the
                                        // VolOffset6 fields; this is the last voltage item before
                                        // the fans.
                                        if (sMB.getVol((int)SetFunc.V_DRAM_OffsetVol, ref itemp, true) != sMB.vt.VolOffset6[(int)Convert.ToDouble(gpSharedBlock_1.OCOVSetting[26])])
                                            sMB.setVol((int)SetFunc.V_DRAM_OffsetVol, (int)gpSharedBlock_1.OCOVSetting[26]);

                                        dwOverclocking[26] = sMB.getVol((int)SetFunc.V_DRAM_OffsetVol, ref itemp, true);
                                        SetValue = true;

                                        gpSharedBlock.VolOffset6.dwData = (uint)itemp;
                                        gpSharedBlock.VolOffset6.dwCurrentData = gpSharedBlock.VolOffset6.dwData;
                                        gpSharedBlock_1.dwStatus = 1;
                                    }
                                    catch
                                    {
                                        read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "29");
                                    }
                                }


                                //fan control
                                int iFancontrol = 0;
                                // Each fan slot is set to 99 before its token is checked, so 99 in
                                // dwOverclocking means that fan was not requested in this pass.
                                dwOverclocking[27] = 99;
                                if (readline.IndexOf("id27=") != -1)//CPU Fan
                                {
                                    try
                                    {
                                        iFancontrol = (int)gpSharedBlock_1.OCOVSetting[27];
                                        // Fan settings 0, 1 and 2 record 50, 75 and 100, and pass
                                        // the setting mirrored to setFanControl: 0 sends 2, 1
                                        // sends 1, 2 sends 0. The first argument is 59 here and 60
                                        // to 65 for the six fans below, in order.
                                        switch (iFancontrol)
                                        {
                                            case 0:
                                                gpSharedBlock.CPUFanControl.dwData = 0;
                                                dwOverclocking[27] = 50;
                                                sMB.setFanControl(59, (int)gpSharedBlock_1.OCOVSetting[27] + 2, 0);
                                                break;

                                            case 1:
                                                gpSharedBlock.CPUFanControl.dwData = 1;
                                                dwOverclocking[27] = 75;
                                                sMB.setFanControl(59, (int)gpSharedBlock_1.OCOVSetting[27], 0);
                                                break;

                                            case 2:
                                                gpSharedBlock.CPUFanControl.dwData = 2;
                                                dwOverclocking[27] = 100;
                                                sMB.setFanControl(59, (int)gpSharedBlock_1.OCOVSetting[27] - 2, 0);
                                                break;
                                        }
                                        // A setting outside 0 to 2 matches no case. No fan call is
                                        // made and dwData keeps its old value, but SetValue,
                                        // dwCurrentData and status 1 are still set.
                                        SetValue = true;

                                        gpSharedBlock.CPUFanControl.dwCurrentData = gpSharedBlock.CPUFanControl.dwData;
                                        gpSharedBlock_1.dwStatus = 1;
                                    }
                                    catch
                                    {
                                        read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "30");
                                    }
                                }
                                dwOverclocking[28] = 99;
                                // Second fan, selector 60, shared CPUFan2Control; same mapping, so
                                // a request of 2 records 100 and sends 0.
                                if (readline.IndexOf("id28=") != -1)//CPU Fan 2
                                {
                                    try
                                    {
                                        iFancontrol = (int)gpSharedBlock_1.OCOVSetting[28];
                                        switch (iFancontrol)
                                        {
                                            case 0:
                                                gpSharedBlock.CPUFan2Control.dwData = 0;
                                                dwOverclocking[28] = 50;
                                                sMB.setFanControl(60, (int)gpSharedBlock_1.OCOVSetting[28] + 2, 0);
                                                break;

                                            case 1:
                                                gpSharedBlock.CPUFan2Control.dwData = 1;
                                                dwOverclocking[28] = 75;
                                                sMB.setFanControl(60, (int)gpSharedBlock_1.OCOVSetting[28], 0);
                                                break;

                                            case 2:
                                                gpSharedBlock.CPUFan2Control.dwData = 2;
                                                dwOverclocking[28] = 100;
                                                sMB.setFanControl(60, (int)gpSharedBlock_1.OCOVSetting[28] - 2, 0);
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
                                dwOverclocking[29] = 99;
                                // Selector 61, shared SYSFan1Control. A fractional setting such as
                                // 1.7 is truncated to 1 by the int cast before the switch.
                                if (readline.IndexOf("id29=") != -1)//SYS FAN 1
                                {
                                    try
                                    {
                                        iFancontrol = (int)gpSharedBlock_1.OCOVSetting[29];
                                        switch (iFancontrol)
                                        {
                                            case 0:
                                                gpSharedBlock.SYSFan1Control.dwData = 0;
                                                dwOverclocking[29] = 50;
                                                sMB.setFanControl(61, (int)gpSharedBlock_1.OCOVSetting[29] + 2, 0);
                                                break;

                                            case 1:
                                                gpSharedBlock.SYSFan1Control.dwData = 1;
                                                dwOverclocking[29] = 75;
                                                sMB.setFanControl(61, (int)gpSharedBlock_1.OCOVSetting[29], 0);
                                                break;

                                            case 2:
                                                gpSharedBlock.SYSFan1Control.dwData = 2;
                                                dwOverclocking[29] = 100;
                                                sMB.setFanControl(61, (int)gpSharedBlock_1.OCOVSetting[29] - 2, 0);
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
                                dwOverclocking[30] = 99;
                                if (readline.IndexOf("id30=") != -1)//SYS FAN 2
                                {
                                    try
                                    {
                                        iFancontrol = (int)gpSharedBlock_1.OCOVSetting[30];
                                        // The raw setting is stored first, but every case
                                        // overwrites it, so it remains only for a value outside 0
                                        // to 2.
                                        dwOverclocking[30] = iFancontrol;
                                        switch (iFancontrol)
                                        {
                                            case 0:
                                                gpSharedBlock.SYSFan2Control.dwData = 0;
                                                dwOverclocking[30] = 50;
                                                sMB.setFanControl(62, (int)gpSharedBlock_1.OCOVSetting[30] + 2, 0);
                                                break;

                                            case 1:
                                                gpSharedBlock.SYSFan2Control.dwData = 1;
                                                dwOverclocking[30] = 75;
                                                sMB.setFanControl(62, (int)gpSharedBlock_1.OCOVSetting[30], 0);
                                                break;

                                            case 2:
                                                gpSharedBlock.SYSFan2Control.dwData = 2;
                                                dwOverclocking[30] = 100;
                                                sMB.setFanControl(62, (int)gpSharedBlock_1.OCOVSetting[30] - 2, 0);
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

                                dwOverclocking[31] = 99;
                                // Selector 63, shared SYSFan3Control; the slot keeps 99 for a
                                // value outside 0 to 2, because this block does not store the raw
                                // setting first.
                                if (readline.IndexOf("id31=") != -1)//SYS FAN 3
                                {
                                    try
                                    {
                                        iFancontrol = (int)gpSharedBlock_1.OCOVSetting[31];
                                        switch (iFancontrol)
                                        {
                                            case 0:
                                                gpSharedBlock.SYSFan3Control.dwData = 0;
                                                dwOverclocking[31] = 50;
                                                sMB.setFanControl(63, (int)gpSharedBlock_1.OCOVSetting[31] + 2, 0);
                                                break;

                                            case 1:
                                                gpSharedBlock.SYSFan3Control.dwData = 1;
                                                dwOverclocking[31] = 75;
                                                sMB.setFanControl(63, (int)gpSharedBlock_1.OCOVSetting[31], 0);
                                                break;

                                            case 2:
                                                gpSharedBlock.SYSFan3Control.dwData = 2;
                                                dwOverclocking[31] = 100;
                                                sMB.setFanControl(63, (int)gpSharedBlock_1.OCOVSetting[31] - 2, 0);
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

                                dwOverclocking[32] = 99;
                                if (readline.IndexOf("id32=") != -1)//SYS FAN 4
                                {
                                    try
                                    {
                                        iFancontrol = (int)gpSharedBlock_1.OCOVSetting[32];
                                        // As in the SYS FAN 2 block, the raw setting survives in
                                        // the slot only when no case matches.
                                        dwOverclocking[32] = iFancontrol;
                                        switch (iFancontrol)
                                        {
                                            case 0:
                                                gpSharedBlock.SYSFan4Control.dwData = 0;
                                                dwOverclocking[32] = 50;
                                                sMB.setFanControl(64, (int)gpSharedBlock_1.OCOVSetting[32] + 2, 0);
                                                break;

                                            case 1:
                                                gpSharedBlock.SYSFan4Control.dwData = 1;
                                                dwOverclocking[32] = 75;
                                                sMB.setFanControl(64, (int)gpSharedBlock_1.OCOVSetting[32], 0);
                                                break;

                                            case 2:
                                                gpSharedBlock.SYSFan4Control.dwData = 2;
                                                dwOverclocking[32] = 100;
                                                sMB.setFanControl(64, (int)gpSharedBlock_1.OCOVSetting[32] - 2, 0);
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

                                dwOverclocking[33] = 99;
                                if (readline.IndexOf("id33=") != -1)//SYS FAN 5
                                {
                                    try
                                    {
                                        iFancontrol = (int)gpSharedBlock_1.OCOVSetting[33];
                                        // Last fan, selector 65, shared SYSFan5Control. Its error
                                        // code 36 is the last one used before the DRAM items.
                                        dwOverclocking[33] = iFancontrol;
                                        switch (iFancontrol)
                                        {
                                            case 0:
                                                gpSharedBlock.SYSFan5Control.dwData = 0;
                                                dwOverclocking[33] = 50;
                                                sMB.setFanControl(65, (int)gpSharedBlock_1.OCOVSetting[33] + 2, 0);
                                                break;

                                            case 1:
                                                gpSharedBlock.SYSFan5Control.dwData = 1;
                                                dwOverclocking[33] = 75;
                                                sMB.setFanControl(65, (int)gpSharedBlock_1.OCOVSetting[33], 0);
                                                break;

                                            case 2:
                                                gpSharedBlock.SYSFan5Control.dwData = 2;
                                                dwOverclocking[33] = 100;
                                                sMB.setFanControl(65, (int)gpSharedBlock_1.OCOVSetting[33] - 2, 0);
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


                                //DRAM
                                csDDRItem.Clear();
                                // csDDRItem and bDIMM are emptied and filled again by
                                // GetTimingRange(0) before any DRAM item. Each timing item then
                                // reloads csDDRItem with its own range through
                                // Class_MSIDDRService.GetRange.
                                bDIMM.Clear();
                                sMB.GetTimingRange(0, ref csDDRItem, ref bDIMM);




                                // bWrite records whether any timing used a path that needs the
                                // final commit. It stays false when only the channel or the direct
                                // numeric paths run.
                                bool bWrite = false;

                                if (readline.IndexOf("id35=") != -1)//Channel
                                {
                                    try
                                    {
                                        // The channel is handled before the timings because every
                                        // timing item reads Channel.dwCurrentData to choose the
                                        // value it passes. It changes only when the request
                                        // differs from dwCurrentData. The recorded result is the
                                        // SrcAlldata value at the requested index, and SetChannel
                                        // then ShowTiming run with the new index.
                                        if (gpSharedBlock.Channel.dwCurrentData != (uint)gpSharedBlock_1.OCOVSetting[35])
                                        {
                                            dwOverclocking[35] = gpSharedBlock.Channel.SrcAlldata[(int)gpSharedBlock_1.OCOVSetting[35]];

                                            gpSharedBlock.Channel.dwData = (uint)gpSharedBlock_1.OCOVSetting[35];
                                            gpSharedBlock.Channel.dwCurrentData = gpSharedBlock.Channel.dwData;
                                            isyncchannel = (int)gpSharedBlock.Channel.dwData;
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

                                if (readline.IndexOf("id36=") != -1)//Commannd Rate
                                {
                                    try
                                    {
                                        bool bChangeCR = false;
                                        // In compare mode the command rate is rewritten only when
                                        // CommandRate.dwData differs from the request; otherwise
                                        // status 1 is reported.
                                        if (bDefault)
                                            bChangeCR = !(gpSharedBlock.CommandRate.dwData == (uint)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_COMMANDRATE]);
                                        else
                                            bChangeCR = true;

                                        if (bChangeCR)
                                        {
                                            // GetRange(1) replaces csDDRItem with the choices for
                                            // this timing. An empty list skips the item with no
                                            // status change and no result.
                                            Class_MSIDDRService.GetRange(1, ref csDDRItem, ref bDIMM);

                                            if (csDDRItem.Count > 0)
                                            {
                                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake-X"))
                                                {
                                                    // When CPU_Real_Name contains the compared literal,
                                                    // the current channel value maps to a companion
                                                    // argument: 8 gives 6, 9 gives 7, and anything else
                                                    // gives 10. For example, channel value 9 with
                                                    // command-rate index 1 calls SetDRAMTiming(1,
                                                    // CommandRate.SrcAlldata[1], 7).
                                                    int associatedValue = (int)gpSharedBlock.Channel.SrcAlldata[gpSharedBlock.Channel.dwCurrentData] == 8 ? 6 : (int)gpSharedBlock.Channel.SrcAlldata[gpSharedBlock.Channel.dwCurrentData] == 9 ? 7 : 10;
                                                    SetDRAMTiming(1, (int)gpSharedBlock.CommandRate.SrcAlldata[(int)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_COMMANDRATE]], associatedValue);
                                                    bWrite = true;
                                                    gpSharedBlock_1.dwStatus = 3;
                                                }
                                                else if ((int)gpSharedBlock.Channel.SrcAlldata[0] < 6)
                                                {
                                                    // When the first channel value is below 6, the
                                                    // choice is sent as text: index 0 sends "Auto", and
                                                    // any other index sends the csDDRItem string at that
                                                    // position. Only this path updates the CommandRate
                                                    // fields.
                                                    SetDRAMTiming(1, gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_COMMANDRATE] == 0 ? "Auto" : csDDRItem[(int)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_COMMANDRATE]]);
                                                    gpSharedBlock.CommandRate.dwData = (uint)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_COMMANDRATE];
                                                    gpSharedBlock.CommandRate.dwCurrentData = gpSharedBlock.CommandRate.dwData;

                                                    bWrite = true;
                                                    gpSharedBlock_1.dwStatus = 3;
                                                }
                                                else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell") || MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake"))
                                                {
                                                    // The name-check path sends the numeric SrcAlldata
                                                    // value together with the current channel value.
                                                    // When none of the three branches match, nothing is
                                                    // written, but SetValue and the result slot are
                                                    // still updated.
                                                    SetDRAMTiming(1, (int)gpSharedBlock.CommandRate.SrcAlldata[(int)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_COMMANDRATE]], (int)gpSharedBlock.Channel.SrcAlldata[gpSharedBlock.Channel.dwCurrentData]);
                                                    bWrite = true;
                                                    gpSharedBlock_1.dwStatus = 3;
                                                }
                                                SetValue = true;
                                                // The result slot records the requested index, not
                                                // the timing value. This holds for all the timing
                                                // items.
                                                dwOverclocking[(int)OCOV_item.ITEM_COMMANDRATE] = gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_COMMANDRATE];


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

                                if (readline.IndexOf("id37=") != -1)//TCL
                                {
                                    try
                                    {
                                        bool bChangeTCL = false;
                                        // Timing items 37 to 40 share one branch layout, with
                                        // timing ids 2, 3, 6 and 7. They differ from the command
                                        // rate in two ways: a board-string check inside the text
                                        // path, and a final else that makes every board reach a
                                        // write.
                                        if (bDefault)
                                            bChangeTCL = !(gpSharedBlock.TCL.dwData == (uint)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TCL]);
                                        else
                                            bChangeTCL = true;

                                        if (bChangeTCL)
                                        {
                                            Class_MSIDDRService.GetRange(2, ref csDDRItem, ref bDIMM);

                                            if (csDDRItem.Count > 0)
                                            {
                                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake-X"))
                                                {
                                                    // Same channel-to-companion mapping as the command
                                                    // rate. For example, channel value 8 with TCL index
                                                    // 2 calls SetDRAMTiming(2, TCL.SrcAlldata[2], 6).
                                                    int associatedValue = (int)gpSharedBlock.Channel.SrcAlldata[gpSharedBlock.Channel.dwCurrentData] == 8 ? 6 : (int)gpSharedBlock.Channel.SrcAlldata[gpSharedBlock.Channel.dwCurrentData] == 9 ? 7 : 10;
                                                    SetDRAMTiming(2, (int)gpSharedBlock.TCL.SrcAlldata[(int)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TCL]], associatedValue);
                                                    bWrite = true;
                                                    gpSharedBlock_1.dwStatus = 3;
                                                }
                                                else if ((int)gpSharedBlock.Channel.SrcAlldata[0] < 6)
                                                {
                                                    // When SystemInfor(101, 0) matches, the csDDRItem
                                                    // string is parsed to a number and sent with the
                                                    // channel value. That path reports status 1 and
                                                    // leaves bWrite alone, so it needs no commit. Other
                                                    // boards send text and wait for the commit.
                                                    if (sMB.SystemInfor(101, 0) == "X99")
                                                    {
                                                        SetDRAMTiming(2, (int)StringToDouble(csDDRItem[(int)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TCL]]),
                                                            (int)gpSharedBlock.Channel.SrcAlldata[gpSharedBlock.Channel.dwCurrentData]);
                                                        gpSharedBlock.TCL.dwData = (uint)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TCL];
                                                        gpSharedBlock.TCL.dwCurrentData = gpSharedBlock.TCL.dwData;
                                                        gpSharedBlock_1.dwStatus = 1;
                                                    }
                                                    else
                                                    {
                                                        SetDRAMTiming(2, gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TCL] == 0 ? "Auto" : csDDRItem[(int)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TCL]]);
                                                        gpSharedBlock.TCL.dwData = (uint)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TCL];
                                                        gpSharedBlock.TCL.dwCurrentData = gpSharedBlock.TCL.dwData;

                                                        bWrite = true;
                                                        gpSharedBlock_1.dwStatus = 3;
                                                    }
                                                }

                                                else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell") || MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"))
                                                {
                                                    // This name check also accepts a matching sNBVender.
                                                    // It sends the numeric SrcAlldata value, sets status
                                                    // 3 and does not update the TCL fields.
                                                    SetDRAMTiming(2, (int)gpSharedBlock.TCL.SrcAlldata[(int)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TCL]],
                                                        (int)gpSharedBlock.Channel.SrcAlldata[gpSharedBlock.Channel.dwCurrentData]);
                                                    bWrite = true;
                                                    gpSharedBlock_1.dwStatus = 3;
                                                }
                                                else
                                                {
                                                    // Fallback for all remaining boards: the parsed
                                                    // csDDRItem value is sent with the channel value,
                                                    // and the fields update at once with status 1. A
                                                    // non-numeric entry such as "Auto" is left to
                                                    // StringToDouble to interpret.
                                                    SetDRAMTiming(2, (int)StringToDouble(csDDRItem[(int)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TCL]]),
                                                        (int)gpSharedBlock.Channel.SrcAlldata[gpSharedBlock.Channel.dwCurrentData]);
                                                    gpSharedBlock.TCL.dwData = (uint)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TCL];
                                                    gpSharedBlock.TCL.dwCurrentData = gpSharedBlock.TCL.dwData;
                                                    gpSharedBlock_1.dwStatus = 1;
                                                }

                                                SetValue = true;
                                                dwOverclocking[(int)OCOV_item.ITEM_TCL] = gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TCL];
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

                                if (readline.IndexOf("id38=") != -1)//TRCD
                                {
                                    try
                                    {
                                        // TRCD uses timing id 3 and the TRCD fields, with the same
                                        // compare mode and branch layout as TCL.
                                        bool bChangeTRCD = false;
                                        if (bDefault)
                                            bChangeTRCD = !(gpSharedBlock.TRCD.dwData == (uint)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TRCD]);
                                        else
                                            bChangeTRCD = true;

                                        if (bChangeTRCD)
                                        {
                                            Class_MSIDDRService.GetRange(3, ref csDDRItem, ref bDIMM);

                                            if (csDDRItem.Count > 0)
                                            {
                                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake-X"))
                                                {
                                                    int associatedValue = (int)gpSharedBlock.Channel.SrcAlldata[gpSharedBlock.Channel.dwCurrentData] == 8 ? 6 : (int)gpSharedBlock.Channel.SrcAlldata[gpSharedBlock.Channel.dwCurrentData] == 9 ? 7 : 10;
                                                    SetDRAMTiming(3, (int)gpSharedBlock.TRCD.SrcAlldata[(int)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TRCD]], associatedValue);
                                                    bWrite = true;
                                                    gpSharedBlock_1.dwStatus = 3;
                                                }
                                                else if ((int)gpSharedBlock.Channel.SrcAlldata[0] < 6)
                                                {
                                                    if (sMB.SystemInfor(101, 0) == "X99")
                                                    {
                                                        // Parsed-number path for the SystemInfor(101, 0)
                                                        // match; it updates TRCD immediately and skips the
                                                        // commit.
                                                        SetDRAMTiming(3, (int)StringToDouble(csDDRItem[(int)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TRCD]]),
                                                            (int)gpSharedBlock.Channel.SrcAlldata[gpSharedBlock.Channel.dwCurrentData]);
                                                        gpSharedBlock.TRCD.dwData = (uint)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TRCD];
                                                        gpSharedBlock.TRCD.dwCurrentData = gpSharedBlock.TRCD.dwData;
                                                        gpSharedBlock_1.dwStatus = 1;
                                                    }
                                                    else
                                                    {
                                                        // Text path: index 0 sends "Auto", and any other
                                                        // index sends the csDDRItem string; it is committed
                                                        // later by the SetDRAMTiming(0, "NULL") call.
                                                        SetDRAMTiming(3, gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TRCD] == 0 ? "Auto" : csDDRItem[(int)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TRCD]]);

                                                        gpSharedBlock.TRCD.dwData = (uint)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TRCD];
                                                        gpSharedBlock.TRCD.dwCurrentData = gpSharedBlock.TRCD.dwData;

                                                        bWrite = true;
                                                        gpSharedBlock_1.dwStatus = 3;
                                                    }
                                                }
                                                else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell") || MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"))
                                                {
                                                    SetDRAMTiming(3, (int)gpSharedBlock.TRCD.SrcAlldata[(int)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TRCD]],
                                                        (int)gpSharedBlock.Channel.SrcAlldata[gpSharedBlock.Channel.dwCurrentData]);
                                                    bWrite = true;
                                                    gpSharedBlock_1.dwStatus = 3;
                                                }
                                                else
                                                {
                                                    SetDRAMTiming(3, (int)StringToDouble(csDDRItem[(int)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TRCD]]),
                                                        (int)gpSharedBlock.Channel.SrcAlldata[gpSharedBlock.Channel.dwCurrentData]);
                                                    gpSharedBlock.TRCD.dwData = (uint)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TRCD];
                                                    gpSharedBlock.TRCD.dwCurrentData = gpSharedBlock.TRCD.dwData;
                                                    gpSharedBlock_1.dwStatus = 1;
                                                }
                                                SetValue = true;
                                                dwOverclocking[(int)OCOV_item.ITEM_TRCD] = gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TRCD];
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

                                if (readline.IndexOf("id39=") != -1)//TRP
                                {
                                    try
                                    {
                                        // TRP uses timing id 6 and the TRP fields. It follows the
                                        // same layout as TCL, and a change on any branch sets
                                        // SetValue and records the requested index.
                                        bool bChangeTRP = false;
                                        if (bDefault)
                                            bChangeTRP = !(gpSharedBlock.TRP.dwData == (uint)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TRP]);
                                        else
                                            bChangeTRP = true;
                                        if (bChangeTRP)
                                        {
                                            Class_MSIDDRService.GetRange(6, ref csDDRItem, ref bDIMM);

                                            if (csDDRItem.Count > 0)
                                            {
                                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake-X"))
                                                {
                                                    int associatedValue = (int)gpSharedBlock.Channel.SrcAlldata[gpSharedBlock.Channel.dwCurrentData] == 8 ? 6 : (int)gpSharedBlock.Channel.SrcAlldata[gpSharedBlock.Channel.dwCurrentData] == 9 ? 7 : 10;
                                                    SetDRAMTiming(6, (int)gpSharedBlock.TRP.SrcAlldata[(int)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TRP]], associatedValue);
                                                    bWrite = true;
                                                    gpSharedBlock_1.dwStatus = 3;
                                                }
                                                else if ((int)gpSharedBlock.Channel.SrcAlldata[0] < 6)
                                                {
                                                    if (sMB.SystemInfor(101, 0) == "X99")
                                                    {
                                                        // Parsed-number path for the SystemInfor(101, 0)
                                                        // match, with status 1 and no commit.
                                                        SetDRAMTiming(6, (int)StringToDouble(csDDRItem[(int)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TRP]]),
                                                            (int)gpSharedBlock.Channel.SrcAlldata[gpSharedBlock.Channel.dwCurrentData]);
                                                        gpSharedBlock.TRP.dwData = (uint)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TRP];
                                                        gpSharedBlock.TRP.dwCurrentData = gpSharedBlock.TRP.dwData;
                                                        gpSharedBlock_1.dwStatus = 1;
                                                    }
                                                    else
                                                    {
                                                        SetDRAMTiming(6, gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TRP] == 0 ? "Auto" : csDDRItem[(int)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TRP]]);

                                                        gpSharedBlock.TRP.dwData = (uint)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TRP];
                                                        gpSharedBlock.TRP.dwCurrentData = gpSharedBlock.TRP.dwData;

                                                        bWrite = true;
                                                        gpSharedBlock_1.dwStatus = 3;
                                                    }
                                                }
                                                else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell") || MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"))
                                                {
                                                    SetDRAMTiming(6, (int)gpSharedBlock.TRP.SrcAlldata[(int)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TRP]],
                                                        (int)gpSharedBlock.Channel.SrcAlldata[gpSharedBlock.Channel.dwCurrentData]);
                                                    bWrite = true;
                                                    gpSharedBlock_1.dwStatus = 3;
                                                }
                                                else
                                                {
                                                    SetDRAMTiming(6, (int)StringToDouble(csDDRItem[(int)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TRP]]),
                                                        (int)gpSharedBlock.Channel.SrcAlldata[gpSharedBlock.Channel.dwCurrentData]);
                                                    gpSharedBlock.TRP.dwData = (uint)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TRP];
                                                    gpSharedBlock.TRP.dwCurrentData = gpSharedBlock.TRP.dwData;
                                                    gpSharedBlock_1.dwStatus = 1;
                                                }
                                                SetValue = true;
                                                dwOverclocking[(int)OCOV_item.ITEM_TRP] = gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TRP];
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

                                if (readline.IndexOf("id40=") != -1)//TRAS
                                {
                                    try
                                    {
                                        // TRAS uses timing id 7 and the TRAS fields, with the same
                                        // compare mode and branches as TCL.
                                        bool bChangeTRAS = false;
                                        if (bDefault)
                                            bChangeTRAS = !(gpSharedBlock.TRAS.dwData == (uint)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TRAS]);
                                        else
                                            bChangeTRAS = true;

                                        if (bChangeTRAS)
                                        {
                                            Class_MSIDDRService.GetRange(7, ref csDDRItem, ref bDIMM);

                                            if (csDDRItem.Count > 0)
                                            {
                                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake-X"))
                                                {
                                                    int associatedValue = (int)gpSharedBlock.Channel.SrcAlldata[gpSharedBlock.Channel.dwCurrentData] == 8 ? 6 : (int)gpSharedBlock.Channel.SrcAlldata[gpSharedBlock.Channel.dwCurrentData] == 9 ? 7 : 10;
                                                    SetDRAMTiming(7, (int)gpSharedBlock.TRAS.SrcAlldata[(int)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TRAS]], associatedValue);
                                                    bWrite = true;
                                                    gpSharedBlock_1.dwStatus = 3;
                                                }
                                                else if ((int)gpSharedBlock.Channel.SrcAlldata[0] < 6)
                                                {
                                                    if (sMB.SystemInfor(101, 0) == "X99")
                                                    {
                                                        SetDRAMTiming(7, (int)StringToDouble(csDDRItem[(int)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TRAS]]),
                                                            (int)gpSharedBlock.Channel.SrcAlldata[gpSharedBlock.Channel.dwCurrentData]);
                                                        gpSharedBlock.TRAS.dwData = (uint)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TRAS];
                                                        gpSharedBlock.TRAS.dwCurrentData = gpSharedBlock.TRAS.dwData;
                                                        gpSharedBlock_1.dwStatus = 1;
                                                    }
                                                    else
                                                    {
                                                        SetDRAMTiming(7, gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TRAS] == 0 ? "Auto" : csDDRItem[(int)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TRAS]]);

                                                        gpSharedBlock.TRAS.dwData = (uint)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TRAS];
                                                        gpSharedBlock.TRAS.dwCurrentData = gpSharedBlock.TRAS.dwData;

                                                        bWrite = true;
                                                        gpSharedBlock_1.dwStatus = 3;
                                                    }
                                                }
                                                else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell") || MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"))
                                                {
                                                    // Name-check or vendor path: numeric SrcAlldata
                                                    // value with the channel value, status 3, committed
                                                    // at the end.
                                                    SetDRAMTiming(7, (int)gpSharedBlock.TRAS.SrcAlldata[(int)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TRAS]],
                                                        (int)gpSharedBlock.Channel.SrcAlldata[gpSharedBlock.Channel.dwCurrentData]);
                                                    bWrite = true;
                                                    gpSharedBlock_1.dwStatus = 3;
                                                }
                                                else
                                                {
                                                    SetDRAMTiming(7, (int)StringToDouble(csDDRItem[(int)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TRAS]]),
                                                        (int)gpSharedBlock.Channel.SrcAlldata[gpSharedBlock.Channel.dwCurrentData]);
                                                    gpSharedBlock.TRAS.dwData = (uint)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TRAS];
                                                    gpSharedBlock.TRAS.dwCurrentData = gpSharedBlock.TRAS.dwData;
                                                    gpSharedBlock_1.dwStatus = 1;
                                                }
                                                SetValue = true;
                                                dwOverclocking[(int)OCOV_item.ITEM_TRAS] = gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TRAS];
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

                                if (readline.IndexOf("id41=") != -1)//TWCL
                                {
                                    try
                                    {
                                        bool bChangeTWCL = false;
                                        // The test is written the other way round from the other
                                        // timing items but gives the same result: it always writes
                                        // without the "id0601=" token and writes only on a
                                        // difference with it.
                                        if (!bDefault)
                                            bChangeTWCL = true;
                                        else
                                            bChangeTWCL = !(gpSharedBlock.TWCL.dwData == (uint)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TWCL]);

                                        if (bChangeTWCL)
                                        {
                                            // TWCL loads range 16 and has no board-string or
                                            // fallback branch, so a board that passes neither
                                            // check below writes nothing while still recording the
                                            // request.
                                            Class_MSIDDRService.GetRange(16, ref csDDRItem, ref bDIMM);

                                            if (csDDRItem.Count > 0)
                                            {
                                                // These are two separate checks, not an else chain.
                                                // A board whose first channel value is below 6 and
                                                // whose CPU_Name also matches gets the text write
                                                // and then the numeric write, in that order.
                                                if ((int)gpSharedBlock.Channel.SrcAlldata[0] < 6)
                                                {
                                                    SetDRAMTiming(16, gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TWCL] == 0 ? "Auto" : csDDRItem[(int)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TWCL]]);

                                                    gpSharedBlock.TWCL.dwData = (uint)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TWCL];
                                                    gpSharedBlock.TWCL.dwCurrentData = gpSharedBlock.TWCL.dwData;

                                                    bWrite = true;
                                                    gpSharedBlock_1.dwStatus = 3;
                                                }
                                                if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell"))
                                                {
                                                    SetDRAMTiming(16, (int)gpSharedBlock.TWCL.SrcAlldata[(int)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TWCL]],
                                                        (int)gpSharedBlock.Channel.SrcAlldata[gpSharedBlock.Channel.dwCurrentData]);
                                                    gpSharedBlock.TWCL.dwData = (uint)gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TWCL];
                                                    gpSharedBlock.TWCL.dwCurrentData = gpSharedBlock.TWCL.dwData;
                                                    bWrite = true;
                                                    gpSharedBlock_1.dwStatus = 3;
                                                }
                                                SetValue = true;
                                                dwOverclocking[(int)OCOV_item.ITEM_TWCL] = gpSharedBlock_1.OCOVSetting[(int)OCOV_item.ITEM_TWCL];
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


                                // The timing commit runs once, after all timing items.
                                // SetDRAMTiming(0, "NULL") is called only if some path set bWrite,
                                // so several timings requested together go out in one step.
                                if (bWrite)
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
                                    // The updated gpSharedBlock is copied back to the main mapping
                                    // only when the item line was non-empty. The third argument
                                    // tells StructureToPtr to release the old contents of the
                                    // unmanaged block before copying.
                                    Marshal.StructureToPtr(gpSharedBlock, m_pMapAddr, true);
                                }
                                catch (ArgumentException ex)
                                {
                                    read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", ex.Message);
                                }

                                // A 300 ms pause after publishing the main block and before the
                                // request block is written back.
                                Thread.CurrentThread.Join(300);
                            }

                            try
                            {
                                // Writing gpSharedBlock_1 back publishes bOCOVSet as false
                                // together with the final dwStatus. This happens after every
                                // request, including ones with an empty item line.
                                Marshal.StructureToPtr(gpSharedBlock_1, m_pMapAddr_1, true);
                            }
                            catch (ArgumentException ex)
                            {
                                read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", ex.Message);
                            }
                            

                            // Clearing the flag lets the next pass poll the request block again.
                            bOCOVNowSetting = false;
                        }
                    }
                    
                    // From here on the code runs on every pass, with or without a request: a 300
                    // ms pause, any queued BIOS write, the restart prompt and the monitor restart.
                    Thread.CurrentThread.Join(300);
                    string bremessage = "";
                    // bSetSCEWIN is set by the CPU ratio and GT ratio BIOS paths. WriteBIOS runs
                    // once here for all SetBIOS calls queued in this pass, and then the flag is
                    // cleared.
                    if (bSetSCEWIN)
                    {
                        sMB.WriteBIOS();
                        bSetSCEWIN = false;
                    }
                    // iAMDRebootCount is a sum of bits: 1 CPU voltage, 2 CPU-NB voltage, 4
                    // GameBoost item, 16 CPU ratio. Each case names the items in its sum; for
                    // example, items 5 and 6 both changed give 3, and the message names both
                    // voltages. Cases 9 to 15 and sums without a case leave the message empty.
                    switch (iAMDRebootCount)                                         
                    {
                        case 1:
                            bremessage = "You need to restart your computer before the CPU Voltage settings get complete.\nRestart now?";
                            break;
                        case 2:
                            bremessage = "You need to restart your computer before the CPU-NB Voltage settings get complete.\nRestart now?";
                            break;
                        case 4:
                            bremessage = string.Format("You need to restart your computer before the {0} settings get complete. Restart now?",
                                MOTHERBOARD_VARIABLE.GameBoost_Name);
                            break;
                        case 3:
                            bremessage = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}.\nClick OK to reboot your computer.\n\nRestart now?",
                                "CPU voltage","CPU-NB Voltage");
                            break;
                        case 5:
                            bremessage = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}.\nClick OK to reboot your computer.\n\nRestart now?",
                               "CPU voltage",MOTHERBOARD_VARIABLE.GameBoost_Name);
                            break;
                        case 6:
                            bremessage = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}.\nClick OK to reboot your computer.\n\nRestart now?",
                                "CPU-NB Voltage",MOTHERBOARD_VARIABLE.GameBoost_Name);
                            break; 
                        case 7:
                        bremessage = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}.\nClick OK to reboot your computer.\n\nRestart now?",
                            "CPU voltage", "CPU-NB Voltage", MOTHERBOARD_VARIABLE.GameBoost_Name);
                            break; 
                        case 8:
                            bremessage = "You need to restart your system before the setting DRAM Timming. Restart now?";
                            break;
                        case 16:
                            bremessage = "You need to restart your system before the setting CPU ratio. Restart now?";
                            break;
                        case 20:
                            bremessage = string.Format("You need to restart your system before the {0}, {1} settings get complete. Restart now?",
                                MOTHERBOARD_VARIABLE.GameBoost_Name,"CPU ratio");
                            break;
                        case 17:
                            bremessage = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}.\nClick OK to reboot your computer.\n\nRestart now?",
                                "CPU voltage", "CPU ratio");
                            break;
                        case 18:
                            bremessage = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}.\nClick OK to reboot your computer.\n\nRestart now?",
                                "CPU-NB Voltage", "CPU ratio");
                            break;
                        case 19:
                            bremessage = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}.\nClick OK to reboot your computer.\n\nRestart now?",
                                "CPU voltage", "CPU-NB Voltage", "CPU ratio");
                            break;
                        case 9:
                            break;
                        case 10:
                            break;
                        case 11:
                            break;
                        case 12:
                            break;
                        case 13:
                            break;
                        case 14:
                            break;
                        case 15:
                            break;
                    }

                    // Cleared right after use, so a pass prompts only for changes made during that
                    // pass.
                    iAMDRebootCount = 0;

                    // iRebootCount has its own bits: 1 CPU Ratio, 2 Base Clock, 4 GameBoost item,
                    // 8 DRAM Timing, 16 GT Ratio. Cases cover every sum from 1 to 31. A non-zero
                    // sum replaces any message chosen above; zero keeps it. For example, Base
                    // Clock plus GT Ratio gives 18, which names both.
                    switch (iRebootCount)
                    {
                        case 1:
                            bremessage = "You need to restart your computer before the settings get complete.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?";
                            break;
                        case 2:
                            bremessage = "You need to restart your computer before the Base Clock settings get complete.\nRestart now?";
                            break;
                        case 4:
                            bremessage = string.Format("You need to restart your computer before the {0} settings get complete. Restart now?",
                                MOTHERBOARD_VARIABLE.GameBoost_Name);                           
                            break;
                        case 8:
                            bremessage = "You need to restart your computer before the DRAM Timing settings get complete.\n\nRestart now?";
                            break;
                        case 3:
                            bremessage = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?",
                                "CPU Ratio", "Base Clock"); 
                            break;
                        case 5:
                            bremessage = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?",
                                "CPU Ratio", MOTHERBOARD_VARIABLE.GameBoost_Name);
                            break;
                        case 9:
                            bremessage = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?",
                                "CPU Ratio", "DRAM Timing");
                            break;
                        case 6:
                            bremessage = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}.\nClick OK to reboot your computer.\n\nRestart now?",
                                "Base Clock", MOTHERBOARD_VARIABLE.GameBoost_Name);
                            break;
                        case 10:
                            bremessage = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}.\nClick OK to reboot your computer.\n\nRestart now?",
                                "Base Clock", "DRAM Timing");
                            break;
                        case 12:
                            bremessage = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}.\nClick OK to reboot your computer.\n\nRestart now?",
                                 MOTHERBOARD_VARIABLE.GameBoost_Name, "DRAM Timing");
                            break;
                        case 7:
                            bremessage = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?",
                                "CPU Ratio", "Base Clock", MOTHERBOARD_VARIABLE.GameBoost_Name);
                            break;
                        case 11:
                            bremessage = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?",
                                "CPU Ratio", "Base Clock", "DRAM Timing");
                            break;
                        case 13:
                            bremessage = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?",
                                "CPU Ratio", MOTHERBOARD_VARIABLE.GameBoost_Name, "DRAM Timing");
                            break;
                        case 14:
                            bremessage = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}.\nClick OK to reboot your computer.\n\nRestart now?",
                                "Base Clock", MOTHERBOARD_VARIABLE.GameBoost_Name, "DRAM Timing");
                            break;
                        case 15:
                            bremessage =  string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}, {3}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?",
                                "CPU Ratio", "Base Clock", MOTHERBOARD_VARIABLE.GameBoost_Name, "DRAM Timing");
                            break;
                        case 16:
                            bremessage = "You need to restart your computer before the GT Ratio settings get complete.\n\nRestart now?";
                            break;
                        case 17:
                            bremessage = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?",
                                "CPU Ratio", "GT Ratio");
                            break;
                        case 18:
                            bremessage = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?",
                                "Base Clock", "GT Ratio");
                            break;

                        case 20:
                            bremessage = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?",
                                MOTHERBOARD_VARIABLE.GameBoost_Name,  "GT Ratio");
                            break;
                        case 24:
                            bremessage = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?",
                                "DRAM Timing","GT Ratio");
                            break;

                        case 19:
                            bremessage = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?",
                                "CPU Ratio", "Base Clock","GT Ratio");
                            break;
                        case 21:
                            bremessage = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?",
                                "CPU Ratio", MOTHERBOARD_VARIABLE.GameBoost_Name, "GT Ratio");
                            break;
                        case 25:
                            bremessage = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?",
                                "CPU Ratio", "DRAM Timing","GT Ratio");
                            break;

                        case 22:
                            bremessage = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}.\nClick OK to reboot your computer.\n\nRestart now?",
                                "Base Clock", MOTHERBOARD_VARIABLE.GameBoost_Name, "GT Ratio");
                            break;
                        case 26:
                            bremessage = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}.\nClick OK to reboot your computer.\n\nRestart now?",
                                "Base Clock", "DRAM Timing", "GT Ratio");
                            break;
                        case 28:
                            bremessage = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}.\nClick OK to reboot your computer.\n\nRestart now?",
                                MOTHERBOARD_VARIABLE.GameBoost_Name, "DRAM Timing", "GT Ratio");
                            break;
                        case 23:
                            bremessage = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}, {3}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?",
                                 "CPU Ratio", "Base Clock", MOTHERBOARD_VARIABLE.GameBoost_Name, "GT Ratio");
                            break;
                        case 27:
                            bremessage = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}, {3}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?",
                                "CPU Ratio", "Base Clock", "DRAM Timing", "GT Ratio");
                            break;
                        case 29:
                            bremessage = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}, {3}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?",
                                "CPU Ratio", MOTHERBOARD_VARIABLE.GameBoost_Name, "DRAM Timing", "GT Ratio");
                            break;
                        case 30:
                            bremessage = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}, {3}.\nClick OK to reboot your computer.\n\nRestart now?",
                                "Base Clock", MOTHERBOARD_VARIABLE.GameBoost_Name, "DRAM Timing", "GT Ratio");
                            break;
                        case 31:
                            bremessage = string.Format("You need to restart your computer before the settings get complete.\nThe changed settings are {0}, {1}, {2}, {3},{4}.\nClick OK to reboot your computer.\nClick Cancel,the CPU Ratio is still adjustable within the turbo frequency limit.\n\nRestart now?",
                                "CPU Ratio", "Base Clock", MOTHERBOARD_VARIABLE.GameBoost_Name, "DRAM Timing", "GT Ratio");
                            break;
                    }

                    // Cleared after use, like the other counter, so changes made in one pass are
                    // never counted again in the next.
                    iRebootCount = 0;
                    if (Disable_OCOV)
                    {
                        MessageBox.Show("OC Genie supports 65W K-series APU only!", "PELRAVEL Command Center");
                        Disable_OCOV = false;
                    }
                    // A non-empty message asks the user. OK calls DoExitWin with EWX_REBOOT;
                    // Cancel keeps what was already applied and the loop goes on. The modal box
                    // blocks this worker, and therefore all polling, until it is answered.
                    if (bremessage != "")
                    {
                        try
                        {
                            if (MessageBox.Show(bremessage, "PELRAVEL Command Center", MessageBoxButton.OKCancel) == MessageBoxResult.OK)//Reboot
                            {
                                DoExitWin(EWX_REBOOT);
                            }
                        }
                        catch
                        {
                            // A failure while showing the box or starting the reboot is logged as
                            // code 46, and the pass continues to its final wait.
                            read_INI.IniWriteValue("MSICCRS", "OCOV_ERROR", "46");
                        }
                    }

                    // A further 500 ms pause, so an idle pass spends about 800 ms waiting in
                    // total.
                    Thread.CurrentThread.Join(500);
                    
                    // When bsidewindow is set, the mappings are closed through CloseSharedMemory
                    // and the worker ends after this pass without recreating the monitor.
                    if (MOTHERBOARD_VARIABLE.bsidewindow)
                    {
                        CloseSharedMemory();
                        return;
                    }
                
                    // The monitor worker is recreated only when it was discarded during an apply
                    // and no stop has been requested. After a stop it stays null, and the next
                    // pass returns at the top of the loop.
                    if (!this.bStopSHMemory)
                    {
                        if (bw_HWMonitor == null)
                        {
                            // The new worker reports progress, accepts cancellation and runs
                            // bw_HWMonitor_DoWork. No completion handler is attached here, and
                            // RunWorkerAsync starts it at once.
                            bw_HWMonitor = new BackgroundWorker();

                            bw_HWMonitor.WorkerReportsProgress = true;
                            bw_HWMonitor.WorkerSupportsCancellation = true;
                            bw_HWMonitor.DoWork += new DoWorkEventHandler(bw_HWMonitor_DoWork);

                            bw_HWMonitor.RunWorkerAsync();
                        }
                    }
                }
            }
        }
    }
        
}
