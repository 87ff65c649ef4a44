/*
 * Reads clock values that the PELRAVELClock_CC service publishes in the registry and asks that
 * service to apply a new clock. GetClockValue waits, polling every 250 ms, for the log file's
 * START entry to read "ok", may first send WM_WRITE_CMOS, and then reads SetClock or GetClock.
 * SetClockValue writes the new clock to the cfg, sends WM_STOP_MSG and sets bsetBCLK so the next
 * GetClockValue(true) call sends the write command. The Current readers open the current-clock
 * subkey once per value and fall back to fixed numbers, logging "Fail", when a value is missing.
 * Shared state is bsetBCLK, bstop and the pRegKey field that every reader reassigns.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using CommandCenter.Common;
using Microsoft.Win32;

namespace CommandCenter.Class
{
    /// <summary>
    /// Client for the PELRAVELClock_CC service. Settings go through PELRAVELClock.cfg. Readings come
    /// from registry values under PELRAVELClock_CC and its PELRAVELCurrentClock_CC subkey. Failures
    /// are logged as INI entries in PELRAVELClock.log. Registry values are kept in tenths: 1000
    /// reads as 100.0.
    /// </summary>
    public class Class_PELRAVELClockService : IDisposable
    {
        /// <summary>
        /// Only the exact text "AMD" skips the check for a running CPU_Frequency process; any other
        /// text, including the default "", keeps it.
        /// </summary>
        private string sMB;
        private Class_INI read_INI = null;
        private Class_INI Comm_INI2 = null;
        /// <summary>
        /// Each reader reopens this before use, so no reader depends on what another left here.
        /// </summary>
        private RegistryKey pRegKey = null;
        private String PELRAVELClock_key = "";
        private String CurrentClock_key = "";
        /// <summary>
        /// Set when GetClockValue gives up and cleared at the end of every call, so it is false
        /// whenever a call starts.
        /// </summary>
        private bool bstop = false;
        /// <summary>
        /// Starts true and is set again by SetClockValue; GetClockValue clears it once it has sent
        /// WM_WRITE_CMOS, so on CPUs that the CPU_Name test matches a pending set produces one
        /// write command, while other CPUs get it on every call.
        /// </summary>
        private bool bsetBCLK = true;

        private List<string> listTemp = new List<string>();
        public Class_MSIBIOSDataService Class_MSIBIOSDataService = null;

        private Boolean isDisposed = false;

        public Class_PELRAVELClockService(string smb = "")
        {
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\PELRAVELClock.cfg");
            // The log file is both read, for the START entry GetClockValue waits on, and written
            // with this class's "Fail" entries.
            Comm_INI2 = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\CommandCenter_Log\PELRAVELClock.log");
            sMB = smb;

            String basePath = AppDomain.CurrentDomain.BaseDirectory;

            bool is64 = Environment.Is64BitOperatingSystem;
            PELRAVELClock_key = !is64 ? @"Software\PELRAVEL\PELRAVELClock_CC" : @"Software\Wow6432Node\PELRAVEL\PELRAVELClock_CC";
            CurrentClock_key = !is64
                ? @"Software\PELRAVEL\PELRAVELClock_CC\PELRAVELCurrentClock_CC"
                : @"Software\Wow6432Node\PELRAVEL\PELRAVELClock_CC\PELRAVELCurrentClock_CC";

            Class_INI Comm_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\PELRAVELComm.cfg");
            Class_MSIBIOSDataService = new Class_MSIBIOSDataService();
        }

        /// <summary>
        /// As above, and names the clock generator the Comm service is to use (ComponentsUse in
        /// PELRAVELComm.cfg) when ClockGen is not empty.
        /// </summary>
        public Class_PELRAVELClockService(string ClockGen, string smb) : this(smb)
        {
            // Runs after the chained constructor has set up the cfg, the log and the key paths.
            Class_INI Comm_INI = new Class_INI("C:\\PELRAVEL\\Command Center\\PELRAVELComm.cfg");
            if (ClockGen != "")
            {
                Comm_INI.IniWriteValue("PELRAVELClock", "ComponentsUse", ClockGen);
            }
        }

        ~Class_PELRAVELClockService()
        {
            Dispose(false);
        }

        /// <summary>
        /// Reads String2 as hexadecimal: after uppercasing, a byte above 0x40 counts as a letter
        /// digit (byte minus 0x37, so 'A' is 10) and any other as a decimal digit (byte minus
        /// 0x30), each weighted by 16 to the power of its place from the right. "1f" becomes "1F":
        /// 15 + 1*16 = 31.0. Empty input gives 0.
        /// </summary>
        private double StringToInt(string String2)
        {
            String2 = String2.ToUpper();
            int i = 0;
            double f_Hex = 0;
            var result = Encoding.ASCII.GetBytes(String2);
            for (i = result.Length - 1; i >= 0; i--)
            {
                f_Hex += ((result[i] > (Byte) 0x40)
                    ? ((result[i] - 0x37) * (Math.Pow(0x10, (result.Length - 1 - i))))
                    : ((result[i] - 0x30) * (Math.Pow(0x10, (result.Length - 1 - i)))));
            }
            return f_Hex;
        }

        /// <summary>
        /// value = true asks for a pending set to be written before reading; the result is never 0,
        /// since zero and failures come back as 100.
        /// </summary>
        public double GetClockValue(Boolean value = false)
        {
            double Ret = 0;
            Object objRegData = null;
            bool bCPUFreq = true;
            Boolean bSetBLCK = false;

            int icount = 0;
            while (true)
            {
                // Non-AMD boards look for a running CPU_Frequency process on every poll; without
                // one, the wait gives up one poll earlier.
                if (!sMB.Equals("AMD"))
                {
                    bCPUFreq = (Process.GetProcessesByName("CPU_Frequency").Length != 0);
                }

                // The registry is read only once the log's PELRAVELClock START entry is "ok". Until
                // then the loop polls every 250 ms.
                if (Comm_INI2.IniReadValue("PELRAVELClock", "START").Equals("ok"))
                {
                    // While START is "ok" but the key is missing, the loop keeps polling as it
                    // does before START.
                    pRegKey = Registry.LocalMachine.OpenSubKey(PELRAVELClock_key);
                    if (pRegKey != null)
                    {
                        try
                        {
                            // The write command is sent when value is true and a set is pending,
                            // or on every call when CPU_Name does not contain the text tested
                            // here; once sent, SetClock is preferred over GetClock.
                            if ((bsetBCLK && value) || !MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake"))
                            {
                                var cli = new ServiceClient("PELRAVELClock_CC");
                                if (cli.status == ServiceControllerStatus.Running)
                                    cli.Execute(ServiceCommand.WM_WRITE_CMOS);

                                bsetBCLK = false;
                                bSetBLCK = true;
                            }

                            // After a write, SetClock is tried first with GetClock as fallback;
                            // without one, only GetClock is read.
                            objRegData = pRegKey.GetValue(bSetBLCK ? "SetClock" : "GetClock");
                            if (objRegData == null)
                                objRegData = pRegKey.GetValue("GetClock");

                            if (objRegData != null)
                            {
                                // A value that is not a DWORD makes this cast throw into the empty
                                // catch; a DWORD 995 reads as 99.5.
                                Ret = ((int) objRegData) / 10.0;
                                // A GetClock of 0 falls back to SetClock, and to 100.0 when that
                                // is missing too.
                                if (Ret == 0.0)
                                {
                                    objRegData = pRegKey.GetValue("SetClock");
                                    if (objRegData != null)
                                        Ret = ((int) objRegData) / 10.0;
                                    else
                                        Ret = 100.0;
                                }
                                break;
                            }
                            // START is "ok" and the key exists but neither value is there: 100.0
                            // is returned without waiting further.
                            Ret = 100.0;
                            icount = 0;
                        }
                        catch (Exception)
                        {
                        }
                        // Also reached after an exception, leaving Ret as it was; a 0 there turns
                        // into 100 below.
                        break;
                    }
                }
                // Timeout: with CPU_Frequency running, or on AMD, it trips at icount 6, after six
                // 250 ms waits, about 1.5 s; without it at icount 5, about 1.25 s. The log records
                // the counter and the process flag.
                if ((icount > 5 || (!bCPUFreq && icount > 4)) && !bstop)
                {
                    Comm_INI2.IniWriteValue("Command Center", "GetClockValue", "Fail");
                    Comm_INI2.IniWriteValue("Command Center", "GetClockValue_icount", icount.ToString());
                    Comm_INI2.IniWriteValue("Command Center", "GetClockValue_bCPUFreq", bCPUFreq.ToString());

                    bstop = true;
                    Ret = 100;
                    icount = 0;
                    break;
                }

                if (objRegData != null)
                {
                    break;
                }

                Thread.CurrentThread.Join(250);
                icount++;
            }

            bstop = false;
            // Zero is never returned; callers get 100 instead.
            if (Ret == 0)
                Ret = 100;
            return Ret;
        }

        /// <summary>
        /// Writes the clock with one decimal and invariant culture (100 becomes "100.0", with a
        /// period on any locale), then the ratio text, then REQ="on" last, and sends WM_STOP_MSG
        /// only if the service is Running.
        /// </summary>
        public void SetClockValue(double freq, String BLCKRatio = "1")
        {
            lock (LockRead.Class_Clock)
            {
                read_INI.IniWriteValue("SETVALUE", "SetClock", freq.ToString("0.0", CultureInfo.InvariantCulture));
                read_INI.IniWriteValue("SETVALUE", "CpuBLCKRatio", BLCKRatio);
                read_INI.IniWriteValue("SETVALUE", "REQ", "on");
                {
                    var cli = new ServiceClient("PELRAVELClock_CC");
                    if (cli.status == ServiceControllerStatus.Running)
                        cli.Execute(ServiceCommand.WM_STOP_MSG);
                    
                    // Set even when the service is not running, so the next GetClockValue(true)
                    // sends WM_WRITE_CMOS and reads SetClock.
                    bsetBCLK = true;
                }
            }
        }

        /// <summary>
        /// The loop body runs once, as every path breaks on the first pass. A missing key or value
        /// logs "Fail" and returns 800; a value that is not a DWORD throws into the empty catch and
        /// returns 0 with no log entry.
        /// </summary>
        public double GetCurrentFrequency()
        {
            double Ret = 0;
            Object objRegData = null;
            while (true)
            {
                pRegKey = Registry.LocalMachine.OpenSubKey(CurrentClock_key);
                if (pRegKey != null)
                {
                    try
                    {
                        objRegData = pRegKey.GetValue("CurrentFrequency");
                        if (objRegData != null)
                        {
                            // Tenths as elsewhere: 36000 reads as 3600.0.
                            Ret = ((int) objRegData) / 10.0;
                            break;
                        }

                        Comm_INI2.IniWriteValue("Command Center", "GetCurrentFrequency", "Fail");
                        Ret = 800;
                    }
                    catch (Exception)
                    {
                    }
                    break;
                }
                Comm_INI2.IniWriteValue("Command Center", "GetCurrentFrequency", "Fail");
                Ret = 800;
                break;
            }
            return Ret;
        }

        /// <summary>
        /// Same single-pass read of CurrentBaseClock, with 100 as the fallback and 0 when the value
        /// is not a DWORD.
        /// </summary>
        public double GetCurrentBaseClock()
        {
            double Ret = 0;
            Object objRegData = null;
            while (true)
            {
                pRegKey = Registry.LocalMachine.OpenSubKey(CurrentClock_key);
                if (pRegKey != null)
                {
                    try
                    {
                        objRegData = pRegKey.GetValue("CurrentBaseClock");
                        if (objRegData != null)
                        {
                            Ret = ((int) objRegData) / 10.0;
                            break;
                        }

                        Comm_INI2.IniWriteValue("Command Center", "GetCurrentBaseClock", "Fail");
                        Ret = 100;
                    }
                    catch (Exception)
                    {
                    }
                    break;
                }
                Comm_INI2.IniWriteValue("Command Center", "GetCurrentBaseClock", "Fail");
                Ret = 100;
                break;
            }
            return Ret;
        }

        /// <summary>
        /// Reads CurrentCoreRatio1 to CurrentCoreRatioN, one-based, reopening the key for each
        /// core: iCoreNo 4 reads four values, and 0 or less returns an empty list. Each missing key
        /// or value adds 8 and logs "Fail"; a value whose read throws is skipped, so the list can
        /// be shorter than iCoreNo.
        /// </summary>
        public List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> retlist = new List<double>();
            retlist.Clear();
            Object objRegData = null;
            String SCoreRatio = "";
            Double CoreRatio = 0;
            for (int i = 1; i < (iCoreNo + 1); i++)
            {
                while (true)
                {
                    pRegKey = Registry.LocalMachine.OpenSubKey(CurrentClock_key);
                    if (pRegKey != null)
                    {
                        SCoreRatio = "CurrentCoreRatio" + i.ToString();
                        try
                        {
                            objRegData = pRegKey.GetValue(SCoreRatio);
                            if (objRegData != null)
                            {
                                CoreRatio = ((int) objRegData) / 10.0;
                                retlist.Add(CoreRatio);
                                break;
                            }

                            Comm_INI2.IniWriteValue("Command Center", "GetCurrentCoreRatio", "Fail");
                            CoreRatio = 8;
                            retlist.Add(CoreRatio);
                        }
                        catch (Exception)
                        {
                        }
                        break;
                    }
                    Comm_INI2.IniWriteValue("Command Center", "GetCurrentCoreRatio", "Fail");
                    CoreRatio = 8;
                    retlist.Add(CoreRatio);
                    break;
                }
            }
            return retlist;
        }

        /// <summary>
        /// Same per-core read for CurrentCoreFrequency1 to N, with 800 as the fallback for a
        /// missing key or value.
        /// </summary>
        public List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> retlist = new List<double>();
            retlist.Clear();
            Object objRegData = null;
            String SCoreRatio = "";
            Double CoreRatio = 0;
            bool bCPUFreq = true;

            if (!sMB.Equals("AMD"))
            {
                bCPUFreq = (Process.GetProcessesByName("CPU_Frequency").Length != 0);
            }

            for (int i = 1; i < (iCoreNo + 1); i++)
            {
                while (true)
                {
                    pRegKey = Registry.LocalMachine.OpenSubKey(CurrentClock_key);
                    if (pRegKey != null)
                    {
                        SCoreRatio = "CurrentCoreFrequency" + i.ToString();
                        try
                        {
                            objRegData = pRegKey.GetValue(SCoreRatio);
                            if (objRegData != null)
                            {
                                CoreRatio = ((int) objRegData) / 10.0;
                                retlist.Add(CoreRatio);
                                break;
                            }

                            Comm_INI2.IniWriteValue("Command Center", "GetCurrentCoreFrequency", "Fail");
                            CoreRatio = 800;
                            retlist.Add(CoreRatio);
                        }
                        catch (Exception)
                        {
                        }
                        break;
                    }
                    Comm_INI2.IniWriteValue("Command Center", "GetCurrentCoreFrequency", "Fail");
                    CoreRatio = 800;
                    retlist.Add(CoreRatio);
                    break;
                }
            }
            return retlist;
        }

        /// <summary>
        /// Only marks the object disposed; neither branch releases anything, and repeat calls do
        /// nothing.
        /// </summary>
        protected virtual void Dispose(bool Diposing)
        {
            if (!isDisposed)
            {
                if (Diposing)
                {

                }

                isDisposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
