using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using CommandCenter.Class;
using CommandCenter.MB;
using Microsoft.Win32;

namespace CommandCenter.SharedMemory
{
    /// <summary>
    /// Publishes the board's overclocking and monitor values in two named file mappings that other
    /// programs read: "MCCHMSharedMemory" holds the SharedBlock (header, OC, monitor, info and DRAM
    /// entries) and "MCCOCSharedMemory" the OCOVSharedBlock through which a remote program asks
    /// for new settings. This piece holds the state, the mappings and the start: the constructor
    /// fills the block from the board (one thread per TD_INIT_ part), writes it out, then keeps
    /// the monitor values fresh (bw_HWMonitor) and answers setting requests (bw_OCOVMemory).
    /// </summary>
    internal partial class SharedMemory
    {
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern IntPtr CreateFileMapping(IntPtr hFile, IntPtr lpFileMappingAttributes, FileMapProtection flProtect, uint dwMaximumSizeHigh, uint dwMaximumSizeLow, string lpName);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr MapViewOfFile(IntPtr hFileMappingObject, FileMapAccess dwDesiredAccess, uint dwFileOffsetHigh, uint dwFileOffsetLow, UIntPtr dwNumberOfBytesToMap);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool UnmapViewOfFile(IntPtr lpBaseAddress);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr hObject);

