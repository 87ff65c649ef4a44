/*
 * Defines the layout of a shared-memory block holding overclock settings, sensor readings, system
 * info and DRAM slot details, plus helper methods of the SharedMemory class. SharedBlock puts a
 * header first and then fixed-size entries in a set order, and OCOV_MONITOR_TARGET numbers those
 * entries in that same order. The clock helpers work through sMB: SetCPUClock_SM compares the
 * current and requested base clock and returns a flag, and SetCPUClock_SM1 either writes the BIOS
 * setting and adds to the reboot count or applies the clock directly. DoExitWin enables the
 * shutdown privilege on the process token before asking Windows to exit.
 */
using System;
using System.Runtime.InteropServices;

namespace CommandCenter.SharedMemory
{
    internal partial class SharedMemory
    {
        /// <summary>
        /// Static, so the one value is shared by every SharedMemory instance.
        /// </summary>
        public static bool bCreateEnd = false;

        /// <summary>
        /// Mirrors a Win32 TOKEN_PRIVILEGES holding a single privilege entry: a count, a 64-bit
        /// LUID and its attribute bits. Pack = 1 keeps the three fields back to back in 16 bytes,
        /// with no padding between Count and Luid.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct TokPriv1Luid
        {
            public int Count;
            public long Luid;
            public int Attr;
        }

        public bool gDefault()
        {
            return bDefault;
        }
        public bool gSetValue()
        {
            return this.SetValue;
        }

        public void sSetValue(bool bsetvalue)
        {
            this.SetValue = bsetvalue;
        }

        /// <summary>
        /// Returns the field's array reference, not a copy, so a caller that writes into it changes
        /// this instance's data.
        /// </summary>
        public float[] SharedMemoryArray()
        {
            return dwOverclocking;
        }


        /// <summary>
        /// Returns true unless the current and requested base clocks fall in the same band. The
        /// Direct OC Button check runs first and forces true, and the value read for "Adjust CPU
        /// Base Clock Ratio" does not affect the result.
        /// </summary>
        public bool SetCPUClock_SM(double fsb)
        {
            string iDoNotBoot = "";
            string iDConBoot = "";
            bool bFalse = true;
            bool bRestart = false;
            iDoNotBoot = sMB.GetBIOS("Adjust CPU Base Clock Ratio", ref bRestart);
            iDConBoot = sMB.GetBIOS("Direct OC Button", ref bRestart);

            // Stores the reading in the shared currentFSB field, so other members see this latest
            // value after the call.
            currentFSB = sMB.getCPUClock(true);

            if (iDConBoot == "Enabled")
                bFalse = true;
            else
            {
                // The checks against exactly 100 come first, so 100 to 105 returns true even
                // though both values are under 110. Current 105 with target 120 fails the 110 test
                // and passes the 140 test, giving false. Current 130 with target 150 matches no
                // branch and keeps the initial true.
                if (fsb == 100 && currentFSB != 100)
                    bFalse = true;
                else if (fsb != 100 && currentFSB == 100)
                    bFalse = true;
                else if (currentFSB < 110 && fsb < 110)
                    bFalse = false;
                else if (currentFSB < 140 && fsb < 140)
                    bFalse = false;
                else if (currentFSB >= 140 && fsb >= 140)
                    bFalse = false;
            }
            return bFalse;
        }


            
        /// <summary>
        /// With bRestart set, the value goes into the "CPU Base Clock (MHz)" BIOS setting as text
        /// (133.33 becomes "133.33"), bSetSCEWIN is raised and iRebootCount grows by 2. Otherwise
        /// the clock is applied at once through setCPUClock.
        /// </summary>
        public void SetCPUClock_SM1(double fsb, bool bRestart)
        {
            if (bRestart)
            {
                sMB.SetBIOS("CPU Base Clock (MHz)", string.Format("{0}", fsb), "");
                bSetSCEWIN = true;
                iRebootCount = iRebootCount + 2;
            }
            else
                sMB.setCPUClock(fsb, "");

                  
        }
        /// <summary>
        /// Runs the usual Win32 sequence: open the process token with adjust-privileges and query
        /// rights, look up the shutdown privilege's LUID, enable it (attribute 0x2), then call
        /// ExitWindowsEx with the caller's flags. Every return value is written to ok but never
        /// checked, so each call runs even if an earlier one failed.
        /// </summary>
        private void DoExitWin(int flg)
        {
            bool ok;
            TokPriv1Luid tp;
            IntPtr hproc = GetCurrentProcess();
            IntPtr htok = IntPtr.Zero;
            ok = OpenProcessToken(hproc, 0x00000020 | 0x00000008, ref htok);
            // Count = 1 tells AdjustTokenPrivileges that one LUID/attribute pair follows. Luid
            // starts at 0 and LookupPrivilegeValue fills it in on the next line.
            tp.Count = 1; tp.Luid = 0; tp.Attr = 0x00000002;
            ok = LookupPrivilegeValue(null, SE_SHUTDOWN_NAME, ref tp.Luid);
            ok = AdjustTokenPrivileges(htok, false, ref tp, 0, IntPtr.Zero, IntPtr.Zero);
            ok = ExitWindowsEx(flg, 0);
        }
        private static bool bIntLock = false;
        private static bool bDoubleLock = false;

