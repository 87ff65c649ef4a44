/*
 * Reads CPU clock values from the registry and requests clock changes through a settings file. A
 * separate log file is also read and written as INI. Each reader opens a registry key under
 * LocalMachine on every call and reads integer values stored in tenths, dividing them by ten. When
 * the key or value is absent, a reader writes a Fail entry to the log and returns a default
 * instead. GetClockValue alone polls, waiting for a START flag in the log and giving up after a
 * bounded number of 250 ms retries. SetClockValue writes a request into the settings file and then
 * signals the service through ServiceClient, guarded by the shared LockRead.Class_Clock flag that
 * the constructor clears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using Microsoft.Win32;
using CommandCenter.Common;
using System.Threading;

namespace CommandCenter.Class
{
    /// <summary>
    /// 時脈服務類別，透過設定檔與登錄檔讀寫CPU時脈
    /// </summary>
    class Class_PELRAVELClockService
    {
        /// <summary>
        /// Settings file that SetClockValue fills with its SETVALUE entries before signalling the
        /// service.
        /// </summary>
        Class_INI read_INI = null;
        /// <summary>
        /// Board descriptor from the constructor: an exact match against the literal in
        /// GetClockValue skips the process check, and a substring search picks GetClockValue's
        /// fallback value.
        /// </summary>
        string sMB;
        /// <summary>
        /// Set when GetClockValue gives up and cleared again before it returns, so every call
        /// starts with it false.
        /// </summary>
        bool bstop = false;

        /// <summary>
        /// Log file read and written as INI: GetClockValue reads its START flag from it, and every
        /// getter records Fail entries in its Command Center section.
        /// </summary>
        Class_INI Comm_INI2 = null;
        /// <summary>
        /// Shared by every getter and reassigned on each registry read, so it only reflects the
        /// most recent OpenSubKey call.
        /// </summary>
        Microsoft.Win32.RegistryKey pRegKey = null;
        /// <summary>
        /// Parent key that holds the GetClock value.
        /// </summary>
        string PELRAVELClock_key = "";
        /// <summary>
        /// Child key that holds CurrentFrequency, CurrentBaseClock and the numbered per-core
        /// values.
        /// </summary>
        string CurrentClock_key = "";

        public Class_PELRAVELClockService(string ClockGen, string smb = "")
        {
            read_INI = new Class_INI("C:\\PELRAVEL\\Command Center\\PELRAVELClock.cfg");
            sMB = smb;
            Comm_INI2 = new Class_INI("C:\\PELRAVEL\\CommandCenter_Log\\PELRAVELClock.log");
            string ss = AppDomain.CurrentDomain.BaseDirectory;
            bool b = Environment.Is64BitOperatingSystem;
            // On a 64-bit OS the paths go explicitly under Wow6432Node, where Windows keeps keys
            // of 32-bit applications; on a 32-bit OS the plain Software path is used.
            if (!b)
            {
                PELRAVELClock_key = "Software\\PELRAVEL\\PELRAVELClock_CC";
                CurrentClock_key = "Software\\PELRAVEL\\PELRAVELClock_CC\\PELRAVELCurrentClock_CC";
            }
            else
            {
                PELRAVELClock_key = "Software\\Wow6432Node\\PELRAVEL\\PELRAVELClock_CC";
                CurrentClock_key = "Software\\Wow6432Node\\PELRAVEL\\PELRAVELClock_CC\\PELRAVELCurrentClock_CC";
            }

            Class_INI Comm_INI = new Class_INI("C:\\PELRAVEL\\Command Center\\PELRAVELComm.cfg");
            // An empty ClockGen leaves the ComponentsUse entry in the shared settings file
            // unchanged.
            if (ClockGen != "")
            {
                Comm_INI.IniWriteValue("PELRAVELClock", "ComponentsUse", ClockGen);
            }
            // Clears the flag SetClockValue waits on, so a new instance does not block on a flag
            // left set earlier.
            LockRead.Class_Clock = false;
        }

        ~Class_PELRAVELClockService()
        {

        }

        /// <summary>
        /// Polls for GetClock and returns the stored value divided by ten. It returns 0.0 if
        /// reading throws, or a fallback of 200 or 100 once the retries run out.
        /// </summary>
        public double GetClockValue()
        {
            double doutput = 0.0;
            object pRes = null;
            bool bClockver = true;
            int retry = 0;

            while (true)
            {
                // When sMB equals this literal the process check is skipped; bClockver then stays
                // true and only the longer retry limit applies.
                if (!sMB.Equals("AMD"))
                {
                    bClockver = System.Diagnostics.Process.GetProcessesByName("CPU_Frequency").Length == 0 ? false : true;
                }


                // The registry is read only once the log's START entry is ok; until then each pass
                // just waits and counts a retry.
                if (Comm_INI2.IniReadValue("PELRAVELClock", "START").Equals("ok"))
                {
                    pRegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(PELRAVELClock_key);
                    if (pRegKey != null)
                    {
                        try
                        {
                            pRes = pRegKey.GetValue("GetClock");
                            if (pRes != null)
                            {
                                // Stored in tenths: a stored 1000 becomes 100.0.
                                doutput = (int)pRes / 10.0;
                                break;
                            }
                        }
                        catch (Exception e)
                        {
                            // Any exception, such as the stored value not being an int, ends
                            // polling with doutput still 0.0 rather than the fallback.
                            break;
                        }
                    }
                }
                // Give-up trace: with the process running, retry must reach 6, which takes six 250
                // ms waits, about 1.5 s. Without it, retry 5 is enough, about 1.25 s.
                if ((retry > 5 || (!bClockver && retry > 4)) && !bstop)
                {
                    Comm_INI2.IniWriteValue("Command Center", "GetClockValue", "Fail");
                    Comm_INI2.IniWriteValue("Command Center", "GetClockValue_icount", retry.ToString());
                    Comm_INI2.IniWriteValue("Command Center", "GetClockValue_bCPUFreq", bClockver.ToString());
                    bstop = true;
                    // Fallback when nothing was read: 200 if sMB contains the marker tested here,
                    // otherwise 100. The failure details are logged just before.
                    doutput = sMB.Contains("AM3") ? 200 : 100;
                    retry = 0;
                    break;
                }

                if (pRes != null)
                    break;

                // Joining the current thread with a timeout acts as a 250 ms sleep between
                // attempts.
                Thread.CurrentThread.Join(250);
                retry++;
            }
            bstop = false;
            return doutput;
        }

        /// <summary>
        /// Waits in 50 ms steps, with no timeout, until LockRead.Class_Clock is clear, then claims
        /// it. It writes SetClock, CpuBLCKRatio and REQ=on to the settings file, sends WM_STOP_MSG
        /// through ServiceClient and releases the flag.
        /// </summary>
        public void SetClockValue(double freq, string BLCKRatio = "")
        {
            while (true)
            {
                if (!LockRead.Class_Clock)
                {
                    LockRead.Class_Clock = true;
                    // Written with one decimal in the current culture's format: 4200 becomes
                    // "4200.0" and 99.96 rounds to "100.0".
                    read_INI.IniWriteValue("SETVALUE", "SetClock", freq.ToString("0.0"));
                    read_INI.IniWriteValue("SETVALUE", "CpuBLCKRatio", BLCKRatio);
                    // REQ is written after both values, so the request flag appears only once they
                    // are in place.
                    read_INI.IniWriteValue("SETVALUE", "REQ", "on");
                    ServiceClient serviceClient = new ServiceClient("PELRAVELClock_CC");
                    // The service is signalled only after all three settings entries are written.
                    serviceClient.Execute(ServiceCommand.WM_STOP_MSG);
                    break;
                }
                Thread.CurrentThread.Join(50);
            }
            // Released after the loop, which only exits once the write and the signal have
            // happened.
            LockRead.Class_Clock = false;

        }
        /// <summary>
        /// Single read: the while loop always exits on its first pass. Returns CurrentFrequency
        /// divided by ten, or 800.0 with a Fail log when the key or value is missing, or 0.0 if
        /// reading throws.
        /// </summary>
        public double GetCurrentFrequency()
        {
            double doutput = 0.0;
            object pRes = null;

            while (true)
            {
                pRegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(CurrentClock_key);
                if (pRegKey != null)
                {
                    try
                    {

                        pRes = pRegKey.GetValue("CurrentFrequency");
                        if (pRes != null)
                        {
                            doutput = (int)pRes / 10.0;
                            break;
                        }
                        // Reached only when the key exists but the value is absent.
                        Comm_INI2.IniWriteValue("Command Center", "GetCurrentFrequency", "Fail");
                        doutput = 800.0;
                    }
                    catch (Exception e)
                    {

                    }
                    break;
                }
                else
                {
                    Comm_INI2.IniWriteValue("Command Center", "GetCurrentFrequency", "Fail");
                    doutput = 800.0;
                }
                break;
            }
            return doutput;
        }

        /// <summary>
        /// Same single-pass pattern as GetCurrentFrequency, reading CurrentBaseClock with a
        /// fallback of 100.0; a stored 1000 gives 100.0.
        /// </summary>
        public double GetCurrentBaseClock()
        {
            double doutput = 0.0;
            object pRes = null;

            while (true)
            {
                pRegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(CurrentClock_key);
                if (pRegKey != null)
                {
                    try
                    {

                        pRes = pRegKey.GetValue("CurrentBaseClock");
                        if (pRes != null)
                        {
                            doutput = (int)pRes / 10.0;
                            break;
                        }
                        Comm_INI2.IniWriteValue("Command Center", "GetCurrentBaseClock", "Fail");
                        doutput = 100.0;
                    }
                    catch (Exception e)
                    {

                    }
                    break;
                }
                else
                {
                    Comm_INI2.IniWriteValue("Command Center", "GetCurrentBaseClock", "Fail");
                    doutput = 100.0;
                }
                break;
            }
            return doutput;
        }

        /// <summary>
        /// Reads CurrentCoreRatio1 to CurrentCoreRatioN for N = iCoreNo, dividing each by ten (a
        /// stored 450 gives 45.0). A missing key or value adds 8.0 and logs Fail. An exception adds
        /// nothing for that core, so the list can be shorter than iCoreNo. An iCoreNo of zero or
        /// less yields an empty list.
        /// </summary>
        public List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> output = new List<double>();
            output.Clear();
            object pRes = null;
            double doutput = 0.0;

            for (int i = 1; i < (iCoreNo + 1); i++)
            {
                while (true)
                {
                    // The key is reopened for every core.
                    pRegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(CurrentClock_key);
                    if (pRegKey != null)
                    {
                        string tempStr = "CurrentCoreRatio" + i.ToString();
                        try
                        {

                            pRes = pRegKey.GetValue(tempStr);
                            if (pRes != null)
                            {
                                doutput = (int)pRes / 10.0;
                                output.Add(doutput);
                                break;
                            }
                            Comm_INI2.IniWriteValue("Command Center", "GetCurrentCoreRatio", "Fail");
                            doutput = 8.0;
                            output.Add(doutput);
                        }
                        catch (Exception e)
                        {

                        }
                        break;
                    }
                    else
                    {
                        Comm_INI2.IniWriteValue("Command Center", "GetCurrentCoreRatio", "Fail");
                        doutput = 8.0;
                        output.Add(doutput);
                    }
                    break;
                }
            }
            return output;
        }

        /// <summary>
        /// Same per-core pattern as GetCurrentCoreRatio, reading CurrentCoreFrequency1..N, with
        /// 800.0 added for each missing entry.
        /// </summary>
        public List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> output = new List<double>();
            output.Clear();
            object pRes = null;
            double doutput = 0.0;

            bool bClockver = true;
            if (!sMB.Equals("AMD"))
            {
                bClockver = System.Diagnostics.Process.GetProcessesByName("CPU_Frequency").Length == 0 ? false : true;
            }

            for (int i = 1; i < (iCoreNo + 1); i++)
            {
                while (true)
                {
                    pRegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(CurrentClock_key);
                    if (pRegKey != null)
                    {
                        string tempStr = "CurrentCoreFrequency" + i.ToString();
                        try
                        {
                            pRes = pRegKey.GetValue(tempStr);
                            if (pRes != null)
                            {
                                doutput = (int)pRes / 10.0;
                                output.Add(doutput);
                                break;
                            }
                            Comm_INI2.IniWriteValue("Command Center", "GetCurrentCoreFrequency", "Fail");
                            doutput = 800.0;
                            output.Add(doutput);
                        }
                        catch (Exception e)
                        {

                        }
                        break;
                    }
                    else
                    {
                        Comm_INI2.IniWriteValue("Command Center", "GetCurrentCoreFrequency", "Fail");
                        doutput = 800.0;
                        output.Add(doutput);
                    }
                    break;
                }
            }

            return output;
        }
    }
}
