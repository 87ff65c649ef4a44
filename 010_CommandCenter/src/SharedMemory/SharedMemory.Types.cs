/*
 * Defines the marshalled layout of a block of overclocking, sensor, board-information and DRAM
 * entries, together with the Win32 flags used to open file mappings. Each layout is fixed size:
 * strings are inline UTF-16 buffers and arrays have fixed lengths, so each struct's unmanaged size
 * can be worked out from its fields alone. It also holds the CPU base-clock path. SetCPUClock_SM
 * decides whether a new base clock needs a restart, and SetCPUClock_SM1 either writes it as a BIOS
 * setting (counting reboots) or applies it at once through sMB. Small helpers raise the shutdown
 * privilege before exiting Windows, take an absolute difference and parse hexadecimal text.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using CommandCenter.MB;

namespace CommandCenter.SharedMemory
{
    partial class SharedMemory
    {
        #region IOCTL
        /// <summary>
        /// Win32 page-protection and section attribute flags for creating a file mapping; since it
        /// is a Flags enum, one page value can be OR-ed with a section value, e.g. PageReadWrite |
        /// SectionCommit gives 0x8000004.
        /// </summary>
        [Flags]
        public enum FileMapProtection : uint
        {
            PageReadonly = 0x02,
            PageReadWrite = 0x04,
            PageWriteCopy = 0x08,
            PageExecuteRead = 0x20,
            PageExecuteReadWrite = 0x40,
            SectionCommit = 0x8000000,
            SectionImage = 0x1000000,
            SectionNoCache = 0x10000000,
            SectionReserve = 0x4000000,
        }

        /// <summary>
        /// Win32 desired-access flags for mapping a view; FileMapAllAccess (0x1f) already includes
        /// the Copy, Write and Read bits, but not FileMapExecute (0x20).
        /// </summary>
        [Flags]
        public enum FileMapAccess : uint
        {
            FileMapCopy = 0x0001,
            FileMapWrite = 0x0002,
            FileMapRead = 0x0004,
            FileMapAllAccess = 0x001f,
            FileMapExecute = 0x0020,
        }
        #endregion

        #region AOI Shared Memory Application
        public enum OCGenieItem
        {
            OCGenieDisabled = 0,
            OCGenieEnabled = 1
        }
        /// <summary>
        /// Values start at 1 and rise by one, so Channel4 is 4, ChannelAll is 5 and ChannelAB is
        /// 10; zero is not a member.
        /// </summary>
        public enum ChannelItem
        {
            Channel1 = 1,
            Channel2,
            Channel3,
            Channel4,
            ChannelAll,
            ChannelA,
            ChannelB,
            ChannelC,
            ChannelD,
            ChannelAB
        }
        /// <summary>
        /// Numbered from 1, so Auto is 4.
        /// </summary>
        public enum FanControlItem
        {
            FullSpeed = 1,
            HighSpeed,
            HalfSpeed,
            Auto
        }
        /// <summary>
        /// Numbered from 1, so CPUPhaseDisabled is 3.
        /// </summary>
        public enum CPUPhaseItem
        {
            CPUPhaseAuto = 1,
            CPUPhaseAPSMode,
            CPUPhaseDisabled
        }
        public enum LEDAllItem
        {
            LEDAllOFF = 0,
            LEDAllON
        }
        /// <summary>
        /// Implicitly numbered from 0 and in the same order as the entry fields of SharedBlock. The
        /// 42 OCOV targets take 0 to 41 (OCOV_TWCL is 41), so MONITOR_CPUSensorVolt is 42,
        /// MONITOR_CPUCoreFrequency_0 is 68 and MONITOR_GPUFrequency is 100. Inserting or
        /// reordering a member shifts every later value.
        /// </summary>
        public enum OCOV_MONITOR_TARGET
        {
            // OC
            OCOV_OCGenie,
            OCOV_BaseClock,
            OCOV_Ratio,
            OCOV_RingRatio,
            OCOV_GPURatio,
            OCOV_Vol1,
            OCOV_Vol2,
            OCOV_Vol3,
            OCOV_Vol4,
            OCOV_Vol5,
            OCOV_Vol6,
            OCOV_RefVol1,
            OCOV_RefVol2,
            OCOV_RefVol3,
            OCOV_RefVol4,
            OCOV_RefVol5,
            OCOV_RefVol6,
            OCOV_RefVol7,
            OCOV_RefVol8,
            OCOV_RefVol9,
            OCOV_RefVol10,
            OCOV_VolOffset1,
            OCOV_VolOffset2,
            OCOV_VolOffset3,
            OCOV_VolOffset4,
            OCOV_VolOffset5,
            OCOV_VolOffset6,
            OCOV_CPUFanControl,
            OCOV_CPUFan2Control,
            OCOV_SYSFan1Control,
            OCOV_SYSFan2Control,
            OCOV_SYSFan3Control,
            OCOV_SYSFan4Control,
            OCOV_SYSFan5Control,
            OCOV_LEDAll,
            OCOV_Channel,
            OCOV_CommandRate,
            OCOV_TCL,
            OCOV_TRCD,
            OCOV_TRP,
            OCOV_TRAS,
            OCOV_TWCL,
            // Monitor
            MONITOR_CPUSensorVolt,
            MONITOR_V33SensorVolt,
            MONITOR_V5SensorVolt,
            MONITOR_V12SensorVolt,
            MONITOR_CPUTemp,
            MONITOR_SYSTemp,
            MONITOR_NBTemp,
            MONITOR_CPUFan,
            MONITOR_CPUFan2,
            MONITOR_SysFan1,
            MONITOR_SysFan2,
            MONITOR_SysFan3,
            MONITOR_SysFan4,
            MONITOR_SysFan5,
            MONITOR_CPUPhase,
            MONITOR_HMVol1,
            MONITOR_HMVol2,
            MONITOR_HMVol3,
            MONITOR_HMVol4,
            MONITOR_HMVol5,
            MONITOR_HMVol6,
            MONITOR_HMVol7,
            MONITOR_CPUPLL,
            MONITOR_BCLK,
            MONITOR_CPURatio,
            MONITOR_RingRatio,
            MONITOR_CPUCoreFrequency_0,
            MONITOR_CPUCoreFrequency_1,
            MONITOR_CPUCoreFrequency_2,
            MONITOR_CPUCoreFrequency_3,
            MONITOR_CPUCoreFrequency_4,
            MONITOR_CPUCoreFrequency_5,
            MONITOR_CPUCoreFrequency_6,
            MONITOR_CPUCoreFrequency_7,
            MONITOR_CPUCoreFrequency_8,
            MONITOR_CPUCoreFrequency_9,
            MONITOR_CPUCoreFrequency_10,
            MONITOR_CPUCoreFrequency_11,
            MONITOR_CPUCoreFrequency_12,
            MONITOR_CPUCoreFrequency_13,
            MONITOR_CPUCoreFrequency_14,
            MONITOR_CPUCoreFrequency_15,
            MONITOR_CPUCoreFrequency_16,
            MONITOR_CPUCoreFrequency_17,
            MONITOR_CPUCoreFrequency_18,
            MONITOR_CPUCoreFrequency_19,
            MONITOR_CPUCoreFrequency_20,
            MONITOR_CPUCoreFrequency_21,
            MONITOR_CPUCoreFrequency_22,
            MONITOR_CPUCoreFrequency_23,
            MONITOR_CPUCoreFrequency_24,
            MONITOR_CPUCoreFrequency_25,
            MONITOR_CPUCoreFrequency_26,
            MONITOR_CPUCoreFrequency_27,
            MONITOR_CPUCoreFrequency_28,
            MONITOR_CPUCoreFrequency_29,
            MONITOR_CPUCoreFrequency_30,
            MONITOR_CPUCoreFrequency_31,
            MONITOR_GPUFrequency,
        }

        /// <summary>
        /// Group codes where zero means disabled; the uint dwGroup field of the entry structs holds
        /// the same kind of code.
        /// </summary>
        public enum OCOVGroup
        {
            OCOV_GROUP_Disabled = 0,
            OCOV_GROUP_Voltage = 1,
            OCOV_GROUP_Green = 2,
            OCOV_GROUP_DRAM = 3
        }
        public enum MonitorGroup
        {
            MONITOR_GROUP_Disabled = 0,
            MONITOR_GROUP_Voltage = 1,
            MONITOR_GROUP_Frequency = 2,
            MONITOR_GROUP_Temp = 3,
            MONITOR_GROUP_Green = 4
        }
        public enum InfoGroup
        {
            INFO_GROUP_Disabled = 0,
            INFO_GROUP_Mainboard = 1,
            INFO_GROUP_CPU = 2,
            INFO_GROUP_Memory = 3
        }
        /// <summary>
        /// Each string is an inline buffer of 260 UTF-16 chars (520 bytes), because CharSet is
        /// Unicode. The layout is three strings (1560 bytes), four uints, 2080 floats (8320 bytes)
        /// and three more uints, so the struct marshals to 9908 bytes. Longer strings are cut to
        /// fit the buffer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct MAHM_SHARED_MEMORY_OCOV_ENTRY
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]	/* MAX_PATH */
            public string szSrcName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]	/* MAX_PATH */
            public string szSrcUnits;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]	/* MAX_PATH */
            public string szRecommendedFormat;
            /// <summary>
            /// The four uints start at byte offset 1560, which is already 4-byte aligned, so no
            /// padding comes between the strings and the numbers.
            /// </summary>
            public uint dwData;
            public uint dwCurrentData;
            public uint dwMinLimit;
            public uint dwMaxLimit;
            /// <summary>
            /// ByValArray needs exactly 2080 elements when marshalled to unmanaged memory; a null
            /// or shorter array does not match that fixed slot.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2080)]
            public float[] SrcAlldata;
            public uint dwGroup;
            public uint dwID;
            public uint dwDefault;
        };

        /// <summary>
        /// Three 520-byte strings followed by a float value and two uints, giving 1572 bytes per
        /// entry.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct MAHM_SHARED_MEMORY_MONITOR_ENTRY
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]	/* MAX_PATH */
            public string szSrcName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]	/* MAX_PATH */
            public string szSrcUnits;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]	/* MAX_PATH */
            public string szRecommendedFormat;
            public float fData;
            public uint dwGroup;
            public uint dwID;
        };

        /// <summary>
        /// Two 520-byte strings and a group code, giving 1044 bytes per entry.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct MAHM_SHARED_MEMORY_INFO_ENTRY
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]	/* MAX_PATH */
            public string szSrcName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]	/* MAX_PATH */
            public string szSrcInfo;
            public uint dwGroup;
        };
        /// <summary>
        /// Six 520-byte strings and no numbers, giving 3120 bytes per entry.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct MAHM_SHARED_MEMORY_DRAM_ENTRY
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]	/* MAX_PATH */
            public string szSrcSlot;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]	/* MAX_PATH */
            public string szSrcType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]	/* MAX_PATH */
            public string szSrcSize;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]	/* MAX_PATH */
            public string szSrcManufacturer;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]	/* MAX_PATH */
            public string szSrcPartNo;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]	/* MAX_PATH */
            public string szSrcSpeed;
        };
        /// <summary>
        /// Eleven uints, 44 bytes with no strings. Each entry kind has a count paired with an entry
        /// size, so a reader can step over each section by count times size.
        /// </summary>
        public struct MAHM_SHARED_MEMORY_HEADER
        {
            public uint dwSignature;
            public uint dwVersion;
            public uint dwHeaderSize;
            public uint dwNumOCOVEntries;
            public uint dwOCOVEntrySize;
            public uint dwNumMonitorEntries;
            public uint dwMonitorEntrySize;
            public uint dwNumInfoEntries;
            public uint dwInfoEntrySize;
            public uint dwNumDRAMEntries;
            public uint dwDRAMEntrySize;
        };

        /// <summary>
        /// No StructLayout attribute, but C# structs default to sequential layout, and each nested
        /// entry keeps its own Unicode CharSet. Sections follow the header in order: 42 OCOV
        /// entries (416,136 bytes), 59 monitor entries (92,748), 7 info entries (7,308) and 8 DRAM
        /// entries (24,960). That makes 541,196 bytes in all, so moving or adding a field shifts
        /// every later offset.
        /// </summary>
        public struct SharedBlock
        {
            public MAHM_SHARED_MEMORY_HEADER header;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY OCGenie;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY BaseClock;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY CPURatio;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY RingRatio;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY GPURatio;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY Vol1;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY Vol2;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY Vol3;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY Vol4;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY Vol5;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY Vol6;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY RefVol1;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY RefVol2;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY RefVol3;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY RefVol4;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY RefVol5;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY RefVol6;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY RefVol7;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY RefVol8;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY RefVol9;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY RefVol10;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY VolOffset1;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY VolOffset2;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY VolOffset3;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY VolOffset4;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY VolOffset5;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY VolOffset6;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY CPUFanControl;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY CPUFan2Control;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY SYSFan1Control;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY SYSFan2Control;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY SYSFan3Control;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY SYSFan4Control;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY SYSFan5Control;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY LEDAll;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY Channel;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY CommandRate;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY TCL;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY TRCD;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY TRP;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY TRAS;
            public MAHM_SHARED_MEMORY_OCOV_ENTRY TWCL;

            /// <summary>
            /// Monitor entries follow in the order of the MONITOR_ members of OCOV_MONITOR_TARGET.
            /// They carry an M prefix only where a name would clash with an OCOV field (MCPURatio,
            /// MRingRatio).
            /// </summary>
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUSensorVolt;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY V33SensorVolt;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY V5SensorVolt;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY V12SensorVolt;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUTemp;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY SYSTemp;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY NBTemp;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUFan;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUFan2;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY SysFan1;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY SysFan2;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY SysFan3;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY SysFan4;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY SysFan5;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUPhase;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY HMVol1;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY HMVol2;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY HMVol3;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY HMVol4;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY HMVol5;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY HMVol6;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY HMVol7;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUPLL;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY BCLK;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY MCPURatio;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY MRingRatio;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUCoreFrequency_0;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUCoreFrequency_1;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUCoreFrequency_2;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUCoreFrequency_3;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUCoreFrequency_4;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUCoreFrequency_5;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUCoreFrequency_6;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUCoreFrequency_7;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUCoreFrequency_8;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUCoreFrequency_9;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUCoreFrequency_10;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUCoreFrequency_11;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUCoreFrequency_12;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUCoreFrequency_13;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUCoreFrequency_14;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUCoreFrequency_15;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUCoreFrequency_16;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUCoreFrequency_17;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUCoreFrequency_18;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUCoreFrequency_19;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUCoreFrequency_20;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUCoreFrequency_21;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUCoreFrequency_22;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUCoreFrequency_23;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUCoreFrequency_24;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUCoreFrequency_25;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUCoreFrequency_26;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUCoreFrequency_27;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUCoreFrequency_28;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUCoreFrequency_29;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUCoreFrequency_30;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY CPUCoreFrequency_31;
            public MAHM_SHARED_MEMORY_MONITOR_ENTRY GPUFrequency;

            /// <summary>
            /// Seven text-only info entries, then eight DRAM slots, close the block.
            /// </summary>
            public MAHM_SHARED_MEMORY_INFO_ENTRY CPUMarketName;
            public MAHM_SHARED_MEMORY_INFO_ENTRY CPUCoreNoThreadNo;
            public MAHM_SHARED_MEMORY_INFO_ENTRY CPUID;
            public MAHM_SHARED_MEMORY_INFO_ENTRY BIOSBuildDate;
            public MAHM_SHARED_MEMORY_INFO_ENTRY BIOSVersion;
            public MAHM_SHARED_MEMORY_INFO_ENTRY MotherBoardModel;
            public MAHM_SHARED_MEMORY_INFO_ENTRY MotherBoardChipset;

            public MAHM_SHARED_MEMORY_DRAM_ENTRY Dimm1;
            public MAHM_SHARED_MEMORY_DRAM_ENTRY Dimm2;
            public MAHM_SHARED_MEMORY_DRAM_ENTRY Dimm3;
            public MAHM_SHARED_MEMORY_DRAM_ENTRY Dimm4;
            public MAHM_SHARED_MEMORY_DRAM_ENTRY Dimm5;
            public MAHM_SHARED_MEMORY_DRAM_ENTRY Dimm6;
            public MAHM_SHARED_MEMORY_DRAM_ENTRY Dimm7;
            public MAHM_SHARED_MEMORY_DRAM_ENTRY Dimm8;

        }
        /// <summary>
        /// A smaller block: a flag, a status word and 48 floats, which is room for the 42 OCOV
        /// targets and 6 more slots.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct OCOVSharedBlock
        {
            /// <summary>
            /// In struct marshalling a bool defaults to a 4-byte Win32 BOOL, so the block is 4 + 4
            /// + 192 = 200 bytes.
            /// </summary>
            public bool bOCOVSet;
            public uint dwStatus;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
            public float[] OCOVSetting;
        }

        #endregion

        /// <summary>
        /// Plain accessors over the bDefault and SetValue flags; sSetValue overwrites SetValue
        /// unconditionally.
        /// </summary>
        public bool gDefault() { return bDefault; }
        public bool gSetValue() { return SetValue; }
        public void sSetValue(bool bsetvalue) { SetValue = bsetvalue; }
        #region Gets Shared Memory Array Information or Overclocking
        /// <summary>
        /// Returns the dwOverclocking array reference itself, not a copy, so a caller writing into
        /// it changes the field this class holds.
        /// </summary>
        public float[] SharedMemoryArray()
        {
            return dwOverclocking;
        }
        #endregion


        #region Overclocking Setting... CPU Frequency(FSB), CPU Voltage, DRAM Voltage and etc...

        /// <summary>
        /// Returns true when applying the given base clock needs a restart, and false when it can
        /// be applied live.
        /// </summary>
        public bool SetCPUClock_SM(double fsb) // return : need to restart
        {
            string sAdjustFSB = "";
            string sDirectOC = "";
            bool bNeedToRestart = true;
            bool bFindTarget = false;
            // Both GetBIOS calls share bFindTarget by ref, so after the second call it reflects
            // only the Direct OC lookup; sAdjustFSB is read but does not enter the decision below.
            sAdjustFSB = sMB.GetBIOS("Adjust CPU Base Clock Ratio", ref bFindTarget);
            sDirectOC = sMB.GetBIOS("Direct OC Button", ref bFindTarget);
            // The current clock comes from sMB at call time and is stored in the currentFSB field,
            // so later code sees the clock read here.
            currentFSB = sMB.getCPUClock(true);

            // With Direct OC reported as exactly "Enabled", every request needs a restart; any
            // other text, including an empty result, falls through to the band checks.
            if (sDirectOC == "Enabled")
                bNeedToRestart = true;
            else
            {
                // && binds tighter than ||, so this is true when exactly one of fsb and currentFSB
                // is 100. For example, 100 to 105 restarts, while 105 to 108 matches the next
                // branch and does not. Staying within below 140 or within 140 and up needs no
                // restart, but crossing 140 matches no branch, so 120 to 150 keeps the initial
                // true.
                if (fsb == 100 && currentFSB != 100 || fsb != 100 && currentFSB == 100)
                    bNeedToRestart = true;
                else if (currentFSB < 110 && fsb < 110)
                    bNeedToRestart = false;
                else if (currentFSB < 140 && fsb < 140)
                    bNeedToRestart = false;
                else if (currentFSB >= 140 && fsb >= 140)
                    bNeedToRestart = false;
            }
            // Equality tests on doubles mean 100.0001 counts as not 100.
            return bNeedToRestart;
        }

        /// <summary>
        /// bRestart chooses the path: true stores the clock as a BIOS setting for the next boot,
        /// false applies it immediately through setCPUClock. SetCPUClock_SM computes such a
        /// decision.
        /// </summary>
        public void SetCPUClock_SM1(double fsb, bool bRestart)
        {
            if (bRestart)
            {
                // String.Format uses the current culture, so a fractional fsb such as 100.5 may be
                // written with a comma as its decimal separator.
                sMB.SetBIOS("CPU Base Clock (MHz)", String.Format("{0}", fsb), "1");
                bSetSCEWIN = true;
                // The count is added to, not set, so two restart-path calls before a reboot leave
                // it 4 higher.
                iRebootCount += 2; //reboot 2 times!
            }
            else
                sMB.setCPUClock(fsb, "");
        }

        /// <summary>
        /// Enables SeShutdownPrivilege on the process token and then calls ExitWindowsEx with flg
        /// passed through unchanged. The privilege must be enabled first, because ExitWindowsEx
        /// needs it to shut down or restart.
        /// </summary>
        private void DoExitWin(int flg)
        {
            bool ok;
            UsbNotification.TokPriv1Luid tp;
            IntPtr hproc = UsbNotification.GetCurrentProcess();
            IntPtr htok = IntPtr.Zero;
            // The token handle filled here is what AdjustTokenPrivileges changes; the 0x28 access
            // mask is passed as a raw number.
            ok = UsbNotification.OpenProcessToken(hproc, 0x28, ref htok);
            tp.Count = 1;
            tp.Luid = 0;
            tp.Attr = 0x00000002;
            // The privilege name is looked up into tp.Luid, replacing the 0 set above; the
            // one-entry tp, with Attr set, is then applied to the token.
            ok = UsbNotification.LookupPrivilegeValue(null, "SeShutdownPrivilege", ref tp.Luid);
            ok = UsbNotification.AdjustTokenPrivileges(htok, false, ref tp, 0, IntPtr.Zero, IntPtr.Zero);
            // Each call's result overwrites ok, which is never checked afterwards, so the exit is
            // attempted whatever the earlier calls returned.
            ok = UsbNotification.ExitWindowsEx(flg, 0);
        }
        /// <summary>
        /// Returns the absolute difference of a and b by squaring and taking the root. For example,
        /// a = 1.2 and b = 1.35 give c = -0.15, d = 0.0225 and a result of 0.15, up to float
        /// rounding.
        /// </summary>
        private float GetVoltageDiscount(float a, float b)
        {
            float c = (float)a - (float)b;
            double d = System.Math.Pow((double)c, 2);
            double e = System.Math.Sqrt(d);
            return (float)e;
        }
        /// <summary>
        /// Reads the text as a hexadecimal number and returns its value as a double, despite the
        /// name. An empty string gives 0, and a null string throws at ToUpper.
        /// </summary>
        private double StringToInt(string String2)
        {
            // Upper-casing lets 'a' to 'f' share the letter branch with 'A' to 'F'.
            String2 = String2.ToUpper();
            int index = 0;
            double Count = 0;
            byte[] test = System.Text.Encoding.ASCII.GetBytes(String2);
            for (index = test.Length - 1; index >= 0; index--)
            {
                // The loop walks from the last character, giving each one the weight 16 raised to
                // its distance from the right end. Bytes above 64 are letters and give code minus
                // 55 ('A' 65 gives 10); others give code minus 48 ('0' gives 0). So "1F" gives 15
                // × 1 + 1 × 16 = 31. Characters outside 0-9 and A-F are not rejected and add
                // whatever that arithmetic gives.
                Count = Count + ((test[index] > 64) ? ((System.Convert.ToInt16(test[index]) - 55) *
                    System.Math.Pow(16, (test.Length - 1 - index))) : ((System.Convert.ToInt16(test[index]) - 48) *
                    System.Math.Pow(16, (test.Length - 1 - index))));
            }
            // A double avoids integer overflow on long input, but beyond 13 hex digits the result
            // can lose exactness.
            return Count;
        }
        #endregion

        #region SCEWIN Application
        /// <summary>
        /// Static, so each flag is one value shared by every SharedMemory instance rather than per
        /// object.
        /// </summary>
        public static bool bCreateEnd = false;
        public static bool bCreateSPDEnd = false;
        public static bool bCreateDRAMTimingEnd = false;
        #endregion
    }
}
