/*
 * Adapts the shared Mainboard model to one AM4 board. It reports which features, labels and
 * sensors apply, and it turns raw SMBus, Super I/O, SMU and PCI readings into voltages,
 * temperatures and a DRAM frequency. It also writes chosen voltage settings back over SMBus. The
 * constructor fills the vt lookup tables concurrently; most voltage tables pair a value list, in
 * 1/100000 V, with a parallel list of the register byte that selects each value, so a list
 * position is the common currency between getVolCount, getVol, getVolDefault, the warning checks
 * and setVol. SystemInfor also acts as the feature switch: an empty string makes buildTable skip a
 * table and makes the readers and setVol skip hardware access. Readers return cached fields unless
 * bHWAction is true, and writing the core voltage sets an INI flag that changes where getVol later
 * reads it from.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Management;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Linq.Expressions;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// Board-specific Mainboard subclass. Every public member keys its behavior on integer item
    /// codes, such as 6 for CPU core voltage or 81 for CPU temperature, and those codes must agree
    /// across SystemInfor, OC_HW_Item, buildTable and the get/set methods.
    /// </summary>
    class MS7B85_1 : Mainboard
    {
        #region Implementation of Variable

        /// <summary>
        /// Warning limits used by IsWarningLevel and getWarningLevel. Voltage members use the same
        /// 1/100000 V units as the vt tables, so Vol1_Upper = 145000 is the entry getVolCount shows
        /// as 1.4500. The FSB members are cast to float and matched exactly against the FSB table.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 110, FSB_Lower = 100,
            Vol1_Upper = 145000, Vol1_Lower = 0,
            Vol2_Upper = 999999, Vol2_Lower = 0,
            Vol3_Upper = 120000, Vol3_Lower = 0,
            Vol4_Upper = 146000, Vol4_Lower = 0,
            /// <summary>
            /// Only Vol5 and Vol6 have non-zero lower limits, and getWarningLevel passes their
            /// numbers as the literals 81000 and 110800 rather than through these members.
            /// </summary>
            Vol5_Upper = 180700, Vol5_Lower = 81000,
            Vol6_Upper = 247100, Vol6_Lower = 110800,
            RefVol_Upper = 280000, RefVol_Lower = 0,
            RefVol2_Upper = 60500, RefVol2_Lower = 0,
            RefVol3_Upper = 60500, RefVol3_Lower = 0,
            RefVol4_Upper = 131000, RefVol4_Lower = 0,
            RefVol5_Upper = 136000, RefVol5_Lower = 0,
            RefVol6_Upper = 131000, RefVol6_Lower = 0,
            RefVol7_Upper = 121000, RefVol7_Lower = 0,
            RefVol8_Upper = 131000, RefVol8_Lower = 0,
            RefVol9_Upper = 116000, RefVol9_Lower = 0,
            RefVol10_Upper = 350000, RefVol10_Lower = 0
        }

        /// <summary>
        /// Slave address and register pairs on the SMBus. Several members share a value, which C#
        /// enums allow. The read and write methods below pass the same numbers as literals, for
        /// example 0x40 with 0x13 for the core voltage and 0x26 with 0x01 for item 8, rather than
        /// using these names.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            /// <summary>
            /// Overclocking related device slave address
            /// </summary>
            CLOCK_GEN = 0xD2,

            /// <summary>
            /// Power control related device slave address
            /// </summary>
            VOL1_SLV = 0x40, VOL1_PORT = 0x13,
            VOL2_SLV = 0x40, VOL2_PORT = 0x32,
            VOL3_SLV = 0x26, VOL3_PORT = 0x01,
            VOL4_SLV = 0x26, VOL4_PORT = 0x03,
            VOL5_SLV = 0x50, VOL5_PORT = 0x02,
            VOL6_SLV = 0xFF, VOL6_PORT = 0xFF,

            REFVOL1_SLV = 0x28, REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0x28, REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0x28, REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x24, REFVOL4_PORT = 0x02,
            REFVOL5_SLV = 0x20, REFVOL5_PORT = 0x03,
            REFVOL6_SLV = 0xFF, REFVOL6_PORT = 0xFF,
            REFVOL7_SLV = 0x26, REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20, REFVOL8_PORT = 0x03,
            REFVOL9_SLV = 0x2A, REFVOL9_PORT = 0x03,
            REFVOL10_SLV = 0x26, REFVOL10_PORT = 0x01,

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }

        #endregion

        #region Implementation of Function

        /// <summary>
        /// Frequency text that getVol(1) falls back on. Any value other than empty or the localized
        /// Auto string is parsed as MHz after the "MHz" suffix is removed.
        /// </summary>
        private string GPUEngine = "";

        /// <summary>
        /// Set once the Vol4 lists are filled. buildTable(9) and buildRefVolTable2, which is
        /// reached from buildTable(18), can both request these lists while the constructor's
        /// Parallel.For is running, and the flag stops the lists from being appended twice.
        /// </summary>
        bool bBuildVol4 = false;
        /// <summary>
        /// Guards bBuildVol4 and the Vol4 appends inside buildVolTable4, because List&lt;T&gt; does
        /// not support concurrent writers.
        /// </summary>
        private object thisLock = new object();

        /// <summary>
        /// Builds every table first and then sets the sensor register indices. The tables do not
        /// read those indices, but getTemp and getVol do, so those methods only see board-specific
        /// values after construction completes.
        /// </summary>
        public MS7B85_1()
            : base()
        {
            // The config file sits under the Windows directory held in strWindir. setVol(6) writes
            // VOL/CPU=on into it, and getVol(6) reads that key back to decide whether the core
            // voltage comes from BIOS settings or from the SMBus regulator.
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center" + "\\MSICTL.cfg");

            // Item codes 0 to 31 are built on thread-pool threads in no fixed order, so each
            // buildTable case may write only its own vt lists; the Vol4 lists shared by cases 9
            // and 18 are the exception and are guarded by thisLock. Parallel.For returns only
            // after every iteration has finished, and an exception in any iteration surfaces here
            // as an AggregateException. Codes 33, 59 and 60 lie outside this range.
            Parallel.For(0, 32, (i) =>
            {
                Class_LogMessage.WriteLog($"Motherboard check table : {((MB.Mainboard.SYSTEMINFOR)i).ToString()}");
                buildTable(i);
            });

            // Register indices, banks and default values for the third and fourth system
            // temperature and fan channels, kept in inherited fields.
            nSystemp3 = 0x93;
            nSystemp4 = 0x92;
            nSysFan3 = 0xCA;
            nSysFan4 = 0xC8;
            nSysFan3_Speed = 0x17;
            nSysFan4_Speed = 0x15;
            nSysFan3_Bank = 10;
            nSysFan4_Bank = 9;
            nDefaultSysFan_3 = 45;
            nDefaultSysFan_4 = 36;
            nDefaultSysFanSpeed_3 = 68;
            nDefaultSysFanSpeed_4 = 67;

            // Only the low nibble of the fan-mode byte picks the CPU temperature register: 0x02
            // gives 0x91, 0x08 gives 0x09, and any other value leaves the inherited nCPUtemp
            // unchanged. getTemp applies its per-CPU offsets only when the register is 0x09, so
            // this choice also decides whether those corrections happen.
            byte nFanMode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank);

            switch ((byte)(nFanMode & 0x0F))
            {
                case 0x02:
                    nCPUtemp = 0x91;
                    break;
                case 0x08:
                    nCPUtemp = 0x09;
                    break;
            }

            // getTemp case 83 reads register 0x92 and case 84 reads 0x94.
            nNBtemp = 0x92;
            nSystemp2 = 0x94;
        }
        /// <summary>
        /// Reports information to external function calls
        /// </summary>
        /// <param name="info">Reports information to external function calls</param>
        /// <param name="index"></param>
        /// <returns>Return string information</returns>
        public override string SystemInfor(int info, int index = 0)
        {
            // Maps an item code to a label, or to "1" for some capability flags. An empty string
            // means the item is absent on this board, and callers in this class test for it before
            // touching hardware or building a table. Codes not listed also return empty, and the
            // index parameter is not read.
            var result = "";

            switch (info)
            {
                #region OEM Information

                case 100://FAE
                    result = "AMD";
                    break;
                // Codes 101 and 103 return sMB, the inherited board string. buildTable(4)
                // upper-cases the 101 result and compares it.
                case 101://OEMA
                    result = sMB;
                    break;
                case 102:
                    result = "AMD";
                    break;
                case 103:
                    result = sMB;
                    break;
                case 104:
                    result = "Nuvoton";
                    break;
                case 105:
                    // The text from the inherited GetSuperIO is returned unchanged.
                    result = GetSuperIO();
                    break;
                #endregion

                #region OC Function

                // CPU ratio control is offered only on the two listed 64-bit Windows editions, and
                // only when the CPU name lacks "Bristol" and the board string lacks "A320". On any
                // other OS the result stays at its initial empty value.
                case 4:
                    if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                    {
                        if (!MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") && !sMB.Contains("A320"))
                            result = "CPU Ratio";
                        else
                            result = "";
                    }
                    break;
                case 1:
                    result = "";
                    break;
                case 2:
                    result = "";
                    break;
                case 5:
                    result = "";
                    break;
                case 36:
                    result = "";
                    break;
                case 39:
                    result = "";
                    break;

                #endregion
                #region OC Voltage
                case 6:
                    result = "CPU Core voltage";
                    break;
                case 7:
                    result = "CPU NB/Soc voltage";
                    break;
                // VDDP is offered only when the CPU name contains Bristol, Raven or Picasso. The
                // same test gates code 45 here and codes 8 and 45 in OC_HW_Item, and through
                // SystemInfor(8) it also gates buildTable(8), getVol(8) and setVol(8).
                case 8:
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
                        result = "CPU VDDP voltage";
                    else
                        result = "";
                    break;
                case 9:
                    result = "DRAM voltage";
                    break;
                case 10:
                    result = "";
                    break;
                case 11:
                    result = "";
                    break;
                case 16:
                    result = "DDR VREF";
                    break;
                case 17:
                    result = "DRAM VPP voltage";
                    break;
                // Channel A and B VREF (codes 18 and 19) are both listed, read and checked against
                // the DDRRef2 table. That table is centred on half the DRAM voltage read during
                // buildTable(18).
                case 18:
                    result = "DRAM CH__A VREF (V)";
                    break;
                case 19:
                    result = "DRAM CH__B VREF (V)";
                    break;
                case 20:
                    result = "";
                    break;
                case 21:
                    result = "";
                    break;
                case 22:
                    result = "";
                    break;
                case 42:
                    result = "";
                    break;
                case 43:
                    result = "DRAM voltage";
                    break;
                case 44:
                    result = "CPU NB/Soc voltage";
                    break;
                case 45:
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
                        result = "CPU VDDP voltage";
                    else
                        result = "";
                    break;
                case 46:
                    result = "";
                    break;
                case 47:
                    result = "";
                    break;
                case 48:
                    result = "";
                    break;
                #endregion
                #region Fan Control

                case 33:
                    result = "";
                    break;
                case 59:
                    result = "CPU fan 1";
                    break;
                case 60:
                    result = "PUMP fan 1";
                    break;
                case 61:
                    result = "SYS fan 1";
                    break;
                case 62:
                    result = "SYS fan 2";
                    break;
                case 63:
                    result = "SYS fan 3";
                    break;
                case 64:
                    result = "SYS fan 4";
                    break;
                case 65:
                    result = "";
                    break;

                #endregion

                // Codes 70, 76, 77 and 109 return "1" when a capability is present and an empty
                // string when it is not, rather than a label.
                case 70:
                    result = "1";
                    break;
                case 76:
                    result = "1";
                    break;
                case 77:
                    // Code 77 is withheld on A320 boards and for Bristol CPUs.
                    if (sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
                        result = "";
                    else
                        result = "1";
                    break;
                case 79:
                    result = "";
                    break;
                #region Hardware Monitor
                // Temperature item codes. getTemp calls SystemInfor with the same code to decide
                // whether to read hardware, so clearing a label here also freezes that sensor at
                // its cached value.
                case 81:
                    result = "CPU";
                    break;
                case 93:
                    result = "";
                    break;
                case 82:
                    result = "System";
                    break;
                case 83:
                    result = "MOS";
                    break;
                case 84:
                    result = "PCH";
                    break;
                case 85:
                    result = "";
                    break;
                case 86:
                    result = "";
                    break;
                #endregion
                #region Network Driver Version
                case 96:
                    result = "Intel";
                    break;
                case 97:
                    result = "";
                    break;
                case 99:
                    result = "Realtek";
                    break;
                #endregion
                case 109:
                    result = "1";
                    break;
                case 111:
                    {
                        // The flag is bit 7 of the converted value, so any byte from 0x80 to 0xFF
                        // yields "1". Convert.ToByte throws when the value does not fit in a byte.
                        byte bNewBios = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());

                        if ((bNewBios >> 7) == 1)
                            result = "1";
                        else
                            result = "";
                    }
                    break;
                case 110:
                    {
                        // Bit 6 is masked with 64 before the shift, because a set bit 7 would
                        // otherwise make the shifted value 2 or 3. For example, 0xC0 masks to 0x40
                        // and yields "1".
                        byte bNewFlag = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                        bNewFlag &= 64;
                        if ((bNewFlag >> 6) == 1)
                            result = "1";
                        else
                            result = "";
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Returns localized labels for the overclocking and monitor pages.
        /// Application.FindResource throws ResourceReferenceKeyNotFoundException when a key is
        /// absent, so every key used here must exist in the application resources. The fan labels,
        /// MOS and PCH are fixed English text, and codes 8 and 45 use the same CPU-name test as
        /// SystemInfor.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string result = "";
            switch (info)
            {
                case 6:
                    result = (string)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case 7:
                    result = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case 8:
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
                        result = (string)Application.Current.FindResource("m_CPUVDDP_V");
                    else
                        result = "";
                    break;
                case 9:
                    result = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case 10:
                    result = "";
                    break;
                case 11:
                    result = "";
                    break;
                case 17:
                    result = (string)Application.Current.FindResource("m_DRAMVPP_V");
                    break;
                case 18:
                    result = (string)Application.Current.FindResource("m_DRAM_A_VREF_V");
                    break;
                case 19:
                    result = (string)Application.Current.FindResource("m_DRAM_B_VREF_V");
                    break;
                case 20:
                    result = "";
                    break;
                case 21:
                    result = "";
                    break;
                case 22:
                    result = "";
                    break;
                case 23:
                    result = "";
                    break;
                case 42:
                    result = "";
                    break;
                case 43:
                    result = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case 44:
                    result = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case 45:
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
                        result = (string)Application.Current.FindResource("m_CPUVDDP_V");
                    else
                        result = "";
                    break;
                case 46:
                    result = "";
                    break;
                case 47:
                    result = "";
                    break;
                case 48:
                    result = "";
                    break;
                #region Fan Control
                case 59:
                    result = "CPU fan 1";
                    break;
                case 60:
                    result = "PUMP fan 1";
                    break;
                case 61:
                    result = "SYS fan 1";
                    break;
                case 62:
                    result = "SYS fan 2";
                    break;
                case 63:
                    result = "SYS fan 3";
                    break;
                case 64:
                    result = "SYS fan 4";
                    break;
                case 65:
                    result = "";
                    break;
                #endregion
                #region Hardware Monitor
                case 81:
                    result = (string)Application.Current.FindResource("m_CPU");
                    break;
                case 93:
                    result = "";
                    break;
                case 82:
                    result = (string)Application.Current.FindResource("m_SYS");
                    break;
                case 83:
                    result = "MOS";
                    break;
                case 84:
                    result = "PCH";
                    break;
                case 85:
                    result = "";
                    break;
                case 86:
                    result = "";
                    break;
                #endregion

                case 12:
                    result = "";
                    break;
                case 13:
                    result = "";
                    break;
                case 14:
                    result = "";
                    break;
                case 15:
                    result = "";
                    break;
                case 16:
                    result = "";
                    break;
                case 49:
                    result = "";
                    break;
                case 50:
                    result = "";
                    break;
                case 51:
                    result = "";
                    break;
                case 52:
                    result = "";
                    break;
                case 53:
                    result = "";
                    break;
                case 54:
                    result = "";
                    break;
                case 55:
                    result = "";
                    break;
                case 56:
                    result = "";
                    break;
                case 57:
                    result = "";
                    break;
                case 58:
                    result = "";
                    break;
                case 87:
                    result = "";
                    break;
                case 88:
                    result = "";
                    break;
                case 89:
                    result = "";
                    break;
                case 90:
                    result = "";
                    break;
                case 91:
                    result = "";
                    break;
                case 92:
                    result = "";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Receives the temperature reported externally
        /// </summary>
        /// <param name="Temp">external temperature signal</param>
        /// <returns>Need Transfer value</returns>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            // Returns the cached reading for a temperature code. The hardware is read, and the
            // cache updated, only when bHWAction is true and SystemInfor names the item. Codes 94
            // and 95 skip the cache and return the CPU service's core temperature and Tjmax
            // directly, and unknown codes return 0.
            var result = 0;

            switch (Temp)
            {
                case 81:
                    if (bHWAction && SystemInfor(81) != "")
                    {
                        // A raw value of 0 or 255 is treated as no reading and replaced with Tjmax
                        // minus getCPUCoreTemp. The offsets below still apply to that substitute.
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp);

                        if (m_CPUTemp == 0 || m_CPUTemp == 255)
                            m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();

                        // Offsets apply only to some CPU families. For example, a Summit CPU with
                        // CPUTDP 95 whose market name lacks "PRO 1700X", read through register
                        // 0x09 at 70, is reported as 50. A Pinnacle CPU with CPUTDP 105 at 70 is
                        // reported as 60.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Summit"))
                        {
                            if (nCPUtemp == 0x09)
                                if ((MOTHERBOARD_VARIABLE.CPUTDP == 95 && !m_CPU_MARKET_NAME.Contains("PRO 1700X")) || m_CPU_MARKET_NAME.Contains("1600X"))
                                    m_CPUTemp -= 20;
                        }
                        else if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Pinnacle"))
                        {
                            if (nCPUtemp == 0x09)
                                if (MOTHERBOARD_VARIABLE.CPUTDP == 105)
                                    m_CPUTemp -= 10;
                        }
                        else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("SP3r2"))
                        {
                            m_CPUTemp -= (MOTHERBOARD_VARIABLE.CPUTDP == 140 ? 10 : 27);
                        }
                    }
                    result = m_CPUTemp;
                    break;
                case 93:
                    if (bHWAction && SystemInfor(93) != "")
                    {
                        m_CPUTemp2 = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp2);
                        if (m_CPUTemp2 == 0 || m_CPUTemp2 == 255)
                            m_CPUTemp2 = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    }
                    result = m_CPUTemp2;
                    break;
                case 82:
                    if (bHWAction && SystemInfor(82) != "")
                    {
                        result = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp);
                        // A reading of 255 or more keeps the previous value, so a failed read
                        // repeats the last good temperature; unlike the CPU cases, these cases
                        // have no fallback source. result is then replaced with the cached field.
                        m_SYSTemp = ((result < 255) ? result : m_SYSTemp);
                    }
                    result = m_SYSTemp;
                    break;
                case 83:
                    if (bHWAction && SystemInfor(83) != "")
                    {
                        result = Class_PELRAVELSuperIOService.hw_GetnVolt(nNBtemp);
                        m_NBTemp = ((result < 255) ? result : m_NBTemp);
                    }
                    result = m_NBTemp;
                    break;
                case 84:
                    if (bHWAction && SystemInfor(84) != "")
                    {
                        result = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp2);
                        m_SYSTemp2 = ((result < 255) ? result : m_SYSTemp2);
                    }
                    result = m_SYSTemp2;
                    break;
                case 85:
                    if (bHWAction && SystemInfor(85) != "")
                    {
                        // Codes 85 and 86 read through hw7_GetTemperature, using channels 0 and 1
                        // instead of a register index, with the same rule that readings of 255 or
                        // more are ignored.
                        result = Class_PELRAVELSuperIOService.hw7_GetTemperature(0);
                        m_SYSTemp3 = ((result < 255) ? result : m_SYSTemp3);
                    }
                    result = m_SYSTemp3;
                    break;
                case 86:
                    if (bHWAction && SystemInfor(86) != "")
                    {
                        result = Class_PELRAVELSuperIOService.hw7_GetTemperature(1);
                        m_SYSTemp4 = ((result < 255) ? result : m_SYSTemp4);
                    }
                    result = m_SYSTemp4;
                    break;
                case 87:
                    if (bHWAction && SystemInfor(87) != "")
                    {
                        result = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp5);
                        m_SYSTemp5 = ((result < 255) ? result : m_SYSTemp5);
                    }
                    result = m_SYSTemp5;
                    break;
                case 94:
                    result = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case 95:
                    result = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
            }

            return result;
        }

        /// <summary>
        /// Obtain DRAM frequency
        /// </summary>
        /// <param name="ratio">ratio</param>
        /// <param name="blck">Base Clock</param>
        /// <returns>DRAM Freq.</returns>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            // Reads a memory-clock code from hardware, maps it to a ratio that is written back
            // through ratio, and computes a frequency from blck. Two formulas are used: ratio × 2
            // × blck, and (ratio × 2 × 13333 + 5) × blck / 10000. With blck 100 and ratio 8, the
            // first gives 1600 and the second gives 21333300 / 10000 = 2133.33, truncated to 2133.
            int result = 0;
            // Bristol CPUs are read through PCI configuration space; all other CPUs are read
            // through the SMU.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                uint[] lpRegisters = new uint[4];
                // CPUID leaf 1 EAX is masked with 0x00FF0FF0, which keeps bits 4–11 and 16–23 and
                // drops the stepping bits 0–3, so every stepping of a model maps the same way.
                // Four signatures give nModules values of 1 to 4, and anything else leaves 0.
                // Below, the only distinction made is whether nModules is 2.
                Class_MSICPUService.CPUID(ref lpRegisters, 1);
                int nModules = 0;
                uint nModuleType = 0;
                if (lpRegisters != null)
                {
                    nModuleType = lpRegisters[0] & 0x00FF0FF0;
                }

                if (nModuleType == 0x610F00)
                    nModules = 1;
                else if (nModuleType == 0x610F30)
                    nModules = 2;
                else if (nModuleType == 0x630F00 || nModuleType == 0x630F80)
                    nModules = 3;
                else if (nModuleType == 0x700F00)
                    nModules = 4;

                // Keeps only bits 3–7 of the override value, which clears bits 0–2 along with
                // anything above bit 7, and writes it back. The first read of offset 0x094
                // therefore happens with those low bits at zero.
                uint nSTRAP_OVERRIDE = Class_PELRAVELCommService.readPCICFG(0, 1, 24, 0x10C, false);
                nSTRAP_OVERRIDE = (nSTRAP_OVERRIDE & 0xF8);
                Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, nSTRAP_OVERRIDE, false);

                uint nDFLongValue = 0;
                nDFLongValue = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x094, false);
                nDFLongValue &= 0x1f;

                // A zero code means no usable reading. The override bits are then set (bit 0 when
                // nModules is 2, bits 0 and 1 otherwise) and the code is read again, from offset
                // 0x194 in the first case and 0x094 in the second. The override register keeps
                // those bits set afterwards.
                if (nDFLongValue == 0)
                {
                    if (nModules == 2)
                    {
                        nSTRAP_OVERRIDE |= 0x1;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, nSTRAP_OVERRIDE, false);

                        nDFLongValue = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x194, false);
                    }
                    else
                    {
                        nSTRAP_OVERRIDE |= 0x3;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, nSTRAP_OVERRIDE, false);

                        nDFLongValue = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x094, false);
                    }
                    nDFLongValue &= 0x1f;
                }

                // In this branch, a code that is not listed leaves result at 0 and ratio
                // unchanged. The catch turns any exception from the conversion or arithmetic into
                // 0.
                try
                {
                    switch (nDFLongValue)
                    {
                        case 0x2:
                            ratio = 1.0;
                            result = (int)(System.Convert.ToDouble(((double)(ratio * 2 * (10000.0) * (blck))) / (10000.0)));
                            break;
                        case 0x4:
                            ratio = 2.5;
                            result = (int)(System.Convert.ToDouble(((double)((ratio * 2 * (13333.0) + 5.0) * (blck))) / (10000.0)));
                            break;
                        case 0x6:
                            ratio = 4.0;
                            result = (int)(System.Convert.ToDouble(((double)(ratio * 2 * (10000.0) * (blck))) / (10000.0)));
                            break;
                        case 0xA:
                            ratio = 4.0;
                            result = (int)(System.Convert.ToDouble(((double)((ratio * 2 * (13333.0) + 5.0) * (blck))) / (10000.0)));
                            break;
                        case 0xE:
                            ratio = 5.0;
                            result = (int)(System.Convert.ToDouble(((double)((ratio * 2 * (13333.0) + 5.0) * (blck))) / (10000.0)));
                            break;
                        case 0x12:
                            ratio = 8.0;
                            result = (int)(System.Convert.ToDouble(((double)(ratio * 2 * (10000.0) * (blck))) / (10000.0)));
                            break;
                        case 0x16:
                            ratio = 7.0;
                            result = (int)(System.Convert.ToDouble(((double)((ratio * 2 * (13333.0) + 5.0) * (blck))) / (10000.0)));
                            break;
                        case 0x19:
                            ratio = 10.5;
                            result = (int)(System.Convert.ToDouble(((double)(ratio * 2 * (10000.0) * (blck))) / (10000.0)));
                            break;
                        // Code 0x1A also gives ratio 8 but uses the 13333 formula, so with blck
                        // 100 it gives 2133, whereas 0x12 gives 8 × 2 × 100 = 1600.
                        case 0x1A:
                            ratio = 8.0;
                            result = (int)(System.Convert.ToDouble(((double)((ratio * 2 * (13333.0) + 5.0) * (blck))) / (10000.0)));
                            break;
                        case 0x1F:
                            ratio = 12.0;
                            result = (int)(System.Convert.ToDouble(((double)(ratio * 2 * (10000.0) * (blck))) / (10000.0)));
                            break;
                    }
                }
                catch
                {
                    result = 0;
                }
            }
            else
            {
                uint nDFLongValue = 0;
                // The 7-bit code is read from one SMU address and, if that returns zero, from a
                // second one. Unlike the Bristol branch, any code not listed falls back to ratio 8
                // with the 13333 formula, so an unreadable clock reports 2133 at blck 100 rather
                // than 0.
                nDFLongValue = Class_MSICPUService.READ_SMU(0x50200, 0);
                nDFLongValue &= 0x7F;
                if (nDFLongValue == 0)
                {
                    nDFLongValue = Class_MSICPUService.READ_SMU(0x150200, 0);
                    nDFLongValue &= 0x7F;
                }
                try
                {
                    // Codes alternate between the two formulas. For example, 48 gives ratio 16 and
                    // 3200 at blck 100, while 44 gives ratio 11 and (11 × 2 × 13333 + 5) × 100 /
                    // 10000 = 2933.
                    switch (nDFLongValue)
                    {
                        case 20:
                            ratio = 5.0;
                            result = (int)(System.Convert.ToDouble(((double)((ratio * 2 * (13333.0) + 5.0) * (blck))) / (10000.0)));
                            break;
                        case 24:
                            ratio = 8.0;
                            result = (int)(System.Convert.ToDouble(((double)(ratio * 2 * (10000.0) * (blck))) / (10000.0)));
                            break;
                        case 28:
                            ratio = 7.0;
                            result = (int)(System.Convert.ToDouble(((double)((ratio * 2 * (13333.0) + 5.0) * (blck))) / (10000.0)));
                            break;
                        case 32:
                            ratio = 8.0;
                            result = (int)(System.Convert.ToDouble(((double)((ratio * 2 * (13333.0) + 5.0) * (blck))) / (10000.0)));
                            break;
                        case 36:
                            ratio = 12.0;
                            result = (int)(System.Convert.ToDouble(((double)(ratio * 2 * (10000.0) * (blck))) / (10000.0)));
                            break;
                        case 40:
                            ratio = 10.0;
                            result = (int)(System.Convert.ToDouble(((double)((ratio * 2 * (13333.0) + 5.0) * (blck))) / (10000.0)));
                            break;
                        case 41:
                            ratio = 10.25;
                            result = (int)(System.Convert.ToDouble(((double)((ratio * 2 * (13333.0) + 5.0) * (blck))) / (10000.0)));
                            break;
                        case 42:
                            ratio = 14.0;
                            result = (int)(System.Convert.ToDouble(((double)(ratio * 2 * (10000.0) * (blck))) / (10000.0)));
                            break;
                        case 43:
                            ratio = 10.75;
                            result = (int)(System.Convert.ToDouble(((double)((ratio * 2 * (13333.0) + 5.0) * (blck))) / (10000.0)));
                            break;
                        case 44:
                            ratio = 11.0;
                            result = (int)(System.Convert.ToDouble(((double)((ratio * 2 * (13333.0) + 5.0) * (blck))) / (10000.0)));
                            break;
                        case 45:
                            ratio = 15.0;
                            result = (int)(System.Convert.ToDouble(((double)(ratio * 2 * (10000.0) * (blck))) / (10000.0)));
                            break;
                        case 46:
                            ratio = 11.5;
                            result = (int)(System.Convert.ToDouble(((double)((ratio * 2 * (13333.0) + 5.0) * (blck))) / (10000.0)));
                            break;
                        case 47:
                            ratio = 11.75;
                            result = (int)(System.Convert.ToDouble(((double)((ratio * 2 * (13333.0) + 5.0) * (blck))) / (10000.0)));
                            break;
                        case 48:
                            ratio = 16.0;
                            result = (int)(System.Convert.ToDouble(((double)(ratio * 2 * (10000.0) * (blck))) / (10000.0)));
                            break;
                        case 49:
                            ratio = 12.25;
                            result = (int)(System.Convert.ToDouble(((double)((ratio * 2 * (13333.0) + 5.0) * (blck))) / (10000.0)));
                            break;
                        case 50:
                            ratio = 12.5;
                            result = (int)(System.Convert.ToDouble(((double)((ratio * 2 * (13333.0) + 5.0) * (blck))) / (10000.0)));
                            break;
                        case 51:
                            ratio = 17.0;
                            result = (int)(System.Convert.ToDouble(((double)(ratio * 2 * (10000.0) * (blck))) / (10000.0)));
                            break;
                        case 52:
                            ratio = 13.0;
                            result = (int)(System.Convert.ToDouble(((double)((ratio * 2 * (13333.0) + 5.0) * (blck))) / (10000.0)));
                            break;
                        case 53:
                            ratio = 13.25;
                            result = (int)(System.Convert.ToDouble(((double)((ratio * 2 * (13333.0) + 5.0) * (blck))) / (10000.0)));
                            break;
                        case 54:
                            ratio = 18.0;
                            result = (int)(System.Convert.ToDouble(((double)(ratio * 2 * (10000.0) * (blck))) / (10000.0)));
                            break;
                        case 55:
                            ratio = 13.75;
                            result = (int)(System.Convert.ToDouble(((double)((ratio * 2 * (13333.0) + 5.0) * (blck))) / (10000.0)));
                            break;
                        case 56:
                            ratio = 14.0;
                            result = (int)(System.Convert.ToDouble(((double)((ratio * 2 * (13333.0) + 5.0) * (blck))) / (10000.0)));
                            break;
                        case 57:
                            ratio = 19.0;
                            result = (int)(System.Convert.ToDouble(((double)(ratio * 2 * (10000.0) * (blck))) / (10000.0)));
                            break;
                        case 58:
                            ratio = 14.5;
                            result = (int)(System.Convert.ToDouble(((double)((ratio * 2 * (13333.0) + 5.0) * (blck))) / (10000.0)));
                            break;
                        case 59:
                            ratio = 14.75;
                            result = (int)(System.Convert.ToDouble(((double)((ratio * 2 * (13333.0) + 5.0) * (blck))) / (10000.0)));
                            break;
                        case 60:
                            ratio = 20.0;
                            result = (int)(System.Convert.ToDouble(((double)(ratio * 2 * (10000.0) * (blck))) / (10000.0)));
                            break;
                        case 61:
                            ratio = 15.25;
                            result = (int)(System.Convert.ToDouble(((double)((ratio * 2 * (13333.0) + 5.0) * (blck))) / (10000.0)));
                            break;
                        case 62:
                            ratio = 15.5;
                            result = (int)(System.Convert.ToDouble(((double)((ratio * 2 * (13333.0) + 5.0) * (blck))) / (10000.0)));
                            break;
                        case 63:
                            ratio = 21.0;
                            result = (int)(System.Convert.ToDouble(((double)(ratio * 2 * (10000.0) * (blck))) / (10000.0)));
                            break;
                        default:
                            ratio = 8.0;
                            result = (int)(System.Convert.ToDouble(((double)((ratio * 2 * (13333.0) + 5.0) * (blck))) / (10000.0)));
                            break;
                    }
                }
                catch
                {
                    result = 0;
                }
            }
            return result;
        }

        /// <summary>
        /// Clears csItem and refills it with one display string per table entry, in table order,
        /// then returns the entry count. The position a caller picks from csItem is the pos later
        /// passed to setVol and IsWarningLevel. Voltages are shown as value / 100000 with four
        /// decimals in the current culture, so 125000 becomes "1.2500", and entries of -1 become
        /// the localized Auto string. An unknown code gives an empty list and 0.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();

            var result = 0;
            var i = 0;
            string sString = "";

            switch (Vol)
            {
                case 0:
                    result = vt.GPURatio.Count();
                    for (i = 0; i < result; i++)
                    {
                        sString = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, sString);
                    }
                    break;
                case 4:
                    result = vt.Multiplier.Count();
                    for (i = 0; i < result; i++)
                    {
                        sString = string.Format("{0:0.00}", vt.Multiplier[i]);
                        csItem.Insert(i, sString);
                    }
                    break;
                case 5:
                    result = vt.FSB.Count();
                    for (i = 0; i < result; i++)
                    {
                        sString = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, sString);
                    }
                    break;
                case 6:
                    result = vt.Vol1.Count();
                    for (i = 0; i < result; i++)
                    {
                        // Only Vol1, Vol2 and DDRRef5 carry a -1 Auto entry, so only those loops
                        // test for it.
                        if (vt.Vol1[i] == -1)
                            sString = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            sString = string.Format("{0:0.0000}", (double)vt.Vol1[i] / 100000);
                        csItem.Insert(i, sString);
                    }
                    break;
                case 7:
                    result = vt.Vol2.Count();
                    for (i = 0; i < result; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            sString = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            sString = string.Format("{0:0.0000}", (double)vt.Vol2[i] / 100000);
                        csItem.Insert(i, sString);
                    }
                    break;
                case 8:
                    result = vt.Vol3.Count();
                    for (i = 0; i < result; i++)
                    {
                        sString = string.Format("{0:0.0000}", (double)vt.Vol3[i] / 100000);
                        csItem.Insert(i, sString);
                    }
                    break;
                case 9:
                    result = vt.Vol4.Count();
                    for (i = 0; i < result; i++)
                    {
                        sString = string.Format("{0:0.0000}", (double)vt.Vol4[i] / 100000);
                        csItem.Insert(i, sString);
                    }
                    break;
                case 10:
                    result = vt.Vol5.Count();
                    for (i = 0; i < result; i++)
                    {
                        sString = string.Format("{0:0.0000}", (double)vt.Vol5[i] / 100000);
                        csItem.Insert(i, sString);
                    }
                    break;
                case 11:
                    result = vt.Vol6.Count();
                    for (i = 0; i < result; i++)
                    {
                        sString = string.Format("{0:0.0000}", (double)vt.Vol6[i] / 100000);
                        csItem.Insert(i, sString);
                    }
                    break;
                case 17:
                    result = vt.DDRRef.Count();
                    for (i = 0; i < result; i++)
                    {
                        sString = string.Format("{0:0.0000}", (double)vt.DDRRef[i] / 100000);
                        csItem.Insert(i, sString);
                    }
                    break;
                case 18:
                // Codes 18 and 19 share the DDRRef2 list built by buildRefVolTable2.
                case 19:
                    result = vt.DDRRef2.Count();
                    for (i = 0; i < result; i++)
                    {
                        sString = string.Format("{0:0.0000}", (double)vt.DDRRef2[i] / 100000);
                        csItem.Insert(i, sString);
                    }
                    break;
                // Codes 20 and 22 to 26 all reuse the DDRRef list.
                case 20:
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                    result = vt.DDRRef.Count();
                    for (i = 0; i < result; i++)
                    {
                        sString = string.Format("{0:0.0000}", (double)vt.DDRRef[i] / 100000);
                        csItem.Insert(i, sString);
                    }
                    break;
                case 21:
                    result = vt.DDRRef5.Count();
                    for (i = 0; i < result; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            sString = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            sString = string.Format("{0:0.0000}", (double)vt.DDRRef5[i] / 100000);
                        csItem.Insert(i, sString);
                    }
                    break;
                case 59:
                case 60:
                case 61:
                case 62:
                case 63:
                case 64:
                    // Fan codes copy csFanCtl as it is. result is not set in this case, so the
                    // return value is 0 while csItem holds whatever csFanCtl contains.
                    for (i = 0; i < csFanCtl.Count; i++)
                    {
                        csItem.Insert(i, csFanCtl[i]);
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Accept voltage command and reporting index
        /// </summary>
        /// <param name="Vol">type</param>
        /// <param name="pos1"></param>
        /// <returns>voltage index</returns>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // Returns the current setting as a voltage, or in MHz for code 1, and sets pos1 to its
            // position in the matching vt table, which lines up with getVolCount's list. Cached m_
            // fields are refreshed only when bHWAction is true and SystemInfor names the item.
            // Each case scales result so the final division by 100000 yields the display unit; for
            // example 125000 becomes 1.25. pos1 starts at 0, stays 0 in cases that do not set it,
            // and is -1 after IndexOf when a register byte has no table entry.
            pos1 = 0;
            var result = (float)0;
            byte HiByte = 0;
            uint[] lpRegisters;
            int nModules = 0;
            uint nModuleType = 0;
            uint COFVO;
            uint SVI2_Core_VID;
            float dbVID;
            string sGPUEngine = "";

            switch (Vol)
            {
                #region Voltage
                case 1:
                    if (bHWAction && SystemInfor(1) != "")
                    {
                        try
                        {
                            sGPUEngine = "";
                            // getCMOSFunc(2) returns a number and may fill its string argument,
                            // but sGPUEngine is then replaced with the GPUEngine field's text. A
                            // returned value that is positive and not 127 selects the computed
                            // path.
                            int iVal = getCMOSFunc(2, ref sGPUEngine, false);
                            sGPUEngine = GPUEngine;
                            if (iVal != 127 && iVal > 0)
                            {
                                lpRegisters = new uint[4];
                                Class_MSICPUService.CPUID(ref lpRegisters, 1);
                                nModules = 0;
                                nModuleType = 0;
                                if (lpRegisters != null)
                                {
                                    nModuleType = lpRegisters[0] & 0x00FF0FF0;
                                }
                                if (nModuleType == 0x610F00)
                                    nModules = 1;
                                else if (nModuleType == 0x610F30)
                                    nModules = 2;
                                else if (nModuleType == 0x630F00 || nModuleType == 0x630F80)
                                    nModules = 3;
                                else if (nModuleType == 0x700F00)
                                    nModules = 4;
                                else
                                    nModules = 0;
                                // Bits 13–18 of the SMU word give COFVO. (16 + COFVO) ×
                                // getCPUClock(true) is truncated to int before being multiplied by
                                // 10000, then divided by iVal × 25 and rounded to the nearest
                                // hundred before the division by 100. Example: COFVO 20, a clock
                                // of 100 and iVal 7 give 3600 × 10000 / 175 = 205714; the
                                // remainder 14 is below 50, so the result is 2057 × VOLT_UNIT.
                                uint SMUVID_PLANE0 = 0xC001400C;
                                COFVO = Class_MSICPUService.READ_SMU(SMUVID_PLANE0, 0);
                                COFVO = ((((COFVO >> 13)) & 0x3f));

                                dbVID = (float)(16 + COFVO) * (float)getCPUClock(true);
                                SVI2_Core_VID = 0;
                                SVI2_Core_VID = ((Class_MSICPUService.READ_SMU(0xC00160D8, 0) & 0xfe000000)) >> 25;

                                int iFrequency_f = (int)dbVID * 10000 / (iVal * 25);

                                if ((iFrequency_f % 100) >= 50)
                                    iFrequency_f += 100;

                                iFrequency_f /= 100;

                                m_GPUFrequency = iFrequency_f * VOLT_UNIT;
                            }
                            else if (!sGPUEngine.Equals((string)Application.Current.FindResource("m_Auto")) && !string.IsNullOrEmpty(sGPUEngine))
                            {
                                // The text is parsed with float.Parse under the current culture
                                // after "MHz" is removed, and a parse failure is caught below and
                                // reports 0. Multiplying by 100000 cancels the final division, so
                                // the MHz figure is returned.
                                sGPUEngine = sGPUEngine.Replace("MHz", "");

                                m_GPUFrequency = float.Parse(sGPUEngine) * 100000;
                            }
                            else
                                m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000;
                        }
                        catch
                        {
                            m_GPUFrequency = 0;
                        }
                    }
                    result = m_GPUFrequency;
                    break;
                case 6:
                    if (bHWAction && SystemInfor(6) != "")
                    {
                        // Until setVol(6) has written VOL/CPU=on, the core voltage comes from BIOS
                        // settings when bSupportRaven is set, and otherwise is reported as Auto
                        // (-1). Once the key is on, the value is read back from the SMBus
                        // regulator registers that SetVCore writes.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            // bFirstGetVol is captured before it is cleared, so the rescale test
                            // below still knows this call made the first BIOS read.
                            bool bRescale = bFirstGetVol;
                            if (MOTHERBOARD_VARIABLE.bSupportRaven)
                            {
                                // BIOS values are fetched only on the first call; later calls keep
                                // the m_Vol1 from that read.
                                if (bFirstGetVol)
                                {
                                    var options = new List<string>();
                                    var bOn = false;
                                    var bOn2 = false;
                                    var bOn3 = false;
                                    var bOverride = false;
                                    var bOverride2 = false;
                                    var bOverride3 = false;
                                    var bOverride4 = false;
                                    var sString = "0";
                                    var sString2 = "0";
                                    var sString3 = "0";
                                    var sOverride = "0";
                                    var sOverride2 = "0";
                                    var sOverride3 = "0";
                                    var sOverride4 = "0";

                                    // GetBIOSC is queried for up to four sub-indexes of the
                                    // override item, or three sub-indexes of the plain item when
                                    // override is off. Thread.CurrentThread.Join with a timeout
                                    // just blocks this thread for that many milliseconds between
                                    // queries.
                                    sOverride = Class_MSIBIOSDataService.GetBIOSC(ref options, "Override CPU Core Voltage", "Overclocking", ref bOverride, "", "", 1);
                                    Thread.CurrentThread.Join(50);

                                    if (bOverride)
                                    {
                                        sOverride2 = Class_MSIBIOSDataService.GetBIOSC(ref options, "Override CPU Core Voltage", "Overclocking", ref bOverride2, "false", "false", 2);
                                        Thread.CurrentThread.Join(50);
                                        sOverride3 = Class_MSIBIOSDataService.GetBIOSC(ref options, "Override CPU Core Voltage", "Overclocking", ref bOverride3, "false", "false", 3);
                                        Thread.CurrentThread.Join(50);
                                        sOverride4 = Class_MSIBIOSDataService.GetBIOSC(ref options, "Override CPU Core Voltage", "Overclocking", ref bOverride4, "false", "false", 4);
                                    }
                                    else
                                    {
                                        sString = Class_MSIBIOSDataService.GetBIOSC(ref options, "CPU Core Voltage", "Overclocking", ref bOn, "", "", 1);
                                        Thread.CurrentThread.Join(100);
                                        sString2 = Class_MSIBIOSDataService.GetBIOSC(ref options, "CPU Core Voltage", "Overclocking", ref bOn2, "false", "false", 2);
                                        Thread.CurrentThread.Join(100);
                                        sString3 = Class_MSIBIOSDataService.GetBIOSC(ref options, "CPU Core Voltage", "Overclocking", ref bOn3, "false", "false", 3);
                                        Thread.CurrentThread.Join(100);
                                    }

                                    // The first string that is neither "0" nor "Auto" wins, with
                                    // plain items checked before override items. It is converted
                                    // and multiplied by 10. If no flag was set, or every string is
                                    // 0 or Auto, m_Vol1 becomes 0.
                                    if (bOn || bOn2 || bOn3 || bOverride || bOverride2 || bOverride3 || bOverride4)
                                    {
                                        if (!sString.Equals("0") && !sString.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(sString) * 10;
                                        else if (!sString2.Equals("0") && !sString2.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(sString2) * 10;
                                        else if (!sString3.Equals("0") && !sString3.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(sString3) * 10;
                                        else if (!sOverride.Equals("0") && !sOverride.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(sOverride) * 10;
                                        else if (!sOverride2.Equals("0") && !sOverride2.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(sOverride2) * 10;
                                        else if (!sOverride3.Equals("0") && !sOverride3.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(sOverride3) * 10;
                                        else if (!sOverride4.Equals("0") && !sOverride4.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(sOverride4) * 10;
                                        else
                                            m_Vol1 = 0;
                                    }
                                    else
                                        m_Vol1 = 0;
                                    bFirstGetVol = false;
                                }
                            }
                            else
                                m_Vol1 = -1;
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                            // On the first read, a scaled BIOS value that is not a table entry
                            // gets one more factor of 10. For example, if StringToInt gives 1250,
                            // then 12500 misses, and 125000 matches the entry at index 29.
                            if (bRescale && m_Vol1 > 0 && pos1 < 0)
                            {
                                m_Vol1 *= 10;
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                        else
                        {
                            // Bit 5 of register 0 on slave 0x40 is the manual flag that SetVCore
                            // sets. When it is set, register 0x13 holds the table byte, which is
                            // looked up in Vol1ToSMBVal; when it is clear, the result is Auto and
                            // pos1 is the Auto entry at index 0.
                            HiByte = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0));
                            if (((HiByte = ((byte)(HiByte & 0x20))) >> 5) == 0x01)
                            {
                                HiByte = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x13));
                                // A byte with no table entry leaves pos1 at -1 and m_Vol1 at its
                                // previous value.
                                pos1 = vt.Vol1ToSMBVal.IndexOf(HiByte);
                                if (pos1 >= 0 && pos1 < vt.Vol1.Count())
                                    m_Vol1 = vt.Vol1[pos1];
                            }
                            else
                            {
                                m_Vol1 = -1;
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                    }
                    result = m_Vol1;
                    break;
                case 7:
                    if (bHWAction && SystemInfor(7) != "")
                    {
                        // Same scheme as the manual core path, using bit 5 of register 0x20 and
                        // register 0x32, which is the pair SetNBVol writes. In the Auto branch
                        // pos1 stays at 0, which is Vol2's Auto entry.
                        HiByte = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x20));
                        if (((HiByte = ((byte)(HiByte & 0x20))) >> 5) == 0x01)
                        {
                            HiByte = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x32));
                            pos1 = vt.Vol2ToSMBVal.IndexOf(HiByte);
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                                m_Vol2 = vt.Vol2[pos1];
                        }
                        else
                            m_Vol2 = -1;
                    }
                    result = m_Vol2;
                    break;
                case 8:
                    if (bHWAction && SystemInfor(8) != "")
                    {
                        HiByte = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));

                        // A raw 0x80 is folded to 0 before the lookup, so both bytes select the
                        // table's 0 entry. That entry is the first of the second segment: 105000,
                        // or 90000 for Raven and Picasso.
                        if (HiByte == 0x80)
                            HiByte = 0;

                        pos1 = vt.Vol3ToSMBVal.IndexOf(HiByte);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    result = m_Vol3;
                    break;
                case 9:
                    if (bHWAction && SystemInfor(9) != "")
                    {
                        HiByte = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));


                        // Here the folding goes the other way: a raw 0 becomes 0x80, which is
                        // index 41 (121000) in the Vol4 table, the default that getVolDefault(9)
                        // reports.
                        if (HiByte == 0x00)
                            HiByte = 0x80;

                        pos1 = vt.Vol4ToSMBVal.IndexOf(HiByte);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];

                    }
                    result = m_Vol4;
                    break;
                case 10:
                    if (bHWAction && SystemInfor(10) != "")
                    {
                        HiByte = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x50, 0x02));


                        // A raw 0x80 is read as 0, which is entry 31 (120000) in the Vol5 table.
                        if (HiByte == 0x80)
                            HiByte = 0;

                        pos1 = vt.Vol5ToSMBVal.IndexOf(HiByte);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];

                    }
                    result = m_Vol5;
                    break;
                case 11:
                    if (bHWAction && SystemInfor(11) != "")
                    {
                        // hw_getVRAM returns a table index directly rather than a register byte,
                        // and an out-of-range index leaves m_Vol6 unchanged.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    result = m_Vol6;
                    break;

                case 17:
                    if (bHWAction && SystemInfor(17) != "")
                    {
                        // A raw 0x80 is read as 0, which is entry 126 (250000) in DDRRef, the
                        // default that getVolDefault(17) reports.
                        HiByte = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x03));

                        if (HiByte == 0x80)
                            HiByte = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(HiByte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol1;
                    break;
                case 18:
                    if (bHWAction && SystemInfor(18) != "")
                    {
                        HiByte = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));

                        // A raw 0 is read as 0x80, the first entry of DDRRef2's upper segment.
                        // setVol(18) writes 0 for that entry, so a default write reads back to the
                        // same index.
                        if (HiByte == 0)
                            HiByte = 0x80;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(HiByte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    result = m_RefVol2;
                    break;
                case 19:
                    if (bHWAction && SystemInfor(19) != "")
                    {
                        HiByte = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));

                        if (HiByte == 0)
                            HiByte = 0x80;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(HiByte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    result = m_RefVol3;
                    break;

                case 20:
                    if (bHWAction && SystemInfor(20) != "")
                    {

                        HiByte = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x02));

                        // On this register, the value folded to 0 is 0x40 rather than 0x80.
                        if (HiByte == 0x40)
                            HiByte = 0;


                        pos1 = vt.DDRRefToSMBVal.IndexOf(HiByte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol4;
                    break;
                case 21:
                    if (bHWAction && SystemInfor(21) != "")
                    {
                    }
                    result = m_RefVol5;
                    break;
                case 22:
                    if (bHWAction && SystemInfor(22) != "")
                    {
                        HiByte = System.Convert.ToByte(Class_MSISMBService.ByteRead(0xFF, 0xFF));

                        if (HiByte == 0x40)
                            HiByte = 0;


                        pos1 = vt.DDRRefToSMBVal.IndexOf(HiByte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol6;
                    break;

                #endregion
                #region OC Voltage
                case 42:
                    if (bHWAction && SystemInfor(42) != "")
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    // Super I/O voltage readings are multiplied by 100, so together with the final
                    // division by 100000 the raw value is divided by 1000 overall; for example,
                    // 1200 returns 1.2.
                    result = m_HWVol1 * (float)100;
                    break;
                case 43:
                    // The read is retried while the value is 0 or negative, at most seven times
                    // because acc runs from 0 to 6, and the last reading is kept even if it is
                    // still not positive. This reading is also doubled, so a raw 600 returns 1.2.
                    if (bHWAction && SystemInfor(43) != "")
                    {
                        int acc = 0;

                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            if (acc > 5)
                            {
                                break;
                            }
                            acc++;

                        } while (m_HWVol2 <= 0);
                    }
                    result = m_HWVol2 * (float)100;
                    break;
                case 44:
                    if (bHWAction && SystemInfor(44) != "")
                    {
                        int acc = 0;

                        do
                        {
                            // The same bounded retry applies to register 0x8C, without doubling.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);

                            if (acc > 5)
                            {
                                break;
                            }
                            acc++;
                        } while (m_HWVol3 <= 0);
                    }
                    result = m_HWVol3 * (float)100;
                    break;
                case 45:
                    if (bHWAction && SystemInfor(45) != "")
                    {
                        int acc = 0;

                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (acc > 5)
                            {
                                break;
                            }
                            acc++;

                        } while (m_HWVol4 <= 0);
                    }
                    result = m_HWVol4 * (float)100;
                    break;
                case 46:
                    if (bHWAction && SystemInfor(46) != "")
                    {
                        int acc = 0;
                        do
                        {
                            // Doubled like code 43, and read from register 140.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140) * 2;
                            if (acc > 5)
                            {
                                break;
                            }
                            acc++;

                        } while (m_HWVol5 <= 0);
                    }
                    result = m_HWVol5 * (float)100;
                    break;
                case 47:
                    if (bHWAction && SystemInfor(47) != "")
                    {
                        int acc = 0;

                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                            if (acc > 5)
                            {
                                break;
                            }
                            acc++;
                        } while (m_HWVol6 <= 0);
                    }
                    result = m_HWVol6 * (float)100;
                    break;
                case 48:
                    if (bHWAction && SystemInfor(48) != "")
                    {
                        int acc = 0;

                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                            if (acc > 5)
                            {
                                break;
                            }
                            acc++;
                        } while (m_HWVol7 <= 0);
                    }
                    result = m_HWVol7 * (float)100;
                    break;

                    #endregion
            }

            return result / 100000;
        }
        /// <summary>
        /// Get the default voltage
        /// </summary>
        /// <param name="Vol">voltage type</param>
        /// <returns>voltage index</returns>
        public override double getVolDefault(int Vol)
        {
            // Returns the table index of each item's default setting, or -1 for items without a
            // default or when the value is absent from the table. Lookups through the register
            // lists work because each register list is filled in step with its value list.
            // Examples: Auto (index 0) for 6 and 7, index 41 (121000) for 9, index 200 (150000)
            // for 11, and index 97 (60500) for 18 and 19 when the DRAM voltage is 1.21 V.
            double index = -1;

            switch (Vol)
            {
                case 4:
                    index = vt.Multiplier.IndexOf(CPU.GetCPUDefaultRatio());
                    break;
                case 6:
                    index = vt.Vol1.IndexOf(-1);
                    break;
                case 7:
                    index = vt.Vol2.IndexOf(-1);
                    break;
                case 8:
                    // Byte 0 is the first entry of Vol3's second segment: index 20 on most CPUs
                    // and index 5 on Raven or Picasso.
                    index = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case 9:
                    index = vt.Vol4.IndexOf(121000);
                    break;
                case 10:
                    index = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 11:
                    index = vt.Vol6.IndexOf(150000);
                    break;
                case 17:
                    index = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 18:
                case 19:
                    index = vt.DDRRef2.IndexOf(60500);
                    break;
                case 20:
                case 22:
                    index = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 21:
                    index = vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
            }
            return index;
        }


        /// <summary>
        /// Flags a table position at or above the item's upper limit, or strictly above it for 10,
        /// 11, 20 and 21. pos must be a valid index of the list, because the List indexer throws
        /// ArgumentOutOfRangeException otherwise. Example for 6: index 45 holds 145000 and is
        /// flagged, index 44 holds 143750 and is not, and the Auto entry -1 is below every limit.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            var result = false;

            switch (Vtype)
            {
                case 5:
                    break;
                case 6:
                    if (vt.Vol1[pos] >= (long)(VOLTAGE_THRESHOLD.Vol1_Upper))
                        result = true;
                    break;
                case 7:
                    if (vt.Vol2[pos] >= (long)(VOLTAGE_THRESHOLD.Vol2_Upper))
                        result = true;
                    break;
                case 8:
                    if (vt.Vol3[pos] >= (long)(VOLTAGE_THRESHOLD.Vol3_Upper))
                        result = true;
                    break;
                case 9:
                    if (vt.Vol4[pos] >= (long)(VOLTAGE_THRESHOLD.Vol4_Upper))
                        result = true;
                    break;
                case 10:
                    if (vt.Vol5[pos] > (long)(VOLTAGE_THRESHOLD.Vol5_Upper))
                        result = true;
                    break;
                case 11:
                    if (vt.Vol6[pos] > (long)(VOLTAGE_THRESHOLD.Vol6_Upper))
                        result = true;
                    break;
                case 17:
                    if (vt.DDRRef[pos] >= (long)(VOLTAGE_THRESHOLD.RefVol_Upper))
                        result = true;
                    break;
                case 18:
                case 19:
                    if (vt.DDRRef2[pos] >= (long)(VOLTAGE_THRESHOLD.RefVol2_Upper))
                        result = true;
                    break;
                case 20:
                    if (vt.DDRRef[pos] > (long)(VOLTAGE_THRESHOLD.RefVol_Upper))
                        result = true;
                    break;
                case 21:
                    if (vt.DDRRef5[pos] > (long)(VOLTAGE_THRESHOLD.RefVol_Upper))
                        result = true;
                    break;
                case 22:
                    result = false;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Gives the index range that counts as normal for an item. For most voltages the upper
        /// index is the entry that sorts first by GetVoltageDiscount against the upper limit, and
        /// the lower index is 0. Vol5 and Vol6 also compute a lower index against 81000 and 110800,
        /// and item 7 gets 0 for both. OrderBy(...).First() throws InvalidOperationException when
        /// the table is empty.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            var result = false;
            int i = 0;

            switch (Vtype)
            {
                case 5:
                    // FSB limits are looked up by exact float value; if either value is absent,
                    // the range widens to the first or last entry.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case 6:
                    {
                        result = true;
                        // The chosen value is cast to int and searched again with IndexOf. All
                        // values in these tables fit in an int, so the round trip finds the same
                        // entry.
                        i = (int)(vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First());
                        maxIndex = vt.Vol1.IndexOf(i) > -1 ? vt.Vol1.IndexOf(i) : 0;
                        result = false;
                        minIndex = 0;
                    }
                    break;
                case 7:
                    {
                        result = false;
                        maxIndex = 0;
                        result = false;
                        minIndex = 0;
                    }
                    break;
                case 8:
                    {
                        result = true;
                        i = (int)(vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First());
                        maxIndex = vt.Vol3.IndexOf(i) > -1 ? vt.Vol3.IndexOf(i) : 0;
                        result = false;
                        minIndex = 0;
                    }
                    break;
                case 9:
                    {
                        result = true;
                        i = (int)(vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First());
                        maxIndex = vt.Vol4.IndexOf(i) > -1 ? vt.Vol4.IndexOf(i) : 0;
                        result = false;
                        minIndex = 0;
                    }
                    break;
                case 10:
                    {
                        result = true;
                        i = (int)(vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First());
                        maxIndex = vt.Vol5.IndexOf(i) > -1 ? vt.Vol5.IndexOf(i) : 0;

                        result = true;
                        i = (int)(vt.Vol5.OrderBy(p => GetVoltageDiscount((long)81000, p)).First());
                        minIndex = vt.Vol5.IndexOf(i) > -1 ? vt.Vol5.IndexOf(i) : 0;
                    }
                    break;
                case 11:
                    {
                        result = true;
                        i = (int)(vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First());
                        maxIndex = vt.Vol6.IndexOf(i) > -1 ? vt.Vol6.IndexOf(i) : 0;
                        result = true;
                        i = (int)(vt.Vol6.OrderBy(p => GetVoltageDiscount((long)110800, p)).First());
                        minIndex = vt.Vol6.IndexOf(i) > -1 ? vt.Vol6.IndexOf(i) : 0;
                    }
                    break;
                case 17:
                    {
                        result = true;
                        i = (int)(vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First());
                        maxIndex = vt.DDRRef.IndexOf(i) > -1 ? vt.DDRRef.IndexOf(i) : 0;
                        result = false;
                        minIndex = 0;
                    }
                    break;
                case 18:
                case 19:
                    {
                        result = true;
                        i = (int)(vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First());
                        maxIndex = vt.DDRRef2.IndexOf(i) > -1 ? vt.DDRRef2.IndexOf(i) : 0;
                        result = false;
                        minIndex = 0;
                    }
                    break;
                case 20:
                    {
                        result = true;
                        i = (int)(vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First());
                        maxIndex = vt.DDRRef.IndexOf(i) > -1 ? vt.DDRRef.IndexOf(i) : 0;
                        result = false;
                        minIndex = 0;
                    }
                    break;
                case 21:
                    {
                        result = true;
                        i = (int)(vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First());
                        maxIndex = vt.DDRRef5.IndexOf(i) > -1 ? vt.DDRRef5.IndexOf(i) : 0;
                        result = false;
                        minIndex = 0;
                    }
                    break;
            }
        }

        /// <summary>
        /// Index 0 is Auto, a -1 paired with byte 0xFF. Bytes 0x68 down to 0 in steps of 2 then map
        /// linearly onto 90000–155000 at 1250 per step, giving 54 entries. Example: byte 0x30 is 28
        /// steps down, so 90000 + 28 × 1250 = 125000 at index 29.
        /// </summary>
        private void buildVolTable1()
        {
            long x1 = 0x68;
            long x2 = 0;
            long y1 = 90000;
            long y2 = 155000;

            vt.Vol1.Add(-1);
            vt.Vol1ToSMBVal.Add(0xFF);

            for (int i = (int)x1; i >= x2; i -= 2)
            {
                vt.Vol1ToSMBVal.Add((int)(byte)(i));
                vt.Vol1.Add(y1 + (Math.Abs((i - x1) * (y2 - y1) / (x2 - x1))));
            }
        }

        /// <summary>
        /// Auto is at index 0, then bytes 0x68 down to 0x28 in steps of 2 give 90000 to 130000 at
        /// 1250 per step, which is 33 entries after Auto.
        /// </summary>
        private void buildVolTable2()
        {
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(0xFF);

            for (int i = 0x68; i >= 0x28; i -= 2)
            {
                vt.Vol2ToSMBVal.Add((int)(byte)(i));
                vt.Vol2.Add((long)90000 + (Math.Abs((i - 0x68) * 40000L / -64)));
            }
        }

        /// <summary>
        /// Two segments: bytes counting down to 0x81 cover the lower voltages, then bytes counting
        /// up from 0 cover the rest, at 1000 per step. Most CPUs get 0x94..0x81 for 85000–104000
        /// and 0..0x2D for 105000–150000. Raven and Picasso get 0x85..0x81 for 85000–89000 and
        /// 0..0x3C for 90000–150000. Both layouts have 66 entries.
        /// </summary>
        private void buildVolTable3()
        {
            long ulStart = 0x94;
            long ulLast = 0x81;
            long ulVoltsStart = 85000;
            long ulVoltsLast = 104000;

            long ulStart2 = 0;
            long ulLast2 = 0x2D;
            long ulVoltsStart2 = 105000;
            long ulVoltsLast2 = 150000;

            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                ulStart = 0x85;
                ulLast = 0x81;
                ulVoltsStart = 85000;
                ulVoltsLast = 89000;

                ulStart2 = 0;
                ulLast2 = 0x3C;
                ulVoltsStart2 = 90000;
                ulVoltsLast2 = 150000;
            }

            for (int i = (int)ulStart; i >= ulLast; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                // Math.Abs removes the sign of the descending byte range; for example, byte 0x90
                // gives 85000 + 4 × 19000 / 19 = 89000.
                vt.Vol3.Add(ulVoltsStart + (Math.Abs((i - ulStart) * (ulVoltsLast - ulVoltsStart) / (ulLast - ulStart))));
            }

            for (int i = (int)ulStart2; i <= ulLast2; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(ulVoltsStart2 + (Math.Abs((i - ulStart2) * (ulVoltsLast2 - ulVoltsStart2) / (ulLast2 - ulStart2))));
            }
        }

        /// <summary>
        /// Bytes 0x29 down to 1 give 80000–120000, and bytes 0x80 to 0xCF give 121000–200000, at
        /// 1000 per step and 121 entries in all. Byte 0x80 at index 41 is the 121000 default.
        /// </summary>
        private void buildVolTable4()
        {
            lock (thisLock)
            {
                // The flag is checked and set inside the lock, so whichever of buildTable(9) or
                // buildRefVolTable2 arrives first builds the lists, and the other waits on the
                // lock and then finds them complete.
                if (!bBuildVol4)
                {
                    bBuildVol4 = true;

                    for (int i = 0x29; i >= 1; i--)
                    {
                        vt.Vol4ToSMBVal.Add(i);
                        vt.Vol4.Add((long)(80000 + (Math.Abs((i - 0x29) * 40000L / -40))));
                    }

                    for (int i = 0x80; i <= 0xCF; i++)
                    {
                        vt.Vol4ToSMBVal.Add(i);
                        vt.Vol4.Add((long)(121000 + (Math.Abs((i - 0x80) * 79000L / 79))));
                    }
                }
            }
        }

        /// <summary>
        /// Bytes 0x9F down to 0x81 give 78600–118600 in integer-divided steps of about 1333, so
        /// 0x9E gives 79933. Bytes 0 to 0x7F then give 120000–289300, for 159 entries in all. Byte
        /// 0 at index 31 is the 120000 default.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 0x9F; i >= 0x81; i--)
            {
                vt.Vol5ToSMBVal.Add((int)(byte)(i));
                vt.Vol5.Add((long)78600 + (Math.Abs((i - 0x9F) * 40000L / -30)));
            }

            for (int i = 0; i <= 0x7F; i++)
            {
                vt.Vol5ToSMBVal.Add((int)(byte)(i));
                vt.Vol5.Add((long)120000 + (Math.Abs(i * 169300L / 127)));
            }
        }

        /// <summary>
        /// Builds 508 entries with no register list. Index i holds ((i − 200) × 400 + 90000) × 5 /
        /// 3, truncated, so index 0 is 16666, index 200 is 150000 (the default) and index 507 is
        /// 354666. getVol(11) takes its index directly from hw_getVRAM.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 0; i < 508; i++)
            {
                long vol_6 = (((i - 200) * 400L + 90000) * 5 / 3);
                vt.Vol6.Add(vol_6);
            }
        }

        /// <summary>
        /// Builds the table for one item code and runs concurrently from the constructor. Voltage
        /// tables are built only when SystemInfor names the item; otherwise the lists stay empty
        /// and getVolCount reports 0 for that item.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0:
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 4:
                    // The CPU ratio builder receives a flag set by comparing the upper-cased board
                    // string with "Z68".
                    CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor(101).ToUpper() == "Z68");
                    break;
                case 5:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case 6:
                    if (SystemInfor(6) != "")
                        buildVolTable1();
                    break;
                case 7:
                    if (SystemInfor(7) != "")
                        buildVolTable2();
                    break;
                case 8:
                    if (SystemInfor(8) != "")
                        buildVolTable3();
                    break;
                case 9:
                    if (SystemInfor(9) != "")
                        buildVolTable4();
                    break;
                case 10:
                    if (SystemInfor(10) != "")
                        buildVolTable5();
                    break;
                case 11:
                    if (SystemInfor(11) != "")
                        buildVolTable6();
                    break;
                case 17:
                    if (SystemInfor(17) != "")
                        buildRefVolTable();
                    break;
                case 18:
                    if (SystemInfor(18) != "")
                        buildRefVolTable2();
                    break;
                case 19:
                    if (SystemInfor(19) != "")
                        buildRefVolTable3();
                    break;
                case 21:
                    if (SystemInfor(21) != "")
                        buildRefVolTable5();
                    break;
                // Adds 50 threshold labels, from "100 rpm" to "5000 rpm".
                case 33://Sys
                    string sTemp;
                    for (int i = 0x1; i <= 50; i++)
                    {
                        sTemp = (i * 100).ToString() + " rpm";
                        csFanThreshold.Add(sTemp);
                    }
                    break;

                // Codes 59 and 60 share one body, and each call appends the same four duty labels,
                // so csFanCtl grows by four per call.
                case 59://CPU
                case 60://Pump
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Bytes 0xFE down to 0x81 give 124000–249000, and bytes 0 to 0x7F give 250000–377000, at
        /// 1000 per step and 254 entries in all; byte 0 at index 126 is the default. The int
        /// products stay well inside int range, since the largest is 125 × 125000.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 0xFE; i >= 0x81; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add((long)(124000 + (Math.Abs((i - 0xFE) * 125000 / -125))));
            }

            for (int i = 0; i <= 0x7F; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add((long)(250000 + (Math.Abs(i * 127000 / 127))));
            }
        }

        /// <summary>
        /// Builds the channel VREF table around half the current DRAM voltage, so it needs the Vol4
        /// table and a live SMBus read through getVol(9). It therefore calls buildVolTable4 first,
        /// even though buildTable(9) may be building that table at the same moment. If the DRAM
        /// byte has no table entry, the centre falls back to 60000.
        /// </summary>
        private void buildRefVolTable2()
        {
            int pos1 = 0;

            buildVolTable4();

            getVol(9, ref pos1, true);

            // Worked example at the 121000 default: ulStart is 60500. The lower segment runs from
            // 12000 to 60000 over bytes 97 down to 1 at 500 per step, and the upper segment covers
            // bytes 0x80 to 254 from 60500 to 123500, for 224 entries; 60500 sits at index 97.
            long ulStart = pos1 >= 0 ? vt.Vol4[pos1] / 2 : 60000;
            long ulLast = 1;
            long ulVoltsStart = ulStart - 500;
            long ulStart2 = 0x80;
            long ulLast2 = ulStart;
            long ulVoltsStart2 = ulStart;
            // The lists are cleared first, so a repeated call replaces the table instead of
            // appending to it.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // Bytes are capped at 0x7F in the lower segment and at 0xFE in the upper one. A high
            // DRAM voltage can push iMax past 127, and a low one can push iMax2 past 254; in
            // either case several entries share one byte.
            int iMax = (int)(((ulVoltsStart - 12000) / 500)) + 1;
            int i = iMax;
            for (; i >= ulLast; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i > 0x7F ? 0x7F : i);
                vt.DDRRef2.Add((long)(12000) + (Math.Abs((i - iMax) * (ulVoltsStart - 12000) / (ulLast - iMax))));
            }

            int iMax2 = (int)(((123500 - ulLast2) / 500)) + (int)(ulStart2);
            i = (int)ulStart2;
            for (; i <= iMax2; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 0xFE ? 0xFE : i);
                vt.DDRRef2.Add(ulVoltsStart2 + (Math.Abs((i - ulStart2) * (123500 - ulLast2) / (iMax2 - ulStart2))));
            }
        }

        /// <summary>
        /// Fills DDRRef3: bytes 0x60 down to 1 give 12000–59500, and bytes 0x80 to 0xFF give
        /// 60000–123500, at 500 per step and 224 entries in all.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int i = 0x60; i >= 0x01; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((long)(12000 + (Math.Abs((i - 0x60) * 47500 / -95))));
            }

            for (int i = 0x80; i <= 0xFF; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((long)(60000 + (Math.Abs((i - 0x80) * 63500 / 127))));
            }
        }

        private void buildRefVolTable5()
        {
        }

        /// <summary>
        /// Writes 0x5A to register 0x53 before the change and 0xFF after it, bracketing the update.
        /// pos 0 (Auto) clears bit 5 of register 0 and writes 0x58 to register 0x13 in place of the
        /// 0xFF stored for Auto. Any other pos sets bit 5 and writes that entry's byte, which
        /// getVol(6) then reads back. pos must be a valid index into Vol1ToSMBVal.
        /// </summary>
        public void SetVCore(int pos)
        {
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);
            var data = (byte)Class_MSISMBService.ByteRead(0x40, 0x0);
            if (pos > 0)
                data |= 0x20;
            else
                data &= 0xDF;

            Class_MSISMBService.ByteWrite(0x40, 0x0, data);
            Class_MSISMBService.ByteWrite(0x40, 0x13, pos == 0 ? 0x58 : vt.Vol1ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);
        }
        /// <summary>
        /// Follows the same sequence as SetVCore, using registers 0x20 and 0x32 on slave 0x40 and
        /// the Vol2 table.
        /// </summary>
        public void SetNBVol(int pos)
        {
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);
            var data = (byte)Class_MSISMBService.ByteRead(0x40, 0x20);
            if (pos > 0)
                data |= 0x20;
            else
                data &= 0xDF;

            Class_MSISMBService.ByteWrite(0x40, 0x20, data);
            Class_MSISMBService.ByteWrite(0x40, 0x32, pos == 0 ? 0x58 : vt.Vol2ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);
        }

        /// <summary>
        /// Accept voltage command and reporting index
        /// </summary>
        /// <param name="Vol"></param>
        /// <param name="pos"></param>
        public override void setVol(int Vol, int pos)
        {
            // Writes the register byte for table position pos, the same index used by
            // getVolCount's list and by getVol's pos1. Most cases check SystemInfor first, and
            // cases 11 and 21 write nothing. An out-of-range pos makes the List indexer throw.
            switch (Vol)
            {
                case 6:
                    if (SystemInfor(6) != "")
                    {
                        SetVCore(pos);

                        // Recording VOL/CPU=on switches later getVol(6) calls from the BIOS path
                        // to reading back the regulator registers just written.
                        read_INI.IniWriteValue("VOL", "CPU", "on");

                    }
                    break;
                case 7:
                    if (SystemInfor(7) != "")
                    {
                        SetNBVol(pos);
                    }
                    break;
                case 8:
                    if (SystemInfor(8) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x01, vt.Vol3ToSMBVal[pos]);
                    break;
                case 9:
                    if (SystemInfor(9) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x03, vt.Vol4ToSMBVal[pos]);
                    break;
                case 10:
                    if (SystemInfor(10) != "")
                        Class_MSISMBService.ByteWrite(0x50, 0x02, vt.Vol5ToSMBVal[pos]);
                    break;
                case 11:
                    break;
                case 17:
                    // The Super I/O GPIO call runs before the SystemInfor check and regardless of
                    // its result.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(17) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x03, vt.DDRRefToSMBVal[pos] == 0x80 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case 18:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(18) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x01, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 19:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(19) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x02, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 20:
                    if (SystemInfor(20) != "")
                        Class_MSISMBService.ByteWrite(0x24, 0x02, vt.DDRRefToSMBVal[pos]);
                    break;
                case 21:
                    break;
                case 22:
                    if (SystemInfor(22) != "")
                        Class_MSISMBService.ByteWrite(0xFF, 0xFF, vt.DDRRefToSMBVal[pos]);
                    break;
            }
        }

        #endregion
    }
}
