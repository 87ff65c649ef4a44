using System;
using System.Collections.Generic;
using System.Management;
using System.Threading;
using CommandCenter.Common;
using Microsoft.Win32;

namespace CommandCenter.Class
{
    /// <summary>
    /// Client of the CPU service (MSICPU_CC): requests go into MSICPU.cfg, the service is
    /// signalled with one of its commands, and answers are read back from
    /// HKLM\Software\PELRAVEL\MSICPU_CC (Wow6432Node on a 64-bit OS). Model-specific registers
    /// are read and written through the service; ratios and temperatures are taken from the
    /// architectural registers. LockRead.Class_CPU is the busy flag shared with the MSR calls of
    /// Class_PELRAVELCommService, so only one request is in the cfg file at a time.
    /// </summary>
    public class Class_MSICPUService : IDisposable
    {
        // Architectural MSRs (the same numbers SandyBridgeCPU names).
        private const uint PLATFORM_INFO = 0xCE;
        private const uint IA32_PERF_STS = 0x198;
        private const uint IA32_PERF_CTL = 0x199;
        private const uint IA32_THERM_STATUS = 0x19C;
        private const uint IA32_TEMPERATURE_TARGET = 0x1A2;
        private const uint TURBO_RATIO_LIMIT = 0x1AD;
        private const uint UNCORE_RATIO_LIMIT = 0x620;
        private const uint UNCORE_PERF_STATUS = 0x621;

        /// <summary>
        /// Mailbox command codes, sub-commands and offset domains the boards name; the values only
        /// tell them apart and travel to the service as they are.
        /// </summary>
        public enum MAILBOX_CMD_CODE
        {
            set_volt_if = 1,
            set_vsid
        }

        public enum MAILBOX_CMD_SUB
        {
            sub_vcore,
            sub_gfxvcore,
            sub_v_ring
        }

        public enum MAILBOX_OFFSET_INDEX
        {
            CPU_CORE,
            GT_AND_RING,
            CPU_SA,
            ANALOG_IO,
            PCH,
            DRAM_SVID
        }

        private Class_INI read_INI = null;
        private string MSICPU_key = "";
        private string MSICPUDefault_key = "";
        private bool isDisposed = false;

        public Class_MSICPUService()
        {
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICPU.cfg");
            bool IsX64 = Environment.Is64BitOperatingSystem;
            MSICPU_key = (!IsX64) ? "Software\\PELRAVEL\\MSICPU_CC" : "Software\\Wow6432Node\\PELRAVEL\\MSICPU_CC";
            MSICPUDefault_key = MSICPU_key + "\\Default";
        }

        ~Class_MSICPUService()
        {
            Dispose(false);
        }

        private int GetRegDWORD(string strKeyName, string strValueName, int dwDefault = 0)
        {
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(strKeyName);
            if (regKey != null)
            {
                try
                {
                    Object objvalue = regKey.GetValue(strValueName);
                    if (objvalue != null) dwDefault = Convert.ToInt32(objvalue);
                }
                catch (Exception e)
                {
                    Class_LogMessage.WriteLog(String.Format("CPU Get Regedit DWORD {0} Fail : {1}", strValueName, e.ToString()), true);
                }
                regKey.Close();
            }
            return dwDefault;
        }

        private string GetRegString(string strKeyName, string strValueName, string strDefault = "")
        {
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(strKeyName);
            if (regKey != null)
            {
                Object objvalue = regKey.GetValue(strValueName);
                if (objvalue != null) strDefault = objvalue.ToString();
                regKey.Close();
            }
            return strDefault;
        }

        /// <summary>
        /// Waits for the shared CPU busy flag, writes the request (section values in hex, REQ = "on")
        /// and signals the service. The caller reads the answer and clears the flag; a request that
        /// throws clears it here.
        /// </summary>
        private void Request(string Section, ServiceCommand Command, params KeyValuePair<string, long>[] Values)
        {
            while (!LockRead.Take(ref LockRead.Class_CPU))
                Thread.CurrentThread.Join(50);
            try
            {
                foreach (KeyValuePair<string, long> item in Values)
                    read_INI.IniWriteValue(Section, item.Key, string.Format("{0:X}", item.Value));
                read_INI.IniWriteValue(Section, "REQ", "on");
                ServiceClient cli = new ServiceClient("MSICPU_CC");
                if (cli.status == System.ServiceProcess.ServiceControllerStatus.Running)
                    cli.Execute(Command);
            }
            catch
            {
                LockRead.Class_CPU = false;
                throw;
            }
        }