        private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);

        /// <summary>
        /// Win32 values, used here as the 16- and 32-core limits of the per-core entries.
        /// </summary>
        private const int EWX_FORCEIFHUNG = 0x10;
        private const int TOKEN_ADJUST_PRIVILEGES = 0x20;

        /// <summary>
        /// The board's fan codes (getFanControl 59 to 65) in the order of the fan entries.
        /// </summary>
        private enum SensorType
        {
            CPUCITCFAN = 59,
            CPUFAN2,
            SYSTEM1FAN,
            SYSTEM2FAN,
            SYSTEM3FAN,
            SYSTEM4FAN,
            SYSTEM5FAN
        }

        /// <summary>
        /// The board's getVol/setVol items behind each setting, named by the table they are
        /// checked against (vt.Vol1 is SYSTEMINFOR.Vol1, vt.DDRRef is RefVol1, vt.VolOffset1 is
        /// Offset1 and so on).
        /// </summary>
        private enum VoltageStatusType
        {
            GPUVOLT = Mainboard.SYSTEMINFOR.GPURatio,
            GPUFREQ = Mainboard.SYSTEMINFOR.GPUFrequency,
            COREVOLT = Mainboard.SYSTEMINFOR.Vol1,
            CPUSAVOLT = Mainboard.SYSTEMINFOR.Vol1,
            PCHVOLT = Mainboard.SYSTEMINFOR.Vol2,
            IOVOLT = Mainboard.SYSTEMINFOR.Vol3,
            CPUSAVOLT2 = Mainboard.SYSTEMINFOR.Vol4,
            VCCSTLL = Mainboard.SYSTEMINFOR.Vol5,
            DRAMSU = Mainboard.SYSTEMINFOR.Vol6,
            DRAMVOLT = Mainboard.SYSTEMINFOR.RefVol1,
            DRAMAB = Mainboard.SYSTEMINFOR.RefVol2,
            DRAMCD = Mainboard.SYSTEMINFOR.RefVol3,
            DRAMAD = Mainboard.SYSTEMINFOR.RefVol4,
            DRAM_VDD2 = Mainboard.SYSTEMINFOR.RefVol5,
            NBVDDP_DRAM_VTTP = Mainboard.SYSTEMINFOR.RefVol6,
            nbVDDA_DRAM_VREF = Mainboard.SYSTEMINFOR.RefVol7,
            nbVDDT_DRAM_ABCD = Mainboard.SYSTEMINFOR.RefVol8,
            SB_VDDR5Q = Mainboard.SYSTEMINFOR.RefVol9,
            SB_VDDPHY = Mainboard.SYSTEMINFOR.RefVol10,
            CORE_VOLTAGE_OFFSET = Mainboard.SYSTEMINFOR.Offset1,
            DRAM_VOLTAGE_OFFSET = Mainboard.SYSTEMINFOR.Offset2,
            GPU_VOLTAGE_OFFSET = Mainboard.SYSTEMINFOR.Offset3,
            CACHE_VOLTAGE_OFFSET = Mainboard.SYSTEMINFOR.Offset4,
            SA_VOLTAGE_OFFSET = Mainboard.SYSTEMINFOR.Offset5,
            VDDNB_VOLTAGE_OFFSET = Mainboard.SYSTEMINFOR.Offset6
        }

        /// <summary>
        /// SystemInfor keys: 100 is the CPU vendor and 101 the chipset, as the boards answer them;
        /// the others are asked only here and read "" on boards that do not know them.
        /// </summary>
        private static class DataConvert
        {
            public enum SystemInfo
            {
                CPU = 100,
                Chipset = 101,
                Genie_Mode = 60000,
                Desktop_Series,
                PCI_ID_2,
                PCI_ID_3
            }
        }

        /// <summary>
        /// AMD OverDrive is the tool the AMD memory timings are shown with; its entries stay in the
        /// block only when it is installed.
        /// </summary>
        private static class AMDSpecial
        {
            public static bool CheckAODInstall()
            {
                foreach (RegistryView view in new[] { RegistryView.Registry64, RegistryView.Registry32 })
                {
                    using (RegistryKey uninstall = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view).OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall"))
                    {
                        if (uninstall == null) continue;
                        foreach (string name in uninstall.GetSubKeyNames())
                        {
                            using (RegistryKey app = uninstall.OpenSubKey(name))
                            {
                                string display = app == null ? null : app.GetValue("DisplayName") as string;
                                if (display != null && display.IndexOf("AMD OverDrive", StringComparison.OrdinalIgnoreCase) != -1)
                                    return true;
                            }
                        }
                    }
                }
                return false;
            }
        }

        private Mainboard sMB = null;
        private Class_INI read_INI = null;
        private Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private Class_MSIDDRService Class_MSIDDRService = null;
        private Class_MSICPUService Class_MSICPUService = null;
        private Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;

        private SharedBlock gpSharedBlock;
        private OCOVSharedBlock gpSharedBlock_1;
        private IntPtr m_hMapFile = IntPtr.Zero;
        private IntPtr m_pMapAddr = IntPtr.Zero;
        private IntPtr m_hMapFile_1 = IntPtr.Zero;
        private IntPtr m_pMapAddr_1 = IntPtr.Zero;

        private BackgroundWorker bw_HWMonitor = null;
        private BackgroundWorker bw_OCOVMemory = null;

        /// <summary>
        /// Values applied from the last request, one per OCOV_MONITOR_TARGET entry; -1 is unset.
        /// </summary>
        private float[] dwOverclocking = new float[48];
        private List<string> csDDRItem = new List<string>();
        private List<byte> bDIMM = new List<byte>();
        private List<double> GetCurrentCoreFrequency = new List<double>();

        private bool bDefault = true;
        private bool SetValue = false;
        private bool bOCOVNowSetting = false;
        private bool bSetSCEWIN = false;
        private bool bStopSHMemory = false;
        private bool binit1end = false;
        private bool binit2end = false;
        private bool binit3end = false;
        private bool binit4end = false;
        private bool binit5end = false;
        private bool binit7end = false;

        private int iRebootCount = 0;
        private int iAMDRebootCount = 0;
        private int isyncchannel = 0;
        private int itemp = 0;
        private int CPUCore = 0;
        private int CPUFanSpeed = 0;
        private double currentFSB = 0;
        private float fGPUFreq = 0;
        private string readline = "";

        public SharedMemory(Mainboard mb)
        {
            sMB = mb;
            Class_MSIBIOSDataService = mb.Class_MSIBIOSDataService;
            Class_MSIDDRService = mb.Class_MSIDDRService;
            Class_MSICPUService = mb.Class_MSICPUService;
            Class_PELRAVELSuperIOService = mb.Class_PELRAVELSuperIOService;
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            for (int i = 0; i < dwOverclocking.Length; i++)
                dwOverclocking[i] = -1;
            gpSharedBlock_1.OCOVSetting = new float[48];
            if (Class_MSICPUService != null)
                CPUCore = Class_MSICPUService.getCoreNum();

            // Each part of the block is filled on its own thread; the block is written out once
            // all of them are done.
            Thread[] parts =
            {
                new Thread(TD_INIT_DRAMTiming), new Thread(TD_INIT_RATIO), new Thread(TD_INIT_VOL),
                new Thread(TD_INIT_RefVOL), new Thread(TD_INIT_OffsetVOL), new Thread(TD_INIT_Other)
            };
            foreach (Thread part in parts) { part.IsBackground = true; part.Start(); }
            foreach (Thread part in parts) part.Join();

            gpSharedBlock.header = BuildHeader();
            m_pMapAddr = OpenMapping("MCCHMSharedMemory", Marshal.SizeOf(typeof(SharedBlock)), ref m_hMapFile);
            m_pMapAddr_1 = OpenMapping("MCCOCSharedMemory", Marshal.SizeOf(typeof(OCOVSharedBlock)), ref m_hMapFile_1);
            if (m_pMapAddr != IntPtr.Zero)
                Marshal.StructureToPtr(gpSharedBlock, m_pMapAddr, false);
            if (m_pMapAddr_1 != IntPtr.Zero)
                Marshal.StructureToPtr(gpSharedBlock_1, m_pMapAddr_1, false);

            bw_HWMonitor = new BackgroundWorker();
            bw_HWMonitor.WorkerReportsProgress = true;
            bw_HWMonitor.WorkerSupportsCancellation = true;
            bw_HWMonitor.DoWork += new DoWorkEventHandler(bw_HWMonitor_DoWork);
            bw_HWMonitor.RunWorkerAsync();

            bw_OCOVMemory = new BackgroundWorker();
            bw_OCOVMemory.WorkerSupportsCancellation = true;
            bw_OCOVMemory.DoWork += new DoWorkEventHandler(bw_OCOVMemory_DoWork);
            bw_OCOVMemory.RunWorkerAsync();
        }

        /// <summary>
        /// Counts the entries of each kind in SharedBlock, so a reader can walk the block.
        /// </summary>
        private static MAHM_SHARED_MEMORY_HEADER BuildHeader()
        {
            MAHM_SHARED_MEMORY_HEADER header = new MAHM_SHARED_MEMORY_HEADER();
            foreach (System.Reflection.FieldInfo field in typeof(SharedBlock).GetFields())
            {
                if (field.FieldType == typeof(MAHM_SHARED_MEMORY_OCOV_ENTRY)) header.dwNumOCOVEntries++;
                else if (field.FieldType == typeof(MAHM_SHARED_MEMORY_MONITOR_ENTRY)) header.dwNumMonitorEntries++;
                else if (field.FieldType == typeof(MAHM_SHARED_MEMORY_INFO_ENTRY)) header.dwNumInfoEntries++;
                else if (field.FieldType == typeof(MAHM_SHARED_MEMORY_DRAM_ENTRY)) header.dwNumDRAMEntries++;
            }
            header.dwSignature = 0x4D41484D; // "MAHM"
            header.dwVersion = 0x00010000;
            header.dwHeaderSize = (uint)Marshal.SizeOf(typeof(MAHM_SHARED_MEMORY_HEADER));
            header.dwOCOVEntrySize = (uint)Marshal.SizeOf(typeof(MAHM_SHARED_MEMORY_OCOV_ENTRY));
            header.dwMonitorEntrySize = (uint)Marshal.SizeOf(typeof(MAHM_SHARED_MEMORY_MONITOR_ENTRY));
            header.dwInfoEntrySize = (uint)Marshal.SizeOf(typeof(MAHM_SHARED_MEMORY_INFO_ENTRY));
            header.dwDRAMEntrySize = (uint)Marshal.SizeOf(typeof(MAHM_SHARED_MEMORY_DRAM_ENTRY));
            return header;
        }

        /// <summary>
        /// Creates (or opens, when another process made it first) a named mapping backed by the
        /// paging file and maps all of it; IntPtr.Zero when that fails, and the error is logged.
        /// </summary>
        private IntPtr OpenMapping(string Name, int Size, ref IntPtr hMapFile)
        {
            hMapFile = CreateFileMapping(INVALID_HANDLE_VALUE, IntPtr.Zero, FileMapProtection.PageReadWrite, 0, (uint)Size, Name);
            if (hMapFile == IntPtr.Zero)
            {
                read_INI.IniWriteValue("MSICCRS", "MAP_ERROR", Marshal.GetLastWin32Error().ToString());
                return IntPtr.Zero;
            }
            IntPtr pMapAddr = MapViewOfFile(hMapFile, FileMapAccess.FileMapAllAccess, 0, 0, UIntPtr.Zero);
            if (pMapAddr == IntPtr.Zero)
                read_INI.IniWriteValue("MSICCRS", "MAP_ERROR", Marshal.GetLastWin32Error().ToString());
            return pMapAddr;
        }

        /// <summary>
        /// Stops the workers and releases both mappings.
        /// </summary>
        public void CloseSharedMemory()
        {
            bStopSHMemory = true;
            if (bw_HWMonitor != null) bw_HWMonitor.CancelAsync();
            if (m_pMapAddr != IntPtr.Zero) { UnmapViewOfFile(m_pMapAddr); m_pMapAddr = IntPtr.Zero; }
            if (m_hMapFile != IntPtr.Zero) { CloseHandle(m_hMapFile); m_hMapFile = IntPtr.Zero; }
            if (m_pMapAddr_1 != IntPtr.Zero) { UnmapViewOfFile(m_pMapAddr_1); m_pMapAddr_1 = IntPtr.Zero; }
            if (m_hMapFile_1 != IntPtr.Zero) { CloseHandle(m_hMapFile_1); m_hMapFile_1 = IntPtr.Zero; }
        }

        /// <summary>
        /// Reads a value the board gave as text ("1.2500", "Auto" is 0).
        /// </summary>
        private double StringToDouble(string Value)
        {
            double result;
            return double.TryParse(Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out result) ? result : 0;
        }

        /// <summary>
        /// Applies one DRAM timing on the selected channel, or on all channels when none is given.
        /// </summary>
        private void SetDRAMTiming(int Timing, int Value, int Channel)
        {
            sMB.SetTimingValue(Timing, Value, Channel);
        }

        private void SetDRAMTiming(int Timing, string Value)
        {
            sMB.SetTimingValue(Timing, Value, isyncchannel);
        }

        /// <summary>
        /// Reloads the DRAM timing entries after the channel changed.
        /// </summary>
        private void ShowTiming()
        {
            TD_INIT_DRAMTiming();
        }
    }
}
