/*
 * Hardware layer for one mainboard model: it builds lists that pair each adjustable rail's
 * register codes with voltages, reads rails, temperatures and sensor voltages from SMBus devices,
 * the super-I/O service, regulator helpers and BIOS data, and writes a chosen list position back
 * to the hardware. The constructor reads two GPIO inputs to pick the LN2 or CBB mode, which widens
 * several ranges, then builds the lists in parallel. getVol and setVol convert between hardware
 * bytes and list indexes and keep the last readings in inherited m_ fields. SystemInfor labels
 * gate every read, write and build; an empty label means the item is treated as absent.
 */
using CommandCenter.Class;
using CommandCenter.CPU;
using CommandCenter.UPI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace CommandCenter.MB.Z390
{
    /// <summary>
    /// The class is not declared partial, so the value lists, the m_ caches, the service objects
    /// and helpers such as GetVoltageDiscount, getVolOffset and setVolOffset are all inherited from
    /// Mainboard. This class adds only the board constants, the two mode flags and the lock used
    /// while building the DRAM list.
    /// </summary>
    class MS7B10_1 : Mainboard
    {

        #region : Define DEVICE_SLAVE_ADDRESS  :
        /// <summary>
        /// Device addresses passed to ByteRead and ByteWrite. Only the _SLV members are passed;
        /// register numbers are written as literals in getVol and setVol, and for the byte-register
        /// rails those literals equal the matching _PORT member (VOL3 reads register 0x02,
        /// VOL3_PORT is 0x2), so change both together. Several members share a value, such as VOL7,
        /// VOL8 and VOL9_SLV at 0x24; C# allows this and the int casts are unaffected, but ToString
        /// on such a value may return any of the names.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0xE0,
            VOL1_PORT = 0xE3, //CPU
            /// <summary>
            /// SA voltage is read through pv3203 with the literal 0x44 and written through pv3203
            /// with this member, whose value is the same number.
            /// </summary>
            VOL2_SLV = 0x44,
            VOL2_PORT = 0x1,  //SA
            VOL3_SLV = 0x20,
            VOL3_PORT = 0x2,  //IO
            VOL4_SLV = 0x2A,
            VOL4_PORT = 0x3,  //PLL
            VOL5_SLV = 0x26,
            VOL5_PORT = 0x3,  //PLL OC
            /// <summary>
            /// DRAM voltage is read and written through mp2940a register 0x84, not through ByteRead
            /// and ByteWrite.
            /// </summary>
            VOL6_SLV = 0x84,
            VOL6_PORT = 0xFF, //DRAM
            VOL7_SLV = 0x24,
            VOL7_PORT = 0x1,  //VCCA PLL1
            VOL8_SLV = 0x24,
            VOL8_PORT = 0x2,  //VCCA OC
            VOL9_SLV = 0x24,
            VOL9_PORT = 0x3,  //VCCA PLL2
            VOL10_SLV = 0x26,
            VOL10_PORT = 0x1, 

            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 0x3,//DRAM VPP         
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 0x1,//DRAM_A_VREF
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x2,//DRAM_B_VREF
            REFVOL4_SLV = 0x2A,
            REFVOL4_PORT = 0x1,//ST_V
            /// <summary>
            /// GT shares its device with the CPU core rail: getVol and setVol address it as
            /// VOL1_SLV, register 0xE4, and both rails keep one extra bit in register 0xE5 (bit 7
            /// for CPU, bit 6 for GT), so a write to one rail must keep the other rail's bit as it
            /// was read.
            /// </summary>
            REFVOL5_SLV = 0xE0,
            REFVOL5_PORT = 0xE4,//GT
            REFVOL6_SLV = 0x2A,
            REFVOL6_PORT = 0x2,//STV6_V
            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 0x2,//PCH
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x3,
            REFVOL9_SLV = 0x26,
            REFVOL9_PORT = 0x1,//DMI
            REFVOL10_SLV = 0x20,
            REFVOL10_PORT = 0x3,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        }
        #endregion

        #region : Define VOLTAGE_THRESHOLD :
        /// <summary>
        /// Upper warning limits in the scale of the voltage lists, 100000 units per volt, so 156000
        /// is 1.56 as the notes say and getVol divides by 100000 to report volts. The FSB limits
        /// are compared as plain list values. IsWarningLevel and getWarningLevel warn only at or
        /// above an upper limit; of the _Lower members they read only FSB_Lower.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            // fsb
            FSB_Upper = 103,
            FSB_Lower = 97,

            Vol1_Upper = 156000,//1.56
            Vol1_Lower = 0x0,
            Vol2_Upper = 121000,//1.21
            Vol2_Lower = 0x0,
            Vol3_Upper = 116000,//1.16
            Vol3_Lower = 0x0,
            Vol4_Upper = 131000,//1.31
            Vol4_Lower = 0x0,
            Vol5_Upper = 131000,//1.31
            Vol5_Lower = 0x0,
            Vol6_Upper = 146000,//1.46
            Vol6_Lower = 0x0,
            Vol7_Upper = 131000,//1.31
            Vol7_Lower = 0x0,
            Vol8_Upper = 131000,//1.31
            Vol8_Lower = 0x0,
            Vol9_Upper = 131000,//1.31
            Vol9_Lower = 0x0,
            Vol10_Upper = 131000,//1.31
            Vol10_Lower = 0x0,

            /// <summary>
            /// RefVol_Upper is compared against DDRRef, the DRAM VPP list, which spans 124000 to
            /// 377000, so warnings start at 281000.
            /// </summary>
            RefVol_Upper = 281000,//2.81      
            RefVol_Lower = 0x0,
            RefVol2_Upper = 81000,//0.81
            RefVol2_Lower = 0x0,
            RefVol3_Upper = 81000,//0.81
            RefVol3_Lower = 0x0,
            RefVol4_Upper = 131000,//1.31
            RefVol4_Lower = 0x0,
            RefVol5_Upper = 136000,//1.36
            RefVol5_Lower = 0x0,
            RefVol6_Upper = 131000,//1.31
            RefVol6_Lower = 0x0,
            RefVol7_Upper = 121000,//1.21
            RefVol7_Lower = 0x0,
            RefVol8_Upper = 131000,//1.31
            RefVol8_Lower = 0x0,
            RefVol9_Upper = 116000,//1.16
            RefVol9_Lower = 0x0,
            RefVol10_Upper = 351000,//3.51
            RefVol10_Lower = 0x0,

            /// <summary>
            /// The offset limits in decimal: 0x1388 is 5000, 0x2710 is 10000 and 0x4E20 is 20000.
            /// The offset lists step by 100 from 0, so these limits fall at indexes 50, 100 and
            /// 200.
            /// </summary>
            VolOffset1_Upper = 0x1388,
            VolOffset1_Lower = 0x0,
            VolOffset2_Upper = 0x1388,
            VolOffset2_Lower = 0x0,
            VolOffset3_Upper = 0x2710,
            VolOffset3_Lower = 0x0,
            VolOffset4_Upper = 0x4E20,
            VolOffset4_Lower = 0x0,
            VolOffset5_Upper = 0x4E20,
            VolOffset5_Lower = 0x0,
            VolOffset6_Upper = 0x4E20,
            VolOffset6_Lower = 0x0,
        }
        #endregion

        /// <summary>
        /// Set under thisLock by the first buildVolTable6 call; any later call sees it and returns
        /// without appending, so Vol6 keeps its 161 entries however many callers reach it.
        /// </summary>
        private bool bBuildVol6 = false;
        /// <summary>
        /// LN2 and CBB are set once in the constructor from GPIO inputs and at most one of them is
        /// true. The list builders, getVolDefault and setVol read them to choose wider ranges and
        /// different mode-switch thresholds, so they must not change after the lists are built.
        /// </summary>
        private bool LN2 = false;
        private bool CBB = false;
        /// <summary>
        /// Lock object taken only by buildVolTable6, the one builder that more than one parallel
        /// iteration can reach.
        /// </summary>
        private object thisLock = new object();

        /// <summary>
        /// Prepares the config store and the regulator helper, decides the board mode, then builds
        /// the lists. The mode must be decided before the Parallel.For because several builders
        /// read LN2 and CBB while they run; setting it afterwards would leave lists built for the
        /// wrong mode.
        /// </summary>
        public MS7B10_1()
        {
            // The config file opened here carries section VOL: key Ring overrides the ring ratio
            // read by getVol, and key CPU set to on makes getVol read the CPU core voltage from
            // its registers instead of BIOS data; setVol writes that flag.
            this.read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            this.mp2940a = new MP2940A(Class_MSISMBService);

            var bStatus = false;
            var b_BTN = false;
            // Mode choice: both inputs at 1 gives CBB, only the first at 1 gives LN2, and any
            // other combination leaves both false. Example: reads of 1 and 0 set LN2 only; reads
            // of 0 and 1 set neither.
            bStatus = Class_PELRAVELSuperIOService.hw_getGPIO(0x8, 0) == 1;
            b_BTN = Class_PELRAVELSuperIOService.hw_getGPIO(0x1, 0x1) == 1;
            this.CBB = false;
            this.LN2 = false;
            if (bStatus && b_BTN) this.CBB = true;
            else if (bStatus) this.LN2 = true;

            // Parallel.For calls buildTable for every integer from 0 to 31 (the end bound is
            // exclusive) on pool threads in no fixed order, and returns only after all calls
            // finish; an exception from any call leaves the constructor wrapped in an
            // AggregateException. Each call first logs its number under its SYSTEMINFOR name.
            // Calls that run together must fill separate lists, which is why the one list two
            // builders share is filled under a lock.
            var iStart = 0;
            var iEnd = 32;
            Action<int> op = (i) =>
            {
                Class_LogMessage.WriteLog(String.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            };
            Parallel.For(iStart, iEnd, op);

        }
        /// <summary>
        /// With bHWAction false returns the cached m_CPUSensorVolt unchanged. Otherwise it reads
        /// super-I/O input 0x80 and scales it by 96 / 8 / 10000, repeating while the result is not
        /// positive. The seventh pass (m equal to 6) sets the value to 1 and ends the loop, so a
        /// sensor that keeps returning 0 reports 1 rather than 0.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int m = 0;

                do
                {
                    // Float arithmetic throughout, so odd raw values keep their fraction: a raw
                    // 1000 gives 1000 / 8 * 96 / 10000 = 1.2, and a raw 1001 gives about 1.2012.
                    this.m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) / 8F * 96F / 10000F;

                    if (m > 5)
                    {
                        this.m_CPUSensorVolt = 1;
                        break;
                    }
                    m = m + 1;
                } while (this.m_CPUSensorVolt <= 0);
            }

            return this.m_CPUSensorVolt;
        }

        /// <summary>
        /// Returns one temperature selected by an HWTYPE member. With bHWAction true each sensor is
        /// read only when SystemInfor gives it a non-empty label, and the reading lands in an m_
        /// cache that is returned on every call, so with bHWAction false, or with an empty label,
        /// the last cached value comes back. A Temp value with no case returns 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int result = 0;
            switch (Temp)
            {
                case (int)HWTYPE.STEMP1:

                    if (bHWAction)
                    {
                        // The super-I/O input number comes from nCPUtemp. A raw 0 or 0xFF is taken
                        // as no reading and replaced by Tjmax minus the value getCPUCoreTemp
                        // returns, for example 100 - 40 = 60; STEMP2 below applies the same
                        // fallback to nCPUtemp2.
                        if (this.SystemInfor((int)SYSTEMINFOR.STEMP1) != "")
                        {
                            this.m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(this.nCPUtemp);

                            if (this.m_CPUTemp == 0 || this.m_CPUTemp == 0xFF) {
                                this.m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                            }
                        }
                       
                    }
                    result = this.m_CPUTemp;
                    break;
                case (int)HWTYPE.STEMP2:

                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.STEMP2) != "")
                        {
                            this.m_CPUTemp2 = Class_PELRAVELSuperIOService.hw_GetnVolt(this.nCPUtemp2);
                            if (this.m_CPUTemp2 == 0 || this.m_CPUTemp2 == 0xFF) {
                                this.m_CPUTemp2 = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                            }
                                
                        }

                    }
                    result = this.m_CPUTemp2;
                    break;
                case (int)HWTYPE.STEMP3:

                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.STEMP3) != "")
                        {
                            // For STEMP3 to STEMP11 a raw value of 255 or more is rejected and the
                            // previous cached value is kept, so one bad read does not replace a
                            // good reading; these sensors have no CPU-service fallback.
                            var nTemp3 = Class_PELRAVELSuperIOService.hw_GetnVolt(this.nSystemp);
                            this.m_SYSTemp = (nTemp3 < 255) ? nTemp3 : this.m_SYSTemp;
                        }

                    }
                    result = this.m_SYSTemp;
                    break;

                case (int)HWTYPE.STEMP4:

                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.STEMP4) != "")
                        {
                            var nTemp4 = Class_PELRAVELSuperIOService.hw_GetnVolt(this.nNBtemp);
                            this.m_NBTemp = (nTemp4 < 255) ? nTemp4 : this.m_NBTemp;
                        }

                    }
                    result = this.m_NBTemp;
                    break;

                case (int)HWTYPE.STEMP5:

                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.STEMP5) != "")
                        {
                            var nTemp5 = Class_PELRAVELSuperIOService.hw_GetnVolt(this.nSystemp2);
                            this.m_SYSTemp2 = (nTemp5 < 255) ? nTemp5 : this.m_SYSTemp2;
                        }

                    }
                    result = this.m_SYSTemp2;
                    break;

                case (int)HWTYPE.STEMP6:

                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.STEMP6) != "")
                        {
                            var nTemp6 = Class_PELRAVELSuperIOService.hw_GetnVolt(this.nSystemp3);
                            this.m_SYSTemp3 = (nTemp6 < 255) ? nTemp6 : this.m_SYSTemp3;
                        }

                    }
                    result = this.m_SYSTemp3;
                    break;

                case (int)HWTYPE.STEMP7:

                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.STEMP7) != "")
                        {
                            var nTemp7 = Class_PELRAVELSuperIOService.hw_GetnVolt(this.nSystemp4);
                            this.m_SYSTemp4 = (nTemp7 < 255) ? nTemp7 : this.m_SYSTemp4;
                        }

                    }
                    result = this.m_SYSTemp4;
                    break;

                case (int)HWTYPE.STEMP8:

                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.STEMP8) != "")
                        {
                            // STEMP8 to STEMP10 are read with hw_GetMCUVINTemp at indexes 4, 5 and
                            // 6 instead of a super-I/O voltage input, with the same 255 rejection.
                            var nTemp8 = Class_PELRAVELSuperIOService.hw_GetMCUVINTemp(0x4);
                            this.m_SYSTemp5 = (nTemp8 < 255) ? nTemp8 : this.m_SYSTemp5;
                        }

                    }
                    result = this.m_SYSTemp5;
                    break;

                case (int)HWTYPE.STEMP9:

                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.STEMP9) != "")
                        {
                            var nTemp9 = Class_PELRAVELSuperIOService.hw_GetMCUVINTemp(0x5);
                            this.m_SYSTemp6 = (nTemp9 < 255) ? nTemp9 : this.m_SYSTemp6;
                        }

                    }
                    result = this.m_SYSTemp6;
                    break;

                case (int)HWTYPE.STEMP10:

                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.STEMP10) != "")
                        {
                            var nTemp10 = Class_PELRAVELSuperIOService.hw_GetMCUVINTemp(0x6);
                            this.m_SYSTemp7 = (nTemp10 < 255) ? nTemp10 : this.m_SYSTemp7;
                        }

                    }
                    result = this.m_SYSTemp7;
                    break;

                case (int)HWTYPE.STEMP11:

                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.STEMP11) != "")
                        {
                            // STEMP11 reads input 0x94 given directly rather than through a field,
                            // and only when SystemInfor returns a label for STEMP11.
                            var nTemp11 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x94);
                            this.m_SYSTemp8 = (nTemp11 < 255) ? nTemp11 : this.m_SYSTemp8;
                        }

                    }
                    result = this.m_SYSTemp8;
                    break;

                // VCPUTEMP and VCPUTEMP_TJMAX ignore bHWAction and the label check; they query the
                // CPU service on every call and nothing is cached.
                case (int)HWTYPE.VCPUTEMP:
                    result = Class_MSICPUService.getCPUCoreTemp();
                    break;

                case (int)HWTYPE.VCPUTEMP_TJMAX:

                    result = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
            }

            return result;
        }

        /// <summary>
        /// Returns one rail in volts and passes back in pos1 the index of that value in the rail's
        /// list. pos1 is set to 0 first, so a call with bHWAction false, or for a rail whose label
        /// is empty, returns the cached m_ value with pos1 at 0. With bHWAction true each case
        /// reads the hardware, maps the reading to a list index and caches the list value. An
        /// unknown Vol leaves nVol at 0 and returns 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float nVol = 0;
            pos1 = 0;

            byte _val = 0x0;
            List<string> rSpd = new List<string>();
            string _text;
            var IsGet = false;

            switch (Vol)
            {
                case (int)VOLTAGEINFO.RING_RATIO:
                    // The config key Ring takes priority; only when it is blank is the BIOS item
                    // Ring Ratio parsed. A parse exception or a missing BIOS item gives -1. pos1
                    // is then the IndexOf result in RingRatio, which is -1 whenever the ratio is
                    // not in that list.
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.RING_RATIO) != "")
                    {
                        _text = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(_text)) {
                            _text = Class_MSIBIOSDataService.GetBIOS(ref rSpd, "Ring Ratio", ref IsGet);
                            if (IsGet) {
                                    try {
                                        nVol = Class_LogMessage.StringToInt(_text);
                                    }
                                    catch (Exception) {
                                        nVol = -1;
                                    }
                                }
                                else 
                                    nVol = -1;
                        }
                        else 
                        {
                            // Convert.ToInt16 is outside any try block, so config text that is not
                            // a whole number within the Int16 range throws out of getVol.
                            nVol = Convert.ToInt16(_text);
                        }
                        pos1 = vt.RingRatio.IndexOf(nVol);
                    }

                    // For this case the reported value is the index itself, so the caller receives
                    // pos1 / 100000 and the ratio's position is carried by pos1.
                    nVol = pos1;
                    break;
                case (int)VOLTAGEINFO.CPU_V:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.CPU_V) != "")
                    {
                        // Until setVol has written CPU=on to the config, the voltage comes from
                        // BIOS data: first the item CPU Core Voltage, then the same name with a
                        // trailing space under Overclocking. A positive integer is scaled by 100
                        // into list units (1200 becomes 120000); zero, a negative number, a parse
                        // exception or no item gives -1, the value of Vol1's first entry.
                        if(read_INI.IniReadValue("VOL", "CPU").Equals("on") == false)
                        {
                            _text = Class_MSIBIOSDataService.GetBIOS(ref rSpd, "CPU Core Voltage", ref IsGet);
                            if(!IsGet)
                            {
                                _text = Class_MSIBIOSDataService.GetBIOSC(ref rSpd, "CPU Core Voltage ", "Overclocking", ref IsGet);
                            }
                            
                            if(IsGet)
                            {
                                try
                                {
                                    int i;
                                    i = Class_LogMessage.StringToInt(_text);
                                    this.m_Vol1 = i > 0 ? i * 100 : -1;
                                }
                                catch (Exception)
                                {
                                    this.m_Vol1 = -1;
                                }
                            }
                            else
                                this.m_Vol1 = -1;
                        }
                        else
                        {
                            // Once CPU=on is set, the value is rebuilt from the regulator:
                            // register 0xE3 times 10, plus 5, or 10 when bit 7 of 0xE5 is set, all
                            // times 100. Example: 0xE3 holding 120 with bit 7 clear gives (1200 +
                            // 5) * 100 = 120500; with bit 7 set it gives 121000. This is the
                            // inverse of the encoding in setVol.
                            var _valb = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE3);
                            var _valc = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5);
                            var _voloffset = (_valc & 0x80) >> 7;
                            this.m_Vol1 = (_valb * 10 + (_voloffset + 1) * 5) * 100;
                            this.m_Vol1 = this.m_Vol1 == 0 ? -1 : this.m_Vol1;
                        }

                        // Snap to the list: Vol1 is ordered by GetVoltageDiscount against the
                        // computed value and the index of the first entry is taken. OrderBy is
                        // stable, so equal keys go to the lower index, and IndexOf returns the
                        // first position holding that value. An empty Vol1 makes First throw
                        // InvalidOperationException.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(this.m_Vol1, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            this.m_Vol1 = vt.Vol1[pos1];
                    }
                    nVol = this.m_Vol1;
                    break;
                case (int)VOLTAGEINFO.SA_V:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.SA_V) != "")
                    {
                        // SA voltage is read from pv3203 register 0x44, scaled by 100 and snapped
                        // to Vol2 the same way as the CPU core rail; pos1 is found by value, so it
                        // is the first index holding the snapped value.
                        this.m_Vol2 = pv3203.getVolReg(0x44) * 100;
                        this.m_Vol2 = vt.Vol2.OrderBy(p => GetVoltageDiscount(this.m_Vol2, p)).First();
                        pos1 = vt.Vol2.IndexOf(this.m_Vol2);
                    }
                    nVol = this.m_Vol2;
                    break;
                case (int)VOLTAGEINFO.IO_V:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.IO_V) != "")
                    {
                        // Pattern shared by most byte-register rails below: read one byte, treat
                        // 0x80 as 0, matching setVol which writes list code 0x80 as 0, find the
                        // byte in the rail's ToSMBVal list and take the value at the same index of
                        // the paired list. A byte missing from the code list leaves pos1 at -1 and
                        // the cache unchanged. Example outside LN2 and CBB: byte 0 is Vol3 index
                        // 35, value 95000.
                        _val = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, 0x02));
                        if (_val == 0x80)
                            _val = 0x0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(_val);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            this.m_Vol3 = vt.Vol3[pos1];
                    }
                    nVol = this.m_Vol3;
                    break;
                case (int)VOLTAGEINFO.PLL_V:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.PLL_V) != "")
                    {
                        // Bit 4 of register 0x05 selects how register 0x03 is read. With the bit
                        // set the byte is a step from the default entry: below 0x80 it adds 2000
                        // per count, from 0x80 up it subtracts (byte - 0x80) * 2000. Outside LN2
                        // and CBB the default is code 0, value 105000, so 0x05 gives 115000 and
                        // 0x85 gives 95000. pos1 is then an exact IndexOf and is -1 when the
                        // result is not a list value.
                        var _valPll = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x05));
                        if (((_valPll & 0x10) >> 4) == 0x1)
                        {
                            _val = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x03));

                            if (_val < 0x80)
                                this.m_Vol4 = vt.Vol4[(int)this.getVolDefault((int)VOLTAGEINFO.PLL_V)] + (_val * 2000);
                            else
                                this.m_Vol4 = vt.Vol4[(int)this.getVolDefault((int)VOLTAGEINFO.PLL_V)] - (((_val - 0x80)) * 2000);

                            pos1 = vt.Vol4.IndexOf(this.m_Vol4);
                        }
                        else
                        {
                            // With bit 4 clear the byte is looked up directly, as for the other
                            // byte-register rails.
                            _val = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x03));
                            if (_val == 0x80)
                                _val = 0x0;
                            pos1 = vt.Vol4ToSMBVal.IndexOf(_val);
                            if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                                this.m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    nVol = this.m_Vol4;
                    break;
                case (int)VOLTAGEINFO.PLLOC_V:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.PLLOC_V) != "")
                    {
                        // Same scheme for the PLL OC rail on VOL5_SLV; here the default is the
                        // entry whose code is 0, which outside LN2 and CBB is index 60, value
                        // 120000, so byte 0x03 with bit 4 set reads as 126000.
                        var _valPll = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 0x05));
                        if (((_valPll & 0x10) >> 4) == 0x1)
                        {
                            _val = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 0x03));
                            if (_val < 0x80)
                                this.m_Vol5 = vt.Vol5[vt.Vol5ToSMBVal.IndexOf(0x00)] + (_val * 2000);
                            else
                                this.m_Vol5 = vt.Vol5[vt.Vol5ToSMBVal.IndexOf(0x00)] - (((_val - 0x80)) * 2000);

                            pos1 = vt.Vol5.IndexOf(this.m_Vol5);
                        }
                        else
                        {
                            _val = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 0x03));
                            if (_val == 0x80)
                                _val = 0x0;
                            pos1 = vt.Vol5ToSMBVal.IndexOf(_val);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                                this.m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    nVol = this.m_Vol5;
                    break;
                case (int)VOLTAGEINFO.DRAM_V:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.DRAM_V) != "")
                    {
                        // DRAM voltage comes from mp2940a register 0x84, scaled by 100 and snapped
                        // to Vol6. buildRefVolTable2 and the DRAM case of setVol both call this
                        // case to learn the current DRAM index, and each such call also refreshes
                        // m_Vol6.
                        this.m_Vol6 = mp2940a.getVolReg(0x84) * 100;
                        this.m_Vol6 = vt.Vol6.OrderBy(p => GetVoltageDiscount(this.m_Vol6, p)).First();
                        pos1 = vt.Vol6.IndexOf(this.m_Vol6);
                    }
                    nVol = this.m_Vol6;
                    break;
                case (int)VOLTAGEINFO.VCCAPLL1_V:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VCCAPLL1_V) != "")
                    {
                        // The three VCCA rails share device 0x24 and differ only by register
                        // (0x01, 0x02, 0x03); each keeps its own code and value lists and its own
                        // cache.
                        _val = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL7_SLV, 0x01));
                        if (_val == 0x80)
                            _val = 0x0;
                        pos1 = vt.Vol7ToSMBVal.IndexOf(_val);
                        if (pos1 >= 0 && pos1 < vt.Vol7.Count())
                            this.m_Vol7 = vt.Vol7[pos1];
                    }
                    nVol = this.m_Vol7;
                    break;
                case (int)VOLTAGEINFO.VCCAPLLOC_V:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VCCAPLLOC_V) != "")
                    {
                        _val = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL8_SLV, 0x02));
                        if (_val == 0x80)
                            _val = 0x0;
                        pos1 = vt.Vol8ToSMBVal.IndexOf(_val);
                        if (pos1 >= 0 && pos1 < vt.Vol8.Count())
                            this.m_Vol8 = vt.Vol8[pos1];
                    }
                    nVol = this.m_Vol8;
                    break;
                case (int)VOLTAGEINFO.VCCAPLL2_V:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VCCAPLL2_V) != "")
                    {
                        _val = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL9_SLV, 0x03));
                        if (_val == 0x80)
                            _val = 0x0;
                        pos1 = vt.Vol9ToSMBVal.IndexOf(_val);
                        if (pos1 >= 0 && pos1 < vt.Vol9.Count())
                            this.m_Vol9 = vt.Vol9[pos1];
                    }
                    nVol = this.m_Vol9;
                    break;
                case (int)VOLTAGEINFO.VCCAPLLOC2_V:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VCCAPLLOC2_V) != "")
                    {
                        // This rail reads device 0x26 register 0x01, the same byte DMI_V reads,
                        // but looks it up in the Vol10 lists, so one byte yields a value from each
                        // list.
                        _val = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL10_SLV, 0x01));
                        if (_val == 0x80)
                            _val = 0x0;
                        pos1 = vt.Vol10ToSMBVal.IndexOf(_val);
                        if (pos1 >= 0 && pos1 < vt.Vol10.Count())
                            this.m_Vol10 = vt.Vol10[pos1];
                    }
                    nVol = this.m_Vol10;
                    break;
                case (int)VOLTAGEINFO.DRAM_REF:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.DRAM_VPP_V) != "")
                    {
                        // DRAM_REF is gated by the DRAM_VPP_V label and uses the DDRRef lists on
                        // device 0x28 register 0x03. Example: byte 0 is index 126, value 250000.
                        _val = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, 0x03));
                        if (_val == 0x80)
                            _val = 0x0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(_val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            this.m_RefVol1 = vt.DDRRef[pos1];
                    }
                    nVol = this.m_RefVol1;
                    break;
                case (int)VOLTAGEINFO.DRAM_A_VREF:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.DRAM_A_VREF) != "")
                    {
                        // The VREF channels invert the usual mapping: a zero byte is read as code
                        // 0x80, and setVol writes code 0x80 as 0. In the lists built by
                        // buildRefVolTable2, code 0x80 always holds half the current DRAM voltage,
                        // so a register left at 0 reads as that midpoint.
                        _val = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, 0x01));
                        if (_val == 0x0)
                            _val = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(_val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            this.m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    nVol = this.m_RefVol2;
                    break;
                case (int)VOLTAGEINFO.DRAM_B_VREF:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.DRAM_B_VREF) != "")
                    {
                        // Channel B reads register 0x02 of the same device and shares the DDRRef2
                        // lists with channel A.
                        _val = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, 0x02));
                        if (_val == 0x0)
                            _val = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(_val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            this.m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    nVol = this.m_RefVol3;
                    break;
                case (int)VOLTAGEINFO.ST_V:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.ST_V) != "")
                    {
                        // ST voltage follows the byte pattern on device 0x2A register 0x01.
                        // Example outside LN2 and CBB: byte 0 is index 45, value 105000.
                        _val = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, 0x01));
                        if (_val == 0x80)
                            _val = 0x0;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(_val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            this.m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    nVol = this.m_RefVol4;
                    break;
                case (int)VOLTAGEINFO.GT_V:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.GT_V) != "")
                    {
                        // GT voltage mirrors the CPU core register path: register 0xE4 times 10,
                        // plus 5 or, with bit 6 of 0xE5 set, 10, all times 100. Example: a
                        // register value of 100 with bit 6 set gives (1000 + 10) * 100 = 101000,
                        // which is then snapped to DDRRef5.
                        var _valst = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE4);
                        var _valc = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5);
                        var _voloffset = (_valc & 0x40) >> 6;
                        this.m_RefVol5 = (_valst * 10 + (_voloffset + 1) * 5) * 100;
                        this.m_RefVol5 = this.m_RefVol5 == 0 ? -1 : this.m_RefVol5;
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(this.m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count())
                            this.m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    nVol = this.m_RefVol5;
                    break;
                case (int)VOLTAGEINFO.STV6_V:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.STV6_V) != "")
                    {
                        _val = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, 0x02));
                        if (_val == 0x80)
                            _val = 0x0;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(_val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            this.m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    nVol = this.m_RefVol6;
                    break;
                case (int)VOLTAGEINFO.PCH_V:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.PCH_V) != "")
                    {
                        // PCH maps a zero byte to 0x80 like the VREF channels; code 0x80 is
                        // DDRRef7 index 45, value 105000, which is also the entry getVolDefault
                        // picks for PCH.
                        _val = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, 0x02));
                        if (_val == 0x0)
                            _val = 0x80;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(_val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            this.m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    nVol = this.m_RefVol7;
                    break;
                case (int)VOLTAGEINFO.IO_REF:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.IO_REF) != "")
                    {
                        // IO_REF and VCCIO_V both read device 0x20 register 0x03 but look the byte
                        // up in different lists (DDRRef8 and DDRRef10), so the same byte yields
                        // different values.
                        _val = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0x03));
                        if (_val == 0x80)
                            _val = 0x0;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(_val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            this.m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    nVol = this.m_RefVol8;
                    break;
                case (int)VOLTAGEINFO.DMI_V:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.DMI_V) != "")
                    {
                        _val = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, 0x01));
                        if (_val == 0x80)
                            _val = 0x0;
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(_val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            this.m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    nVol = this.m_RefVol9;
                    break;
                case (int)VOLTAGEINFO.VCCIO_V:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VCCIO_V) != "")
                    {
                        _val = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, 0x03));
                        if (_val == 0x80)
                            _val = 0x0;
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(_val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            this.m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    nVol = this.m_RefVol10;
                    break;
                case (int)VOLTAGEINFO.VOL_VOLOFFSET1:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET1) != "")
                    {
                        // The slot numbers passed to getVolOffset are not in order: OFFSET2 uses 2
                        // and OFFSET3 uses 1, while the others use their number minus one. setVol
                        // uses the same mapping, so change both together. The result is found in
                        // the offset list by exact IndexOf after an int cast.
                        this.m_VolOffset1 = this.getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((int)this.m_VolOffset1);
                    }
                    nVol = this.m_VolOffset1;
                    break;
                case (int)VOLTAGEINFO.VOL_VOLOFFSET2:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET2) != "")
                    {
                        this.m_VolOffset2 = this.getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)this.m_VolOffset2);
                    }
                    nVol = this.m_VolOffset2;
                    break;
                case (int)VOLTAGEINFO.VOL_VOLOFFSET3:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET3) != "")
                    {
                        this.m_VolOffset3 = this.getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)this.m_VolOffset3);
                    }
                    nVol = this.m_VolOffset3;
                    break;
                case (int)VOLTAGEINFO.VOL_VOLOFFSET4:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET4) != "")
                    {
                        this.m_VolOffset4 = this.getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)this.m_VolOffset4);
                    }
                    nVol = this.m_VolOffset4;
                    break;
                case (int)VOLTAGEINFO.VOL_VOLOFFSET5:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET5) != "")
                    {
                        this.m_VolOffset5 = this.getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)this.m_VolOffset5);
                    }
                    nVol = this.m_VolOffset5;
                    break;
                case (int)VOLTAGEINFO.VOL_VOLOFFSET6:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET6) != "") {
                        this.m_VolOffset6 = this.getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)this.m_VolOffset6);
                    }
                    nVol = this.m_VolOffset6;
                    break;
                case (int)VOLTAGEINFO.HWMONITOR1:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.HWMONITOR1) != "")
                    {
                        // Monitor rails are read straight from sensor inputs with no snapping to a
                        // list, and pos1 stays 0. The reading is multiplied by 100 before the
                        // shared division, so a raw 1.2 reports 1.2.
                        this.m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    nVol = this.m_HWVol1 * 100;
                    break;
                case (int)VOLTAGEINFO.HWMONITOR2:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.HWMONITOR2) != "")
                    {
                        // Reads repeat while the result is not positive, at most seven times;
                        // unlike getCPUSensorVolt there is no fallback, so the last reading is
                        // kept even if it is still 0. Input 0x8D is doubled, so a raw 0.6 reports
                        // 1.2.
                        int _T9 = 0;
                        do
                        {
                            this.m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D)*2;
                            if (_T9 > 5)
                            {
                                break;
                            }
                            _T9 = _T9 + 1;
                        } while (this.m_HWVol2 <= 0);
                    }
                    nVol = this.m_HWVol2 * 100;
                    break;
                case (int)VOLTAGEINFO.HWMONITOR3:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.HWMONITOR3) != "")
                    {
                        int _T10 = 0;
                        do
                        {
                            // HWMONITOR3 and HWMONITOR4 read VIN channels 12 and 13 through
                            // hw2_GetVINVoltage with the same seven-read retry.
                            this.m_HWVol3 =  Class_PELRAVELSuperIOService.hw2_GetVINVoltage(12);
                            if (_T10 > 5)
                            {
                                break;
                            }
                            _T10 = _T10 + 1;
                        } while (this.m_HWVol3 <= 0);
                    }
                    nVol = this.m_HWVol3 * 100;
                    break;
                case (int)VOLTAGEINFO.HWMONITOR4:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.HWMONITOR4) != "")
                    {
                        int _T11 = 0;
                        do
                        {
                            this.m_HWVol4 = Class_PELRAVELSuperIOService.hw2_GetVINVoltage(13);
                            if (_T11 > 5)
                            {
                                break;
                            }
                            _T11 = _T11 + 1;
                        } while (this.m_HWVol4 <= 0);
                    }
                    nVol = this.m_HWVol4 * 100;
                    break;
                case (int)VOLTAGEINFO.HWMONITOR5:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.HWMONITOR5) != "")
                    {
                        int _T12 = 0;
                        do
                        {
                            this.m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (_T12 > 5)
                            {
                                break;
                            }
                            _T12 = _T12 + 1;
                        } while (this.m_HWVol5 <= 0);
                    }
                    nVol = this.m_HWVol5 * 100;
                    break;
                case (int)VOLTAGEINFO.HWMONITOR6:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.HWMONITOR6) != "")
                    {
                        int _T13 = 0;
                        do
                        {
                            // HWMONITOR6 and HWMONITOR7 read the same input 0x86 and cache it in
                            // separate fields.
                            this.m_HWVol6 =  Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (_T13 > 5)
                            {
                                break;
                            }
                            _T13 = _T13 + 1;
                        } while (this.m_HWVol6 <= 0);
                    }
                    nVol = this.m_HWVol6 * 100;
                    break;
                case (int)VOLTAGEINFO.HWMONITOR7:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.HWMONITOR7) != "")
                    {
                        int _T14 = 0;
                        do
                        {
                            this.m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (_T14 > 5)
                            {
                                break;
                            }
                            _T14 = _T14 + 1;

                        } while (this.m_HWVol7 <= 0);
                    }
                    nVol = this.m_HWVol7 * 100;
                    break;
            }
             
            // Float division turns list units into volts, e.g. 95000 gives 0.95 and -1 gives
            // -0.00001.
            float result = (nVol / 100000);
            return result;
        }

        /// <summary>
        /// Returns the list index of a rail's default as a double, or -1 when Vol has no case or
        /// IndexOf finds nothing; callers such as the PLL case of getVol cast it back to int. Most
        /// rails default to the entry whose code is 0 in their ToSMBVal list; the others search for
        /// a fixed value.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double val = -1;

            switch (Vol)
            {
                case (int)VOLTAGEINFO.RING_RATIO:
                    val = 0;
                    break;
                // Asks the CPU service for the maximum non-turbo ratio and returns its index in
                // Multiplier.
                case (int)SYSTEMINFOR.CPU_RATIO:
                    int maxRatio = 0x00;
                    int minRatio = 0x00;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxRatio, ref minRatio);
                    val = vt.Multiplier.IndexOf(maxRatio);
                    break;
                case (int)VOLTAGEINFO.GPU_RATIO:
                    // Only when the CPU_MAX_TRUBO label is non-empty (here always "1") it reads a
                    // value at a fixed address through readMemory and returns that value's index
                    // in GPURatio, -1 if absent.
                    if (this.SystemInfor((int)SYSTEMINFOR.CPU_MAX_TRUBO) != "")
                    {
                        var _val = Class_PELRAVELCommService.readMemory(0xFED15998);
                        val = Convert.ToDouble(vt.GPURatio.IndexOf(_val));
                    }
                    break;
                #region : Programmable VOLTAGE :
                case (int)VOLTAGEINFO.CPU_V:
                    // Vol1 always starts with the -1 entry added by buildVolTable1, so the test
                    // succeeds and the default is index 0, the -1 entry that setVol handles by
                    // clearing the voltage registers; 120000 is searched only if the first entry
                    // is not negative.
                    var _defCPUV = 120000;
                    if (vt.Vol1[0] < 0)
                        _defCPUV = -1;
                    val = vt.Vol1.IndexOf(_defCPUV);
                    break;
                case (int)VOLTAGEINFO.SA_V:
                    var _defSAV = 105000;
                    // Vol2 starts at 60000, so the test fails and the default is 105000, index 45,
                    // the first entry of the upper code range.
                    if (vt.Vol2[0] < 0)
                        _defSAV = -1;
                    val = vt.Vol2.IndexOf(_defSAV);
                    break;
                case (int)VOLTAGEINFO.IO_V:
                    // Code 0 starts the second range: index 35 outside LN2 and CBB, 65 with either
                    // of them.
                    val = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case (int)VOLTAGEINFO.PLL_V:
                    // Code 0 is index 45 by default; in LN2 or CBB the 33-entry prefix and the
                    // 127-entry first range come before it, so it is index 160, value 220000.
                    val = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)VOLTAGEINFO.PLLOC_V:
                    // PLL OC defaults by value: 180000 in LN2 or CBB, otherwise 130000 when
                    // MOTHERBOARD_VARIABLE.bNewCPU is set and 120000 when not. Outside the special
                    // modes 120000 is index 60 and 130000 index 70.
                    if (LN2 || CBB)
                        val = vt.Vol5.IndexOf(180000);
                    else
                        val = vt.Vol5.IndexOf(MOTHERBOARD_VARIABLE.bNewCPU ? 130000 : 120000);
                    break;
                case (int)VOLTAGEINFO.DRAM_V:
                    // Vol6 has no -1 entry, so the test fails and the default is 120000, index 60.
                    var _defDRAMV = 120000;
                    if (vt.Vol6[0] < 0)
                        _defDRAMV = -1;
                    val = vt.Vol6.IndexOf(_defDRAMV);
                    break;
                case (int)VOLTAGEINFO.VCCAPLL1_V:
                    val = vt.Vol7ToSMBVal.IndexOf(0x00);
                    break;
                case (int)VOLTAGEINFO.VCCAPLLOC_V:
                    val = vt.Vol8ToSMBVal.IndexOf(0x00);
                    break;
                case (int)VOLTAGEINFO.VCCAPLL2_V:
                    val = vt.Vol9ToSMBVal.IndexOf(0x00);
                    break;
                case (int)VOLTAGEINFO.VCCAPLLOC2_V:
                    val = vt.Vol10ToSMBVal.IndexOf(0x00);
                    break;
                case (int)VOLTAGEINFO.DRAM_REF:
                    val = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)VOLTAGEINFO.DRAM_A_VREF:
                case (int)VOLTAGEINFO.DRAM_B_VREF:
                    // Both channels default to 60000 in DDRRef2. That list is rebuilt around half
                    // the current DRAM voltage, so the index moves with the DRAM setting: at 1.20
                    // V DRAM it is index 96, the code-128 midpoint, and at 1.35 V it is index 96
                    // of the lower run, code 15.
                    var _defDRAMVRef = 60000;
                    val = vt.DDRRef2.IndexOf(_defDRAMVRef);
                    break;
                case (int)VOLTAGEINFO.ST_V:
                    val = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)VOLTAGEINFO.GT_V:
                    // Like the CPU core rail, DDRRef5 begins with -1, so the default is index 0.
                    var _defGT = 100000;
                    if (vt.DDRRef5[0] < 0)
                        _defGT = -1;
                    val = vt.DDRRef5.IndexOf(_defGT);
                    break;
                case (int)VOLTAGEINFO.STV6_V:
                    val = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case (int)VOLTAGEINFO.PCH_V:
                    // PCH's default is the entry with code 0x80, index 45 (105000), which setVol
                    // writes to the register as 0.
                    val = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case (int)VOLTAGEINFO.IO_REF:
                    val = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;
                case (int)VOLTAGEINFO.DMI_V:
                    val = vt.DDRRef9ToSMBVal.IndexOf(0x00);
                    break;
                case (int)VOLTAGEINFO.VCCIO_V:
                    val = vt.DDRRef10ToSMBVal.IndexOf(0x00);
                    break;

                #endregion

                #region : Programmable VOLTAGE OFFSET:
                case (int)VOLTAGEINFO.VOL_VOLOFFSET1:
                case (int)VOLTAGEINFO.VOL_VOLOFFSET2:
                case (int)VOLTAGEINFO.VOL_VOLOFFSET3:
                case (int)VOLTAGEINFO.VOL_VOLOFFSET4:
                case (int)VOLTAGEINFO.VOL_VOLOFFSET5:
                case (int)VOLTAGEINFO.VOL_VOLOFFSET6:
                    // Every offset list begins with 0, so each offset defaults to index 0.
                    val = vt.VolOffset2.IndexOf(0);
                    break;
                    #endregion
            }

            return val;
        }

        /// <summary>
        /// Tells whether the list value at index pos is at or above the rail's upper threshold; FSB
        /// warns when its value is above 103 or below 97. pos must be a valid index into the chosen
        /// list, or the indexer throws. A Vtype with no case returns false. Example: Vol1 index 193
        /// holds 60000 + 192 * 500 = 156000, the first warning value.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool BG = false;
            switch (Vtype)
            {
                case (int)WARNLEVEL.FSB:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper ||
                        vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        BG = true;
                    break;
                case (int)WARNLEVEL.Vol1:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        BG = true;
                    break;
                case (int)WARNLEVEL.Vol2:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        BG = true;
                    break;
                case (int)WARNLEVEL.Vol3:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        BG = true;
                    break;
                case (int)WARNLEVEL.Vol4:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        BG = true;
                    break;
                case (int)WARNLEVEL.Vol5:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        BG = true;
                    break;
                case (int)WARNLEVEL.Vol6:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        BG = true;
                    break;
                case (int)WARNLEVEL.Vol7:
                    if (vt.Vol7[pos] >= (int)VOLTAGE_THRESHOLD.Vol7_Upper)
                        BG = true;
                    break;
                case (int)WARNLEVEL.Vol8:
                    if (vt.Vol8[pos] >= (int)VOLTAGE_THRESHOLD.Vol8_Upper)
                        BG = true;
                    break;
                case (int)WARNLEVEL.Vol9:
                    if (vt.Vol9[pos] >= (int)VOLTAGE_THRESHOLD.Vol9_Upper)
                        BG = true;
                    break;
                case (int)WARNLEVEL.Vol10:
                    if (vt.Vol10[pos] >= (int)VOLTAGE_THRESHOLD.Vol10_Upper)
                        BG = true;
                    break;
                case (int)WARNLEVEL.RefVol:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        BG = true;
                    break;
                case (int)WARNLEVEL.RefVol2:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        BG = true;
                    break;
                case (int)WARNLEVEL.RefVol3:
                    // RefVol3 checks DDRRef2, the list channel B uses in getVol and setVol.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        BG = true;
                    break;
                case (int)WARNLEVEL.RefVol4:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        BG = true;
                    break;
                case (int)WARNLEVEL.RefVol5:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        BG = true;
                    break;
                case (int)WARNLEVEL.RefVol6:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        BG = true;
                    break;
                case (int)WARNLEVEL.RefVol7:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        BG = true;
                    break;
                case (int)WARNLEVEL.RefVol8:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        BG = true;
                    break;

                case (int)WARNLEVEL.VolOffset1:
                    // The six offset lists are built with identical contents (0 to 99000 in steps
                    // of 100), so checking VolOffset2 or VolOffset4 for another offset gives the
                    // same answer; warnings start at index 50 for offsets 1 and 2, 100 for 3 and
                    // 200 for 4 to 6.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        BG = true;
                    break;
                case (int)WARNLEVEL.VolOffset2:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        BG = true;
                    break;
                case (int)WARNLEVEL.VolOffset3:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        BG = true;
                    break;
                case (int)WARNLEVEL.VolOffset4:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        BG = true;
                    break;
                case (int)WARNLEVEL.VolOffset5:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset5_Upper)
                        BG = true;
                    break;
                case (int)WARNLEVEL.VolOffset6:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset6_Upper)
                        BG = true;
                    break;
            }
            return BG;
        }

        /// <summary>
        /// Gives an index range for a warning type: minIndex is 0 and maxIndex the index of the
        /// list entry that sorts first by GetVoltageDiscount against the upper threshold. FSB
        /// instead uses the exact positions of 97 and 103, falling back to the first and last
        /// index. A Vtype with no case leaves both refs as passed in, and a list never built makes
        /// First throw InvalidOperationException.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)WARNLEVEL.FSB:
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)WARNLEVEL.Vol1:
                    var vol1Text = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    int vol1Nearest = Convert.ToInt32(Convert.ToDouble(vol1Text));
                    if (vt.Vol1.IndexOf(vol1Nearest) > -1)
                        maxIndex = vt.Vol1.IndexOf(vol1Nearest);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)WARNLEVEL.Vol2:
                    var vol2Nearest = vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();

                    if (vt.Vol2.IndexOf(vol2Nearest) > -1) maxIndex = vt.Vol2.IndexOf(vol2Nearest);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)WARNLEVEL.Vol3:
                    var vol3Nearest = vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();                     
                    if (vt.Vol3.IndexOf(vol3Nearest) > -1) maxIndex = vt.Vol3.IndexOf(vol3Nearest);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)WARNLEVEL.Vol4:
                    var vol4Nearest = vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(vol4Nearest) > -1) maxIndex = vt.Vol4.IndexOf(vol4Nearest);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)WARNLEVEL.Vol5:
                    var vol5Nearest = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(vol5Nearest) > -1) maxIndex = vt.Vol5.IndexOf(vol5Nearest);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)WARNLEVEL.Vol6:
                    var vol6Nearest = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(vol6Nearest) > -1) maxIndex = vt.Vol6.IndexOf(vol6Nearest);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)WARNLEVEL.Vol7:
                    var vol7Nearest = vt.Vol7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol7_Upper, p)).First();
                    if (vt.Vol7.IndexOf(vol7Nearest) > -1) maxIndex = vt.Vol7.IndexOf(vol7Nearest);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)WARNLEVEL.Vol8:
                    var vol8Nearest = vt.Vol8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol8_Upper, p)).First();
                    if (vt.Vol8.IndexOf(vol8Nearest) > -1) maxIndex = vt.Vol8.IndexOf(vol8Nearest);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)WARNLEVEL.Vol9:
                    var vol9Nearest = vt.Vol9.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol9_Upper, p)).First();
                    if (vt.Vol9.IndexOf(vol9Nearest) > -1) maxIndex = vt.Vol9.IndexOf(vol9Nearest);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)WARNLEVEL.Vol10:
                    var vol10Nearest = vt.Vol10.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol10_Upper, p)).First();
                    if (vt.Vol10.IndexOf(vol10Nearest) > -1) maxIndex = vt.Vol10.IndexOf(vol10Nearest);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)WARNLEVEL.RefVol:
                    var refVolNearest = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(refVolNearest) > -1) maxIndex = vt.DDRRef.IndexOf(refVolNearest);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)WARNLEVEL.RefVol2:
                // RefVol2 and RefVol3 share DDRRef2 and the RefVol2 threshold; both thresholds are
                // 81000.
                case (int)WARNLEVEL.RefVol3:
                    var refVol2Nearest = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(refVol2Nearest) > -1) maxIndex = vt.DDRRef2.IndexOf(refVol2Nearest);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)WARNLEVEL.RefVol4:
                    var refVol4Nearest = vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef4.IndexOf(refVol4Nearest) > -1) maxIndex = vt.DDRRef4.IndexOf(refVol4Nearest);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)WARNLEVEL.RefVol5:
                    var refVol5Nearest = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(refVol5Nearest) > -1) maxIndex = vt.DDRRef5.IndexOf(refVol5Nearest);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)WARNLEVEL.RefVol6:
                    var refVol6Nearest = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(refVol6Nearest) > -1) maxIndex = vt.DDRRef6.IndexOf(refVol6Nearest);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)WARNLEVEL.RefVol7:
                    var refVol7Nearest = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef7.IndexOf(refVol7Nearest) > -1) maxIndex = vt.DDRRef7.IndexOf(refVol7Nearest);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)WARNLEVEL.RefVol8:
                    var refVol8Nearest = vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    if (vt.DDRRef8.IndexOf(refVol8Nearest) > -1) maxIndex = vt.DDRRef8.IndexOf(refVol8Nearest);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)WARNLEVEL.VolOffset1:
                case (int)WARNLEVEL.VolOffset2:
                        // For offsets the fallback is the last index rather than 0. Offsets 1 and
                        // 2 search VolOffset1 with the offset-1 threshold and offsets 4 to 6
                        // search VolOffset4 with the offset-4 threshold; the thresholds within
                        // each group are equal.
                        var offset1Nearest = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                        if (vt.VolOffset1.IndexOf(offset1Nearest) > -1) maxIndex = vt.VolOffset1.IndexOf(offset1Nearest);
                        else maxIndex = vt.VolOffset1.Count - 1;
                        minIndex = 0;
                    break;
                case (int)WARNLEVEL.VolOffset3:
                        var offset3Nearest = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                        if (vt.VolOffset3.IndexOf(offset3Nearest) > -1) maxIndex = vt.VolOffset3.IndexOf(offset3Nearest);
                        else maxIndex = vt.VolOffset3.Count - 1;
                        minIndex = 0;
                    break;
                case (int)WARNLEVEL.VolOffset4:
                case (int)WARNLEVEL.VolOffset5:
                case (int)WARNLEVEL.VolOffset6:
                        var offset4Nearest = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                        if (vt.VolOffset4.IndexOf(offset4Nearest) > -1) maxIndex = vt.VolOffset4.IndexOf(offset4Nearest);
                        else maxIndex = vt.VolOffset4.Count - 1;
                        minIndex = 0;
                    break;
            }
        }
        #region : BuildTable :

        /// <summary>
        /// Fills Vol1 with -1 followed by 60000 to 215500 in steps of 500, 313 entries in all. The
        /// do-while stops only when the value equals VoltageEnd exactly, so VoltageEnd must stay
        /// VoltageStart plus a multiple of 500 or the loop never ends. Vol1 has no code list
        /// because setVol derives the register bytes arithmetically.
        /// </summary>
        void buildVolTable1()
        {
            var VoltageStart = 60000;
            var VoltageEnd = 215500;
            long mPercent = 0;
            int i = 0;
            vt.Vol1.Add(-1);

            do
            {
                mPercent = VoltageStart + 500 * i;
                vt.Vol1.Add(mPercent);
                i++;
            } while (mPercent != VoltageEnd);
        }
        /// <summary>
        /// Builds Vol2 with its codes in Vol2ToSMBVal, in two runs: codes 45 down to 1 give 60000
        /// up to 104000, and codes 0x80 to 223 give 105000 to 200000, 141 entries 1000 apart.
        /// Example: code 44 gives 60000 + |(-1) * 45000 / (-45)| = 61000.
        /// </summary>
        void buildVolTable2()
        {
            var VoltageEnd = 45;
            var SVidCodeEnd = 223;

            for (int i = VoltageEnd; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                // Integer arithmetic: the product is formed before the division and Math.Abs makes
                // the descending step positive; the spans divide evenly, so every step is exactly
                // 1000.
                vt.Vol2.Add(60000 + Math.Abs((i - VoltageEnd) * (105000 - 60000) / (1 - 46)));
            }
            for (int i = 0x80; i <= SVidCodeEnd; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(105000 + Math.Abs((i - 128) * (200000 - 105000) / (223 - 128)));
            }
        }
        /// <summary>
        /// Builds the IO voltage pairs, 141 entries either way. Outside LN2 and CBB codes 163 down
        /// to 129 give 60000 to 94000 and codes 0 to 105 give 95000 to 200000; in LN2 or CBB the
        /// first run starts at code 193 (60000 to 124000) and codes 0 to 75 give 125000 to 200000.
        /// </summary>
        void buildVolTable3()
        {
            var VoltageStart = 163; var VoltageEnd = 129; var SVidCodeStart = 60000; var SVidCodeEnd = 94000;
            var VoltageStart2 = 0; var VoltageEnd2 = 105; var SValEnd = 95000; var SValEndMax = 200000;

            if (LN2 || CBB)
            {
                VoltageStart = 193; VoltageEnd = 129; SVidCodeStart = 60000; SVidCodeEnd = 124000;
                VoltageStart2 = 0; VoltageEnd2 = 75; SValEnd = 125000; SValEndMax = 200000;
            }
            for (int i = VoltageStart; i >= VoltageEnd; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                // Interpolation used by every two-range builder: start value plus |(i - first
                // code) * value span / code span|. Example outside LN2 and CBB: i = 150 gives
                // 60000 + |(-13) * 34000 / (-34)| = 73000.
                vt.Vol3.Add(SVidCodeStart + Math.Abs((i - VoltageStart) * (SVidCodeEnd - SVidCodeStart) / (VoltageEnd - VoltageStart)));

            }
            for (int i = VoltageStart2; i <= VoltageEnd2; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add((SValEnd) + Math.Abs((i - VoltageStart2) * (SValEndMax - SValEnd) / (VoltageEnd2 - VoltageStart2)));
            }
        }
        /// <summary>
        /// Builds the PLL pairs. By default codes 173 to 129 give 60000 to 104000 and codes 0 to
        /// 115 give 105000 to 220000. In LN2 or CBB a 33-entry prefix covers 60000 to 92000 with
        /// codes (168 - aI) / 2; integer division makes neighbouring entries share a code (84, 83,
        /// 83, 82, ...), and IndexOf on a code finds the first of each pair. Codes 255 to 129 then
        /// give 93000 to 219000 and 0 to 80 give 220000 to 300000.
        /// </summary>
        void buildVolTable4()
        {
            var VoltageStart = 173; var VoltageEnd = 129; var SValEnd = 60000; var SValEndMax = 104000;
            var VoltageStart2 = 0; var VoltageEnd2 = 115; var SValEnd2 = 105000; var SValEndMax2 = 220000;

            if (LN2 || CBB)
            {
                VoltageStart = 255; VoltageEnd = 129; SValEnd = 93000; SValEndMax = 219000;
                VoltageStart2 = 0; VoltageEnd2 = 80; SValEnd2 = 220000; SValEndMax2 = 300000;

                var SValEndX = 60000;
                var SValEndMaxX = 92000; long SVidCodeX = 0;
                int aI = 0;
                do
                {
                    SVidCodeX = SValEndX + 1000 * aI;
                    vt.Vol4ToSMBVal.Add((168 - aI) / 2);
                    vt.Vol4.Add(SVidCodeX);
                    aI++;
                } while (SVidCodeX != SValEndMaxX);
            }
            for (int i = VoltageStart; i >= VoltageEnd; i--)
            {
                // These runs are appended after any prefix, so the lists stay in ascending voltage
                // order across all runs.
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(SValEnd + Math.Abs((i - VoltageStart) * (SValEndMax - SValEnd) / (VoltageEnd - VoltageStart)));
            }
            for (int i = VoltageStart2; i <= VoltageEnd2; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((SValEnd2) + Math.Abs((i - VoltageStart2) * (SValEndMax2 - SValEnd2) / (VoltageEnd2 - VoltageStart2)));
            }
        }
        /// <summary>
        /// Builds the PLL OC pairs in three layouts. Default: codes 188 to 129 give 60000 to
        /// 119000, then 0 to 100 give 120000 to 220000. LN2: 248 to 129 give 60000 to 179000, then
        /// 0 to 127 give 180000 to 307000. CBB: a 127-entry prefix from 66000 to 192000 with codes
        /// (255 - aI) / 2 (127, 127, 126, 126, ...), then codes 255 to 128 give 193000 to 320000.
        /// </summary>
        void buildVolTable5()
        {
            var VoltageStart = 188; var VoltageEnd = 129; var SValEnd = 60000; var SValEndMax = 119000;
            var VoltageStart2 = 0; var VoltageEnd2 = 100; var SValEnd2 = 120000; var SValEndMax2 = 220000;

            if (LN2)
            {
                VoltageStart = 248; VoltageEnd = 129; SValEnd = 60000; SValEndMax = 179000;
                VoltageStart2 = 0; VoltageEnd2 = 127; SValEnd2 = 180000; SValEndMax2 = 307000;
            }
            else if (CBB)
            {
                // CBB leaves VoltageStart2 and VoltageEnd2 at their default values; the second
                // loop below is skipped when CBB is set, so they are not read.
                VoltageStart = 255; VoltageEnd = 128; SValEnd = 193000; SValEndMax = 320000;

                var SValEndX = 66000;
                var SValEndMaxX = 192000; long SVidCodeX = 0;
                int aI = 0;
                do
                {
                    SVidCodeX = SValEndX + 1000 * aI;
                    vt.Vol5ToSMBVal.Add((255 - aI) / 2);
                    vt.Vol5.Add(SVidCodeX);
                    aI++;
                } while (SVidCodeX != SValEndMaxX);
            }

            for (int i = VoltageStart; i >= VoltageEnd; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(SValEnd + Math.Abs((i - VoltageStart) * (SValEndMax - SValEnd) / (VoltageEnd - VoltageStart)));

            }
            if (!CBB)
            {
                for (int i = VoltageStart2; i <= VoltageEnd2; i++)
                {
                    vt.Vol5ToSMBVal.Add(i);
                    vt.Vol5.Add(SValEnd2 + Math.Abs((i - VoltageStart2) * (SValEndMax2 - SValEnd2) / (VoltageEnd2 - VoltageStart2)));
                }
            }
        }
        /// <summary>
        /// Fills Vol6 with 60000 to 220000 in steps of 1000, 161 entries, with no -1 entry and no
        /// code list, since DRAM is written by value through mp2940a. The whole fill happens inside
        /// the lock, so a second caller waits until the list is complete rather than reading a
        /// half-filled Vol6.
        /// </summary>
        void buildVolTable6()
        {
            lock (thisLock)
            {
                if (!bBuildVol6)
                {
                    bBuildVol6 = true;

                    var SValEnd = 60000;
                    var SValEndMax = 220000;
                    long mPercent = 0;
                    int i = 0;

                    do
                    {
                        mPercent = SValEnd + 1000 * i;
                        vt.Vol6.Add(mPercent);
                        i++;
                    } while (mPercent != SValEndMax);
                }
            }
        }
        /// <summary>
        /// VCCA PLL1 pairs: codes 173 to 129 give 60000 to 104000 and codes 0 to 95 give 105000 to
        /// 200000, 141 entries. The second run divides by VoltageEnd2 directly, which equals the
        /// code span because that run starts at 0.
        /// </summary>
        void buildVolTable7()
        {
            int VoltageStart = 173, VoltageEnd = 129, SValEnd = 60000, SValEndMax = 104000;
            int VoltageStart2 = 0, VoltageEnd2 = 95, SValEnd2 = 105000, SValEndMax2 = 200000;

            for (int i = VoltageStart; i >= VoltageEnd; i--)
            {
                vt.Vol7ToSMBVal.Add(i);
                vt.Vol7.Add(SValEnd + Math.Abs((i - VoltageStart) * (SValEndMax - SValEnd) / (VoltageEnd - VoltageStart)));

            }

            for (int i = VoltageStart2; i <= VoltageEnd2; i++)
            {
                vt.Vol7ToSMBVal.Add(i);
                vt.Vol7.Add(SValEnd2 + Math.Abs((i) * (SValEndMax2 - SValEnd2) / (VoltageEnd2)));

            }
        }
        /// <summary>
        /// Same layout as buildVolTable7, filling the VCCA OC lists.
        /// </summary>
        void buildVolTable8()
        {
            int VoltageStart = 173, VoltageEnd = 129, SValEnd = 60000, SValEndMax = 104000;
            int VoltageStart2 = 0, VoltageEnd2 = 95, SValEnd2 = 105000, SValEndMax2 = 200000;

            for (int i = VoltageStart; i >= VoltageEnd; i--)
            {
                vt.Vol8ToSMBVal.Add(i);
                vt.Vol8.Add(SValEnd + Math.Abs((i - VoltageStart) * (SValEndMax - SValEnd) / (VoltageEnd - VoltageStart)));

            }

            for (int i = VoltageStart2; i <= VoltageEnd2; i++)
            {
                vt.Vol8ToSMBVal.Add(i);
                vt.Vol8.Add(SValEnd2 + Math.Abs((i) * (SValEndMax2 - SValEnd2) / (VoltageEnd2)));

            }
        }
        /// <summary>
        /// Same layout as buildVolTable7, filling the VCCA PLL2 lists.
        /// </summary>
        void buildVolTable9()
        {
            int VoltageStart = 173, VoltageEnd = 129, SValEnd = 60000, SValEndMax = 104000;
            int VoltageStart2 = 0, VoltageEnd2 = 95, SValEnd2 = 105000, SValEndMax2 = 200000;

            for (int i = VoltageStart; i >= VoltageEnd; i--)
            {
                vt.Vol9ToSMBVal.Add(i);
                vt.Vol9.Add(SValEnd + Math.Abs((i - VoltageStart) * (SValEndMax - SValEnd) / (VoltageEnd - VoltageStart)));

            }

            for (int i = VoltageStart2; i <= VoltageEnd2; i++)
            {
                vt.Vol9ToSMBVal.Add(i);
                vt.Vol9.Add(SValEnd2 + Math.Abs((i) * (SValEndMax2 - SValEnd2) / (VoltageEnd2)));

            }
        }
        /// <summary>
        /// Same layout as buildVolTable7, filling the Vol10 lists.
        /// </summary>
        void buildVolTable10()
        {
            int VoltageStart = 173, VoltageEnd = 129, SValEnd = 60000, SValEndMax = 104000;
            int VoltageStart2 = 0, VoltageEnd2 = 95, SValEnd2 = 105000, SValEndMax2 = 200000;

            for (int i = VoltageStart; i >= VoltageEnd; i--)
            {
                vt.Vol10ToSMBVal.Add(i);
                vt.Vol10.Add(SValEnd + Math.Abs((i - VoltageStart) * (SValEndMax - SValEnd) / (VoltageEnd - VoltageStart)));

            }

            for (int i = VoltageStart2; i <= VoltageEnd2; i++)
            {
                vt.Vol10ToSMBVal.Add(i);
                vt.Vol10.Add(SValEnd2 + Math.Abs((i) * (SValEndMax2 - SValEnd2) / (VoltageEnd2)));

            }
        }
        /// <summary>
        /// Offset lists pair code i with i * 100 for i from 0 to 990, so values run from 0 to
        /// 99000, 991 entries.
        /// </summary>
        void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }
        /// <summary>
        /// Identical contents to buildVolOffsetTable1, in the OFFSET2 lists; buildVolOffsetTable3
        /// to 6 do the same for their own lists.
        /// </summary>
        void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }
        void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }
        void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }
        void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }
        void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }
        /// <summary>
        /// Builds the lists for one item id. Every voltage case first checks the item's SystemInfor
        /// label, so a rail whose label is empty keeps empty lists, and a later getWarningLevel
        /// call or hardware getVol call that runs First over them throws. The ratio lists are built
        /// only when empty; the FSB list is rebuilt on every call.
        /// </summary>
        void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)VOLTAGEINFO.GPU_RATIO:
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)VOLTAGEINFO.RING_RATIO:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)WARNLEVEL.FSB:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)VOLTAGEINFO.CPU_V:
                    if (this.SystemInfor((int)SYSTEMINFOR.CPU_V) != "")
                        buildVolTable1();
                    break;
                case (int)VOLTAGEINFO.SA_V:
                    if (this.SystemInfor((int)SYSTEMINFOR.SA_V) != "")
                        buildVolTable2();
                    break;
                case (int)VOLTAGEINFO.IO_V:
                    if (this.SystemInfor((int)SYSTEMINFOR.IO_V) != "")
                        buildVolTable3();
                    break;
                case (int)VOLTAGEINFO.PLL_V:
                    if (this.SystemInfor((int)SYSTEMINFOR.PLL_V) != "")
                        buildVolTable4();
                    break;
                case (int)VOLTAGEINFO.PLLOC_V:
                    if (this.SystemInfor((int)SYSTEMINFOR.PLLOC_V) != "")
                        buildVolTable5();
                    break;
                case (int)VOLTAGEINFO.DRAM_V:
                    if (this.SystemInfor((int)SYSTEMINFOR.DRAM_V) != "")
                        buildVolTable6();
                    break;
                case (int)VOLTAGEINFO.VCCAPLL1_V:
                    if (this.SystemInfor((int)SYSTEMINFOR.VCCAPLL1_V) != "")
                        buildVolTable7();
                    break;
                case (int)VOLTAGEINFO.VCCAPLLOC_V:
                    if (this.SystemInfor((int)SYSTEMINFOR.VCCAPLLOC_V) != "")
                        buildVolTable8();
                    break;
                case (int)VOLTAGEINFO.VCCAPLL2_V:
                    if (this.SystemInfor((int)SYSTEMINFOR.VCCAPLL2_V) != "")
                        buildVolTable9();
                    break;
                case (int)VOLTAGEINFO.VCCAPLLOC2_V:
                    if (this.SystemInfor((int)SYSTEMINFOR.VCCAPLLOC2_V) != "")
                        buildVolTable10();
                    break;
                case (int)VOLTAGEINFO.DRAM_REF:
                    // DRAM VPP is gated on the DRAM_VPP_V label, the same label getVol and setVol
                    // test for DRAM_REF.
                    if (this.SystemInfor((int)SYSTEMINFOR.DRAM_VPP_V) != "")
                        buildRefVolTable();
                    break;
                case (int)VOLTAGEINFO.DRAM_A_VREF:
                    // Channel A's builder reads the current DRAM voltage from the regulator, so
                    // this case performs a hardware read while the lists are being built.
                    if (this.SystemInfor((int)SYSTEMINFOR.DRAM_A_VREF) != "")
                        buildRefVolTable2();
                    break;
                case (int)VOLTAGEINFO.DRAM_B_VREF:
                    // Channel B's builder fills DDRRef3, a fixed list; reads and writes for
                    // channel B use DDRRef2.
                    if (this.SystemInfor((int)SYSTEMINFOR.DRAM_B_VREF) != "")
                        buildRefVolTable3();
                    break;
                case (int)VOLTAGEINFO.ST_V:
                    if (this.SystemInfor((int)SYSTEMINFOR.ST_V) != "")
                        buildRefVolTable4();
                    break;
                case (int)VOLTAGEINFO.GT_V:
                    if (this.SystemInfor((int)SYSTEMINFOR.GT_V) != "")
                        buildRefVolTable5();
                    break;
                case (int)VOLTAGEINFO.STV6_V:
                    if (this.SystemInfor((int)SYSTEMINFOR.STV6_V) != "")
                        buildRefVolTable6();
                    break;
                case (int)VOLTAGEINFO.PCH_V:
                    if (this.SystemInfor((int)SYSTEMINFOR.PCH_V) != "")
                        buildRefVolTable7();
                    break;
                case (int)VOLTAGEINFO.IO_REF:
                    if (this.SystemInfor((int)SYSTEMINFOR.IO_REF) != "")
                        buildRefVolTable8();
                    break;
                case (int)VOLTAGEINFO.DMI_V:
                    if (this.SystemInfor((int)SYSTEMINFOR.DMI_V) != "")
                        buildRefVolTable9();
                    break;
                case (int)VOLTAGEINFO.VCCIO_V:
                    if (this.SystemInfor((int)SYSTEMINFOR.VCCIO_V) != "")
                        buildRefVolTable10();
                    break;
                case (int)VOLTAGEINFO.VOL_VOLOFFSET1:
                    if (this.SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET1) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)VOLTAGEINFO.VOL_VOLOFFSET2:
                    if (this.SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET2) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)VOLTAGEINFO.VOL_VOLOFFSET3:
                    if (this.SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET3) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)VOLTAGEINFO.VOL_VOLOFFSET4:
                    if (this.SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET4) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)VOLTAGEINFO.VOL_VOLOFFSET5:
                    if (this.SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET5) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)VOLTAGEINFO.VOL_VOLOFFSET6:
                    if (this.SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET6) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.FanInfo:
                    // Fan thresholds from 100 rpm to 5000 rpm in steps of 100: 50 strings appended
                    // to csFanThreshold each time this case runs.
                    for (int i = 1; i <= 50; i++)
                    {
                        string threshold = (i * 100) + " rpm";
                        csFanThreshold.Add(threshold);
                    }
                    break;
                case (int)SYSTEMINFOR.FAN_CTL:
                // Both fan-control items share this case and append the same four duty strings to
                // the one csFanCtl list each time it runs.
                case (int)SYSTEMINFOR.PUMP_FAN_CTL:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }
        /// <summary>
        /// DRAM VPP pairs: codes 254 to 129 give 124000 to 249000, then codes 0 to 127 give 250000
        /// to 377000, 254 entries 1000 apart.
        /// </summary>
        void buildRefVolTable()
        {
            var VoltageStart = 254; var VoltageEnd = 129; var SVidCodeStart = 124000; var SVidCodeEnd = 249000;
            var VoltageStart2 = 0; var VoltageEnd2 = 127; var SVidCodeStart2 = 250000; var SVidCodeEnd2 = 377000;

            for (int i = VoltageStart; i >= VoltageEnd; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(SVidCodeStart + Math.Abs((i - VoltageStart) * (SVidCodeEnd - SVidCodeStart) / (VoltageEnd - VoltageStart)));

            }
            for (int i = VoltageStart2; i <= VoltageEnd2; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add((SVidCodeStart2) + Math.Abs((i - VoltageStart2) * (SVidCodeEnd2 - SVidCodeStart2) / (VoltageEnd2 - VoltageStart2)));
            }
        }
        /// <summary>
        /// Rebuilds the channel-A VREF lists around half the present DRAM voltage: code 128 always
        /// maps to that midpoint, lower codes step down by 500 toward 12000 and higher codes step
        /// up by 500 toward 123500. Example at 1.20 V DRAM: the midpoint is 60000, codes 96 to 1
        /// give 12000 to 59500 and codes 128 to 255 give 60000 to 123500, with code 255 stored as
        /// 254.
        /// </summary>
        void buildRefVolTable2()
        {
            int _val = 0;
            // In the constructor this runs as its own parallel iteration, possibly before or
            // alongside the DRAM_V one. buildVolTable6 checks its flag under thisLock, so Vol6
            // is filled exactly once whichever call gets there first.
            buildVolTable6();
            // getVol with bHWAction true reads the regulator and hands back the DRAM index through
            // _val.
            this.getVol((int)VOLTAGEINFO.DRAM_V, ref _val, true);

            // Half the DRAM value becomes the midpoint; the 60000 fallback applies only to a
            // negative index. At 1.35 V that is 135000 / 2 = 67500.
            long SValEnd = _val >= 0 ? vt.Vol6[_val] / 2 : 60000;
            long VoltageEnd = 1; long SValEnd2 = SValEnd - 500; long VoltageStart = 128; long SValEntStart = SValEnd;

            // Clear first: setVol calls this again after every DRAM change, and appending would
            // leave the old layout in front of the new one.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // Number of lower codes: (midpoint - 500 - 12000) / 500 + 1. At 67500 that is (67000 -
            // 12000) / 500 + 1 = 111, so codes 111 down to 1 cover 12000 to 67000.
            var VoltageStart2 = (int)((SValEnd2 - 12000) / 500) + 1;
            for (int i = VoltageStart2; i >= VoltageEnd; i--)
            {
                // Codes above 127 are stored as 127, which happens once the midpoint passes 75500;
                // at 2.20 V the midpoint 110000 gives codes up to 196, so many lower entries then
                // share code 127.
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add(12000 + Math.Abs((i - VoltageStart2) * (SValEnd2 - 12000) / (VoltageEnd - VoltageStart2)));
            }
            // Upper run end: (123500 - midpoint) / 500 + 128. At 67500 that is 112 + 128 = 240, so
            // codes 128 to 240 cover 67500 to 123500; at a midpoint of 60000 or less the end
            // reaches 255 or more, and the next line stores such codes as 254.
            var VoltageEnd2 = (int)((123500 - SValEntStart) / 500) + (int)VoltageStart;
            for (int i = (int)VoltageStart; i <= VoltageEnd2; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(SValEntStart + Math.Abs((i - VoltageStart) * (123500 - SValEntStart) / (VoltageEnd2 - VoltageStart)));
            }
        }
        /// <summary>
        /// Fixed channel-B list with the channel-A layout for 1.20 V DRAM: codes 96 to 1 give 12000
        /// to 59500 and codes 128 to 255 give 60000 to 123500, with no clamping.
        /// </summary>
        void buildRefVolTable3()
        {
            int VoltageStart = 96, VoltageEnd = 1, SValEnd = 12000, SValEndMax = 59500;
            int VoltageStart2 = 128, VoltageEnd2 = 255, SValEnd2 = 60000, SValEndMax2 = 123500;

            for (int i = VoltageStart; i >= VoltageEnd; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(SValEnd + Math.Abs((i - VoltageStart) * (SValEndMax - SValEnd) / (VoltageEnd - VoltageStart)));
            }
            for (int i = VoltageStart2; i <= VoltageEnd2; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((SValEnd2) + Math.Abs((i - VoltageStart2) * (SValEndMax2 - SValEnd2) / (VoltageEnd2 - VoltageStart2)));
            }
        }
        /// <summary>
        /// ST pairs: by default codes 173 to 129 give 60000 to 104000 and 0 to 95 give 105000 to
        /// 200000; in LN2 or CBB codes 208 to 129 give 60000 to 139000 and 0 to 60 give 140000 to
        /// 200000.
        /// </summary>
        void buildRefVolTable4()
        {
            var VoltageStart = 173; var VoltageEnd = 129; var SValEnd = 60000; var SValEndMax = 104000;
            var VoltageStart2 = 0; var VoltageEnd2 = 95; var SValEnd2 = 105000; var SValEndMax2 = 200000;

            if (LN2 || CBB)
            {
                VoltageStart = 208; VoltageEnd = 129; SValEnd = 60000; SValEndMax = 139000;
                VoltageStart2 = 0; VoltageEnd2 = 60; SValEnd2 = 140000; SValEndMax2 = 200000;
            }

            for (int i = VoltageStart; i >= VoltageEnd; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(SValEnd + Math.Abs((i - VoltageStart) * (SValEndMax - SValEnd) / (VoltageEnd - VoltageStart)));
            }
            for (int i = VoltageStart2; i <= VoltageEnd2; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add((SValEnd2) + Math.Abs((i - VoltageStart2) * (SValEndMax2 - SValEnd2) / (VoltageEnd2 - VoltageStart2)));
            }
        }
        /// <summary>
        /// GT list: -1 then 60000 to 152000 in steps of 500, 186 entries. Like Vol1 it has no code
        /// list because setVol computes the register bytes, and the loop relies on 152000 being
        /// reached exactly.
        /// </summary>
        void buildRefVolTable5()
        {
            long SValEnd = 60000;
            long SValEndMax = 152000;
            long SVidCode = 0;
            int i = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                SVidCode = SValEnd + 500 * i;
                vt.DDRRef5.Add(SVidCode);
                i++;
            } while (SVidCode != SValEndMax);
        }
        /// <summary>
        /// ST V6 pairs use the same two layouts as buildRefVolTable4, in their own lists.
        /// </summary>
        void buildRefVolTable6()
        {
            var VoltageStart = 173; var VoltageEnd = 129; var SValEnd = 60000; var SValEndMax = 104000;
            var VoltageStart2 = 0; var VoltageEnd2 = 95; var SValEnd2 = 105000; var SValEndMax2 = 200000;
            if (LN2 || CBB)
            {
                VoltageStart = 208; VoltageEnd = 129; SValEnd = 60000; SValEndMax = 139000;
                VoltageStart2 = 0; VoltageEnd2 = 60; SValEnd2 = 140000; SValEndMax2 = 200000;
            }

            for (int i = VoltageStart; i >= VoltageEnd; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(SValEnd + Math.Abs((i - VoltageStart) * (SValEndMax - SValEnd) / (VoltageEnd - VoltageStart)));
            }
            for (int i = VoltageStart2; i <= VoltageEnd2; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add((SValEnd2) + Math.Abs((i - VoltageStart2) * (SValEndMax2 - SValEnd2) / (VoltageEnd2 - VoltageStart2)));
            }
        }
        /// <summary>
        /// PCH pairs, the same in every mode: codes 45 to 1 give 60000 to 104000 and codes 128 to
        /// 223 give 105000 to 200000.
        /// </summary>
        void buildRefVolTable7()
        {
            int VoltageStart = 45, VoltageEnd = 1, SValEnd = 60000, SValEndMax = 104000;
            int VoltageStart2 = 128, VoltageEnd2 = 223, SValEnd2 = 105000, SValEndMax2 = 200000;

            for (int i = VoltageStart; i >= VoltageEnd; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(SValEnd + Math.Abs((i - VoltageStart) * (SValEndMax - SValEnd) / (VoltageEnd - VoltageStart)));
            }
            for (int i = VoltageStart2; i <= VoltageEnd2; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add((SValEnd2) + Math.Abs((i - VoltageStart2) * (SValEndMax2 - SValEnd2) / (VoltageEnd2 - VoltageStart2)));
            }
        }
        /// <summary>
        /// IO_REF pairs in the common layout: codes 173 to 129 give 60000 to 104000 and codes 0 to
        /// 95 give 105000 to 200000.
        /// </summary>
        void buildRefVolTable8()
        {
            int VoltageStart = 173, VoltageEnd = 129, SValEnd = 60000, SValEndMax = 104000;
            int VoltageStart2 = 0, VoltageEnd2 = 95, SValEnd2 = 105000, SValEndMax2 = 200000;

            for (int i = VoltageStart; i >= VoltageEnd; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(SValEnd + Math.Abs((i - VoltageStart) * (SValEndMax - SValEnd) / (VoltageEnd - VoltageStart)));
            }

            for (int i = VoltageStart2; i <= VoltageEnd2; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add((SValEnd2) + Math.Abs((i) * (SValEndMax2 - SValEnd2) / (VoltageEnd2)));
            }
        }
        /// <summary>
        /// DMI pairs: by default codes 163 to 129 give 60000 to 94000 and 0 to 105 give 95000 to
        /// 200000; in LN2 or CBB the wider ST layout is used, 208 to 129 and 0 to 60.
        /// </summary>
        void buildRefVolTable9()
        {
            var VoltageStart = 163; var VoltageEnd = 129; var SValEnd = 60000; var SValEndMax = 94000;
            var VoltageStart2 = 0; var VoltageEnd2 = 105; var SValEnd2 = 95000; var SValEndMax2 = 200000;
            if (LN2 || CBB)
            {
                VoltageStart = 208; VoltageEnd = 129; SValEnd = 60000; SValEndMax = 139000;
                VoltageStart2 = 0; VoltageEnd2 = 60; SValEnd2 = 140000; SValEndMax2 = 200000;
            }
            for (int i = VoltageStart; i >= VoltageEnd; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(SValEnd + Math.Abs((i - VoltageStart) * (SValEndMax - SValEnd) / (VoltageEnd - VoltageStart)));

            }

            for (int i = VoltageStart2; i <= VoltageEnd2; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(SValEnd2 + Math.Abs((i) * (SValEndMax2 - SValEnd2) / (VoltageEnd2)));

            }
        }
        /// <summary>
        /// VCCIO pairs at a higher range: codes 138 to 129 give 320000 to 329000 and codes 0 to 80
        /// give 330000 to 410000, 91 entries.
        /// </summary>
        void buildRefVolTable10()
        {
            var VoltageStart = 138; var VoltageEnd = 129; var SValEnd = 320000; var SValEndMax = 329000;
            var VoltageStart2 = 0; var VoltageEnd2 = 80; var SValEnd2 = 330000; var SValEndMax2 = 410000;

            for (int i = VoltageStart; i >= VoltageEnd; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(SValEnd + Math.Abs((i - VoltageStart) * (SValEndMax - SValEnd) / (VoltageEnd - VoltageStart)));

            }
            for (int i = VoltageStart2; i <= VoltageEnd2; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(SValEnd2 + Math.Abs((i) * (SValEndMax2 - SValEnd2) / (VoltageEnd2)));

            }
        }
        #endregion
        /// <summary>
        /// Applies the list entry at index pos to one rail. Every case checks the rail's
        /// SystemInfor label first, and pos indexes the rail's lists directly, so it must come from
        /// getVol, getVolDefault or the same lists. Most byte-register rails write the paired code,
        /// with code 0x80 written as 0; a Vol with no case does nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            int _val;
            bool odd;
            int TempSMBus40;
            switch (Vol)
            {
                case (int)VOLTAGEINFO.RING_RATIO:
                    if (this.SystemInfor((int)SYSTEMINFOR.RING_RATIO) != "")
                        setRingMutilper(vt.RingRatio[pos]);

                    break;
                #region : Programmable VOLTAGE :
                case (int)VOLTAGEINFO.CPU_V:
                    if (this.SystemInfor((int)SYSTEMINFOR.CPU_V) != "")
                    {
                        // Encoding inverse to getVol: subtract 500, divide by 100, and if the
                        // result is odd subtract 5 and set bit 7 of register 0xE5; the byte for
                        // 0xE3 is then that result / 10. Example: 121000 gives 1205, odd, so 1200
                        // with bit 7 set and 0xE3 = 120; 120500 gives 1200, even, bit 7 cleared,
                        // same byte 120. Both read back exactly in getVol.
                        _val = (int)vt.Vol1[pos];
                        if (_val > 0)
                        {
                            _val -= 500; _val /= 100; odd = _val % 2 == 1;
                            // 0xE5 is read and modified rather than overwritten because setVol
                            // keeps the GT rail's extra step in bit 6 of the same register.
                            TempSMBus40 = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5);

                            if (odd) {
                                _val -= 5;
                                TempSMBus40 |= 0x80;
                            }
                            else TempSMBus40 &= 0x7f;
                            
                            var _val3 = _val / 10;
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE3, _val3);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5, TempSMBus40);

                            // After the voltage bytes, the low five bits of 0xEB are set to 2 with
                            // the top three bits kept, and bit 6 of 0xEC is set; the -1 branch
                            // below clears these same fields.
                            TempSMBus40 = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xEB);
                            TempSMBus40 &= 0xE0;
                            TempSMBus40 |= 0x02;
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xEB, TempSMBus40);

                            TempSMBus40 = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xEC);
                            TempSMBus40 |= 0x40;
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xEC, TempSMBus40);
                        }
                        else
                        {
                            // The -1 entry writes 0 to 0xE3 and clears bit 7 of 0xE5, leaving the
                            // GT rail's bit 6 as read.
                            TempSMBus40 = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5);
                            TempSMBus40 &= 0x7f;
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE3, 0x00);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5, TempSMBus40);

                            TempSMBus40 = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xEB);
                            TempSMBus40 &= 0xE0;
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xEB, TempSMBus40);

                            TempSMBus40 = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xEC);
                            TempSMBus40 &= 0xBF;
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xEC, TempSMBus40);
                        }
                        // Written on both branches; from here on getVol reads the CPU core voltage
                        // from these registers instead of BIOS data.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case (int)VOLTAGEINFO.SA_V:
                    if (this.SystemInfor((int)SYSTEMINFOR.SA_V) != "")
                        pv3203.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, ((int)vt.Vol2[pos]) / 100);
                    break;
                case (int)VOLTAGEINFO.IO_V:
                    if (this.SystemInfor((int)SYSTEMINFOR.IO_V) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, 0x02, vt.Vol3ToSMBVal[pos] == 0x80 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)VOLTAGEINFO.PLL_V:
                    if (this.SystemInfor((int)SYSTEMINFOR.PLL_V) != "")
                    {
                        // Bit 4 of register 0x05 is set only when the target lies past a limit:
                        // below 93000 in LN2 or CBB, the prefix entries, or above 232000 by
                        // default; otherwise it is cleared. The other bits of 0x05 are kept as
                        // read.
                        TempSMBus40 = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x05));

                        if (LN2 || CBB ? vt.Vol4[pos] < 93000 : vt.Vol4[pos] > 232000)
                        {
                            if (((TempSMBus40 & 0x10) >> 4) == 0) TempSMBus40 |= 0x10;
                        }
                        else
                        {
                            if (((TempSMBus40 & 0x10) >> 4) == 1) TempSMBus40 &= 0xEF;
                        }
                        // Order: code register to 0, then the mode byte, then the target code, so
                        // the previous code is never applied under a changed mode bit.
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x03, 0);
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x05, TempSMBus40);
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x03, vt.Vol4ToSMBVal[pos] == 0x80 ? 0 : vt.Vol4ToSMBVal[pos]);
                    }
                    break;
                case (int)VOLTAGEINFO.PLLOC_V:
                    if (this.SystemInfor((int)SYSTEMINFOR.PLLOC_V) != "")
                    {
                        TempSMBus40 = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 0x05));
                        // PLL OC mode limit: in CBB the bit is set below 193000, the prefix
                        // entries; otherwise it is set above 307000 in LN2 or above 247000 by
                        // default.
                        Int32 corethreshold = LN2 ? 307000 : 247000;
                        if (CBB ? vt.Vol5[pos] < 193000 : vt.Vol5[pos] > corethreshold)
                        {
                            if (((TempSMBus40 & 0x10) >> 4) == 0) TempSMBus40 |= 0x10;
                        }
                        else
                        {
                            if (((TempSMBus40 & 0x10) >> 4) == 1) TempSMBus40 &= 0xEF;
                        }
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 0x03, 0);
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 0x05, TempSMBus40);
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 0x03, vt.Vol5ToSMBVal[pos] == 0x80 ? 0 : vt.Vol5ToSMBVal[pos]);
                    }
                    break;
                case (int)VOLTAGEINFO.DRAM_V:
                    if (this.SystemInfor((int)SYSTEMINFOR.DRAM_V) != "")
                    {
                        // Before DRAM moves, both VREF registers are read and turned into absolute
                        // values through the current DDRRef2, which still reflects the old DRAM
                        // voltage. These raw reads are not mapped from 0 to 0x80, and DDRRef2
                        // holds no code 0, so a zero register leaves m_RefVol2 or m_RefVol3
                        // unchanged.
                        int _vrefA = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, 0x01));
                        int _posA = vt.DDRRef2ToSMBVal.IndexOf(_vrefA);
                        if (_posA >= 0 && _posA < vt.DDRRef2.Count())
                            this.m_RefVol2 = vt.DDRRef2[_posA];

                        int _vrefB = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, 0x02));
                        int _posB = vt.DDRRef2ToSMBVal.IndexOf(_vrefB);
                        if (_posB >= 0 && _posB < vt.DDRRef2.Count())
                            this.m_RefVol3 = vt.DDRRef2[_posB];

                        // Ramp: read the current DRAM index, then move toward pos by at most five
                        // entries, 5000 list units or 0.05 V, per regulator write. Example from
                        // index 60 (1.20 V) to 72 (1.32 V): writes at 65, 70 and 72; downward
                        // works the same way. Each write sends list units / 100 to register 0x84.
                        int _current = 0;
                        this.getVol((int)VOLTAGEINFO.DRAM_V, ref _current, true);
                        if (pos >= _current)
                        {
                            do
                            {
                                _current = pos > _current + 5 ? _current + 5 : pos;
                                mp2940a.setVolReg(0x84, (int)vt.Vol6[_current] / 100);
                            } while (pos != _current);
                        }
                        else
                        {
                            do
                            {
                                _current = pos < _current - 5 ? _current - 5 : pos;
                                mp2940a.setVolReg(0x84, (int)vt.Vol6[_current] / 100);
                            } while (pos != _current);
                        }

                        // Rebuild the channel-A lists around the new DRAM voltage, then re-apply
                        // each channel whose register was non-zero at the index now holding its
                        // previous absolute value, so that channel's VREF stays put. Channels left
                        // at 0 are skipped and keep reading as the new midpoint.
                        buildRefVolTable2();
                        if (_vrefA != 0)
                        {
                            _posA = vt.DDRRef2.IndexOf(this.m_RefVol2);
                            this.setVol((int)VOLTAGEINFO.DRAM_A_VREF, _posA);
                        }
                        if (_vrefB != 0)
                        {
                            _posB = vt.DDRRef2.IndexOf(this.m_RefVol3);
                            this.setVol((int)VOLTAGEINFO.DRAM_B_VREF, _posB);
                        }
                    }
                    break;
                case (int)VOLTAGEINFO.VCCAPLL1_V:
                    if (this.SystemInfor((int)SYSTEMINFOR.VCCAPLL1_V) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL7_SLV, 0x01, vt.Vol7ToSMBVal[pos] == 0x80 ? 0 : vt.Vol7ToSMBVal[pos]);
                    break;
                case (int)VOLTAGEINFO.VCCAPLLOC_V:
                    if (this.SystemInfor((int)SYSTEMINFOR.VCCAPLLOC_V) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL8_SLV, 0x02, vt.Vol8ToSMBVal[pos] == 0x80 ? 0 : vt.Vol8ToSMBVal[pos]);
                    break;
                case (int)VOLTAGEINFO.VCCAPLL2_V:
                    if (this.SystemInfor((int)SYSTEMINFOR.VCCAPLL2_V) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL9_SLV, 0x03, vt.Vol9ToSMBVal[pos] == 0x80 ? 0 : vt.Vol9ToSMBVal[pos]);
                    break;
                case (int)VOLTAGEINFO.VCCAPLLOC2_V:
                    if (this.SystemInfor((int)SYSTEMINFOR.VCCAPLLOC2_V) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL10_SLV, 0x01, vt.Vol10ToSMBVal[pos] == 0x80 ? 0 : vt.Vol10ToSMBVal[pos]);
                    break;
                case (int)VOLTAGEINFO.DRAM_REF:
                    // The three DRAM reference cases call hw_setOutputGPIO with these arguments on
                    // every call, before and regardless of the label check.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x1, 0x3, 0, -1, -1, -1);
                    if (this.SystemInfor((int)SYSTEMINFOR.DRAM_VPP_V) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, 0x03, vt.DDRRefToSMBVal[pos] == 0x80 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)VOLTAGEINFO.DRAM_A_VREF:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x1, 0x3, 0, -1, -1, -1);
                    if (this.SystemInfor((int)SYSTEMINFOR.DRAM_A_VREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, 0x01, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)VOLTAGEINFO.DRAM_B_VREF:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x1, 0x3, 0, -1, -1, -1);
                    if (this.SystemInfor((int)SYSTEMINFOR.DRAM_B_VREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, 0x02, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)VOLTAGEINFO.ST_V:
                    if (this.SystemInfor((int)SYSTEMINFOR.ST_V) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, 0x01, vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)VOLTAGEINFO.GT_V:
                    if (this.SystemInfor((int)SYSTEMINFOR.GT_V) != "")
                    {
                        // Same encoding as the CPU core rail on register 0xE4, with bit 6 of 0xE5
                        // as the extra step. Example: 100500 gives 1000, even, so bit 6 is cleared
                        // and 0xE4 = 100. There are no 0xEB or 0xEC steps and no config flag for
                        // GT.
                        _val = (int)vt.DDRRef5[pos];
                        if (_val > 0)
                        {
                            _val -= 500; _val /= 100; odd = _val % 2 == 1;
                            TempSMBus40 = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5);

                            if (odd) {
                                _val -= 5;
                                TempSMBus40 |= 0x40;
                            }
                            else TempSMBus40 &= 0xBF;
                            
                            var _val3 = _val / 10;
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE4, _val3);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5, TempSMBus40);
                        }
                        else
                        {
                            TempSMBus40 = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5);
                            TempSMBus40 &= 0xBF;
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE4, 0x00);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5, TempSMBus40);
                        }
                    }
                    break;
                case (int)VOLTAGEINFO.STV6_V:
                    if (this.SystemInfor((int)SYSTEMINFOR.STV6_V) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, 0x02, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)VOLTAGEINFO.PCH_V:
                    // PCH's default code 0x80 is written to the register as 0.
                    if (this.SystemInfor((int)SYSTEMINFOR.PCH_V) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, 0x02, vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)VOLTAGEINFO.IO_REF:
                    if (this.SystemInfor((int)SYSTEMINFOR.IO_REF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0x03, vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)VOLTAGEINFO.DMI_V:
                    if (this.SystemInfor((int)SYSTEMINFOR.DMI_V) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, 0x01, vt.DDRRef9ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;
                case (int)VOLTAGEINFO.VCCIO_V:
                    if (this.SystemInfor((int)SYSTEMINFOR.VCCIO_V) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, 0x03, vt.DDRRef10ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;
                #endregion

                #region : Programmable VOLTAGE OFFSET:
                case (int)VOLTAGEINFO.VOL_VOLOFFSET1:
                    // Offset values go to setVolOffset with the same slot numbers getVol uses:
                    // OFFSET2 to 2, OFFSET3 to 1, the others to their number minus one.
                    if (this.SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET1) != "")
                        this.setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)VOLTAGEINFO.VOL_VOLOFFSET2:
                    if (this.SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET2) != "")
                        this.setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)VOLTAGEINFO.VOL_VOLOFFSET3:
                    if (this.SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET3) != "")
                        this.setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)VOLTAGEINFO.VOL_VOLOFFSET4:
                    if (this.SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET4) != "")
                        this.setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)VOLTAGEINFO.VOL_VOLOFFSET5:
                    if (this.SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET5) != "")
                        this.setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)VOLTAGEINFO.VOL_VOLOFFSET6:
                    if (this.SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET6) != "")
                        this.setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;

                    #endregion
            }
        }

        /// <summary>
        /// Returns a fixed label per item; an empty string marks the item as absent on this board,
        /// and buildTable, getVol, getTemp and setVol all test for it. Some labels depend on sMB
        /// containing Z3 and the ring label on CPU.LockMailBox returning false. Ids with no case
        /// return the empty string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string result = "";

            switch (info)
            {
                case (int)SYSTEMINFOR.CPU_NAME:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.MB_NAME:
                    result = sMB;
                    break;
                case (int)SYSTEMINFOR.IGPUFQ:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.VGa_MAX:
                    result = sMB;
                    break;
                case (int)SYSTEMINFOR.EC_VER:
                    result = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SUPERIO_VER:
                    result = GetSuperIO();
                    break;
                case (int)VOLTAGEINFO.RING_RATIO:
                    // A locked mailbox gives an empty ring label, which also stops getVol and
                    // setVol from touching the ring ratio.
                    result = CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    result = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.CPU_MAX_TRUBO:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_CORECOUNT:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.GT_RATIO:
                    // The base clock item, the CPU core voltage and the GT memory clock are
                    // offered only when the board name in sMB contains Z3.
                    result = sMB.Contains("Z3") ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.MBCLOCK:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.DRAMFQ:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_V:
                    result = sMB.Contains("Z3") ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.SA_V:
                    result = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.IO_V:
                    result = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.PLL_V:
                    result = "PLL voltage";
                    break;
                case (int)SYSTEMINFOR.PLLOC_V:
                    result = "PLL OC voltage";
                    break;
                case (int)SYSTEMINFOR.DRAM_V:
                    result = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.VCCAPLL1_V:
                    result = "VCCA PLL1 voltage";
                    break;
                case (int)SYSTEMINFOR.VCCAPLLOC_V:
                    result = "VCCA OC voltage";
                    break;
                case (int)SYSTEMINFOR.VCCAPLL2_V:
                    result = "VCCA PLL2 voltage";
                    break;
                case (int)SYSTEMINFOR.VCCAPLLOC2_V:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.DRAM_REF:
                    result = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DRAM_VPP_V:
                    result = "DRAM VPP voltage";
                    break;
                case (int)SYSTEMINFOR.DRAM_A_VREF:
                    result = "DRAM CH__A VREF (V)";
                    break;
                case (int)SYSTEMINFOR.DRAM_B_VREF:
                    result = "DRAM CH__B VREF (V)";
                    break;
                case (int)SYSTEMINFOR.ST_V:
                    result = "ST voltage";
                    break;
                case (int)SYSTEMINFOR.GT_V:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.STV6_V:
                    result = "ST V6 voltage";
                    break;
                case (int)SYSTEMINFOR.PCH_V:
                    result = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.IO_REF:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.DMI_V:
                    result = "DMI voltage";
                    break;
                case (int)SYSTEMINFOR.VCCIO_V:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VOL_VOLOFFSET1:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VOL_VOLOFFSET2:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VOL_VOLOFFSET3:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VOL_VOLOFFSET4:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VOL_VOLOFFSET5:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VOL_VOLOFFSET6:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.HWMONITOR1:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.HWMONITOR2:
                    result = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.HWMONITOR3:
                    result = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.HWMONITOR4:
                    result = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.HWMONITOR5:
                    result = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.HWMONITOR6:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.HWMONITOR7:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.FanInfo:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.FAN_CTL:
                    result = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.PUMP_FAN_CTL:
                    result = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1_CTL:
                    result = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2_CTL:
                    result = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3_CTL:
                    result = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN4_CTL:
                    result = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN5_CTL:
                    result = "SYS fan 5";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN6_CTL:
                    result = "SYS fan 6";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN7_CTL:
                    result = "SYS fan 7";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN8_CTL:
                    result = "SYS fan 8";
                    break;
                case (int)SYSTEMINFOR.WP_FAN_CTL:
                    result = "W flow fan";
                    break;
                case (int)SYSTEMINFOR.GPU_RATIO:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.GPUFQ:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.GT_MEM_CLOCK:
                    result = sMB.Contains("Z3") ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.GPU_V_INFO:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.STEMP1:
                    result = "CPU";
                    break;
                case (int)SYSTEMINFOR.STEMP2:
                    result = "CPU socket";
                    break;
                case (int)SYSTEMINFOR.STEMP3:
                    result = "System";
                    break;
                case (int)SYSTEMINFOR.STEMP4:
                    result = "MOS";
                    break;
                case (int)SYSTEMINFOR.STEMP5:
                    result = "PCH";
                    break;
                case (int)SYSTEMINFOR.STEMP6:
                    result = "T SEN 1";
                    break;
                case (int)SYSTEMINFOR.STEMP7:
                    result = "T SEN 2";
                    break;
                case (int)SYSTEMINFOR.STEMP8:
                    result = "PCIE 1";
                    break;
                case (int)SYSTEMINFOR.STEMP9:
                    result = "M.2 1";
                    break;
                case (int)SYSTEMINFOR.STEMP10:
                    result = "PCIE 4";
                    break;
                case (int)SYSTEMINFOR.Realtek:
                    result = "Killer";
                    break;
                case (int)SYSTEMINFOR.WiFi:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.Thunderbolt:
                    result = "Realtek";
                    break;
                case (int)SYSTEMINFOR.ThermalThrottling_Performance_Power_Build:
                    result = "1";
                    break;

                     
                case (int)SYSTEMINFOR.IsNewBios:
                    // IsNewBios is "1" when bit 7 of the get_NewBios byte is set: 0x80 gives "1",
                    // 0x7F gives the empty string. Convert.ToByte throws OverflowException for
                    // values above 255.
                    byte _val = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    result = ((_val >> 7) == 0x01) ? "1" : "";
                    break;

                case (int)SYSTEMINFOR.BiosLevel:
                    // BiosLevel keeps only bit 6 of get_NewFlag: 0x40 or 0xC0 gives "1", 0x80
                    // gives the empty string.
                    byte _valf = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    _valf &= 0x40;
                    result = ((_valf >> 6) == 0x01) ? "1" : "";
                    break;
            }


            
            return result;
        }

        /// <summary>
        /// Display names for items, mostly looked up in application resources.
        /// Application.Current.FindResource throws ResourceReferenceKeyNotFoundException for a
        /// missing key, and the cast needs a string resource. The gated items use the same
        /// conditions as SystemInfor; ids with no case return the empty string.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string result = "";

            switch (info)
            {
                case (int)SYSTEMINFOR.RING_RATIO:
                                         
                    // The ring name uses the same mailbox test as SystemInfor, so both agree on
                    // whether the ring ratio is shown.
                    result = CPU.LockMailBox() ? "" : (string)Application.Current.FindResource("m_Ringratio");
                    break;
                case (int)SYSTEMINFOR.CPU_V:
                    result = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case (int)SYSTEMINFOR.SA_V:
                    result = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.IO_V:
                    result = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.PLL_V:
                    result = (string)Application.Current.FindResource("m_PLL_V");
                    break;
                case (int)SYSTEMINFOR.PLLOC_V:
                    result = (string)Application.Current.FindResource("m_PLLOC_V");
                    break;
                case (int)SYSTEMINFOR.DRAM_V:
                    result = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.VCCAPLL1_V:
                    result = "VCCA PLL1 voltage";
                    break;
                case (int)SYSTEMINFOR.VCCAPLLOC_V:
                    result = "VCCA OC voltage";
                    break;
                case (int)SYSTEMINFOR.VCCAPLL2_V:
                    result = "VCCA PLL2 voltage";
                    break;
                case (int)SYSTEMINFOR.VCCAPLLOC2_V:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.DRAM_REF:
                    result = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DRAM_VPP_V:
                    result = (string)Application.Current.FindResource("m_DRAMVPP_V");
                    break;
                case (int)SYSTEMINFOR.DRAM_A_VREF:
                    result = (string)Application.Current.FindResource("m_DRAM_A_VREF_V");
                    break;
                case (int)SYSTEMINFOR.DRAM_B_VREF:
                    result = (string)Application.Current.FindResource("m_DRAM_B_VREF_V");
                    break;
                case (int)SYSTEMINFOR.ST_V:
                    result = (string)Application.Current.FindResource("m_ST_V");
                    break;
                case (int)SYSTEMINFOR.GT_V:
                    result = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_GT_V") : "";
                    break;
                case (int)SYSTEMINFOR.STV6_V:
                    result = (string)Application.Current.FindResource("m_STV6_V");
                    break;
                case (int)SYSTEMINFOR.PCH_V:
                    result = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.IO_REF:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.DMI_V:
                    result = (string)Application.Current.FindResource("m_DMI_V");
                    break;
                case (int)SYSTEMINFOR.VCCIO_V:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VOL_VOLOFFSET1:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VOL_VOLOFFSET2:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VOL_VOLOFFSET3:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VOL_VOLOFFSET4:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VOL_VOLOFFSET5:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VOL_VOLOFFSET6:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.HWMONITOR1:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.HWMONITOR2:
                    // Monitor entries reuse the rail resource keys, so HWMONITOR2 shows the same
                    // text as DRAM_V and HWMONITOR3 the same as IO_V.
                    result = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.HWMONITOR3:
                    result = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.HWMONITOR4:
                    result = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.HWMONITOR5:
                    result = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.HWMONITOR6:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.HWMONITOR7:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.FanInfo:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.FAN_CTL:
                    result = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.PUMP_FAN_CTL:
                    result = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1_CTL:
                    result = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2_CTL:
                    result = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3_CTL:
                    result = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN4_CTL:
                    result = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN5_CTL:
                    result = "SYS fan 5";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN6_CTL:
                    result = "SYS fan 6";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN7_CTL:
                    result = "SYS fan 7";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN8_CTL:
                    result = "SYS fan 8";
                    break;
                case (int)SYSTEMINFOR.WP_FAN_CTL:
                    result = "W flow fan";
                    break;                
                case (int)SYSTEMINFOR.STEMP1:
                    result = "CPU core";
                    break;
                case (int)SYSTEMINFOR.STEMP2:
                    result = "CPU socket";
                    break;
                case (int)SYSTEMINFOR.STEMP3:
                    result = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.STEMP4:
                    result = "MOS";
                    break;
                case (int)SYSTEMINFOR.STEMP5:
                    result = "PCH";
                    break;
                case (int)SYSTEMINFOR.STEMP6:
                    result = "T SEN 1";
                    break;
                case (int)SYSTEMINFOR.STEMP7:
                    result = "T SEN 2";
                    break;
                case (int)SYSTEMINFOR.STEMP8:
                    result = "PCIE 1";
                    break;
                case (int)SYSTEMINFOR.STEMP9:
                    result = "M.2 1";
                    break;
                case (int)SYSTEMINFOR.STEMP10:
                    result = "PCIE 4";
                    break;
            }
            return result;
        }
        /// <summary>
        /// Temperature ids for getTemp, numbered from 23100000. The three public enums start at
        /// 22900000, 23000000 and 23100000 and have 35, 25 and 13 members, so their int values
        /// never overlap each other.
        /// </summary>
        public enum HWTYPE
        {
            STEMP1 = 23100000,
            STEMP2,
            STEMP3,
            STEMP4,
            STEMP5,
            STEMP6,
            STEMP7,
            STEMP8,
            STEMP9,
            STEMP10,
            STEMP11,
            VCPUTEMP,
            VCPUTEMP_TJMAX
        }
        /// <summary>
        /// Warning ids for IsWarningLevel and getWarningLevel, numbered from 23000000; buildTable
        /// also switches on FSB to rebuild the FSB list.
        /// </summary>
        public enum WARNLEVEL
        {
            FSB = 23000000,
            Vol1,
            Vol2,
            Vol3,
            Vol4,
            Vol5,
            Vol6,
            Vol7,
            Vol8,
            Vol9,
            Vol10,
            RefVol,
            RefVol2,
            RefVol3,
            RefVol4,
            RefVol5,
            RefVol6,
            RefVol7,
            RefVol8,
            VolOffset1,
            VolOffset2,
            VolOffset3,
            VolOffset4,
            VolOffset5,
            VolOffset6
        }
        /// <summary>
        /// Rail ids for getVol, setVol, getVolDefault and buildTable. Member order sets the values,
        /// so inserting a member renumbers every member after it and changes any number stored or
        /// compared elsewhere.
        /// </summary>
        public enum VOLTAGEINFO
        {
            PLL_V = 22900000,
            PLLOC_V,
            DRAM_V,
            VCCAPLL1_V,
            VCCAPLLOC_V,
            VCCAPLL2_V,
            VCCAPLLOC2_V,
            DRAM_REF,
            DRAM_A_VREF,
            DRAM_B_VREF,
            ST_V,
            GT_V,
            STV6_V,
            PCH_V,
            IO_REF,
            DMI_V,
            VCCIO_V,
            VOL_VOLOFFSET1,
            VOL_VOLOFFSET2,
            VOL_VOLOFFSET3,
            VOL_VOLOFFSET4,
            VOL_VOLOFFSET5,
            VOL_VOLOFFSET6,
            GPU_RATIO,
            RING_RATIO,
            CPU_V,
            SA_V,
            IO_V,
            HWMONITOR1,
            HWMONITOR2,
            HWMONITOR3,
            HWMONITOR4,
            HWMONITOR5,
            HWMONITOR6,
            HWMONITOR7
        }
    }
}