        private static KeyValuePair<string, long> V(string Key, long Value)
        {
            return new KeyValuePair<string, long>(Key, Value);
        }

        #region MSR

        /// <summary>
        /// Reads one MSR on the given core; the service stores the halves as "[addr]_EAX" and
        /// "[addr]_ECX" like Class_PELRAVELCommService.readMSR.
        /// </summary>
        private uint ReadMSR(uint ADDR, ref uint i_ECX, int Core = 0)
        {
            uint iData = 0;
            Request("ReadMSR", ServiceCommand.WM_CPU_READ_MSR, V("ADDR", ADDR), V("CORE", Core));
            iData = (uint)GetRegDWORD(MSICPU_key, string.Format("{0:X}_EAX", ADDR));
            i_ECX = (uint)GetRegDWORD(MSICPU_key, string.Format("{0:X}_ECX", ADDR));
            LockRead.Class_CPU = false;
            return iData;
        }

        private void WriteMSR(uint ADDR, uint EAX, uint EDX)
        {
            Request("WriteMSR", ServiceCommand.WM_CPU_WRITE_MSR, V("ADDR", ADDR), V("EAX", EAX), V("EDX", EDX));
            LockRead.Class_CPU = false;
        }

        /// <summary>
        /// Max is the maximum non-turbo ratio (PLATFORM_INFO bits 15:8), Min the maximum
        /// efficiency ratio (bits 47:40).
        /// </summary>
        public void getCPUMaxMinNonTurboRatio(ref int Max, ref int Min)
        {
            uint edx = 0;
            uint eax = ReadMSR(PLATFORM_INFO, ref edx);
            Max = (int)((eax >> 8) & 0xFF);
            Min = (int)((edx >> 8) & 0xFF);
        }

        /// <summary>
        /// Fills CoreMaxTurboRatio with the turbo ratio limit for 1..CoreNum active cores
        /// (TURBO_RATIO_LIMIT, one byte each, at most eight) and returns the highest in
        /// MaxTurboRatio. bClear empties the list first.
        /// </summary>
        public void getCPUMaxTurboRatio(int CoreNum, ref int MaxTurboRatio, ref List<int> CoreMaxTurboRatio, bool bClear)
        {
            uint edx = 0;
            uint eax = ReadMSR(TURBO_RATIO_LIMIT, ref edx);
            ulong limits = ((ulong)edx << 32) | eax;
            if (bClear) CoreMaxTurboRatio.Clear();
            MaxTurboRatio = 0;
            for (int i = 0; i < Math.Min(Math.Max(CoreNum, 1), 8); i++)
            {
                int ratio = (int)((limits >> (8 * i)) & 0xFF);
                CoreMaxTurboRatio.Add(ratio);
                MaxTurboRatio = Math.Max(MaxTurboRatio, ratio);
            }
        }

        /// <summary>
        /// The current turbo ratio limits for 1..CoreNo active cores, as getCPUMaxTurboRatio.
        /// </summary>
        public void GetCoreRatioMutilper(int CoreNo, ref List<int> CoreRatio)
        {
            int max = 0;
            getCPUMaxTurboRatio(CoreNo, ref max, ref CoreRatio, true);
        }

        /// <summary>
        /// Writes the per-core turbo ratio limits (one byte each for 1..8 active cores); limits
        /// past the list keep the last value given.
        /// </summary>
        public void setCoreCPURatiolimit(int CoreNo, List<int> CoreRatio)
        {
            if (CoreRatio == null || CoreRatio.Count == 0) return;
            ulong limits = 0;
            for (int i = 0; i < 8; i++)
                limits |= ((ulong)(byte)CoreRatio[Math.Min(i, CoreRatio.Count - 1)]) << (8 * i);
            WriteMSR(TURBO_RATIO_LIMIT, (uint)(limits & 0xFFFFFFFF), (uint)(limits >> 32));
        }

        /// <summary>
        /// The ratio the processor runs at now (IA32_PERF_STATUS bits 15:8).
        /// </summary>
        public float getCPUMutilper()
        {
            uint edx = 0;
            return (float)((ReadMSR(IA32_PERF_STS, ref edx) >> 8) & 0xFF);
        }

