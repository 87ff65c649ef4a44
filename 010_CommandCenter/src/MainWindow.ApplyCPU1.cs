/*
 * Applies the CPU page's pending values to the board in one pass: base clock first, then the CPU
 * ratio, then the manual fan speed for the fan picked by SelectCPUFan. On some platforms, a base
 * clock or ratio change first settles a status kept in the "HPET" section of a config file. That
 * status comes from the file itself or from an HPET.txt file that a Windows service is asked to
 * produce, and the result sets the bHPET field. CurrentSetting is the shared state: slots 0 to 17
 * hold per-core ratios and slot 18 holds the last applied base clock. The mb object carries the
 * hardware reads and writes, and the cpuFreq panel shows the resulting ratios.
 */
using CommandCenter.Class;
using CommandCenter.Common;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SQLite;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Security.Cryptography;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Windows.Threading;
namespace CommandCenter
{
    /// <summary>
    ///////The main wondes window
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Runs on the calling thread and blocks it with Join pauses: up to about ten seconds per
        /// HPET.txt poll and 750 ms per ratio readback. The order matters: the base clock step runs
        /// first, and its existPlatform result stops the ratio step from probing the HPET status a
        /// second time in the same call. Fields read or written here include bHPET, bresetPC,
        /// CurrentSetting, bCPURatioDefault, FanSpeedValue and FanSpeedValue2. Values the user did
        /// not change are left alone, because each step is gated by its own slider or press flag.
        /// </summary>
        private void Apply_ForCPU1()
        {
            // True once the HPET status counts as "Already", either from the stored INI value or
            // from a line of HPET.txt. If it is still false when a probe ends, bHPET is set true.
            bool vTokenPIN = false;
            // Set only after the base clock step has run the HPET probe. The ratio fallback checks
            // it so the service is not asked twice in one call.
            bool existPlatform = false;

            // Cleared on every call, so a true left from an earlier call does not survive. It
            // turns true again only when a probe below finds no "Already".
            bHPET = false;
            // Config file under strWindir whose "HPET" section stores the probe result between
            // calls. It is read once here and written by the probes below.
            Class_INI pelraVelCpu = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            // Read once, before any probe writes to the section. Both probe blocks branch on this
            // snapshot in three cases: empty, exactly "Already", or any other text.
            var apply_cpurestore = pelraVelCpu.IniReadValue("HPET", "Status");
            int tmpCPURatio;
            // A non-empty SystemInfor(5) result gates base clock support. An empty string skips
            // the whole base clock step, including its HPET probe.
            if (mb.SystemInfor(5) != "")
            {
                int result = 0;
                // GetValue returns the slider's text and fills result with its integer form. The
                // text is what setCPUClock receives; the integer is what gets compared with slot
                // 18 and stored there.
                var featurebaseclk = scrollnumber_Baseclk.GetValue(ref result);
                // The clock is applied when the slider's integer differs from slot 18, or when
                // getbMove reports a drag even though it ended on the same value. Example: slot 18
                // holds 100 and the slider reads 100 after being moved and returned, so the clock
                // is still written.
                if ((int)CurrentSetting[18] != result || scrollnumber_Baseclk.getbMove())
                {
                    // Only CPUs whose CPU_Name contains this platform string run the HPET probe
                    // before the clock write. Every other CPU goes straight to setCPUClock.
                    if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("AM4"))
                    {
                        // Scratch variables shared by the branches below: tmpMsg holds each line
                        // read from HPET.txt and cnt counts polling attempts.
                        string tmpMsg = "";
                        int cnt = 0;
                        // An empty status means no earlier result was stored, so the service path
                        // runs at once. "Already" is accepted as is. Any other text first tries an
                        // HPET.txt that may already exist.
                        if (!string.IsNullOrWhiteSpace(apply_cpurestore))
                        {
                            if (!apply_cpurestore.Equals("Already"))
                            {
                                // File.Exists plus IsFileLocked keep a file that is absent or
                                // still held open from being read. In this branch one read is
                                // tried; the service is asked only when that check fails.
                                if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\HPET.txt") && !Class_LogMessage.IsFileLocked(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\HPET.txt"))
                                {
                                    // Opened with Encoding.Default, the system ANSI code page on
                                    // .NET Framework. The using block closes the reader even if a
                                    // line read throws.
                                    using (StreamReader sr = new StreamReader(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\HPET.txt", System.Text.Encoding.Default))
                                    {
                                        // Every line containing "Already" sets vTokenPIN and
                                        // stores "Already" in the INI. Lines without it change
                                        // nothing here, so a stored non-empty status such as
                                        // "Reboot" stays as it was.
                                        while ((tmpMsg = sr.ReadLine()) != null)
                                        {
                                            if (tmpMsg.Contains("Already"))
                                            {
                                                vTokenPIN = true;
                                                pelraVelCpu.IniWriteValue("HPET", "Status", "Already");
                                            }
                                        }
                                        sr.Close();
                                    }
                                    // Join on the current thread with a timeout returns only after
                                    // the timeout, so this is a 100 ms pause after the read.
                                    Thread.CurrentThread.Join(100);
                                }
                                else
                                {
                                    // Client for the named service. WM_GET_BIOS is sent only when
                                    // the service reports Running; a stopped service skips the
                                    // request and the code goes straight into the polling loop.
                                    ServiceClient PELRAVELServiceClient_2 = new ServiceClient("MSICTL_CC");
                                    if (PELRAVELServiceClient_2.status == ServiceControllerStatus.Running)
                                    {
                                        // Ask the service to do something
                                        PELRAVELServiceClient_2.Execute(ServiceCommand.WM_GET_BIOS);
                                        // Gives the service 500 ms after the request before the
                                        // first look for HPET.txt.
                                        Thread.CurrentThread.Join(500);
                                    }
                                    // Polls for a readable HPET.txt: cnt runs from 0 to 100, so
                                    // there are 101 tries with a 100 ms pause after each miss.
                                    // That is about 10.1 seconds at most, plus the 500 ms above.
                                    // If the file never appears, vTokenPIN stays false and bHPET
                                    // ends true.
                                    for (cnt = 0; cnt <= 100; cnt++)
                                    {
                                        // Same existence and lock check as the single read above,
                                        // repeated on each pass so a file still being written is
                                        // skipped until it is released.
                                        if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\HPET.txt") && !Class_LogMessage.IsFileLocked(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\HPET.txt"))
                                        {
                                            using (StreamReader sr = new StreamReader(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\HPET.txt", System.Text.Encoding.Default))
                                            {
                                                while ((tmpMsg = sr.ReadLine()) != null)
                                                {
                                                    if (tmpMsg.Contains("Already"))
                                                    {
                                                        vTokenPIN = true;
                                                        pelraVelCpu.IniWriteValue("HPET", "Status", "Already");
                                                    }
                                                }
                                                sr.Close();
                                            }
                                            // Stops after the first successful read, whether or
                                            // not any line matched, so the file's content at that
                                            // moment decides the result.
                                            break;
                                        }
                                        Thread.CurrentThread.Join(100);
                                    }
                                }
                            }
                            else
                                vTokenPIN = true;
                        }
                        else
                        {
                            // No stored status: the service is asked right away, if it is running,
                            // instead of first looking for an existing file.
                            ServiceClient PELRAVELServiceClient_2 = new ServiceClient("MSICTL_CC");
                            if (PELRAVELServiceClient_2.status == ServiceControllerStatus.Running)
                            {
                                // Ask the service to do something
                                PELRAVELServiceClient_2.Execute(ServiceCommand.WM_GET_BIOS);
                                Thread.CurrentThread.Join(500);
                            }
                            // The same 101-try, 100 ms polling window as in the non-empty branch.
                            for (cnt = 0; cnt <= 100; cnt++)
                            {
                                if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\HPET.txt") && !Class_LogMessage.IsFileLocked(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\HPET.txt"))
                                {
                                    using (StreamReader sr = new StreamReader(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\HPET.txt", System.Text.Encoding.Default))
                                    {
                                        // Unlike the other branches, each non-matching line here
                                        // writes "Reboot", so the INI ends holding whatever the
                                        // last line wrote, while vTokenPIN stays true once any
                                        // line matched. Example: lines "Already" then "x" leave
                                        // vTokenPIN true and Status "Reboot"; a single line "x"
                                        // gives "Reboot" and vTokenPIN false.
                                        while ((tmpMsg = sr.ReadLine()) != null)
                                        {
                                            if (tmpMsg.Contains("Already"))
                                            {
                                                vTokenPIN = true;
                                                pelraVelCpu.IniWriteValue("HPET", "Status", "Already");
                                            }
                                            else
                                            {
                                                pelraVelCpu.IniWriteValue("HPET", "Status", "Reboot");
                                            }
                                        }
                                        sr.Close();
                                    }
                                    break;
                                }
                                Thread.CurrentThread.Join(100);
                            }

                        }

                        // bHPET records that no "Already" was found, including when HPET.txt never
                        // became readable within the polling window.
                        if (!vTokenPIN)
                            bHPET = true;
                        // A further 500 ms pause between the probe and the clock write.
                        Thread.CurrentThread.Join(500);

                        // Marks that this call already ran the probe, so the ratio fallback
                        // further down does not repeat it.
                        existPlatform = true;
                    }
                    bresetPC = mb.setCPUClock(Convert.ToDouble(featurebaseclk), "");
                    // Slot 18 is updated only after the write, so the next call compares against
                    // the value actually sent. The per-core loops below only visit slots 0 to 17,
                    // so this slot is never overwritten there.
                    CurrentSetting[18] = result;
                }
            }
            // A non-empty SystemInfor(4) result gates ratio support. When it is empty, neither the
            // ratio write nor the default-ratio record below runs.
            if (mb.SystemInfor(4) != "")
            {
                // Ratio work happens only after the slider moved; otherwise the else branch at the
                // end may record a default ratio instead.
                if (scrollnumber_Ratio.getbMove())
                {
                    tmpCPURatio = 0;
                    var featureStr = scrollnumber_Ratio.GetValue(ref tmpCPURatio);
                    // Starts true when CPU_Name contains either platform string. On the vendor
                    // path below it is recomputed. For other vendors this starting value survives
                    // and decides whether the per-core write is skipped and whether the display
                    // block at the end runs.
                    bool CoreRatioStatus = (MOTHERBOARD_VARIABLE.CPU_Name.Contains("AM4") || MOTHERBOARD_VARIABLE.CPU_Name.Contains("SP3r2") ? true : false);

                    // Exact, case-sensitive match of sNBVender against the vendor string. Only
                    // that vendor gets the whole-CPU write with readback and the ratio fallback
                    // probe.
                    if (MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"))
                    {
                        // The whole-CPU write is tried only for the listed CPU_Real_Name families,
                        // the second platform string, or a ratio of 30 or more; otherwise
                        // CoreRatioStatus is forced false, which leads into the HPET probe.
                        // Example: "28" on an unlisted family fails every clause, while "36.5"
                        // passes through the 30-or-more clause.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Matisse") || MOTHERBOARD_VARIABLE.CPU_Name.Contains("SP3r2") || Convert.ToDouble(featureStr) >= 30)
                        {
                            // Writes the ratio once with flags false, true; the loop below then
                            // checks that the hardware reports it.
                            mb.setCPUMutilper((float)Convert.ToDouble(featureStr), false, true);
                            // 20 polls by default, plus CoreNo/2 (integer division) above 8 cores.
                            // Example: CoreNo 16 gives 20 + 8 = 28 polls, about 21 seconds at 750
                            // ms each; CoreNo 12 gives 26; CoreNo 8 stays at 20.
                            int retry_cnt = 20;
                            //for core ratio
                            if (CoreNo > 8)
                                retry_cnt = retry_cnt + (CoreNo / 2);
                            // Ends early on the first matching readback; if none matches,
                            // CoreRatioStatus is false when the loop ends.
                            for (int i = 0; i < retry_cnt; i++)
                            {
                                // Each pass waits 750 ms before reading back, then calls Do on a
                                // fresh DoEvents instance.
                                Thread.CurrentThread.Join(750);
                                DoEvents doEvents = new DoEvents();
                                doEvents.Do();
                                // getCPUsetMutilper(true) supplies the value currently reported
                                // for comparison.
                                float set_value = mb.getCPUsetMutilper(true);
                                // The comparison is exact float equality: the readback must equal
                                // the requested value cast to float. A match sets CoreRatioStatus
                                // true and stops polling.
                                if (set_value != (float)Convert.ToDouble(featureStr))
                                {
                                    CoreRatioStatus = false;
                                }
                                else
                                {
                                    CoreRatioStatus = true;
                                    break;
                                }
                                // After a miss on passes 5, 10, 15 and so on, the ratio is written
                                // again. Pass 0 is excluded because the write has just happened.
                                // With 20 polls this gives at most three extra writes.
                                if (i % 5 == 0 && i > 0)
                                    mb.setCPUMutilper((float)Convert.ToDouble(featureStr), false, true);
                            }

                        }
                        else
                            CoreRatioStatus = false;

                        // Fallback when the whole-CPU ratio was not confirmed. It runs the same
                        // HPET probe as the base clock step, unless that step already ran it in
                        // this call, in which case its bHPET result stands.
                        if (!CoreRatioStatus && !existPlatform)
                        {
                            // Both flags are cleared first, so the base clock step cannot leave a
                            // value behind; this block sets them again from scratch.
                            vTokenPIN = false;
                            bHPET = false;
                            string tmpMsg = "";
                            int cnt = 0;
                            // Branches on the status read at the start of the method, with the
                            // same three cases as in the base clock step.
                            if (!string.IsNullOrWhiteSpace(apply_cpurestore))
                            {
                                // A non-empty status other than "Already" tries an existing
                                // HPET.txt before involving the service.
                                if (!apply_cpurestore.Equals("Already"))
                                {
                                    // One read of an existing, unlocked file; matching lines set
                                    // vTokenPIN and store "Already", and other lines leave the INI
                                    // alone.
                                    if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\HPET.txt") && !Class_LogMessage.IsFileLocked(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\HPET.txt"))
                                    {
                                        using (StreamReader sr = new StreamReader(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\HPET.txt", System.Text.Encoding.Default))
                                        {
                                            while ((tmpMsg = sr.ReadLine()) != null)
                                            {
                                                if (tmpMsg.Contains("Already"))
                                                {
                                                    vTokenPIN = true;
                                                    pelraVelCpu.IniWriteValue("HPET", "Status", "Already");
                                                }
                                            }
                                            sr.Close();
                                        }
                                        // 100 ms pause after the read, as in the base clock step.
                                        Thread.CurrentThread.Join(100);
                                    }
                                    else
                                    {
                                        // The service is asked for WM_GET_BIOS only when it
                                        // reports Running, then 500 ms pass before polling.
                                        ServiceClient PELRAVELServiceClient_2 = new ServiceClient("MSICTL_CC");
                                        if (PELRAVELServiceClient_2.status == ServiceControllerStatus.Running)
                                        {
                                            // Ask the service to do something
                                            PELRAVELServiceClient_2.Execute(ServiceCommand.WM_GET_BIOS);
                                            Thread.CurrentThread.Join(500);
                                        }
                                        // Up to 101 polls at 100 ms; the first readable file is
                                        // read once and ends the loop.
                                        for (cnt = 0; cnt <= 100; cnt++)
                                        {
                                            if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\HPET.txt") && !Class_LogMessage.IsFileLocked(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\HPET.txt"))
                                            {
                                                using (StreamReader sr = new StreamReader(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\HPET.txt", System.Text.Encoding.Default))
                                                {
                                                    while ((tmpMsg = sr.ReadLine()) != null)
                                                    {
                                                        if (tmpMsg.Contains("Already"))
                                                        {
                                                            vTokenPIN = true;
                                                            pelraVelCpu.IniWriteValue("HPET", "Status", "Already");
                                                        }
                                                    }
                                                    sr.Close();
                                                }
                                                break;
                                            }
                                            Thread.CurrentThread.Join(100);
                                        }
                                    }
                                }
                                else
                                    vTokenPIN = true;
                            }
                            else
                            {
                                // Empty status: the service path runs at once, and polling follows
                                // even if the service is not running.
                                ServiceClient PELRAVELServiceClient_2 = new ServiceClient("MSICTL_CC");
                                if (PELRAVELServiceClient_2.status == ServiceControllerStatus.Running)
                                {
                                    // Ask the service to do something
                                    PELRAVELServiceClient_2.Execute(ServiceCommand.WM_GET_BIOS);
                                    Thread.CurrentThread.Join(500);
                                }
                                // Same 101-try polling window; a file that never appears leaves
                                // vTokenPIN false.
                                for (cnt = 0; cnt <= 100; cnt++)
                                {
                                    if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\HPET.txt") && !Class_LogMessage.IsFileLocked(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\HPET.txt"))
                                    {
                                        using (StreamReader sr = new StreamReader(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\HPET.txt", System.Text.Encoding.Default))
                                        {
                                            // Non-matching lines store "Reboot" here, so the last
                                            // line read decides the final INI value.
                                            while ((tmpMsg = sr.ReadLine()) != null)
                                            {
                                                if (tmpMsg.Contains("Already"))
                                                {
                                                    vTokenPIN = true;
                                                    pelraVelCpu.IniWriteValue("HPET", "Status", "Already");
                                                }
                                                else
                                                {
                                                    pelraVelCpu.IniWriteValue("HPET", "Status", "Reboot");
                                                }
                                            }
                                            sr.Close();
                                        }
                                        break;
                                    }
                                    Thread.CurrentThread.Join(100);
                                }
                            }
                            // bHPET ends true when no "Already" was found; that blocks the
                            // per-core write below.
                            if (!vTokenPIN)
                                bHPET = true;
                        }
                    }
                    // The per-core write runs only when brebootPCforRatio, bHPET and
                    // CoreRatioStatus are all false. A pending reboot, an HPET outcome or an
                    // already-confirmed whole-CPU ratio each skip it.
                    if (!(brebootPCforRatio || bHPET || CoreRatioStatus))
                    {
                        // bSelectAllChk means every core takes the same ratio; otherwise only the
                        // cores pressed in the panel change.
                        if (cpuFreq.bSelectAllChk)
                        {
                            // Config object created on both paths, with PELRAVELComm.cfg as its
                            // path.
                            Class_INI pelraVelComm = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\PELRAVELComm.cfg");
                            // For the two CPU_Name families matched here, the ratio is sent as a
                            // per-core list of CoreNo equal values. Every other CPU gets one
                            // whole-CPU setCPUMutilper call with flags true, false.
                            if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("HasWell") || MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake"))
                            {
                                List<float> AMDMultiply = new List<float>();
                                // Marks every core as selected in the panel, so the display
                                // matches the ratio now sent to all of them.
                                cpuFreq.SetCheckAll_Select(true);
                                for (int i = 0; i < CoreNo; i++)
                                {
                                    // Keeps the full float value, shown with one decimal. Example:
                                    // "42" is stored as 42 and displayed as x42.0.
                                    CurrentSetting[i] = (float)Convert.ToDouble(featureStr);
                                    AMDMultiply.Add(CurrentSetting[i]);
                                    cpuFreq.Set_CoreRatioText(i, string.Format("x{0}", CurrentSetting[i].ToString("0.0")));
                                }
                                // One call sends the whole list; its order matches core index 0 to
                                // CoreNo-1.
                                mb.setCoreCPUMutilper(AMDMultiply);
                            }
                            else
                            {
                                // One whole-CPU write, then only CurrentSetting and the panel text
                                // are updated per core.
                                mb.setCPUMutilper((float)Convert.ToDouble(featureStr), true, false);
                                for (int i = 0; i < CoreNo; i++)
                                {
                                    CurrentSetting[i] = (float)Convert.ToDouble(featureStr);
                                    // Display precision depends on vendor: two decimals for the
                                    // vendor string, so 36.25 shows x36.25, and one decimal
                                    // otherwise, so 42 shows x42.0.
                                    if (MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"))
                                    {
                                        cpuFreq.Set_CoreRatioText(i, string.Format("x{0}", CurrentSetting[i].ToString("0.00")));
                                    }
                                    else
                                    {
                                        cpuFreq.Set_CoreRatioText(i, string.Format("x{0}", CurrentSetting[i].ToString("0.0")));
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Only cores pressed in the panel get the new ratio; the unpressed
                            // entries keep their stored values, apart from clamping on the two
                            // families.
                            Class_INI pelraVelComm = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\PELRAVELComm.cfg");
                            for (int i = 0; i < CoreNo; i++)
                            {
                                // list_core is indexed by core number and must hold at least
                                // CoreNo entries, since i runs up to CoreNo-1.
                                if (cpuFreq.list_core[i].bCPUCore_Pressed)
                                {
                                    // Selected cores get the ratio truncated to a whole number by
                                    // the int cast, unlike the select-all path, which keeps the
                                    // float. Example: "42.7" is stored as 42.
                                    CurrentSetting[i] = (int)Convert.ToDouble(featureStr);
                                    // Clamping runs only for the two families matched here. Other
                                    // CPUs send their selected values with no ordering applied.
                                    if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("HasWell") || MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake"))
                                    {
                                        // Each case keeps the table ordered around the core just
                                        // set: entries before i are raised to at least entry i,
                                        // and entries after i are lowered to at most entry i.
                                        // Example: [40, 39, 38, 37] with core 1 set to 42 becomes
                                        // [42, 42, 38, 37]; then core 2 set to 36 gives [42, 42,
                                        // 36, 36].
                                        switch (i)
                                        {
                                            case 0:
                                                // Core 0 only caps the rest: every entry from 1 to
                                                // 17 above entry 0 is lowered to it. The loop always
                                                // visits slots 0 to 17, whatever CoreNo is.
                                                for (int k = 0; k <= 17; k++)
                                                {
                                                    if (k < 0)
                                                    {
                                                        if ((int)CurrentSetting[k] < CurrentSetting[0])
                                                        {
                                                            CurrentSetting[k] = CurrentSetting[0];
                                                        }
                                                    }
                                                    // The compared entry is cast to int before the test,
                                                    // so with entry 0 at 37, an entry of 37.5 reads as
                                                    // 37, is not greater, and stays 37.5.
                                                    if (k > 0)
                                                    {
                                                        if ((int)CurrentSetting[k] > CurrentSetting[0])
                                                        {
                                                            CurrentSetting[k] = CurrentSetting[0];
                                                        }
                                                    }
                                                }
                                                break;
                                            case 1:
                                                // Core 1: entry 0 is raised to at least entry 1, and
                                                // entries 2 to 17 are capped at entry 1.
                                                for (int k = 0; k <= 17; k++)
                                                {
                                                    if (k < 1)
                                                    {
                                                        if ((int)CurrentSetting[k] < CurrentSetting[1])
                                                        {
                                                            CurrentSetting[k] = CurrentSetting[1];
                                                        }
                                                    }
                                                    if (k > 1)
                                                    {
                                                        if ((int)CurrentSetting[k] > CurrentSetting[1])
                                                        {
                                                            CurrentSetting[k] = CurrentSetting[1];
                                                        }
                                                    }
                                                }
                                                break;
                                            case 2:
                                                // Core 2: entries 0 and 1 are raised to entry 2 if
                                                // lower, and entries 3 to 17 are capped at it.
                                                for (int k = 0; k <= 17; k++)
                                                {
                                                    if (k < 2)
                                                    {
                                                        if ((int)CurrentSetting[k] < CurrentSetting[2])
                                                        {
                                                            CurrentSetting[k] = CurrentSetting[2];
                                                        }
                                                    }
                                                    if (k > 2)
                                                    {
                                                        if ((int)CurrentSetting[k] > CurrentSetting[2])
                                                        {
                                                            CurrentSetting[k] = CurrentSetting[2];
                                                        }
                                                    }
                                                }
                                                break;
                                            case 3:
                                                // Core 3: same raise-before and cap-after rule,
                                                // centred on entry 3.
                                                for (int k = 0; k <= 17; k++)
                                                {
                                                    if (k < 3)
                                                    {
                                                        if ((int)CurrentSetting[k] < CurrentSetting[3])
                                                        {
                                                            CurrentSetting[k] = CurrentSetting[3];
                                                        }
                                                    }
                                                    if (k > 3)
                                                    {
                                                        if ((int)CurrentSetting[k] > CurrentSetting[3])
                                                        {
                                                            CurrentSetting[k] = CurrentSetting[3];
                                                        }
                                                    }
                                                }
                                                break;
                                            case 4:
                                                // Core 4: same rule, centred on entry 4.
                                                for (int k = 0; k <= 17; k++)
                                                {
                                                    if (k < 4)
                                                    {
                                                        if ((int)CurrentSetting[k] < CurrentSetting[4])
                                                        {
                                                            CurrentSetting[k] = CurrentSetting[4];
                                                        }
                                                    }
                                                    if (k > 4)
                                                    {
                                                        if ((int)CurrentSetting[k] > CurrentSetting[4])
                                                        {
                                                            CurrentSetting[k] = CurrentSetting[4];
                                                        }
                                                    }
                                                }
                                                break;
                                            case 5:
                                                // Core 5: same rule, centred on entry 5.
                                                for (int k = 0; k <= 17; k++)
                                                {
                                                    if (k < 5)
                                                    {
                                                        if ((int)CurrentSetting[k] < CurrentSetting[5])
                                                        {
                                                            CurrentSetting[k] = CurrentSetting[5];
                                                        }
                                                    }
                                                    if (k > 5)
                                                    {
                                                        if ((int)CurrentSetting[k] > CurrentSetting[5])
                                                        {
                                                            CurrentSetting[k] = CurrentSetting[5];
                                                        }
                                                    }
                                                }
                                                break;
                                            case 6:
                                                // Core 6: same rule, centred on entry 6.
                                                for (int k = 0; k <= 17; k++)
                                                {
                                                    if (k < 6)
                                                    {
                                                        if ((int)CurrentSetting[k] < CurrentSetting[6])
                                                        {
                                                            CurrentSetting[k] = CurrentSetting[6];
                                                        }
                                                    }
                                                    if (k > 6)
                                                    {
                                                        if ((int)CurrentSetting[k] > CurrentSetting[6])
                                                        {
                                                            CurrentSetting[k] = CurrentSetting[6];
                                                        }
                                                    }
                                                }
                                                break;
                                            case 7:
                                                // Core 7: earlier entries are raised to entry 7 if
                                                // lower; how later entries are handled depends on
                                                // the model check inside the loop.
                                                for (int k = 0; k <= 17; k++)
                                                {
                                                    if (k < 7)
                                                    {
                                                        if ((int)CurrentSetting[k] < CurrentSetting[7])
                                                        {
                                                            CurrentSetting[k] = CurrentSetting[7];
                                                        }
                                                    }
                                                    // For the two model strings tested here, entries
                                                    // after core 7 are set equal to it outright, not
                                                    // just capped, so a lower ratio there is raised too.
                                                    // Example: entry 7 set to 40 with entry 9 at 38
                                                    // makes entry 9 40, where the other branch would
                                                    // leave 38.
                                                    if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                                                    {
                                                        if (k > 7)
                                                        {
                                                            CurrentSetting[k] = CurrentSetting[7];
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Other models: later entries are only capped, with
                                                        // the same int-cast comparison as the other cases.
                                                        if (k > 7)
                                                        {
                                                            if ((int)CurrentSetting[k] > CurrentSetting[7])
                                                            {
                                                                CurrentSetting[k] = CurrentSetting[7];
                                                            }
                                                        }
                                                    }
                                                }
                                                break;
                                            case 8:
                                                // Core 8: the model check inside the loop chooses
                                                // between group behaviour and the plain
                                                // raise-before, cap-after rule.
                                                for (int k = 0; k <= 17; k++)
                                                {
                                                    // For those models, entries 0 to 6 are only raised
                                                    // to entry 8, while entries 7 to 17, including entry
                                                    // 7 and entry 8 itself, all take entry 8's value.
                                                    // Cores 7 to 17 therefore move as one group.
                                                    if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                                                    {
                                                        if (k < 7)
                                                        {
                                                            if ((int)CurrentSetting[k] < CurrentSetting[8])
                                                            {
                                                                CurrentSetting[k] = CurrentSetting[8];
                                                            }
                                                        }
                                                        if (k >= 7)
                                                        {
                                                            CurrentSetting[k] = CurrentSetting[8];
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Other models: the plain rule, with entries 0 to 7
                                                        // raised and entries 9 to 17 capped.
                                                        if (k < 8)
                                                        {
                                                            if ((int)CurrentSetting[k] < CurrentSetting[8])
                                                            {
                                                                CurrentSetting[k] = CurrentSetting[8];
                                                            }
                                                        }
                                                        if (k > 8)
                                                        {
                                                            if ((int)CurrentSetting[k] > CurrentSetting[8])
                                                            {
                                                                CurrentSetting[k] = CurrentSetting[8];
                                                            }
                                                        }
                                                    }

                                                }
                                                break;
                                            case 9:
                                                // Core 9: on the two models, entries 7 to 17 all
                                                // take entry 9's value; otherwise the plain rule
                                                // applies around index 9.
                                                for (int k = 0; k <= 17; k++)
                                                {
                                                    if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                                                    {
                                                        if (k < 7)
                                                        {
                                                            if ((int)CurrentSetting[k] < CurrentSetting[9])
                                                            {
                                                                CurrentSetting[k] = CurrentSetting[9];
                                                            }
                                                        }
                                                        if (k >= 7)
                                                        {
                                                            CurrentSetting[k] = CurrentSetting[9];
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (k < 9)
                                                        {
                                                            if ((int)CurrentSetting[k] < CurrentSetting[9])
                                                            {
                                                                CurrentSetting[k] = CurrentSetting[9];
                                                            }
                                                        }
                                                        if (k > 9)
                                                        {
                                                            if ((int)CurrentSetting[k] > CurrentSetting[9])
                                                            {
                                                                CurrentSetting[k] = CurrentSetting[9];
                                                            }
                                                        }
                                                    }

                                                }
                                                break;
                                            case 10:
                                                // Core 10: the same two-way rule, centred on index
                                                // 10.
                                                for (int k = 0; k <= 17; k++)
                                                {
                                                    if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                                                    {
                                                        if (k < 7)
                                                        {
                                                            if ((int)CurrentSetting[k] < CurrentSetting[10])
                                                            {
                                                                CurrentSetting[k] = CurrentSetting[10];
                                                            }
                                                        }
                                                        if (k >= 7)
                                                        {
                                                            CurrentSetting[k] = CurrentSetting[10];
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (k < 10)
                                                        {
                                                            if ((int)CurrentSetting[k] < CurrentSetting[10])
                                                            {
                                                                CurrentSetting[k] = CurrentSetting[10];
                                                            }
                                                        }
                                                        if (k > 10)
                                                        {
                                                            if ((int)CurrentSetting[k] > CurrentSetting[10])
                                                            {
                                                                CurrentSetting[k] = CurrentSetting[10];
                                                            }
                                                        }
                                                    }

                                                }
                                                break;
                                            case 11:
                                                // Core 11: the same two-way rule, centred on index
                                                // 11.
                                                for (int k = 0; k <= 17; k++)
                                                {
                                                    if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                                                    {
                                                        if (k < 7)
                                                        {
                                                            if ((int)CurrentSetting[k] < CurrentSetting[11])
                                                            {
                                                                CurrentSetting[k] = CurrentSetting[11];
                                                            }
                                                        }
                                                        if (k >= 7)
                                                        {
                                                            CurrentSetting[k] = CurrentSetting[11];
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (k < 11)
                                                        {
                                                            if ((int)CurrentSetting[k] < CurrentSetting[11])
                                                            {
                                                                CurrentSetting[k] = CurrentSetting[11];
                                                            }
                                                        }
                                                        if (k > 11)
                                                        {
                                                            if ((int)CurrentSetting[k] > CurrentSetting[11])
                                                            {
                                                                CurrentSetting[k] = CurrentSetting[11];
                                                            }
                                                        }
                                                    }

                                                }
                                                break;
                                            case 12:
                                                // Core 12: the same two-way rule, centred on index
                                                // 12.
                                                for (int k = 0; k <= 17; k++)
                                                {
                                                    if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                                                    {
                                                        if (k < 7)
                                                        {
                                                            if ((int)CurrentSetting[k] < CurrentSetting[12])
                                                            {
                                                                CurrentSetting[k] = CurrentSetting[12];
                                                            }
                                                        }
                                                        if (k >= 7)
                                                        {
                                                            CurrentSetting[k] = CurrentSetting[12];
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (k < 12)
                                                        {
                                                            if ((int)CurrentSetting[k] < CurrentSetting[12])
                                                            {
                                                                CurrentSetting[k] = CurrentSetting[12];
                                                            }
                                                        }
                                                        if (k > 12)
                                                        {
                                                            if ((int)CurrentSetting[k] > CurrentSetting[12])
                                                            {
                                                                CurrentSetting[k] = CurrentSetting[12];
                                                            }
                                                        }
                                                    }

                                                }
                                                break;
                                            case 13:
                                                // Core 13: the same two-way rule, centred on index
                                                // 13.
                                                for (int k = 0; k <= 17; k++)
                                                {
                                                    if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                                                    {
                                                        if (k < 7)
                                                        {
                                                            if ((int)CurrentSetting[k] < CurrentSetting[13])
                                                            {
                                                                CurrentSetting[k] = CurrentSetting[13];
                                                            }
                                                        }
                                                        if (k >= 7)
                                                        {
                                                            CurrentSetting[k] = CurrentSetting[13];
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (k < 13)
                                                        {
                                                            if ((int)CurrentSetting[k] < CurrentSetting[13])
                                                            {
                                                                CurrentSetting[k] = CurrentSetting[13];
                                                            }
                                                        }
                                                        if (k > 13)
                                                        {
                                                            if ((int)CurrentSetting[k] > CurrentSetting[13])
                                                            {
                                                                CurrentSetting[k] = CurrentSetting[13];
                                                            }
                                                        }
                                                    }

                                                }
                                                break;
                                            case 14:
                                                // Core 14: the same two-way rule, centred on index
                                                // 14.
                                                for (int k = 0; k <= 17; k++)
                                                {
                                                    if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                                                    {
                                                        if (k < 7)
                                                        {
                                                            if ((int)CurrentSetting[k] < CurrentSetting[14])
                                                            {
                                                                CurrentSetting[k] = CurrentSetting[14];
                                                            }
                                                        }
                                                        if (k >= 7)
                                                        {
                                                            CurrentSetting[k] = CurrentSetting[14];
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (k < 14)
                                                        {
                                                            if ((int)CurrentSetting[k] < CurrentSetting[14])
                                                            {
                                                                CurrentSetting[k] = CurrentSetting[14];
                                                            }
                                                        }
                                                        if (k > 14)
                                                        {
                                                            if ((int)CurrentSetting[k] > CurrentSetting[14])
                                                            {
                                                                CurrentSetting[k] = CurrentSetting[14];
                                                            }
                                                        }
                                                    }

                                                }
                                                break;
                                            case 15:
                                                // Core 15: the same two-way rule, centred on index
                                                // 15.
                                                for (int k = 0; k <= 17; k++)
                                                {
                                                    if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                                                    {
                                                        if (k < 7)
                                                        {
                                                            if ((int)CurrentSetting[k] < CurrentSetting[15])
                                                            {
                                                                CurrentSetting[k] = CurrentSetting[15];
                                                            }
                                                        }
                                                        if (k >= 7)
                                                        {
                                                            CurrentSetting[k] = CurrentSetting[15];
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (k < 15)
                                                        {
                                                            if ((int)CurrentSetting[k] < CurrentSetting[15])
                                                            {
                                                                CurrentSetting[k] = CurrentSetting[15];
                                                            }
                                                        }
                                                        if (k > 15)
                                                        {
                                                            if ((int)CurrentSetting[k] > CurrentSetting[15])
                                                            {
                                                                CurrentSetting[k] = CurrentSetting[15];
                                                            }
                                                        }
                                                    }

                                                }
                                                break;
                                            case 16:
                                                // Core 16: the same two-way rule, centred on index
                                                // 16.
                                                for (int k = 0; k <= 17; k++)
                                                {
                                                    if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                                                    {
                                                        if (k < 7)
                                                        {
                                                            if ((int)CurrentSetting[k] < CurrentSetting[16])
                                                            {
                                                                CurrentSetting[k] = CurrentSetting[16];
                                                            }
                                                        }
                                                        if (k >= 7)
                                                        {
                                                            CurrentSetting[k] = CurrentSetting[16];
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (k < 16)
                                                        {
                                                            if ((int)CurrentSetting[k] < CurrentSetting[16])
                                                            {
                                                                CurrentSetting[k] = CurrentSetting[16];
                                                            }
                                                        }
                                                        if (k > 16)
                                                        {
                                                            if ((int)CurrentSetting[k] > CurrentSetting[16])
                                                            {
                                                                CurrentSetting[k] = CurrentSetting[16];
                                                            }
                                                        }
                                                    }

                                                }
                                                break;
                                            case 17:
                                                // Core 17: on the two models, entries 7 to 17 take
                                                // its value. Otherwise only earlier entries are
                                                // raised, because the loop has no slot after 17 to
                                                // cap.
                                                for (int k = 0; k <= 17; k++)
                                                {
                                                    if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                                                    {
                                                        if (k < 7)
                                                        {
                                                            if ((int)CurrentSetting[k] < CurrentSetting[17])
                                                            {
                                                                CurrentSetting[k] = CurrentSetting[17];
                                                            }
                                                        }
                                                        if (k >= 7)
                                                        {
                                                            CurrentSetting[k] = CurrentSetting[17];
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (k < 17)
                                                        {
                                                            if ((int)CurrentSetting[k] < CurrentSetting[17])
                                                            {
                                                                CurrentSetting[k] = CurrentSetting[17];
                                                            }
                                                        }
                                                    }

                                                }
                                                break;
                                        }
                                    }
                                }


                            }
                            // Whatever the family, the full CoreNo list of selected and clamped
                            // entries goes to setCoreCPUMutilper in one call. The panel text is
                            // then refreshed with one decimal for every core.
                            List<float> AMDMultiply = new List<float>();
                            for (int i = 0; i < CoreNo; i++)
                            {
                                AMDMultiply.Add(CurrentSetting[i]);
                                cpuFreq.Set_CoreRatioText(i, string.Format("x{0}", CurrentSetting[i].ToString("0.0")));
                            }
                            mb.setCoreCPUMutilper(AMDMultiply);
                            // After a per-core write, Ad_Voltage is reset when it exists; a null
                            // Ad_Voltage is skipped with no other effect.
                            if (Ad_Voltage != null)
                                Ad_Voltage.ResetVoltage();

                        }
                    }

                    // When CoreRatioStatus is true, no further write is made. For the vendor path
                    // that means a confirmed readback; for other vendors it is the starting value
                    // from the platform check. CurrentSetting and the panel are set to the
                    // requested value for every core.
                    if (CoreRatioStatus)
                    {
                        // Stores the float value for cores 0 to CoreNo-1, without the int
                        // truncation the pressed-core path applies.
                        for (int i = 0; i < CoreNo; i++)
                        {
                            CurrentSetting[i] = (float)Convert.ToDouble(featureStr);
                            if (MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"))
                            {
                                cpuFreq.Set_CoreRatioText(i, string.Format("x{0}", CurrentSetting[i].ToString("0.00")));
                            }
                            else
                            {
                                cpuFreq.Set_CoreRatioText(i, string.Format("x{0}", CurrentSetting[i].ToString("0.0")));
                            }
                        }
                    }
                }
                else
                {
                    // Reached when the ratio slider did not move. bCPURatioDefault asks for the
                    // current ratio to be recorded as the default in a config file.
                    if (bCPURatioDefault)
                    {
                        Class_INI mSICPUinit = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICPU.cfg");
                        // DefaultCPURatio is "1" unless SystemInfor(100) returns the vendor
                        // string, in which case it is slot 0 with one decimal. Example: 36 is
                        // written as "36.0".
                        mSICPUinit.IniWriteValue("SETVALUE", "DefaultCPURatio", (mb.SystemInfor(100) != "AMD") ? "1" : CurrentSetting[0].ToString("0.0"));
                        // REQ_RATIO is written as "on" each time the default is recorded,
                        // alongside DefaultCPURatio in the same SETVALUE section.
                        mSICPUinit.IniWriteValue("SETVALUE", "REQ_RATIO", "on");

                        // Cleared so that later calls skip this write unless the flag is set true
                        // again.
                        bCPURatioDefault = false;
                    }
                }
            }

            // The fan section runs only while bPressStatus[2] is false; when it is true, no fan
            // value is sent or saved.
            if (!bPressStatus[2])
            {
                // SelectCPUFan chooses between two fan controls: 1 uses bPressStatus[8] and the
                // first label, 2 uses bPressStatus[9] and the second. Any other value does
                // nothing.
                if (SelectCPUFan == 1)
                {
                    // bPressStatus[8] gates the first fan; the speed is read from
                    // label_ManualPercentage only when it is set.
                    if (bPressStatus[8])
                    {
                        // The label must contain "%": the text before it is parsed, so "50%" gives
                        // 50. Without "%", IndexOf returns -1 and Substring throws; a fractional
                        // value such as "62.5%" is truncated to 62 by the int cast.
                        int speedValue = (int)Convert.ToDouble(label_ManualPercentage.Content.ToString().Substring(0, label_ManualPercentage.Content.ToString().IndexOf("%")));
                        // Only 25, 50, 75 and 100 map to a code, in descending order 3, 2, 1, 0.
                        // Any other percentage sends nothing and leaves FanSpeedValue as it was,
                        // yet SaveFanValue still runs.
                        switch (speedValue)
                        {
                            case 50:
                                // 50 percent sends code 2 with target 59, and FanSpeedValue
                                // records the percentage, not the code.
                                mb.setFanControl(59, 2);
                                FanSpeedValue = 50;
                                break;
                            case 25:
                                mb.setFanControl(59, 3);
                                FanSpeedValue = 25;
                                break;
                            case 75:
                                mb.setFanControl(59, 1);
                                FanSpeedValue = 75;
                                break;
                            case 100:
                                mb.setFanControl(59, 0);
                                FanSpeedValue = 100;
                                break;

                        }
                        // Saves after the switch, so it also runs when no matching percentage was
                        // sent.
                        SaveFanValue();
                    }
                }
                else if (SelectCPUFan == 2)
                {
                    // bPressStatus[9] gates the second fan in the same way bPressStatus[8] gates
                    // the first.
                    if (bPressStatus[9])
                    {
                        // A non-empty SystemInfor(60) result gates the second fan's write.
                        // SaveFanValue2 below still runs when it is empty, so FanSpeedValue2 keeps
                        // its old value.
                        if (mb.SystemInfor(60) != "")
                        {
                            // Same "%" parsing as the first fan, read from
                            // label_ManualPercentage2, with the same throw when "%" is missing.
                            int speedValue = (int)Convert.ToDouble(label_ManualPercentage2.Content.ToString().Substring(0, label_ManualPercentage2.Content.ToString().IndexOf("%")));
                            // Same percentage-to-code mapping as the first fan, sent with target
                            // 60 and recorded in FanSpeedValue2.
                            switch (speedValue)
                            {
                                case 50:
                                    mb.setFanControl(60, 2);
                                    FanSpeedValue2 = 50;
                                    break;
                                case 25:
                                    mb.setFanControl(60, 3);
                                    FanSpeedValue2 = 25;
                                    break;
                                case 75:
                                    mb.setFanControl(60, 1);
                                    FanSpeedValue2 = 75;
                                    break;
                                case 100:
                                    mb.setFanControl(60, 0);
                                    FanSpeedValue2 = 100;
                                    break;

                            }
                        }
                        // Saves the second fan's value whether or not a code was sent above.
                        SaveFanValue2();
                    }
                }
            }

        }
    }
}