        /// <summary>
        /// Squares the difference in double precision and takes the square root, which gives its
        /// magnitude. For example a = 1.2 and b = 1.35 give c = -0.15, d = 0.0225 and a result of
        /// about 0.15, narrowed back to float.
        /// </summary>
        private float GetVoltageDiscount(float a, float b) ////將 a減去b的值 求其絕對值
        {
            float c = (float)a - (float)b;
            double d = Math.Pow((double)c, 2);
            double e = Math.Sqrt(d);
            return (float)e;
        }

        /// <summary>
        /// Walks the uppercased ASCII bytes from right to left and weights each by 16 raised to its
        /// distance from the end. Bytes above 0x40 ('A' and up) map through minus 55 to 10–15, and
        /// others map through minus 48 to 0–9. For "1F": 'F' is 70 - 55 = 15 times 1, and '1' is 49
        /// - 48 = 1 times 16, for a total of 31. An empty string returns 0.
        /// </summary>
        private double StringToInt(string String2)//16進制轉十進制 ex 00 > 0 0f > 15
        {
            String2 = String2.ToUpper();
            int i = 0;
            double Int = 0;
            byte[] byt = System.Text.Encoding.ASCII.GetBytes(String2);
            for (i = byt.Length - 1; i >= 0; i--)
            {
                Int = Int + ((byt[i] > 0x40) ? (byt[i] - 55) * Math.Pow(16, (byt.Length - 1 - i)) : (byt[i] - 48) * Math.Pow(16, (byt.Length - 1 - i)));
            }
            return Int;
        }

        /// <summary>
        /// Flag values that match the Win32 PAGE_* and SEC_* protection constants passed when a
        /// file mapping is created; they can be OR-ed together.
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
        /// Flag values that match the Win32 FILE_MAP_* access rights used when a view of a mapping
        /// is opened.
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

        public enum OCGenieItem
        {
            OCGenieDisabled = 0,
            OCGenieEnabled = 1,
        };

        public enum CPUPhaseItem : int
        {
            CPUPhaseAuto = 1,
            CPUPhaseAPSMode = 2,
            CPUPhaseDisabled = 3,
        }

        public enum ChannelItem
        {
            Channel1 = 1,
            Channel2 = 2,
            Channel3 = 3,
            Channel4 = 4,
            ChannelAll = 5,
            ChannelA = 6,
            ChannelB = 7,
            ChannelC = 8,
            ChannelD = 9,
            ChannelAB = 10,
        };
        public enum FanControlItem
        {
            FullSpeed = 1,
            HighSpeed = 2,
            HalfSpeed = 3,
            Auto = 4,
        };
        public enum LEDAllItem
        {
            LEDAllOFF = 0,
            LEDAllON = 1,
        }