        /// <summary>
        /// The ratio last requested (IA32_PERF_CTL bits 15:8).
        /// </summary>
        public float GetCPUsetMutilper()
        {
            uint edx = 0;
            return (float)((ReadMSR(IA32_PERF_CTL, ref edx) >> 8) & 0xFF);
        }

        /// <summary>
        /// The ring ratio now (UNCORE_PERF_STATUS bits 6:0).
        /// </summary>
        public float getRingMutilper()
        {
            uint edx = 0;
            return (float)(ReadMSR(UNCORE_PERF_STATUS, ref edx) & 0x7F);
        }

        /// <summary>
        /// The highest ring ratio set (UNCORE_RATIO_LIMIT bits 6:0).
        /// </summary>
        public float GetRingsetMutilper()
        {
            uint edx = 0;
            return (float)(ReadMSR(UNCORE_RATIO_LIMIT, ref edx) & 0x7F);
        }

        /// <summary>
        /// Sets the lowest and highest ring ratio to value (UNCORE_RATIO_LIMIT bits 14:8 and 6:0).
        /// </summary>
        public void setRingMutilper(float value)
        {
            uint ratio = (uint)value & 0x7F;
            WriteMSR(UNCORE_RATIO_LIMIT, (ratio << 8) | ratio, 0);
        }

        /// <summary>
        /// The digital readout of the core thermal sensor: how many degrees the core is below
        /// Tjmax (IA32_THERM_STATUS bits 22:16).
        /// </summary>
        public int getCPUCoreTemp()
        {
            uint edx = 0;
            return (int)((ReadMSR(IA32_THERM_STATUS, ref edx) >> 16) & 0x7F);
        }

        /// <summary>
        /// Tjmax in degrees (IA32_TEMPERATURE_TARGET bits 23:16).
        /// </summary>
        public int getCPUCoreTempTjmax()
        {
            uint edx = 0;
            return (int)((ReadMSR(IA32_TEMPERATURE_TARGET, ref edx) >> 16) & 0xFF);
        }

        /// <summary>
        /// The temperature of each of the first CoreNo cores in degrees.
        /// </summary>
        public List<int> getCoreTemperature(int CoreNo)
        {
            List<int> temperature = new List<int>();
            int tjmax = getCPUCoreTempTjmax();
            for (int i = 0; i < CoreNo; i++)
            {
                uint edx = 0;
                temperature.Add(tjmax - (int)((ReadMSR(IA32_THERM_STATUS, ref edx, i) >> 16) & 0x7F));
            }
            return temperature;
        }

        #endregion

        #region Service requests

        /// <summary>
        /// Asks for a new CPU ratio. SetByBios tells the service to hand the ratio to the BIOS
        /// setting as well; bAllCore applies it to every core.
        /// </summary>
        public void setCPUMutilper(float Ratio, bool SetByBios, bool bAllCore = true)
        {
            Request("setCPUMutilper", ServiceCommand.WM_RESET_CPU_RATIO, V("Ratio", (long)Ratio), V("SetByBios", SetByBios ? 1 : 0), V("AllCore", bAllCore ? 1 : 0));
            LockRead.Class_CPU = false;
        }

        /// <summary>
        /// Asks for one ratio per core (Core0, Core1, ...) for the first CoreNo cores.
        /// </summary>
        public void setCoreCPUMutilper(int CoreNo, List<float> Ratio)
        {
            List<KeyValuePair<string, long>> values = new List<KeyValuePair<string, long>>();
            values.Add(V("CoreNo", CoreNo));
            for (int i = 0; i < CoreNo && i < Ratio.Count; i++)
                values.Add(V("Core" + i, (long)Ratio[i]));
            Request("setCoreCPUMutilper", ServiceCommand.WM_RESET_CPU_RATIO, values.ToArray());
            LockRead.Class_CPU = false;
        }

        /// <summary>
        /// Sets the base clock in the unit the boards pass it.
        /// </summary>
        public void setCPUClock(int Clock)
        {
            Request("setCPUClock", ServiceCommand.WM_SET_CPU_CLOCK, V("Clock", Clock));
            LockRead.Class_CPU = false;
        }

        public void setMailBoxData(int Command, int ID, int Data, bool bData = false)
        {
            Request("setMailBoxData", ServiceCommand.WM_SET_MAILBOX, V("CMD", Command), V("ID", ID), V("DATA", Data), V("bDATA", bData ? 1 : 0));
            LockRead.Class_CPU = false;
        }

        /// <summary>
        /// Data is "MailBox_[cmd]_[id]" (hex) as the service stores it; it keeps the caller's
        /// value when nothing was stored.
        /// </summary>
        public void getMailBoxData(int Command, int ID, ref int Data)
        {
            Request("getMailBoxData", ServiceCommand.WM_GET_MAILBOX, V("CMD", Command), V("ID", ID));
            Data = GetRegDWORD(MSICPU_key, string.Format("MailBox_{0:X}_{1:X}", Command, ID), Data);
            LockRead.Class_CPU = false;
        }

        public void setMailBoxOffsetData(int ID, int Data)
        {
            Request("setMailBoxOffsetData", ServiceCommand.WM_SET_MAILBOX_OFFSET, V("ID", ID), V("DATA", Data));
            LockRead.Class_CPU = false;
        }

        public void getMailBoxOffsetData(int ID, ref int Data)
        {
            Request("getMailBoxOffsetData", ServiceCommand.WM_GET_MAILBOX_OFFSET, V("ID", ID));
            Data = GetRegDWORD(MSICPU_key, string.Format("MailBoxOffset_{0:X}", ID), Data);
            LockRead.Class_CPU = false;
        }

        /// <summary>
        /// Runs CPUID with the leaf in EAX and the sub-leaf in ECX; regs gets EAX, EBX, ECX, EDX.
        /// </summary>
        public void CPUID(ref uint[] regs, uint Leaf = 0, uint SubLeaf = 0)
        {
            if (regs == null || regs.Length < 4) regs = new uint[4];
            Request("CPUID", ServiceCommand.WM_CPUID_MSG, V("EAX", Leaf), V("ECX", SubLeaf));
            regs[0] = (uint)GetRegDWORD(MSICPU_key, "CPUID_EAX");
            regs[1] = (uint)GetRegDWORD(MSICPU_key, "CPUID_EBX");
            regs[2] = (uint)GetRegDWORD(MSICPU_key, "CPUID_ECX");
            regs[3] = (uint)GetRegDWORD(MSICPU_key, "CPUID_EDX");
            LockRead.Class_CPU = false;
        }

        /// <summary>
        /// Reads one register of the AMD system management unit; the answer is "[addr]_SMU".
        /// </summary>
        public uint READ_SMU(uint Address, uint Argument = 0)
        {
            Request("READ_SMU", ServiceCommand.WM_READ_SMU_MSG, V("ADDR", Address), V("ARG", Argument));
            uint value = (uint)GetRegDWORD(MSICPU_key, string.Format("{0:X}_SMU", Address));
            LockRead.Class_CPU = false;
            return value;
        }

        #endregion

        #region Defaults stored by the service at start

        /// <summary>
        /// Reads one start value (named after what it holds, such as "GetCPUsetMutilper" or
        /// "MailBoxData_CPURatio") from the Default key; asks the service for the values once when
        /// the key is missing. value keeps what the caller passed when the name is not there.
        /// </summary>
        public void GetDefaultValue(string Name, ref float value)
        {
            if (Registry.LocalMachine.OpenSubKey(MSICPUDefault_key) == null)
            {
                Request("GetDefaultValue", ServiceCommand.WM_CPU_DEFAULT_MSG);
                LockRead.Class_CPU = false;
            }
            float result;
            if (float.TryParse(GetRegString(MSICPUDefault_key, Name), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out result))
                value = result;
        }

        /// <summary>
        /// The turbo ratio limits the board started with (TurboRatioLimit_0 ... for 1..CoreNo
        /// active cores); the list is refilled.
        /// </summary>
        public void getDefaultCPUTurboRatio(int CoreNo, ref List<int> TurboRatioLimit)
        {
            TurboRatioLimit.Clear();
            for (int i = 0; i < Math.Min(Math.Max(CoreNo, 1), 8); i++)
            {
                float ratio = 0;
                GetDefaultValue("TurboRatioLimit_" + i, ref ratio);
                TurboRatioLimit.Add((int)ratio);
            }
        }

        /// <summary>
        /// Thermal design power in watts.
        /// </summary>
        public int getTDP()
        {
            float tdp = 0;
            GetDefaultValue("TDP", ref tdp);
            return (int)tdp;
        }

        /// <summary>
        /// Integrated graphics frequency in GHz, the unit the boards scale by VOLT_UNIT.
        /// </summary>
        public float getIGDFrequency()
        {
            float frequency = 0;
            GetDefaultValue("IGDFrequency", ref frequency);
            return frequency;
        }