        /// <summary>
        /// Values run from 0 in the same order as the entries in SharedBlock after its header. The
        /// OCOV targets take 0–41, the MONITOR targets take 42–100, and MONITOR_GPUFrequency is
        /// 100. If entries are added or moved, both lists must change together.
        /// </summary>
        public enum OCOV_MONITOR_TARGET
        {
            OCOV_OCGenie = 0,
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
        };

        /// <summary>
        /// Eleven uint fields in default sequential layout, 44 bytes in all. The count and size
        /// pairs describe the four entry arrays that follow it in SharedBlock.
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
        /// Each ByValTStr field marshals as 260 UTF-16 characters (520 bytes), and one character is
        /// taken by the terminator. The whole entry is 1560 + 16 + 8320 + 12 = 9908 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct MAHM_SHARED_MEMORY_OCOV_ENTRY
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szSrcName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szSrcUnits;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szRecommendedFormat;

            public uint dwData;
            public uint dwCurrentData;
            public uint dwMinLimit;
            public uint dwMaxLimit;
            /// <summary>
            /// Marshals as an inline block of 2080 floats (8320 bytes) rather than a pointer, so
            /// the array must be sized to match.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2080)]
            public float[] SrcAlldata;
            public uint dwGroup;
            public uint dwID;
            public uint dwDefault;
        };
        public enum OCOVGroup
        {
            OCOV_GROUP_Disabled = 0,
            OCOV_GROUP_Voltage = 1,
            OCOV_GROUP_Green = 2,
            OCOV_GROUP_DRAM = 3,
        };

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct OCOVSharedBlock
        {
            /// <summary>
            /// A bool field in a marshaled struct defaults to a 4-byte Win32 BOOL, so dwStatus
            /// starts at offset 4.
            /// </summary>
            public bool bOCOVSet;
            public uint dwStatus;
            /// <summary>
            /// 48 inline floats, a fixed 192 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
            public float[] OCOVSetting;
        };

        /// <summary>
        /// Three 520-byte strings followed by three 4-byte fields, 1572 bytes per entry.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct MAHM_SHARED_MEMORY_MONITOR_ENTRY
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szSrcName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szSrcUnits;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szRecommendedFormat;

            public float fData;
            public uint dwGroup;
            public uint dwID;
        };

        public enum MonitorGroup
        {
            MONITOR_GROUP_Disabled = 0,
            MONITOR_GROUP_Voltage = 1,
            MONITOR_GROUP_Frequency = 2,
            MONITOR_GROUP_Temp = 3,
            MONITOR_GROUP_Green = 4,
        };


        /// <summary>
        /// Two 520-byte strings and a group id, 1044 bytes per entry.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct MAHM_SHARED_MEMORY_INFO_ENTRY
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szSrcName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szSrcInfo;

            public uint dwGroup;
        };
        public enum InfoGroup
        {
            INFO_GROUP_Disabled = 0,
            INFO_GROUP_Mainboard = 1,
            INFO_GROUP_CPU = 2,
            INFO_GROUP_Memory = 3,
        };

        /// <summary>
        /// Six fixed 520-byte Unicode strings, 3120 bytes per entry; every field is text, including
        /// size and speed.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct MAHM_SHARED_MEMORY_DRAM_ENTRY
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szSrcSlot;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szSrcType;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szSrcSize;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szSrcManufacturer;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szSrcPartNo;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szSrcSpeed;
        };

        /// <summary>
        /// Field order sets each entry's offset in the marshaled block, so the order here must
        /// match whatever reads or writes the mapped memory. Every member is a multiple of 4 bytes
        /// with 4-byte alignment, so there is no padding: 44 + 42 × 9908 + 59 × 1572 + 7 × 1044 + 8
        /// × 3120 = 541196 bytes.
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
            /// The monitor entries start here and follow the MONITOR_* order of
            /// OCOV_MONITOR_TARGET.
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
            /// <summary>
            /// Prefixed with M so the names do not clash with the CPURatio and RingRatio OCOV
            /// fields above.
            /// </summary>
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
            /// Seven info entries, then eight DRAM slots. OCOV_MONITOR_TARGET has no values for
            /// these.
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
        };
    }
}