        /// <summary>
        /// Base clock in MHz.
        /// </summary>
        public double getCoreClock()
        {
            float clock = 0;
            GetDefaultValue("CoreClock", ref clock);
            return clock;
        }

        #endregion

        #region Processor identity (WMI)

        /// <summary>
        /// CPU_ID is the processor signature, MarketName its brand string (such as "Intel(R)
        /// Core(TM) i7-4770K CPU @ 3.50GHz") and CPUName the family the service recognised it as
        /// (such as "Haswell" or "SkyLake-X"), as the service stored them at start. The brand string
        /// falls back to the system's processor name when the service has none.
        /// </summary>
        public void getCPUInfo_Name(ref string CPU_ID, ref string MarketName, ref string CPUName)
        {
            if (Registry.LocalMachine.OpenSubKey(MSICPUDefault_key) == null)
            {
                Request("GetDefaultValue", ServiceCommand.WM_CPU_DEFAULT_MSG);
                LockRead.Class_CPU = false;
            }
            CPU_ID = GetRegString(MSICPUDefault_key, "CPU_ID", CPU_ID);
            CPUName = GetRegString(MSICPUDefault_key, "CPU_Name", CPUName);
            MarketName = GetRegString(MSICPUDefault_key, "CPU_MarketName", "");
            if (string.IsNullOrEmpty(MarketName))
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Name FROM Win32_Processor"))
                {
                    foreach (ManagementObject item in searcher.Get())
                    {
                        MarketName = Convert.ToString(item["Name"]).Trim();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// One of the identity texts the service stored at start (such as "CPU_Socket"); when it
        /// has none, the system's processor property Fallback (if any, with Suffix), else "".
        /// </summary>
        private string GetInfo(string Name, string Fallback = null, string Suffix = "")
        {
            if (Registry.LocalMachine.OpenSubKey(MSICPUDefault_key) == null)
            {
                Request("GetDefaultValue", ServiceCommand.WM_CPU_DEFAULT_MSG);
                LockRead.Class_CPU = false;
            }
            string value = GetRegString(MSICPUDefault_key, Name, "");
            if (string.IsNullOrEmpty(value) && Fallback != null)
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT " + Fallback + " FROM Win32_Processor"))
                {
                    foreach (ManagementObject item in searcher.Get())
                    {
                        value = Convert.ToString(item[Fallback]).Trim();
                        if (value.Length > 0) value += Suffix;
                        break;
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Level 1 data and instruction cache sizes as the information page shows them.
        /// </summary>
        public void getCPUInfo_L1(ref string L1Data, ref string L1Inst)
        {
            L1Data = GetInfo("CPU_L1D");
            L1Inst = GetInfo("CPU_L1I");
        }

        /// <summary>
        /// Level 2 and level 3 cache sizes.
        /// </summary>
        public void getCPUInfo_Level(ref string Level2, ref string Level3)
        {
            Level2 = GetInfo("CPU_L2", "L2CacheSize", " KBytes");
            Level3 = GetInfo("CPU_L3", "L3CacheSize", " KBytes");
        }

        /// <summary>
        /// Socket, process technology, specification, package and instruction sets.
        /// </summary>
        public void getCPUInfo_Other(ref string Socket, ref string Technology, ref string Specification, ref string Package, ref string Instruction)
        {
            Socket = GetInfo("CPU_Socket", "SocketDesignation");
            Technology = GetInfo("CPU_Technology");
            Specification = GetInfo("CPU_Specification", "Name");
            Package = GetInfo("CPU_Package");
            Instruction = GetInfo("CPU_Instruction");
        }

        public void getCPUCoreAndThreadNumber(ref int Core, ref int Thread)
        {
            Core = 0;
            Thread = 0;
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT NumberOfCores, NumberOfLogicalProcessors FROM Win32_Processor"))
            {
                foreach (ManagementObject item in searcher.Get())
                {
                    Core += Convert.ToInt32(item["NumberOfCores"]);
                    Thread += Convert.ToInt32(item["NumberOfLogicalProcessors"]);
                }
            }
        }

        public int getCoreNum()
        {
            int core = 0, thread = 0;
            getCPUCoreAndThreadNumber(ref core, ref thread);
            return core;
        }

        #endregion

        protected virtual void Dispose(bool Diposing)
        {
            if (!isDisposed)
            {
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
